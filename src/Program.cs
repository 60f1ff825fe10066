using System;
using System.Windows.Forms;

namespace PelraVio.SeoFast
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new LoginForm());
        }
    }
}
