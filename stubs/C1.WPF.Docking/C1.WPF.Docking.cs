// Stand-in for ComponentOne's C1.WPF.Docking.4.5.2 assembly, built on WPF's own controls:
// only the members this program calls.
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Docking
{
    public enum DockMode
    {
        Docked
    }

    // Holds its children (XAML content or Items.Add) and docks each to the side its Dock names.
    public class C1DockControl : ItemsControl
    {
        public C1DockControl()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(DockGroupPanel)));
        }
    }

    public class C1DockGroup : C1DockControl
    {
    }

    public class C1DockTabControl : TabControl
    {
        public static readonly DependencyProperty DockModeProperty = DependencyProperty.Register("DockMode",
                                                                                               typeof(DockMode),
                                                                                               typeof(C1DockTabControl),
                                                                                               new PropertyMetadata(DockMode.Docked));

        public Dock Dock
        {
            get { return (Dock)DockPanel.GetDock(this); }
            set { DockPanel.SetDock(this, (System.Windows.Controls.Dock)value); }
        }
    }

    public class C1DockTabItem : TabItem
    {
        private C1TabItemShape _tabShape;

        // Kept only: the stand-in draws every tab with WPF's own TabItem look.
        public C1TabItemShape TabShape
        {
            get { return _tabShape; }
            set { _tabShape = value; }
        }
    }

    // A DockPanel whose last visible child, not its last child, fills the room that is left,
    // so that collapsed children give up their room to the others.
    public class DockGroupPanel : DockPanel
    {
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            UIElement fill = null;
            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility != Visibility.Collapsed)
                    fill = child;
            }

            Rect rest = new Rect(arrangeSize);
            foreach (UIElement child in InternalChildren)
            {
                System.Windows.Controls.Dock dock = GetDock(child);
                bool horizontal = dock == System.Windows.Controls.Dock.Left || dock == System.Windows.Controls.Dock.Right;
                double width = child == fill || !horizontal ? rest.Width : Math.Min(child.DesiredSize.Width, rest.Width);
                double height = child == fill || horizontal ? rest.Height : Math.Min(child.DesiredSize.Height, rest.Height);
                double x = dock == System.Windows.Controls.Dock.Right ? rest.Right - width : rest.X;
                double y = dock == System.Windows.Controls.Dock.Bottom ? rest.Bottom - height : rest.Y;
                child.Arrange(new Rect(x, y, width, height));

                if (horizontal)
                    rest = new Rect(dock == System.Windows.Controls.Dock.Left ? x + width : rest.X, rest.Y, rest.Width - width, rest.Height);
                else
                    rest = new Rect(rest.X, dock == System.Windows.Controls.Dock.Top ? y + height : rest.Y, rest.Width, rest.Height - height);
            }
            return arrangeSize;
        }
    }
}
