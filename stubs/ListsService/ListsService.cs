// Stand-in for SharePoint's Lists web service (_vti_bin/lists.asmx), for tests and local tries.
// It answers the SOAP call GetListItems only, from a plain XML data file of this shape:
//   <Lists><List ID="{GUID}" Title="Documents"><Row ID="1" Title="First" .../></List></Lists>
// listName matches a list's ID or Title; rowLimit, the FieldRef names of viewFields and the
// Paging position of queryOptions are honoured. It does NOT evaluate the CAML query, and it
// ignores viewName, webID and the credentials.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ListsService
{
	public class ListsServer
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace SP = "http://schemas.microsoft.com/sharepoint/soap/";
		static readonly XNamespace RS = "urn:schemas-microsoft-com:rowset";
		static readonly XNamespace Z = "#RowsetSchema";

		readonly HttpListener _listener = new HttpListener();
		readonly XElement _lists;

		/// <summary>ListsService.exe &lt;port&gt; [&lt;data file&gt;]; the data file defaults to lists.xml beside the program.</summary>
		public static void Main(string[] args)
		{
			string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lists.xml");
			new ListsServer(int.Parse(args[0]), dataFile).Start();
			Console.WriteLine("Url: http://127.0.0.1:" + args[0] + "/_vti_bin/lists.asmx (Ctrl+C to stop)");
			Thread.Sleep(Timeout.Infinite);
		}

		public ListsServer(int port, string dataFile)
		{
			_lists = XElement.Load(dataFile);
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public void Start()
		{
			_listener.Start();
			_listener.BeginGetContext(OnContext, null);
		}

		void OnContext(IAsyncResult result)
		{
			HttpListenerContext context;
			try { context = _listener.EndGetContext(result); }
			catch { return; } // stopped
			_listener.BeginGetContext(OnContext, null);
			try { Answer(context); }
			catch { } // the client went away
		}

		public void Stop()
		{
			_listener.Close();
		}

		void Answer(HttpListenerContext context)
		{
			XElement body;
			try
			{
				if (!context.Request.Url.AbsolutePath.EndsWith("/_vti_bin/lists.asmx", StringComparison.OrdinalIgnoreCase))
					throw new InvalidOperationException("Unknown service: " + context.Request.Url.AbsolutePath);
				var call = XDocument.Load(context.Request.InputStream).Descendants(SP + "GetListItems").FirstOrDefault()
					?? throw new InvalidOperationException("Only GetListItems is served here.");
				body = GetListItems(call);
			}
			catch (Exception ex)
			{
				context.Response.StatusCode = 500;
				body = new XElement(Soap + "Fault",
					new XElement("faultcode", "soap:Server"),
					new XElement("faultstring", "Exception of type 'SoapServerException' was thrown."),
					new XElement("detail", new XElement(SP + "errorstring", ex.Message)));
			}

			var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body));
			context.Response.ContentType = "text/xml; charset=utf-8";
			using (var writer = new StreamWriter(context.Response.OutputStream, new UTF8Encoding(false)))
				envelope.Save(writer, SaveOptions.DisableFormatting);
		}

		XElement GetListItems(XElement call)
		{
			Func<string, XElement> param = name => call.Elements().FirstOrDefault(e => e.Name.LocalName == name) ?? new XElement(name);

			string listName = param("listName").Value;
			var list = _lists.Elements("List").FirstOrDefault(l =>
					string.Equals((string)l.Attribute("ID"), listName, StringComparison.OrdinalIgnoreCase)
					|| string.Equals((string)l.Attribute("Title"), listName, StringComparison.OrdinalIgnoreCase))
				?? throw new InvalidOperationException("List does not exist: " + listName);

			var fieldNames = param("viewFields").Descendants().Where(e => e.Name.LocalName == "FieldRef").Select(e => (string)e.Attribute("Name")).ToList();

			// Paging position "Paged=TRUE&p_ID=<id>": the page starts after the row of that ID.
			var rows = list.Elements("Row");
			var position = param("queryOptions").Descendants().Where(e => e.Name.LocalName == "Paging")
				.Select(e => (string)e.Attribute("ListItemCollectionPositionNext")).FirstOrDefault();
			if (position != null)
			{
				string afterId = position.Split('&').Where(part => part.StartsWith("p_ID=")).Select(part => part.Substring(5)).FirstOrDefault();
				rows = rows.SkipWhile(r => (string)r.Attribute("ID") != afterId).Skip(1);
			}

			int rowLimit;
			var page = int.TryParse(param("rowLimit").Value, out rowLimit) && rowLimit > 0 ? rows.Take(rowLimit).ToList() : rows.ToList();
			bool hasNext = rows.Count() > page.Count;

			var data = new XElement(RS + "data",
				new XAttribute("ItemCount", page.Count),
				hasNext ? new XAttribute("ListItemCollectionPositionNext", "Paged=TRUE&p_ID=" + (string)page.Last().Attribute("ID")) : null,
				page.Select(row => new XElement(Z + "row",
					row.Attributes()
						.Where(a => fieldNames.Count == 0 || fieldNames.Contains(a.Name.LocalName))
						.Select(a => new XAttribute("ows_" + a.Name.LocalName, a.Value)))));

			return new XElement(SP + "GetListItemsResponse",
				new XElement(SP + "GetListItemsResult",
					new XElement(SP + "listitems",
						new XAttribute(XNamespace.Xmlns + "rs", RS),
						new XAttribute(XNamespace.Xmlns + "z", Z),
						data)));
		}
	}
}
