/*
 * Holds one annotation entry for a WPF comment list. Each setter stores its value and then raises
 * PropertyChanged with the public property's name, so bound controls refresh. The Visibility
 * members let the view show or hide the page header and the comment parts for each entry. Setters
 * neither compare the new value with the old nor validate it, so assigning the same value raises
 * the event again.
 */
using System.ComponentModel;
using System.Windows.Media;
using System.Windows;

namespace AdvancedPDFEditor.AppClasses
{
    public class cCommentDetails : INotifyPropertyChanged
    {

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; NotifyPropertyChanged("Name"); }
        }

        private string _Auther;
        public string Auther
        {
            get { return _Auther; }
            set { _Auther = value; NotifyPropertyChanged("Auther"); }
        }

        /// <summary>
        /// The raised name is "Annottype", the spelling of the public property and not of this
        /// field, so bindings must use that spelling.
        /// </summary>
        private string _AnnotType;
        public string Annottype
        {
            get { return _AnnotType; }
            set { _AnnotType = value; NotifyPropertyChanged("Annottype"); }
        }

        private string _TimeStamp;
        public string Timestamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; NotifyPropertyChanged("Timestamp"); }
        }

        private ImageSource _ImgSource;
        public ImageSource ImgSource
        {
            get { return _ImgSource; }
            set { _ImgSource = value; NotifyPropertyChanged("ImgSource"); }
        }

        private string _Comments;
        public string Comments
        {
            get { return _Comments; }
            set { _Comments = value; NotifyPropertyChanged("Comments"); }
        }

        private string _Contents;
        public string Contents
        {
            get { return _Contents; }
            set { _Contents = value; NotifyPropertyChanged("Contents"); }
        }

        /// <summary>
        /// The three row heights are plain ints with no range check, so zero or negative values are
        /// stored as given.
        /// </summary>
        private int _MainRowHeight;
        public int MainRowHeight
        {
            get { return _MainRowHeight; }
            set { _MainRowHeight = value; NotifyPropertyChanged("MainRowHeight"); }
        }

        private int _CommentRowHeight;
        public int CommentRowHeight
        {
            get { return _CommentRowHeight; }
            set { _CommentRowHeight = value; NotifyPropertyChanged("CommentRowHeight"); }
        }

        private int _ContentRowHeight;
        public int ContentRowHeight
        {
            get { return _ContentRowHeight; }
            set { _ContentRowHeight = value; NotifyPropertyChanged("ContentRowHeight"); }
        }

        /// <summary>
        /// Page holds text and PageIndex holds a number, and nothing in this class keeps the two in
        /// step.
        /// </summary>
        private string _Page;
        public string Page
        {
            get { return _Page; }
            set { _Page = value; NotifyPropertyChanged("Page"); }
        }

        /// <summary>
        /// Bounds is a System.Drawing.RectangleF, a value type that the getter returns as a copy.
        /// To change it and raise the event, assign a whole new rectangle.
        /// </summary>
        private System.Drawing.RectangleF _rectangleF;
        public System.Drawing.RectangleF Bounds
        {
            get { return _rectangleF; }
            set { _rectangleF = value; NotifyPropertyChanged("Bounds"); }
        }

        private int _PageIndex;
        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; NotifyPropertyChanged("PageIndex"); }
        }

        private Visibility _headerVisibilty;
        public Visibility EnablePageHeader
        {
            get { return _headerVisibilty; }
            set { _headerVisibilty = value; NotifyPropertyChanged("EnablePageHeader"); }
        }

        private Visibility _commentVisibilty;
        public Visibility EnableComments
        {
            get { return _commentVisibilty; }
            set { _commentVisibilty = value; NotifyPropertyChanged("EnableComments"); }
        }

        /// <summary>
        /// DisableComments is independent of EnableComments, so a caller that wants them to act as
        /// opposites must set both.
        /// </summary>
        private Visibility _DcommentVisibilty;
        public Visibility DisableComments
        {
            get { return _DcommentVisibilty; }
            set { _DcommentVisibilty = value; NotifyPropertyChanged("DisableComments"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. With no subscribers, the setter just
        /// stores the value.
        /// </summary>
        void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

    }
}
