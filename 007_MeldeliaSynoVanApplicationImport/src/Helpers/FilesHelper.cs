namespace Meldelia.SynoVan.Application.ImportExport.Main.Helpers
{
    using System;
    using System.Diagnostics;
    using System.Linq;

    using Infrastructure.CrossCutting.Core.Tracing;

    using Infrastructure.CrossCutting.IoC;

    using Globalization = Infrastructure.CrossCutting.Globalization;

    /// <summary>
    /// Class FilesHelper.
    /// Include files methods.
    /// </summary>
    public static class FilesHelper
    {
        /// <summary>
        /// Move files command name.
        /// </summary>
        public const string COMMAND = "cmd";

        /// <summary>
        /// Move files command format.
        /// </summary>
        public const string MOVECOMMAND = "/c move/y \"{0}\\{1}\" \"{2}\"";

        /// <summary>
        /// Move files from a directory to other directory.
        /// </summary>
        /// <param name="sourceFolder">Source folder.</param>
        /// <param name="destinationFolder">Destination folder.</param>
        /// <param name="fileExtension">File extension to move.</param>
        public static void MoveFiles(string sourceFolder, string destinationFolder, string fileExtension = "")
        {
            // An empty extension becomes "*", so the move command then matches every file in the
            // source folder.
            if (string.IsNullOrEmpty(fileExtension))
            {
                fileExtension = "*";
            }
            else
            {
                // For example, "txt" becomes "*.txt", a wildcard that matches every file with that
                // extension in the source folder.
                fileExtension = string.Format("*.{0}", fileExtension);
            }

            using (var process = new Process())
            {
                // Quotes are stripped from every value so that each one stays inside its own
                // quoted argument of the move command.
                var startInfo = new ProcessStartInfo(
                        FilesHelper.COMMAND,
                        string.Format(FilesHelper.MOVECOMMAND, FilesHelper.RemoveQuotes(sourceFolder), FilesHelper.RemoveQuotes(fileExtension), FilesHelper.RemoveQuotes(destinationFolder)))
                                    {
                                        // The output has to be redirected so it can be read below,
                                        // and .NET only allows that when UseShellExecute is false.
                                        RedirectStandardOutput = true,
                                        UseShellExecute = false,
                                        CreateNoWindow = true
                                    };
                process.StartInfo = startInfo;
                process.Start();

                // Read Lines container in standard output.
                string resultOutput = process.StandardOutput.ReadToEnd();
                string[] resultOutputLines;

                // Empty output from the command is treated as meaning no files were moved.
                if (!string.IsNullOrEmpty(resultOutput))
                {
                    // Write Files number moved.
                    resultOutputLines = resultOutput.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // The message takes the last line, the first line and the second-to-last line.
                    // With 4 lines these are indexes 3, 0 and 2. Math.Max keeps a single line at
                    // index 0.
                    IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Globalization.Resources.Language.Message_MovingFilesResult, resultOutputLines.Last().Trim(), resultOutputLines[0].Trim(), resultOutputLines[Math.Max(resultOutputLines.Length - 2, 0)].Trim()), string.Empty);
                }
                else
                {
                    // Message: No files moved.
                    IoCFactory.Resolve<ITraceManager>().TraceWarning(Globalization.Resources.Language.Message_NoFilesMoved, Globalization.Resources.Language.Caption_NoFilesMoved);
                    // The paths are logged as the caller passed them, before any quotes were
                    // removed.
                    IoCFactory.Resolve<ITraceManager>().TraceWarning(string.Format(Globalization.Resources.Language.Message_PathsExist, sourceFolder, destinationFolder), Globalization.Resources.Language.Caption_NoFilesMoved);
                    IoCFactory.Resolve<ITraceManager>().TraceWarning(Globalization.Resources.Language.Message_VerifyPermissions, Globalization.Resources.Language.Caption_NoFilesMoved);
                    // Here the extension is already in its "*.ext" form, or "*".
                    IoCFactory.Resolve<ITraceManager>().TraceWarning(string.Format(Globalization.Resources.Language.Message_VerifyFilesToMove, fileExtension), Globalization.Resources.Language.Caption_NoFilesMoved);
                    // The early return skips any further handling when nothing was moved.
                    return;
                }

                /* HELP
                  / c        Carries out the command specified by string 
                  move         Moves a file from one location to another.
                  / y          Suppresses prompting to confirm you want to overwrite 
                    an existing destination file. 
                  source         Specifies the location and name of the file or files 
                    that you want to move.  
                  target         Specifies the new location of the files.  
                                    For destination , specify a directory, drive, 
                  or d:\myfolder .  
                */
            }
        }

        /// <summary>
        /// Removes quote characters so a value cannot leave its quoted command argument.
        /// </summary>
        /// <param name="value">Value to clean.</param>
        /// <returns>The value without quote characters.</returns>
        private static string RemoveQuotes(string value)
        {
            // A null value stays null, and string.Format writes a null argument as empty text.
            return value == null ? null : value.Replace("\"", string.Empty);
        }
    }
}
