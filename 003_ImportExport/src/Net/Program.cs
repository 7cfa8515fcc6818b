/*
 * Starts the import/export desktop application, or brings forward an already running copy with the
 * same process name instead of starting another. On a fresh start it records the executable's
 * folder and creates the Layouts and Trails subfolders. It then applies the thread language and
 * picks the registry key for the data connection by license type. Next it sets the skin and visual
 * styles, then opens the main form, behind a login dialog unless the license is mobile.
 * CheckDirectories must run first because the later language path reads PSCache.ApplicationPath.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using ImportExport.Net.Helpers;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Winforms.Core.CommonWindows;

namespace ImportExport.Net
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int ShowWindowAsync(IntPtr hWnd, int swCommand);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //If there is more one process is already running.
            if (processes.Count() > 1)
            {
                // Show command 2 minimizes and then 9 restores the first matching process's main
                // window, which brings that window back up.
                ShowWindowAsync(processes[0].MainWindowHandle, 2);
                ShowWindowAsync(processes[0].MainWindowHandle, 9);
            }
            else
            {
                CheckDirectories();

                Localization.ApplyLanguage(Thread.CurrentThread);
                // Non-mobile licenses pass an empty key path, while mobile licenses read the named
                // key.
                if (!ImportSettings.IsMobileLicense)
                {
                    DataSettings.SetConnectionFromRegistry("");
                }
                else
                {
                    DataSettings.SetConnectionFromRegistry(@"SOFTWARE\Meldelia\Synovan");
                }
                Language.Path = string.Format("{0}\\Resources", PSCache.ApplicationPath);

                UserLookAndFeel.Default.SetSkinStyle(IOSettings.CurrentStyle);
                
                // Both calls have to come before any form is created, because
                // SetCompatibleTextRenderingDefault throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                if (!ImportSettings.IsMobileLicense)
                {
                    var remoteFrm = new LoginFrm();
                    remoteFrm.ShowDialog();

                    // Cancelling the login ends Main without running the main form, while any
                    // other result continues.
                    if (remoteFrm.DialogResult != DialogResult.Cancel)
                        Application.Run(new Main());
                }
                else
                    Application.Run(new Main());
            }
        }

        static void CheckDirectories()
        {
            // Any exception from the path lookup or folder creation is swallowed, so startup goes
            // on even if the folders were not created.
            try
            {
                // Split OS current directory.
                string assemblyFolder = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
                // The directory of the executing assembly's first module is the base under which
                // the Layouts folder, the Trails folder and the trace file are placed.
                string strWorkPath = Path.GetDirectoryName(assemblyFolder);

                // Write OS current directory.
                PSCache.ApplicationPath = strWorkPath;
                PSCache.TraceFileName = string.Format("{0}\\Trails\\{1}", strWorkPath, "ApplicationTrace.xml");

                if (!Directory.Exists(string.Format("{0}\\Layouts", PSCache.ApplicationPath)))
                {
                    Directory.CreateDirectory(string.Format("{0}\\Layouts", PSCache.ApplicationPath));
                }

                if (!Directory.Exists(string.Format("{0}\\Trails", PSCache.ApplicationPath)))
                {
                    Directory.CreateDirectory(string.Format("{0}\\Trails", PSCache.ApplicationPath));
                }
            }
            catch
            {
            }
        }
    }
}
