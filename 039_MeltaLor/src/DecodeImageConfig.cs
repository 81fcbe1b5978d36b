using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MeltaLor.Properties;

namespace MeltaLor
{
    /// <summary>
    /// Used to keep track of the user selection of the Decode Image codes selection
    /// </summary>
    public class DecodeImageConfig : System.Object
    {
        #region Private Member

        /// <summary>
        /// Local temporal collection
        /// </summary>
        private List<String> _selectedBarcodes;
        #endregion Private Member

        /// <summary>
        /// Get/Set the max allowed number of code types
        /// </summary>
        public int MaxAllowedCodeTypes { get { return _maxAllowedCodeTypes; } set { _maxAllowedCodeTypes = value; } } 
            
        /// <summary>
        /// Local integer variable
        /// </summary>
        int _maxAllowedCodeTypes;

        /// <summary>
        /// Get/Set the codes in the decode image code configuration
        /// </summary>
        public List<DecodeImageType> DecodeImageCodes { get { return allTypes; } set { allTypes = value; } }

        /// <summary>
        /// Get/Set the selected Codes in the decode image code configuration
        /// </summary>
        public List<DecodeImageType> SelectedDecodeImageCodes { get { return selectedTypes; } private set { selectedTypes = value; } }
        /// <summary>
        /// Local temporal collection used to save all Decode Image codes
        /// </summary>
        private List<DecodeImageType> allTypes;

        /// <summary>
        /// Local temporal collection used to save the selected Decode Image codes
        /// </summary>
        private List<DecodeImageType> selectedTypes;

        /// <summary>
        /// Constructor of the Decode Image classs
        /// </summary>
        public DecodeImageConfig()
        {
            allTypes = new List<DecodeImageType>();
            selectedTypes = new List<DecodeImageType>();
        }

        /// <summary>
        /// Add a Decode for Image code to the DecodeImage class
        /// </summary>
        /// <param name="image">Decode for Image code</param>
        public void AddDecodeImage(DecodeImageType image)
        {
            allTypes.Add(image);
        }

        /// <summary>
        /// Add only those codes the user selected
        /// </summary>
        /// <param name="selectedBarcodes">List of selected Decode for Image codes</param>
        public void SetSelectedBarcodes(List<string> selectedBarcodes)
        {
            // Any failure, such as a name missing from allTypes or present twice (Single throws),
            // is only traced; selectedTypes then keeps the items added before the failure, in
            // unsorted order.
            try
            {
                // The raw name list is kept even if matching fails, so GetStateOfCodeSelection and
                // IsSDICodeTypeChanged reflect the user's choice regardless.
                _selectedBarcodes = selectedBarcodes;
                //Clear the previous collection
                selectedTypes.Clear();

                //Iterate through the user selected items
                foreach (string barcodename in selectedBarcodes)
                {
                    //fetch DecodeImage Object from defaults class
                    DecodeImageType d = allTypes.Single(t => t.BarcodeType == barcodename);

                    //Add DecodeImage Object to selected list
                    selectedTypes.Add(d);
                }

                //Order all the codes according to their ID
                List<DecodeImageType> decodeImageTypes = selectedTypes.OrderBy(o => o.Dec_ID).ToList();

                //Update the collection according to the order
                selectedTypes = decodeImageTypes;
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Returns the single selected name, a "multiple" text for two or more, and a prompt text
        /// when nothing or null was set.
        /// </summary>
        public string GetStateOfCodeSelection()
        {
            if (this._selectedBarcodes != null)
            {
                if (this._selectedBarcodes.Count > 1)
                {
                    return MeltaLorRes.Multiple;
                }

                if (this._selectedBarcodes.Count == 1)
                {
                    return this._selectedBarcodes[0];
                }

                return MeltaLorRes.SelectCodes;
            }

            return MeltaLorRes.SelectCodes;
        }

        public bool IsSDIDefault()
        {
            // If not SDI codetype is not the default value
            if (IsSDICodeTypeChanged())
                return false;

            // Otherwise SDI codetype is the default value
            return true;
        }

        /// <summary>
        /// Any non-empty selection counts as a change from the default; the selected names
        /// themselves are not inspected.
        /// </summary>
        public bool IsSDICodeTypeChanged()
        {
            // No codetype is selected
            if (_selectedBarcodes == null || _selectedBarcodes.Count < 1)
                return false;

            return true;
        }
    }
}
