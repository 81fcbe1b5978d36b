using System;
using System.Collections.Generic;
using System.Linq;


namespace MeltaLor
{
    /// <summary>
    /// This class describes a group of bar codes that a reader can read
    /// </summary>
    public class ADFBarcodes
    {

        /// <summary>
        /// Returns the live dictionary. Adding to it directly does not tie the key to
        /// Barcode.Index.
        /// </summary>
        public Dictionary<int, ADFBarcode> BarcodeTypes
        {
            get
            {
                return _BarcodeTypes;
            }
        }


        /// <summary>
        /// Adds the barcode type based on index
        /// </summary>
        /// <param name="Barcode"></param>
        /// <returns>Returns false is barcode already exists in list</returns>
        public bool Add(ADFBarcode Barcode)
        {
            // The first barcode added with a given Index is kept. A later one with the same Index
            // is rejected without replacing it.
            if (this._BarcodeTypes.ContainsKey(Barcode.Index))
            {
                return false;

            }
            else
            {
                this._BarcodeTypes.Add(Barcode.Index, Barcode);
                return true;
            }

        }

        /// <summary>
        /// Colleaction of supported barcodes indexed on the <c>Barcode.Index</c>
        /// </summary>
        private Dictionary<int, ADFBarcode> _BarcodeTypes = new Dictionary<int, ADFBarcode>();

    }
}
