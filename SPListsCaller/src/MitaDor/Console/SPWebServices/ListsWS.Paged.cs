/*
 * Calls the list web service's GetListItems through the generated Lists proxy and returns its raw
 * XML result. The Query, ViewFields and QueryOptions nodes are built from a
 * GetListItems_CallParameters object. The out overload also asks that object for next-page
 * parameters, which come back null when the result has no ListItemCollectionPositionNext
 * attribute. Service failures and failures while building those parameters are rethrown as
 * WSCallException.
 */
using System;
using System.Xml;
using SPListsCaller.WS;
using SPListCaller.WS.Proxies;
using System.Net;
using System.Web.Services.Protocols;

namespace MitaDor.Console.SPWebServices
{
	public static partial class ListsWS
	{
		#region Implémentations des méthodes de call
		public static XmlNode GetListItems_ByQuery(string wsUrl, SPListsCaller.WS.GetListItems_CallParameters queryData, NetworkCredential credential, WebProxy proxy)
		{
			GetListItems_CallParameters nextPageCall = null;
			// The next-page parameters are discarded here, so this overload returns only one page.
			return GetListItems_ByQuery(wsUrl, queryData, credential, proxy, out nextPageCall);
		}
		public static XmlNode GetListItems_ByQuery(string wsUrl, SPListsCaller.WS.GetListItems_CallParameters queryData, NetworkCredential credential, WebProxy proxy, out GetListItems_CallParameters nextPageCallParams)
		{
			XmlNode result = null;
			nextPageCallParams = null;
			using (Lists wsProxy = new Lists())
			{
				wsProxy.Url = wsUrl;
				if (proxy != null)
					wsProxy.Proxy = proxy;
				wsProxy.UseDefaultCredentials = false;
				wsProxy.Credentials = credential;

				XmlDocument xmlDocument = new XmlDocument();
				XmlNode query = xmlDocument.CreateElement("Query");
				XmlNode viewFields = xmlDocument.CreateElement("ViewFields");
				XmlNode queryOptions = xmlDocument.CreateElement("QueryOptions");

				// With no view name, an empty Query becomes "<Where/>" and empty ViewFields become
				// just the ID field; with a view name they stay empty.
				bool hasDefaultView = string.IsNullOrEmpty(queryData.ViewName);
				if (!string.IsNullOrEmpty(queryData.Query))
					query.InnerXml = queryData.Query;
				else if (hasDefaultView)
					query.InnerXml = "<Where/>";

				if (!string.IsNullOrEmpty(queryData.ViewFields))
					viewFields.InnerXml = queryData.ViewFields;
				else if (hasDefaultView)
					viewFields.InnerXml = "<FieldRef Name=\"ID\"/>";


				if (!string.IsNullOrEmpty(queryData.QueryOptions))
					queryOptions.InnerXml = queryData.QueryOptions;

				// The empty message makes WSCallException.Message return only the SOAP fault
				// detail text or the inner exception message.
				try
				{
					// A RowLimit of zero or less is sent as null.
					result = wsProxy.GetListItems(queryData.ListName,
													string.IsNullOrEmpty(queryData.ViewName) ? null : queryData.ViewName,
													query,
													viewFields,
													queryData.RowLimit <= 0 ? null : queryData.RowLimit.ToString(),
													queryOptions,
													null);
				}
				catch (SoapException ex)
				{ throw new DaldeTix.SPListCaller.Core.Exceptions.WSCallException(string.Empty, ex); }
				catch (Exception ex)
				{ throw new DaldeTix.SPListCaller.Core.Exceptions.WSCallException(string.Empty, ex); }

				try
				{
					// GetNextPagedCallParameter returns a clone whose QueryOptions Paging element
					// carries the returned position.
					if (result != null)
						nextPageCallParams = queryData.GetNextPagedCallParameter(result);
				}
				catch (Exception ex)
				{ throw new DaldeTix.SPListCaller.Core.Exceptions.WSCallException("Une erreur est survenue lors de la création du nouveau GetListItems_CallParameters pour la pagination.", ex); }

			}

			return result;
		}
		#endregion
	}
}
