using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BelsaTra.Utils;

namespace BelsaTra.GarmeRix
{
	/// <summary>
	/// List box that carries the skin's bitmaps: listOfSdfBitmaps names the skin keys per index,
	/// and the skin fills ListOfBitmaps and IconImageList from them.
	/// </summary>
	public class RSListControl : ListBox
	{
		public Dictionary<int, string> listOfSdfBitmaps = new Dictionary<int, string>();

		public Dictionary<int, BitmapSource> ListOfBitmaps { get; set; }

		public ImageList IconImageList { get; set; }
	}
}
