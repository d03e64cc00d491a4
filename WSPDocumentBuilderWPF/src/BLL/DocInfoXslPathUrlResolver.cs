/*
 * Maps every URI it is asked to resolve to the same file name inside the Xslt folder, dropping any
 * directory part.
 */
using System;
using System.IO;
using System.Xml;
using WSPDocumentBuilder_WPF.Managers;

namespace WSPDocumentBuilder_WPF.BLL
{
    public class DocInfoXslPathUrlResolver : XmlUrlResolver
    {
        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            var filename = Path.GetFileName(relativeUri);

            return new Uri(LocationManager.XslPath + @"\" + filename, UriKind.RelativeOrAbsolute);
        }
    }
}
