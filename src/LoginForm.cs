/*
 * Builds a borderless, DPI-scaled window that asks for a dash-grouped key, checks it after a short
 * busy delay, and on a match covers the input column with a success panel. The constructor creates
 * fonts, controls and three timers, then ApplyLanguage fills every caption from Strings for a
 * language index that is read from and written to the current user's registry. Typing passes
 * through Normalize, so the box holds upper-case groups split by dashes. DoLogin starts
 * verifyTimer, whose tick runs FinishVerify to compare the key and then either show SuccessView or
 * flag an error and shake the box. statusKey and the input border colour are shared state that
 * typing, focus changes and the login flow all read and reset.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PelraVio.SeoFast
{
    // Login gate. All layout is given at 96 DPI and scaled by scale; after a
    // valid key the login column is swapped out for a success view.
    internal class LoginForm : Form
    {
        /// <summary>
        /// Compared against Normalize output, so it must use the same grouped form: 19 letters or
        /// digits in groups of 3-4-4-4-4 plus 4 dashes, 23 characters, which is also txtKey's
        /// MaxLength.
        /// </summary>
        private const string ValidKey = "KYR-LEDT-ZTBK-6HC6-WNXD";
        /// <summary>
        /// All sizes are 96-DPI pixels and always pass through D; LeftW is the width of the painted
        /// gradient panel, ContentX and ContentW place the login column.
        /// </summary>
        private const int W = 1000, H = 620, LeftW = 420, ContentX = 490, ContentW = 440;

        [DllImport("user32.dll")] private static extern bool ReleaseCapture();
        /// <summary>
        /// This overload passes a plain pointer as lParam for window messages; the string overload
        /// below marshals Unicode text, which the cue banner call needs.
        /// </summary>
        [DllImport("user32.dll")] private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, string lp);
        [DllImport("dwmapi.dll")] private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int value, int size);
        /// <summary>
        /// Screen DPI divided by 96, fixed at construction; at 144 DPI it is 1.5, so D(46) gives
        /// 69.
        /// </summary>
        private readonly float scale;
        /// <summary>
        /// Index shared by Strings.Codes, Names, Regions and Texts, so those arrays must keep the
        /// same order.
        /// </summary>
        private int lang;
        /// <summary>
        /// Set while OnKeyChanged writes txtKey.Text itself, so the TextChanged that this raises
        /// returns at once instead of recursing.
        /// </summary>
        private bool formatting;
        /// <summary>
        /// Math.Round rounds halves to even: at scale 1.25, D(46) is 57.5 and becomes 58.
        /// </summary>
        private int D(float v) { return (int)Math.Round(v * scale); }
        private string T(int i) { return Strings.Texts[lang][i]; }
        /// <summary>
        /// Only the "ar" code turns on right-to-left, which drives both label RightToLeft and the
        /// TextFormatFlags used when painting.
        /// </summary>
        private bool Rtl { get { return Strings.Codes[lang] == "ar"; } }
        /// <summary>
        /// -1 means no message; any other value is a Texts index. 9 is set for an empty submit and
        /// 10 for a wrong key, and the focus handlers and OnKeyChanged test those exact values.
        /// </summary>
        private int statusKey = -1;
        private Color statusColor = Theme.Muted;

        private readonly Font fTitle, fBrand, fBrandSub, fTagline, fFeature, fWelcome, fBody, fCaption, fSmall, fButton, fKey, fIcon, fIconSmall, fIconBig;

        private readonly Label lblWelcome, lblInstr, lblKeyCaption, lblStatus, lblHelp, lblFooter;
        private readonly InputBox keyBox;
        private readonly TextBox txtKey;
        private readonly GlyphButton btnEye, btnClose, btnMin;
        private readonly GradientButton btnLogin;
        private readonly LangButton btnLang;
        private readonly ContextMenuStrip langMenu;
        private readonly SuccessView success;

        private readonly Timer verifyTimer = new Timer();
        private readonly Timer shakeTimer = new Timer();
        private readonly Timer fadeTimer = new Timer();

        public LoginForm()
        {
            // Read before any layout, because every D call below depends on it.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) { scale = g.DpiX / 96f; }

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Scaling is done by hand through D, so automatic scaling is turned off to keep sizes
            // from being scaled twice.
            AutoScaleMode = AutoScaleMode.None;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(D(W), D(H));
            BackColor = Theme.Background;
            Text = "PELRAVIO SEO FAST";
            // Starts fully transparent; fadeTimer, started in OnShown, brings it up to 1.
            Opacity = 0;
            // If the icon cannot be extracted, the error is ignored and the window keeps its
            // default icon.
            try { Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath); } catch { }

            fTitle = new Font("Segoe UI", 34, FontStyle.Bold);
            fBrand = new Font("Segoe UI", 13, FontStyle.Bold);
            fBrandSub = new Font("Segoe UI", 7.5f, FontStyle.Bold);
            fTagline = new Font("Segoe UI", 11.5f);
            fFeature = new Font("Segoe UI", 10.5f);
            fWelcome = new Font("Segoe UI Semibold", 22);
            fBody = new Font("Segoe UI", 10.5f);
            fCaption = new Font("Segoe UI", 8.5f, FontStyle.Bold);
            fSmall = new Font("Segoe UI", 9);
            fButton = new Font("Segoe UI Semibold", 11);
            fKey = new Font("Consolas", 14);
            fIcon = new Font(Icons.IconFamily, 11);
            fIconSmall = new Font(Icons.IconFamily, 9);
            fIconBig = new Font(Icons.IconFamily, 28);

            // Loaded before any T call; the texts themselves are set by ApplyLanguage at the end
            // of the constructor.
            lang = LoadLanguage();

            // window buttons
            btnClose = new GlyphButton { Glyph = "\uE8BB", Font = fIconSmall, BackColor = Theme.Background,
                HoverBack = Color.FromArgb(232, 17, 35), HoverGlyph = Color.White };
            // 954 + 46 = 1000 = W, so the close button sits flush with the right edge, and the
            // minimise button at 908 sits just left of it.
            btnClose.Bounds = new Rectangle(D(954), 0, D(46), D(36));
            btnClose.Click += delegate { Close(); };
            btnMin = new GlyphButton { Glyph = "\uE921", Font = fIconSmall, BackColor = Theme.Background };
            btnMin.Bounds = new Rectangle(D(908), 0, D(46), D(36));
            btnMin.Click += delegate { WindowState = FormWindowState.Minimized; };

            // language pill
            btnLang = new LangButton { Font = fSmall, IconFont = fIconSmall };
            // Spans 744 to 894, leaving a gap before the minimise button at 908.
            btnLang.Bounds = new Rectangle(D(744), D(8), D(150), D(32));
            langMenu = new ContextMenuStrip { Renderer = new ToolStripProfessionalRenderer(new DarkColors()),
                ShowImageMargin = true, Font = new Font("Segoe UI", 10) };
            for (int i = 0; i < Strings.Codes.Length; i++)
            {
                // A fresh copy each pass, because a for-loop variable is shared, so capturing i
                // would give every handler its final value.
                int idx = i;
                var mi = new ToolStripMenuItem(Strings.Names[i]) { ForeColor = Theme.Text,
                    ShortcutKeyDisplayString = Strings.Regions[i], Padding = new Padding(0, D(3), 0, D(3)) };
                // The index is set before ApplyLanguage reads it, then persisted for the next
                // start.
                mi.Click += delegate { lang = idx; ApplyLanguage(); SaveLanguage(); };
                langMenu.Items.Add(mi);
            }
            // Opens the menu so its right edge lines up with the pill's right edge, 4 scaled
            // pixels below it.
            btnLang.Click += delegate { langMenu.Show(btnLang, new Point(btnLang.Width - langMenu.PreferredSize.Width, btnLang.Height + D(4))); };

            // content
            lblWelcome = MakeLabel(fWelcome, Theme.Text, new Rectangle(D(ContentX), D(150), D(ContentW), D(46)), ContentAlignment.MiddleLeft);
            lblInstr = MakeLabel(fBody, Theme.Muted, new Rectangle(D(ContentX), D(200), D(ContentW), D(46)), ContentAlignment.TopLeft);
            lblKeyCaption = MakeLabel(fCaption, Theme.Muted, new Rectangle(D(ContentX), D(262), D(ContentW), D(20)), ContentAlignment.MiddleLeft);

            keyBox = new InputBox { IconFont = fIcon, IconLeft = D(14) };
            keyBox.Bounds = new Rectangle(D(ContentX), D(286), D(ContentW), D(56));
            // Resting left position; the shake timer offsets from it and restores it at the end.
            keyBoxX = keyBox.Left;
            Controls.Add(keyBox);

            // The input is a borderless TextBox inside the InputBox, with the
            // eye (show/hide key) button at its right edge.
            txtKey = new TextBox { BorderStyle = BorderStyle.None, BackColor = Theme.Card, ForeColor = Theme.Text,
                Font = fKey, MaxLength = 23, CharacterCasing = CharacterCasing.Upper,
                UseSystemPasswordChar = true, ShortcutsEnabled = true };
            // Centres the text box vertically in the input box; the width leaves D(50) on the left
            // for the icon and D(52) on the right for the eye button, which sits 48 from the edge
            // and is 38 wide.
            int th = txtKey.PreferredHeight;
            txtKey.Bounds = new Rectangle(D(50), (keyBox.Height - th) / 2, keyBox.Width - D(50) - D(52), th);
            txtKey.TextChanged += OnKeyChanged;
            // SuppressKeyPress keeps Enter from reaching the TextBox as a key press while it
            // starts the same login path as the button.
            txtKey.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; DoLogin(); } };
            // Only status 10 (wrong key) is exempt, so the red border from a failed check stays
            // when focus moves in or out.
            txtKey.GotFocus += delegate { if (statusKey != 10) SetBorder(Theme.Accent1); };
            txtKey.LostFocus += delegate { if (statusKey != 10) SetBorder(Theme.Border); };
            keyBox.Controls.Add(txtKey);
            // Clicks on the padding around the text box still move focus into it.
            keyBox.Click += delegate { txtKey.Focus(); };

            btnEye = new GlyphButton { Glyph = "\uE7B3", Font = fIcon, BackColor = Theme.Card, HoverBack = Theme.Card, HoverGlyph = Theme.Accent2 };
            // Placed inside keyBox, inset 8 scaled pixels at the top and bottom.
            btnEye.Bounds = new Rectangle(keyBox.Width - D(48), D(8), D(38), keyBox.Height - D(16));
            btnEye.Click += delegate
            {
                txtKey.UseSystemPasswordChar = !txtKey.UseSystemPasswordChar;
                btnEye.Glyph = txtKey.UseSystemPasswordChar ? "\uE7B3" : "\uED1A";
                btnEye.Invalidate();
                txtKey.Focus();
                // Focus returns to the box and the caret goes to the end after the masking is
                // toggled.
                txtKey.SelectionStart = txtKey.TextLength;
            };
            keyBox.Controls.Add(btnEye);

            lblStatus = MakeLabel(fSmall, Theme.Muted, new Rectangle(D(ContentX), D(348), D(ContentW), D(24)), ContentAlignment.MiddleLeft);

            btnLogin = new GradientButton { Font = fButton };
            btnLogin.Bounds = new Rectangle(D(ContentX), D(380), D(ContentW), D(54));
            btnLogin.Click += delegate { DoLogin(); };
            Controls.Add(btnLogin);

            lblHelp = MakeLabel(fSmall, Theme.Muted, new Rectangle(D(ContentX), D(484), D(ContentW), D(40)), ContentAlignment.TopCenter);
            // The footer is wider than the column: it starts at ContentX - 70 and is 580 wide, the
            // same span as the success view.
            lblFooter = MakeLabel(fSmall, Color.FromArgb(92, 100, 132), new Rectangle(D(ContentX - 70), D(576), D(580), D(24)), ContentAlignment.MiddleCenter);

            // Placed from 490 - 70 = 420, which is exactly LeftW, to the right edge at 1000, so
            // when shown it hides the whole login column and leaves the brand panel visible.
            success = new SuccessView(this);
            success.Bounds = new Rectangle(D(ContentX - 70), 0, D(580), D(H));
            success.Visible = false;
            Controls.Add(success);

            Controls.Add(btnLang);
            Controls.Add(btnMin);
            Controls.Add(btnClose);
            // Added after the success view and raised, so the window buttons and the language pill
            // stay usable above it; FinishVerify raises them again after raising the success view.
            btnLang.BringToFront(); btnMin.BringToFront(); btnClose.BringToFront();

            // The login button stays busy for 1400 ms before FinishVerify compares the key.
            verifyTimer.Interval = 1400;
            verifyTimer.Tick += delegate { FinishVerify(); };
            shakeTimer.Interval = 24;
            shakeTimer.Tick += delegate
            {
                // Each 24 ms tick moves the box by the next offset; the 9 offsets take about 216
                // ms, and the last step puts it back at keyBoxX.
                keyBox.Left = keyBoxX + D(ShakeOffsets[shakeStep]);
                if (++shakeStep >= ShakeOffsets.Length) { shakeTimer.Stop(); keyBox.Left = keyBoxX; }
            };
            fadeTimer.Interval = 15;
            // Adds 0.08 every 15 ms: after 12 ticks the opacity is 0.96, and the 13th tick is
            // clamped to 1 and stops the timer.
            fadeTimer.Tick += delegate { Opacity = Math.Min(1, Opacity + 0.08); if (Opacity >= 1) fadeTimer.Stop(); };

            // Runs last because it writes to every label, the login button, each menu item and the
            // success view, all of which must exist by then.
            ApplyLanguage();
        }

        private Label MakeLabel(Font f, Color c, Rectangle r, ContentAlignment align)
        {
            // The background matches the form because the labels sit over a painted surface;
            // UseMnemonic is off so an '&' in a translation shows as-is.
            var lbl = new Label { AutoSize = false, Font = f, ForeColor = c, BackColor = Theme.Background, Bounds = r, TextAlign = align, UseMnemonic = false };
            Controls.Add(lbl);
            return lbl;
        }

        // Drop shadow behind the borderless window.
        protected override CreateParams CreateParams
        {
            get { CreateParams cp = base.CreateParams; cp.ClassStyle |= 0x00020000; cp.Style |= 0x00020000; return cp; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Any exception from the DWM call is ignored and its return code is not checked, so
            // the window still opens where the call fails.
            try { int corner = 2; DwmSetWindowAttribute(Handle, 33, ref corner, 4); } catch { }
            // Reading txtKey.Handle creates the text box window if needed, so the placeholder can
            // be set here.
            SendMessage(txtKey.Handle, 0x1501, (IntPtr)1, "XXX-XXXX-XXXX-XXXX-XXXX"); // EM_SETCUEBANNER
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Fading starts only once the window is shown, matching the zero opacity set in the
            // constructor.
            fadeTimer.Start();
            txtKey.Focus();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // ReleaseCapture first drops the mouse capture taken on the press, then the message
            // hands the left press to the window itself; SuccessView repeats this for its own
            // surface.
            if (e.Button == MouseButtons.Left) { ReleaseCapture(); SendMessage(Handle, 0xA1, (IntPtr)2, IntPtr.Zero); }
        }

        // ---- language ------------------------------------------------------
        private int LoadLanguage()
        {
            try
            {
                // When the key is missing, k is null, code is null, IndexOf returns -1 and the
                // UI-culture fallback below is used; read errors fall through to the same path.
                using (var k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\PELRAVIO\SEOFAST"))
                {
                    string code = k == null ? null : k.GetValue("Language") as string;
                    int idx = Array.IndexOf(Strings.Codes, code);
                    if (idx >= 0) return idx;
                }
            }
            catch { }
            int d = Array.IndexOf(Strings.Codes, System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            // A UI language that is not in Codes falls back to index 1.
            return d < 0 ? 1 : d;
        }

        private void SaveLanguage()
        {
            // CreateSubKey creates the key if it is missing; failures are ignored so a menu click
            // never throws.
            try { using (var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\PELRAVIO\SEOFAST")) k.SetValue("Language", Strings.Codes[lang]); }
            catch { }
        }

        private void ApplyLanguage()
        {
            RightToLeft dir = Rtl ? RightToLeft.Yes : RightToLeft.No;
            // lblFooter is left out, so it keeps left-to-right direction in every language.
            Label[] labels = { lblWelcome, lblInstr, lblKeyCaption, lblStatus, lblHelp };
            foreach (Label l in labels) l.RightToLeft = dir;
            lblWelcome.Text = T(4);
            lblInstr.Text = T(5);
            lblKeyCaption.Text = T(6);
            lblHelp.Text = T(19);
            lblFooter.Text = T(13);
            // The status is rebuilt from statusKey, so a message already on screen is
            // re-translated.
            lblStatus.Text = statusKey >= 0 ? T(statusKey) : "";
            // Chooses the busy caption while a check is running, so switching language mid-check
            // keeps the right text.
            btnLogin.Text = btnLogin.Busy ? T(8) : T(7);
            btnLang.Text = Strings.Names[lang];
            for (int i = 0; i < langMenu.Items.Count; i++)
                ((ToolStripMenuItem)langMenu.Items[i]).Checked = i == lang;
            // Also runs when the success view is hidden, so its texts are current when it appears;
            // Invalidate repaints the texts drawn in OnPaint.
            success.ApplyLanguage();
            Invalidate();
        }

        // ---- status / border ----------------------------------------------
        private void SetStatus(int key, Color color)
        {
            // The key is stored rather than the text so ApplyLanguage can re-translate the message
            // later.
            statusKey = key;
            statusColor = color;
            lblStatus.ForeColor = color;
            lblStatus.Text = key >= 0 ? T(key) : "";
        }

        private void SetBorder(Color c)
        {
            keyBox.BorderColor = c;
            keyBox.Invalidate();
        }

        // ---- key format ----------------------------------------------------
        private static string Normalize(string s)
        {
            var sb = new StringBuilder();
            string up = s.ToUpperInvariant();
            for (int i = 0; i < up.Length; i++)
            {
                char ch = up[i];
                // Anything that is not a letter or digit, dashes included, is dropped, and at most
                // 19 characters are kept; char.IsLetterOrDigit also accepts non-ASCII letters.
                if (char.IsLetterOrDigit(ch) && sb.Length < 19) sb.Append(ch);
            }
            // Dashes are inserted from the highest position down so that earlier inserts do not
            // shift later positions. Example: "abc1234x" becomes "ABC1234X" (8 characters), gets a
            // dash at 7 to give "ABC1234-X", then at 3 to give "ABC-1234-X". Empty input returns
            // "".
            foreach (int p in new int[] { 15, 11, 7, 3 })
                if (sb.Length > p) sb.Insert(p, '-');
            return sb.ToString();
        }

        private void OnKeyChanged(object sender, EventArgs e)
        {
            if (formatting) return;
            string f = Normalize(txtKey.Text);
            if (f != txtKey.Text)
            {
                formatting = true;
                txtKey.Text = f;
                // The caret always jumps to the end after a reformat, including when the edit was
                // in the middle.
                txtKey.SelectionStart = f.Length;
                formatting = false;
            }
            // Any edit clears an empty-key or wrong-key message and puts back the border for the
            // current focus state.
            if (statusKey == 9 || statusKey == 10)
            {
                SetStatus(-1, Theme.Muted);
                SetBorder(txtKey.Focused ? Theme.Accent1 : Theme.Border);
            }
        }

        // ---- login flow ----------------------------------------------------
        private void DoLogin()
        {
            // Ignores Enter or clicks while a check is running.
            if (btnLogin.Busy) return;
            if (txtKey.TextLength == 0)
            {
                SetStatus(9, Theme.Error);
                SetBorder(Theme.Error);
                Shake();
                txtKey.Focus();
                return;
            }
            SetStatus(-1, Theme.Muted);
            SetBorder(Theme.Accent1);
            // The box is read-only during the wait, so the text compared in FinishVerify is the
            // text that was submitted.
            txtKey.ReadOnly = true;
            btnLogin.SetBusy(true);
            btnLogin.Text = T(8);
            verifyTimer.Start();
        }

        private void FinishVerify()
        {
            verifyTimer.Stop();
            btnLogin.SetBusy(false);
            btnLogin.Text = T(7);
            txtKey.ReadOnly = false;
            // Normalizes again before the exact, case-sensitive comparison with ValidKey.
            if (Normalize(txtKey.Text) == ValidKey)
            {
                SetStatus(-1, Theme.Muted);
                SetBorder(Theme.Success);
                success.Visible = true;
                success.BringToFront();
                // The window buttons and the pill are raised again, because raising success would
                // otherwise cover them.
                btnLang.BringToFront(); btnMin.BringToFront(); btnClose.BringToFront();
                success.Focus();
            }
            else
            {
                SetStatus(10, Theme.Error);
                SetBorder(Theme.Error);
                Shake();
                txtKey.Focus();
                // SelectAll lets the next typing replace the rejected key.
                txtKey.SelectAll();
            }
        }

        private void Shake()
        {
            // Restarts from the first offset even if a shake is still running.
            shakeStep = 0;
            shakeTimer.Start();
        }

        /// <summary>
        /// Called from the success view's button; txtKey.Clear raises OnKeyChanged, and the later
        /// GotFocus replaces the plain border with the accent colour because statusKey is no longer
        /// 10.
        /// </summary>
        private void BackToLogin()
        {
            success.Visible = false;
            txtKey.Clear();
            SetStatus(-1, Theme.Muted);
            SetBorder(Theme.Border);
            txtKey.Focus();
        }

        // ---- painting ------------------------------------------------------
        private static readonly int[] ShakeOffsets = { 10, -10, 8, -8, 5, -5, 2, -2, 0 };
        private int shakeStep;
        private int keyBoxX;

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Theme.Background);
            PaintBrandPanel(g);

            string sec = T(14);
            int iw = D(18), isz = iw + D(6);
            Size tm = TextRenderer.MeasureText(g, sec, fSmall, Size.Empty, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            // Centres icon, gap and text as one block in the column: for a 200 px text at scale 1,
            // x0 = 490 + (440 - 224) / 2 = 598.
            int x0 = D(ContentX) + (D(ContentW) - (tm.Width + iw + D(6))) / 2;
            var lockRect = new Rectangle(x0, D(446), iw, D(24));
            TextRenderer.DrawText(g, "\uE72E", fIconSmall, lockRect, Theme.Success, TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            TextRenderer.DrawText(g, sec, fSmall, new Rectangle(x0 + isz, D(446), tm.Width + D(4), D(24)), Theme.Muted, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | (Rtl ? TextFormatFlags.RightToLeft : 0));

            using (Pen sep = new Pen(Color.FromArgb(28, 34, 56), 1))
                g.DrawLine(sep, D(LeftW + 190), D(474), D(810), D(474));
        }

        private void PaintBrandPanel(Graphics g)
        {
            var panel = new Rectangle(0, 0, D(LeftW), ClientSize.Height);
            // The two end colours given here are replaced by InterpolationColors below.
            using (var grad = new LinearGradientBrush(panel, Color.Black, Color.Black, 60f))
            {
                var blend = new ColorBlend(3);
                blend.Colors = new Color[] { Color.FromArgb(36, 18, 112), Theme.Accent1, Theme.Accent2 };
                blend.Positions = new float[] { 0, 0.55f, 1 };
                grad.InterpolationColors = blend;
                g.FillRectangle(grad, panel);
            }
            // decorative soft circles
            g.SetClip(panel);
            // The clip set just above keeps circles that reach past the panel (250 + 300 = 550 >
            // 420, negative y) out of the login column.
            using (var soft = new SolidBrush(Color.FromArgb(20, 255, 255, 255)))
            {
                g.FillEllipse(soft, D(250), D(-110), D(300), D(300));
                g.FillEllipse(soft, D(-140), D(420), D(320), D(320));
            }
            using (var ring = new Pen(Color.FromArgb(38, 255, 255, 255), Math.Max(1, scale)))
            {
                g.DrawEllipse(ring, D(300), D(-50), D(200), D(200));
                g.DrawEllipse(ring, D(-60), D(500), D(180), D(180));
            }
            g.ResetClip();
            // rank-up arrows bar chart
            int[] heights = { 36, 58, 50, 82, 104, 136 };
            // Six bars, each 20 wide with a 10 gap, start at 214, so the last one ends at 214 + 5
            // * 30 + 20 = 384, inside the 420 panel, and all stand on y 576.
            int baseY = D(576), barW = D(20), gap = D(10), x0 = D(214);
            var pts = new PointF[heights.Length];
            for (int i = 0; i < heights.Length; i++)
            {
                RectangleF r = new RectangleF(x0 + i * (barW + gap), baseY - D(heights[i]), barW, D(heights[i]));
                using (GraphicsPath bp = Icons.Round(r, D(5)))
                using (var grad = new LinearGradientBrush(r, Color.FromArgb(80, 255, 255, 255), Color.FromArgb(12, 255, 255, 255), LinearGradientMode.Vertical))
                    g.FillPath(grad, bp);
                // Each point sits 14 above its bar's top; the points are joined by one polyline
                // and marked with dots.
                pts[i] = new PointF(r.X + barW / 2f, r.Y - D(14));
            }
            using (Pen arrow = new Pen(Color.FromArgb(210, 255, 255, 255), Math.Max(2f, 2f * scale)))
            {
                arrow.LineJoin = LineJoin.Round;
                g.DrawLines(arrow, pts);
            }
            using (var brush = new SolidBrush(Color.White))
                foreach (PointF p in pts) g.FillEllipse(brush, p.X - D(3.5f), p.Y - D(3.5f), D(7), D(7));

            // logo badge + brand + title + tagline + features
            var bRect = new Rectangle(D(48), D(50), D(46), D(46));
            using (GraphicsPath bp = Icons.Round(bRect, D(12)))
            using (var badge = new SolidBrush(Color.White))
                g.FillPath(badge, bp);
            // This font is created and disposed on every paint.
            using (var fBadge = new Font(fBrand.FontFamily, 20, FontStyle.Bold))
                TextRenderer.DrawText(g, "K", fBadge, bRect, Theme.Accent1, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            TextRenderer.DrawText(g, "PELRAVIO", fBrand, new Point(D(106), D(50)), Color.White, TextFormatFlags.NoPadding);
            TextRenderer.DrawText(g, "S E O   A P P", fBrandSub, new Point(D(107), D(80)), Color.FromArgb(196, 214, 255), TextFormatFlags.NoPadding);

            TextRenderer.DrawText(g, "SEO FAST", fTitle, new Point(D(42), D(150)), Color.White, TextFormatFlags.NoPadding);
            TextFormatFlags flags = Rtl ? TextFormatFlags.RightToLeft : 0;
            TextRenderer.DrawText(g, T(0), fTagline, new Rectangle(D(48), D(218), D(330), D(56)), Color.FromArgb(224, 230, 255),
                TextFormatFlags.WordBreak | TextFormatFlags.NoPadding | flags);
            for (int i = 0; i < 3; i++)
            {
                // Three feature lines, Texts 1 to 3, are spaced 44 apart starting at y 292.
                int y = D(292 + i * 44);
                var r = new Rectangle(D(48), y, D(26), D(26));
                using (var br = new SolidBrush(Color.FromArgb(46, 255, 255, 255))) g.FillEllipse(br, r);
                TextRenderer.DrawText(g, "\uE73E", fIconSmall, r, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                TextRenderer.DrawText(g, T(1 + i), fFeature, new Rectangle(D(86), y, D(310), D(26)), Color.White,
                    TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis | flags);
            }
            TextRenderer.DrawText(g, "v1.0.0", fSmall, new Point(D(48), D(576)), Color.FromArgb(206, 216, 255), TextFormatFlags.NoPadding);
        }
        // ---- success surface (swapped in over the login column) ------------
        private class SuccessView : Control
        {
            /// <summary>
            /// The owning form supplies scaling, fonts, texts, the Rtl flag, the window handle and
            /// BackToLogin.
            /// </summary>
            private readonly LoginForm f;
            private readonly GradientButton ok;

            public SuccessView(LoginForm form)
            {
                f = form;
                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                         ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                BackColor = Theme.Background;
                ok = new GradientButton { Font = f.fButton, From = Theme.Success, To = Color.FromArgb(0, 198, 255) };
                // Centred in the 580-wide view: (580 - 240) / 2 = 170 at scale 1.
                ok.Bounds = new Rectangle((f.D(580) - f.D(240)) / 2, f.D(446), f.D(240), f.D(52));
                ok.Click += delegate { f.BackToLogin(); };
                Controls.Add(ok);
            }

            public void ApplyLanguage()
            {
                ok.Text = f.T(18);
                Invalidate();
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                // The press is handed to the form's handle, not this control's, because this view
                // covers most of the form.
                if (e.Button == MouseButtons.Left) { ReleaseCapture(); SendMessage(f.Handle, 0xA1, (IntPtr)2, IntPtr.Zero); }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(Theme.Background);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                int cx = Width / 2;
                int cy = f.D(190);

                // Three discs centred on (cx, cy) with radii 64, 52 and 40, going from faint to
                // opaque, with the check glyph drawn in the innermost one.
                using (var r1 = new SolidBrush(Color.FromArgb(28, Theme.Success)))
                    g.FillEllipse(r1, cx - f.D(64), cy - f.D(64), f.D(128), f.D(128));
                using (var r2 = new SolidBrush(Color.FromArgb(56, Theme.Success)))
                    g.FillEllipse(r2, cx - f.D(52), cy - f.D(52), f.D(104), f.D(104));
                using (var r3 = new SolidBrush(Theme.Success))
                    g.FillEllipse(r3, cx - f.D(40), cy - f.D(40), f.D(80), f.D(80));
                TextRenderer.DrawText(g, "\uE73E", f.fIconBig,
                    new Rectangle(cx - f.D(40), cy - f.D(40), f.D(80), f.D(80)),
                    Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

                TextFormatFlags rtl = f.Rtl ? TextFormatFlags.RightToLeft : 0;
                TextRenderer.DrawText(g, f.T(16), f.fWelcome, new Rectangle(0, f.D(278), Width, f.D(44)), Theme.Text,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | rtl);
                // Two texts joined by a space, wrapped inside a box inset by 70 on each side.
                TextRenderer.DrawText(g, f.T(11) + " " + f.T(17), f.fBody, new Rectangle(f.D(70), f.D(326), Width - f.D(140), f.D(48)), Theme.Muted,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | rtl);

                // A fixed masked string that does not depend on what was typed.
                string shown = "KYR-LEDT-••••-••••-WNXD";
                var kr = new Rectangle(cx - f.D(150), f.D(384), f.D(300), f.D(38));
                using (GraphicsPath p = Icons.Round(kr, f.D(10)))
                {
                    using (var b = new SolidBrush(Theme.Card)) g.FillPath(b, p);
                    using (var bp = new Pen(Theme.Border, 1)) g.DrawPath(bp, p);
                }
                // This font is created and disposed on every paint.
                using (var fShown = new Font("Consolas", 11))
                    TextRenderer.DrawText(g, shown, fShown, kr, Theme.Text,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }
    }
}
