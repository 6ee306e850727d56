using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Group box that paints its own frame in FrameColor, leaving a gap in the top edge as wide as
    /// the caption text.
    /// </summary>
    public class GroupBoxWithFrame : GroupBox {
        protected Color frameColor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public delegate void DeviceButtonClickedCallback(Int32 position);
        public event DeviceButtonClickedCallback NotifyDeviceButtonClicked = delegate (int position) { };

        public GroupBoxWithFrame() {
            InitializeComponent();
        }

        public Color FrameColor {
            get { return frameColor; }
            // The setter repaints at once, so a new colour shows without waiting for the next
            // invalidate.
            set {
                frameColor = value;
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;
            // Border on top half of textframe
            using Pen LightPen = new Pen(frameColor);
            // Border on bottom half of textframe
            using Pen DarkPen = new Pen(frameColor);
            Rectangle rect = ClientRectangle;
            using StringFormat format = new StringFormat();
            SizeF size = g.MeasureString(Text, Font, rect.Width,
                                         format);
            // Rounds up so the gap never cuts into the caption's last pixel column, e.g. a width
            // of 47.3 becomes 48.
            size = Size.Ceiling(size);
            // With xOffset at 0 the caption gap starts at the left edge.
            int xOffset = 0;
            // The top edge runs FontHeight + 1 pixels down, through the caption; with FontHeight
            // 13 it is at y 14 and the outer line at y 13.
            int yOffset = FontHeight + 1;

            // Left
            g.DrawLine(LightPen, 1, yOffset,
                                 1, Height - 1);
            g.DrawLine(DarkPen, 0, yOffset,
                                0, Height - 2);

            // Bottom
            g.DrawLine(LightPen, 0, Height - 1,
                                 Width, Height - 1);
            g.DrawLine(DarkPen, 0, Height - 2,
                                       Width - 1, Height - 2);

            // This for Text above line
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                g.DrawString(Text, Font, textBrush, xOffset, 0);
            }
            g.DrawLine(DarkPen, 0, yOffset - 1,
                                xOffset, yOffset - 1);
            g.DrawLine(LightPen, 1, yOffset,
                                 xOffset, yOffset);

            // The top line resumes at the caption's measured width, so a longer Text widens the
            // gap.
            g.DrawLine(DarkPen, xOffset + (int)size.Width, yOffset - 1,
                                Width - 2, yOffset - 1);
            g.DrawLine(LightPen, xOffset + (int)size.Width, yOffset,
                                 Width - 1, yOffset);

            // Right
            g.DrawLine(LightPen, Width - 1, yOffset - 1,
                                 Width - 1, Height - 1);
            g.DrawLine(DarkPen, Width - 2, yOffset,
                                Width - 2, Height - 2);
        }

        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            // A click on a device button is reported with its 1-based position, held in Tag.
            e.Control.Click += (sender, args) => NotifyDeviceButtonClicked((int)((Control)sender).Tag);
        }

        /// <summary>
        /// The width is 6 pixels plus the sum of the child widths, e.g. three 40-pixel buttons give
        /// 126. Every child must be a DeviceButton, or the foreach cast throws
        /// InvalidCastException.
        /// </summary>
        public void RecalculateGroupBoxWidth() {
            int width = 6;
            foreach (DeviceButton db in Controls) {
                width += db.Size.Width;
            }
            Width = width;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
