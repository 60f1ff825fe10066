using System.Drawing;

namespace PelraVio.SeoFast
{
    internal static class Theme
    {
        public static readonly Color Background = Color.FromArgb(14, 18, 34);
        public static readonly Color Card = Color.FromArgb(21, 26, 46);
        public static readonly Color Border = Color.FromArgb(40, 47, 76);
        public static readonly Color Text = Color.FromArgb(236, 240, 255);
        public static readonly Color Muted = Color.FromArgb(138, 148, 182);
        public static readonly Color Accent1 = Color.FromArgb(88, 58, 240);
        public static readonly Color Accent2 = Color.FromArgb(0, 164, 230);
        public static readonly Color Success = Color.FromArgb(24, 190, 132);
        public static readonly Color Error = Color.FromArgb(236, 64, 72);
    }
}
