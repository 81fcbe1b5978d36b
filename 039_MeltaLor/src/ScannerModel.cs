using System.Collections.Generic;
using MeltaLor;

namespace MeltaLor
{
    /// <summary>
    /// This class collects all information about a scanner model.
    /// </summary>
    public class ScannerModel
    {
        public ScannerModel(string Family, string Model, string Description)
        {
            _Family = Family;
            _Model = Model;
            _Description = Description;
        }

        public ScannerModel(string Family, string Model)
        {
            _Family = Family;
            _Model = Model;
            _Description = "Undefined";
        }
        
        /// <summary>
        /// The model takes the plug-in's name, the scanner the plug-in is made for.
        /// </summary>
        public ScannerModel(ScannerPlugIn PlugIn, string Description)
        {
            _Family = PlugIn.Family;
            _Model = PlugIn.Name;
            _Description = Description;
            this.Add(PlugIn);
        }

        public ScannerModel(ScannerPlugIn PlugIn)
        {
            _Family = PlugIn.Family;
            _Model = PlugIn.Name;
            _Description = "Undefined";
            this.Add(PlugIn);
        }
        public Dictionary<double, ScannerPlugIn> ScannerPlugIns = new Dictionary<double, ScannerPlugIn>();	// Dictionary of available scanners/plugins for this model, ordered by version
        private string _Model = string.Empty;		// String
        private string _Family = string.Empty;		// String
        private string _Description = string.Empty;	// String

        public bool Add(ScannerPlugIn PlugIn)
        {
            // Only reports whether the plug-in lists this model; the plug-in is not stored, and
            // ScannerPlugIns stays empty. A plug-in without versions lists no model.
            if (PlugIn.Models != null && PlugIn.Models.Contains(this._Model))
            {
                return true;
            }
            return false;
        }

        public bool Remove(ScannerPlugIn PlugIn)
        {
            return false;
        }

        /// <summary>Overrides default method to name this model </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _Model;
        }
        public string Name { get { return _Model; } }
        public string Model { get { return _Model; } }
        public string Description { get { return _Description; } }
        public string Picture { get { return Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, _Model); } }
        public string Family { get { return _Family; } }
    }
}
