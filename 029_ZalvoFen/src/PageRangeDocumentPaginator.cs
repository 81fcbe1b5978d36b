using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ZalvoFen
{
    /// <summary>
    /// Hands on only the pages of a user page range (1-based, both ends included) of another
    /// paginator, so a print dialog's page selection prints just those pages.
    /// </summary>
    public class PageRangeDocumentPaginator : DocumentPaginator
    {
        private readonly DocumentPaginator _Paginator;
        private readonly int _StartIndex;
        private readonly int _EndIndex;

        public PageRangeDocumentPaginator(DocumentPaginator paginator, PageRange pageRange)
        {
            _Paginator = paginator;
            if (!_Paginator.IsPageCountValid)
                _Paginator.ComputePageCount();
            _StartIndex = Math.Max(pageRange.PageFrom - 1, 0);
            _EndIndex = Math.Min(pageRange.PageTo - 1, _Paginator.PageCount - 1);
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            return _Paginator.GetPage(pageNumber + _StartIndex);
        }

        public override bool IsPageCountValid { get { return true; } }

        public override int PageCount
        {
            get { return (_EndIndex < _StartIndex) ? 0 : (_EndIndex - _StartIndex + 1); }
        }

        public override Size PageSize
        {
            get { return _Paginator.PageSize; }
            set { _Paginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source { get { return _Paginator.Source; } }
    }
}
