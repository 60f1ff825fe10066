using System.Drawing;
using System.Windows.Forms;

namespace PelraVio.SeoFast
{
    // Mono paints the image margin from ToolStripGradient* and the selected
    // item from MenuItemSelectedGradientEnd; Windows from the others.
    internal class DarkColors : ProfessionalColorTable
    {
        public override Color ToolStripDropDownBackground { get { return Theme.Card; } }
        public override Color ImageMarginGradientBegin { get { return Theme.Card; } }
        public override Color ImageMarginGradientMiddle { get { return Theme.Card; } }
        public override Color ImageMarginGradientEnd { get { return Theme.Card; } }
        public override Color ToolStripGradientBegin { get { return Theme.Card; } }
        public override Color ToolStripGradientEnd { get { return Theme.Card; } }
        public override Color MenuItemSelected { get { return Theme.Border; } }
        public override Color MenuItemSelectedGradientEnd { get { return Theme.Border; } }
        public override Color MenuItemBorder { get { return Theme.Accent1; } }
        public override Color MenuBorder { get { return Theme.Border; } }
    }
}
