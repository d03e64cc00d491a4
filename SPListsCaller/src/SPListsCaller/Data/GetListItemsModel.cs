/*
 * Holds the settings for a SharePoint GetListItems web-service call: the endpoint URL, the
 * credentials and the query parameters. It also holds the result of the latest call as a
 * DataTable, with its column names and row count exposed for binding. The settings round-trip
 * through XML with XmlSerializer, either as an XElement or as a file, and every settable property
 * raises PropertyChanged. Deserializing runs the constructor first, so defaults are set before the
 * values from the XML are applied.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SPListsCaller.WS;

namespace SPListsCaller.Data
{
    /// <summary>
    /// Model for <see cref="SPListCaller.WS.Proxies.Lists.GetListItems" /> parameters.
    /// </summary>
    [Serializable]
    [XmlRoot]
    public class GetListItemsModel : INotifyPropertyChanged
    {
        public GetListItemsModel()
        {
            // Credential and QueryParams must exist before InitializeDefault runs, because it
            // writes into both of them and would throw a NullReferenceException otherwise.
            Credential = new NetworkCredential();

            this.QueryParams = new GetListItems_CallParameters();

            this.CurrentFieldNames = new ObservableCollection<string>();

            // XmlSerializer also runs this constructor, so any property absent from a loaded file
            // keeps the value set by InitializeDefault.
            InitializeDefault();
        }

        #region Public properties

        /// <summary>
        /// Unecessary/useless during Xml Serialization
        /// </summary>
        [XmlIgnore]
        public NetworkCredential Credential { get; set; }

        /// <summary>
        /// Domain, Login and Password have no field of their own. They read and write the
        /// Credential object, which is how the ignored Credential still gets its values persisted
        /// as attributes.
        /// </summary>
        [XmlAttribute]
        public string Domain
        {
            get { return Credential.Domain; }
            set { Credential.Domain = value; OnPropertyChanged("Domain"); }
        }

        [XmlAttribute]
        public string Login
        {
            get { return Credential.UserName; }
            set { Credential.UserName = value; OnPropertyChanged("Login"); }
        }

        [XmlAttribute]
        public string Password
        {
            get { return Credential.Password; }
            set { Credential.Password = value; OnPropertyChanged("Password"); }
        }

        /// <summary>
        /// Gets the parameters to pass to the
        /// <see cref="SPListCaller.WS.Proxies.Lists.GetListItems(string, string, XmlNode, XmlNode, string, XmlNode, string)" />.
        /// </summary>
        /// <value>The query params.</value>
        [XmlElement]
        public GetListItems_CallParameters QueryParams { get; set; }

        string _url;
        [XmlAttribute]
        public string Url
        {
            get { return _url; }
            set { _url = value; OnPropertyChanged("Url"); }
        }

        DataTable _currentDataTable;
        /// <summary>
        /// This table should contains all items from the latest 
        /// <see cref="SPListCaller.WS.Proxies.Lists.GetListItems(string, string, XmlNode, XmlNode, string, XmlNode, string)" /> call.
        /// </summary>
        /// <value>The current data table.</value>
        [XmlIgnore]
        public DataTable CurrentDataTable
        {
            get { return _currentDataTable; }
            set
            {
                _currentDataTable = value;

                // When the table is null, an empty list is used, so CurrentFieldNames ends up
                // empty rather than keeping the old column names.
                var fieldNames = _currentDataTable != null
                    ? _currentDataTable.Columns.Cast<DataColumn>().Select(col => col.ColumnName).ToList()
                    : new List<string>();
                // The existing collection is refilled in place instead of being replaced, so
                // anything bound to it or subscribed to its change events keeps watching the same
                // instance.
                CurrentFieldNames.Clear();
                foreach (var name in fieldNames) CurrentFieldNames.Add(name);

                OnPropertyChanged("CurrentFieldNames");
                OnPropertyChanged("TableItemsCount");
            }
        }

        /// <summary>
        /// This list should contains all field names of the latest 
        /// <see cref="SPListCaller.WS.Proxies.Lists.GetListItems(string, string, XmlNode, XmlNode, string, XmlNode, string)" /> call.
        /// </summary>
        /// <value>The current field names.</value>
        [XmlIgnore]
        public ObservableCollection<string> CurrentFieldNames { get; set; }

        [XmlIgnore]
        public int TableItemsCount
        {
            get
            {
                // This returns 0 when no table is loaded, and otherwise the number of rows in the
                // table.
                int result = 0;
                if (CurrentDataTable != null)
                {
                    result = CurrentDataTable.Rows.Count;
                }
                return result;
            }
        }

        [XmlIgnore]
        public int XmlItemsCount
        {
            get
            {
                int result = 0;
                if (CurrentDataTable != null)
                {
                    result = CurrentDataTable.Rows.Count;
                }

                return result;
            }
        }

        /// <summary>
        /// This starts as true and is marked XmlIgnore, so it is never saved or restored.
        /// </summary>
        bool _isPopupVisible = true;
        [XmlIgnore]
        public bool IsPopupVisible
        {
            get { return _isPopupVisible; }
            set
            {
                _isPopupVisible = value;
                OnPropertyChanged("IsPopupVisible");
            }
        }

        #endregion

        #region Public method

        public void InitializeDefault()
        {
            Url = @"http://..../_vti_bin/lists.asmx";
            QueryParams.ListName = "{17991794-81BB-494F-9910-CFBF1093A7CF} -ou- Bibliothèque de documents";
            QueryParams.ViewName = "{7137FFF8-48FF-4C69-8C76-0E3BBD1EA7F9}";
            QueryParams.QueryOptions = "<IncludeMandatoryColumns>FALSE</IncludeMandatoryColumns>";
            QueryParams.Query = "<Where><Gt><FieldRef Name=\"ID\" /><Value Type=\"Counter\">3</Value></Gt></Where>";
            QueryParams.ViewFields = "<FieldRef Name=\"Title\" />";

            Credential.Domain = "DOMCTR";
            Credential.UserName = "???";

            QueryParams.RowLimit = 150;
        }

        /// <summary>
        /// This serializes the model with XmlSerializer into a memory stream, then reads the stream
        /// back as an XElement. Properties marked XmlIgnore, such as the data table, are not
        /// included.
        /// </summary>
        public XElement ToXElement()
        {
            // Create a stream to serialize the object to.
            XElement result = null;

            using (var ms = new MemoryStream())
            {
                // Serialize the object to the stream.
                var ser = new XmlSerializer(typeof (GetListItemsModel));

                ser.Serialize(ms, this);
                // The stream must be rewound after writing, or the reader would start at the end
                // and find no XML to load.
                ms.Position = 0;

                using (XmlReader read = XmlReader.Create(ms))
                {
                    result = XElement.Load(read);
                }
            }

            return result;
        }

        /// <summary>
        /// Froms the X element.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>GetListItemsModel.</returns>
        public static GetListItemsModel FromXElement(XElement source)
        {
            GetListItemsModel result = null;

            // The XElement is first written to a stream as XML, and that stream is then
            // deserialized as a GetListItemsModel.
            XmlSerializer ser = new XmlSerializer(typeof (XElement));

            using (var ms = new MemoryStream())
            {
                // Serialize the source element to the stream.
                ser.Serialize(ms, source);
                ms.Position = 0;

                ser = new XmlSerializer(typeof (GetListItemsModel));
                object deSerializedObj = ser.Deserialize(ms);
                // The "as" cast yields null rather than throwing if the deserialized object is not
                // a GetListItemsModel.
                result = deSerializedObj as GetListItemsModel;
            }

            return result;
        }

        /// <summary>
        /// Saves as.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void SaveAs(string filePath)
        {
            var x = ToXElement();
            x.Save(filePath);
        }
        
        /// <summary>
        /// Froms the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public static GetListItemsModel FromFile(string filePath)
        {
            var xml = LoadXml(filePath);
            var result = GetListItemsModel.FromXElement(xml);
            return result;
        }

        /// <summary>
        /// Loads the specific properties from file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void LoadFrom(string filePath)
        {
            var xml = LoadXml(filePath);
            var loaded = GetListItemsModel.FromXElement(xml);
            this.Domain = loaded.Domain;
            this.Login = loaded.Login;
            this.Url = loaded.Url;
            foreach (PropertyDescriptor prop in System.ComponentModel.TypeDescriptor.GetProperties(loaded.QueryParams))
            {
                var value = prop.GetValue(loaded.QueryParams);
                // Null values are skipped, so a parameter that is null in the loaded instance
                // leaves the current value in place.
                if (value != null)
                {
                    prop.SetValue(this.QueryParams, value);
                }
            }
        }

        private static XElement LoadXml(string filePath)
        {
            // With DTD processing prohibited, a file containing a DTD makes the reader throw an
            // XmlException. With a null resolver, no external resources are fetched.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var reader = XmlReader.Create(filePath, settings))
            {
                return XElement.Load(reader);
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // When there are no subscribers, the handler is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
