// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.Flyout and Position (not served here):
// a panel that is shown while IsOpen is true and hidden otherwise, docked to the side given by
// Position. No slide animation and no theming.
using System;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public enum Position
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public class Flyout : HeaderedContentControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(Flyout),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            nameof(Position), typeof(Position), typeof(Flyout),
            new FrameworkPropertyMetadata(Position.Left, OnPositionChanged));

        private static ControlTemplate _defaultTemplate;

        static Flyout()
        {
            // Its own style key, so that no theme's HeaderedContentControl style takes it and the
            // default template below applies.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Flyout), new FrameworkPropertyMetadata(typeof(Flyout)));
        }

        public Flyout()
        {
            Visibility = Visibility.Collapsed;
            ApplyPosition();
        }

        /// <summary>Shows the flyout while true; hides it while false.</summary>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>The side of the window the flyout is docked to.</summary>
        public Position Position
        {
            get { return (Position)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (_defaultTemplate == null)
            {
                // The header above the content, both on the flyout's own background.
                var border = new FrameworkElementFactory(typeof(Border));
                DefaultTemplates.Bind(border, Border.BackgroundProperty, BackgroundProperty);
                DefaultTemplates.Bind(border, Border.PaddingProperty, PaddingProperty);
                var dock = new FrameworkElementFactory(typeof(DockPanel));
                var header = new FrameworkElementFactory(typeof(ContentPresenter));
                header.SetValue(ContentPresenter.ContentSourceProperty, "Header");
                header.SetValue(DockPanel.DockProperty, Dock.Top);
                dock.AppendChild(header);
                dock.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
                border.AppendChild(dock);
                _defaultTemplate = DefaultTemplates.Build(typeof(Flyout), border);
            }
            DefaultTemplates.ApplyIfMissing(this, _defaultTemplate);
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var flyout = (Flyout)d;
            flyout.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        private static void OnPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Flyout)d).ApplyPosition();
        }

        private void ApplyPosition()
        {
            switch (Position)
            {
                case Position.Left:
                case Position.Right:
                    HorizontalAlignment = Position == Position.Left ? HorizontalAlignment.Left : HorizontalAlignment.Right;
                    VerticalAlignment = VerticalAlignment.Stretch;
                    break;
                default:
                    HorizontalAlignment = HorizontalAlignment.Stretch;
                    VerticalAlignment = Position == Position.Top ? VerticalAlignment.Top : VerticalAlignment.Bottom;
                    break;
            }
        }
    }
}
