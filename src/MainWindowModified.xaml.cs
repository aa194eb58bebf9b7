/*
 * A window that serves as its own data context, exposes a TabContents list and publishes its
 * C1DockTabControl template through CommonProperties for the tab builder. Each button click
 * appends a TabContent whose FullName routes it to the group with that ToolTip. That item's
 * maximize command hides or shows the other tab controls in dockGroup.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Docking;
using System.Collections.ObjectModel;

namespace C1DockControl_WPF
{
/// <summary>
/// Interaction logic for MainWindowModified.xaml
/// </summary>
public partial class MainWindowModified : Window, INotifyPropertyChanged
{
    private ObservableCollection<TabContent> _tabContents;

    public ObservableCollection<TabContent> TabContents
    {
        get { return _tabContents; }
    }

    private ControlTemplate ControlTemplate = null;
    int i = 0;
    public MainWindowModified()
    {
        this.InitializeComponent();
        _tabContents = new ObservableCollection<TabContent>();
        // Set after the collection exists so that a binding to TabContents sees a list rather than
        // null; the property has no setter and raises no change.
        this.DataContext = this;
        ControlTemplate = (ControlTemplate)FindResource("C1DockTabControlControlTemplate");
        // Published before any tab is built, since tabs only come from button clicks.
        CommonProperties.ControlTemplate = ControlTemplate;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        i++;

        TabContent tabContent = new TabContent();
        tabContent.DockMode = DockMode.Docked;
        // Every click uses the same FullName, so all tabs go to the group whose TabName is
        // "DockGroup1"; the counter gives each tab a numbered header such as "Output 3".
        tabContent.FullName = "DockGroup1";
        tabContent.TableName = "Output "+i;
        var button = new Button();
        button.Content = "AD";
        tabContent.DockTabContent = button;
        tabContent.MaximizeCommand = new RelayCommand(MaximizeTab);
        TabContents.Add(tabContent);
    }

    /// <summary>
    /// Collapses every C1DockTabControl in dockGroup except the sender when maximizing, and makes
    /// them visible otherwise; items of other types are left alone.
    /// </summary>
    private void MaximizeTab(object parameter)
    {
        CommandExecutedEventArgs args = (CommandExecutedEventArgs)parameter;
        foreach (object item in dockGroup.Items)
        {
            C1DockTabControl dockTabControl = item as C1DockTabControl;
            if (dockTabControl != null && dockTabControl != args.Sender)
                dockTabControl.Visibility = args.IsMaximized ? Visibility.Collapsed : Visibility.Visible;
        }
    }
    }
}
