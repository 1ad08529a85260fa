using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AdvancedPDFEditor.ExtendedControls
{
    /// <summary>
    ///     Class represents button with image
    /// </summary>
    public class ImageButton : Button
    {
        /// <summary>
        ///     Source property
        /// </summary>
        public static DependencyProperty SourceProperty
            = DependencyProperty.Register("Source", typeof(DrawingImage), typeof(ImageButton));

        /// <summary>
        ///     Source width property
        /// </summary>
        public static DependencyProperty SourceWidthProperty
           = DependencyProperty.Register("SourceWidth", typeof(int), typeof(ImageButton));

        /// <summary>
        ///     Source height property
        /// </summary>
        public static DependencyProperty SourceHeightProperty
           = DependencyProperty.Register("SourceHeight", typeof(int), typeof(ImageButton));

        /// <summary>
        ///     Corner radius property
        /// </summary>
        public static DependencyProperty CornerRadiusProperty
           = DependencyProperty.Register("CornerRadius", typeof(int), typeof(ImageButton));

        /// <summary>
        ///     Class constructor
        /// </summary>
        static ImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        /// <summary>
        ///     Gets or sets source 
        /// </summary>
        public DrawingImage Source
        {
            get { return (DrawingImage)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        ///     Gets or sets source width
        /// </summary>
        public int SourceWidth
        {
            get { return (int)GetValue(SourceWidthProperty); }
            set { SetValue(SourceWidthProperty, value); }
        }

        /// <summary>
        ///     Gets or sets source height
        /// </summary>
        public int SourceHeight
        {
            get { return (int)GetValue(SourceHeightProperty); }
            set { SetValue(SourceHeightProperty, value); }
        }

        /// <summary>
        ///     Gets or sets corner radius
        /// </summary>
        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }
}
