/*
 * SOAP client for the GetListItems operation of the lists web service. It sends its seven
 * arguments as a document/literal, wrapped request in the shared SOAP namespace and returns the
 * first result of the reply as an XmlNode.
 */
namespace SPListCaller.WS.Proxies {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml;
    
    
    /// <summary>
    /// SOAP client of the Lists web service (_vti_bin/lists.asmx), with the one call the program makes.
    /// </summary>
    [WebServiceBinding(Name="ListsSoap", Namespace=Lists.SoapNamespace)]
    public partial class Lists : SoapHttpClientProtocol {
        
        /// <summary>
        /// The SOAPAction header and the namespace of the request and response elements both come
        /// from this value, so the action sent is this namespace followed by GetListItems.
        /// </summary>
        private const string SoapNamespace = "http://schemas.microsoft.com/sharepoint/soap/";
        
        [SoapDocumentMethod(SoapNamespace + "GetListItems", RequestNamespace=SoapNamespace, ResponseNamespace=SoapNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public XmlNode GetListItems(string listName, string viewName, XmlNode query, XmlNode viewFields, string rowLimit, XmlNode queryOptions, string webID) {
            // Invoke serializes the array by position, so its order must match the parameter list
            // of this method.
            object[] results = this.Invoke("GetListItems", new object[] {
                        listName,
                        viewName,
                        query,
                        viewFields,
                        rowLimit,
                        queryOptions,
                        webID});
            // The first result is the return value; the cast expects the reply to carry an
            // XmlNode.
            return ((XmlNode)(results[0]));
        }
    }
}
