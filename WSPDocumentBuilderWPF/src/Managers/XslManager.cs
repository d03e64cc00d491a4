/*
 * Runs the package documentation transforms (manifest to XML, XML to Excel XML, and token
 * replacement on merged XML), each by naming a fixed stylesheet in the Xslt folder and passing
 * paths to Transform. Transform compiles the stylesheet on every call, with one resolver for
 * stylesheet references and another that maps document references to the input file's folder.
 */
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using WSPDocumentBuilder_WPF.BLL;

namespace WSPDocumentBuilder_WPF.Managers
{
    public static class XslManager
    {
        public static void GenerateXml(WSPDocumentationInfo docInfo)
        {
            var xslPath = LocationManager.XslPath + @"\manifest.xslt";
            Transform(docInfo.ManifestPath, xslPath, docInfo.XmlFilePath);
        }

        public static void GenerateExcelXml(WSPDocumentationInfo docInfo)
        {
            var xslPath = LocationManager.XslPath + @"\wsp.xslt";
            Transform(docInfo.XmlFilePath, xslPath, docInfo.ExcelXmlFilePath);
        }

        public static void GenerateExcelXml(string xmlSourceFilePath, string excelXmlFilePath)
        {
            var xslPath = LocationManager.XslPath + @"\wsp.xslt";
            Transform(xmlSourceFilePath, xslPath, excelXmlFilePath);
        }

        public static void ReplaceSPResourceTokens(string xmlSourceFilePath, string xmlDestFilePath)
        {
            var xslPath = LocationManager.XslPath + @"\PostGen_ResolveTokens.xslt";
            Transform(xmlSourceFilePath, xslPath, xmlDestFilePath);
        }

        private static void Transform(string inputFilePath, string xslFilePath, string outputFilePath)
        {
            // Script blocks and document() are both off by default in XsltSettings, so any
            // stylesheet using them needs these flags.
            XsltSettings settings = new XsltSettings
            {
                EnableScript = true,
                EnableDocumentFunction = true
            };

            DocInfoXslPathUrlResolver resolver = new DocInfoXslPathUrlResolver();
            // document() calls made during Transform go through this resolver, so a relative
            // reference such as foo.xml from Data\Foo\manifest.xml is read from Data\Foo.
            DocInfoDocumentPathUrlResolver urlResolver = new DocInfoDocumentPathUrlResolver(Path.GetDirectoryName(inputFilePath));
            var xsl = new XslCompiledTransform();
            xsl.Load(xslFilePath, settings, resolver);

            using (XmlReader reader = XmlReader.Create(inputFilePath))
            using (XmlWriter writer = XmlWriter.Create(outputFilePath))
            {
                xsl.Transform(reader, null, writer, urlResolver);
            }
        }

    }
}
