using System.Windows.Controls;
using ManagedInterfaces;

namespace AudialsGUI
{
    /// <summary>
    /// The media organizer's view: the full view, or with isMediaPortal the media portal view,
    /// which shows the icon states of its music, entertainment and all-media tabs.
    /// </summary>
    public class MODlgWrapper : ContentControl, IUnmanagedMainViewWrapper
    {
        /// <summary>
        /// Set once the main window is linked to the modules; selects tabs in it.
        /// </summary>
        public static MainTabSelector theTabSelector;

        private readonly bool isMediaPortal;
        private readonly ITabIconStates[] tabIconStates;

        public MODlgWrapper()
            : this(false, null, null, null)
        {
        }

        public MODlgWrapper(bool isMediaPortal, ITabIconStates tabIconStateMOMusic, ITabIconStates tabIconStateMOMediaEntertein, ITabIconStates tabIconStateMOAll)
        {
            this.isMediaPortal = isMediaPortal;
            this.tabIconStates = new[] { tabIconStateMOMusic, tabIconStateMOMediaEntertein, tabIconStateMOAll };
        }
    }

    /// <summary>
    /// Selects tabs in the main window for the media organizer.
    /// </summary>
    public class MainTabSelector
    {
        private readonly MainWnd mainWnd;

        public MainTabSelector(MainWnd mainWnd)
        {
            this.mainWnd = mainWnd;
        }
    }
}
