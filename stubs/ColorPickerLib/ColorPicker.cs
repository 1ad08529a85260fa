// Stand-in for ColorPickerLib.Controls.ColorPicker (ColorPickerLib, not served), used in PDFTextEditPanel.xaml
// (clr-namespace:ColorPickerLib.Controls;assembly=ColorPickerLib) for the font colour. A minimal control: a ComboBox
// of the framework's named colours; SelectedColor follows the choice and raises SelectedColorChanged.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ColorPickerLib.Controls
{
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(nameof(SelectedColor),
            typeof(Color?), typeof(ColorPicker), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));
        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(SelectedColorChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color?>),
            typeof(ColorPicker));

        public ColorPicker()
        {
            ItemsSource = typeof(Colors).GetProperties().Select(p => (Color)p.GetValue(null)).Distinct().ToList();
        }

        public Color? SelectedColor { get => (Color?)GetValue(SelectedColorProperty); set => SetValue(SelectedColorProperty, value); }

        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add => AddHandler(SelectedColorChangedEvent, value);
            remove => RemoveHandler(SelectedColorChangedEvent, value);
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker)d;
            picker.SelectedItem = e.NewValue;
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<Color?>((Color?)e.OldValue, (Color?)e.NewValue,
                SelectedColorChangedEvent));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is Color chosen) SelectedColor = chosen;
        }
    }
}
