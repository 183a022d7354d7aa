using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Fentenor.Plugin.Infrastructure.ProgressDialog
{
    /// <summary>
    /// Shows a small progress window over the parent window while the work runs on a worker
    /// thread. Execute and TryExecute show it modally and return when the work has finished or the
    /// window was closed; ExecuteAsync shows it modelessly and awaits the work. The window closes
    /// itself when the work ends, and CloseProgressWindow closes it from outside (the callers do
    /// so from the UI thread at the end of their work). Work that takes a CancellationToken gets a
    /// Cancel button; work that takes an IProgress&lt;string&gt; shows its reports as the window's text.
    /// A call from another thread is handed to the UI thread.
    /// </summary>
    public class ProgressDialogService : IProgressDialogService
    {
        /// <summary>
        /// Owner used when a call passes none. ExecuteAsync and TryExecute always use this one.
        /// </summary>
        private Window _parentWindow;
        /// <summary>
        /// The window now showing. It is cleared only while it still holds the same window, so a
        /// window opened later is not lost.
        /// </summary>
        private ProgressWindow _progressWindow;

        public void SetParentWindow(Window window)
        {
            _parentWindow = window;
        }

        public void CloseProgressWindow()
        {
            // Read the field once, because the UI thread may clear it between the check and the
            // close.
            var window = _progressWindow;
            if (window == null)
                return;
            // Close has to run on the window's own thread. Invoke blocks the calling thread until
            // the close has run.
            if (window.Dispatcher.CheckAccess())
                window.CloseIfOpen();
            else
                window.Dispatcher.Invoke(new Action(window.CloseIfOpen));
        }

        #region Execute
        public void Execute(Action action, ProgressDialogOptions options, Window parentWindow = null)
        {
            // Each overload wraps its work as a function returning true, so all of them share one
            // path. Only this overload takes a parent window. With false there is no Cancel
            // button, and the token passed in is never cancelled.
            RunModal((token, progress) => { action(); return true; }, options, false, parentWindow);
        }

        public void Execute(Action<CancellationToken> action, ProgressDialogOptions options)
        {
            // True adds a Cancel button, and closing the window also cancels the token.
            RunModal((token, progress) => { action(token); return true; }, options, true, null);
        }

        public void Execute(Action<IProgress<string>> action, ProgressDialogOptions options)
        {
            RunModal((token, progress) => { action(progress); return true; }, options, false, null);
        }

        public void Execute(Action<CancellationToken, IProgress<string>> action, ProgressDialogOptions options)
        {
            RunModal((token, progress) => { action(token, progress); return true; }, options, true, null);
        }
        #endregion

        #region TryExecute
        public bool TryExecute<T>(Func<T> action, ProgressDialogOptions options, out T result)
        {
            // When this returns false, result holds default(T).
            return TryRunModal((token, progress) => action(), options, false, out result);
        }

        public bool TryExecute<T>(Func<CancellationToken, T> action, ProgressDialogOptions options, out T result)
        {
            return TryRunModal((token, progress) => action(token), options, true, out result);
        }

        public bool TryExecute<T>(Func<IProgress<string>, T> action, ProgressDialogOptions options, out T result)
        {
            return TryRunModal((token, progress) => action(progress), options, false, out result);
        }

        public bool TryExecute<T>(Func<CancellationToken, IProgress<string>, T> action, ProgressDialogOptions options, out T result)
        {
            return TryRunModal((token, progress) => action(token, progress), options, true, out result);
        }
        #endregion

        #region ExecuteAsync
        public Task ExecuteAsync(Func<Task> action, ProgressDialogOptions options)
        {
            // Returning true lets the non-generic overloads reuse RunModeless<T>.
            return RunModeless(async (token, progress) => { await action(); return true; }, options, false);
        }

        public Task ExecuteAsync(Func<CancellationToken, Task> action, ProgressDialogOptions options)
        {
            return RunModeless(async (token, progress) => { await action(token); return true; }, options, true);
        }

        public Task ExecuteAsync(Func<IProgress<string>, Task> action, ProgressDialogOptions options)
        {
            return RunModeless(async (token, progress) => { await action(progress); return true; }, options, false);
        }

        public Task ExecuteAsync(Func<CancellationToken, IProgress<string>, Task> action, ProgressDialogOptions options)
        {
            return RunModeless(async (token, progress) => { await action(token, progress); return true; }, options, true);
        }

        public Task<T> ExecuteAsync<T>(Func<Task<T>> action, ProgressDialogOptions options)
        {
            return RunModeless((token, progress) => action(), options, false);
        }

        public Task<T> ExecuteAsync<T>(Func<CancellationToken, Task<T>> action, ProgressDialogOptions options)
        {
            return RunModeless((token, progress) => action(token), options, true);
        }

        public Task<T> ExecuteAsync<T>(Func<IProgress<string>, Task<T>> action, ProgressDialogOptions options)
        {
            return RunModeless((token, progress) => action(progress), options, false);
        }

        public Task<T> ExecuteAsync<T>(Func<CancellationToken, IProgress<string>, Task<T>> action, ProgressDialogOptions options)
        {
            return RunModeless((token, progress) => action(token, progress), options, true);
        }
        #endregion

        /// <summary>
        /// Shows the window modally and runs the work on a worker thread once the window is up.
        /// Returns the work's task, which is still running when the window was closed early.
        /// </summary>
        private Task<T> ShowModal<T>(Func<CancellationToken, IProgress<string>, T> work, ProgressDialogOptions options, bool cancellable, Window parentWindow)
        {
            // With no WPF Application there is no dispatcher, and the window is shown on the
            // calling thread. From another thread, Invoke blocks the caller until the modal window
            // closes.
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
                return dispatcher.Invoke(() => ShowModal(work, options, cancellable, parentWindow));

            var window = CreateWindow(options, cancellable, parentWindow ?? _parentWindow);
            // Progress<string> posts reports to the context it was created on, which here is the
            // UI thread, so the worker's reports can set the text.
            var progress = new Progress<string>(text => window.Message.Text = text);
            Task<T> task = null;

            // The work starts only once the window has loaded. This way the closing continuation
            // cannot run before ShowDialog has shown the window.
            window.Loaded += (sender, e) =>
            {
                // If the token is already cancelled, Task.Run cancels the task without running the
                // work.
                task = Task.Run(() => work(window.Cancellation.Token, progress), window.Cancellation.Token);
                // The task runs this whether it succeeds, faults or is cancelled. The work's
                // exception stays in the task for the caller to rethrow.
                task.ContinueWith(t => window.CloseIfOpen(), TaskScheduler.FromCurrentSynchronizationContext());
            };

            _progressWindow = window;
            try
            {
                // This blocks until the work ends, CloseProgressWindow runs or the user closes the
                // window.
                window.ShowDialog();
            }
            finally
            {
                // Another window may have replaced the field while this one was showing.
                if (_progressWindow == window)
                    _progressWindow = null;
            }
            // Null if Loaded never fired. If the window was closed early, the work may still be
            // running.
            return task;
        }

        private void RunModal(Func<CancellationToken, IProgress<string>, bool> work, ProgressDialogOptions options, bool cancellable, Window parentWindow)
        {
            var task = ShowModal(work, options, cancellable, parentWindow);
            // This rethrows the work's own exception on the caller's thread, not an
            // AggregateException. Cancelled or still-running work returns quietly.
            if (task != null && task.IsFaulted)
                task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// False when the work was cancelled or had not finished when the window closed.
        /// </summary>
        private bool TryRunModal<T>(Func<CancellationToken, IProgress<string>, T> work, ProgressDialogOptions options, bool cancellable, out T result)
        {
            result = default(T);
            var task = ShowModal(work, options, cancellable, null);
            // The work is unfinished when the user or CloseProgressWindow closed the window first.
            if (task == null || !task.IsCompleted || task.IsCanceled)
                return false;
            try
            {
                // Other exceptions from the work reach the caller. The catch also covers an
                // OperationCanceledException that faulted the task because it came from a
                // different token.
                result = task.GetAwaiter().GetResult();
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        private async Task<T> RunModeless<T>(Func<CancellationToken, IProgress<string>, Task<T>> work, ProgressDialogOptions options, bool cancellable)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
                return await dispatcher.InvokeAsync(() => RunModeless(work, options, cancellable)).Task.Unwrap();

            var window = CreateWindow(options, cancellable, _parentWindow);
            var progress = new Progress<string>(text => window.Message.Text = text);
            _progressWindow = window;
            // Show returns at once, and the await below keeps the UI thread free while the work
            // runs.
            window.Show();
            try
            {
                // Task.Run unwraps the Task<T> that the work returns, so this awaits the work's
                // whole run.
                return await Task.Run(() => work(window.Cancellation.Token, progress), window.Cancellation.Token);
            }
            finally
            {
                // Runs on success, fault and cancel alike. When started on the UI thread, the
                // await resumes there, so Close runs on the window's thread.
                window.CloseIfOpen();
                if (_progressWindow == window)
                    _progressWindow = null;
            }
        }

        private static ProgressWindow CreateWindow(ProgressDialogOptions options, bool cancellable, Window parentWindow)
        {
            // WPF rejects an owner that has never been shown, so an owner that is not loaded is
            // skipped. The window then stays centred on the screen.
            var owner = parentWindow ?? Application.Current?.MainWindow;
            var window = new ProgressWindow(options?.WindowTitle, cancellable);
            if (owner != null && owner.IsLoaded)
            {
                window.Owner = owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            return window;
        }

        /// <summary>
        /// The progress window: title, a line of text, a running bar and, for cancellable work, a
        /// Cancel button. Closing it by hand also cancels cancellable work.
        /// </summary>
        private sealed class ProgressWindow : Window
        {
            public readonly TextBlock Message = new TextBlock { Margin = new Thickness(0, 0, 0, 8), TextWrapping = TextWrapping.Wrap };
            public readonly CancellationTokenSource Cancellation = new CancellationTokenSource();

            public ProgressWindow(string title, bool cancellable)
            {
                Title = title ?? string.Empty;
                Width = 400;
                // The width stays fixed and the height grows with the wrapped message lines.
                SizeToContent = SizeToContent.Height;
                ResizeMode = ResizeMode.NoResize;
                WindowStyle = WindowStyle.ToolWindow;
                ShowInTaskbar = false;
                WindowStartupLocation = WindowStartupLocation.CenterScreen;

                var panel = new StackPanel { Margin = new Thickness(12) };
                panel.Children.Add(Message);
                panel.Children.Add(new ProgressBar { Height = 16, IsIndeterminate = true });
                if (cancellable)
                {
                    var cancel = new Button { Content = "Cancel", Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right, MinWidth = 80 };
                    // Disabling the button after the first click makes it cancel only once. The
                    // window stays open until the work ends and closes it.
                    cancel.Click += (sender, e) => { cancel.IsEnabled = false; Cancellation.Cancel(); };
                    panel.Children.Add(cancel);
                    // Every close cancels, including the one after the work ends, when cancelling
                    // no longer changes the result.
                    Closing += (sender, e) => Cancellation.Cancel();
                }
                Content = panel;
            }

            private bool _closed;

            /// <summary>
            /// The work's end and the callers' CloseProgressWindow may both close the window.
            /// </summary>
            public void CloseIfOpen()
            {
                // The flag is set in OnClosed, so a second call does nothing.
                if (!_closed)
                    Close();
            }

            protected override void OnClosed(EventArgs e)
            {
                // Set before the base call, so Closed handlers that call CloseIfOpen already see
                // the window as closed.
                _closed = true;
                base.OnClosed(e);
            }
        }
    }
}
