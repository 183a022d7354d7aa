/*
 * Declares showing a flyout by name, a pre-check, and views exposing their flyout name.
 */
namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface IFlyoutService
    {
        void ShowFlyout(string flyoutName);
        bool CanShowFlyout(string flyoutName);
    }
    public interface IFlyoutView
    {
        string FlyoutName { get;  }
    }
}
