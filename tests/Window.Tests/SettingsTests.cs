/*
 * Tests that the import/export settings forms save what they show and show it again when reopened,
 * and that a few invalid entries are refused. Open builds a node's form, either directly or by
 * clicking its node in the settings dialog. Shown turns the form's folder boxes, folder lists and
 * one check box into a text snapshot, which is compared before saving and after reopening. Ui.Run
 * clicks OK, answers the message boxes, and returns their texts, which the tests check. The
 * constructor records the system settings, and Dispose disposes the opened forms and writes the
 * recorded values back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImportExport.Net;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Xunit;

namespace Window.Tests
{
    /// <summary>
    /// The import/export settings dialog loads the form of each node of its tree (Standard and Openway, which the
    /// tree lacks, open from the main window); each form saves what it shows and shows it again when loaded anew.
    /// The system settings of the database get their old values back afterwards.
    /// </summary>
    [Collection("Window")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Looked up at any depth on each form; a form without one of these names just adds
        /// nothing, so one list serves every form.
        /// </summary>
        static readonly string[] FolderBoxes = { "tbSuccessFolder", "tbUnSuccessFolder", "txeSuccessFolder", "txeUnSuccessFolder", "tbExportFolder", "tbImportFolder", "tbOutputFolder" };
        /// <summary>
        /// The tests cast the DataSource of these lists to List&lt;string&gt;, so a list bound to
        /// another type throws InvalidCastException.
        /// </summary>
        static readonly string[] FolderLists = { "lbFolders", "lblFolders" };
        readonly WindowFixture fixture;
        readonly ISystemSettingsService systemSettings = IoCFactory.Resolve<ISystemSettingsService>();
        readonly List<SystemSetting> before;
        /// <summary>
        /// Holds every form Open shows, including the dialog that hosts a node's form, so Dispose
        /// can dispose them.
        /// </summary>
        readonly List<Form> forms = new List<Form>();

        public SettingsTests(WindowFixture fixture)
        {
            this.fixture = fixture;
            // xUnit creates a new instance for each test, so this records the settings as they are
            // before that test saves anything.
            before = systemSettings.GetSystemSettings();
        }

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            // Settings missing from the record are removed, and those whose Value changed get
            // their recorded value back; they are matched by ParameterName.
            foreach (SystemSetting setting in systemSettings.GetSystemSettings())
            {
                SystemSetting old = before.Find(s => s.ParameterName == setting.ParameterName);
                if (old == null)
                    systemSettings.RemoveSystemSettings(setting);
                else if (old.Value != setting.Value)
                    systemSettings.ModifySystemSettings(new SystemSetting { ParameterName = old.ParameterName, Value = old.Value });
            }
        }

        /// <summary>The settings form of the node, loaded as the dialog loads it when the node is clicked.</summary>
        Form Open(string node)
        {
            // Only the names Standard and Openway build a form directly; any other name leaves
            // null and takes the dialog path.
            Form form = node == "Standard" ? new StandardSettings() : node == "Openway" ? (Form)new OpenwaySettings() : null;
            if (form == null)
            {
                var dialog = new ImportSettingsFrm();
                forms.Add(dialog);
                dialog.Show();
                TreeView tree = Ui.Find<TreeView>(dialog, "treeView1");
                // Nodes.Find matches node keys recursively, and Single throws if the key is
                // missing or repeated; the private click handler is invoked by reflection with a
                // left click.
                Ui.Handler(dialog, "TreeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes.Find(node, true).Single(), MouseButtons.Left, 1, 0, 0));
                // The handler is expected to place the node's form as the only child of pnlDetail;
                // Single throws otherwise.
                form = (Form)Ui.Find<Control>(dialog, "pnlDetail").Controls.Cast<Control>().Single();
            }
            forms.Add(form);
            form.Show();
            // Lets the form's load events run, so the stored values are on screen before the test
            // reads them.
            Application.DoEvents();
            return form;
        }

        static IEnumerable<T> Controls<T>(Form form, IEnumerable<string> names) where T : Control
        {
            // Cast<T> throws if a control with a listed name has a different type.
            return names.SelectMany(n => form.Controls.Find(n, true)).Cast<T>();
        }

        static string Shown(Form form, string check)
        {
            // For example "tbExportFolder=C:\x|lbFolders=a,b|chkEOI=True": boxes come first, in
            // FolderBoxes order, then lists, then the check box, which is left out when check is
            // null.
            return string.Join("|", Controls<TextBox>(form, FolderBoxes).Select(t => t.Name + "=" + t.Text)
                .Concat(Controls<ListBox>(form, FolderLists).Select(l => l.Name + "=" + string.Join(",", (List<string>)l.DataSource)))
                .Concat(Controls<CheckBox>(form, new[] { check }.Where(c => c != null)).Select(c => c.Name + "=" + c.Checked)));
        }

        [Theory]
        [InlineData("nodeIGeneral", "chkAutosweep")]
        [InlineData("nodeAMRDEF", "chkEOI")]
        [InlineData("nodeAMI", "chkEOI")]
        [InlineData("NodeMeterSync", "chkEnableTrail")]
        [InlineData("nodeDataExc", null)]
        [InlineData("nodeSCADA", null)]
        [InlineData("nodeSPL", null)]
        [InlineData("nodeTriacta", null)]
        [InlineData("nodeIEE", null)]
        [InlineData("nodeGeneral", "chkAutosweep")]
        [InlineData("nodeCMEP", "chkAppendSuffix")]
        [InlineData("nodeCCEE", null)]
        [InlineData("nodeDataExcE", null)]
        [InlineData("nodePQDIF", null)]
        [InlineData("nodeIEEE", null)]
        [InlineData("nodeMainFrame", null)]
        [InlineData("Standard", "chkStoreFiles")]
        [InlineData("Openway", null)]
        public void Each_settings_form_saves_its_folders_and_settings_and_loads_them_again(string node, string check)
        {
            Form form = Open(node);
            string folder = Path.Combine(fixture.Folder, node);
            foreach (TextBox box in Controls<TextBox>(form, FolderBoxes))
                box.Text = Directory.CreateDirectory(Path.Combine(folder, box.Name)).FullName;
            foreach (ListBox list in Controls<ListBox>(form, FolderLists))
                ((List<string>)list.DataSource).Add(Path.Combine(folder, "Import"));
            foreach (CheckBox box in Controls<CheckBox>(form, new[] { check }.Where(c => c != null)))
                box.Checked = !box.Checked;
            string saved = Shown(form, check);

            // The only message may be Done; any validation message makes the sequence differ and
            // fails the test.
            Assert.Equal(new[] { Language.Caption_Done }, Ui.Run(() => Ui.Find<Button>(form, "btnOk").PerformClick()));

            // A fresh instance of the same node must show exactly the snapshot taken before
            // saving.
            Assert.Equal(saved, Shown(Open(node), check));
        }

        [Theory]
        [InlineData("nodeAMRDEF", "You must add at least one remote folder")]
        [InlineData("NodeMeterSync", "You must add at least one remote folder")]
        [InlineData("nodeCMEP", "You must select a remote folder")]
        public void Remote_settings_are_refused_without_a_remote_folder_and_saved_with_one(string node, string refusal)
        {
            Form form = Open(node);
            string shown = Shown(form, null);
            Ui.Find<CheckBox>(form, "chkUseRemoteSettings").Checked = true;
            // The box enables the remote options; an interval in minutes allows up to 60 of them.
            var interval = Ui.Find<DevExpress.XtraEditors.ComboBoxEdit>(form, "cmbIntervalToWait");
            var timeToWait = Ui.Find<DevExpress.XtraEditors.SpinEdit>(form, "speTimeToWait");
            Assert.True(timeToWait.Enabled && interval.Enabled);
            ((ComboBox)interval).SelectedIndex = interval.Properties.Items.IndexOf(Language.Caption_Minutes);
            Assert.Equal(60, timeToWait.Properties.MaxValue);
            // A form has either a remote folder list or a remote folder box, so the one that is
            // missing stays null.
            var remoteList = (List<string>)Controls<ListBox>(form, new[] { "lbRemoteFolders" }).SingleOrDefault()?.DataSource;
            TextBox remoteBox = Controls<TextBox>(form, new[] { "tbRemoteFolder" }).SingleOrDefault();
            remoteList?.Clear();
            if (remoteBox != null)
                remoteBox.Text = string.Empty;

            Assert.Equal(new[] { refusal }, Ui.Run(() => Ui.Find<Button>(form, "btnOk").PerformClick()));
            // The refused save stored nothing, so a reopened form shows remote settings off; the
            // first form stays open and is used again below.
            Assert.False(Ui.Find<CheckBox>(Open(node), "chkUseRemoteSettings").Checked);

            string remote = Directory.CreateDirectory(Path.Combine(fixture.Folder, node, "Remote")).FullName;
            remoteList?.Add(remote);
            if (remoteBox != null)
                remoteBox.Text = remote;
            Assert.Equal(new[] { Language.Caption_Done }, Ui.Run(() => Ui.Find<Button>(form, "btnOk").PerformClick()));
            Form again = Open(node);
            Assert.True(Ui.Find<CheckBox>(again, "chkUseRemoteSettings").Checked);
            Assert.Equal(shown, Shown(again, null));
        }

        [Theory]
        [InlineData("")]
        [InlineData("Missing")]
        public void The_mainframe_export_refuses_an_empty_or_missing_folder(string name)
        {
            Form form = Open("nodeMainFrame");
            TextBox folder = Ui.Find<TextBox>(form, "tbExportFolder");
            string stored = folder.Text;
            // The empty case leaves the box blank, while Missing points to a folder under
            // fixture.Folder that is never created.
            folder.Text = name.Length == 0 ? name : Path.Combine(fixture.Folder, name);

            // Blank gives the required-field message for the export folder, and a nonexistent
            // folder gives the folder-not-found message.
            Assert.Equal(new[] { name.Length == 0 ? string.Format(Language.Caption_Required, Language.Caption_ExportFolder) : Language.Message_ExportFolderNoExist },
                Ui.Run(() => Ui.Find<Button>(form, "btnOk").PerformClick()));
            // After the refusal, the stored folder shown on reopening is still the one read before
            // the edit.
            Assert.Equal(stored, Ui.Find<TextBox>(Open("nodeMainFrame"), "tbExportFolder").Text);
        }

        [Fact]
        public void The_CMEP_form_saves_without_a_stored_format_or_a_stored_interval()
        {
            systemSettings.RemoveSystemSettings(systemSettings.GetSystemSettings().Find(s => s.ParameterName == "EXPORT_ONE_VALUE_TOTALIZED"));
            string interval = ImportSettings.RemoteCMEPTimeInterval;
            // Clearing the static interval puts the form in the case with no stored interval; the
            // finally block restores it even if the assertion fails.
            ImportSettings.RemoteCMEPTimeInterval = string.Empty;
            try
            {
                Form form = Open("nodeCMEP");
                Assert.Equal(new[] { Language.Caption_Done }, Ui.Run(() => Ui.Find<Button>(form, "btnOk").PerformClick()));
            }
            finally
            {
                ImportSettings.RemoteCMEPTimeInterval = interval;
            }
            // Saving without a stored format writes TRADITIONAL_FORMAT.
            Assert.Equal("TRADITIONAL_FORMAT", systemSettings.GetSystemSettings().Find(s => s.ParameterName == "EXPORT_ONE_VALUE_TOTALIZED").Value);
        }
    }
}
