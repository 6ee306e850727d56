using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelviVik.Controls
{
	/// <summary>
	/// Track bar whose channel shows a gradient from LeftColor to RightColor, so a colour slider
	/// shows the colour it moves towards. The gradient is painted in managed code (the channel
	/// query of WinAPIHelper.FillTrackBarChannel is Windows-only).
	/// </summary>
	public class FilledTrackBar : TrackBar
	{
		private Color leftColor_ = Color.Black;
		private Color rightColor_ = Color.White;

		public Color LeftColor
		{
			get { return leftColor_; }
			set { leftColor_ = value; Invalidate(); }
		}

		public Color RightColor
		{
			get { return rightColor_; }
			set { rightColor_ = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle channel = new Rectangle(8, Height - 7, Width - 16, 4);
			if (channel.Width > 0 && channel.Height > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(channel, leftColor_, rightColor_, LinearGradientMode.Horizontal))
				{
					e.Graphics.FillRectangle(brush, channel);
				}
			}
		}
	}
}
