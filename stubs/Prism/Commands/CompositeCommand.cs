// Stand-in for Prism 6 Prism.Commands.CompositeCommand (not served here): a command that runs
// every registered command. It can execute while at least one command is registered and all of
// them can execute; it tells its listeners whenever a registered command's state may change.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Prism.Commands
{
    public class CompositeCommand : ICommand
    {
        private readonly List<ICommand> _registeredCommands = new List<ICommand>();

        public event EventHandler CanExecuteChanged;

        public virtual void RegisterCommand(ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            if (command == this)
                throw new ArgumentException("Cannot register a CompositeCommand in itself.");
            lock (_registeredCommands)
            {
                if (_registeredCommands.Contains(command))
                    throw new InvalidOperationException("Cannot register the same command twice in the same CompositeCommand.");
                _registeredCommands.Add(command);
            }
            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public virtual bool CanExecute(object parameter)
        {
            bool any = false;
            foreach (ICommand command in Registered())
            {
                if (!command.CanExecute(parameter))
                    return false;
                any = true;
            }
            return any;
        }

        public virtual void Execute(object parameter)
        {
            foreach (ICommand command in Registered())
            {
                command.Execute(parameter);
            }
        }

        private ICommand[] Registered()
        {
            lock (_registeredCommands)
            {
                return _registeredCommands.ToArray();
            }
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
