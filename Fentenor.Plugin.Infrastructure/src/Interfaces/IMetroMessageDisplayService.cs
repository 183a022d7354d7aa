/*
 * Declares one awaitable call that takes a title, a message, a MahApps.Metro dialog style and
 * settings, and returns a MessageDialogResult.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Threading.Tasks;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface IMetroMessageDisplayService
    {
        Task<MessageDialogResult> ShowMessageAsnyc(string title, string message, MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null);
    }
}
