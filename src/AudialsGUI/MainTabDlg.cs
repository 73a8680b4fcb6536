using System.Windows.Controls;

namespace AudialsGUI
{
    /// <summary>
    /// Hosts one of the native kernel's tab views in the main window. The tab source is null when
    /// there is no native kernel.
    /// </summary>
    public unsafe class MainTabDlg : ContentControl
    {
        public enum EType
        {
            eTabButtons,
            eMainTab,
            eStatusTab
        }

        private readonly IAudialsTabs* tabs;
        private readonly EType type;

        internal MainTabDlg(IAudialsTabs* tabs, EType type)
        {
            this.tabs = tabs;
            this.type = type;
        }
    }
}
