using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Syncfusion.Pdf;

namespace AdvancedPDFEditor.Views
{
    // One page of the open document as the thumbnail list shows it (singleThumbNailViewModel_0.pdfPages).
    public class cPDFLoadDoc : INotifyPropertyChanged
    {
        private int int_0;
        private int int_1;
        private int int_2;
        private int int_3;
        private SizeF sizeF_0;
        private int int_4;
        private int int_5;
        private int int_6;
        private bool bool_0;
        private bool bool_1;
        private ImageSource imageSource_0;
        private string string_0;

        public event PropertyChangedEventHandler PropertyChanged;

        private void method_0<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // Page index in the document.
        public int Id { get { return int_4; } set { method_0(ref int_4, value); } }

        // Page number shown under the thumbnail.
        public int nPageNumber { get { return int_5; } set { method_0(ref int_5, value); } }

        // Position in the thumbnail list.
        public int PageVisibleIndex { get { return int_6; } set { method_0(ref int_6, value); } }

        public int PDFWidth { get { return int_0; } set { method_0(ref int_0, value); } }

        public int PDFHeight { get { return int_1; } set { method_0(ref int_1, value); } }

        public int AngleRotate { get { return int_2; } set { method_0(ref int_2, value); } }

        public bool IsSelectedOption { get { return bool_0; } set { method_0(ref bool_0, value); } }

        public bool IsSelectedChk { get { return bool_1; } set { method_0(ref bool_1, value); } }

        public ImageSource imgPage { get { return imageSource_0; } set { method_0(ref imageSource_0, value); } }

        public string PageThumbPath { get { return string_0; } set { method_0(ref string_0, value); } }

        public PdfLoadedPage LoadPdfPage { get; set; }

        public string CompleteStatusMessage { get; set; }

        // Id of the document (tab) the page belongs to.
        public int method_1()
        {
            return int_3;
        }

        public void method_2(int documentId)
        {
            int_3 = documentId;
        }

        // Clears the page's selection (on entering the pages view); true so that All() visits every page.
        public bool method_2()
        {
            IsSelectedOption = false;
            IsSelectedChk = false;
            return true;
        }

        // Index and kind of the source the page came from.
        public int SourceIndex { get; private set; }

        public int SourceType { get; private set; }

        public int PageCount { get; private set; }

        public void method_6(int sourceIndex)
        {
            SourceIndex = sourceIndex;
        }

        public void method_8(int pageCount)
        {
            PageCount = pageCount;
        }

        public void method_10(int sourceType)
        {
            SourceType = sourceType;
        }

        // Page size in points.
        public SizeF method_19()
        {
            return sizeF_0;
        }

        public void method_20(SizeF size)
        {
            sizeF_0 = size;
        }
    }
}
