/*
 * Front object for one loaded skin: its constructor builds the section parser, the archive
 * resource manager, fonts and colors once, and the getters and Make methods expose them. The Make
 * methods pass a control plus the names of a definition file, archive and section to a
 * control-specific helper, handing in this object so the helper can reach the parser, resources
 * and colors. The remaining methods read values from a section through the parser and turn them
 * into sizes, positions, images or image lists, loading image files through the resource manager
 * with the archive name as the first part of each locator.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelsaTra.Utils;
using BelsaTra.Types;
using BelsaTra.GarmeRix;

namespace BelsaTra.SkinParser
{
    public class CSkin
    {
        private CSkinParser m_skinParser;
        private CFonts m_fonts;
        private CColors m_colors;
        private CSkinResourcesManager m_skinRes;
        private String m_strTemplatePath;
        private String m_strSkinName = "";

        /// <summary>
        /// The steps run in this order: parser definitions are loaded first, then every archive
        /// under strCMPBaseDir is opened, then the .s3 files are read. The whole construction is
        /// timed under the label 'CSkin Init'.
        /// </summary>
        public CSkin(String xamlPath, String strCMPBaseDir, String strBMPBaseDir, String strS3StartPath, string lang)
        {
            m_strTemplatePath = xamlPath;

            using (StopWatchNET stopWatch = new StopWatchNET("CSkin Init"))
            {

                m_skinParser = new CSkinParser();
                m_skinParser.RecurseAddSDF(strBMPBaseDir, lang);
                m_skinParser.CheckAddTDFs(strCMPBaseDir, lang);

                // Both the archive folder and the BMP folder are handed over, so image lookups can
                // fall back from archives to plain files.
                m_skinRes = new CSkinResourcesManager(strCMPBaseDir, strBMPBaseDir);

                // A missing style.s3 is only reported; construction continues and the colors
                // object is still given that path.
                if (File.Exists(Path.Combine(strS3StartPath, "style.s3")) == false)
                {
                    String errorString = "The *.s3 folder was not found!";

                    Logger.Instance().WriteLog(LogLevels.Error, errorString);
                    MessageBox.Show(errorString, "WPF");
                }

                // get localized version if exist
                string fontS3path = Path.Combine(strS3StartPath, "font_" + lang + ".s3");
                // Example: lang 'de' looks for font_de.s3 and falls back to font.s3 when that file
                // is absent.
                if (!File.Exists(fontS3path))
                    fontS3path = Path.Combine(strS3StartPath, "font.s3");

                m_fonts = new CFonts(fontS3path);
                List<String> colorS3FilePaths = new List<String>();
                colorS3FilePaths.Add(Path.Combine(strS3StartPath, "color.s3"));
                // Colors take a list of color files, here only color.s3, plus the style file.
                m_colors = new CColors(colorS3FilePaths, Path.Combine(strS3StartPath, "style.s3"));

                try
                {
                    // get the folder name only (without path)
                    int lastSlash = strCMPBaseDir.LastIndexOf('\\');
                    if (lastSlash == -1)
                        m_strSkinName = "-";

                    // The skin name is the last component of the archive folder path, e.g.
                    // 'C:\skins\blue' gives 'blue'; any exception leaves '-'.
                    m_strSkinName = strCMPBaseDir.Substring(lastSlash + 1);
                }
                catch (Exception)
                {
                    m_strSkinName = "-";
                }
            } 
        }

        public CSkinParser GetSkinParser()
        {
            return m_skinParser;
        }

        public CFonts GetSkinFonts()
        {
            return m_fonts;
        }

        public CColors GetSkinColors()
        {
            return m_colors;
        }

        public CSkinResourcesManager GetSkinResources()
        {
            return m_skinRes;
        }

        public String GetTemplatePath()
        {
            return m_strTemplatePath;
        }

        #region Skin button functions

        /// <summary>
        /// The button methods delegate to static helpers and return their success flag.
        /// </summary>
        public bool MakeSimpleButton(Button button, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            return CButtonSkinHelper.MakeSimpleButton(button, sdf, cmp, section, xyCoordAdjust, this);
        }

        public bool MakeMMSButton(MMSButton button, String sdf, String cmp, String section, bool bSkinButtonSimulatedMMS, XYType xyCoordAdjust)
        {
            return CButtonSkinHelper.MakeMMSButton(button, sdf, cmp, section, bSkinButtonSimulatedMMS, xyCoordAdjust, this);
        }

        public bool MakeOnOffButton(MMSButton button, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            return CButtonSkinHelper.MakeOnOffButton(button, sdf, cmp, section, xyCoordAdjust, this);
        }

        public bool MakeToggleButton(ToggleButton toggleButton, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            return ToggleButtonSkinHelper.MakeToggleButton(toggleButton, sdf, cmp, section, xyCoordAdjust, this);
        }

        #endregion

        #region Skin ListBox (and derrivatives) functions

        /// <summary>
        /// List box and tree view share one helper class, told apart by the list type argument.
        /// </summary>
        public bool MakeListBox(ListBox lb, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            CListTypeSkinHelper skinListHelper = new CListTypeSkinHelper(lb, sdf, cmp, section, xyCoordAdjust, this, CListTypeSkinHelper.ListTypes.listbox);
            return skinListHelper.SkinListBox();
        }
        
        public bool MakeTreeView(TreeView tv, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            CListTypeSkinHelper skinListHelper = new CListTypeSkinHelper(tv, sdf, cmp, section, xyCoordAdjust, this, CListTypeSkinHelper.ListTypes.treeview);
            return skinListHelper.SkinListBox();
        }

        #endregion

        public void MakeScrollViewer(ScrollViewer scroll, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            // Clearing the template and all local resources first makes sure nothing from earlier
            // styling carries over into the new look.
            scroll.Template = null;
            scroll.Resources.MergedDictionaries.Clear();
            scroll.Resources.Clear();

            ScrollViewerSkinHelper scrollHelper = new ScrollViewerSkinHelper(scroll, sdf, cmp, section, xyCoordAdjust, this);
            scrollHelper.SkinScrollViewer();

            // The template is bound by resource key rather than assigned directly, so it is
            // resolved through the element's resource lookup by the key the helper's name set
            // supplies, and later changes to that resource are picked up.
            scroll.SetResourceReference(Control.TemplateProperty, scrollHelper.m_scrollNames.GetScrollViewerTemplate());
        }

        public bool MakeTextBlock(TextBlock tb, String sdf, String cmp, String section, XYType xyCoordAdjust, bool bIgnoreBackgroundImage)
        {
            CTextBlockSkinHelper tbSkinHelper = new CTextBlockSkinHelper(tb, sdf, cmp, section, xyCoordAdjust, this);
            return tbSkinHelper.SkinTextBlock(bIgnoreBackgroundImage);
        }
        
        public void SetSizeAndPosition(FrameworkElement control, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            // Without the section nothing changes. Size is applied only when present, while
            // position and alignment are always set, with a null position passed through as is.
            CMeaningBuilder mb = GetSkinParser().GetMeaningfulSection(sdf, section);
            if (mb == null)
                return;

            XYType xySize = mb.GetXY("size");
            if (xySize != null)
                GenControlSkinHelper.SetSize(control, xySize);

            GenControlSkinHelper.SetPositionAndAlignment(control, mb.GetXY("position"), xyCoordAdjust);
        }

        public bool MakeListBoxEmptyLabel(TextBlock tb, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            CTextBlockSkinHelper tbSkinHelper = new CTextBlockSkinHelper(tb, sdf, cmp, section, xyCoordAdjust, this);
            return tbSkinHelper.SkinListBoxEmptyLabel();
        }

        public ImageList ImageListFromKey(String sdf, String cmp, String section, String key)
        {
            CMeaningBuilder mb = GetSkinParser().GetMeaningfulSection(sdf, section);

            // The key must yield three non-empty strings: the image path in the archive, the image
            // count and a color name; e.g. 'icons.bmp', '8' and a color name give an eight-image
            // list with that color as transparency.
            List<String> values = mb.Get3Strings(key);
            if (values == null)
                return null;

            // Any missing or unparsable part makes the whole result null rather than partial.
            for (int i = 0; i < 3; ++i)
                if (string.IsNullOrEmpty(values[i]))
                    return null;

            BitmapImage img = m_skinRes.GetImage(CFileLocator.MakeFileLocator(cmp, values[0]));
            if (img == null)
                return null;

            int numImages;
            if (int.TryParse(values[1], out numImages) == false)
                return null;

            Color? transColor = m_colors.GetColor(null, values[2]);
            if (!transColor.HasValue)
                return null;

            return new ImageList(img, numImages, transColor.Value);
        }

        public Dictionary<int, BitmapSource> GetListOfBitmapsFromKeys(Dictionary<int, string> listOfBitmaps, String sdf, String cmp, String section)
        {
            try
            {
                CMeaningBuilder mb = GetSkinParser().GetMeaningfulSection(sdf, section);
                Dictionary<int, BitmapSource> listOfImageSources = new Dictionary<int, BitmapSource>();

                // An optional progress_transparency_color in the section is applied to every
                // bitmap; without it images are used as loaded.
                String transColor = mb.GetText("progress_transparency_color");
                Color? color = null;
                if (transColor != null)
                    color = m_colors.GetColor(null, transColor);

                // Each input value names a key in the section whose text is the image path. Empty
                // names and keys without text map to null, so callers still see those ids, but an
                // image that fails to load leaves its id out of the result.
                foreach (KeyValuePair<int, string> p in listOfBitmaps)
                {
                    if (!string.IsNullOrEmpty(p.Value))
                    {
                        BitmapSource currBmp = null;

                        transColor = mb.GetText(p.Value);
                        if (transColor != null)
                        {
                            if (color != null)
                                currBmp = ImageUtils.GetImageWithTransparentBackground(m_skinRes.GetImage(CFileLocator.MakeFileLocator(cmp, transColor)), color.Value);
                            else
                                currBmp = m_skinRes.GetImage(CFileLocator.MakeFileLocator(cmp, transColor));

                            if (currBmp != null)
                                listOfImageSources.Add(p.Key, currBmp);
                        }
                        else
                            listOfImageSources.Add(p.Key, null);
                    }
                    else
                        listOfImageSources.Add(p.Key, null);
                }

                return listOfImageSources;
            }
            catch (Exception e)
            {
                // Any exception is logged and shown, and no partial map is returned.
                String s = "Failed getting the list of Bitmaps " + section + ". Error: " + e.Message;
                Logger.Instance().WriteLog(LogLevels.Error, s);
                MessageBox.Show(s, "WPF");

                return null;
            }
        }

        /// <summary>
        /// Slider, text box, info text box, combo box and search proposal skinning each build a
        /// helper for that control and return the helper's result.
        /// </summary>
        public bool MakeSlider(Slider sl, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            CSliderSkinHelper skinSlider = new CSliderSkinHelper(sl, sdf, cmp, section, xyCoordAdjust, this);
            return skinSlider.SkinSlider();
        }

        public bool MakeTextBox(TextBox tb, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            CTextBoxSkinHelper skinTextBox = new CTextBoxSkinHelper(tb, sdf, cmp, section, xyCoordAdjust, this);
            return skinTextBox.SkinTextBox();
        }

        public bool MakeInfoTextBox(InfoTextBox infotext, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            InfoTextBoxSkinHelper skinInfoTextBox = new InfoTextBoxSkinHelper(infotext, sdf, cmp, section, xyCoordAdjust, this);
            return skinInfoTextBox.SkinInfoTextBox();
        }

        public bool MakeComboBox(ComboBox cb, String sdf, String cmp, String section, XYType xyCoordAdjust)
        {
            CComboBoxSkinHelper skinComboBox = new CComboBoxSkinHelper(cb, sdf, cmp, section, xyCoordAdjust, this);
            return skinComboBox.SkinComboBox();
        }

        public bool MakeSearchProposalControl(BelsaTra.GarmeRix.SearchProposalUserControl searchProposal, string sdf, string cmp, string section, XYType xyCoordAdjust)
        {
            SearchProposalSkinHelper skinner = new SearchProposalSkinHelper(searchProposal, sdf, cmp, section, xyCoordAdjust, this);
            return skinner.Skin();
        }

        public BitmapImage GetSkinImage(String sdf, String cmp, String section, String key)
        {
            try
            {
                // Returns null both when the key is absent and when an exception is thrown; a load
                // that fails inside the resource manager has already shown its own skin error.
                CMeaningBuilder mb = m_skinParser.GetMeaningfulSection(sdf, section);
                String imageRelativePath = mb.GetText(key);
                if (imageRelativePath == null)
                    return null;

                return m_skinRes.GetImage(CFileLocator.MakeFileLocator(cmp, imageRelativePath));
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Error in GetSkinImage (" + sdf + "," + key + "):" + e.Message);
                return null;
            }
        }

        public bool ApplyBackgroundImage(Grid grid, String sdf, String cmp, String section, String key)
        {
            try
            {
                // A missing image still counts as success and leaves the grid background
                // unchanged; only an exception gives false.
                BitmapImage img = GetSkinImage(sdf, cmp, section, key);
                if (img != null)
                    grid.Background = new ImageBrush(img);

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Error in ApplyBackgroundImage (" + sdf + "," + key + "):" + e.Message);
                return false;
            }
        }

        public String GetSkinName()
        {
            return m_strSkinName;
        }
    }
}
