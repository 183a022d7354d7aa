// Stand-in for the control templates of MahApps.Metro 1.x (not served here; no theming):
// plain structural templates that a stand-in control takes when no style gives it one.
using System;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    internal static class DefaultTemplates
    {
        /// <summary>
        /// Gives the control the template only while nothing else does. SetCurrentValue keeps the
        /// default as the base value, so a style that sets a template later still wins.
        /// </summary>
        internal static void ApplyIfMissing(Control control, ControlTemplate template)
        {
            if (control.Template == null)
            {
                control.SetCurrentValue(Control.TemplateProperty, template);
            }
        }

        /// <summary>A template made once and sealed, so every instance can share it.</summary>
        internal static ControlTemplate Build(Type targetType, FrameworkElementFactory root)
        {
            var template = new ControlTemplate(targetType) { VisualTree = root };
            template.Seal();
            return template;
        }

        internal static FrameworkElementFactory Bind(FrameworkElementFactory factory, DependencyProperty target, DependencyProperty source)
        {
            factory.SetValue(target, new TemplateBindingExtension(source));
            return factory;
        }
    }
}
