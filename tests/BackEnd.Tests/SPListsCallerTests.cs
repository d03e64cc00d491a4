/*
 * Tests of ListsWS calls against a local ListsServer that answers from Data/lists.xml. They cover
 * turning a reply into a DataTable, following pages until no parameters are left, and passing an
 * unknown-list error back as a WSCallException.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using DaldeTix.SPListCaller.Core.Exceptions;
using ListsService;
using MitaDor.Console.SPWebServices;
using SPListsCaller.Tools;
using SPListsCaller.WS;
using Xunit;

namespace BackEnd.Tests
{
	public class SPListsCallerTests : IDisposable
	{
		readonly ListsServer _server;
		readonly string _url;

		public SPListsCallerTests()
		{
			// Binding to port 0 lets the system pick a free port. The listener is stopped at once
			// so ListsServer can bind to that port.
			var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			_server = new ListsServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "lists.xml"));
			_server.Start();
			_url = "http://127.0.0.1:" + port + "/sites/team/_vti_bin/lists.asmx";
		}

		public void Dispose()
		{
			_server.Stop();
		}

		static GetListItems_CallParameters Params(string listName, int rowLimit)
		{
			// Every test uses the same fixed view ID. With a row limit of 0, the first test gets
			// all three items.
			return new GetListItems_CallParameters { ListName = listName, ViewName = "{7137FFF8-48FF-4C69-8C76-0E3BBD1EA7F9}", RowLimit = rowLimit };
		}

		[Fact]
		public void CallShowsTheListAsTable()
		{
			XmlNode result = ListsWS.GetListItems_ByQuery(_url, Params("Tasks", 0), new NetworkCredential("u", "p", "D"), null);

			// Columns come from the row attributes in order of first appearance. A row with no
			// Owner attribute gets DBNull in that column.
			var table = ZRowTools.GetFullDataTable(result.OuterXml);

			Assert.Equal(new[] { "ows_ID", "ows_Title", "ows_Owner" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(new[] { "Write", "Read", "Check" }, table.Rows.Cast<System.Data.DataRow>().Select(r => r["ows_Title"]));
			Assert.Equal(DBNull.Value, table.Rows[0]["ows_Owner"]);
		}

		[Fact]
		public void PagedCallsGoOnToTheLastPage()
		{
			// Here the list is named by its ID. A row limit of 2 with three items means the first
			// page holds 2 rows and the second holds 1.
			var queryData = Params("{0B5B7C2E-1D1A-4E55-9C39-5D6F3B8F1A01}", 2);
			queryData.ViewFields = "<FieldRef Name=\"Title\" />";
			queryData.QueryOptions = "<IncludeMandatoryColumns>FALSE</IncludeMandatoryColumns>";
			var titles = new System.Collections.Generic.List<string>();
			int calls = 0;
			while (queryData != null)
			{
				// The out argument receives the parameters for the next page, or null after the
				// last page, which ends the loop. That takes two calls here.
				XmlNode result = ListsWS.GetListItems_ByQuery(_url, queryData, null, null, out queryData);
				titles.AddRange(ZRowTools.GetFullDataTable(result.OuterXml).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["ows_Title"]));
				calls++;
			}

			Assert.Equal(2, calls);
			Assert.Equal(new[] { "Write", "Read", "Check" }, titles);
		}

		[Fact]
		public void UnknownListGivesTheServerError()
		{
			// A missing list comes back as a WSCallException whose message holds the server's
			// error text.
			var ex = Assert.Throws<WSCallException>(() => ListsWS.GetListItems_ByQuery(_url, Params("Nowhere", 0), null, null));

			Assert.Contains("List does not exist: Nowhere", ex.Message);
		}
	}
}
