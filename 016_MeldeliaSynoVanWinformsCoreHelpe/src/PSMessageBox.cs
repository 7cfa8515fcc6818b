using System.Windows.Forms;

namespace Meldelia.SynoVan.Winforms.Core
{
    /// <summary>
    /// Buttons of a PSMessageBox; the values are those of MessageBoxButtons.
    /// </summary>
    public enum PSButtons
    {
        OK = MessageBoxButtons.OK,
        Ok = OK
    }

    /// <summary>
    /// Icon of a PSMessageBox; the values are those of MessageBoxIcon.
    /// </summary>
    public enum PSIcon
    {
        Information = MessageBoxIcon.Information,
        Info = Information,
        Warning = MessageBoxIcon.Warning,
        Error = MessageBoxIcon.Error,
        Stop = MessageBoxIcon.Stop
    }

    /// <summary>
    /// The application's message box: a modal MessageBox with the given text, caption, buttons and icon.
    /// </summary>
    public static class PSMessageBox
    {
        public static DialogResult Show(string text, string caption, PSButtons buttons)
        {
            return MessageBox.Show(text, caption, (MessageBoxButtons)buttons);
        }

        public static DialogResult Show(string text, string caption, PSButtons buttons, PSIcon icon)
        {
            return MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
        }
    }
}
