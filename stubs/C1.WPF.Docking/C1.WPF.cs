// Stand-in for ComponentOne's C1.WPF library (shipped with C1.WPF.Docking.4.5.2): only the values this program uses.
namespace C1.WPF
{
    // Same order as System.Windows.Controls.Dock, which C1DockTabControl.Dock is mapped to.
    public enum Dock
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public enum C1TabItemShape
    {
        Sloped
    }
}
