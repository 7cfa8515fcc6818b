/*
 * Logs in through LoginFrm against a test database. The constructor resets the static PSConnection
 * settings before each test, so a test that changes them cannot affect the next. Login shows the
 * form, fills text boxes by name, clicks OK, and returns the form's DialogResult, which the tests
 * check along with the error label.
 */
using System.Linq;
using System.Windows.Forms;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Winforms.Core.CommonWindows;
using Xunit;

namespace Winforms.Tests
{
    /// <summary>
    /// Login against the private MariaDB (scripts/mariadb.sh start) through the Oracle stand-in; the seed user
    /// of 015's schema is admin/admin.
    /// </summary>
    public class LoginTests
    {
        public LoginTests()
        {
            // PSConnection is static, so these values hold for every form created afterwards.
            PSConnection.Provider = PSProvider.Oracle;
            PSConnection.DataSource = "127.0.0.1:3307/PRIME";
            PSConnection.UserID = "prime";
            PSConnection.Password = "prime";
        }

        static T Find<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true).Single(); }

        static DialogResult Login(LoginFrm form, params string[] fields)
        {
            form.Show();
            // fields holds name, value pairs; each even index is a box name and the next entry is
            // its text.
            for (int i = 0; i < fields.Length; i += 2) Find<TextBox>(form, fields[i]).Text = fields[i + 1];
            Find<Button>(form, "btnOk").PerformClick();
            // DialogResult stays None when the form refuses the login.
            return form.DialogResult;
        }

        [Theory]
        [InlineData("admin", "admin", DialogResult.OK)]
        [InlineData("admin", "Admin", DialogResult.None)]
        [InlineData("nobody", "admin", DialogResult.None)]
        public void Login_accepts_only_a_user_of_USERS_with_its_password(string user, string password, DialogResult expected)
        {
            using (var form = new LoginFrm())
            {
                Assert.Equal(expected, Login(form, "txtUser", user, "txtPassword", password));
                // A successful login leaves the error label empty.
                Assert.Equal(expected == DialogResult.OK ? string.Empty : Language.Message_InvalidLoginInfo, Find<Label>(form, "lblError").Text);
            }
        }

        [Fact]
        public void Without_a_stored_connection_a_database_that_does_not_answer_is_refused()
        {
            // The stored data source is replaced so the form uses the connection typed into its
            // own boxes.
            PSConnection.DataSource = "Empty";
            using (var form = new LoginFrm())
            {
                Assert.Equal(DialogResult.None, Login(form, "txtUser", "admin", "txtPassword", "admin",
                    "txtDataSource", "127.0.0.1:3307/PRIME", "txtDbUser", "prime", "txtDbPassword", "wrong"));
                // The refusal must show the data source error, not the invalid login message.
                Assert.Equal(Language.Message_CRDataSourceException, Find<Label>(form, "lblError").Text);
            }
        }
    }
}
