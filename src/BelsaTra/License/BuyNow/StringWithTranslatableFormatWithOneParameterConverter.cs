using System;
using System.Windows.Data;

using BuyNow.Properties;

namespace BelsaTra.License.BuyNow
{
   /// <summary>
   /// The use case that this converter has to cover is the following: when the text in a resource is
   /// supposed to be different depending on whether a two-letter language abbreviation is supported
   /// in the current product, we can't use .net's binding mechanism and '{StaticResource Resources.IDofTheText}',
   /// because this works when the two-letter abbreviation is supported but *throws* an exception when it
   /// is not. Therefore the main resource dictionary holds a empty value for those ids which we use
   /// in the sitch these properties cant be accessed.
   /// The result is a white space where one could expect normally some text.
   /// To fix that, this converter can be used. He uses the string ID as the value of the binding and
   /// defines additional text information via the parameter property. 
   /// examples:
   /// 
   /// <TextBlock>
	///     <TextBlock.Text>
	///		   <Binding ConverterParameter="TRY_BUTTON_CAPTION" Converter="{StaticResource TranslatableFormatWithOneParameterConverter}" Path="UnsupportedLanguageSearchResultMessageCaption" UpdateSourceTrigger="PropertyChanged" Mode="OneWay"/>
	///     </TextBlock.Text>
   /// </TextBlock>
   /// 
   /// Using this converter it is enough to store the text using the resource ID without any formatting.
   /// Formatting is done the way to match the original design.
   /// </summary>
   internal class StringWithTranslatableFormatWithOneParameterConverter : IValueConverter
   {
      #region IValueConverter Members

      /// <summary>
      /// Only the exact parameter "TRY_BUTTON_CAPTION" formats the value into the try-button
      /// caption. Any other parameter, including null, passes the value through as text, and a null
      /// value becomes an empty string.
      /// </summary>
      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         // result string
         string resultString = String.Empty;

         // cache the current string value
         string currentStringValue = String.Empty;
         if (value != null)
         {
            currentStringValue = value.ToString();
         }

         // Get the format parameters of the conversion
         string parameters = parameter as string;

         // Currently we only support one additional format parameter: TRY_BUTTON_CAPTION
         if (!String.IsNullOrEmpty(parameters) && (parameters == "TRY_BUTTON_CAPTION"))
         {
            // The raw value is formatted here, not currentStringValue, so a null value becomes an
            // empty placeholder through String.Format.
            resultString = String.Format(Resources.BuyNowDlg_Button_Try_Caption, value);
         }
         else
         {
            resultString = currentStringValue;
         }
         return resultString;
      }

      /// <summary>
      /// One-way only. A TwoWay binding that writes back would throw.
      /// </summary>
      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         throw new NotSupportedException("StringWithTranslatableFormatWithOneParameterConverter ConvertBack not supported!");
      }

      #endregion
   }
}
