using System.Windows;

using SPListsCaller.Tools;

namespace SPListsCaller
{
	/// <summary>
	/// Logique d'interaction pour App.xaml
	/// </summary>
	public partial class App : Application
	{
	}
}
