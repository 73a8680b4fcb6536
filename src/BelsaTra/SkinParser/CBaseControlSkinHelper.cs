using BelsaTra.Types;

namespace BelsaTra.SkinParser
{
    /*---------------------------------------------------------------------
     * Base (container) class for all control skin helpers
     * Manages the name of sdf and control and provides access to the meaning builder     
     */
    public class CBaseControlSkinHelper
    {
        public string m_sdfName;            // Name of sdf
        public string m_cmpName;
        public string m_sectionName;        // Name of section in sdf
        public XYType m_xyCoordAdjust;      // When the sdf has the coord system origin in the middle, this is (-x/2, -y/2) 
        public CSkin m_skin;
        public CMeaningBuilder m_mb;            // holds the interpretation of the sdf section 

        /// <summary>
        /// The skin is dereferenced immediately, so a null skin throws from the constructor rather
        /// than from a later skinning call.
        /// </summary>
        public CBaseControlSkinHelper(string sdf, string cmp, string section, XYType xyCoordAdjust, CSkin skin)
        {
            this.m_sdfName = sdf;
            this.m_cmpName = cmp;
            this.m_sectionName = section;
            this.m_xyCoordAdjust = xyCoordAdjust;
            this.m_skin = skin;
            // The meaning builder is resolved once here, so every skinning call on this helper
            // reads the same parsed section; it may be null, which the derived helpers check
            // before use.
            this.m_mb = skin.GetSkinParser().GetMeaningfulSection(sdf, section);
        }
    }
}
