/*
 * Groups the WPF font family, size, weight and style that together describe one text font.
 */
using System.Windows;
using System.Windows.Media;

namespace BelsaTra.Types
{
  public struct struFontDetails
  {
    public FontFamily ffamily;  
    public double fsize;  
    public FontWeight fweight;  
    public FontStyle fstyle;  
  }   
}
