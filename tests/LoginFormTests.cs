using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelraVio.SeoFast
{
    public class LoginFormTests
    {
        private const string RegistryPath = @"Software\PELRAVIO\SEOFAST";
        private static readonly string[] En = Strings.Texts[1];

        // A shown LoginForm after the language is saved as code (null: none saved).
        private static LoginForm Open(string code)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(RegistryPath))
                if (code == null) k.DeleteValue("Language", false); else k.SetValue("Language", code);
            return Open();
        }

        private static LoginForm Open()
        {
            var form = new LoginForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static ToolStripMenuItem Choose(LoginForm f, int lang)
        {
            Click(f.Controls.OfType<LangButton>().Single());
            var menu = (ContextMenuStrip)typeof(LoginForm).GetField("langMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            menu.Items[lang].PerformClick();
            return (ToolStripMenuItem)menu.Items[lang];
        }

        private static void Pump(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 5000) { Application.DoEvents(); Thread.Sleep(10); }
        }

        private static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static InputBox KeyBox(Form f) { return f.Controls.OfType<InputBox>().Single(); }
        private static TextBox Key(Form f) { return KeyBox(f).Controls.OfType<TextBox>().Single(); }
        private static GradientButton Login(Form f) { return f.Controls.OfType<GradientButton>().Single(); }
        private static bool Shows(Form f, string text) { return f.Controls.OfType<Label>().Any(l => l.Text == text); }

        private static void Type(TextBox box, string s)
        {
            foreach (char c in s) box.AppendText(c.ToString());
        }

        [Fact]
        public void StartsOnLoginViewInEnglish()
        {
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            try
            {
                using (LoginForm f = Open(null))
                {
                    Assert.True(Shows(f, En[4]));
                    Assert.Equal(En[7], Login(f).Text);
                    Assert.True(Key(f).Visible);
                }
            }
            finally { Thread.CurrentThread.CurrentUICulture = ui; }
        }

        [Fact]
        public void FormatsTypedKey()
        {
            using (LoginForm f = Open("en"))
            {
                TextBox key = Key(f);
                Type(key, "abc 12d,ef3.g4h5 i6j7k8zz9");
                Assert.Equal("ABC-12DE-F3G4-H5I6-J7K8", key.Text);
            }
        }

        [Fact]
        public void EyeButtonShowsAndHidesKey()
        {
            using (LoginForm f = Open("en"))
            {
                GlyphButton eye = KeyBox(f).Controls.OfType<GlyphButton>().Single();
                Assert.True(Key(f).UseSystemPasswordChar);
                Click(eye);
                Assert.False(Key(f).UseSystemPasswordChar);
                Click(eye);
                Assert.True(Key(f).UseSystemPasswordChar);
            }
        }

        [Fact]
        public void EmptyKeyShowsErrorWithoutVerifying()
        {
            using (LoginForm f = Open("en"))
            {
                Click(Login(f));
                Assert.True(Shows(f, En[9]));
                Assert.Equal(Theme.Error, KeyBox(f).BorderColor);
                Assert.False(Login(f).Busy);
            }
        }

        [Fact]
        public void WrongKeyIsRefusedAfterVerifying()
        {
            using (LoginForm f = Open("en"))
            {
                TextBox key = Key(f);
                Type(key, "abcd1234");
                Click(Login(f));
                Assert.True(Login(f).Busy);
                Assert.Equal(En[8], Login(f).Text);
                Pump(() => !Login(f).Busy);
                Assert.True(Shows(f, En[10]));
                Assert.Equal(Theme.Error, KeyBox(f).BorderColor);
                Assert.Equal(key.TextLength, key.SelectionLength);
                Type(key, "5");
                Assert.False(Shows(f, En[10]));
            }
        }

        [Fact]
        public void ValidKeyLeadsToSuccessAndBack()
        {
            var valid = (string)typeof(LoginForm).GetField("ValidKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (LoginForm f = Open("en"))
            {
                Type(Key(f), valid);
                Click(Login(f));
                Control success = f.Controls.Cast<Control>().Single(c => c.GetType().Name == "SuccessView");
                Pump(() => success.Visible);
                Assert.True(success.Visible);
                Click(success.Controls.OfType<GradientButton>().Single());
                Assert.False(success.Visible);
                Assert.Equal("", Key(f).Text);
            }
        }

        [Fact]
        public void LanguageMenuSwitchesAndIsRemembered()
        {
            string[] ar = Strings.Texts[0];
            using (LoginForm f = Open("en"))
            {
                Assert.True(Choose(f, 0).Checked);
                Assert.Equal(RightToLeft.Yes, f.Controls.OfType<Label>().Single(l => l.Text == ar[4]).RightToLeft);
                Assert.Equal(ar[7], Login(f).Text);
            }
            using (LoginForm f = Open())
            {
                Assert.True(Shows(f, ar[4]));
                Assert.True(Choose(f, 1).Checked);
                Assert.Equal(RightToLeft.No, f.Controls.OfType<Label>().Single(l => l.Text == En[4]).RightToLeft);
            }
        }
    }
}
