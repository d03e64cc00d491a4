/*
 * Main window that binds a GetListItemsModel as its DataContext and calls the list web service
 * with the model's URL, query parameters and credential. A non-null result is first saved to a
 * temporary file whose path is kept in _currentXmlFilePath. The window then shows it as a table in
 * dgResult and as text in textEditor. The save-XML button copies that file out, and closing the
 * window deletes it. Configuration save and load go straight to the model through file dialogs.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Xml;

using MitaDor.Console.SPWebServices;

using SPListsCaller.Data;
using SPListsCaller.Tools;

namespace SPListsCaller
{
	/// <summary>
	/// Logique d'interaction pour MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		#region properties
		public GetListItemsModel Model { get; set; }
		#endregion // properties

		#region ctor
		public MainWindow()
		{
			InitializeComponent();
			InitializeData();
		}
		protected override void OnClosed(EventArgs e)
		{
			// The last temporary file is removed with the window.
			if (_currentXmlFilePath != null)
				File.Delete(_currentXmlFilePath);
			base.OnClosed(e);
		}
		#endregion // ctor

		#region initializations
		private void InitializeData()
		{
			Model = new GetListItemsModel();

			DataContext = Model;
		}
		#endregion // initializations

		#region private methods
		/// <summary>
		/// When the service call fails, GetListItems_ByQuery shows its own message and returns
		/// null, and nothing new is displayed. The catches here get the remaining exceptions, for
		/// example from parsing the query fragments.
		/// </summary>
		private void CallByQuery_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				XmlNode result = ListsWS.GetListItems_ByQuery(
						Model.Url, Model.QueryParams, Model.Credential);

				SaveAndDisplayResult(result);
			}
			catch (System.Web.Services.Protocols.SoapException sex)
			{
				// The SOAP fault's Detail element holds the server-side error text.
				MessageBox.Show("Echec d'appel : " + sex.Detail.InnerText);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Echec d'appel : " + ex.Message);
			}
		}
		/// <summary>
		/// A null result leaves the previous table, text and temporary file in place.
		/// </summary>
		private void SaveAndDisplayResult(XmlNode result)
		{
			if (result != null)
			{
				XmlDocument xdoc = null;

				// save result
				try
				{
					// Each call gets a new temporary file; the one before it is removed.
					if (_currentXmlFilePath != null)
						File.Delete(_currentXmlFilePath);
					// GetTempFileName creates the file and returns its path. The path is stored
					// before saving, so the file is still deleted later even if saving fails.
					_currentXmlFilePath = System.IO.Path.GetTempFileName();

					// xdoc stays null only when deleting the old file or creating the new one
					// throws, and that skips the display step.
					xdoc = new XmlDocument();
					// The node belongs to the proxy's document, so it is deep-copied into this one
					// before being appended as the root.
					XmlNode node = xdoc.ImportNode(result, true);
					xdoc.AppendChild(node);
					xdoc.Save(_currentXmlFilePath);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Echec d'enregistrement du flux : " + ex.Message);
				}

				// if XML doc exist then...
				if (xdoc != null)
				{
					// display result
					try
					{
						Model.CurrentDataTable = ZRowTools.GetFullDataTable(xdoc.OuterXml);

						dgResult.ItemsSource = Model.CurrentDataTable.AsDataView();

						// The editor reads the saved file rather than xdoc.
						textEditor.Load(_currentXmlFilePath);
					}
					catch(Exception ex)
					{
						MessageBox.Show("Echec d'affichage : " + ex.Message);
					}

				}

			}
		}
		private void SaveXml_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Nothing happens until a result has been saved.
				if (!string.IsNullOrEmpty(_currentXmlFilePath))
				{
					SaveFileDialog dlg = new SaveFileDialog();
					if (dlg.ShowDialog() == true)
					{
						// An existing target file is overwritten.
						File.Copy(_currentXmlFilePath, dlg.FileName, true);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Echec d'enregistrement : " + ex.Message);
			}
		}
		private void SaveConfig_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				if (dlg.ShowDialog() == true)
				{
					Model.SaveAs(dlg.FileName);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Echec d'enregistrement : " + ex.Message);
			}
		}
		private void LoadConfig_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				if (dlg.ShowDialog() == true)
				{
					Model.LoadFrom(dlg.FileName);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Echec de chargement : " + ex.Message);
			}
		}
		#endregion // private methods

		#region private fields
		/// <summary>
		/// Path of the latest temporary result file; it is null until the first non-null result.
		/// </summary>
		private string _currentXmlFilePath;
		#endregion // private fields
	}
}
