namespace ImportExport.Net
{
    using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Import settings form.
    /// </summary>
    public class ImportSettingsFrm : DevExpress.XtraEditors.XtraForm
    {
        #region Properties

        /// <summary>
        /// IContainer object.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// TreeView object.
        /// </summary>
        private TreeView treeView1;

        /// <summary>
        /// PanelControl.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlDetail;

        /// <summary>
        /// Current node.
        /// </summary>
        private TreeNode currentNode;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed; 
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode nodeIGeneral = new TreeNode("General");
            TreeNode nodeAMRDEF = new TreeNode("AMRDEF");
            TreeNode nodeAMI = new TreeNode("AMI");
            TreeNode nodeMeterSync = new TreeNode("Meter Sync");
            TreeNode nodeDataExc = new TreeNode("DataExchange");
            TreeNode nodeSCADA = new TreeNode("SCADA");
            TreeNode nodeSPL = new TreeNode("SPL");
            TreeNode nodeTriacta = new TreeNode("Triacta");
            TreeNode nodeIEE = new TreeNode("IEE");
            TreeNode nodeImports = new TreeNode("Imports", new[] { nodeIGeneral, nodeAMRDEF, nodeAMI, nodeMeterSync, nodeDataExc, nodeSCADA, nodeSPL, nodeTriacta, nodeIEE });
            TreeNode nodeGeneral = new TreeNode("General");
            TreeNode nodeCMEP = new TreeNode("CMEP");
            TreeNode nodeCCEE = new TreeNode("CCEE");
            TreeNode nodeDataExcE = new TreeNode("DataExchange");
            TreeNode nodePQDIF = new TreeNode("PQDIF");
            TreeNode nodeIEEE = new TreeNode("IEE");
            TreeNode nodeMainFrame = new TreeNode("MainFrame");
            TreeNode nodeExports = new TreeNode("Exports", new[] { nodeGeneral, nodeCMEP, nodeCCEE, nodeDataExcE, nodePQDIF, nodeIEEE, nodeMainFrame });
            this.treeView1 = new TreeView();
            this.pnlDetail = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDetail)).BeginInit();
            this.SuspendLayout();
            //
            // treeView1
            //
            this.treeView1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)
                                | AnchorStyles.Left));
            this.treeView1.Location = new Point(12, 12);
            this.treeView1.Name = "treeView1";
            nodeIGeneral.Name = "nodeIGeneral";
            nodeIGeneral.Text = "General";
            nodeAMRDEF.Name = "nodeAMRDEF";
            nodeAMRDEF.Text = "AMRDEF";
            nodeAMI.Name = "nodeAMI";
            nodeAMI.Text = "AMI";
            nodeMeterSync.Name = "NodeMeterSync";
            nodeMeterSync.Text = "Meter Sync";
            nodeDataExc.Name = "nodeDataExc";
            nodeDataExc.Text = "DataExchange";
            nodeSCADA.Name = "nodeSCADA";
            nodeSCADA.Text = "SCADA";
            nodeSPL.Name = "nodeSPL";
            nodeSPL.Text = "SPL";
            nodeTriacta.Name = "nodeTriacta";
            nodeTriacta.Text = "Triacta";
            nodeIEE.Name = "nodeIEE";
            nodeIEE.Text = "IEE";
            nodeImports.Name = "nodeImports";
            nodeImports.Text = "Imports";
            nodeGeneral.Name = "nodeGeneral";
            nodeGeneral.Text = "General";
            nodeCMEP.Name = "nodeCMEP";
            nodeCMEP.Text = "CMEP";
            nodeCCEE.Name = "nodeCCEE";
            nodeCCEE.Text = "CCEE";
            nodeDataExcE.Name = "nodeDataExcE";
            nodeDataExcE.Text = "DataExchange";
            nodePQDIF.Name = "nodePQDIF";
            nodePQDIF.Text = "PQDIF";
            nodeIEEE.Name = "nodeIEEE";
            nodeIEEE.Text = "IEE";
            nodeMainFrame.Name = "nodeMainFrame";
            nodeMainFrame.Text = "MainFrame";
            nodeExports.Name = "nodeExports";
            nodeExports.Text = "Exports";
            this.treeView1.Nodes.AddRange(new[] { nodeImports, nodeExports });
            this.treeView1.Size = new Size(171, 488);
            this.treeView1.TabIndex = 0;
            //
            // treeView1_NodeMouseClick
            //
            this.treeView1.NodeMouseClick += this.TreeView1_NodeMouseClick;
            //
            // pnlDetail
            //
            this.pnlDetail.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                | AnchorStyles.Left)
                                | AnchorStyles.Right)));
            this.pnlDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.pnlDetail.Location = new Point(189, 12);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new Size(380, 488);
            this.pnlDetail.TabIndex = 1;
            //
            // ImportSettingsFrm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(581, 512);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportSettingsFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import/Export Settings";
            ((System.ComponentModel.ISupportInitialize)(this.pnlDetail)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSettingsFrm"/> class.
        /// </summary>
        public ImportSettingsFrm()
        {
            this.InitializeComponent();
            this.InitializeCaptions();
            this.SetMobileUI();
        }

        /// <summary>
        /// Set Mobile UI appearance.
        /// </summary>
        private void SetMobileUI()
        {
            if (ImportSettings.IsMobileLicense)
            {
                this.treeView1.Nodes.RemoveByKey("nodeExports");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeAMRDEF");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeAMI");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("NodeMeterSync");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeDataExc");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeSCADA");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeSPL");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeTriacta");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeIEE");
                this.treeView1.Nodes[0].Nodes.RemoveByKey("nodeMainFrame");
            }
        }

        /// <summary>
        /// Initialize form captions.
        /// </summary>
        private void InitializeCaptions()
        {
            this.Text = Language.Caption_ImportSettings;
            this.treeView1.Nodes.Find("nodeImports", true).FirstOrDefault().Text = Language.Caption_Imports;
            this.treeView1.Nodes.Find("nodeIGeneral", true).FirstOrDefault().Text = Language.Caption_General;
            this.treeView1.Nodes.Find("nodeExports", true).FirstOrDefault().Text = Language.Caption_Exports;
        }

        /// <summary>
        /// Manage node mouse clic events.
        /// </summary>
        /// <param name="sender">
        /// TreeView1 object.
        /// </param>
        /// <param name="e">
        /// Tree node args. 
        /// </param>
        private void TreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == this.currentNode)
            {
                return;
            }

            this.pnlDetail.Controls.Clear();

            if (e.Node.Name == "nodeImports" || e.Node.Name == "nodeIGeneral")
            {
                this.currentNode = e.Node;
                GeneralImportSettings newImportSettings = new GeneralImportSettings() { TopLevel = false };
                newImportSettings.Show();
                this.pnlDetail.Controls.Add(newImportSettings);
            }
            else if (e.Node.Name == "nodeTriacta")
            {
                this.currentNode = e.Node;
                TriactaSettings triactaSettings = new TriactaSettings() { TopLevel = false };
                triactaSettings.Show();
                this.pnlDetail.Controls.Add(triactaSettings);
            }
            else if (e.Node.Name == "nodeIEE")
            {
                this.currentNode = e.Node;
                IEESettings ieeSettings = new IEESettings() { TopLevel = false };
                ieeSettings.Show();
                this.pnlDetail.Controls.Add(ieeSettings);
            }
            else if (e.Node.Name == "nodeAMRDEF")
            {
                this.currentNode = e.Node;
                AMRDEFSettings amrdefSetting = new AMRDEFSettings() { TopLevel = false };
                amrdefSetting.Show();
                this.pnlDetail.Controls.Add(amrdefSetting);
            }
            else if (e.Node.Name == "nodeAMI")
            {
                this.currentNode = e.Node;
                AMISettings amiSettings = new AMISettings() { TopLevel = false };
                amiSettings.Show();
                this.pnlDetail.Controls.Add(amiSettings);
            }
            else if (e.Node.Name == "NodeMeterSync")
            {
                this.currentNode = e.Node;
                MeterSyncSettings meterSync = new MeterSyncSettings() { TopLevel = false };
                meterSync.Show();
                this.pnlDetail.Controls.Add(meterSync);
            }
            else if (e.Node.Name == "nodeDataExc")
            {
                this.currentNode = e.Node;
                SMCSettings smcSettings = new SMCSettings() { TopLevel = false };
                smcSettings.Show();
                this.pnlDetail.Controls.Add(smcSettings);
            }
            else if (e.Node.Name == "nodeSPL")
            {
                this.currentNode = e.Node;
                SPLSettings splSettings = new SPLSettings() { TopLevel = false };
                splSettings.Show();
                this.pnlDetail.Controls.Add(splSettings);
            }
            else if (e.Node.Name == "nodeSCADA")
            {
                this.currentNode = e.Node;
                SCADAImportSettings scadaSettings = new SCADAImportSettings() { TopLevel = false };
                scadaSettings.Show();
                this.pnlDetail.Controls.Add(scadaSettings);
            }

            ////////////////////////////
            // Export Settings
            ////////////////////////////

            if (e.Node.Name == "nodeExports" || e.Node.Name == "nodeGeneral")
            {
                this.currentNode = e.Node;
                GeneralExportSettings newExportSettings = new GeneralExportSettings() { TopLevel = false };
                newExportSettings.Show();
                this.pnlDetail.Controls.Add(newExportSettings);
            }
            else if (e.Node.Name == "nodeDataExcE")
            {
                this.currentNode = e.Node;
                SMCExportSettings exportSettings = new SMCExportSettings() { TopLevel = false };
                exportSettings.Show();
                this.pnlDetail.Controls.Add(exportSettings);
            }
            else if (e.Node.Name == "nodeCMEP")
            {
                this.currentNode = e.Node;
                CMEPExportSettings cMEPExportSettings = new CMEPExportSettings() { TopLevel = false };
                cMEPExportSettings.Show();
                this.pnlDetail.Controls.Add(cMEPExportSettings);
            }
            else if (e.Node.Name == "nodeCCEE")
            {
                this.currentNode = e.Node;
                CCEEExportSettings cCEEExportSettings = new CCEEExportSettings() { TopLevel = false };
                cCEEExportSettings.Show();
                this.pnlDetail.Controls.Add(cCEEExportSettings);
            }
            else if (e.Node.Name == "nodePQDIF")
            {
                this.currentNode = e.Node;
                PQDIFEExportSettings pQDIFExportSettings = new PQDIFEExportSettings() { TopLevel = false };
                pQDIFExportSettings.Show();
                this.pnlDetail.Controls.Add(pQDIFExportSettings);
            }
            else if (e.Node.Name == "nodeIEEE")
            {
                this.currentNode = e.Node;
                IEEExportSettings iEEExportSettings = new IEEExportSettings() { TopLevel = false };
                iEEExportSettings.Show();
                this.pnlDetail.Controls.Add(iEEExportSettings);
            }
            else if (e.Node.Name == "nodeMainFrame")
            {
                this.currentNode = e.Node;
                MainFrameExportSettings mainFrameExportSettings = new MainFrameExportSettings() { TopLevel = false };
                mainFrameExportSettings.Show();
                this.pnlDetail.Controls.Add(mainFrameExportSettings);
            }

            this.treeView1.SelectedNode = this.currentNode;
        }
    }
}
