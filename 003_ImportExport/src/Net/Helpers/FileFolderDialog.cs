/*
 * Wraps a FolderBrowserDialog so that each ShowDialog opens at InitialDirectory.
 */
using System;
using System.Windows.Forms;

namespace ImportExport.Net.Helpers
{
    /// <summary>
    /// Folder picker that opens at InitialDirectory.
    /// </summary>
    public class FileFolderDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public string InitialDirectory { get; set; }

        public string SelectedPath { get { return dialog.SelectedPath; } }

        public DialogResult ShowDialog()
        {
            // SelectedPath doubles as the starting folder, so InitialDirectory is copied in right
            // before showing.
            dialog.SelectedPath = InitialDirectory;
            return dialog.ShowDialog();
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
