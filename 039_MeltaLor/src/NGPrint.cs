/*
 * Holds the settings for a barcode report: barcode type and size choices, layout and rule options,
 * page size, orientation and margins, plus the WPF fixed document that shows the report. Each
 * property setter stores its value and many of them raise a matching Changed event so a bound view
 * can update. Setters for settings that shape the printed output also call ApplyChanges, which
 * raises RefreshReport only while AutoRefresh is true, leaving the rebuild of the report to the
 * subscriber. The private GenerateTestData fills the lists and fields directly and then adds a
 * one-page document through CreateDocument.
 */
using System.Collections.Generic;
using System;
using System.Xml.XPath;
using System.IO.Ports;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;

namespace MeltaLor
{
    public class NGPrint
    {
        /// <summary>
        /// Raised only from ApplyChanges. ApplyChanges raises it without checking for handlers, so
        /// a handler must be attached before AutoRefresh is set to true.
        /// </summary>
        public delegate void RefreshReportDelegate();
        public event RefreshReportDelegate RefreshReport;


        private GlobalEnumerations.ReportTypes _BarcodeReportType;
        private string _ConfigName;
        private string _HeaderImage;
        private List<string> _BarcodeTypeList = new List<string>();
        /// <summary>
        /// Position in BarcodeTypeList, starting at 3 while the list starts empty; GenerateTestData
        /// sets it to 1.
        /// </summary>
        private byte _BarcodeTypeListIndex = 3;
        private List<string> _BarcodeTypes = new List<string>();
        private List<string> _MilSizeList = new List<string>();
        /// <summary>
        /// Starts as the localized Default text from the resource class.
        /// </summary>
        private string _MilSizeDesc = MeltaLor.Properties.MeltaLorRes.Default;
        private int _MilSizeListIndex;
        private bool _IsBluetoothScanner;
        private bool _BarcodeLayoutCaptions;
        /// <summary>
        /// The default-parameters layout starts on, so the all-parameters flag, which its setters
        /// keep exclusive with this one, starts off.
        /// </summary>
        private bool _BarcodeLayoutDefaultParameters = true;
        private bool _BarcodeLayoutAllParameters;
        private bool _FirstEnableParamsBarcode;
        private bool _LastDisableParamsBarcode;
        private bool _DisableAllRuleSets = true;
        private bool _EraseAllRules = true;
        private bool _PrintAllScannerModels;
        private List<string> _BarcodesPerPageList = new List<string>();
        private int _BarcodesPerPageListIndex;
        private bool _BarcodeLayoutResetToDefaults;
        private GlobalEnumerations.BarcodeProgrammingDefaultTypes _DefaultType;
        private List<string> _PageSizeList = new List<string>();
        private byte _PageSizeListIndex;
        /// <summary>
        /// Portrait starts true and Landscape false, the same exclusive pair their setters
        /// maintain.
        /// </summary>
        private bool _Portrait = true;
        private bool _Landscape;
        /// <summary>
        /// Left, top and right margins start at 1.0 and the bottom margin at 0; setting any of them
        /// goes through ApplyChanges.
        /// </summary>
        private double _LeftMargin = 1.0;
        private double _TopMargin = 1.0;
        private double _RightMargin = 1.0;
        private double _BottomMargin;
        /// <summary>
        /// Starts as an empty document; CreateDocument adds pages to this same instance rather than
        /// replacing it.
        /// </summary>
        private FixedDocument _Document = new FixedDocument();
        private bool _cableBasicReport;
        private bool _imageSettingsReport;


        #region Reporting

        private FixedDocumentSequence _DocumentSequence = new FixedDocumentSequence();
        private double _Zoom = 25d;
        private string _PairingBarcode;
        /// <summary>
        /// Off by default, so changed settings do not raise RefreshReport until a caller turns it
        /// on; setting it does not refresh by itself.
        /// </summary>
        private bool _AutoRefresh;
        #endregion






        /// <summary>
        /// Leaves every field at its initializer, so all option lists start empty.
        /// </summary>
        public NGPrint()
        {
        }


        #region Properties
        /// <summary>
        /// Raises BarcodeReportTypeChanged but does not call ApplyChanges, so changing the report
        /// type alone never raises RefreshReport.
        /// </summary>
        public GlobalEnumerations.ReportTypes BarcodeReportType
        {
            get
            {
                return this._BarcodeReportType;
            }
            set
            {
                this._BarcodeReportType = value;
                if (this.BarcodeReportTypeChanged != null)
                    this.BarcodeReportTypeChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Event only, no refresh, like BarcodeReportType.
        /// </summary>
        public string ConfigName
        {
            get
            {
                return this._ConfigName;
            }
            set
            {
                this._ConfigName = value;
                if (this.ConfigNameChanged != null)
                    this.ConfigNameChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Event only, no refresh; the string is stored as given.
        /// </summary>
        public string HeaderImage
        {
            get
            {
                return this._HeaderImage;
            }
            set
            {
                this._HeaderImage = value;
                if (this.HeaderImageChanged != null)
                    this.HeaderImageChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Replacing the list raises the event but does not refresh. Adding to the list returned by
        /// the getter changes the same instance and raises nothing.
        /// </summary>
        public List<string> BarcodeTypeList
        {
            get
            {
                return this._BarcodeTypeList;
            }
            set
            {
                this._BarcodeTypeList = value;
                if (this.BarcodeTypeListChanged != null)
                    this.BarcodeTypeListChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Every assignment raises the event and refreshes, even when the value is unchanged. Any
        /// byte is stored without comparing it to the length of BarcodeTypeList.
        /// </summary>
        public byte BarcodeTypeListIndex
        {
            get
            {
                return this._BarcodeTypeListIndex;
            }
            set
            {
                this._BarcodeTypeListIndex = value;
                if (this.BarcodeTypeListIndexChanged != null)
                    this.BarcodeTypeListIndexChanged(this, EventArgs.Empty);

                // Runs after the event, so handlers already see the new index before any refresh
                // starts.
                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Plain storage with no event and no refresh.
        /// </summary>
        public List<string> BarcodeTypes
        {
            get
            {
                return this._BarcodeTypes;
            }
            set
            {
                this._BarcodeTypes = value;
            }
        }

        public List<string> MilSizeList
        {
            get
            {
                return this._MilSizeList;
            }
            set
            {
                this._MilSizeList = value;
                if (this.MilSizeListChanged != null)
                    this.MilSizeListChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Plain storage with no event and no refresh, unlike MilSizeListIndex.
        /// </summary>
        public string MilSizeDesc
        {
            get
            {
                return this._MilSizeDesc;
            }
            set
            {
                this._MilSizeDesc = value;
            }
        }
        /// <summary>
        /// Same pattern as BarcodeTypeListIndex: event, then refresh, with no check against the
        /// length of MilSizeList.
        /// </summary>
        public int MilSizeListIndex
        {
            get
            {
                return this._MilSizeListIndex;
            }
            set
            {
                this._MilSizeListIndex = value;
                if (this.MilSizeListIndexChanged != null)
                    this.MilSizeListIndexChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Stored only; no event and no refresh.
        /// </summary>
        public bool IsBluetoothScanner
        {
            get
            {
                return this._IsBluetoothScanner;
            }
            set
            {
                this._IsBluetoothScanner = value;
            }
        }
        public bool BarcodeLayoutCaptions
        {
            get
            {
                return this._BarcodeLayoutCaptions;
            }
            set
            {
                this._BarcodeLayoutCaptions = value;
                if (this.BarcodeLayoutCaptionsChanged != null)
                    this.BarcodeLayoutCaptionsChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Setting true clears BarcodeLayoutAllParameters through its setter, which receives false
        /// and so does not call back here. That inner setter raises its own event and ApplyChanges
        /// first, so with AutoRefresh on, one assignment of true refreshes twice. Assigning false
        /// leaves the other flag as it is, so both can be false.
        /// </summary>
        public bool BarcodeLayoutDefaultParameters
        {
            get
            {
                return this._BarcodeLayoutDefaultParameters;
            }
            set
            {
                this._BarcodeLayoutDefaultParameters = value;
                if (value)
                {
                    this.BarcodeLayoutAllParameters = false;
                }
                if (this.BarcodeLayoutDefaultParametersChanged != null)
                    this.BarcodeLayoutDefaultParametersChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Mirror of BarcodeLayoutDefaultParameters: true clears that flag through its setter, and
        /// false leaves it unchanged.
        /// </summary>
        public bool BarcodeLayoutAllParameters
        {
            get
            {
                return this._BarcodeLayoutAllParameters;
            }
            set
            {
                this._BarcodeLayoutAllParameters = value;
                if (value)
                {
                    this.BarcodeLayoutDefaultParameters = false;
                }

                if (this.BarcodeLayoutAllParametersChanged != null)
                    this.BarcodeLayoutAllParametersChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// No change event, only ApplyChanges; the same holds for the other rule and scanner
        /// options below.
        /// </summary>
        public bool FirstEnableParamsBarcode
        {
            get
            {
                return this._FirstEnableParamsBarcode;
            }
            set
            {
                this._FirstEnableParamsBarcode = value;
                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Refresh only, no event.
        /// </summary>
        public bool LastDisableParamsBarcode
        {
            get
            {
                return this._LastDisableParamsBarcode;
            }
            set
            {
                this._LastDisableParamsBarcode = value;
                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Refresh only, no event; starts true.
        /// </summary>
        public bool DisableAllRuleSets
        {
            get
            {
                return this._DisableAllRuleSets;
            }
            set
            {
                this._DisableAllRuleSets = value;
                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Refresh only, no event; starts true.
        /// </summary>
        public bool EraseAllRules
        {
            get
            {
                return this._EraseAllRules;
            }
            set
            {
                this._EraseAllRules = value;
                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Refresh only, no event.
        /// </summary>
        public bool PrintAllScannerModels
        {
            get
            {
                return this._PrintAllScannerModels;
            }
            set
            {
                this._PrintAllScannerModels = value;
                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Unlike the other list setters, replacing this list also calls ApplyChanges.
        /// </summary>
        public List<string> BarcodesPerPageList
        {
            get
            {
                return this._BarcodesPerPageList;
            }
            set
            {
                this._BarcodesPerPageList = value;
                if (this.BarcodesPerPageListChanged != null)
                    this.BarcodesPerPageListChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Event, then refresh; the index is not compared to the list's length.
        /// </summary>
        public int BarcodesPerPageListIndex
        {
            get
            {
                return this._BarcodesPerPageListIndex;
            }
            set
            {
                this._BarcodesPerPageListIndex = value;
                if (this.BarcodesPerPageListIndexChanged != null)
                    this.BarcodesPerPageListIndexChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Event, then refresh, on every assignment of true or false.
        /// </summary>
        public bool BarcodeLayoutResetToDefaults
        {
            get
            {
                return this._BarcodeLayoutResetToDefaults;
            }
            set
            {
                this._BarcodeLayoutResetToDefaults = value;
                if (this.BarcodeLayoutResetToDefaultsChanged != null)
                    this.BarcodeLayoutResetToDefaultsChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Event, then refresh.
        /// </summary>
        public GlobalEnumerations.BarcodeProgrammingDefaultTypes DefaultType
        {
            get
            {
                return this._DefaultType;
            }
            set
            {
                this._DefaultType = value;
                if (this.DefaultTypeChanged != null)
                    this.DefaultTypeChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }

        /// <summary>
        /// Event only; replacing the page size list does not refresh.
        /// </summary>
        public List<string> PageSizeList
        {
            get
            {
                return this._PageSizeList;
            }
            set
            {
                this._PageSizeList = value;
                if (this.PageSizeListChanged != null)
                    this.PageSizeListChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Stored as a byte, so only positions 0 to 255 can be held; each assignment raises the
        /// event and refreshes.
        /// </summary>
        public byte PageSizeListIndex
        {
            get
            {
                return this._PageSizeListIndex;
            }
            set
            {
                this._PageSizeListIndex = value;
                if (this.PageSizeListIndexChanged != null)
                    this.PageSizeListIndexChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Trace for true: _Portrait becomes true, the Landscape setter receives false and raises
        /// LandscapeChanged but skips its refresh because _Landscape is now false, then
        /// PortraitChanged fires and one refresh runs. Assigning false leaves Landscape unchanged
        /// and does not refresh, so both flags can read false.
        /// </summary>
        public bool Portrait
        {
            get
            {
                return this._Portrait;
            }
            set
            {
                this._Portrait = value;
                if (value)
                {
                    this.Landscape = false;
                }
                if (this.PortraitChanged != null)
                    this.PortraitChanged(this, EventArgs.Empty);
                // Only the side that ends up true refreshes, so switching orientation refreshes
                // once rather than twice.
                if (this._Portrait)
                    this.ApplyChanges();
            }
        }
        /// <summary>
        /// Mirror of Portrait: true clears Portrait without a second refresh, and false neither
        /// changes Portrait nor refreshes.
        /// </summary>
        public bool Landscape
        {
            get
            {
                return this._Landscape;
            }
            set
            {
                this._Landscape = value;
                if (value)
                {
                    this.Portrait = false;
                }
                if (this.LandscapeChanged != null)
                    this.LandscapeChanged(this, EventArgs.Empty);
                if (this._Landscape)
                    this.ApplyChanges();
            }
        }
        /// <summary>
        /// Stored without a range check, then the event, then a refresh; the other three margins
        /// behave the same.
        /// </summary>
        public double LeftMargin
        {
            get
            {
                return this._LeftMargin;
            }
            set
            {
                this._LeftMargin = value;
                if (this.LeftMarginChanged != null)
                    this.LeftMarginChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        public double TopMargin
        {
            get
            {
                return this._TopMargin;
            }
            set
            {
                this._TopMargin = value;
                if (this.TopMarginChanged != null)
                    this.TopMarginChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        public double RightMargin
        {
            get
            {
                return this._RightMargin;
            }
            set
            {
                this._RightMargin = value;
                if (this.RightMarginChanged != null)
                    this.RightMarginChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        public double BottomMargin
        {
            get
            {
                return this._BottomMargin;
            }
            set
            {
                this._BottomMargin = value;
                if (this.BottomMarginChanged != null)
                    this.BottomMarginChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Replacing the document raises DocumentChanged but does not refresh. CreateDocument
        /// changes the current instance in place and raises nothing.
        /// </summary>
        public FixedDocument Document
        {
            get
            {
                return this._Document;
            }
            set
            {
                this._Document = value;
                if (this.DocumentChanged != null)
                    this.DocumentChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Plain flag with no event and no refresh, like ImageSettingsReport.
        /// </summary>
        public bool CableBasicReport
        {
            get
            {
                return this._cableBasicReport;
            }
            set
            {
                this._cableBasicReport = value;
            }
        }
        public bool ImageSettingsReport
        {
            get
            {
                return this._imageSettingsReport;
            }
            set
            {
                this._imageSettingsReport = value;
            }
        }

        #region Reporting
        /// <summary>
        /// Plain storage with no event and no refresh.
        /// </summary>
        public FixedDocumentSequence DocumentSequence
        {
            get
            {
                return this._DocumentSequence;
            }
            set
            {
                this._DocumentSequence = value;
            }
        }
        /// <summary>
        /// Raises ZoomChanged but does not refresh; the value is stored without a range check.
        /// </summary>
        public double Zoom
        {
            get
            {
                return this._Zoom;
            }
            set
            {
                this._Zoom = value;
                if (this.ZoomChanged != null)
                    this.ZoomChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Event, then refresh, so a new pairing barcode can rebuild the report.
        /// </summary>
        public string PairingBarcode
        {
            get
            {
                return this._PairingBarcode;
            }
            set
            {
                this._PairingBarcode = value;
                if (this.PairingBarcodeChanged != null)
                    this.PairingBarcodeChanged(this, EventArgs.Empty);

                this.ApplyChanges();
            }
        }
        /// <summary>
        /// Stored only. Setting it to true applies to later changes and does not trigger a refresh
        /// for settings already changed.
        /// </summary>
        public bool AutoRefresh
        {
            get
            {
                return this._AutoRefresh;
            }
            set
            {
                this._AutoRefresh = value;
            }
        }
        #endregion

        #endregion


        #region Events
        /// <summary>
        /// Each event is raised with EventArgs.Empty by its property's setter after the backing
        /// field is written.
        /// </summary>
        public event EventHandler BarcodeReportTypeChanged;
        public event EventHandler ConfigNameChanged;
        public event EventHandler HeaderImageChanged;
        public event EventHandler BarcodeTypeListChanged;
        public event EventHandler BarcodeTypeListIndexChanged;
        public event EventHandler MilSizeListChanged;
        public event EventHandler MilSizeListIndexChanged;
        public event EventHandler BarcodeLayoutCaptionsChanged;
        public event EventHandler BarcodeLayoutDefaultParametersChanged;
        public event EventHandler BarcodeLayoutAllParametersChanged;
        public event EventHandler BarcodesPerPageListChanged;
        public event EventHandler BarcodesPerPageListIndexChanged;
        public event EventHandler BarcodeLayoutResetToDefaultsChanged;
        public event EventHandler DefaultTypeChanged;
        public event EventHandler PageSizeListChanged;
        public event EventHandler PageSizeListIndexChanged;
        public event EventHandler PortraitChanged;
        public event EventHandler LandscapeChanged;
        public event EventHandler LeftMarginChanged;
        public event EventHandler TopMarginChanged;
        public event EventHandler RightMarginChanged;
        public event EventHandler BottomMarginChanged;
        public event EventHandler DocumentChanged;
        public event EventHandler ZoomChanged;
        public event EventHandler PairingBarcodeChanged;
        #endregion


        /// <summary>
        /// The only gate between the setters and RefreshReport. While AutoRefresh is false every
        /// call does nothing, so a caller can change several settings and then refresh once.
        /// </summary>
        private void ApplyChanges()
        {
            if (this._AutoRefresh)
            {
                RefreshReport();
            }
        }

        /// <summary>
        /// Writes backing fields directly, so no Changed events and no refreshes fire while the
        /// sample state is built. It appends to the existing lists, so a second call duplicates
        /// their entries. The selections it leaves are "2D Barcode" at index 1, "15" at mil size
        /// index 2, "10" at barcodes-per-page index 4 and "B4" at page size index 2.
        /// </summary>
        private void GenerateTestData()
        {
            this._BarcodeTypeList.Add("1D Barcode");
            this._BarcodeTypeList.Add("2D Barcode");
            this._BarcodeTypeListIndex = 1;

            this._MilSizeList.Add("5");
            this._MilSizeList.Add("10");
            this._MilSizeList.Add("15");
            this._MilSizeList.Add("20");
            this._MilSizeListIndex = 2;

            this._BarcodeLayoutCaptions = true;
            this._BarcodeLayoutDefaultParameters = true;

            this._BarcodesPerPageList.Add("2");
            this._BarcodesPerPageList.Add("4");
            this._BarcodesPerPageList.Add("6");
            this._BarcodesPerPageList.Add("8");
            this._BarcodesPerPageList.Add("10");
            this._BarcodesPerPageListIndex = 4;

            // Sets both orientation fields as a consistent pair, since the setters would also
            // raise events.
            this._Portrait = false;
            this._Landscape = true;

            this._PageSizeList.Add("A4");
            this._PageSizeList.Add("A3");
            this._PageSizeList.Add("B4");
            this._PageSizeList.Add("Lettter");
            this._PageSizeListIndex = 2;

            this._LeftMargin = 1.0;
            this._TopMargin = 2.0;
            this._RightMargin = 3.0;
            this._BottomMargin = 4.0;

            CreateDocument();
        }

        /// <summary>
        /// Appends one white page with a title text to the existing _Document without raising
        /// DocumentChanged, so each call adds another page instead of replacing the first. The
        /// paginator page size and the fixed page's width and height use the same values, so the
        /// page fills the paginated area.
        /// </summary>
        private void CreateDocument()
        {
            this._Document.DocumentPaginator.PageSize = new Size(816d, 1056d);

            PageContent page = new PageContent();
            FixedPage fixedPage = new FixedPage();
            fixedPage.Background = Brushes.White;
            fixedPage.Width = 816d;
            fixedPage.Height = 1056d;
            // Attaches the FixedPage as the content of the PageContent through IAddChild before
            // the page is added to the document.
            if (page is System.Windows.Markup.IAddChild)
            {
                ((System.Windows.Markup.IAddChild)page).AddChild(fixedPage);
            }

            TextBlock textBlock = new TextBlock();
            textBlock.Text = MeltaLor.Properties.MeltaLorRes.NG123ReportTestingTitle;
            textBlock.FontSize = 24d;
            textBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");
            // Places the title 72 units from the left and top edges of the fixed page.
            FixedPage.SetLeft(textBlock, 72d);
            FixedPage.SetTop(textBlock, 72d);
            fixedPage.Children.Add(textBlock);

            this._Document.Pages.Add(page);
        }



    }
}
