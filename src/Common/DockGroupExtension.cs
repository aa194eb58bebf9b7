/*
 * Lets markup give a C1DockGroup a list of TabContent items and a name, and turns each item into a
 * docked tab. Setting TabContents attaches one DockGroupExtensionBehaviour per group, builds tabs
 * for items already in the list and subscribes a shared static handler to the list. That handler
 * picks the target group by comparing each group's ToolTip, which TabName writes, with the
 * FullName of the first added item. AddContents wraps each item in a new C1DockTabControl and
 * wires its commands through DockTabControlExtensions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;

namespace C1DockControl_WPF
{
    public static class DockGroupExtension
    {

        /// <summary>
        /// One behaviour per group, created on that group's first TabContents change; the
        /// collection handler searches these keys to route new items, so every key is a
        /// C1DockGroup.
        /// </summary>
        private static Dictionary<DependencyObject, DockGroupExtensionBehaviour>
           behaviors = new Dictionary<DependencyObject, DockGroupExtensionBehaviour>();

        public static readonly DependencyProperty TabContentsProperty = DependencyProperty.RegisterAttached("TabContents",
                                                                                                                typeof(ObservableCollection<TabContent>),
                                                                                                                typeof(DockGroupExtension),
                                                                                                                new UIPropertyMetadata(null, OnTabContentsChanged));

        /// <summary>
        /// TabName only feeds the group's ToolTip, which then serves as the routing key matched
        /// against TabContent.FullName.
        /// </summary>
        public static readonly DependencyProperty TabNameProperty = DependencyProperty.RegisterAttached("TabName",
                                                                                                                typeof(string),
                                                                                                                typeof(DockGroupExtension),
                                                                                                                new UIPropertyMetadata(null, OnTabNameChanged));
        private static void OnTabNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1.WPF.Docking.C1DockGroup dockGroup = null;
            try
            {
                dockGroup = (d as C1.WPF.Docking.C1DockGroup);
            }
            catch(Exception ex)
            {
                throw;
            }
            if (dockGroup == null)
                return;

            

            // Changing the name changes which later additions this group receives.
            dockGroup.ToolTip = e.NewValue;

        }

        public static ObservableCollection<TabContent> GetTabContents(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
                return null;
            return (ObservableCollection<TabContent>)dependencyObject.GetValue(TabContentsProperty);
        }

        public static void SetTabContents(DependencyObject dependencyObject,
                                              ObservableCollection<TabContent> tabContents)
        {
            if (dependencyObject == null)
                return;

            dependencyObject.SetValue(TabContentsProperty, tabContents);
        }

        public static string GetTabName(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
                return null;
            return (string)dependencyObject.GetValue(TabNameProperty);
        }

        public static void SetTabName(DependencyObject dependencyObject,
                                              string tabName)
        {
            if (dependencyObject == null)
                return;

            dependencyObject.SetValue(TabNameProperty, tabName);
        }

        private static void OnTabContentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1.WPF.Docking.C1DockGroup dockGroup = null;
            try
            {
                dockGroup = (d as C1.WPF.Docking.C1DockGroup);
            }
            catch (Exception ex)
            {
                throw;
            }
            if (dockGroup == null)
                return;

            // Created once per group; a later TabContents assignment reuses the same behaviour.
            if (!behaviors.ContainsKey(d))
            {
                behaviors.Add(d, new DockGroupExtensionBehaviour(dockGroup));
            }

            // A null or empty new list builds nothing, but an empty one is still subscribed so
            // that items added later arrive through TabContentsCollectionChanged.
            if (e.NewValue == null || ((ObservableCollection<TabContent>)e.NewValue).Count == 0)
            {
                if (e.NewValue != null)
                    ((ObservableCollection<TabContent>)e.NewValue).CollectionChanged += TabContentsCollectionChanged;
            }
            else
            {
                // Detaching the previous list stops its later additions from also being routed;
                // the items already present are built at once because no CollectionChanged event
                // will report them.
                ObservableCollection<TabContent> oldValues = (ObservableCollection<TabContent>)e.OldValue;

                if (oldValues != null)
                {
                    oldValues.CollectionChanged -= TabContentsCollectionChanged;
                }

                ((ObservableCollection<TabContent>)e.NewValue).CollectionChanged += TabContentsCollectionChanged; 

                DockGroupExtensionBehaviour dockGroupExtensionBehaviour = behaviors[d];
                dockGroupExtensionBehaviour.AddContents((ObservableCollection<TabContent>)e.NewValue);
            }
        }

        /// <summary>
        /// Shared by all subscribed lists, so it cannot tell which list raised the event and
        /// matches instead. Example: adding a TabContent with FullName "DockGroup1" goes to the
        /// group whose ToolTip is "DockGroup1"; with no matching group no tab is built.
        /// </summary>
        private static void TabContentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DockGroupExtensionBehaviour dockGroupExtensionBehaviour = null;
            if (behaviors != null && behaviors.Count > 0)
            {
                foreach (var behaviour in behaviors.Keys)
                {
                    // Only the first added item's FullName is compared, so a whole batch goes to
                    // that item's group. Removals and resets carry no NewItems and leave the built
                    // tabs as they are.
                    if (e.NewItems != null && (behaviour as C1.WPF.Docking.C1DockGroup).ToolTip?.ToString() == ((TabContent)e.NewItems[0]).FullName)
                    {
                        dockGroupExtensionBehaviour = behaviors[behaviour];
                        break;
                    }
                }
            }

            if (dockGroupExtensionBehaviour != null)
            {
                List<TabContent> tabContents = new List<TabContent>();
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    tabContents.Add((TabContent)e.NewItems[i]);
                }
                dockGroupExtensionBehaviour.AddContents(new ObservableCollection<TabContent>(tabContents));
            }
        }
    }

    /// <summary>
    /// Holds only its group and keeps no record of the tabs it has created.
    /// </summary>
    public class DockGroupExtensionBehaviour 
    {
        private C1.WPF.Docking.C1DockGroup _dockGroup;
        public DockGroupExtensionBehaviour(C1.WPF.Docking.C1DockGroup dockGroup)
        {
           _dockGroup = dockGroup;
        }
        /// <summary>
        /// Appends tabs in list order, one C1DockTabControl holding one sloped C1DockTabItem per
        /// non-null item; existing tabs stay, so passing an item twice builds two tabs.
        /// </summary>
        public void AddContents(ObservableCollection<TabContent> tabContents)
        {
            if (tabContents == null)
                return;

            for (int i = 0; i < tabContents.Count; i++)
            {
                var tabContent = tabContents[i];

                if(tabContent == null)
                    continue;

                C1.WPF.Docking.C1DockTabControl c1DockTabControl = new C1.WPF.Docking.C1DockTabControl();
                // Setting CustomToolTip creates the behaviour that wires the header buttons on
                // Loaded. A null FullName equals the property's default, raises no change and so
                // wires nothing.
                DockTabControlExtensions.SetCustomToolTip(c1DockTabControl, tabContents[i].FullName);

                // Without a published template the control keeps its default one.
                if (CommonProperties.ControlTemplate != null)
                {
                    c1DockTabControl.Template = CommonProperties.ControlTemplate;
                }

                c1DockTabControl.ToolTip = tabContents[i].FullName;
                Binding newBinding = new Binding();
                newBinding.Source = tabContent;
                newBinding.Path = new PropertyPath(nameof(TabContent.DockMode));
                // Two-way with an immediate trigger: a new DockMode on the TabContent reaches the
                // control through its change notification, and a mode changed on the control is
                // written back at once.
                newBinding.Mode = BindingMode.TwoWay;
                newBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                BindingOperations.SetBinding(c1DockTabControl, C1.WPF.Docking.C1DockTabControl.DockModeProperty, newBinding);

                DockTabControlExtensions.SetMaximizeCommand(c1DockTabControl, tabContents[i].MaximizeCommand);
                DockTabControlExtensions.SetFilterCommand(c1DockTabControl, tabContents[i].FilterCommand);
                c1DockTabControl.Dock = C1.WPF.Dock.Right;

                C1.WPF.Docking.C1DockTabItem c1DockTabItem = new C1.WPF.Docking.C1DockTabItem();

                c1DockTabItem.Header = tabContent.TableName;

                c1DockTabItem.TabShape = C1.WPF.C1TabItemShape.Sloped;
                // Content is assigned once rather than bound, so a later DockTabContent change
                // does not reach this tab.
                c1DockTabItem.Content = tabContents[i].DockTabContent;

                c1DockTabControl.Items.Add(c1DockTabItem);
                _dockGroup.Items.Add(c1DockTabControl);


            }
        }
    }
}
