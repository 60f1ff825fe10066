using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelraVio.SeoFast
{
    internal class GradientButton : Control
    {
        public Color From { get; set; } = Theme.Accent1;
        public Color To { get; set; } = Theme.Accent2;
        public bool Busy { get; private set; }

        public GradientButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Cursor = Cursors.Hand;
        }

        public void SetBusy(bool busy)
        {
            Busy = busy;
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            var r = new RectangleF(0, 0, Width - 1, Height - 1);
            using (GraphicsPath p = Icons.Round(r, Height / 5f))
            {
                using (var b = new LinearGradientBrush(r, From, To, LinearGradientMode.Horizontal)) g.FillPath(b, p);
                if (Busy)
                    using (var dim = new SolidBrush(Color.FromArgb(110, Theme.Background))) g.FillPath(dim, p);
            }
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, Color.White,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
