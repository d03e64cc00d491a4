/*
 * Tests of WSP documentation on Data\Intranet.wsp. The package is extracted, its XML and Excel XML
 * are generated, then merged, resource tokens are replaced and Excel XML is generated again. Each
 * test then reads the resulting files. Generation runs once per process through a Lazy, and every
 * test instance reads the shared result.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WSPDocumentBuilder_WPF.BLL;
using WSPDocumentBuilder_WPF.Managers;
using Xunit;

namespace BackEnd.Tests
{
	public class WSPDocumentBuilderTests
	{
		/// <summary>
		/// Namespace of the Excel spreadsheet XML; the Row and Cell elements are looked up in it.
		/// </summary>
		static readonly XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
		/// <summary>
		/// Lazy makes Generate run only on first use, so the files are built once even though xUnit
		/// creates a new instance for each test.
		/// </summary>
		static readonly Lazy<WSPDocumentationInfo> Generated = new Lazy<WSPDocumentationInfo>(Generate);
		readonly WSPDocumentationInfo _docInfo = Generated.Value;

		/// <summary>
		/// The steps of WSPDocumentBuilderFacade.GenerateDocumentation, in its order (the facade itself
		/// needs WPF), on Data\Intranet.wsp: a CAB made with gcab from the files of Data\Intranet.
		/// </summary>
		static WSPDocumentationInfo Generate()
		{
			// LocationManager takes Xslt\ and Data\ under the current directory.
			Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			var docInfo = WSPDocumentationInfo.FromFilePath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Intranet.wsp"));
			WSPManager.ExtractWSP(docInfo);
			XslManager.GenerateXml(docInfo);
			XslManager.GenerateExcelXml(docInfo);
			XmlManager.MergeTo(new[] { docInfo.XmlFilePath }, Data("mergedDocumentation.xml"),
				(xDoc, filename) => xDoc.Root.SetAttributeValue("SolutionName", filename));
			XslManager.GenerateExcelXml(Data("mergedDocumentation.xml"), Data("mergedDocumentation-Excel.xml"));
			XslManager.ReplaceSPResourceTokens(Data("mergedDocumentation.xml"), Data("mergedDocumentation-TokenLess.xml"));
			XslManager.GenerateExcelXml(Data("mergedDocumentation-TokenLess.xml"), Data("mergedDocumentation-Excel-TokenLess.xml"));
			// The extracted files are deleted once the XML has been built; the tests read only the
			// generated documents.
			Directory.Delete(docInfo.ExtractionPath, true);
			return docInfo;
		}

		static string Data(string fileName)
		{
			// The path is joined with a backslash, which assumes Windows path separators.
			return LocationManager.DataPath + @"\" + fileName;
		}

		static XElement Feature(string fileName, string location)
		{
			// Single throws if no feature, or more than one, has that Location, so each location
			// must name exactly one feature.
			return XDocument.Load(Data(fileName)).Descendants("Feature").Single(f => (string)f.Attribute("Location") == location);
		}

		[Fact]
		public void DroppedPackageIsDocumented()
		{
			var package = XDocument.Load(_docInfo.XmlFilePath).Root;
			Assert.Equal("{6A7C1E50-3B0C-4F0E-9C0C-2D1B5C7E9A10}", (string)package.Attribute("SolutionId"));
			Assert.Equal(new[] { "{1E3C5A70-2B4D-4C6E-8F90-A1B2C3D4E5F6}", "{9F8E7D6C-5B4A-4321-8765-0FEDCBA98765}" },
				package.Descendants("Feature").Select(f => (string)f.Attribute("Id")));
			Assert.Equal("Intranet", (string)XDocument.Load(Data("mergedDocumentation.xml")).Root.Element("Package").Attribute("SolutionName"));
			Assert.Equal("Team lists", (string)Feature("mergedDocumentation-TokenLess.xml", @"Lists\Feature.xml").Attribute("Title"));

			var rows = XDocument.Load(Data("mergedDocumentation-Excel-TokenLess.xml")).Descendants(ss + "Row")
				.Select(row => row.Elements(ss + "Cell").Select(cell => cell.Value).ToArray()).ToList();
			// Three rows for two features; rows[1] holds the first feature, with the solution
			// name, package ID, feature ID, title, resolved description and scope.
			Assert.Equal(3, rows.Count);
			Assert.Equal(new[] { "Intranet", "{6A7C1E50-3B0C-4F0E-9C0C-2D1B5C7E9A10}", "{1E3C5A70-2B4D-4C6E-8F90-A1B2C3D4E5F6}", "Team lists", "Creates the lists of the team (v2)", "Web" }, rows[1]);
		}

		[Fact]
		public void OnlyTokensWithAValueInThePackageAreResolved()
		{
			// The Intranet ListsDescription token has a value in the package, so only the
			// token-less file shows the resolved text; " (v2)" after the token is kept in both
			// files.
			Assert.Equal("Creates the lists of the team (v2)", (string)Feature("mergedDocumentation-TokenLess.xml", @"Lists\Feature.xml").Attribute("Description"));
			Assert.Equal("$Resources:Intranet,ListsDescription; (v2)", (string)Feature("mergedDocumentation.xml", @"Lists\Feature.xml").Attribute("Description"));

			var branding = Feature("mergedDocumentation-TokenLess.xml", @"Branding\Feature.xml");
			// A token that names no resource file, and a token that points to core, have no value
			// in the package, so they stay exactly as written.
			Assert.Equal("$Resources:BrandingTitle;", (string)branding.Attribute("Title"));
			Assert.Equal("$Resources:core,BrandingDescription;", (string)branding.Attribute("Description"));
		}
	}
}
