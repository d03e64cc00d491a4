using System.IO;
using System.Windows;
using System.Linq;

namespace WSPDocumentBuilder_WPF.Managers
{
    /// <summary>
    /// Utility class used to retrive dropped filepath(s)
    /// as <see cref="FileInfo"/> object.
    /// </summary>
    public static class DragDropManager
    {
        /// <summary>
        /// Find dropped file in a <see cref="System.Windows.IDataObject"/>.
        /// </summary>
        /// <param name="data">Datas to extract</param>
        /// <returns>The file as <see cref="FileInfo"/>, or null</returns>
        public static FileInfo GetDroppedFileInfo(IDataObject data)
        {
            // Stays null unless exactly one path was dropped and it names an existing file, and
            // directories never qualify.
            FileInfo fileInfo = null;
            string path = GetDroppedFilename(data);
            if (!string.IsNullOrEmpty(path))
            {
                // Check for existense
                if (File.Exists(path))
                {
                    fileInfo = new FileInfo(path);
                }
            }
            return fileInfo;
        }

        /// <summary>
        /// Find dropped file in a <see cref="System.Windows.IDataObject"/> (only for single file drag and drop operation).
        /// </summary>
        /// <param name="data">Datas to extract</param>
        /// <returns>The file as a string path, or an empty string</returns>
        public static string GetDroppedFilename(IDataObject data)
        {
            string filename = string.Empty;
            // First retrieve all dropped file paths
            string[] filenames = GetDroppedFilenames(data);
            // Check for existense and only ONE file dropped
            if (filenames != null && filenames.Count() == 1)
            {
                filename = filenames[0];
            }
            return filename;
        }

        /// <summary>
        /// Find dropped file(s) in a <see cref="System.Windows.IDataObject"/>.
        /// </summary>
        /// <param name="data">Datas to extract</param>
        /// <returns>The file as a string path/array, or null</returns>
        public static string[] GetDroppedFilenames(IDataObject data)
        {
            string[] filenames = null;

            // Passing true allows conversion from compatible formats. When no file list is present
            // the result is null rather than an empty array, so callers must check for null.
            if (data.GetDataPresent(DataFormats.FileDrop, true))
                filenames = (string[])data.GetData(DataFormats.FileDrop, true);

            return filenames;
        }
    }
}
