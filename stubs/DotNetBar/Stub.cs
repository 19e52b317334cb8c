// Stand-in for the DevComponents DotNetBar UI library (commercial, not served by any registry).
// Plain Windows Forms controls carrying the members the monitor's screens call. Styling members are
// plain properties, but for a panel's picture, which repaints it; clicking, checking, tab selection,
// values and the showing of text and images work.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square, Rounded, Diagonal }
    public enum eDotNetBarStyle { Office2007, StyleManagerControlled, Metro }
    public enum eButtonColor { OrangeWithBackground, BlueWithBackground, Orange, Flat }
    public enum eColorSchemePart { None, PanelText, PanelBorder, PanelBackground, PanelBackground2 }
    public enum eBackgroundImagePosition { Stretch, Center, Tile }
    public enum eTooltipColor { Office2007, Magenta, Yellow, Lime, Lemon }
    public enum eBorderType { None, SingleLine }
    public enum eShortcut { None, F2 }
    public enum eButtonTextAlignment { Center, Left, Right }
    public enum eImagePosition { Left, Top }
    [Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
    public enum eProgressItemType { Standard, Marquee }
    public enum eWatermarkBehavior { HideOnFocus, HideNonEmpty }
    public enum eTabStripStyle { Office2007Document, Metro }
    public enum eTabStripAlignment { Top, Left }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eStyle { Office2007Blue, Metro }

    /// <summary>Turns the label markup (&lt;b&gt;, &lt;font&gt;, &lt;br/&gt;) into plain readable text.</summary>
    internal static class Markup
    {
        public static string ToPlain(string text)
        {
            if (text == null) return "";
            return Regex.Replace(Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]+>", "");
        }
    }

    /// <summary>
    /// This is a plain Form here. None of the DotNetBar Office 2007 window styling is drawn.
    /// </summary>
    public class Office2007Form : Form { }

    public class ColorEx
    {
        public Color Color { get; set; }
        public int Alpha { get; set; } = 255;
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public string Class { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
    }

    public class ItemStyle
    {
        private Image backgroundImage;
        internal Control Owner;
        // The control that owns the style repaints when its picture changes.
        public Image BackgroundImage { get { return backgroundImage; } set { backgroundImage = value; Owner?.Invalidate(); } }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; }
        public int BorderWidth { get; set; }
        public StringAlignment Alignment { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public DashStyle BorderDashStyle { get; set; }
        public eCornerType CornerType { get; set; }
    }

    public class BackgroundColorBlend
    {
        public BackgroundColorBlend(Color color, float position) { Color = color; Position = position; }
        public Color Color { get; }
        public float Position { get; }
    }

    public class BackgroundColorBlendCollection : List<BackgroundColorBlend> { }

    public class TabColorScheme
    {
        public Color TabPanelBorder { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabItemSelectedBorder { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
        public Color TabItemBorderLight { get; set; }
        public Color TabItemBorderDark { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBackground2 { get; set; }
        public Color TabBorder { get; set; }
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
    }

    public class ButtonX : Button
    {
        private bool isChecked;
        private bool pressed;
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public bool CallBasePaintBackground { get; set; }
        public eImagePosition ImagePosition
        {
            get { return TextImageRelation == TextImageRelation.ImageAboveText ? eImagePosition.Top : eImagePosition.Left; }
            set { TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText; }
        }
        /// <summary>
        /// Only Left and Center are kept. Setting Right gives Center in this stub, unlike
        /// DotNetBar, which aligns the text right.
        /// </summary>
        public eButtonTextAlignment TextAlignment
        {
            get { return base.TextAlign == ContentAlignment.MiddleLeft ? eButtonTextAlignment.Left : eButtonTextAlignment.Center; }
            set { base.TextAlign = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter; }
        }
        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Invalidate(); }
        }
        /// <summary>
        /// Markup is stripped when the text is set, so the getter returns plain text. DotNetBar
        /// keeps the text as set and renders the markup.
        /// </summary>
        public override string Text { get { return base.Text; } set { base.Text = Markup.ToPlain(value); } }

        /// <summary>Raises Click whenever the code calls it, also while the button is not on screen.</summary>
        public new void PerformClick() { OnClick(EventArgs.Empty); }

        protected override void OnClick(EventArgs e)
        {
            if (AutoCheckOnClick) Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) { pressed = true; base.OnMouseDown(e); Invalidate(); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; base.OnMouseUp(e); Invalidate(); }

        /// <summary>Draws its own face, so that text larger than the button's height still shows.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawButton(e.Graphics, ClientRectangle, isChecked || pressed ? ButtonState.Pushed : ButtonState.Normal);
            Rectangle textArea = ClientRectangle;
            if (Image != null)
            {
                bool top = ImagePosition == eImagePosition.Top;
                int x = top ? (Width - Image.Width) / 2 : 4, y = top ? 2 : (Height - Image.Height) / 2;
                e.Graphics.DrawImage(Image, x, y, Image.Width, Image.Height);
                textArea = top ? new Rectangle(0, y + Image.Height, Width, Height - y - Image.Height) : new Rectangle(x + Image.Width, 0, Width - x - Image.Width, Height);
            }
            using (StringFormat format = new StringFormat { Alignment = TextAlign == ContentAlignment.MiddleLeft ? StringAlignment.Near : StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                e.Graphics.DrawString(Text, Font, brush, textArea, format);
        }
    }

    public class LabelX : Control
    {
        public LabelX() { SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); BackColor = Color.Transparent; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public bool WordWrap { get; set; }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        /// <summary>
        /// Markup is painted as plain text, and BackgroundStyle is never drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (StringFormat format = new StringFormat { Alignment = TextAlignment, LineAlignment = TextLineAlignment })
            using (Brush brush = new SolidBrush(ForeColor))
            {
                if (!WordWrap) format.FormatFlags |= StringFormatFlags.NoWrap;
                e.Graphics.DrawString(Markup.ToPlain(Text), Font, brush, ClientRectangle, format);
            }
        }
    }

    public class PanelEx : Panel
    {
        public PanelEx() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); Style = new ItemStyle { Owner = this }; }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; }
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

        /// <summary>
        /// Only the picture and the text are painted. The back colours, gradient and border of
        /// Style are not drawn, unlike DotNetBar.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = Style.BackgroundImage;
            if (image != null)
            {
                if (Style.BackgroundImagePosition == eBackgroundImagePosition.Tile)
                    using (TextureBrush brush = new TextureBrush(image)) e.Graphics.FillRectangle(brush, ClientRectangle);
                else if (Style.BackgroundImagePosition == eBackgroundImagePosition.Center)
                    e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
                else
                    e.Graphics.DrawImage(image, ClientRectangle);
            }
            if (!string.IsNullOrEmpty(Text))
                using (StringFormat format = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
                using (Brush brush = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(Markup.ToPlain(Text), Font, brush, ClientRectangle, format);
        }
    }

    public class TabItem : Component
    {
        private bool visible = true;
        public TabItem() { }
        public TabItem(IContainer container) { container.Add(this); }
        public string Text { get; set; }
        public string Name { get; set; }
        public Image Image { get; set; }
        public bool CloseButtonVisible { get; set; }
        public Control AttachedControl { get; set; }
        internal TabControl Owner;
        public event EventHandler Click;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (Owner != null) Owner.Invalidate(); }
        }
        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
        public bool UseCustomStyle { get; set; }
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab) { OldTab = oldTab; NewTab = newTab; }
        public TabItem OldTab { get; }
        public TabItem NewTab { get; }
    }

    public class TabStrip
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
    }

    public class TabItemCollection : List<TabItem>
    {
        private readonly TabControl owner;
        internal TabItemCollection(TabControl owner) { this.owner = owner; }
        public new void Add(TabItem item) { item.Owner = owner; base.Add(item); owner.Invalidate(); }
    }

    /// <summary>Tabs drawn in a strip (left or top); the selected tab's panel fills the rest.</summary>
    public class TabControl : Control, ISupportInitialize
    {
        private TabItem selectedTab;
        public TabControl() { Tabs = new TabItemCollection(this); SetStyle(ControlStyles.ResizeRedraw, true); }
        public TabItemCollection Tabs { get; }
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }
        public TabColorScheme ColorScheme { get; } = new TabColorScheme();
        public eTabStripStyle Style { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public bool TabsVisible { get; set; } = true;
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public AutoSizeMode AutoSizeMode { get; set; }
        public Size FixedTabSize { get; set; } = new Size(54, 54);
        public Font SelectedTabFont { get; set; }
        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        public TabItem SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (value == selectedTab) return;
                TabItem old = selectedTab;
                selectedTab = value;
                PerformLayout();
                Invalidate();
                SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(old, value));
            }
        }

        public int SelectedTabIndex
        {
            get { return Tabs.IndexOf(selectedTab); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] : null; }
        }

        private Rectangle StripArea()
        {
            if (!TabsVisible) return Rectangle.Empty;
            return TabAlignment == eTabStripAlignment.Left ? new Rectangle(0, 0, FixedTabSize.Width + 6, Height) : new Rectangle(0, 0, Width, FixedTabSize.Height);
        }

        private List<KeyValuePair<TabItem, Rectangle>> TabRects()
        {
            List<KeyValuePair<TabItem, Rectangle>> rects = new List<KeyValuePair<TabItem, Rectangle>>();
            int pos = 0;
            foreach (TabItem tab in Tabs)
            {
                if (!tab.Visible) continue;
                Rectangle r = TabAlignment == eTabStripAlignment.Left ? new Rectangle(0, pos, FixedTabSize.Width + 6, FixedTabSize.Height) : new Rectangle(pos, 0, FixedTabSize.Width, FixedTabSize.Height);
                rects.Add(new KeyValuePair<TabItem, Rectangle>(tab, r));
                pos += TabAlignment == eTabStripAlignment.Left ? r.Height : r.Width;
            }
            return rects;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (selectedTab == null && Tabs.Count > 0) selectedTab = Tabs[0];
            Rectangle strip = StripArea();
            Rectangle content = TabAlignment == eTabStripAlignment.Left ? new Rectangle(strip.Width, 0, Width - strip.Width, Height) : new Rectangle(0, strip.Height, Width, Height - strip.Height);
            foreach (Control c in Controls)
            {
                TabControlPanel panel = c as TabControlPanel;
                bool shown = panel == null || panel.TabItem == selectedTab;
                c.Dock = DockStyle.None;
                if (shown) c.Bounds = content;
                c.Visible = shown;
            }
        }

        /// <summary>
        /// Tabs are painted in system colours. ColorScheme, Style and the close buttons are not
        /// applied here, though DotNetBar draws them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (KeyValuePair<TabItem, Rectangle> pair in TabRects())
            {
                Rectangle r = pair.Value;
                e.Graphics.FillRectangle(pair.Key == selectedTab ? SystemBrushes.ControlLightLight : SystemBrushes.Control, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                int top = r.Y + 2;
                if (pair.Key.Image != null)
                {
                    e.Graphics.DrawImage(pair.Key.Image, r.X + (r.Width - 32) / 2, top, 32, 32);
                    top += 34;
                }
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                    e.Graphics.DrawString(Markup.ToPlain(pair.Key.Text), Font, SystemBrushes.ControlText, new RectangleF(r.X, top, r.Width, r.Bottom - top), format);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<TabItem, Rectangle> pair in TabRects())
                if (pair.Value.Contains(e.Location))
                {
                    SelectedTab = pair.Key;
                    pair.Key.RaiseClick();
                }
        }
    }

    public class SuperTooltipInfo
    {
        /// <summary>
        /// The footer text, footer image and colour are dropped by this stub, unlike DotNetBar,
        /// which shows them in the tooltip.
        /// </summary>
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            BodyText = bodyText;
            BodyImage = bodyImage;
        }
        public string HeaderText { get; }
        public string BodyText { get; }
        public Image BodyImage { get; }
    }

    public class SuperTooltip : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        public string LicenseKey { get; set; }
        public bool PositionBelowControl { get; set; }

        /// <summary>
        /// Shows a plain Windows Forms tooltip of the header and body text, with no image. Items
        /// that are not controls get nothing.
        /// </summary>
        public void SetSuperTooltip(object item, SuperTooltipInfo info)
        {
            Control control = item as Control;
            if (control != null && info != null)
                toolTip.SetToolTip(control, Markup.ToPlain(info.HeaderText + "\n" + info.BodyText).Trim());
        }
    }

    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) { container.Add(this); }
        public eStyle ManagerStyle { get; set; }
        /// <summary>
        /// These are stored only. No form is restyled, unlike DotNetBar's StyleManager.
        /// </summary>
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>
        /// Empty body: no colour table changes here, unlike DotNetBar.
        /// </summary>
        public static void ChangeOffice2007ColorTable(Control control, Rendering.eOffice2007ColorScheme scheme) { }
    }

    public class MessageBoxEx
    {
        public static Color MessageBoxTextColor { get; set; }
        /// <summary>
        /// Markup is stripped before the standard message box shows it, and MessageBoxTextColor is
        /// never applied.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(Markup.ToPlain(text)); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(Markup.ToPlain(text), caption); }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Silver, Black }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor) { CanvasColor = canvasColor; BaseColor = baseColor; }
        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor { None, Red, Blue, Green, Orange, Custom }

    public class Highlighter : Component
    {
        public Control ContainerControl { get; set; }
        public string LicenseKey { get; set; }
        public eHighlightColor FocusHighlightColor { get; set; }
        /// <summary>
        /// Only repaints the container. No focus highlight is drawn for any FocusHighlightColor,
        /// unlike DotNetBar.
        /// </summary>
        public void UpdateHighlights() { if (ContainerControl != null) ContainerControl.Invalidate(true); }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ReflectionImage : PictureBox
    {
        public ReflectionImage() { SizeMode = PictureBoxSizeMode.Zoom; }
        /// <summary>
        /// No reflection is drawn whatever this holds; the box only zooms the image.
        /// </summary>
        public bool ReflectionEnabled { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// No text is drawn on the bar even when this is true, unlike DotNetBar.
        /// </summary>
        public bool TextVisible { get; set; }
        public eProgressItemType ProgressType
        {
            get { return Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
            set { Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }
    }

    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        /// <summary>
        /// The watermark is never drawn in this stub, unlike DotNetBar, which shows it in an empty
        /// box.
        /// </summary>
        public string WatermarkText { get; set; }
        public eWatermarkBehavior WatermarkBehavior { get; set; }
    }

    public class DataGridViewX : DataGridView
    {
        public bool SelectAllSignVisible { get; set; }
    }
}

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
    }

    public class IntegerInput : NumericUpDown
    {
        public IntegerInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        /// <summary>
        /// A NumericUpDown always shows its arrows, so false does not hide them here, unlike
        /// DotNetBar.
        /// </summary>
        public bool ShowUpDown { get; set; }
        public bool AutoOverwrite { get; set; }
        public new int Value { get { return (int)base.Value; } set { base.Value = value; } }
        public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }
    }

    public class DoubleInput : NumericUpDown
    {
        public DoubleInput() { Minimum = decimal.MinValue; Maximum = decimal.MaxValue; DecimalPlaces = 2; }
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; }
        public bool AllowEmptyState { get; set; }
        /// <summary>
        /// Ignored here: the value always shows with two decimal places.
        /// </summary>
        public string DisplayFormat { get; set; }
        public new double Value { get { return (double)base.Value; } set { base.Value = (decimal)value; } }
        public new double Increment { get { return (double)base.Increment; } set { base.Increment = (decimal)value; } }
        public double MinValue { get { return (double)Minimum; } set { Minimum = (decimal)value; } }
        public double MaxValue { get { return (double)Maximum; } set { Maximum = (decimal)value; } }
    }
}
