/*
 * Holds text settings, a logo and up to 25 titles for display. Assigning a logo bitmap also stores
 * a PNG-encoded copy in memory, rewound to its start, for readers of LogoBitmapStream.
 */
using System.Windows.Media.Imaging;
using System.IO;

namespace EvraLin
{
  public class ResourceInfo
  {
    private string heading1                           = "";
	  private string logoFile                           = "";
	  private string hyperlink                          = "";
    private string footerTextLine1                    = "";
    private string footerTextLine2                    = "";
    private string footerPageNumFormat                = "";
    private string waitMessage                        = "";

    private BitmapSource logoBitmap                   = null;
    /// <summary>
    /// Null until LogoBitmap is first set, and each later set replaces it with a new stream.
    /// </summary>
    private MemoryStream bitmapStream                 = null;

	private const int MAX_TITLES                      = 25;
    /// <summary>
    /// There are 25 slots, each null until assigned.
    /// </summary>
    public string[] title                             = new string[MAX_TITLES];

	public string Heading1
	{
		get { return heading1; }
		set { heading1 = value; }
	}
		
	public string LogoFile
	{
		get { return logoFile; }
		set { logoFile = value; }
	}

    public BitmapSource LogoBitmap
    {
      get { return logoBitmap; }
      set 
      {
        logoBitmap = value;

        bitmapStream = new MemoryStream();
        PngBitmapEncoder bitmapEncoder = new PngBitmapEncoder();
        bitmapEncoder.Frames.Add(BitmapFrame.Create(logoBitmap));
        bitmapEncoder.Save(bitmapStream);
        // Save leaves the position at the end, so rewinding lets a reader of LogoBitmapStream
        // start from the first PNG byte.
        bitmapStream.Seek(0, SeekOrigin.Begin);
      }
    }

    /// <summary>
    /// There is no setter, so this stream changes only through LogoBitmap and holds the encoding of
    /// the last bitmap assigned.
    /// </summary>
    public MemoryStream LogoBitmapStream
    {
      get { return bitmapStream; }
    }

    public string Hyperlink
    {
      get { return hyperlink; }
      set { hyperlink = value; }
    }

		public string FooterPageNumFormat
		{
			get { return footerPageNumFormat; }
			set { footerPageNumFormat = value; }
		}

    public string FooterTextLine1
    {
      get { return footerTextLine1; }
      set { footerTextLine1 = value; }
    }

    public string FooterTextLine2
    {
      get { return footerTextLine2; }
      set { footerTextLine2 = value; }
    }
    
    public string WaitMessage
    {
      get { return waitMessage; }
      set { waitMessage = value; }
    }
}
}
