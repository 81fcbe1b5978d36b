/*
 * Declares a tab item for the start tab with only a default constructor.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace NGStartTabContent
{
    public class NGCustomTabPage:TabItem 
    {
        public NGCustomTabPage() : base()
        {
            
        }

    }
}
