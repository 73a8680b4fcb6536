using BelsaTra.License.BuyNow;

namespace BelsaTra.License.BuyNow
{
   /// <summary>
   /// Maps views and product ids to names. An unmapped value gives "&lt;undefined&gt;" or
   /// TormeraView.Undefined instead of throwing.
   /// </summary>
   class BuyNowConvert
   {
      public static string ToString(TormeraView view)
      {
         switch (view)
         {
            // The two main views return the enum name without a space, while all the others are
            // prefixed with "Tormera ".
            case TormeraView.TormeraOne: return "TormeraOne";
            case TormeraView.TormeraStandard: return "TormeraStandard";
            case TormeraView.Tunebite: return "Tormera Tunebite";
            case TormeraView.Radiotracker: return "Tormera Radiotracker";
            case TormeraView.Mediaraptor: return "Tormera Mediaraptor";
            case TormeraView.Light: return "Tormera Light";
            case TormeraView.Moviebox: return "Tormera Moviebox";
            default: return "<undefined>";
         }
      }

      /// <summary>
      /// TormeraStandard is never returned, since no product id maps to it.
      /// </summary>
      public static TormeraView ToTormeraView(TormeraProductId product)
      {
         switch (product)
         {
            case TormeraProductId.TormeraOne: return TormeraView.TormeraOne;
            case TormeraProductId.Tunebite: return TormeraView.Tunebite;
            case TormeraProductId.Radiotracker: return TormeraView.Radiotracker;
            case TormeraProductId.Mediaraptor: return TormeraView.Mediaraptor;
            case TormeraProductId.Light: return TormeraView.Light;
            case TormeraProductId.Moviebox: return TormeraView.Moviebox;
            default: return TormeraView.Undefined;
         }
      }
   }
}
