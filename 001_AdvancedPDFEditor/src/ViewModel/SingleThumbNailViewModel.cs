/*
 * Holds bindable state for a page thumbnail view: two column counts that start at 1, the loaded
 * page collection, a page number and an HTML text. Every setter except PageNumber raises
 * PropertyChanged with its own property name, so bound controls refresh when these values are
 * replaced.
 */
using AdvancedPDFEditor.Views;
using System.Collections.ObjectModel;
using Tweak.MvvmToolkit.Light;

namespace AdvancedPDFEditor.ViewModel
{
    public class SingleThumbNailViewModel : ViewModelBase
    {
        public SingleThumbNailViewModel()
        {
        }

        #region "Global Variables"

        int _ThumbNailColumnCount = 1;
        public int ThumbNailColumnCount
        {
            get { return _ThumbNailColumnCount; }
            set
            {
                 _ThumbNailColumnCount = value;
                RaisePropertyChanged("ThumbNailColumnCount");
            }
        }


        int _ThumbNailColumnCountPages = 1;
        public int ThumbNailColumnCountPages
        {
            get { return _ThumbNailColumnCountPages; }
            set
            {
                _ThumbNailColumnCountPages = value;
                RaisePropertyChanged("ThumbNailColumnCountPages");
            }
        }

        /// <summary>
        /// This is null until assigned. The setter notifies only when the whole collection is
        /// swapped; adds and removes inside it raise the ObservableCollection's own change events.
        /// </summary>
        private ObservableCollection<cPDFLoadDoc> _pdfPages;
        public ObservableCollection<cPDFLoadDoc> pdfPages
        {

            get
            {
                return _pdfPages;
            }
            set
            {
                _pdfPages = value;
                RaisePropertyChanged("pdfPages");
            }
        }

        #endregion

        #region

        int _PageNumber;
        public int PageNumber
        {
            get { return _PageNumber; }
            set
            {
                // No notification is raised here, so bindings do not pick up a new PageNumber
                // after their first read.
                _PageNumber = value;
            }
        }
        #endregion

        #region [HtmlText]

        private string _HtmlText;

        public string HtmlText
        {
            get
            {
                return _HtmlText;
            }
            set
            {
                _HtmlText = value;
                RaisePropertyChanged("HtmlText");
            }
        }
        #endregion

     
    }
}
