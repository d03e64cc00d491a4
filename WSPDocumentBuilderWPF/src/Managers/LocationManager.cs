/*
 * Supplies the two working folders, both relative to the process's current directory: Data, which
 * is created on first read if missing, and Xslt, which is never created. Each is computed once and
 * cached, so a later change of current directory does not move them.
 */
using System.IO;

namespace WSPDocumentBuilder_WPF.Managers
{
    public static class LocationManager
    {
        private static string _dataPath = string.Empty;
        public static string DataPath
        {
            get
            {
                if (string.IsNullOrEmpty(_dataPath))
                {
                    _dataPath = Directory.GetCurrentDirectory() + @"\Data";
                    if (!Directory.Exists(_dataPath))
                    {
                        Directory.CreateDirectory(_dataPath);
                    }
                }
                return _dataPath;
            }
        }

        private static string _xslPath = string.Empty;
        public static string XslPath
        {
            get
            {
                if (string.IsNullOrEmpty(_xslPath))
                {
                    _xslPath = Directory.GetCurrentDirectory() + @"\Xslt";
                }
                return _xslPath;

            }
        }
    }
}
