/*
 * Holds user preferences as plain fields behind get/set properties: a source and a target pair of
 * code and description, the last paths used for opening and saving, a DialogSize and a
 * CreaWorldFile flag. The class is marked [Serializable] and has a public parameterless
 * constructor, which sets the fixed file name that ShortFileName returns. No property checks its
 * value, so null or empty strings are stored and returned unchanged.
 */
namespace Quatania.CDEcwAPP
{
    using System;
    using System.Xml.Serialization;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using System.Drawing;

    /// <summary>
    /// Summary description for cdEcw_App_Settings.
    /// </summary>
    /// 
    [Serializable]
    public class CDEcwApp_Settings
    {
        /// <summary>
        /// Each _FROM and _TO code is stored apart from its description, and nothing keeps the two
        /// matched.
        /// </summary>
        private string codiceSistCart_FROM;
        private string descSistCart_FROM;

        private string codiceSistCart_TO;
        private string descSistCart_TO;

        private string shortFileName;

        /// <summary>
        /// Size is a value type, so a DialogSize that was never set reads as 0 by 0 rather than
        /// null.
        /// </summary>
        private Size dialogSize;

        private bool creaWorldFile;

        private string lastOpenFilePath;

        private string lastSaveFilePath;

        


        //----------------------------------------
        // Constructors
        //----------------------------------------
        public CDEcwApp_Settings()
        {
            // This is the only place shortFileName is assigned, so every instance reports the same
            // name.
            shortFileName = "CDEcwAppSettings.xml";
        }

        //----------------------------------------
        // Properties
        //----------------------------------------
        public string LastOpenFilePath
        {
            get { return lastOpenFilePath; }
            set { lastOpenFilePath = value; }
        }

        public string LastSaveFilePath
        {
            get { return lastSaveFilePath; }
            set { lastSaveFilePath = value; }
        }

        public String CodiceSistCart_FROM
        {
            get { return codiceSistCart_FROM; }
            set { codiceSistCart_FROM = value; }
        }

        public String DescSistCart_FROM
        {
            get { return descSistCart_FROM; }
            set { descSistCart_FROM = value; }
        }


        public String CodiceSistCart_TO
        {
            get { return codiceSistCart_TO; }
            set { codiceSistCart_TO = value; }
        }

        public String DescSistCart_TO
        {
            get { return descSistCart_TO; }
            set { descSistCart_TO = value; }
        }


        /// <summary>
        /// With no setter, this value cannot be changed after construction.
        /// </summary>
        public String ShortFileName
        {
            get { return shortFileName; }
        }


        public Size DialogSize
        {
            get { return dialogSize; }
            set { dialogSize = value; }
        }

        public bool CreaWorldFile
        {
            get { return creaWorldFile; }
            set { creaWorldFile = value; }
        }

         
 
    }
}
