using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using AudialsKernel;
using BelsaTra.Utils;
using GlobalPlayer;
using ManagedInterfaces;

namespace AudialsGUI
{
    /// <summary>
    /// Interaction logic for MainWnd.xaml: the main window. It lays out the kernel's views, keeps
    /// the data models and business logic of the modules, shows one tab button per enabled tab
    /// and holds the native tab wrappers of the modules.
    /// </summary>
    public partial class MainWnd : Window
    {
        /// <summary>
        /// A UI thread that doesn't answer the ping for this long ends the program.
        /// </summary>
        private const int UiThreadPingTimeoutSeconds = 60;

        private readonly IWpfGuiEventsHandler guiEventsHandler;
        private readonly IManagedAudialsKernel tormeraInterfaces;
        private readonly List<object> dataModels = new List<object>();
        private readonly List<object> businessLogics = new List<object>();
        private readonly Dictionary<string, object> tabWrappers = new Dictionary<string, object>();
        private ISharedControlsFactory sharedControlsFactory;
        private ThreadPingMonitor threadMonitor;

        internal MainWnd(IWpfGuiEventsHandler guiEventsHandler, IManagedAudialsKernel tormeraInterfaces)
        {
            InitializeComponent();
            this.guiEventsHandler = guiEventsHandler;
            this.tormeraInterfaces = tormeraInterfaces;
            buyNowButton.Content = guiEventsHandler.BuyNowButtonCaption;
            buyNowButton.ToolTip = guiEventsHandler.BuyNowButtonTooltip;
        }

        /// <summary>
        /// The children in this order: tab buttons, main tab, post-processing view, status tab and
        /// the media organizer view, which may be null.
        /// </summary>
        public void AddChildren(MainTabDlg tabButtons, MainTabDlg mainTab, object ppqDlgWrapper, MainTabDlg statusTab, MODlgWrapper moDlgWrapper)
        {
            tabButtonsHost.Content = tabButtons;
            mainTabHost.Content = mainTab;
            ppqHost.Content = ppqDlgWrapper;
            statusTabHost.Content = statusTab;
            moHost.Content = moDlgWrapper;
        }

        public void AddDataModel(object dataModel)
        {
            dataModels.Add(dataModel);
        }

        public void AddBusinessLogic(object businessLogic)
        {
            businessLogics.Add(businessLogic);
        }

        public void showUpdateButton(bool show)
        {
            updateButton.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// One tab button per enabled tab, and the native views of the modules from the provider.
        /// </summary>
        public void InitializeTabs(TabButtonSelectionModel selectionModel, ITabIconStates tabIconStates, IMfcTabsProvider mfcTabsProvider, ISharedControlsFactory sharedControlsFactory)
        {
            this.sharedControlsFactory = sharedControlsFactory;
            tabButtonsList.ItemsSource = Enum.GetValues(typeof(ETabButtonsSelection)).Cast<ETabButtonsSelection>()
                .Where(selectionModel.Contains).Select(tab => tab.ToString().Replace("ETABBUTTON_", "")).ToList();
            tabButtonsList.SelectedIndex = 0;

            tabWrappers["wishes"] = mfcTabsProvider.getWishesTabWrapper();
            tabWrappers["convert"] = mfcTabsProvider.getConvertTabWrapper(tabIconStates);
            tabWrappers["mo"] = mfcTabsProvider.getMOWrapper();
            tabWrappers["mp"] = mfcTabsProvider.getMPWrapper(tabIconStates, tabIconStates, tabIconStates);
        }

        /// <summary>
        /// Watches the UI thread: each ping request is answered through the dispatcher, so a
        /// blocked UI thread misses it.
        /// </summary>
        public void SetupThreadMonitor()
        {
            threadMonitor = new ThreadPingMonitor("MainWnd UI thread", UiThreadPingTimeoutSeconds);
            threadMonitor.PingRequested += () => Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(threadMonitor.Ping));
            threadMonitor.Start();
        }

        /// <summary>
        /// Runs after the kernel's Closing handler; a closing the kernel deferred stops nothing.
        /// </summary>
        public void MainWnd_Closing(object sender, CancelEventArgs e)
        {
            if (e.Cancel || threadMonitor == null)
                return;
            threadMonitor.Stop();
            threadMonitor = null;
        }

        /// <summary>
        /// With the bottom views unfolded the window grows, if needed, to show them below the main
        /// tab; folded, it keeps its height.
        /// </summary>
        public void AdjustMainWndHeightBasedOnBottomFolding(bool bottomUnfolded)
        {
            if (!bottomUnfolded)
                return;
            double needed = MinHeight + statusTabHost.ActualHeight + ppqHost.ActualHeight;
            if (Height < needed)
                Height = needed;
        }

        private void buyNowButton_Click(object sender, RoutedEventArgs e)
        {
            guiEventsHandler.OnBuyNowButtonClicked();
        }
    }
}
