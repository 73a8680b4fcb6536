/*
 * Starts real ManagedKernel objects and tests the enabled tabs, the single-instance check, the
 * licence check through the wrapper, cover lookup, how licence changes reach the components, and
 * disposal. StartedKernel builds each kernel, and most tests dispose it with using. The class
 * shares a collection with BuyNowTests because starting the kernel writes the same static
 * settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using AudialsKernel;
using BelsaTra.DataBase;
using BelsaTra.License;
using BelsaTra.License.BuyNow;
using ManagedInterfaces;
using SearchMusic;
using Xunit;

namespace VelraTix.Tests
{
    /// <summary>
    /// The kernel sets BuyNowInterface's static settings, so these run apart from BuyNowTests.
    /// </summary>
    [Collection("BuyNowInterface statics")]
    public class KernelTests
    {
        /// <summary>
        /// Counts how often the kernel calls onLicenseChanged on it.
        /// </summary>
        private class CountingComponent : ITormeraComponent
        {
            public int LicenseChanges;
            public void onLicenseChanged() { LicenseChanges++; }
        }

        /// <summary>
        /// The kernel must be initialized before any of its other calls. The caller owns the result
        /// and must dispose it.
        /// </summary>
        private static ManagedKernel StartedKernel()
        {
            var kernel = new ManagedKernel();
            kernel.InitializeTormeraKernel();
            return kernel;
        }

        [Fact]
        public void EnabledTabsComeFromTheShippedSettingsFile()
        {
            using (ManagedKernel kernel = StartedKernel())
            {
                TabButtonSelectionModel model = kernel.GetTabSelectionModel();
                // The shipped settings file enables every tab value, and the kernel reports 9 tab
                // types as visible.
                foreach (ETabButtonsSelection tab in Enum.GetValues(typeof(ETabButtonsSelection)))
                    Assert.True(model.Contains(tab));
                Assert.Equal(9, kernel.GetVisibleTabTypes().Count);
            }

            // Entries are split at commas, trimmed and matched without regard to case. Unknown
            // names and empty entries are ignored, and null gives an empty model.
            var partial = new TabButtonSelectionModel(" wishlist, Capture_Video ,NOSUCHTAB,");
            Assert.True(partial.Contains(ETabButtonsSelection.ETABBUTTON_WISHLIST));
            Assert.True(partial.Contains(ETabButtonsSelection.ETABBUTTON_CAPTURE_VIDEO));
            Assert.False(partial.Contains(ETabButtonsSelection.ETABBUTTON_CAPTURE));
            Assert.False(new TabButtonSelectionModel(null).Contains(ETabButtonsSelection.ETABBUTTON_RIP));
        }

        [Fact]
        public void OnlyOneInstanceStartsUntilItExits()
        {
            // The first kernel is not disposed inside a using, so it holds the instance while the
            // second one checks. Only ExitTormeraKernel, which returns 0 here, lets a third one
            // start.
            ManagedKernel first = StartedKernel();
            Assert.True(first.VerifyIfAppShouldStart());
            using (ManagedKernel second = StartedKernel())
                Assert.False(second.VerifyIfAppShouldStart());

            Assert.Equal(0, first.ExitTormeraKernel());
            using (ManagedKernel third = StartedKernel())
                Assert.True(third.VerifyIfAppShouldStart());
        }

        [Fact]
        public void LicenceChecksAreRefusedThroughTheWrapper()
        {
            using (ManagedKernel kernel = StartedKernel())
            {
                // OnCheckLicense is private and static. The key goes through the kernel's wrapper
                // and comes back as InvalidLicense, and the button caption stays "Buy now".
                MethodInfo onCheckLicense = typeof(BuyNowInterface).GetMethod("OnCheckLicense", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal(LicenseError.InvalidLicense, onCheckLicense.Invoke(null, new object[] { "AAAA-BBBB-CCCC-DDDD" }));
                Assert.Equal("Buy now", kernel.GetGuiEventsHandler().BuyNowButtonCaption);
            }
        }

        [Fact]
        public void CoversComeFromTheCoversFolderAndUnknownIdsGetNothing()
        {
            using (var covers = new TestDir())
            using (ManagedKernel kernel = StartedKernel())
            {
                // A cover is found as a file named after the id plus ".jpg" in the covers folder.
                covers.File("B000123.jpg", "JPEG");
                NativeKernel.CoversFolder = covers.Path;
                var results = new Dictionary<string, byte[]>();
                // There is one signal for each request. Callbacks can come on other threads, so
                // writes to the dictionary are locked.
                var done = new CountdownEvent(3);
                AutoTag.CoverResultDelegate callback = (id, cover) => { lock (results) results[id] = cover; done.Signal(); };

                kernel.GetCoverAsynchronously("B000123", callback);
                kernel.GetCoverAsynchronously("B999999", callback);
                // Neither an unknown id nor "*" matches a file, and both are answered with null
                // rather than no answer.
                kernel.GetCoverAsynchronously("*", callback);

                // Gives up after 5 seconds. False means at least one callback never came.
                Assert.True(done.Wait(5000));
                Assert.Equal("JPEG", System.Text.Encoding.ASCII.GetString(results["B000123"]));
                Assert.Null(results["B999999"]);
                Assert.Null(results["*"]);
            }
        }

        [Fact]
        public void LicenceChangesReachEveryRegisteredComponentOnce()
        {
            using (ManagedKernel kernel = StartedKernel())
            {
                var wishlist = new CountingComponent();
                var capture = new CountingComponent();
                // capture is registered under two tabs but must be told of a change only once, so
                // the kernel notifies each distinct component a single time.
                var dlls = new Dictionary<ETabButtonsSelection, ITormeraComponent>
                {
                    { ETabButtonsSelection.ETABBUTTON_WISHLIST, wishlist },
                    { ETabButtonsSelection.ETABBUTTON_CAPTURE, capture },
                    { ETabButtonsSelection.ETABBUTTON_CAPTURE_VIDEO, capture }
                };
                Assert.True(kernel.InitializeTormeraComponentDlls(dlls));
                Assert.True(kernel.InitBusinessLogicInDlls());

                kernel.onLicenseChanged();
                Assert.Equal(1, wishlist.LicenseChanges);
                Assert.Equal(1, capture.LicenseChanges);

                // After the components are destroyed, a licence change reaches none of them.
                kernel.DestroyAllComponentDlls();
                kernel.onLicenseChanged();
                Assert.Equal(1, wishlist.LicenseChanges);
            }
        }

        /// <summary>
        /// unsafe because the kernel's native objects come back as pointers, which are compared
        /// with null.
        /// </summary>
        [Fact]
        public unsafe void DisposeReleasesTheNativeObjectsAndUnhooksTheWrapper()
        {
            ManagedKernel kernel = StartedKernel();
            Assert.True(kernel.GetUnmanagedKernel() != null && kernel.GetAudialsManager() != null);
            // Dispose sets both pointers to null, so the second call finds nothing to release and
            // returns without error.
            kernel.Dispose();
            Assert.True(kernel.GetUnmanagedKernel() == null && kernel.GetAudialsManager() == null);
            kernel.Dispose();

            // Dispose also clears BuyNowInterface's private CheckLicense hook, so licence checks
            // no longer go through this kernel.
            FieldInfo checkLicense = typeof(BuyNowInterface).GetField("CheckLicense", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Null(checkLicense.GetValue(null));

            // Without a native object there is nothing to free, however often they are disposed.
            var facade = new LcdbDbFacade();
            facade.Dispose();
            facade.Dispose();
            var normalizer = new TrackNameNormalizer();
            normalizer.Dispose();
            normalizer.Dispose();
        }
    }
}
