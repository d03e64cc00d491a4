/*
 * Derives, from one package path, every location a documentation run uses: the package name, its
 * extraction folder under the data folder, the extracted manifest and the two generated XML files.
 * Each property is computed on first read and cached in its field, so setting WspFullPath after a
 * read leaves earlier results unchanged.
 */
using System.IO;
using WSPDocumentBuilder_WPF.Managers;

namespace WSPDocumentBuilder_WPF.BLL
{
    public class WSPDocumentationInfo
    {
        public string WspFullPath { get; set; }

        private string _wspName = string.Empty;
        public string WspName
        {
            get
            {
                // For C:\In\Foo.wsp this yields Foo, which names the extraction folder and both
                // output files.
                if (string.IsNullOrEmpty(_wspName))
                {
                    _wspName = Path.GetFileNameWithoutExtension(WspFullPath);
                }
                return _wspName;
            }
        }

        private string _extractionPath = string.Empty;
        public string ExtractionPath
        {
            get
            {
                if (string.IsNullOrEmpty(_extractionPath))
                {
                    _extractionPath = LocationManager.DataPath + @"\" + WspName;
                }
                return _extractionPath;
            }
        }

        private string _manifestPath = string.Empty;
        public string ManifestPath
        {
            get
            {
                if (string.IsNullOrEmpty(_manifestPath))
                {
                    _manifestPath = ExtractionPath + @"\manifest.xml";
                }
                return _manifestPath;
            }
        }

        private string _excelXmlFilePath = string.Empty;
        /// <summary>
        /// Unlike the manifest, both outputs sit directly in the data folder, e.g.
        /// Data\Foo-documentation.xml and Data\Foo.xml, so deleting the extraction folder keeps
        /// them.
        /// </summary>
        public string ExcelXmlFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_excelXmlFilePath))
                {
                    _excelXmlFilePath = LocationManager.DataPath + @"\" + WspName + "-documentation.xml";
                }
                return _excelXmlFilePath;
            }
        }

        private string _xmlFilePath = string.Empty;
        public string XmlFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_xmlFilePath))
                {
                    _xmlFilePath = LocationManager.DataPath + @"\" + WspName + ".xml";
                }
                return _xmlFilePath;
            }
        }

        /// <summary>
        /// Only records the path; nothing is checked or derived until a property is read.
        /// </summary>
        public static WSPDocumentationInfo FromFilePath(string filePath)
        {
            WSPDocumentationInfo docInfo = new WSPDocumentationInfo() { WspFullPath = filePath };

            return docInfo;
        }
    }
}
