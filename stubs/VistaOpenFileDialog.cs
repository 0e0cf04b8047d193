// Stand-in for the file picker of the libmpv wrapper library, which no registry serves.
// It hands the work on to WPF's own OpenFileDialog.

using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace libmpv.VistaDialog
{
    public sealed class VistaOpenFileDialog
    {
        public bool Multiselect { get; set; }

        public string Title { get; set; }

        public bool RestoreDirectory { get; set; }

        public string Filter { get; set; }

        /// <summary>
        /// The picked file; a folder given before the picker opens is where it starts.
        /// </summary>
        public string FileName { get; set; }

        public bool? ShowDialog(Window owner)
        {
            var dialog = new OpenFileDialog
            {
                Multiselect = Multiselect,
                Title = Title,
                RestoreDirectory = RestoreDirectory,
                Filter = Filter
            };
            if (Directory.Exists(FileName))
            {
                dialog.InitialDirectory = FileName;
            }

            bool? result = dialog.ShowDialog(owner);
            if (result == true)
            {
                FileName = dialog.FileName;
            }

            return result;
        }
    }
}
