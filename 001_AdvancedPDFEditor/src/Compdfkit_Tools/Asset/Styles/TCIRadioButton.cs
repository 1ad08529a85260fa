/*
 * Subclasses the WPF RadioButton to add Title, Description and TextWidth dependency properties, so
 * styles, templates and bindings can use them. A static constructor makes WPF look up a default
 * style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Compdfkit_Tools.Asset.Styles
{
	public class TCIRadioButton : RadioButton
	{
		/// <summary>
		/// Title and Description default to string.Empty rather than null until set.
		/// </summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(TCIRadioButton), new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(TCIRadioButton), new PropertyMetadata(string.Empty));

		/// <summary>
		/// No default is given here, so TextWidth takes the double default of 0.0.
		/// </summary>
		public static readonly DependencyProperty TextWidthProperty = DependencyProperty.Register("TextWidth", typeof(double), typeof(TCIRadioButton), new PropertyMetadata());

		public string Title
		{
			get
			{
				return (string)GetValue(TitleProperty);
			}
			set
			{
				SetValue(TitleProperty, value);
			}
		}

		public string Description
		{
			get
			{
				return (string)GetValue(DescriptionProperty);
			}
			set
			{
				SetValue(DescriptionProperty, value);
			}
		}

		public double TextWidth
		{
			get
			{
				return (double)GetValue(TextWidthProperty);
			}
			set
			{
				SetValue(TextWidthProperty, value);
			}
		}

		/// <summary>
		/// Runs once before first use, so the default style key override applies before any
		/// instance is styled. Without it, instances would use RadioButton's default style.
		/// </summary>
		static TCIRadioButton()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TCIRadioButton), new FrameworkPropertyMetadata(typeof(TCIRadioButton)));
		}
	}
}
