using System.IO;
using System.Windows.Forms;

namespace Sellezo.MbStudio
{
    /// <summary>
    /// Helper class for keeping config files in the same folder as before
    /// </summary>
    public static class FormHelper
    {
        private const string FILE_EXT_FILTER = "TelvaNix config file|*.xml|TelvaNix config JSON|*.json|All Files|*.*";
        private const string SAVE_DLG_TITLE = "Save configuration as";

        /// <summary>
        /// Select and return file name, return null in case of cancelation
        /// </summary>
        public static DialogResult SelectFileNameDialog(out string filePath)
        {
            filePath = null;
            DialogResult result = DialogResult.Cancel;

            string folder = Properties.Settings.Default.ConfigFilesFolder;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                folder = System.Environment.CurrentDirectory;
            }

            int filterIndex = Properties.Settings.Default.ConfigFilesExtensionIndex;
            // FilterIndex is 1-based over the three filter pairs, so "All Files" is 3.
            if (filterIndex < 1 || filterIndex > 3)
            {
                filterIndex = 1;
            }

            using (var dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = folder;
                dlg.Filter = FILE_EXT_FILTER;
                dlg.FilterIndex = filterIndex;
                // RestoreDirectory puts the process current directory back, so the fallback folder
                // above stays the same across calls.
                dlg.RestoreDirectory = true;

                result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    filePath = dlg.FileName;

                    // Remember new dialog properties, if changed
                    SaveFileDialogProperties(dlg.FilterIndex, Path.GetDirectoryName(dlg.FileName));
                }
            }

            return result;
        }

        /// <summary>
        /// Select and return new file name, return null in case of cancelation
        /// </summary>
        public static DialogResult SaveAsFileDialog(out string filePath)
        {
            filePath = null;
            DialogResult result = DialogResult.Cancel;

            string folder = Properties.Settings.Default.ConfigFilesFolder;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                folder = System.Environment.CurrentDirectory;
            }

            int filterIndex = Properties.Settings.Default.ConfigFilesExtensionIndex;
            // The save dialog also accepts index 3, "All Files", since FilterIndex is 1-based over
            // the three filter pairs.
            if (filterIndex < 1 || filterIndex > 3)
            {
                filterIndex = 1;
            }

            using (var dlg = new SaveFileDialog())
            {
                dlg.AddExtension = true;
                dlg.InitialDirectory = folder;
                dlg.Filter = FILE_EXT_FILTER;
                dlg.FilterIndex = filterIndex;
                dlg.OverwritePrompt = true;
                dlg.RestoreDirectory = true;
                dlg.Title = SAVE_DLG_TITLE;

                result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    filePath = dlg.FileName;

                    // Remember new dialog properties, if changed
                    SaveFileDialogProperties(dlg.FilterIndex, Path.GetDirectoryName(dlg.FileName));
                }
            }

            return result;
        }

        /// <summary>
        /// Cut off long <paramref name="filePath"/>
        /// </summary>
        public static string CutFileName(string filePath, int lenMax = 32)
        {
            // Only the file name part is measured; the directory is always dropped, even for short
            // names.
            string fileName = Path.GetFileName(filePath);

            // Keeps the last lenMax characters, so the result can be up to lenMax + 3 long; with
            // 40 characters and lenMax 32, the first 8 are replaced by "...".
            if (fileName.Length > lenMax)
            {
                fileName = "..." + fileName.Substring(fileName.Length - lenMax, lenMax);
            }

            return fileName;
        }

        /// <summary>
        /// Save dialog properties in case of change
        /// </summary>
        private static void SaveFileDialogProperties(int filterIndex, string folder)
        {
            var settings = Properties.Settings.Default;

            // Writes settings to disk only when something differs, avoiding a save on every
            // dialog.
            if (settings.ConfigFilesExtensionIndex != filterIndex ||
                settings.ConfigFilesFolder != folder)
            {
                settings.ConfigFilesExtensionIndex = filterIndex;
                settings.ConfigFilesFolder = folder;

                settings.Save();
            }
        }
    }
}
