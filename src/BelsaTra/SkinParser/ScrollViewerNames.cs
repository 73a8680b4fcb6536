using System;
using BelsaTra.Utils;

namespace BelsaTra.SkinParser {
   /// <summary>
   /// Builds resource keys for scroll viewer parts. Style names are fixed and resolved within each
   /// control's own resources. Image names carry the base name so that different controls do not
   /// collide.
   /// </summary>
   public class ScrollViewerNames {
      /// <summary>
      /// Directions related to scroll viewer images
      /// </summary>
      public enum eDirections {
         eUp,
         eDown,
         eLeft,
         eRight,
         eCenter
      };

      private string m_strBaseName;

      /// <param name="strBaseName">e.g. "results list"</param>
      public ScrollViewerNames(string strBaseName)
      {
         m_strBaseName = strBaseName;
         // A bad base name falls back to a fixed name so that image keys can still be built.
         if (ParsingUtils.IsBadString(m_strBaseName)) {
            m_strBaseName = "LX0";
         }

         // Spaces become underscores, so "results list" becomes "results_list".
         m_strBaseName = m_strBaseName.Replace(' ', '_');
      }

      /// <returns>
      /// name of style of page button
      /// </returns>
      public string GetPageButtonStyle()
      {
         return "_pg";
      }

      /// <returns>
      /// name of style of thumb
      /// </returns>
      public string GetThumbStyle(bool bVertical)
      {
         return "_" + (bVertical ? "v" : "h") + "thumb";
      }

      /// <returns>
      /// name of image of thumb
      /// </returns>
      public string GetThumbImage(bool bVertical, eDirections direction, eButtonStates state)
      {
         // eCenter omits the direction. For base "results_list", vertical and eUp, the key is
         // "results_listveUpthumb_" plus the state name.
         return m_strBaseName + (bVertical ? "v" : "h") + (direction != eDirections.eCenter ? direction.ToString() : "") + "thumb_" + state.ToString();
      }

      public string GetScrollButtonStyle(eDirections direction)
      {
         return "_stysbt" + direction.ToString();
      }

      public string GetScrollButtonImage(eDirections direction, eButtonStates state)
      {
         return m_strBaseName + GetScrollButtonStyle(direction) + "_" + state.ToString();
      }

      /// <returns>
      /// name of style of scroll bar (track)
      /// </returns>
      public string GetScrollBarStyle(bool? bVertical = null)
      {
         // Null gives the shared name. Otherwise V or H is inserted, as in "_VScrollBar".
         if (bVertical == null) return "_ScrollBar";
         return "_" + (bVertical.Value ? "V" : "H") + "ScrollBar";
      }

      /// <returns>
      /// name of image of scroll bar (track) background
      /// </returns>
      public string GetScrollBarBackgroundImage(bool bVertical)
      {
         // For base "results_list", vertical gives "results_list_BG_VScrollBar".
         return m_strBaseName + "_BG" + GetScrollBarStyle(bVertical);
      }

      public string GetScrollViewerTemplate()
      {
         return "_ScrollViewer";
      }


      public string GetCornerImage()
      {
         return m_strBaseName + "_corner";
      }

   }
}
