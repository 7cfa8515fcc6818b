// Stands in for the DevExpress WinForms suite (not served): the DevExpress.Utils, .Utils.Menu, .LookAndFeel,
// .Data and .Data.Mask names that the ImportExport window and the Winforms.Core helpers call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// These enums hold only the members the callers use; the DevExpress ones have more, such as
    /// DefaultBoolean.True and FormatType.Numeric and Custom.
    /// </summary>
    public enum FormatType { None, DateTime }
    public enum HorzAlignment { Default, Far }
    public enum VertAlignment { Default, Top }
    public enum WordWrap { Default, NoWrap }
    public enum DefaultBoolean { Default, False }

    /// <summary>How a value is shown: FormatString applies when FormatType is set.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;
        public FormatType FormatType { get; set; }

        internal string Format(object value)
        {
            if (value is IFormattable f && FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
                return f.ToString(FormatString, null);
            return Convert.ToString(value);
        }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu command; Click gets the item itself as sender.</summary>
    public class DXMenuItem
    {
        readonly EventHandler click;
        internal readonly Image Image;

        public DXMenuItem(string caption, EventHandler click, Image image) { Caption = caption; this.click = click; Image = image; }
        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) { }

        public string Caption { get; private set; }
        public bool BeginGroup { get; set; }

        internal static ToolStripItem[] ToToolStrip(List<DXMenuItem> items)
        {
            var list = new List<ToolStripItem>();
            foreach (DXMenuItem item in items)
            {
                if (item.BeginGroup && list.Count > 0) list.Add(new ToolStripSeparator());
                var t = new ToolStripMenuItem(item.Caption, item.Image);
                if (item is DXSubMenuItem sub) t.DropDownItems.AddRange(ToToolStrip(sub.Items));
                else t.Click += (s, e) => item.click?.Invoke(item, EventArgs.Empty);
                list.Add(t);
            }
            return list.ToArray();
        }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem(string caption) : base(caption, null) { }
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() : base(string.Empty) { }

        internal void Show(Control control, Point location)
        {
            var strip = new ContextMenuStrip();
            strip.Items.AddRange(ToToolStrip(Items));
            strip.Closed += (s, e) => control.BeginInvoke((Action)strip.Dispose);
            strip.Show(control, location);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Skins are not drawn here: the chosen skin name is only kept.</summary>
    public class UserLookAndFeel
    {
        string skinName;
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public void SetSkinStyle(string skinName) { this.skinName = skinName; }
    }
}

namespace DevExpress.Data
{
    /// <summary>
    /// ColumnSortOrder lacks the None member that DevExpress has, and SummaryItemType lacks Sum,
    /// Average, Min, Max and the others.
    /// </summary>
    public enum ColumnSortOrder { Ascending, Descending }
    public enum SummaryItemType { Count }
}

namespace DevExpress.Data.Mask
{
    /// <summary>A regular-expression mask: text is accepted while it is empty or matches the whole mask.</summary>
    public static class RegExMask
    {
        public static bool Accepts(string mask, string text)
        {
            return text.Length == 0 || Regex.IsMatch(text, "^(?:" + mask + ")$");
        }
    }
}
