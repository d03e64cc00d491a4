using System;
using System.Linq;
using System.Xml.Linq;

namespace DaldeTix.SPListCaller.Core.Extensions
{
	public static class XElementExt
	{
		#region InnerXml
		/// <summary>
		/// Defaults to SaveOptions.None, so child nodes come out indented and joined by new lines.
		/// </summary>
		public static string InnerXml(this XElement xe)
		{
			return InnerXml(xe, SaveOptions.None);
		}
		/// <summary>
		/// Serializes only the children of xe, leaving out its own tag; an element with no child
		/// nodes gives an empty string.
		/// </summary>
		public static string InnerXml(this XElement xe, SaveOptions saveOptions)
		{
			string result = string.Empty;

			string joinString = Environment.NewLine;
			switch (saveOptions)
			{
				case SaveOptions.DisableFormatting:
					joinString = string.Empty;
					break;
				case SaveOptions.None:
					joinString = Environment.NewLine;
					break;
				case SaveOptions.OmitDuplicateNamespaces:
					joinString = Environment.NewLine;
					break;
				default:
					joinString = Environment.NewLine;
					break;
			}
			// DisableFormatting joins with nothing so the result stays on one line; every other
			// option puts each child node on its own line.
			result = string.Join(joinString, xe.Nodes().Select(node => node.ToString(saveOptions)).ToArray());

			return result;
		}

		/// <summary>
		/// Renvoi le xml passé en chaîne en le renvoyant formaté
		/// </summary>
		public static string GetIndentedXml(string xml) { return GetFormattedXml(xml, SaveOptions.OmitDuplicateNamespaces); }
		/// <summary>
		/// Renvoi le xml passé en chaîne en le renvoyant à plat
		/// </summary>
		public static string GetFlatXml(string xml) { return GetFormattedXml(xml, SaveOptions.DisableFormatting); }
		/// <summary>
		/// Renvoi le xml passé en chaîne en le renvoyant formaté en fonction du séparateur d'élément demmandé
		/// </summary>
		public static string GetFormattedXml(string xml, SaveOptions saveOptions)
		{
			string result = xml;

			try
			{
				// A single root parses directly; text with several top-level nodes throws here and
				// takes the wrapped path below.
				result = XElement.Parse(xml).ToString(saveOptions);
			}
			catch
			{
				//S'il y a exception, c'est qu'il y a plusieurs noeuds, du coup on passe par un noeud de liaison pour men-y tirer les noeuds
				try
				{
					// Wrapping in a throwaway root lets a multi-node fragment parse; InnerXml then
					// strips the wrapper again. Text that is still not valid XML throws to the
					// caller.
					result = XElement.Parse("<Dummy>" + xml + "</Dummy>").InnerXml(saveOptions);
				}
				catch
				{ throw; }
			}

			return result;
		}
		#endregion
	}
}
