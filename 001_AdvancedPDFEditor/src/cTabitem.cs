/*
 * A TabItem subclass that adds six dependency properties: a normal and a selected image, two
 * flags, a label text and a resource key name. Templates and styles can bind to these properties.
 * Each CLR property only forwards to GetValue and SetValue on its registered field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AdvancedPDFEditor
{
    internal class cTabitem : TabItem
    {
        #region Dependency Properties

        /// <summary>
        /// Bindings and XAML use the registered name string, such as "NormalImage", not the field
        /// name, so that string must match the wrapper property name.
        /// </summary>
        public static readonly System.Windows.DependencyProperty dependencyProperty_0 = DependencyProperty.Register("NormalImage", typeof(ImageSource), typeof(cTabitem),
                                       new PropertyMetadata(null));
        public static readonly System.Windows.DependencyProperty dependencyProperty_1 = DependencyProperty.Register("SelectedImage", typeof(ImageSource), typeof(cTabitem),
                                      new PropertyMetadata(null));
        public static readonly System.Windows.DependencyProperty dependencyProperty_2 = DependencyProperty.Register("IsFirstTab", typeof(bool), typeof(cTabitem),
                                     new PropertyMetadata(false));

        public static readonly System.Windows.DependencyProperty dependencyProperty_3 = DependencyProperty.Register("IsNewInfo", typeof(bool), typeof(cTabitem),
                                   new PropertyMetadata(false));

        /// <summary>
        /// The default is an empty string, so the wrapper returns "" rather than null when nothing
        /// has been set.
        /// </summary>
        public static readonly System.Windows.DependencyProperty dependencyProperty_4 =
    DependencyProperty.Register("strLabelText", typeof(string), typeof(cTabitem), new PropertyMetadata(""));

        public static readonly System.Windows.DependencyProperty dependencyProperty_5 =
    DependencyProperty.Register("strResourceKeyName", typeof(string), typeof(cTabitem), new PropertyMetadata(""));

        #endregion

        #region Properties
        /// <summary>
        /// WPF bindings and styles call GetValue and SetValue directly, bypassing these wrappers,
        /// so any extra logic added to a getter or setter would be skipped for them.
        /// </summary>
        public ImageSource NormalImage
        {
            get { return (ImageSource)GetValue(dependencyProperty_0); }
            set { SetValue(dependencyProperty_0, value); }
        }
        public ImageSource SelectedImage
        {
            get { return (ImageSource)GetValue(dependencyProperty_1); }
            set { SetValue(dependencyProperty_1, value); }
        }

        public bool IsFirstTab
        {
            get { return (bool)GetValue(dependencyProperty_2); }
            set { SetValue(dependencyProperty_2, value); }
        }

        public bool IsNewInfo
        {
            get { return (bool)GetValue(dependencyProperty_3); }
            set { SetValue(dependencyProperty_3, value); }
        }
        public string strLabelText
        {
            get { return (string)GetValue(dependencyProperty_4); }
            set { SetValue(dependencyProperty_4, value); }
        }
        public string strResourceKeyName
        {
            get { return (string)GetValue(dependencyProperty_5); }
            set { SetValue(dependencyProperty_5, value); }
        }
        #endregion
    }
}
