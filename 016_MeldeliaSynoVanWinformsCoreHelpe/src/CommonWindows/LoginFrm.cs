using System;
using System.Drawing;
using System.Windows.Forms;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;

namespace Meldelia.SynoVan.Winforms.Core.CommonWindows
{
    /// <summary>
    /// Login at program start: OK closes it with DialogResult.OK once the user and password match a row of USERS;
    /// Cancel closes it with DialogResult.Cancel. When no database connection is stored yet, it also asks for one,
    /// tests it and saves it before the user is checked.
    /// </summary>
    public partial class LoginFrm : DevExpress.XtraEditors.XtraForm
    {
        // True until a connection has been entered and saved.
        private bool connectionMissing;

        public LoginFrm()
        {
            InitializeComponent();
            // DataSettings.SetConnectionFromRegistry leaves "Empty" in DataSource when the registry has no connection.
            connectionMissing = string.IsNullOrEmpty(PSConnection.DataSource) || PSConnection.DataSource.Equals("Empty");
            if (connectionMissing)
            {
                cmbProvider.Properties.Items.AddRange(new object[] { PSProvider.Oracle, PSProvider.Sql });
                cmbProvider.EditValue = PSProvider.Oracle;
            }
            else
            {
                grpDatabase.Visible = false;
                ClientSize = new Size(ClientSize.Width, ClientSize.Height - grpDatabase.Height - 6);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;
            if (connectionMissing)
            {
                PSProvider provider = (PSProvider)cmbProvider.EditValue;
                if (!PSConnection.TestConnectionString(txtDataSource.Text, txtCatalog.Text, txtDbUser.Text, txtDbPassword.Text, provider))
                {
                    lblError.Text = Language.Message_CRDataSourceException;
                    return;
                }
                DataSettings.SaveConnectionToRegistry(txtDataSource.Text, txtCatalog.Text, txtDbUser.Text, txtDbPassword.Text, provider);
                connectionMissing = false;
                grpDatabase.Enabled = false;
            }

            // A user that is not in USERS comes back as null.
            User user = IoCFactory.Resolve<IUserService>().GetUserById(txtUser.Text);
            if (user == null || user.Password != txtPassword.Text)
            {
                lblError.Text = Language.Message_InvalidLoginInfo;
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
