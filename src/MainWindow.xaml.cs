using System.Windows;
using System.Windows.Controls;
using C1.WPF.Docking;

namespace C1DockControl_WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
	{
		/// <summary>
		/// All setup comes from the XAML loaded by InitializeComponent.
		/// </summary>
		public MainWindow()
		{
			this.InitializeComponent();
		}
	}
}
