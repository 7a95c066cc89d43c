using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// A command whose action is awaited; a failing run is logged instead of ending the program.
    /// </summary>
    public class AsyncDelegateCommand : ICommand
    {
        private readonly Func<object, Task> execute;

        public AsyncDelegateCommand(Func<object, Task> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public async void Execute(object parameter)
        {
            if (execute == null)
                return;
            try
            {
                await execute(parameter);
            }
            catch (Exception ex)
            {
                App.Current.Global.Log(true, "A command failed.", ex, WinguiErrorCodes.AsyncError, LogSeverity.Error);
            }
        }
    }
}
