// Stand-in for the outside library BetterFolderBrowser (not served here), with the members 013's
// CombineLog, LogExport and SetupProfiles view models use: RootFolder, SelectedPath,
// ShowDialog(IWin32Window) and Dispose. It hands the work on to WinForms' FolderBrowserDialog.
// It sits in the namespace the callers import (Fentenor.Plugin.Infrastructure.BoundaryHelper).
using System.ComponentModel;
using System.Windows.Forms;

namespace Fentenor.Plugin.Infrastructure.BoundaryHelper
{
    public class BetterFolderBrowser : Component
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        /// <summary>The folder the dialog opens at.</summary>
        public string RootFolder { get; set; }

        /// <summary>The folder chosen in the dialog.</summary>
        public string SelectedPath { get; private set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (!string.IsNullOrEmpty(RootFolder))
            {
                dialog.SelectedPath = RootFolder;
            }

            var result = dialog.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                SelectedPath = dialog.SelectedPath;
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
