using Prism.Commands;

namespace Fentenor.Plugin.Infrastructure
{
    /// <summary>
    /// Commands shared across the shell and the plug-ins. FlyoutService and HotKeyService register
    /// their own commands on them; views and view models execute them with a flyout name or a
    /// hotkey argument.
    /// </summary>
    public interface IApplicationCommands
    {
        CompositeCommand ShowFlyoutCommand { get; }
        CompositeCommand ShowHotKeyCommand { get; }
    }

    /// <summary>
    /// The shell registers this type as a transient IApplicationCommands, so every instance hands
    /// out the same two process-wide composite commands.
    /// </summary>
    public class ApplicationCommandsProxy : IApplicationCommands
    {
        private static readonly CompositeCommand _showFlyoutCommand = new CompositeCommand();
        private static readonly CompositeCommand _showHotKeyCommand = new CompositeCommand();

        public CompositeCommand ShowFlyoutCommand
        {
            get { return _showFlyoutCommand; }
        }

        public CompositeCommand ShowHotKeyCommand
        {
            get { return _showHotKeyCommand; }
        }
    }
}
