/*
 * A view model for one docked tab, holding the header text, the group key in FullName, the dock
 * mode, the tab's content and its two commands. Only DockMode and DockTabContent raise
 * PropertyChanged.
 */
namespace C1DockControl_WPF
{
    public class TabContent : ViewModelBase
    {
        private string _tableName;
        private string _fullName;
        private C1.WPF.Docking.DockMode _dockMode;
        private object _dockTabContent;
       

        /// <summary>
        /// With no change notification, TableName and FullName are read once when the tab is built;
        /// later edits neither update the header nor move the tab.
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public C1.WPF.Docking.DockMode DockMode
        {
            get { return _dockMode; }
            set
            {
                _dockMode = value;
                OnPropertyChanged(nameof(DockMode));
            }
        }

        public object DockTabContent
        {
            get { return _dockTabContent; }

            set
            {
                _dockTabContent = value;
                OnPropertyChanged(nameof(DockTabContent));

            }
        }

        public System.Windows.Input.ICommand FilterCommand { get; set; }
        public System.Windows.Input.ICommand MaximizeCommand { get; set; }

    }
}
