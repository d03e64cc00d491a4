/*
 * Holds the parameters of a list-items query (list, view, row limit, query, view fields and query
 * options), raises PropertyChanged whenever one is set, and saves or reloads them as an XML file.
 * Export writes each public property as a child element of a GetListItemsHost root, nesting any
 * value that parses as XML and storing the rest as text. LoadFrom reads such a file back into a
 * new instance by matching element names to property names and converting the text to each
 * property's type.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

#endregion

namespace SPListsCaller.WS
{
    [Serializable]
    public class GetListItemsHost : INotifyPropertyChanged
    {
        private string _listName;

        private string _queryOptions;
        private string _query;
        /// <summary>
        /// The only non-string property, so it is the one case where LoadFrom's type conversion
        /// does more than pass text through.
        /// </summary>
        private int _rowLimit;

        private string _viewFields;
        private string _viewName;

        /// <summary>
        /// These attributes only affect XmlSerializer; Export and LoadFrom ignore them and write
        /// each property as an element.
        /// </summary>
        [XmlAttribute]
        public string ListName
        {
            get { return _listName; }
            set
            {
                _listName = value;
                OnPropertyChanged("ListName");
            }
        }

        [XmlAttribute]
        public string ViewName
        {
            get { return _viewName; }
            set
            {
                _viewName = value;
                OnPropertyChanged("ViewName");
            }
        }

        [XmlAttribute]
        public int RowLimit
        {
            get { return _rowLimit; }
            set
            {
                _rowLimit = value;
                OnPropertyChanged("RowLimit");
            }
        }

        [XmlAttribute]
        public string Query
        {
            get { return _query; }
            set
            {
                _query = value;
                OnPropertyChanged("Query");
            }
        }

        [XmlAttribute]
        public string ViewFields
        {
            get { return _viewFields; }
            set
            {
                _viewFields = value;
                OnPropertyChanged("ViewFields");
            }
        }

        [XmlAttribute]
        public string QueryOptions
        {
            get { return _queryOptions; }
            set
            {
                _queryOptions = value;
                OnPropertyChanged("QueryOptions");
            }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is null when no handler is attached, hence the check before raising it.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region I/O

        public void Export(string fileName)
        {
            #region Export to XML

            var xdoc = new XDocument();
            var xele = new XElement("GetListItemsHost");
            xdoc.Add(xele);
            // Uses reflection over the public properties, so a new public property is exported and
            // loaded without further changes here.
            xele.Add(typeof (GetListItemsHost).GetProperties().Select(pi =>

                                              {
                                                  var element = new XElement(pi.Name);
                                                  object oValue = pi.GetValue(this, null);
                                                  // A null property is written as an empty string, and
                                                  // an int such as RowLimit 0 as "0".
                                                  string value = oValue == null ? string.Empty : oValue.ToString();
                                                  try
                                                  {
                                                      // A value such as "<Where><Eq/></Where>" parses and
                                                      // is nested as real markup; text such as "All Items"
                                                      // or "100" throws and falls back to escaped text
                                                      // below.
                                                      XElement xchild = XElement.Parse(value);
                                                      element.Add(xchild);
                                                  }
                                                  catch
                                                  {
                                                      element.SetValue(value);
                                                  }
                                                  return element;
                                              }
                          ).ToArray());
            xdoc.Save(fileName);

            #endregion
        }


        public static GetListItemsHost LoadFrom(string fileName)
        {
            var newGetListItemsHost = new GetListItemsHost();
            // DTDs are rejected and no external resources are resolved; dropping whitespace keeps
            // indentation from becoming extra nodes before the embedded element.
            var settings = new XmlReaderSettings
                               {
                                   DtdProcessing = DtdProcessing.Prohibit,
                                   XmlResolver = null,
                                   IgnoreWhitespace = true
                               };
            XDocument xdoc;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                xdoc = XDocument.Load(reader);
            }
            PropertyInfo[] props = typeof (GetListItemsHost).GetProperties();
            foreach (PropertyInfo pi in props)
            {
                string xName = pi.Name;
                // Takes the first element with the property's name anywhere in the document, in
                // document order.
                XElement xele = xdoc.Descendants(xName).FirstOrDefault();
                // A missing or empty element is skipped, so that property keeps its default of
                // null or 0; non-numeric text for RowLimit makes Convert.ChangeType throw.
                if (xele != null
                    && xele.Nodes().Count() > 0)
                {
                    // Reads only the first node: the embedded element as compact XML, or else the
                    // unescaped text, converted to the property type, e.g. "100" to int for RowLimit.
                    pi.SetValue(newGetListItemsHost, Convert.ChangeType(xele.HasElements ? xele.FirstNode.ToString(SaveOptions.DisableFormatting) : xele.Value, pi.PropertyType), null);
                    newGetListItemsHost.OnPropertyChanged(pi.Name);
                }
            }
            return newGetListItemsHost;
        }

        #endregion
    }
}
