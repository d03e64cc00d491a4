using System;
using System.IO;
using System.Xml.Linq;

namespace WSPDocumentBuilder_WPF.Managers
{
    /// <summary>
    /// Combines several XML files into one document whose root is "Merged", with each file's root
    /// element as a direct child in array order.
    /// </summary>
    public static class XmlManager
    {
        /// <summary>
        /// An empty array still writes a file containing only an empty "Merged" root, and the
        /// callback may be null.
        /// </summary>
        public static void MergeTo(string[] xmlFilePaths, string mergedXmlFilePath, Action<XDocument, string> actionOnRootElement)
        {
            // Creates a new XML document with only a root element "Merged"
            var newDoc = new XDocument();
            newDoc.Add(new XElement("Merged"));
                
            // Loads all the XML Documents given in the array      
            foreach (var xmlFilePath in xmlFilePaths)
            {
                // Each file is loaded in full, and a file that is missing or malformed throws
                // before anything is saved.
                var doc = XDocument.Load(xmlFilePath);

                // If there is an Action to apply on Root element
                if (actionOnRootElement != null)
                {
                    // The given action is completed with the root element and the filename of the doc
                    actionOnRootElement(doc, Path.GetFileNameWithoutExtension(xmlFilePath));
                }

                // Finally, add to XML Doc the current root element
                newDoc.Root.Add(doc.Root);
            }

            // Save the new XML document to file
            newDoc.Save(mergedXmlFilePath);
        }
    }
}
