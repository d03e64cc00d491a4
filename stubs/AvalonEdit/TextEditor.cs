// Stand-in for AvalonEdit's TextEditor (not served by the package registry here): a read-only
// text box with only the members SPListsCaller uses. It shows the text; it does not highlight it.
using System.IO;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]

namespace ICSharpCode.AvalonEdit
{
	public class TextEditor : TextBox
	{
		public TextEditor()
		{
			HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
			VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
		}

		/// <summary>Name of the highlighting asked for, such as "XML"; kept, not applied.</summary>
		public string SyntaxHighlighting { get; set; }

		public bool ShowLineNumbers { get; set; }

		/// <summary>Shows the text of the given file.</summary>
		public void Load(string fileName)
		{
			Text = File.ReadAllText(fileName);
		}
	}
}
