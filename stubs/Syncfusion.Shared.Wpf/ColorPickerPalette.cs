// Stand-in for Syncfusion.Windows.Tools.Controls.ColorPickerPalette (Syncfusion.Shared.Wpf, not served): a plain
// palette of a few colour swatches. Its template holds a Border named "UpDownBorder" (the editor looks it up by name);
// Color and IsExpanded are dependency properties, ColorChanged is raised as (DependencyObject, DependencyPropertyChangedEventArgs).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]

namespace Syncfusion.Windows.Tools.Controls
{
    public class ColorPickerPalette : Control
    {
        static readonly Color[] Swatches =
        {
            Colors.Black, Colors.White, Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green,
            Colors.Blue, Colors.Purple, Colors.Gray, Colors.Brown, Colors.Pink, Colors.Cyan
        };

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            nameof(Color), typeof(Color), typeof(ColorPickerPalette),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnColorChanged));

        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            nameof(IsExpanded), typeof(bool), typeof(ColorPickerPalette), new PropertyMetadata(false));

        public ColorPickerPalette()
        {
            var border = new FrameworkElementFactory(typeof(Border)) { Name = "UpDownBorder" };
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            border.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            var grid = new FrameworkElementFactory(typeof(UniformGrid)) { Name = "PART_Swatches" };
            grid.SetValue(UniformGrid.ColumnsProperty, 6);
            border.AppendChild(grid);
            Template = new ControlTemplate(typeof(ColorPickerPalette)) { VisualTree = border };
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public Brush SelectedBrush => new SolidColorBrush(Color);

        public event PropertyChangedCallback ColorChanged;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_Swatches") is UniformGrid grid)
            {
                grid.Children.Clear();
                foreach (Color c in Swatches)
                {
                    var swatch = new Button { Width = 20, Height = 20, Margin = new Thickness(1), Background = new SolidColorBrush(c), Tag = c };
                    swatch.Click += (s, e) => Color = (Color)((Button)s).Tag;
                    grid.Children.Add(swatch);
                }
            }
        }

        static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColorPickerPalette)d).ColorChanged?.Invoke(d, e);
        }
    }
}
