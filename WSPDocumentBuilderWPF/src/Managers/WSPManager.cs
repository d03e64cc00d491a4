using System.IO;
using WSPDocumentBuilder_WPF.BLL;

namespace WSPDocumentBuilder_WPF.Managers
{
    public static class WSPManager
    {
        public static void ExtractWSP(WSPDocumentationInfo docInfo)
        {
            // Extract the package in a temporary directory
            if (Directory.Exists(docInfo.ExtractionPath))
            {
                // Stale content from an earlier run is removed first, and a failed delete (such as
                // a locked file) is ignored, so old files may remain mixed with the new
                // extraction.
                try
                {
                    // If directory exists, try to remove content
                    Directory.Delete(docInfo.ExtractionPath, true);
                }
                catch { }
            }

            // Create extraction directory (if not exists)
            Directory.CreateDirectory(docInfo.ExtractionPath);

            // Extract each file from the package
            CabLib.Extract wspExtractor = new CabLib.Extract();
            // The package is opened as a cabinet file and every entry is written under
            // ExtractionPath.
            wspExtractor.ExtractFile(docInfo.WspFullPath, docInfo.ExtractionPath);
        }

    }
}
