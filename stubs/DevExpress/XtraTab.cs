// Stands in for the DevExpress WinForms suite (not served): the DevExpress.XtraTab names that the ImportExport
// window calls, built on TabControl and TabPage.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage pendingPage;

        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public string PaintStyleName { get; set; }

        /// <summary>A page chosen before it is added is selected once it is added.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { if (TabPages.Contains(value)) SelectedTab = value; else pendingPage = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == pendingPage) { SelectedTab = pendingPage; pendingPage = null; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PageAppearance
    {
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        TabControl owner;
        int index;

        public PageAppearance Appearance { get; } = new PageAppearance();

        /// <summary>A hidden page leaves its tab control and comes back at its place when shown again.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (value == pageVisible) return;
                pageVisible = value;
                if (!value && Parent is TabControl tabs)
                {
                    owner = tabs;
                    index = tabs.TabPages.IndexOf(this);
                    tabs.TabPages.Remove(this);
                }
                else if (value && owner != null)
                {
                    owner.TabPages.Insert(System.Math.Min(index, owner.TabPages.Count), this);
                }
            }
        }

        /// <summary>Only the selected page of a tab control shows: Visible = true on another page leaves it behind the selected one.</summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value && (!(Parent is TabControl tabs) || tabs.SelectedTab == this));
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Appearance.PageClient.Options.UseBackColor) { UseVisualStyleBackColor = false; BackColor = Appearance.PageClient.BackColor; }
        }
    }
}
