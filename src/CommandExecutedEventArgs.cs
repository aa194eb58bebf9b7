/*
 * Carries the tab control whose maximize button was clicked, and its new maximized state, to the
 * maximize command's Execute call.
 */
using C1.WPF.Docking;

namespace C1DockControl_WPF
{
    public class CommandExecutedEventArgs
    {
        private C1DockTabControl _sender;

        private bool _isMaximized;

        public C1DockTabControl Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>
        /// True after an odd number of maximize clicks on that control.
        /// </summary>
        public bool IsMaximized
        {
            get { return _isMaximized; }
            set { _isMaximized = value; }
        }

        public CommandExecutedEventArgs(C1DockTabControl sender, bool isMaximized)
        {
            Sender = sender;
            IsMaximized = isMaximized;
        }
    }
}
