// Stand-ins for the program's feature modules (auto-rip, wishlist, podcasts, conversion, search,
// music television, DVD rip, global player, post-processing, media organizer, plug-ins, encoding
// profiles). Each is a whole module of its own that outgrows its callers, so each is a plain
// component that lets the start run: it joins the kernel's component list, does nothing on a
// licence change, and hands itself out as its data model, business logic and tab wrapper.
using ManagedInterfaces;

namespace AutoRip
{
    public class AutoRipTormeraComponent : ITormeraComponent
    {
        private static AutoRipTormeraComponent theComponent;
        public static AutoRipTormeraComponent Instance() { return theComponent ?? (theComponent = new AutoRipTormeraComponent()); }
        public void onLicenseChanged() { }
        public object GetRecTimersDataModel() { return this; }
        public object GetBussinessLogic() { return this; }
    }
}

namespace Wishlist
{
    public class WishlistTormeraComponent : ITormeraComponent, IUnmanagedTormeraTabWrapper
    {
        private static WishlistTormeraComponent theComponent;
        public static WishlistTormeraComponent Instance() { return theComponent ?? (theComponent = new WishlistTormeraComponent()); }
        public void onLicenseChanged() { }
        public void AddListenerForWishlistChanges(SearchMusic.ISearchMusicDataModel dataModel) { }
        public object getArtistBrowserDataModel() { return this; }
        public object getWishesTabBusinessLogic() { return this; }
        public IUnmanagedTormeraTabWrapper getTormeraTabWrapper() { return this; }
    }
}

namespace Podcasts
{
    public class PodcastTormeraComponent : ITormeraComponent
    {
        private static PodcastTormeraComponent theComponent;
        public static PodcastTormeraComponent Instance() { return theComponent ?? (theComponent = new PodcastTormeraComponent()); }
        public void onLicenseChanged() { }
        public object getDataModel() { return this; }
    }
}

namespace ConvertFiles
{
    public class ConvertFilesTormeraComponent : ITormeraComponent, IUnmanagedTormeraTabWrapper
    {
        private static ConvertFilesTormeraComponent theComponent;
        public static ConvertFilesTormeraComponent Instance() { return theComponent ?? (theComponent = new ConvertFilesTormeraComponent()); }
        public void onLicenseChanged() { }
        public IUnmanagedTormeraTabWrapper getTormeraTabWrapper(ITabIconStates tabIconState) { return this; }
    }
}

namespace SearchMusic
{
    public interface ISearchMusicDataModel { }

    public class SearchMusicTormeraComponent : ITormeraComponent, ISearchMusicDataModel
    {
        private static SearchMusicTormeraComponent theComponent;
        public static SearchMusicTormeraComponent Instance() { return theComponent ?? (theComponent = new SearchMusicTormeraComponent()); }
        public void onLicenseChanged() { }
        public ISearchMusicDataModel getDataModel() { return this; }
    }
}

namespace MusicTelevision
{
    public class MusicTelevisionTormeraComponent : ITormeraComponent
    {
        public void onLicenseChanged() { }
        public object getBusinessLogic() { return this; }
    }
}

namespace DVDRip
{
    public class DVDRipTormeraComponent : ITormeraComponent
    {
        public void onLicenseChanged() { }
        public object getDataModel() { return this; }
        public object getBusinessLogic() { return this; }
    }
}

namespace GlobalPlayer
{
    public interface ISharedControlsFactory { }

    /// <summary>
    /// The playback controls that the native player core keeps up to date.
    /// </summary>
    public class SharedControls
    {
        public bool ActiveControl { get; set; }
        public int Volume { get; set; }
        public bool StopEnabled { get; set; }
        public bool PauseEnabled { get; set; }
        public bool Muted { get; set; }
        public int PositionPercent { get; private set; }
        public void SetPositionPercent(int percent) { PositionPercent = percent; }
    }

    /// <summary>
    /// A play list that the native player walks through its wrapper.
    /// </summary>
    public interface IPlayList
    {
        int GetItemCount();
        int GetCurrentSelectedItem();
        void SetCurrentItem(int item);
        bool PlayItem(int item);
        bool PrevTrack(bool shuffle, ref int prevItem);
        bool NextTrack(bool shuffle, ref int nextItem);
        bool CanPlayItem(int item);
        bool CanPauseItem(int item);
        int GetCurrentPlayingItem();
    }

    internal struct CWrapperPlaylist { }

    public class GlobalPlayerComponent : ITormeraComponent, ISharedControlsFactory
    {
        public void onLicenseChanged() { }
        public ISharedControlsFactory getSharedControlsFactory() { return this; }
    }
}

namespace PostProcessing
{
    public class PostProcessingComponent : ITormeraComponent, IPPQCountersStatus
    {
        public void onLicenseChanged() { }
        public object getPPQDlgWrapper() { return this; }
        public IPPQCountersStatus getCountersDataModel() { return this; }
    }
}

namespace MOPComponent
{
    public class MOPAudialsComponent : ITormeraComponent
    {
        public void onLicenseChanged() { }
    }
}

namespace PluginsManager
{
    public class PluginsManagerComponent : ITormeraComponent
    {
        public void onLicenseChanged() { }
        public object getImpedimentQueueDataModel() { return this; }
    }
}

namespace EncodingProfiles
{
    public class EncodingProfilesComponent : ITormeraComponent
    {
        public void onLicenseChanged() { }
        public object getDataModel() { return this; }
    }
}
