// Stand-in for Xceed.Wpf.Toolkit.DecimalUpDown (Extended WPF Toolkit, not served), used in XAML through the xmlns
// http://schemas.xceed.com/wpf/xaml/toolkit (scanner settings, watermark opacity). A minimal control: a TextBox that
// shows Value in FormatString, takes a typed number on losing focus, steps by Increment with the Up/Down keys, keeps
// Value within Minimum..Maximum and raises ValueChanged.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DecimalUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value),
            typeof(decimal?), typeof(DecimalUpDown), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum),
            typeof(decimal?), typeof(DecimalUpDown), new PropertyMetadata(null, OnLimitChanged));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(nameof(Maximum),
            typeof(decimal?), typeof(DecimalUpDown), new PropertyMetadata(null, OnLimitChanged));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(nameof(Increment),
            typeof(decimal?), typeof(DecimalUpDown), new PropertyMetadata((decimal?)1m));
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(nameof(FormatString),
            typeof(string), typeof(DecimalUpDown), new PropertyMetadata("", (d, e) => ((DecimalUpDown)d).ShowValue()));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(nameof(ValueChanged),
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DecimalUpDown));

        public decimal? Value { get => (decimal?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public decimal? Minimum { get => (decimal?)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public decimal? Maximum { get => (decimal?)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public decimal? Increment { get => (decimal?)GetValue(IncrementProperty); set => SetValue(IncrementProperty, value); }
        public string FormatString { get => (string)GetValue(FormatStringProperty); set => SetValue(FormatStringProperty, value); }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (DecimalUpDown)d;
            box.ShowValue();
            box.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            var box = (DecimalUpDown)d;
            var v = (decimal?)value;
            if (v == null) return null;
            if (box.Minimum != null && v < box.Minimum) v = box.Minimum;
            if (box.Maximum != null && v > box.Maximum) v = box.Maximum;
            return v;
        }

        private static void OnLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            d.CoerceValue(ValueProperty);

        private void ShowValue() => Text = Value?.ToString(FormatString, CultureInfo.CurrentCulture) ?? "";

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal typed)) Value = typed;
            ShowValue();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key != Key.Up && e.Key != Key.Down) return;
            decimal step = (Increment ?? 1m) * (e.Key == Key.Up ? 1 : -1);
            Value = (Value ?? 0m) + step;
            e.Handled = true;
        }
    }
}
