// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.NumericUpDown (not served here): a text
// box holding Value with up and down buttons that add or take Interval, kept between Minimum and
// Maximum. No theming.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace MahApps.Metro.Controls
{
    public class NumericUpDown : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(double?), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(double.MinValue, OnRangeChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(double.MaxValue, OnRangeChanged));

        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register(
            nameof(Interval), typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(1d));

        private const string PartText = "PART_TextBox";
        private const string PartUp = "PART_NumericUp";
        private const string PartDown = "PART_NumericDown";
        private static ControlTemplate _defaultTemplate;
        private ButtonBase _up;
        private ButtonBase _down;

        static NumericUpDown()
        {
            // Its own style key, so that no theme's style takes it and the default template below
            // applies.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericUpDown), new FrameworkPropertyMetadata(typeof(NumericUpDown)));
        }

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double Interval
        {
            get { return (double)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (_defaultTemplate == null)
            {
                var dock = new FrameworkElementFactory(typeof(DockPanel));
                var up = new FrameworkElementFactory(typeof(RepeatButton), PartUp);
                up.SetValue(ContentControl.ContentProperty, "+");
                up.SetValue(DockPanel.DockProperty, Dock.Right);
                var down = new FrameworkElementFactory(typeof(RepeatButton), PartDown);
                down.SetValue(ContentControl.ContentProperty, "-");
                down.SetValue(DockPanel.DockProperty, Dock.Right);
                // The text reaches Value through a plain two-way binding, committed when the box
                // loses focus. Unlike MahApps, there is no StringFormat and no arrow-key or
                // mouse-wheel stepping, and text that does not parse leaves Value unchanged.
                var text = new FrameworkElementFactory(typeof(TextBox), PartText);
                text.SetBinding(TextBox.TextProperty, new Binding(nameof(Value))
                {
                    RelativeSource = RelativeSource.TemplatedParent,
                    Mode = BindingMode.TwoWay,
                    TargetNullValue = string.Empty,
                    ConverterCulture = CultureInfo.CurrentCulture
                });
                dock.AppendChild(up);
                dock.AppendChild(down);
                dock.AppendChild(text);
                _defaultTemplate = DefaultTemplates.Build(typeof(NumericUpDown), dock);
            }
            DefaultTemplates.ApplyIfMissing(this, _defaultTemplate);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_up != null) _up.Click -= UpClick;
            if (_down != null) _down.Click -= DownClick;
            _up = GetTemplateChild(PartUp) as ButtonBase;
            _down = GetTemplateChild(PartDown) as ButtonBase;
            if (_up != null) _up.Click += UpClick;
            if (_down != null) _down.Click += DownClick;
        }

        private void UpClick(object sender, RoutedEventArgs e)
        {
            Value = (Value ?? 0d) + Interval;
        }

        private void DownClick(object sender, RoutedEventArgs e)
        {
            Value = (Value ?? 0d) - Interval;
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            if (baseValue == null)
            {
                return null;
            }
            var control = (NumericUpDown)d;
            // Unlike MahApps, this stub never coerces Maximum up to Minimum, so with Minimum 10
            // and Maximum 5 a Value of 7 becomes Math.Max(10, Math.Min(5, 7)) = 10.
            return Math.Max(control.Minimum, Math.Min(control.Maximum, (double)baseValue));
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }
    }
}
