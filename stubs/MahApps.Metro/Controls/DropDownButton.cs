// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.DropDownButton (not served here): an
// ItemsControl drawn as one button. A click runs Command with CommandParameter and opens a menu
// of the items below the button. No theming.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace MahApps.Metro.Controls
{
    public class DropDownButton : ItemsControl
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register(
            nameof(Content), typeof(object), typeof(DropDownButton), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(DropDownButton), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter), typeof(object), typeof(DropDownButton), new FrameworkPropertyMetadata(null));

        private const string PartButton = "PART_Button";
        private static ControlTemplate _defaultTemplate;
        private Button _button;

        static DropDownButton()
        {
            // Its own style key, so that no theme's ItemsControl style takes it and the default
            // template below applies.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownButton), new FrameworkPropertyMetadata(typeof(DropDownButton)));
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (_defaultTemplate == null)
            {
                var button = new FrameworkElementFactory(typeof(Button), PartButton);
                DefaultTemplates.Bind(button, ContentControl.ContentProperty, ContentProperty);
                DefaultTemplates.Bind(button, Button.CommandProperty, CommandProperty);
                DefaultTemplates.Bind(button, Button.CommandParameterProperty, CommandParameterProperty);
                _defaultTemplate = DefaultTemplates.Build(typeof(DropDownButton), button);
            }
            DefaultTemplates.ApplyIfMissing(this, _defaultTemplate);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_button != null)
            {
                _button.Click -= ButtonClick;
            }
            _button = GetTemplateChild(PartButton) as Button;
            if (_button != null)
            {
                _button.Click += ButtonClick;
            }
        }

        /// <summary>
        /// Unlike MahApps, the stub keeps no IsExpanded state, so the menu cannot be opened or
        /// watched through a binding; it opens only through this click, as a new menu each time.
        /// </summary>
        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            if (!HasItems)
            {
                return;
            }
            var menu = new ContextMenu
            {
                PlacementTarget = this,
                Placement = PlacementMode.Bottom,
                ItemsSource = Items,
                ItemTemplate = ItemTemplate,
                ItemContainerStyle = ItemContainerStyle,
                DisplayMemberPath = DisplayMemberPath
            };
            menu.IsOpen = true;
        }
    }
}
