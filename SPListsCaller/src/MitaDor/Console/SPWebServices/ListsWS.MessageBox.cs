/*
 * Calls the GetListItems operation of the Lists web service proxy at a given URL with explicit
 * credentials. It takes the query, view-field and query-option fragments from
 * GetListItems_CallParameters and wraps each in its own element. A failure of the call itself is
 * shown in a message box, and null is returned instead of the result.
 */
using System;
using System.Xml;
using System.Net;
using SPListCaller.WS.Proxies;
using SPListsCaller.WS;
using System.Windows;

namespace MitaDor.Console.SPWebServices
{
	public static partial class ListsWS
	{
		#region public methods
		public static XmlNode GetListItems_ByQuery(string wsUrl, GetListItems_CallParameters queryData, NetworkCredential credential)
		{
			XmlNode result = null;

			using (Lists lists = new Lists())
			{
				// The caller's credential is used instead of the current Windows user.
				lists.Url = wsUrl;
				lists.UseDefaultCredentials = false;
				lists.Credentials = credential;

				XmlDocument xdoc = new XmlDocument();
				XmlNode query = xdoc.CreateNode(XmlNodeType.Element, "Query", "");
				XmlNode viewFields = xdoc.CreateNode(XmlNodeType.Element, "ViewFields", "");
				XmlNode queryOptions = xdoc.CreateNode(XmlNodeType.Element, "QueryOptions", "");

				// InnerXml parses each fragment. Malformed XML throws here, outside the try, so it
				// reaches the caller.
				query.InnerXml = queryData.Query;
				viewFields.InnerXml = queryData.ViewFields;
				queryOptions.InnerXml = queryData.QueryOptions;

				try
				{
					// A RowLimit of zero or less sends null instead of a count. For example, 100
					// is sent as "100".
					result =
						lists.GetListItems(queryData.ListName, queryData.ViewName, query, viewFields,
						queryData.RowLimit <= 0 ? null : queryData.RowLimit.ToString(), queryOptions, null);
				}
				catch (Exception ex)
				{
					// After the message, result stays null, which is what gets returned.
					MessageBox.Show("Echec d'interrogation du Service Web : " + ex.Message);
				}
			}

			return result;
		}
		#endregion // public methods
	}
}
