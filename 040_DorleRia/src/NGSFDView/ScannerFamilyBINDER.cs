/*
 * An observable collection of scanner families that fills itself on construction from the
 * application manager's offline SMS scanner list. Because it is an ObservableCollection, bound
 * list controls are notified as each family is added.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using DorriLia;
using MeltaLor;

namespace NGSFDView
 {
    public class ScannerFamilyBINDER : ObservableCollection<MeltaLor.ScannerFamily>
    {

        public ScannerFamilyBINDER()
            : base()
        {
            LoadScannerFamilies();
        }

        /// <summary>
        /// Loads the same family list as the parameterless constructor.
        /// </summary>
        public ScannerFamilyBINDER(byte ListType)
            : base()
        {
            LoadScannerFamilies();
        }

        /// <summary>
        /// Adds each family from the manager's offline SMS scanner dictionary values in enumeration
        /// order; an empty dictionary leaves the collection empty.
        /// </summary>
        void LoadScannerFamilies()
        {
            Dictionary<string, MeltaLor.ScannerFamily> OfflineSMSScannerList = new Dictionary<string, MeltaLor.ScannerFamily>();

            foreach (ScannerFamily SF in ApplicationManager.GetManager().GetOfflineSMSScannerList().Values)
            {
                Add(SF);
            }


        }
  


    }
}
