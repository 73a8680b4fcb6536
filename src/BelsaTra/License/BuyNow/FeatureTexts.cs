/*
 * Builds the restriction messages shown for a licensed feature at a given registration level, with
 * placeholders for the product and feature names filled in at lookup. Init fills static tables of
 * rows, each a feature name followed by one text per level 0 to 3. Init must run before any
 * instance is created, since the constructor reads those tables. Each instance merges the common
 * table and then the table for its view into a dictionary keyed like "AppExit_L2".
 * GetFeatureRestrictionText looks up that key, falls back to RestrInfoDefault, and substitutes
 * "<product>" and "<feature>", using GetFeatureName for the latter.
 */
using System;
using System.Collections.Generic;
using BuyNow.Properties;

namespace BelsaTra.License.BuyNow
{
   class FeatureTexts
   {
      /// <summary>
      /// Reads each Resources value once and stores the string, so instances created later get the
      /// texts as they were at this call, while instances already built keep the ones they copied.
      /// Calling it again rebuilds all six tables.
      /// </summary>
      public static void Init()
      {
         // Column 0 is the enum name and columns 1 to 4 are the texts for levels 0 to 3. A null
         // cell means this table has no text for that level, so the lookup falls back to
         // RestrInfoDefault unless a view table supplies one. Every row needs all five cells,
         // because ImportFeatureRestrictionMatrix reads up to p[4].
         CommonFeatureRestrictionTextIDs = new string[][] 
         { 
            new string[]{ eTormeraFeatures.AppStart.ToString(),                  Resources.RestrInfoWelcome,               Resources.RestrInfoSpecialOffer,   Resources.RestrInfoSpecialOffer,   null },
            new string[]{ eTormeraFeatures.AppExit.ToString(),                   Resources.RestrInfoExit,                  Resources.RestrInfoExit,           Resources.RestrInfoExit,           null },
            new string[]{ eTormeraFeatures.BuyButton.ToString(),                 Resources.RestrInfoBuy,                   Resources.RestrInfoBuyStandard,    Resources.RestrInfoBuySubP,        null },
            new string[]{ eTormeraFeatures.RadioRipMoreThanSevenStations.ToString(), null,                                 Resources.RestrInfoOnly7,          null,                              null },
            new string[]{ eTormeraFeatures.WebScreenCapture.ToString(),          Resources.RestrInfo10min,                 null,                              null,                              null },
            new string[]{ eTormeraFeatures.WebScreenCaptureLight.ToString(),     null,                                     Resources.RestrInfo30min,          null,                              null },
            new string[]{ eTormeraFeatures.WebCatchVideoSites.ToString(),        null,                                     Resources.RestrInfo500M,           null,                              null },
            new string[]{ eTormeraFeatures.WebCaptureVideo.ToString(),           null,                                     Resources.RestrInfo30min,          null,                              null },
            new string[]{ eTormeraFeatures.ConvertAudioUnprotectedLicenseFree.ToString(),  Resources.RestrInfo2min,        Resources.RestrInfoFileType,       null,                              null },
            new string[]{ eTormeraFeatures.ConvertAudioProtected.ToString(),               Resources.RestrInfo2min,        Resources.RestrInfoFileType,       null,                              null },
            new string[]{ eTormeraFeatures.ConvertAudioUnprotectedLicensed.ToString(),     Resources.RestrInfo2min,        Resources.RestrInfoFileType,       null,                              null },
            new string[]{ eTormeraFeatures.ConvertVideoUnprotectedLicenseFree.ToString(),  Resources.RestrInfo10min,                        null,                            Resources.RestrInfo10min, null },
            new string[]{ eTormeraFeatures.ConvertVideoUnprotectedLicensed.ToString(),     Resources.RestrInfo10min,       Resources.RestrInfoFileType,      Resources.RestrInfo10min, null },
            new string[]{ eTormeraFeatures.ConvertVideoProtected.ToString(),               Resources.RestrInfo10min,       Resources.RestrInfoFileType,      Resources.RestrInfo10min, null },
            new string[]{ eTormeraFeatures.ConvertFindDRM.ToString(),                    null,                           Resources.RestrInfoDefault,       null,                     null },
            new string[]{ eTormeraFeatures.ConvertVCDWriter.ToString(),                  Resources.RestrInfo2min,        null,                             null,                     null },
            new string[]{ eTormeraFeatures.ConvertAllowBigVideoFiles.ToString(),         Resources.RestrInfoAOExpired,   null,                             null,                     null },
            new string[]{ eTormeraFeatures.ConvertDVDRipping.ToString(),                 Resources.RestrInfo10min,       null,                             null,                     null },
            new string[]{ eTormeraFeatures.CodecSelectLicensedMPEG4Audio.ToString(),     Resources.RestrInfoCodec,       Resources.RestrInfoCodec,         Resources.RestrInfoCodec, Resources.RestrInfoCodec },
            new string[]{ eTormeraFeatures.CodecUseLicensedMPEG4AudioDecoder.ToString(), Resources.RestrInfoCodec,       Resources.RestrInfoCodec,         Resources.RestrInfoCodec, Resources.RestrInfoCodec },
            new string[]{ eTormeraFeatures.CodecUseLicensedMPEG4AudioEncoder.ToString(), Resources.RestrInfoCodec,       Resources.RestrInfoCodec,         Resources.RestrInfoCodec, Resources.RestrInfoCodec },
            new string[]{ eTormeraFeatures.CodecSelectLicensedMPEG4Video.ToString(),     Resources.RestrInfoCodec,       Resources.RestrInfoCodec,         Resources.RestrInfoCodec, Resources.RestrInfoCodec },
            new string[]{ eTormeraFeatures.CodecUseLicensedMPEG4VideoEncoder.ToString(), Resources.RestrInfoCodec,       Resources.RestrInfoCodec,         Resources.RestrInfoCodec, Resources.RestrInfoCodec },
            new string[]{ eTormeraFeatures.CodecSelectLicensedH264Video.ToString(),      Resources.RestrInfoCodec,       Resources.RestrInfoCodec,         Resources.RestrInfoCodec, Resources.RestrInfoCodec },
            new string[]{ eTormeraFeatures.CodecUseLicensedH264VideoEncoder.ToString(),  Resources.RestrInfoCodec,       Resources.RestrInfoCodec,         Resources.RestrInfoCodec, Resources.RestrInfoCodec }
         
         };
            
         // Rows for TormeraOne and TormeraStandard. They override common entries with the same
         // feature and level because they are imported after the common table.
         AOFeatureRestrictionTextIDs = new string[][]
         {
            new string[]{ eTormeraFeatures.RadioRipping.ToString(),                      Resources.RestrInfoAOExpired,   null,                               null,                        null },
            new string[]{ eTormeraFeatures.SearchDownloadAudio.ToString(),               Resources.RestrInfoAOExpired,   Resources.RestrInfoDownloadAudio,   null,                        null },
            new string[]{ eTormeraFeatures.SearchDownloadVideo.ToString(),               Resources.RestrInfoAOExpired,   null,                               null,                        null },
            new string[]{ eTormeraFeatures.WebCatchAudioSites.ToString(),                Resources.RestrInfoAOExpired,   null,                               null,                        null },
            new string[]{ eTormeraFeatures.WebAudioStreamRecorder.ToString(),            Resources.RestrInfoAOExpired,   null,                               null,                        null },
            new string[]{ eTormeraFeatures.WebCatchOtherVideoSites.ToString(),           Resources.RestrInfoAOExpired,   null,                               Resources.RestrInfoWebVideo, null }            
         };

         // Imported only for the Radiotracker view; RadioRipping has no text at levels 1 to 3, so
         // those levels give RestrInfoDefault.
         RTFeatureRestrictionTextIDs = new string[][]
         {
            new string[]{ eTormeraFeatures.RadioRipping.ToString(),                      Resources.RestrInfoRTExpired,   null,                         null, null },
            new string[]{ eTormeraFeatures.WebCatchAudioSites.ToString(),                Resources.RestrInfoRTExpired,   Resources.RestrInfoDefault,   null, null }
         };

         // Imported only for the Tunebite view; WebCatchOtherVideoSites is the one row here with a
         // level 2 text.
         TBFeatureRestrictionTextIDs = new string[][] 
         {
            new string[]{ eTormeraFeatures.WebCatchAudioSites.ToString(),                Resources.RestrInfoTBExpired,   null,                        null,                               null },
            new string[]{ eTormeraFeatures.WebAudioStreamRecorder.ToString(),            Resources.RestrInfoTBExpired,   null,                        null,                               null },
            new string[]{ eTormeraFeatures.WebCatchOtherVideoSites.ToString(),           Resources.RestrInfoTBExpired,   Resources.RestrInfoWebVideo, Resources.RestrInfoPremiumExpired,  null }
         };

         // Imported only for the Mediaraptor view; unlike its other rows, WebAudioStreamRecorder
         // uses RestrInfoDefault at level 0 instead of an expiry text.
         MRFeatureRestrictionTextIDs = new string[][]
         {
            new string[]{ eTormeraFeatures.SearchDownloadAudio.ToString(),               Resources.RestrInfoMRExpired,   Resources.RestrInfoDownloadAudio,   null,                        null },
            new string[]{ eTormeraFeatures.SearchDownloadVideo.ToString(),               Resources.RestrInfoMRExpired,   null,                               null,                        null },
            new string[]{ eTormeraFeatures.WebCatchAudioSites.ToString(),                Resources.RestrInfoMRExpired,   null,                               null,                        null },
            new string[]{ eTormeraFeatures.WebAudioStreamRecorder.ToString(),            Resources.RestrInfoDefault,     null,                               null,                        null },
            new string[]{ eTormeraFeatures.WebCatchOtherVideoSites.ToString(),           Resources.RestrInfoMRExpired,   null,                               Resources.RestrInfoWebVideo, null }   
         };
            
         // Imported only for the Moviebox view, with a single row covering levels 0 and 1.
         MovieboxFeatureRestrictionTextIDs = new string[][]
         {
            new string[]{ eTormeraFeatures.WebCatchOtherVideoSites.ToString(),           Resources.RestrInfoMBExpired,   Resources.RestrInfoWebVideo,     null, null }
         };
      }
      
      /// <summary>
      /// Requires Init to have run; otherwise the tables are null and the first import throws.
      /// </summary>
      public FeatureTexts(TormeraView activeTormeraView)
      {
         // Each instance owns its dictionary, so instances for different views share no entries.
         FeatureRestrictionTexts = new Dictionary<string,string>();
         // Importing the common rows first is what lets a view row win on a shared key; swapping
         // the two imports would let common texts win.
         ImportFeatureRestrictionMatrix(CommonFeatureRestrictionTextIDs);
         // Views without a case, such as Light and Undefined, keep only the common entries.
         switch(activeTormeraView)
         {
         // Both main views share the AO table through this fall-through.
         case TormeraView.TormeraOne:
         case TormeraView.TormeraStandard:
            ImportFeatureRestrictionMatrix(AOFeatureRestrictionTextIDs);
            break;
         case TormeraView.Tunebite:
            ImportFeatureRestrictionMatrix(TBFeatureRestrictionTextIDs);
            break;
         case TormeraView.Radiotracker:
            ImportFeatureRestrictionMatrix(RTFeatureRestrictionTextIDs);
            break;
         case TormeraView.Mediaraptor:
            ImportFeatureRestrictionMatrix(MRFeatureRestrictionTextIDs);
            break;
         case TormeraView.Moviebox:
            ImportFeatureRestrictionMatrix(MovieboxFeatureRestrictionTextIDs);
            break;
         }
      }

      /// <summary>
      /// Several codec variants share one display name; for example, all three MPEG-4 audio
      /// features give FeatNameMPEG4Audio. Any other feature shows its raw enum name.
      /// </summary>
      public static string GetFeatureName(eTormeraFeatures feature)
      {
         switch (feature)
         {
            case eTormeraFeatures.RadioRipping:
               return Resources.FeatNameRadioRipping;
            case eTormeraFeatures.CodecSelectLicensedMPEG4Audio:
            case eTormeraFeatures.CodecUseLicensedMPEG4AudioEncoder:
            case eTormeraFeatures.CodecUseLicensedMPEG4AudioDecoder:
               return Resources.FeatNameMPEG4Audio;
            case eTormeraFeatures.CodecSelectLicensedMPEG4Video:
            case eTormeraFeatures.CodecUseLicensedMPEG4VideoEncoder:
               return Resources.FeatNameMPEG4Video;
            case eTormeraFeatures.CodecSelectLicensedH264Video:
            case eTormeraFeatures.CodecUseLicensedH264VideoEncoder:
               return Resources.FeatNameH264;
            case eTormeraFeatures.CodecUseLicensedMPEG4AudioEncoder6Channels:
               return Resources.FeatNameMPEG4Audio6Channels;
            default:
               return feature.ToString();
         }
      }

      /// <summary>
      /// For WebCaptureVideo at regLevel 1 the key is "WebCaptureVideo_L1", which the common table
      /// maps to RestrInfo30min. A regLevel outside 0 to 3 never matches an imported key and gets
      /// RestrInfoDefault.
      /// </summary>
      public string GetFeatureRestrictionText(eTormeraFeatures feature, int regLevel, string productName)
      {
         string key = feature.ToString() + "_L" + Convert.ToString(regLevel);
         string text;
         if (FeatureRestrictionTexts.ContainsKey(key))
            text = FeatureRestrictionTexts[key];
         else
            text = Resources.RestrInfoDefault;

         // When the partner flag is set, productName is ignored and a fixed name goes into
         // "<product>".
         if (BuyNowInterface.isVelmeDexPartner == true)
         {
            text = text.Replace("<product>", "Contoso Media Suite Plus");
         }
         else
         {
            text = text.Replace("<product>", productName);
         }

         // The feature placeholder is filled last, so a "<feature>" inside the product name would
         // also be replaced.
         text = text.Replace("<feature>", GetFeatureName(feature));
         return text;
      }

      /// <summary>
      /// Copies one table into FeatureRestrictionTexts under keys of the form feature_L followed by
      /// the level.
      /// </summary>
      private void ImportFeatureRestrictionMatrix(string[][] featureRestrictionTextMatrix)
      {
         foreach(string[] p in featureRestrictionTextMatrix)
         {
            string feature = p[0];
            // Levels 0 to MAX_LEVEL map to cells p[1] to p[4]; a row with fewer than five cells
            // throws IndexOutOfRangeException.
            for(int l = 0; l <= MAX_LEVEL; ++l)
            {
               string text = p[1 + l];
               // Skipping null cells keeps any text an earlier import stored for that key.
               if(text != null)
               {
                  string key = feature + "_L" + l;
                  // The indexer overwrites an existing key instead of throwing. This is how a
                  // later table replaces an earlier one, and a duplicate row within one table ends
                  // up with its last text.
                  FeatureRestrictionTexts[key] = text;
               }
            }
         }
      }

      // strings
      private static string[][] CommonFeatureRestrictionTextIDs;
      /// <summary>
      /// Set by Init; each of these view tables is read only by the constructor case for its view.
      /// </summary>
      private static string[][] AOFeatureRestrictionTextIDs;
      private static string[][] RTFeatureRestrictionTextIDs;
      private static string[][] TBFeatureRestrictionTextIDs;
      private static string[][] MRFeatureRestrictionTextIDs;
      private static string[][] MovieboxFeatureRestrictionTextIDs;

      // member
      private Dictionary<string,string> FeatureRestrictionTexts;

      // consts
      private static int MAX_LEVEL = 3;
   } // class FeatureTexts
} // namespace
