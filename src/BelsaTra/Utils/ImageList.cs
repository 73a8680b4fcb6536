/*
 * Treats one bitmap as a strip of equal-size icons, laid side by side or stacked, and crops icon n
 * out of it on demand. Each constructor sets the transparency option before calling Init, because
 * Init reads that option to build a recolored copy through ImageUtils. GetIcon then crops from
 * that copy or from the original.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelsaTra.Utils
{
  public class ImageList
  {
    private BitmapImage m_biSourceImage;
    private BitmapSource m_bsSourceImage;

	private int m_nIconWidth;
    private int m_nIconHeight;
    private bool m_bHorizontal;
	private Color m_colorTransparent;
	private bool m_bHasTransparentColor;

    public ImageList(BitmapImage bi, int iconSize)
    {
	  m_bHasTransparentColor = false;
      Init(bi,iconSize);
    }

    public ImageList(BitmapImage bi, int  width, int height)
    {
	  m_bHasTransparentColor = false;
      Init(bi,width,height);
    }

    public ImageList(BitmapImage bi, int iconSize, Color colorTransparent)
    {
	  m_colorTransparent = colorTransparent;
	  m_bHasTransparentColor = true;
      Init(bi,iconSize);
    }

    public ImageList(BitmapImage bi, int  width, int height, Color colorTransparent)
    {
	  m_colorTransparent = colorTransparent;
	  m_bHasTransparentColor = true;
	  Init(bi,width,height);
    }

    /// <summary>
    /// Picks the strip direction from a single size. For a 64x16 image with iconSize 16, the width
    /// exceeds 16, so icons are 16 wide, take the full height and run horizontally. For a 16x64
    /// image, the width does not exceed 16, so icons are 16 high, take the full width and are
    /// stacked.
    /// </summary>
    private void Init(BitmapImage bi, int iconSize) {
      if(bi == null)
      {
        m_nIconWidth = m_nIconHeight = 0;
        return;
      }
      if (bi.PixelWidth > iconSize)
      {
        Init(bi,iconSize,0);
        return;
      }
      Init(bi,0,iconSize);
    }

    /// <summary>
    /// A width or height of 0 means the icon takes the full image dimension.
    /// </summary>
    private void Init(BitmapImage bi, int width, int height) {
      m_nIconWidth  = width  > 0 ? width  : bi == null ? 0 : bi.PixelWidth;
      m_nIconHeight = height > 0 ? height : bi == null ? 0 : bi.PixelHeight;
      // The strip counts as horizontal when an icon is as tall as the image; a null image defaults
      // to horizontal.
      m_bHorizontal = (bi == null ? true : (m_nIconHeight == bi.PixelHeight));
	  if (m_bHasTransparentColor)
		  m_bsSourceImage = ImageUtils.GetImageWithTransparentBackground(bi,m_colorTransparent);
      m_biSourceImage = bi;
    }

    public int IconWidth()
    {
      return m_nIconWidth;
    }

    public int IconHeight()
    {
      return m_nIconHeight;
    }

    /// <summary>
    /// Counts only whole icons and ignores leftover pixels. For example, a 70-pixel-wide horizontal
    /// strip with 16-pixel icons gives 70 % 16 = 6 and (70 - 6) / 16 = 4.
    /// </summary>
    public int IconCount()
    {
      if (m_biSourceImage == null || m_nIconHeight == 0 || m_nIconWidth == 0)
        return 0;
      int nEnd;
	    if(m_bHorizontal)
	    {
	      nEnd = m_biSourceImage.PixelWidth % m_nIconWidth;
		  return (m_biSourceImage.PixelWidth - nEnd) / m_nIconWidth;
	    }
      nEnd = m_biSourceImage.PixelHeight % m_nIconHeight;
      return (m_biSourceImage.PixelHeight - nEnd) / m_nIconHeight;
    }

    public CroppedBitmap GetIcon(int counter)
    {
      int nCount = IconCount();
      if(nCount == 0 || counter < 0 || counter > nCount)
        return null;
      if (m_bHorizontal)
	  {
		  // The recolored copy exists only when a transparent color was given, so the flag chooses
		  // which source to crop.
		  if (m_bHasTransparentColor)
			  return ImageUtils.GetPartOfImage(m_bsSourceImage,counter * m_nIconWidth,0,m_nIconWidth,m_nIconHeight);
	    return ImageUtils.GetPartOfImage(m_biSourceImage,counter * m_nIconWidth,0,m_nIconWidth,m_nIconHeight);
	  }
	  if (m_bHasTransparentColor)
		  return ImageUtils.GetPartOfImage(m_bsSourceImage,0,counter * m_nIconHeight,m_nIconWidth,m_nIconHeight);
      return ImageUtils.GetPartOfImage(m_biSourceImage,0,counter * m_nIconHeight,m_nIconWidth,m_nIconHeight);
    }
  }
}
