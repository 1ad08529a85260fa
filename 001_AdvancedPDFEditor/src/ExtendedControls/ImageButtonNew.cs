using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AdvancedPDFEditor.ExtendedControls
{
    /// <summary>
    /// A class extended from the <see cref="System.Windows.Controls.Button"/> class.
    /// </summary>
    public class ImageButtonNew : Button
    {
        #region Constructors 

        static ImageButtonNew()
        {
            // Adds the Image Dependency Property
            ImageButtonNew.ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImageButtonNew),
                new PropertyMetadata());

            // Adds the HoverImage Dependency Property
            ImageButtonNew.HoverImageProperty = DependencyProperty.Register("HoverImage", typeof(ImageSource), typeof(ImageButtonNew),
                new PropertyMetadata());

            // Adds the SelectedImage Dependency Property
            ImageButtonNew.SelectedImageProperty = DependencyProperty.Register("SelectedImage", typeof(ImageSource), typeof(ImageButtonNew),
                new PropertyMetadata());

            ImageButtonNew.DisabledImageProperty = DependencyProperty.Register("DisabledImage", typeof(ImageSource), typeof(ImageButtonNew),
                new PropertyMetadata());

            ImageButtonNew.IsFocusedProperty = DependencyProperty.Register("IsFocused", typeof(bool), typeof(ImageButtonNew),
                new PropertyMetadata());

            ImageButtonNew.TextProperty = DependencyProperty.Register("Text", typeof(int), typeof(ImageButtonNew),
                new PropertyMetadata());

            ImageButtonNew.DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(ImageButtonNew),
                new PropertyMetadata());
            // Sets Default Properties
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButtonNew), new FrameworkPropertyMetadata(typeof(ImageButtonNew)));
        }

        public ImageButtonNew()
        {
        }

        #endregion Constructors 


        #region Properties (7) 

        /// <summary>
        /// Gets or sets an Image
        /// </summary>
        public ImageSource Image
        {
            get
            {
                return (ImageSource)GetValue(ImageProperty);
            }
            set
            {
                SetValue(ImageButtonNew.ImageProperty, value);
            }
        }

        public override void BeginInit()
        {
            base.BeginInit();
        }

        /// <summary>
        /// Gets or sets a second Image for a Hover effect
        /// This property is optional
        /// </summary>
        public ImageSource HoverImage
        {
            get
            {
                return (ImageSource)GetValue(ImageButtonNew.HoverImageProperty);
            }
            set
            {
                SetValue(ImageButtonNew.HoverImageProperty, value);
            }
        }

        public ImageSource SelectedImage
        {
            get
            {
                return (ImageSource)GetValue(ImageButtonNew.SelectedImageProperty);
            }
            set { SetValue(ImageButtonNew.SelectedImageProperty, value); }
        }

        public ImageSource DisabledImage
        {
            get
            {
                return (ImageSource)GetValue(ImageButtonNew.DisabledImageProperty);
            }
            set { SetValue(ImageButtonNew.DisabledImageProperty, value); }
        }

        public new bool IsFocused
        {
            get
            {
                return (bool)GetValue(ImageButtonNew.IsFocusedProperty);
            }
            set { SetValue(ImageButtonNew.IsFocusedProperty, value); }
        }


        public int Text
        {
            get
            {
                return (int)GetValue(ImageButtonNew.TextProperty);
            }
            set
            {
                SetValue(ImageButtonNew.TextProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets the description that is shown underneath the Image
        /// This property is optional
        /// </summary>
        public string Description
        {
            get
            {
                return (string)GetValue(ImageButtonNew.DescriptionProperty);
            }
            set
            {
                SetValue(ImageButtonNew.DescriptionProperty, value);
            }
        }

        #endregion Properties 

        #region Fields (7)

        // Using a DependencyProperty as the backing store for Image.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ImageProperty;

        // Using a DependencyProperty as the backing store for HoverImage.  This enables animation, styling, binding, etc... 
        public static readonly DependencyProperty HoverImageProperty;

        // Using a DependencyProperty as the backing store for SelectedImage.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedImageProperty;

        public static readonly DependencyProperty DisabledImageProperty;

        public new static readonly DependencyProperty IsFocusedProperty;

        public static readonly DependencyProperty TextProperty;

        // Using a DependencyProperty as the backing store for Description.  This enables animation, styling, binding, etc... 
        public static readonly DependencyProperty DescriptionProperty;
        #endregion Fields 
    }
}
