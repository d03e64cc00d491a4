using System;
using System.IO;
using System.Xml;

namespace WSPDocumentBuilder_WPF.BLL
{
    /// <summary>
    /// Resolves document() and entity references made during a transform against the folder of the
    /// input file.
    /// </summary>
    public class DocInfoDocumentPathUrlResolver : XmlUrlResolver
    {
        private string _documentFolder = string.Empty;

        public DocInfoDocumentPathUrlResolver(string documentsFolder)
        {
            _documentFolder = documentsFolder;
        }

        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            string path = relativeUri;
            // With no base URI, only the file name is kept and any directory part of the reference
            // is dropped.
            if (baseUri == null)
            {
                var filename = Path.GetFileName(relativeUri);

                // If there is no baseUri, add the document folder path to the filename
                path = _documentFolder + "\\" + filename;
            }
            else
            {
                // If there is a baseUri, add the document folder path to the relative uri
                path = _documentFolder + "\\" + relativeUri;
            }
            // RelativeOrAbsolute lets the combined path be accepted even when the folder itself is
            // relative.
            return new Uri(path, UriKind.RelativeOrAbsolute);
        }
    }
}
