// Stand-in for MahApps.Metro 1.x MahApps.Metro.Controls.Dialogs.IDialogCoordinator and
// DialogCoordinator (not served here). A dialog is shown in the window of its context: the window
// whose DataContext is the context, or else the window holding an element whose DataContext is
// the context. It lies in that window's adorner layer over a dimmed backdrop that takes the input
// meant for the window below, until it is hidden again.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace MahApps.Metro.Controls.Dialogs
{
    public interface IDialogCoordinator
    {
        Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null);

        Task HideMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null);
    }

    public class DialogCoordinator : IDialogCoordinator
    {
        public static readonly IDialogCoordinator Instance = new DialogCoordinator();

        /// <summary>Completes once the dialog is loaded in the context's window.</summary>
        public Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            // The settings argument is ignored here, whereas MahApps reads it for the dialog's
            // animation and colour scheme; the task completes on the dialog's Loaded event, with
            // no show animation to wait for.
            return OnUiThread(() =>
            {
                if (dialog.Overlay != null)
                {
                    throw new InvalidOperationException("The provided dialog is already visible.");
                }
                var content = FindWindow(context).Content as UIElement;
                var layer = content == null ? null : AdornerLayer.GetAdornerLayer(content);
                if (layer == null)
                {
                    throw new InvalidOperationException("The context's window has no place to show a dialog.");
                }

                var shown = new TaskCompletionSource<object>();
                RoutedEventHandler loaded = null;
                loaded = (sender, e) =>
                {
                    dialog.Loaded -= loaded;
                    shown.TrySetResult(null);
                };
                dialog.Loaded += loaded;

                var overlay = new DialogOverlay(content, dialog);
                dialog.Overlay = overlay;
                layer.Add(overlay);
                return shown.Task;
            });
        }

        /// <summary>Runs the dialog's OnClose and takes it out of its window.</summary>
        public Task HideMetroDialogAsync(object context, BaseMetroDialog dialog, MetroDialogSettings settings = null)
        {
            return OnUiThread(() =>
            {
                var overlay = dialog.Overlay as DialogOverlay;
                if (overlay == null)
                {
                    throw new InvalidOperationException("The provided dialog is not visible in the specified window.");
                }
                dialog.OnClose();
                AdornerLayer.GetAdornerLayer(overlay.AdornedElement)?.Remove(overlay);
                overlay.Release();
                dialog.Overlay = null;
                return Task.FromResult<object>(null);
            });
        }

        private static Task OnUiThread(Func<Task> action)
        {
            var dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess())
            {
                return action();
            }
            return dispatcher.Invoke(action);
        }

        /// <summary>
        /// MahApps finds the window through contexts registered with DialogParticipation.Register
        /// and throws for an unregistered one; this stub needs no registration and matches the
        /// DataContext by reference, first on each window, then on any element inside one.
        /// </summary>
        private static Window FindWindow(object context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            foreach (Window window in Application.Current.Windows)
            {
                if (ReferenceEquals(window.DataContext, context))
                {
                    return window;
                }
            }
            foreach (Window window in Application.Current.Windows)
            {
                if (HoldsContext(window, context))
                {
                    return window;
                }
            }
            throw new InvalidOperationException("Context is not the DataContext of any window or of any element in one.");
        }

        /// <summary>Looks through the visual and logical children below the window.</summary>
        private static bool HoldsContext(DependencyObject root, object context)
        {
            var seen = new HashSet<DependencyObject>();
            var pending = new Stack<DependencyObject>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                var node = pending.Pop();
                if (!seen.Add(node))
                {
                    continue;
                }
                if (node is FrameworkElement element && ReferenceEquals(element.DataContext, context))
                {
                    return true;
                }
                if (node is Visual || node is System.Windows.Media.Media3D.Visual3D)
                {
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(node); i++)
                    {
                        pending.Push(VisualTreeHelper.GetChild(node, i));
                    }
                }
                foreach (var child in LogicalTreeHelper.GetChildren(node))
                {
                    if (child is DependencyObject logical)
                    {
                        pending.Push(logical);
                    }
                }
            }
            return false;
        }

        /// <summary>The dimmed backdrop over the whole window with the dialog across its middle.</summary>
        private sealed class DialogOverlay : Adorner
        {
            private readonly Grid _host;

            /// <summary>
            /// MahApps places the dialog in the MetroWindow's own dialog container; this stub lays
            /// it in the adorner layer of the window's content, so any Window can host it.
            /// </summary>
            public DialogOverlay(UIElement adornedElement, BaseMetroDialog dialog) : base(adornedElement)
            {
                dialog.HorizontalAlignment = HorizontalAlignment.Stretch;
                dialog.VerticalAlignment = VerticalAlignment.Center;
                _host = new Grid { Background = new SolidColorBrush(Color.FromArgb(0x99, 0, 0, 0)) };
                _host.Children.Add(dialog);
                AddVisualChild(_host);
            }

            public void Release()
            {
                _host.Children.Clear();
                RemoveVisualChild(_host);
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index) => _host;

            protected override Size MeasureOverride(Size constraint)
            {
                var size = AdornedElement.RenderSize;
                _host.Measure(size);
                return size;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                _host.Arrange(new Rect(finalSize));
                return finalSize;
            }
        }
    }
}
