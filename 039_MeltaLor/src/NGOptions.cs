/*
 * Holds user option settings: three launch and language-pack flags, a list of custom language-pack
 * strings with a selected index, and a list of NGNetworkIP ranges. The class only stores these
 * values.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    public class NGOptions
    {
        #region private

        private Boolean _QuickLaunch = false;
        private Boolean _WindowsLanguagePack = false;
        private Boolean _CustomLanguagePack = false;
        /// <summary>
        /// Both lists start empty rather than null, but their setters accept any value, including
        /// null.
        /// </summary>
        private List<String> _CustomLanguagePackList = new List<string>();
        /// <summary>
        /// A byte, so the index is limited to 0 through 255 and is never checked against the list
        /// length.
        /// </summary>
        private byte _SelectedLanguagePackIndex = 0;

        private List<NGNetworkIP> _NetworkIPList = new List<NGNetworkIP>();

        #endregion

        public NGOptions()
        {
        }

        public Boolean QuickLaunch
        {
            get { return _QuickLaunch; }
            set { _QuickLaunch = value; }
        }
        public Boolean WindowsLanguagePack
        {
            get { return _WindowsLanguagePack; }
            set { _WindowsLanguagePack = value; }
        }
        public Boolean CustomLanguagePack
        {
            get { return _CustomLanguagePack; }
            set { _CustomLanguagePack = value; }
        }

        public List<String> CustomLanguagePackList
        {
            // Returns the live list, so a caller that adds to it changes this object's contents.
            get { return _CustomLanguagePackList; }
            set { _CustomLanguagePackList = value; }
        }

        public byte SelectedLanguagePackIndex
        {
            get { return _SelectedLanguagePackIndex; }
            set { _SelectedLanguagePackIndex = value; }
        }

        public List<NGNetworkIP> NetworkIPList
        {
            get { return _NetworkIPList; }
            set { _NetworkIPList = value; }
        }
    }
}
