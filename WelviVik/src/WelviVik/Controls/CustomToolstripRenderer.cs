/*
 * Paints tool strips with a top-to-bottom gradient, and draws menu items as ellipses and buttons
 * as inset rectangles, filled with the light separator color when selected and outlined in it
 * otherwise.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelviVik.Controls
{
    #region CustomToolstripRenderer
    /// <summary>
    /// This class is a custom toolstrip renderer. It paints the toolstrip with a
    /// vertical gradient and outlines or fills the items.
    /// </summary>
    public class CustomToolstripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected)
            {
                using (Brush b = new SolidBrush(ProfessionalColors.SeparatorLight))
                {
                    // The ellipse is inscribed in the item's content rectangle, so a wide item
                    // gets a flattened oval.
                    e.Graphics.FillEllipse(b, e.Item.ContentRectangle);
                }
            }
            else
            {
                using (Pen p = new Pen(ProfessionalColors.SeparatorLight))
                {
                    e.Graphics.DrawEllipse(p, e.Item.ContentRectangle);
                }
            }
        }
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Shrinks the content rectangle by two pixels per side, e.g. 20x20 at (0,0) becomes
            // 16x16 at (2,2), so the highlight sits inside the button edge.
            Rectangle r = Rectangle.Inflate(e.Item.ContentRectangle, -2, -2);
            if (e.Item.Selected)
            {
                using (Brush b = new SolidBrush(ProfessionalColors.SeparatorLight))
                {
                    e.Graphics.FillRectangle(b, r);
                }
            }
            else
            {
                using (Pen p = new Pen(ProfessionalColors.SeparatorLight))
                {
                    e.Graphics.DrawRectangle(p, r);
                }
            }
        }
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Rectangle r = e.AffectedBounds;
            Graphics g = e.Graphics;

            // Custom Gradient.
            using LinearGradientBrush brush = new LinearGradientBrush(
                r,
                SystemColors.ActiveCaption,
                SystemColors.Control, 90F, false);

            // At 90 degrees the brush shades from the active caption color at the top to the
            // control color at the bottom of the affected bounds.
            g.FillRectangle(brush, r);
        }
    }
    #endregion
}
