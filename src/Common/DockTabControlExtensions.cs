/*
 * Gives a C1DockTabControl attached maximize and filter commands, plus a CustomToolTip value whose
 * first non-null value attaches a DockTabControlExtendedBehaviours. That behaviour waits for
 * Loaded, then searches the applied template for buttons named FilterButton and MaximizeButton, a
 * StackPanel named StackPanelButtons and a Border named HeaderContainer. Button clicks run the
 * commands read back from the control's attached properties; the maximize command gets a
 * CommandExecutedEventArgs with a toggled state. The button panel starts collapsed and is shown
 * only while the mouse is over the header border.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace C1DockControl_WPF
{
    public static class DockTabControlExtensions
    {
        /// <summary>
        /// One behaviour per tab control. Nothing in this class removes entries, and the key check
        /// keeps a control from getting a second set of handlers.
        /// </summary>
        private static Dictionary<DependencyObject, DockTabControlExtendedBehaviours>
            behaviors = new Dictionary<DependencyObject, DockTabControlExtendedBehaviours>();

        /// <summary>
        /// Plain storage with no change callback; the click handlers read the current value at
        /// click time, so a command set after Loaded still takes effect.
        /// </summary>
        public static readonly DependencyProperty MaximizeCommandProperty = DependencyProperty.RegisterAttached("MaximizeCommand",
                                                                                               typeof(System.Windows.Input.ICommand),
                                                                                               typeof(DockTabControlExtensions),
                                                                                               new PropertyMetadata(null));

        public static readonly DependencyProperty FilterCommandProperty = DependencyProperty.RegisterAttached("FilterCommand",
                                                                                               typeof(System.Windows.Input.ICommand),
                                                                                               typeof(DockTabControlExtensions),
                                                                                               new PropertyMetadata(null));

        /// <summary>
        /// Its change callback is what attaches the button behaviour to the control.
        /// </summary>
        public static readonly DependencyProperty CustomToolTipProperty = DependencyProperty.RegisterAttached("CustomToolTip",
                                                                                               typeof(string),
                                                                                               typeof(DockTabControlExtensions),
                                                                                               new PropertyMetadata(null, OnCustomToolTipChanged));

        private static void OnCustomToolTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            C1.WPF.Docking.C1DockTabControl dockTabControl = null;
            try
            {
                dockTabControl = (d as C1.WPF.Docking.C1DockTabControl);
            }
            catch (Exception ex)
            {
                throw;
            }

            if (dockTabControl == null)
                return;

            // Only the first change for a control creates a behaviour; later tooltip changes leave
            // it untouched.
            if (!behaviors.ContainsKey(d))
            {
                behaviors.Add(d, new DockTabControlExtendedBehaviours(dockTabControl));
            }
        }

        public static string GetCustomToolTip(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
                return null;
            return (string)dependencyObject.GetValue(CustomToolTipProperty);
        }

        public static void SetCustomToolTip(DependencyObject dependencyObject,
                                              string toolTip)
        {
            if (dependencyObject == null)
                return;

            dependencyObject.SetValue(CustomToolTipProperty, toolTip);
        }

        public static System.Windows.Input.ICommand GetMaximizeCommand(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
                return null;
            return (System.Windows.Input.ICommand)dependencyObject.GetValue(MaximizeCommandProperty);
        }

        public static void SetMaximizeCommand(DependencyObject dependencyObject,
                                              System.Windows.Input.ICommand command)
        {
            if (dependencyObject == null)
                return;

            dependencyObject.SetValue(MaximizeCommandProperty, command);
        }

        public static System.Windows.Input.ICommand GetFilterCommand(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
                return null;
            return (System.Windows.Input.ICommand)dependencyObject.GetValue(FilterCommandProperty);
        }

        public static void SetFilterCommand(DependencyObject dependencyObject,
                                              System.Windows.Input.ICommand command)
        {
            if (dependencyObject == null)
                return;
            dependencyObject.SetValue(FilterCommandProperty, command);
        }
    }

    /// <summary>
    /// Per-control state: the button panel and the maximized flag belong to one tab control, so
    /// maximizing one control does not alter another's flag.
    /// </summary>
    public class DockTabControlExtendedBehaviours
    {
        private C1.WPF.Docking.C1DockTabControl _c1DockTabControl;
        private StackPanel _stackPanelButtons;
        /// <summary>
        /// Starts false, so the first maximize click reports true.
        /// </summary>
        private bool _isMaximized = false;

        public DockTabControlExtendedBehaviours(C1.WPF.Docking.C1DockTabControl c1DockTabControl)
        {
            _c1DockTabControl = c1DockTabControl;
            Initializations();
        }

        /// <summary>
        /// Template parts exist only once the template has been applied, so the lookup waits for
        /// Loaded instead of running here.
        /// </summary>
        private void Initializations()
        {
            _c1DockTabControl.Loaded += DockTabControl_Loaded;
        }

        private void DockTabControl_Loaded(object sender, RoutedEventArgs e)
        {
            C1.WPF.Docking.C1DockTabControl c1DockTabControl = (C1.WPF.Docking.C1DockTabControl)sender;

            if (c1DockTabControl == null)
                return;

            Button filterButton = CommonMethods.FindChild<Button>(c1DockTabControl, "FilterButton");
            if (filterButton != null)
            {
                // Loaded can be raised again when the control re-enters a visual tree, so each
                // handler is detached before being attached to keep it from running twice per
                // click.
                filterButton.Click -= FilterButton_Click;
                filterButton.Click += FilterButton_Click;
                // Tag carries the control so the click handler knows whose attached commands to
                // read.
                filterButton.Tag = c1DockTabControl;
            }

            Button maximizeButton = CommonMethods.FindChild<Button>(c1DockTabControl, "MaximizeButton");
            if(maximizeButton != null)
            {
                maximizeButton.Click -= MaximizeButton_Click;
                maximizeButton.Click += MaximizeButton_Click;
                maximizeButton.Tag = c1DockTabControl;
            }

            // Kept in a field so the mouse handlers can toggle it; when the template has no such
            // panel, they do nothing.
            _stackPanelButtons = CommonMethods.FindChild<StackPanel>(c1DockTabControl, "StackPanelButtons");
            Border headerBackground = CommonMethods.FindChild<Border>(c1DockTabControl, "HeaderContainer");

            headerBackground.MouseEnter -= HeaderBackGround_MouseEnter;
            headerBackground.MouseEnter += HeaderBackGround_MouseEnter;
            headerBackground.MouseLeave -= HeaderBackGround_MouseLeave;
            headerBackground.MouseLeave += HeaderBackGround_MouseLeave;

            // Hidden at load so the buttons appear only while the header is hovered.
            if (_stackPanelButtons != null)
            {
                _stackPanelButtons.Visibility = Visibility.Collapsed;
            }

        }

        private void MaximizeButton_Click(object sender, RoutedEventArgs e)
        {
            C1.WPF.Docking.C1DockTabControl dockTabControl = (C1.WPF.Docking.C1DockTabControl)((Button)sender).Tag;

            if (dockTabControl == null)
                return;

            var maximizeCommand = DockTabControlExtensions.GetMaximizeCommand(dockTabControl);
            if(maximizeCommand != null)
            {
                // The flag flips only when a command is attached; clicks 1, 2 and 3 send
                // IsMaximized true, false and true.
                if (_isMaximized)
                {
                    _isMaximized = false;
                }
                else
                {
                    _isMaximized = true;
                }
                CommandExecutedEventArgs args = new CommandExecutedEventArgs(dockTabControl, _isMaximized);
                maximizeCommand.Execute(args);
                // Marks the click handled so it stops bubbling; the filter click is left
                // unhandled.
                e.Handled = true;
            }
        }

        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            C1.WPF.Docking.C1DockTabControl dockTabControl = (C1.WPF.Docking.C1DockTabControl)((Button)sender).Tag;

            if (dockTabControl == null)
                return;

            var filterCommand = DockTabControlExtensions.GetFilterCommand(dockTabControl);
            if(filterCommand != null)
            {
                // The filter command gets no parameter, unlike the maximize command.
                filterCommand.Execute(null);
            }
        }

        /// <summary>
        /// Leaving the header border hides the buttons; entering it shows them again.
        /// </summary>
        private void HeaderBackGround_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_stackPanelButtons != null)
            {
                _stackPanelButtons.Visibility = Visibility.Collapsed;
            }
        }

        private void HeaderBackGround_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_stackPanelButtons != null)
            {
                _stackPanelButtons.Visibility = Visibility.Visible;
            }
        }


    }
}
