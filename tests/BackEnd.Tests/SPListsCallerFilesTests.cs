/*
 * Tests that check files and XML formatting round-trip correctly. A saved GetListItemsModel loads
 * back with its URL, credentials and query parameters but keeps the password already set on the
 * loading model. Call parameters are exported and loaded back, escaping included. XElementExt
 * flattens and indents fragments that hold several nodes. Each test writes to its own temp file,
 * and Dispose deletes it.
 */
using System;
using System.IO;
using DaldeTix.SPListCaller.Core.Extensions;
using SPListsCaller.Data;
using SPListsCaller.WS;
using Xunit;

namespace BackEnd.Tests
{
	public class SPListsCallerFilesTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets a fresh empty file from
		/// GetTempFileName.
		/// </summary>
		readonly string _file = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(_file);
		}

		[Fact]
		public void ConfigurationIsSavedAndLoadedButNotThePassword()
		{
			var saved = new GetListItemsModel { Url = "http://127.0.0.1:1/_vti_bin/lists.asmx", Domain = "CORP", Login = "ann", Password = "secret" };
			saved.QueryParams.ListName = "Tasks";
			saved.QueryParams.RowLimit = 7;
			saved.QueryParams.ViewFields = "<FieldRef Name=\"Title\" /><FieldRef Name=\"Owner\" />";
			saved.SaveAs(_file);

			// The password is set before loading so the test can show that LoadFrom leaves it as
			// it was ("mine", not "secret").
			var loaded = new GetListItemsModel { Password = "mine" };
			loaded.LoadFrom(_file);

			Assert.Equal(saved.Url, loaded.Url);
			Assert.Equal("CORP", loaded.Credential.Domain);
			Assert.Equal("ann", loaded.Credential.UserName);
			Assert.Equal("mine", loaded.Password);
			Assert.Equal("Tasks", loaded.QueryParams.ListName);
			Assert.Equal(7, loaded.QueryParams.RowLimit);
			Assert.Equal(saved.QueryParams.ViewFields, loaded.QueryParams.ViewFields);
			// Query was never set on the saved model, so this compares its default against the
			// default read back through the static FromFile.
			Assert.Equal(saved.QueryParams.Query, GetListItemsModel.FromFile(_file).QueryParams.Query);
		}

		[Fact]
		public void CallParametersAreExportedAndLoaded()
		{
			// The ampersand and angle brackets in ListName check that the export escapes them and
			// the load unescapes them.
			var exported = new GetListItems_CallParameters
			{
				ListName = "R&D <Tasks>",
				RowLimit = 100,
				Query = "<Where><Eq><FieldRef Name=\"ID\" /><Value Type=\"Counter\">3</Value></Eq></Where>",
				ViewFields = "<FieldRef Name=\"Title\" /><FieldRef Name=\"Owner\" />",
			};
			exported.Export(_file);
			var loaded = GetListItems_CallParameters.LoadFrom(_file);

			Assert.Equal("R&D <Tasks>", loaded.ListName);
			Assert.Equal(100, loaded.RowLimit);
			Assert.Equal(exported.Query, loaded.Query);
			Assert.Equal(exported.ViewFields, loaded.ViewFields);
			// ViewName was left unset, so the round trip must keep it null and not turn it into an
			// empty string.
			Assert.Null(loaded.ViewName);

			// The same temp file is overwritten, this time through GetListItemsHost's own export
			// and load.
			new GetListItemsHost { ListName = "R&D", RowLimit = 100, Query = exported.Query, ViewFields = exported.ViewFields }.Export(_file);
			var host = GetListItemsHost.LoadFrom(_file);

			Assert.Equal("R&D", host.ListName);
			Assert.Equal(100, host.RowLimit);
			Assert.Equal(exported.Query, host.Query);
			Assert.Equal(exported.ViewFields, host.ViewFields);
		}

		[Fact]
		public void FragmentsOfSeveralNodesAreFormatted()
		{
			const string fragment = "<FieldRef Name=\"Title\"/>\n  <FieldRef Name=\"Owner\"><x/></FieldRef>";

			// The whitespace between the nodes is dropped, and self-closing tags get a space
			// before "/>".
			Assert.Equal("<FieldRef Name=\"Title\" /><FieldRef Name=\"Owner\"><x /></FieldRef>", XElementExt.GetFlatXml(fragment));
			// Nodes are indented by two spaces per level and separated by the platform newline,
			// with no trailing newline.
			Assert.Equal("<FieldRef Name=\"Title\" />" + Environment.NewLine + "<FieldRef Name=\"Owner\">" + Environment.NewLine + "  <x />" + Environment.NewLine + "</FieldRef>",
				XElementExt.GetIndentedXml(fragment));
			// An unclosed element is not repaired; the parse error reaches the caller.
			Assert.Throws<System.Xml.XmlException>(() => XElementExt.GetFlatXml("<a>"));
		}
	}
}
