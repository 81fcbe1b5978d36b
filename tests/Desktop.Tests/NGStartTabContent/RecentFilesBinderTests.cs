using System;
using System.Collections.ObjectModel;
using MeltaLor;
using NGStartTabContent;
using Xunit;

namespace Desktop.Tests.NGStartTabContent
{
    public class RecentFilesBinderTests
    {
        [Fact]
        public void SortedListKeepsOrderAndPadsToTenRows()
        {
            var files = new ObservableCollection<FileItem>
            {
                new FileItem(GlobalEnumerations.FileTypes.CONFIG, "b", "1", "/tmp/b.scncfg", "M1", DateTime.Now),
                new FileItem(GlobalEnumerations.FileTypes.SMS, "a", "1", "/tmp/a.sms", "M2", DateTime.Now),
            };
            var binder = new RecentFilesBINDER(files);
            binder.LoadSortedRecentFilesList(files);   // a second load must not stack rows

            // Two files plus eight padding rows make ten; a second load that added rows would go
            // past ten.
            Assert.Equal(10, binder.Count);
            Assert.Same(files[0], binder[0]);
            Assert.Same(files[1], binder[1]);
            // Padding rows carry the UnSaved type code.
            Assert.Equal(GlobalEnumerations.FileTypes.UnSaved, binder[9].FileTypeCode);
            Assert.Equal("", binder[9].FileType);   // a padding row shows no type
        }
    }
}
