using System;
using System.Linq;
using System.ComponentModel;
using DaldeTix.SPListCaller.Core.Extensions;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using System.Xml;
using DaldeTix.SPListCaller.Core.Exceptions;

namespace SPListsCaller.WS
{
	/// <summary>
	/// Property values hold XML fragments kept as strings; Export, LoadFrom and Clone all go
	/// through public properties, so a new property is picked up by all three.
	/// </summary>
	[Serializable]
	public class GetListItems_CallParameters : INotifyPropertyChanged
	{

		#region Variables membres
		private string _listName;
		[XmlAttribute]
		public string ListName { get { return _listName; } set { _listName = value; OnPropertyChanged("ListName");} }

		private string _viewName;
		[XmlAttribute]
		public string ViewName { get { return _viewName; } set { _viewName = value; OnPropertyChanged("ViewName"); } }

		private int _rowLimit;
		[XmlAttribute]
		public int RowLimit { get { return _rowLimit; } set { _rowLimit = value; OnPropertyChanged("RowLimit"); } }

		private String _query;
		[XmlAttribute]
		public string Query { get { return _query; } set { _query = value; OnPropertyChanged("Query"); } }

		private String _viewFields;
		[XmlAttribute]
		public string ViewFields { get { return _viewFields; } set { _viewFields = value; OnPropertyChanged("ViewFields"); } }

		private string _queryOptions;
		[XmlAttribute]
		public string QueryOptions { get { return _queryOptions; } set { _queryOptions = value; OnPropertyChanged("QueryOptions"); } }
		#endregion

		#region Méthodes de dump
		/// <summary>
		/// Exporte l'objet en l'enregistrant sous le nom de fichier spécifié
		/// </summary>
		/// <param name="fileName">Nom du fichier</param>
		public void Export(string fileName)
		{
			//Le contenu
			XDocument xd = new XDocument();
			//Le noeud principal
			XElement xeParent = new XElement("GetListItems_CallParameters");
			xd.Add(xeParent);
			//Les noeuds fils
			var propsNodes = typeof(GetListItems_CallParameters)
					.GetProperties()
					.Select(pi => 
					{
						var xe = new XElement(pi.Name);
						var value = pi.GetValue(this, null);
						var valueString = (value == null) ? string.Empty : value.ToString();
						// A value that is a single element is stored as real XML rather than
						// escaped text.
						try
						{
							var xeVal = XElement.Parse(valueString);
							xe.Add(xeVal);
						}
						catch
						{
							// Several sibling elements are added as children; plain text, or text
							// that is not XML, is stored as a text value instead.
							try
							{
								var xeVal = XElement.Parse("<Buffer>" + valueString + "</Buffer>");
								if (xeVal.Elements().Count() > 0)
									xe.Add(xeVal.Elements());
								else
									xe.SetValue(valueString);
								
							}
							catch
							{ xe.SetValue(valueString); }
						}
						
						return xe;
					});
			// ToArray forces the lazy Select to run before saving.
			xeParent.Add(propsNodes.ToArray());
			//Enregistrement
			xd.Save(fileName);
		} 
		#endregion
		#region Méthodes d'import
		/// <summary>
		/// Charge un objet GetListItems_CallParameters depuis le fichier spécifié
		/// </summary>
		/// <param name="fileName">Nom du fichier</param>
		public static GetListItems_CallParameters LoadFrom(string fileName)
		{
			GetListItems_CallParameters result = new GetListItems_CallParameters();
			var xd = XDocument.Load(fileName);

			PropertyInfo[] propertyInfos = typeof(GetListItems_CallParameters).GetProperties();
			foreach (var pi in propertyInfos)
			{
				var propName = pi.Name;
				// Matches the first element with the property name at any depth, so an element of
				// the same name inside an earlier value would be picked up instead.
				var xeProp = xd.Descendants(propName).FirstOrDefault();
				//Si on a le noeud correspondant à la propriété détectée par réflexion
				if (xeProp != null && xeProp.Nodes().Count() > 0)
				{
					//Récupérer le xml de la propriété du xelement, ou son texte non échappé
					var propValue = xeProp.HasElements ? string.Join(string.Empty, xeProp.Nodes().Select(node => node.ToString(SaveOptions.DisableFormatting)).ToArray()) : xeProp.Value;

					//Et le définir dans l'objet retour;
					pi.SetValue(result, Convert.ChangeType(propValue, pi.PropertyType), null);
					// Raised again here although the setter has already raised it.
					result.OnPropertyChanged(pi.Name);
				}
			}

			return result;
		}
		#endregion

		#region Membres partagés
		/// <summary>
		/// Renvoi un clone de l'objetactuel
		/// </summary>
		public GetListItems_CallParameters Clone()
		{
			// Round-trips through XmlSerializer so every public property, including one added
			// later, is copied without listing it.
			GetListItems_CallParameters result = null;
			
			//On propose la deseriaization via XML pour permettre la copie unique 
			//des attributs des la classe GetListItems_CallParameters dans notre 
			//Clone. Ainsi, à chaque ajout d'attribut nos Clone seront toujours à jour
			XmlSerializer xs = new XmlSerializer(typeof(GetListItems_CallParameters));
			using (MemoryStream ms = new MemoryStream())
			{
				xs.Serialize(ms, this);
				// The stream must be rewound before reading back what was just written.
				ms.Seek(0, SeekOrigin.Begin);
				result = (GetListItems_CallParameters)xs.Deserialize(ms);
			}

			return result;
		} 
		#endregion


		#region Implementation classe WS
		#region Variables membres
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		public void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Création d'un nouveau GetListItems_CallParameters pour la page suivante.
		/// uniquement si souhaitée et si la collection interne existe et possède une page suivante
		/// </summary>
		public GetListItems_CallParameters GetNextPagedCallParameter(XmlNode queryResult)
		{
			GetListItems_CallParameters result = null;

			// The attribute is searched anywhere in the response; when absent the last page was
			// reached and null is returned.
			var nextPagingAttrib = queryResult.SelectSingleNode("//@ListItemCollectionPositionNext");

			if (nextPagingAttrib != null)
			{
				//Récupérer le clone du queryParams
				result = this.Clone();
				//récupérer le contenu de QueryOptions, le passer en XElement pour itérer sur Paging node
				var qoXml = XElement.Parse("<Buffer>" + QueryOptions + "</Buffer>");
				var pagingNode = qoXml.Element("Paging");
				// An existing Paging element is reused so repeated paging replaces the position
				// rather than adding a second one.
				if (pagingNode == null)
				{
					pagingNode = new XElement("Paging");
					qoXml.Add(pagingNode);
				}
				//Création de l'attribut ListItemCollectionPositionNext en récupérant la valeur obtenue
				//Update du queryOptions de notre objet GetListItems_CallParameters
				pagingNode.SetAttributeValue("ListItemCollectionPositionNext", nextPagingAttrib.Value);
				// Written back flat without the wrapper, in the same form that ListsWS loads into
				// the QueryOptions node.
				result.QueryOptions = string.Join(string.Empty, qoXml.Nodes().Select(node => node.ToString(SaveOptions.DisableFormatting)).ToArray());
			}



			return result;
		}
		#endregion
	}
}
