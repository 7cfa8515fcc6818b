// Stands in for the DevExpress WinForms suite (not served): the DevExpress.XtraBars tool bar names that the
// ImportExport window calls. Each bar becomes a ToolStrip in the dock control of its side; each item is a
// ToolStripButton whose click raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Only None and Top exist here; DevExpress also docks bars at Bottom, Left and Right, or
    /// leaves them Standalone.
    /// </summary>
    public enum BarDockStyle { None, Top }
    public enum BarItemPaintStyle { Standard, CaptionGlyph, CaptionInMenu }
    public enum BarItemVisibility { Always, Never }
    public enum BarLinkUserDefines { None, PaintStyle }

    public class ItemClickEventArgs : EventArgs { }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); }

        /// <summary>
        /// AllowCustomization, MaxItemId and the OptionsBar customization flags are only stored;
        /// this stub offers no customization menu, unlike DevExpress.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        /// <summary>Puts each bar into the dock control of its side (or straight on the form).</summary>
        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                DockStyle side = bar.DockStyle == BarDockStyle.Top ? DockStyle.Top : DockStyle.None;
                Control host = DockControls.Find(d => d.Dock == side) ?? Form;
                if (host != null) host.Controls.Add(bar.Build(host != Form));
            }
        }
    }

    public class BarDockControl : Panel { }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class LinkPersistInfo
    {
        internal readonly BarItem Item;
        internal readonly BarItemPaintStyle? PaintStyle;

        public LinkPersistInfo(BarItem item) { Item = item; }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item)
        {
            if (userDefines == BarLinkUserDefines.PaintStyle) PaintStyle = paintStyle;
        }
    }

    public class Bar
    {
        public string BarName { get; set; }
        /// <summary>
        /// DockCol and DockRow are only stored: EndInit adds the bars in list order, while
        /// DevExpress positions a bar by them.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public string Text { get; set; }

        internal ToolStrip Build(bool fill)
        {
            var strip = new ToolStrip { Text = Text, GripStyle = ToolStripGripStyle.Hidden, Stretch = OptionsBar.UseWholeRow };
            if (fill) strip.Dock = System.Windows.Forms.DockStyle.Fill;
            foreach (LinkPersistInfo link in LinksPersistInfo)
            {
                BarItemPaintStyle style = link.PaintStyle ?? link.Item.PaintStyle;
                link.Item.Button.DisplayStyle = style == BarItemPaintStyle.CaptionGlyph || link.Item.Glyph == null
                    ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
                strip.Items.Add(link.Item.Button);
            }
            return strip;
        }
    }

    public class BarItem : Component
    {
        internal readonly ToolStripButton Button = new ToolStripButton();

        public BarItem() { Button.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs()); }

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }

        public string Caption
        {
            get { return Button.Text; }
            set { Button.Text = value; Button.ToolTipText = value; }
        }

        public Image Glyph
        {
            get { return Button.Image; }
            set { Button.Image = value; }
        }

        public bool Enabled
        {
            get { return Button.Enabled; }
            set { Button.Enabled = value; }
        }

        public BarItemVisibility Visibility
        {
            get { return Button.Available ? BarItemVisibility.Always : BarItemVisibility.Never; }
            set { Button.Available = value == BarItemVisibility.Always; }
        }
    }

    public class BarButtonItem : BarItem { }
}
