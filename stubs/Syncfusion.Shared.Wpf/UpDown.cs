// Stand-in for Syncfusion.Windows.Shared.UpDown (Syncfusion.Shared.Wpf, not served): a plain numeric box
// (TextBox with up/down buttons) with the dependency properties the editor's XAML sets (Value, MinValue,
// NumberDecimalDigits) and the ValueChanged event its handlers take (DependencyObject, DependencyPropertyChangedEventArgs).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Shared
{
    public class UpDown : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(double?), typeof(UpDown),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
            nameof(MinValue), typeof(double), typeof(UpDown), new PropertyMetadata(double.MinValue));

        public static readonly DependencyProperty NumberDecimalDigitsProperty = DependencyProperty.Register(
            nameof(NumberDecimalDigits), typeof(int), typeof(UpDown), new PropertyMetadata(2));

        TextBox box;

        public UpDown()
        {
            var grid = new FrameworkElementFactory(typeof(DockPanel));
            var buttons = new FrameworkElementFactory(typeof(StackPanel));
            buttons.SetValue(DockPanel.DockProperty, Dock.Right);
            var up = new FrameworkElementFactory(typeof(Button)); up.Name = "PART_Up"; up.SetValue(ContentControl.ContentProperty, "+");
            var down = new FrameworkElementFactory(typeof(Button)); down.Name = "PART_Down"; down.SetValue(ContentControl.ContentProperty, "-");
            buttons.AppendChild(up); buttons.AppendChild(down);
            var text = new FrameworkElementFactory(typeof(TextBox)); text.Name = "PART_Text";
            grid.AppendChild(buttons); grid.AppendChild(text);
            Template = new ControlTemplate(typeof(UpDown)) { VisualTree = grid };
        }

        public double? Value
        {
            get => (double?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public int NumberDecimalDigits
        {
            get => (int)GetValue(NumberDecimalDigitsProperty);
            set => SetValue(NumberDecimalDigitsProperty, value);
        }

        public event PropertyChangedCallback ValueChanged;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            box = GetTemplateChild("PART_Text") as TextBox;
            if (GetTemplateChild("PART_Up") is Button up) up.Click += (s, e) => Value = (Value ?? 0) + 1;
            if (GetTemplateChild("PART_Down") is Button down) down.Click += (s, e) => Value = (Value ?? 0) - 1;
            if (box != null)
            {
                box.LostFocus += (s, e) =>
                {
                    if (double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double v)) Value = v;
                    else ShowValue();
                };
                ShowValue();
            }
        }

        void ShowValue()
        {
            if (box != null)
                box.Text = Value.HasValue ? Math.Round(Value.Value, Math.Max(0, Math.Min(15, NumberDecimalDigits))).ToString(CultureInfo.CurrentCulture) : "";
        }

        static object CoerceValue(DependencyObject d, object value)
        {
            var u = (UpDown)d;
            if (value is double v && v < u.MinValue) return u.MinValue;
            return value;
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var u = (UpDown)d;
            u.ShowValue();
            u.ValueChanged?.Invoke(d, e);
        }
    }
}
