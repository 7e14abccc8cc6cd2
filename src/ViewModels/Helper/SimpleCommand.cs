using System;
using System.Windows.Input;

namespace DeepL.ViewModels.Helper
{
    /// <summary>
    /// A command that can always run and runs the action it was given.
    /// </summary>
    public class SimpleCommand : ICommand
    {
        private readonly Action action;

        public SimpleCommand(Action action)
        {
            this.action = action;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => action();
    }
}
