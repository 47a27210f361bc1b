/*
 * Wraps a parameterless Action as an ICommand that always reports it can execute. Execute ignores
 * its parameter, and this class never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class BaseCommand : ICommand
    {
        Action actie;

        public BaseCommand(Action Actie)
        {
            actie = Actie;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            actie.Invoke();
        }
    }
}
