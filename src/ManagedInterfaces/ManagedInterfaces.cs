using System.Collections.Generic;
using System.Linq;

namespace ManagedInterfaces
{
    /// <summary>
    /// A feature module of the program, loaded per enabled tab. The kernel forwards licence
    /// changes to every registered component.
    /// </summary>
    public interface ITormeraComponent
    {
        void onLicenseChanged();
    }

    /// <summary>
    /// The tab buttons of the main window; one feature module stands behind each.
    /// </summary>
    public enum ETabButtonsSelection
    {
        ETABBUTTON_AUTORIPTIMERS,
        ETABBUTTON_WISHLIST,
        ETABBUTTON_PODCASTS,
        ETABBUTTON_RIP,
        ETABBUTTON_CAPTURE_VIDEO,
        ETABBUTTON_CAPTURE,
        ETABBUTTON_SEARCH,
        ETABBUTTON_MUSICTV,
        ETABBUTTON_DVDRIP
    }

    /// <summary>
    /// The main tabs the kernel shows, one per enabled tab button.
    /// </summary>
    public enum TabTypes
    {
        AutoRipTimers,
        Wishlist,
        Podcasts,
        Rip,
        CaptureVideo,
        Capture,
        Search,
        MusicTV,
        DVDRip
    }

    /// <summary>
    /// The enabled tab buttons, read from the "Tabs" setting: a comma-separated list of the
    /// ETabButtonsSelection names without the "ETABBUTTON_" prefix, in any case. Unknown names
    /// are skipped.
    /// </summary>
    public class TabButtonSelectionModel
    {
        private readonly HashSet<ETabButtonsSelection> enabledTabs = new HashSet<ETabButtonsSelection>();

        public TabButtonSelectionModel(string tabsSetting)
        {
            foreach (string name in (tabsSetting ?? string.Empty).Split(',').Select(n => n.Trim().ToUpperInvariant()))
            {
                ETabButtonsSelection tab;
                if (name.Length > 0 && System.Enum.TryParse("ETABBUTTON_" + name, out tab))
                    enabledTabs.Add(tab);
            }
        }

        public bool Contains(ETabButtonsSelection tab)
        {
            return enabledTabs.Contains(tab);
        }
    }

    /// <summary>
    /// Icon states of the tabs, handed to the tab wrappers.
    /// </summary>
    public interface ITabIconStates
    {
    }

    /// <summary>
    /// The native (MFC) view of a feature tab, hosted in the main window.
    /// </summary>
    public interface IUnmanagedTormeraTabWrapper
    {
    }

    /// <summary>
    /// The native (MFC) main view of the media organizer, hosted in the main window.
    /// </summary>
    public interface IUnmanagedMainViewWrapper
    {
    }

    /// <summary>
    /// Hands the main window the native tab wrappers of the feature modules.
    /// </summary>
    public interface IMfcTabsProvider
    {
        IUnmanagedTormeraTabWrapper getWishesTabWrapper();
        IUnmanagedTormeraTabWrapper getConvertTabWrapper(ITabIconStates tabIconState);
        IUnmanagedMainViewWrapper getMOWrapper();
        IUnmanagedMainViewWrapper getMPWrapper(ITabIconStates tabIconStateMOMusic, ITabIconStates tabIconStateMOMediaEntertein, ITabIconStates tabIconStateMOAll);
    }

    /// <summary>
    /// The counters of the post-processing queue, shown by the main window.
    /// </summary>
    public interface IPPQCountersStatus
    {
    }

    /// <summary>
    /// What the main window reports to the kernel: the buy button's caption, tooltip and clicks.
    /// </summary>
    public interface IWpfGuiEventsHandler
    {
        string BuyNowButtonCaption { get; }
        string BuyNowButtonTooltip { get; }
        void OnBuyNowButtonClicked();
    }
}

namespace AutoTag
{
    /// <summary>
    /// Called with the cover image file's bytes, or null when there is no cover for the id.
    /// </summary>
    public delegate void CoverResultDelegate(string amazonID, byte[] cover);

    public interface IAutoTagger
    {
        void GetCoverAsynchronously(string amazonID, CoverResultDelegate deleg);
    }
}
