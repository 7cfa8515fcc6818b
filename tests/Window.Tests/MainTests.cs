/*
 * Drives the program as a user would: its entry point runs and the login dialog is filled with
 * admin credentials. The main window then opens each settings screen from its bar and closes it,
 * recording the form types in order. A second test pauses and resumes the Importer singleton
 * through the main window's bar items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ImportExport.Net;
using Meldelia.SynoVan.Application.ImportExport.Main;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Winforms.Core.CommonWindows;
using Xunit;

namespace Window.Tests
{
    [Collection("Window")]
    public class MainTests
    {
        [Fact]
        public void The_program_logs_admin_in_and_its_main_window_opens_each_screen()
        {
            // Saved here and restored in finally, so later tests in the collection see the values
            // they had before the program ran.
            string path = PSCache.ApplicationPath, trace = PSCache.TraceFileName;
            var opened = new List<string>();
            try
            {
                // Program.Main as the program starts: the login dialog, then Application.Run(new Main()).
                Ui.Run(() => typeof(Main).Assembly.EntryPoint.Invoke(null, null), form =>
                {
                    if (form is LoginFrm login)
                    {
                        Ui.Find<TextBox>(login, "txtUser").Text = "admin";
                        Ui.Find<TextBox>(login, "txtPassword").Text = "admin";
                        Ui.Find<Button>(login, "btnOk").PerformClick();
                    }
                    else if (form is Main main)
                    {
                        // All captions but Openway come from the Language resources, so they match
                        // the text the bar shows in the current culture.
                        foreach (string caption in new[] { Language.Caption_ImportSettings, Language.Caption_Standard, "Openway", Language.Caption_Exports })
                            Ui.Run(() => Ui.Bar(main, caption).PerformClick(), dialog => { opened.Add(dialog.GetType().Name); dialog.Close(); });
                        // The export schedules window is not modal: it stays open beside the main window.
                        ExportFrm exports = Application.OpenForms.OfType<ExportFrm>().Single();
                        opened.Add(exports.GetType().Name);
                        exports.Close();
                        main.Close();
                    }
                });
            }
            finally
            {
                PSCache.ApplicationPath = path;
                PSCache.TraceFileName = trace;
            }
            // The export window is added after the loop, so it is expected last.
            Assert.Equal(new[] { "ImportSettingsFrm", "StandardSettings", "OpenwaySettings", "ExportFrm" }, opened);
        }

        [Fact]
        public void The_main_window_pauses_and_resumes_the_imports_of_the_service()
        {
            using (var main = new Main())
            {
                main.Show();
                Assert.True(Ui.WaitFor(() => Ui.Bar(main, Language.Caption_Pause).Enabled));

                Ui.Bar(main, Language.Caption_Pause).PerformClick();
                // Importer.Instance() is the same instance the window drives, so its Paused flag
                // shows the effect of each click at once.
                Assert.True(Importer.Instance().Paused);

                Ui.Bar(main, Language.Caption_Play).PerformClick();
                Assert.False(Importer.Instance().Paused);
            }
        }
    }
}
