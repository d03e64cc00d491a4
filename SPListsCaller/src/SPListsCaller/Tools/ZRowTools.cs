using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace SPListsCaller.Tools
{
	/// <summary>
	/// Turns the z:row elements of a GetListItems answer into a table.
	/// </summary>
	public static class ZRowTools
	{
		#region public methods
		/// <summary>
		/// One row per z:row and one column for each attribute name that any row carries; a row
		/// without that attribute leaves its cell empty.
		/// </summary>
		public static DataTable GetFullDataTable(string xml)
		{
			XNamespace z = "#RowsetSchema";
			var rows = XElement.Parse(xml).Descendants(z + "row").ToList();

			DataTable table = new DataTable();
			foreach (var name in rows.SelectMany(row => row.Attributes()).Select(attr => attr.Name.LocalName).Distinct())
				table.Columns.Add(name);

			foreach (var row in rows)
			{
				DataRow dataRow = table.NewRow();
				foreach (var attr in row.Attributes())
					dataRow[attr.Name.LocalName] = attr.Value;
				table.Rows.Add(dataRow);
			}

			return table;
		}
		#endregion // public methods
	}
}
