/*
 * Maps image keys to PNG file paths in three lookup tables: scanner, group (cable) and barcode.
 * The static constructor seeds each table with fallback entries, works out the plug-in and image
 * folders, and then calls RefreshImageDictionary to scan them. Scanner images come from PNGs three
 * folder levels below the plug-in folder, and extra keys for the same file come from folder names
 * and from model names in a metadata.xml beside it. GetImage and FindImage upper-case the caller's
 * key before lookup, and GetImage returns the seeded entries when a key is missing, so those seed
 * keys must stay in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Threading;

using Microsoft.Win32;
using MeltaLor.Properties;

using NGVendor;
using System.Drawing;
using Size = System.Drawing.Size;

namespace MeltaLor{
    public  static class Images {

        #region Variables

        /// <summary>
        /// The outer key is the image kind, the inner key is an image name and the value is a full
        /// file path; only SCANNER, GROUP and BARCODE tables are created, so indexing with any
        /// other kind throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<GlobalEnumerations.NGImageType, Dictionary<string, string>> _ImageLibrary
            = new Dictionary<GlobalEnumerations.NGImageType, Dictionary<string, string>>();

        private static Dictionary<string, string> localImageRepository = new Dictionary<string, string>();
        private static string PluginPath = "";
        private static string ImagePath = "";
        #endregion

        #region Constructor
        static Images(){
            _ImageLibrary.Add( GlobalEnumerations.NGImageType.SCANNER,  new Dictionary<string, string>());
            _ImageLibrary.Add( GlobalEnumerations.NGImageType.GROUP, new Dictionary<string, string>());
            _ImageLibrary.Add( GlobalEnumerations.NGImageType.BARCODE, new Dictionary<string, string>());

            // Only the paths of the seed images are stored here; the files themselves are not
            // checked for existence.
            var generimagespath = System.Windows.Forms.Application.StartupPath + @"\Images\Generics\";

            // GENERIC, GENERIC_SCALE and SPCI are the keys GetImage falls back to, so renaming or
            // removing them breaks every lookup that misses.
            _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Add("GENERIC", generimagespath + "GScannner.png");
            _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Add("GENERIC_SCALE", generimagespath + "GScale.png");


            _ImageLibrary[GlobalEnumerations.NGImageType.GROUP].Add("GENERIC", generimagespath + "GCable.png");
            _ImageLibrary[GlobalEnumerations.NGImageType.BARCODE].Add("SPCI", generimagespath + "GSPCI.png");


            try
            {
                // Builds a company-specific folder under the machine-wide application data folder;
                // if any part of building it throws, the Plug-ins folder next to the executable is
                // used instead.
                PluginPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + VendorInfo.GetString(VendorInfo.StringKey.Company) + "\\Plug-ins";
            }
            catch (Exception)
            {
                //failure falling back. dont write anything just set to fall back path
                PluginPath = System.Windows.Forms.Application.StartupPath + @"\Plug-ins";
            }
            ImagePath = System.Windows.Forms.Application.StartupPath + @"\Images";
            // Must run after both paths are set, because the scan reads PluginPath and ImagePath.
            RefreshImageDictionary();
        }

        #endregion

        #region  Properties


        /// <summary>
        /// Returns the shared dictionary instance itself, so callers that change it change it for
        /// everyone.
        /// </summary>
        public static Dictionary<string, string> LocalImageRepository {
            get { return localImageRepository; }

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds entries from disk without clearing the tables, so a repeat call only adds new keys
        /// or replaces scanner entries under the rule below; a missing folder is skipped without
        /// error.
        /// </summary>
        public static void RefreshImageDictionary(){

            if (Directory.Exists(PluginPath)){

                // Walks exactly three folder levels under the plug-in folder and reads PNGs only
                // from the third, e.g. Plug-ins\A\B\C\XYZ.png is registered under key XYZ.
                foreach (var p1 in Directory.GetDirectories(PluginPath)) {
                    foreach (var p in Directory.GetDirectories(p1)) {
                        // Inner folders are visited in descending name order, which decides which
                        // file keeps a key: a name without a dash, such as ABC.png, is kept by the
                        // first file seen, because the replacement test below finds its key
                        // already matching its file name.
                        foreach (var innerDir in Directory.GetDirectories(p).OrderByDescending(s => s).ToArray()) {
                            foreach (var file in Directory.GetFiles(innerDir, "*.png")) {
                                string[] tempP = file.Split('\\');
                                var familyName = Path.GetFileNameWithoutExtension(tempP.Last()).ToUpper();
                                List<string> variableFamilyList = GetVariableFamilyList(innerDir, familyName);
                                if (!_ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].ContainsKey(familyName)) {
                                    _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Add(familyName, file);
                                } else if (_ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Where(o =>
                                                                                                       o.Key.Equals(familyName)).Any(o => o.Key.Split('-').First().ToUpper() !=
                                                                                                                                          Path.GetFileNameWithoutExtension(o.Value.Split('\\').Last()).ToUpper()))
                                {
                                    // Replaces an entry whose stored file name differs from the
                                    // key's part before the first dash: key XYZ added earlier as a
                                    // model family of ABC.png is taken over by XYZ.png, and a
                                    // dashed key such as ABC-S never matches its own file name, so
                                    // each later ABC-S.png replaces the one before.
                                    _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Remove(familyName);
                                    _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Add(familyName, file);
                                }
                                // Each model family from metadata.xml that has no entry yet points
                                // to this same PNG, so one image can serve several families.
                                if (variableFamilyList.Count > 0){
                                    foreach (var variableFamily in variableFamilyList){
                                        if (!_ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].ContainsKey(variableFamily)) {
                                            _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Add(variableFamily, file);
                                        }
                                    }
                                }

                                // The middle folder name, relative to p1, is also registered as a
                                // key; a duplicate skips only this registration, and later files
                                // in the folder are still scanned.
                                var images2 = p.Substring(p1.Length + 1);
                                if (_ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].ContainsKey(images2)) {
                                    continue;
                                }
                                _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].Add(images2, file);
                            }
                        }
                    }
                }
            }

            var path = ImagePath + @"\Cables";
            if (Directory.Exists(path)) {
                foreach (var p in Directory.GetFiles(path, "*.png")) {

                    // Uses the three characters just before the .png extension as the key, e.g.
                    // for ...\Cables\CBL_ABC.png, Length - 7 starts at the A and gives ABC.
                    var index = p.Length - 7;
                    var temp = p.Substring(index, 3).ToUpper();

                    if (_ImageLibrary[GlobalEnumerations.NGImageType.GROUP].ContainsKey(temp)) {
                        // A duplicate key skips only this file; later files in the folder are
                        // still scanned.
                        continue;
                    }
                    _ImageLibrary[GlobalEnumerations.NGImageType.GROUP].Add(temp, p);

                }
            }

            var path2 = ImagePath + @"\Barcodes";
            if (Directory.Exists(path2)) {
                foreach (var p in Directory.GetFiles(path2, "*.png")) {

                    var tempP = p.Split('\\');
                    // Barcode keys are the whole file name without its extension, upper-cased to
                    // match how GetImage upper-cases its key.
                    var temp = Path.GetFileNameWithoutExtension(tempP.Last()).ToUpper();

                    if (_ImageLibrary[GlobalEnumerations.NGImageType.BARCODE].ContainsKey(temp)) {
                        // As with cables, a duplicate barcode name skips only this file.
                        continue;
                    }
                    _ImageLibrary[GlobalEnumerations.NGImageType.BARCODE].Add(temp, p);

                }
            }
        }


        /// <summary>
        /// Returns the distinct parts before the first dash of the model names in the folder's
        /// metadata.xml, upper-cased and trimmed, leaving out familyName; e.g. models XYZ-100,
        /// XYZ-200 and ABC-1 with familyName ABC give [XYZ]. Any exception returns whatever was
        /// collected up to that point.
        /// </summary>
        private static List<string> GetVariableFamilyList(string path, string familyName) {

            var variableFamilyList = new List<string>();
            try {
                var metaDataPaths = Directory.GetFiles(path, "*.xml");
                foreach (var metaDataPath in metaDataPaths) {
                    FileInfo fi = new FileInfo(metaDataPath);
                    // The name is compared in upper case, so Metadata.xml or metadata.XML also
                    // qualifies.
                    if (fi.Name.ToUpper() == "METADATA.XML") {

                        List<string> l = new List<string>();
                        StreamReader re = new StreamReader(fi.FullName);
                        XmlTextReader r = new XmlTextReader(re);
                        // With DTDs refused, a file containing a DOCTYPE throws while being read,
                        // and the catch below returns the list gathered so far.
                        r.DtdProcessing = DtdProcessing.Prohibit;
                        if (r != null) {
                            bool readnext;
                            do {
                                readnext = r.Read();
                                // Every <models> element in the file is read, and the model names
                                // from all of them gather in l.
                                if (r.NodeType == XmlNodeType.Element && r.Name == "models") {
                                    XmlReader xmlReader = r.ReadSubtree();
                                    bool ocontinue;
                                    do {
                                        ocontinue = xmlReader.Read();

                                        while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "model") {
                                            // ReadElementString moves the reader past the element,
                                            // so adjacent <model> elements are read in turn here
                                            // before the next Read.
                                            string s = xmlReader.ReadElementString();
                                            l.Add(s);

                                        }
                                    } while (ocontinue);
                                    if (l.Count > 0){
                                        foreach (var s in l){
                                            // Model names without a dash add nothing.
                                            if (!string.IsNullOrEmpty(s) && s.Contains("-")){
                                                string[] sArray = s.Split('-');
                                                if(sArray!=null && sArray.Length > 1){
                                                    if (sArray[0].Trim().ToUpper() != familyName.Trim().ToUpper() && !(variableFamilyList.Contains(sArray[0].Trim().ToUpper())))
                                                        variableFamilyList.Add(sArray[0].Trim().ToUpper());
                                                }

                                            }
                                        }
                                    }

                                }
                            } while (readnext);

                            re.Close();
                            r.Close();
                        }
                    }

                }
               return variableFamilyList;
            } catch (Exception) {

                return variableFamilyList;
            }
        }

        /// <summary>
        /// Key is upper-cased before lookup, so it must not be null for the SCANNER, PARAMETER,
        /// GROUP and BARCODE kinds; SCALE and any other kind ignore it.
        /// </summary>
        public static string GetImage(GlobalEnumerations.NGImageType ImageType, string Key) {
            switch (ImageType) {

                case GlobalEnumerations.NGImageType.SCANNER:
                    if (_ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].ContainsKey(Key.ToUpper())) {
                        return _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER][Key.ToUpper()];
                    } 
                    else if (_ImageLibrary[GlobalEnumerations.NGImageType.SCANNER].ContainsKey(Key.ToUpper() + "-S")) {
                        return _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER][Key.ToUpper() + "-S"];
                    } 

                    else {
                        return  _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER]["GENERIC"];
                    }

                case GlobalEnumerations.NGImageType.PARAMETER:
                    // The constructor creates only the SCANNER, GROUP and BARCODE tables, so the
                    // PARAMETER table's existence is checked before it is indexed; without a hit
                    // the generic scanner image is returned.
                    if (_ImageLibrary.ContainsKey(GlobalEnumerations.NGImageType.PARAMETER) &&
                        _ImageLibrary[GlobalEnumerations.NGImageType.PARAMETER].ContainsKey(Key.ToUpper())) {
                        return _ImageLibrary[GlobalEnumerations.NGImageType.PARAMETER][Key.ToUpper()];
                    }
                    else {
                        return _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER]["GENERIC"];
                    }

                case GlobalEnumerations.NGImageType.GROUP:
                    if (_ImageLibrary[GlobalEnumerations.NGImageType.GROUP].ContainsKey(Key.ToUpper())) {
                        return _ImageLibrary[GlobalEnumerations.NGImageType.GROUP][Key.ToUpper()];
                    } else {
                        return _ImageLibrary[GlobalEnumerations.NGImageType.GROUP]["GENERIC"];
                    }
                case GlobalEnumerations.NGImageType.BARCODE:
                    if (_ImageLibrary[GlobalEnumerations.NGImageType.BARCODE].ContainsKey(Key.ToUpper())) {
                        return _ImageLibrary[GlobalEnumerations.NGImageType.BARCODE][Key.ToUpper()];
                    } else {
                        // An unknown barcode name gets the SPCI seed image.
                        return _ImageLibrary[GlobalEnumerations.NGImageType.BARCODE]["SPCI"];
                    }
                case GlobalEnumerations.NGImageType.SCALE:
                    // Every scale gets the same seeded image regardless of Key.
                    return  _ImageLibrary[GlobalEnumerations.NGImageType.SCANNER]["GENERIC_SCALE"];
                default:
                    return _ImageLibrary[GlobalEnumerations.NGImageType.GROUP]["GENERIC"];
            }
        }

        /// <summary>
        /// Returns false for a null key; an image kind without a table, such as PARAMETER or SCALE,
        /// throws KeyNotFoundException. Unlike GetImage, it tries no -S suffix and no fallback.
        /// </summary>
        public static bool FindImage(GlobalEnumerations.NGImageType ImageType, string Key) {
            return Key != null && _ImageLibrary[ImageType].ContainsKey(Key.ToUpper());
        }


        #endregion Public Methods
    }
}
