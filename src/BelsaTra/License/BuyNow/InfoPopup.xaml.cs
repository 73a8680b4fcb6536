using System.Windows;

namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Interaction logic for InfoPopup.xaml
    /// </summary>
    public partial class InfoPopup
    {
        #region Constructors

        /// <summary>
        /// Only loads the XAML. The popup's text block is filled in by whoever shows the popup.
        /// </summary>
        public InfoPopup()
        {
            InitializeComponent();
        }

        #endregion
    }
}
