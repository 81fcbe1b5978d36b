/*
 * Describes a report paper size and turns it into RTF page-setup control words. The full
 * constructor parses the code string as a PageMediaSizeName to build a PageMediaSize from the
 * stored width and height. GetPaperEncoding parses that same code again, picks an RTF paper-size
 * number and twip dimensions, and swaps the dimensions for landscape. An instance made with the
 * single-string constructor has a null code, so encoding it logs an error and yields an empty
 * string.
 */
using System;
using System.Printing;
using System.Windows;
using System.Drawing.Printing;

namespace EvraLin
{
    public class PaperType
    {
        /// <summary>Report PageOrientation values: 1 is landscape (the reports widen columns for it).</summary>
        public enum orientationType
        {
            Portrait = 0,
            Landscape = 1
        }

        private string paperName ;
        private string paperDesc;
        /// <summary>
        /// Holds a PageMediaSizeName member name; both the constructor and GetPaperEncoding parse
        /// it case-sensitively, so it must match an enum name exactly.
        /// </summary>
        private string paperCode;
        private double width;
        private double height;
        private int paperID;
        private int paperTypeCode;
        private PageMediaSize paperMediaSize;

        /// <summary>
        /// DEFAULT and LETTER share the value 1; GetPaperEncoding writes these numbers after \psz.
        /// </summary>
        public const int RTF_CODE_PAPER_SIZE_DEFAULT = 1;
        public const int RTF_CODE_PAPER_SIZE_LETTER = 1;
        public const int RTF_CODE_PAPER_SIZE_A4 = 9;
        public const int RTF_CODE_PAPER_SIZE_LEGAL = 5;
        /// <summary>
        /// Width and height are treated as 1/96-inch units, so dividing by this and multiplying by
        /// MATRIC_CONV gives twips: a width of 816 becomes 816 / 96 * 1440 = 12240.
        /// </summary>
        private const int REPORT_PAGE_DPI = 96;
        private const int MATRIC_CONV = 1440; //twips per inch 


        public PaperType()
        {
        }

        /// <summary>
        /// Stores the second argument as the code and the description in both PaperName and
        /// PaperDesc. Enum.Parse throws if the code is not a PageMediaSizeName name, and nothing
        /// here catches it.
        /// </summary>
        public PaperType(int PaperID , string PaperName, double Width,double Height ,string paperDescription , int paperTypCode )
        {
            paperID = PaperID;
            paperCode = PaperName;
            paperName = paperDescription;
            width = Width;
            height = Height;
            paperDesc = paperDescription;
            paperTypeCode = paperTypCode;
            paperMediaSize = new PageMediaSize(((PageMediaSizeName)Enum.Parse(typeof(PageMediaSizeName), paperCode)), width, height);

        }

        /// <summary>
        /// Sets only the name, leaving the code, sizes and media size at their defaults, so
        /// GetPaperEncoding on such an instance fails the parse and returns an empty string.
        /// </summary>
        public PaperType(string paperNameDesc)
        {
            paperName = paperNameDesc;
        }

        
       
        public string PaperName
        {
            get
            {
                return paperName;
            }
            set
            {
                paperName = value ;
            }
        }
        
        public string PaperDesc
        {

            get
            {
                return paperDesc;
            }
            set
            {
                paperDesc=value;
            }
            

        }

        public string PaperCode
        {
            get
            {
                return paperCode;
            }
            set
            {
                paperCode = value;
            }
        

        }

        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width=value;
            }
        }
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
        public int PaperID
        {
            get
            {
                return paperID;
            }
            set
            {
                paperID = value;
            }


        }
        public int PaperTypeCode
        {
            get
            {
                return paperTypeCode;
            }
            set
            {
                paperTypeCode = value;
            }
        }

        public PageMediaSize PaperMediaSize
        {
            get
            {
                return paperMediaSize;
            }
            set
            {
                paperMediaSize = value;
            }
        }

        /// <summary>
        /// Builds the RTF size and orientation words, e.g. Letter in portrait yields
        /// \psz1\paperw12240\paperh15840. Any exception, including a failed parse of the code, is
        /// logged and an empty string is returned.
        /// </summary>
        public string GetPaperEncoding(bool landscape)
        {
            try
            {

                string rtfPaperSizeCode = "";
                string paperWidth = "";
                string paperHeight = "";
                string orientation = "";
                switch ((PageMediaSizeName)Enum.Parse(typeof(PageMediaSizeName), paperCode))
                {
                    case PageMediaSizeName.NorthAmericaLetter:
                        rtfPaperSizeCode = RTF_CODE_PAPER_SIZE_LETTER.ToString();
                        // 8.5 * 1440 = 12240 and 11 * 1440 = 15840 twips.
                        paperWidth = ((int)(8.5 * MATRIC_CONV)).ToString();
                        paperHeight = ((int)(11 * MATRIC_CONV)).ToString();
                        break;
                    case PageMediaSizeName.ISOA4:

                        rtfPaperSizeCode = RTF_CODE_PAPER_SIZE_A4.ToString();
                        // A4 uses fixed twip strings rather than a computation.
                        paperWidth = "11909";
                        paperHeight = "16834";
                        break;
                    case PageMediaSizeName.NorthAmericaLegal:
                        rtfPaperSizeCode = RTF_CODE_PAPER_SIZE_LEGAL.ToString();
                        paperWidth = ((int)(8.5 * MATRIC_CONV)).ToString();
                        // 14 * 1440 = 20160 twips; the width is the same as Letter's.
                        paperHeight = ((int)(14 * MATRIC_CONV)).ToString();
                        break;
                    case PageMediaSizeName.NorthAmericaLegalExtra:
                        rtfPaperSizeCode = RTF_CODE_PAPER_SIZE_LEGAL.ToString();
                        // LegalExtra and Tabloid take their size from the stored width and height;
                        // the int cast drops any fraction.
                        paperWidth = ((int)(width / REPORT_PAGE_DPI * MATRIC_CONV)).ToString();
                        paperHeight = ((int)((height / REPORT_PAGE_DPI) * MATRIC_CONV)).ToString();
                        break;
                    case PageMediaSizeName.NorthAmericaTabloid:
                        // Tabloid writes the Letter size code, while its dimensions come from the
                        // stored size.
                        rtfPaperSizeCode = RTF_CODE_PAPER_SIZE_LETTER.ToString();                       
                        paperWidth = ((int)(width / REPORT_PAGE_DPI * MATRIC_CONV)).ToString();
                        paperHeight = ((int)((height / REPORT_PAGE_DPI) * MATRIC_CONV)).ToString();                                             
                        break;
                    default:
                        // Any other size name falls back to the A4 code and dimensions.
                        rtfPaperSizeCode = RTF_CODE_PAPER_SIZE_A4.ToString();
                        paperWidth = "11909";
                        paperHeight = "16834";
                        break;
                }
                // Landscape prepends the section landscape flag and swaps width and height, so
                // Letter becomes \lndscpsxn\psz1\paperw15840\paperh12240.
                if (landscape)
                {
                    orientation = @"\lndscpsxn";
                    string tempPaperValue = paperWidth; 
                    paperWidth = paperHeight ;
                    paperHeight = tempPaperValue;
                }
                return orientation + @"\psz" + rtfPaperSizeCode +@"\paperw" + paperWidth+ @"\paperh" + paperHeight;
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
                return "";
            }
        }

    }
}
