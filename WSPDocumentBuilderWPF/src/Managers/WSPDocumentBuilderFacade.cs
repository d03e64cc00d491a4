using System;
using System.IO;
using System.Linq;
using WSPDocumentBuilder_WPF.BLL;

namespace WSPDocumentBuilder_WPF.Managers
{
    public static class WSPDocumentBuilderFacade
    {
        /// <summary>
        /// Runs on a worker thread, and each step needs the files written by the step before it, so
        /// the order of the phases matters.
        /// </summary>
        public static void GenerateDocumentation(string[] filenames, Action<string> UINotificationAction)
        {
            NotifyUI("Création de la liste des Packages WSP à traiter.", UINotificationAction);
            // Manufacture a list of packages
            var docInfos = new System.Collections.Generic.List<WSPDocumentationInfo>();
            foreach (var fn in filenames)
            {
                // The match ignores case, as Windows does for ".WSP". A null filenames array throws
                // here.
                if (string.Equals(Path.GetExtension(fn), ".wsp", StringComparison.OrdinalIgnoreCase))
                {
                    docInfos.Add(WSPDocumentationInfo.FromFilePath(fn));
                }
            }
            NotifyUI("Extraction Packages WSP dans le répertoire de données.", UINotificationAction);
            // Extraction for all packages
            foreach (var docInfo in docInfos)
            {
                NotifyUI("Extraction du fichier " + docInfo.WspName, UINotificationAction);
                // Every package is extracted before any transform runs, and a failed extraction
                // stops the whole run with no cleanup.
                WSPManager.ExtractWSP(docInfo);
            }

            NotifyUI("Génération de la documentation.", UINotificationAction);
            // Documentation generation for each package
            foreach (var docInfo in docInfos)
            {
                NotifyUI("Génération de la documentation Xml du package " + docInfo.WspName, UINotificationAction);
                // The package XML has to exist before the ExcelXml transform, because that
                // transform reads XmlFilePath.
                XslManager.GenerateXml(docInfo);

                NotifyUI("Génération de la documentation ExcelXml du package " + docInfo.WspName, UINotificationAction);
                XslManager.GenerateExcelXml(docInfo);
            }

            NotifyUI("Génération de la documentation Xml GLOBALE.", UINotificationAction);

            // Another documentation: merge all package manufactured XML documentations into 1 XML file
            // First, set attribute "SolutionName" to the root element with the name of the package (useful for the next Excel transformation)
            var mergedXmlFile = LocationManager.DataPath + @"\mergedDocumentation.xml";

            // Only the per-package XML files are merged, in drop order, and with no packages the
            // result is an empty "Merged" root.
            XmlManager.MergeTo(
                docInfos.Select(di => di.XmlFilePath).ToArray(),
                mergedXmlFile,
                (xDoc, filename) =>
                {
                    // Sets SolutionName to the package file name on each package root before it is
                    // attached, so rows can be traced back to their package in the merged output.
                    xDoc.Root.SetAttributeValue("SolutionName", filename);
                });

            NotifyUI("Génération de la documentation ExcelXml GLOBALE.", UINotificationAction);

            // Generate an Excel file with the manufactured merged XML documentation
            var mergedExcelDoc = LocationManager.DataPath + @"\mergedDocumentation-Excel.xml";
            XslManager.GenerateExcelXml(mergedXmlFile, mergedExcelDoc);

            NotifyUI("Génération de la documentation Xml GLOBALE sans Tokens.", UINotificationAction);

            // Construct a treatment to resolve the tokens
            var mergedXmlTokenLessFile = LocationManager.DataPath + @"\mergedDocumentation-TokenLess.xml";
            // Token resolution reads the merged file, so it must run after MergeTo. Its output is
            // converted to spreadsheet XML in a separate step.
            XslManager.ReplaceSPResourceTokens(mergedXmlFile, mergedXmlTokenLessFile);

            NotifyUI("Génération de la documentation ExcelXml GLOBALE sans Tokens.", UINotificationAction);

            // Another Excel documentation for the token-less XML documentation
            var mergedExcelTokenLessDoc = LocationManager.DataPath + @"\mergedDocumentation-Excel-TokenLess.xml";
            XslManager.GenerateExcelXml(mergedXmlTokenLessFile, mergedExcelTokenLessDoc);

            NotifyUI("Nettoyage des dossiers temporaires.", UINotificationAction);

            // Cleaning if needed (do not delete manufactured documentation)
            foreach (var docInfo in docInfos)
            {
                // Only extraction folders are removed and generated documents stay in DataPath. A
                // failed delete is ignored, so a leftover folder does not fail a run that has
                // otherwise finished.
                try
                {
                    // Clear each extraction directory
                    Directory.Delete(docInfo.ExtractionPath, true);
                }
                catch { }
            }

            NotifyUI("Génération globale terminée.", UINotificationAction);
        }

        public static void NotifyUI(string message, Action<string> UINotificationAction)
        {
            if (UINotificationAction != null)
            {
                // Marshals the message to the UI thread, because the callback touches controls and
                // this method runs on a background thread. Invoke blocks until the UI has handled
                // it.
                App.Current.Dispatcher.Invoke(UINotificationAction, message);
            }
        }
    }
}
