// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.Dialogs.BaseMetroDialog and CustomDialog
// (not served here): a content control shown by DialogCoordinator as an overlay on its window.
// OnLoaded runs when the dialog is loaded there; OnClose runs when it is hidden. No theming.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MahApps.Metro.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    public abstract class BaseMetroDialog : ContentControl
    {
        private static ControlTemplate _defaultTemplate;

        static BaseMetroDialog()
        {
            // Its own style key, so that no theme's ContentControl style takes it and the default
            // template below applies.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BaseMetroDialog), new FrameworkPropertyMetadata(typeof(BaseMetroDialog)));
        }

        protected BaseMetroDialog()
        {
            Loaded += (sender, e) => OnLoaded();
        }

        /// <summary>The overlay that shows this dialog while it is open; null while hidden.</summary>
        internal Adorner Overlay { get; set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (_defaultTemplate == null)
            {
                var border = new FrameworkElementFactory(typeof(Border));
                border.SetValue(Border.BackgroundProperty, SystemColors.WindowBrush);
                DefaultTemplates.Bind(border, Border.PaddingProperty, PaddingProperty);
                border.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
                _defaultTemplate = DefaultTemplates.Build(typeof(BaseMetroDialog), border);
            }
            DefaultTemplates.ApplyIfMissing(this, _defaultTemplate);
        }

        /// <summary>Runs each time the dialog is loaded into its window.</summary>
        protected virtual void OnLoaded()
        {
        }

        /// <summary>Runs when the dialog is hidden, before it leaves its window.</summary>
        protected internal virtual void OnClose()
        {
        }
    }

    public class CustomDialog : BaseMetroDialog
    {
    }
}
