using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelraVio.SeoFast
{
    internal class InputBox : Control
    {
        public Font IconFont { get; set; }
        public int IconLeft { get; set; }
        public Color BorderColor { get; set; } = Theme.Border;

        public InputBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            using (GraphicsPath p = Icons.Round(new RectangleF(0, 0, Width - 1, Height - 1), Height / 5f))
            {
                using (var b = new SolidBrush(Theme.Card)) g.FillPath(b, p);
                using (var pen = new Pen(BorderColor, 1)) g.DrawPath(pen, p);
            }
            TextRenderer.DrawText(g, "\uE192", IconFont, new Rectangle(IconLeft, 0, Width - IconLeft, Height), Theme.Muted,
                TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }
}
