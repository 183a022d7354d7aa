/*
 * Declares showing hot key UI for any object, plus a matching pre-check.
 */
using Fentenor.Model;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface IHotKeyService
    {
        void ShowHotKeyUI(object hotkeyObject);
        bool CanShowHotKey(object arg);
    }
}
