using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CustomControls
{
  /// <summary>
  /// Interaction logic for NumericUpDown.xaml
  /// </summary>
  public partial class NumericUpDown : UserControl
  {
    bool _changingText = false;
    double _increment = 1;
    double _maximum = 100;
    double _Minimum = 0;
    int _decimalPlaces = 0;
    
    public NumericUpDown()
    {
      InitializeComponent();
      // Setting Value to the default 0 raises no change callback, so the text box is filled
      // explicitly on the next line.
      this.Value = _Minimum;
      UpdateTextBox();
      // Handlers are attached after the first text is written, so that initial text is never
      // parsed back.
      valueText.TextChanged += new TextChangedEventHandler(valueText_OnTextChanged);
      valueText.LostFocus += new RoutedEventHandler(valueText_LostFocus);
    }

        public Double Increment
        {
            get => _increment;
            set => _increment = value;
        }

        public Double Maximum
    {
      get => _maximum;
      set
      {
        if (_maximum == value)
          return;

        // Maximum never drops below Minimum; assigning Value re-runs coercion, and that change
        // callback also refreshes the buttons.
        if (value < _Minimum)
          value = _Minimum;

        _maximum = value;
        if (Value > _maximum)
          Value = _maximum;
        else
          UpdateButtonsState();
      }
    }

    public Double Minimum
    {
      get => _Minimum;
      set
      {
        if (_Minimum == value)
          return;

        if (value > _maximum)
          value = _maximum;

        _Minimum = value;
        if (Value < _Minimum)
          Value = _Minimum;
        else
          UpdateButtonsState();
      }
    }

    /// <summary>
    /// Value Property.
    /// </summary>
    public static readonly DependencyProperty ValueProperty =
      DependencyProperty.Register("Value", typeof(double), typeof(NumericUpDown),
      new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
      new PropertyChangedCallback(OnValueChanged), new CoerceValueCallback(OnCoerceValue)));

    /// <summary>
    /// Gets or sets Value property. This is a dependency property.
    /// </summary>
    [System.ComponentModel.DefaultValue(0d)]
    public double Value
    {
      get => (double)GetValue(ValueProperty);
      set => SetValue(ValueProperty, value);
    }

    [System.ComponentModel.DefaultValue(0)]
    [System.ComponentModel.Description("The number of decimal places.")]
    public int DecimalPlaces
    {
      get => _decimalPlaces;
      set => _decimalPlaces = value;
    }

    /// <summary>
    /// Called when Value property changed.
    /// </summary>
    private static void OnValueChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      NumericUpDown source = (NumericUpDown)d;
      source.UpdateTextBox();
      source.UpdateButtonsState();
      source.OnValueChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Coerces Value.
    /// </summary>
    private static object OnCoerceValue(DependencyObject d, object baseValue)
    {
      NumericUpDown source = (NumericUpDown)d;
      // Keeps Value within [Minimum, Maximum]. Coercion does not re-run on its own when a limit
      // changes, which is why the limit setters reassign Value.
      return Math.Max(source.Minimum, Math.Min((double)baseValue, source.Maximum));
    }

    /// <summary>
    /// Occurs when value is changed.
    /// </summary>
    public event System.EventHandler<System.EventArgs> ValueChanged;
        /// <summary>
        /// Raises ValueChanged event.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
    {
      if (ValueChanged != null)
        ValueChanged(this, e);
    }

    /// <summary>
    /// Updates the state of the up and down buttons.
    /// </summary>
    private void UpdateButtonsState()
    {
      downButton.IsEnabled = Value > _Minimum;
      upButton.IsEnabled = Value < _maximum;
    }

    void upButton_Click(object sender, EventArgs e)
    {
      if (Value < Maximum)
        Value += Increment;
    }

    void downButton_Click(object sender, EventArgs e)
    {
      if (Value > Minimum)
        Value -= Increment;
    }

    /// <summary>
    /// Resets text box to Value
    /// </summary>
    void UpdateTextBox()
    {
      // The flag stops the TextChanged handler from parsing text written here. While it is already
      // set, the text being typed is left as it is.
      if (_changingText)
        return;
      _changingText = true;
      // Rounding affects only the display, and Value keeps full precision. For example, 1.25 with
      // one decimal place shows "1.2".
      valueText.Text = Math.Round(Value, DecimalPlaces).ToString(CultureInfo.InvariantCulture);
      _changingText = false;
    }

    /// <summary>
    /// Occurs when text in the box changed.
    /// </summary>
    void valueText_OnTextChanged(object sender, TextChangedEventArgs e)
    {
      if (_changingText == true)
        return;

      // Partial entries are left as typed rather than being reset.
      if (valueText.Text == "" || valueText.Text == "-")
        return;

      double result;
      // Only digits and a decimal point parse here. No sign or white space is accepted.
      if (!double.TryParse(valueText.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out result))
        return;

      // Out-of-range text stays in the box until focus is lost.
      if (!(result >= Minimum && result <= Maximum))
        return;

      _changingText = true;
      Value = result;
      _changingText = false;

      if (Value != result)
        UpdateValueTextbox(Value);

      UpdateButtonsState();
    }

    /// <summary>
    /// Occurs when focus is lost.
    /// </summary>
    void valueText_LostFocus(object sender, RoutedEventArgs e)
    {
      double number;
      // This parse accepts a sign and leading white space but no decimal point. Text that fails is
      // replaced by the current Value.
      if (!double.TryParse(valueText.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingSign, CultureInfo.InvariantCulture, out number))
      {
        UpdateValueTextbox(Value);
        return;
      }

      if (Value != number)
      {
        // The clamp is done here so the box shows the limit. For example, typing 250 with Maximum
        // 100 shows 100.
        if (number > Maximum)
          number = Maximum;
        else if (number < Minimum)
          number = Minimum;

        Value = number;
        UpdateValueTextbox(Value);
        UpdateButtonsState();
        OnValueChanged(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Sets the text box to the given value and moves the caret to the end.
    /// </summary>
    void UpdateValueTextbox(double value)
    {
      valueText.Text = value.ToString(CultureInfo.InvariantCulture);
      // Keeps further typing appended at the end.
      valueText.CaretIndex = valueText.Text.Length;
    }
  }
}
