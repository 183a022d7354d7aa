/*
 * Declares a service that runs caller-supplied work under a progress dialog configured by
 * ProgressDialogOptions. The overloads form a grid in which the work may take a CancellationToken,
 * an IProgress<string>, both or neither. That grid repeats across four shapes: Execute for void
 * actions, TryExecute for functions whose value comes back through an out parameter beside a bool,
 * and ExecuteAsync for both Task and Task<T>. SetParentWindow and CloseProgressWindow cover the
 * dialog's owner window and its closing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Fentenor.Plugin.Infrastructure.ProgressDialog
{
    public interface IProgressDialogService
    {
        void CloseProgressWindow();
        void SetParentWindow(Window window);
        /// <summary>
        /// Only this overload takes a parent window per call, and it defaults to null; the other
        /// overloads take none.
        /// </summary>
        void Execute(Action action, ProgressDialogOptions options, Window parentWindow = null);
        void Execute(Action<CancellationToken> action, ProgressDialogOptions options);
        void Execute(Action<IProgress<string>> action, ProgressDialogOptions options);
        void Execute(Action<CancellationToken, IProgress<string>> action, ProgressDialogOptions options);

        /// <summary>
        /// An implementation must assign the out result before any normal return, even when the
        /// bool is false.
        /// </summary>
        bool TryExecute<T>(Func<T> action, ProgressDialogOptions options, out T result);
        bool TryExecute<T>(Func<CancellationToken, T> action, ProgressDialogOptions options, out T result);
        bool TryExecute<T>(Func<IProgress<string>, T> action, ProgressDialogOptions options, out T result);
        bool TryExecute<T>(Func<CancellationToken, IProgress<string>, T> action, ProgressDialogOptions options, out T result);

        Task ExecuteAsync(Func<Task> action, ProgressDialogOptions options);
        Task ExecuteAsync(Func<CancellationToken, Task> action, ProgressDialogOptions options);
        Task ExecuteAsync(Func<IProgress<string>, Task> action, ProgressDialogOptions options);
        Task ExecuteAsync(Func<CancellationToken, IProgress<string>, Task> action, ProgressDialogOptions options);

        Task<T> ExecuteAsync<T>(Func<Task<T>> action, ProgressDialogOptions options);
        Task<T> ExecuteAsync<T>(Func<CancellationToken, Task<T>> action, ProgressDialogOptions options);
        Task<T> ExecuteAsync<T>(Func<IProgress<string>, Task<T>> action, ProgressDialogOptions options);
        Task<T> ExecuteAsync<T>(Func<CancellationToken, IProgress<string>, Task<T>> action, ProgressDialogOptions options);
    }
}
