/*
 * User control that shows buy-now products bound through its DataContext and routes clicks on
 * them. A single click handler looks at the element that was actually clicked. For buttons, the
 * Tag string decides between opening the shop URL, raising the bubbling TryButtonClick routed
 * event with the product, or opening an info popup. Hyperlinks open the product's further-info
 * URL. A bool flag keeps the sub-product fold-out and fold-in storyboards from running twice in a
 * row. The static partner flag on BuyNowInterface picks which of two link controls stays visible
 * and which fallback website opens.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Diagnostics;

namespace BelsaTra.License.BuyNow
{
    public partial class BuyNowProductPanel : UserControl
    {
        public BuyNowProductPanel()
        {
            InitializeComponent();

            // Only one of the two links stays visible; Hidden still reserves its layout space,
            // unlike Collapsed.
            if(BuyNowInterface.isVelmeDexPartner)
            {
                tormeraLink.Visibility = Visibility.Hidden;
            }
            else
            {
                tormeraLink_VelmeDexPartner.Visibility = Visibility.Hidden;
            }
        }


        private void ProductPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // arrange controls based on how many actual products are available 
            BuyNowContent content = this.DataContext as BuyNowContent;
            // Heights are enlarged only when the bound content is a BuyNowContent reporting
            // sub-products; otherwise the XAML sizes stay as they are.
            if (content != null && content.HasSubProducts)
            {
                // resize the subproduct panel and the main panel to account for more space required for subproducts
                subProductItemsGrid.Height = 80;
                mainProductItems.Height = 244;
            }
        }

        #region Fold In/Out Subproducts Panel

        // we need state to show the down and up arrows at the right time
        private bool cheaperEditionsFoldedOut = false;

        /// <summary>
        /// Routed wrapper around TryButtonClickEvent, so handlers can be attached on this control
        /// or on any ancestor.
        /// </summary>
        public event RoutedEventHandler TryButtonClicked
        {
            add { AddHandler(TryButtonClickEvent, value); }
            remove { RemoveHandler(TryButtonClickEvent, value); }
        }

        /// <summary>
        /// Bubble strategy lets a parent element handle Try clicks from every product panel below
        /// it.
        /// </summary>
        public static readonly RoutedEvent TryButtonClickEvent = EventManager.RegisterRoutedEvent("BuyNowProductPanel_TryButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BuyNowProductPanel));


        private void OnFoldOutCheaperEditions(object sender, MouseButtonEventArgs e)
        {
            // Guard makes a repeated fold-out a no-op, so the storyboard is not restarted while
            // the panel is already out; fold-in mirrors this.
            if (!cheaperEditionsFoldedOut)
            {
                RunStoryboard("storyboardFoldOutSubProducts");
                cheaperEditionsFoldedOut = true;
            }
        }

        private void OnFoldInCheaperEditions(object sender, MouseButtonEventArgs e)
        {
            if (cheaperEditionsFoldedOut)
            {
                RunStoryboard("storyboardFoldInSubProducts");
                cheaperEditionsFoldedOut = false;
            }
        }

        private void RunStoryboard(string id)
        {
            Storyboard storyboard = FindResource(id) as Storyboard;
            // Compose blends into any running animation instead of replacing it, so reversing
            // mid-fold continues from the current values; FindResource throws if the key is
            // missing.
            storyboard.Begin(this, HandoffBehavior.Compose);
        }

        #endregion


        #region Product Item Click Handlers

        private void productItemButton_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the innermost element that raised the click, so a button inside a
            // product template is found even though this handler sits higher up.
            Button clickedButton = e.OriginalSource as Button;
            if (clickedButton != null)
            {
                BuyNowProduct product = clickedButton.CommandParameter as BuyNowProduct;

                // A Tag other than BUY, TRY or INFO, or no Tag at all, leaves the click without
                // effect.
                switch (clickedButton.Tag as string)
                {
                    case "BUY": buyButton_Click(product); break;
                    case "TRY": tryButton_Click(product); break;
                    case "INFO": infoButton_Click(clickedButton, product); break;
                }
            }
            else
            {
                Hyperlink furtherInfoLink = e.OriginalSource as Hyperlink;
                if (furtherInfoLink != null)
                {
                    BuyNowProduct product = furtherInfoLink.CommandParameter as BuyNowProduct;
                    // Any exception from launching the URL is swallowed, so a bad or missing link
                    // just does nothing.
                    try
                    {
                        Process.Start(product.FurtherInfoLinkUrl);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void buyButton_Click(BuyNowProduct product)
        {
            BrowserHelper.OpenUrl(product.ShopUrl);
        }

        private void tryButton_Click(BuyNowProduct product)
        {
            // The product is passed as the event's Source, which is how handlers up the tree learn
            // which product was chosen.
            RoutedEventArgs routedArgs = new RoutedEventArgs(TryButtonClickEvent, product);
            RaiseEvent(routedArgs);
        }

        private void infoButton_Click(Button clickedButton, BuyNowProduct product)
        {
            // A new popup is created on every click, anchored at the clicked button and bound to
            // the product.
            InfoPopup popUp = new InfoPopup();
            popUp.PlacementTarget = clickedButton;
            popUp.DataContext = product;
            popUp.IsOpen = true;
        }

        #endregion

        private void OpenFallbackWebsite_Click(object sender, RoutedEventArgs e)
        {
            if (BuyNowInterface.isVelmeDexPartner)
                BrowserHelper.OpenUrl("http://www.partner-shop.example/purchase-copy-xstream");
            else
                BrowserHelper.OpenUrl("http://vendor.example");
        }
    }
}
