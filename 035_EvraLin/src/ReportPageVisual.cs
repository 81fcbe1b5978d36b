/*
 * Groups the visual, page content and fixed page objects that make up one report page.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;

namespace EvraLin
{
    public class ReportPageVisual 
    {
        public DrawingVisual pageVisual;
        public Visual pgVisual;
        public PageContent pgContent;
        public FixedPage fixedPage;             
    }
}
