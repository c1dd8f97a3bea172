// Stand-in of MvvmCross's commands (called members only), written from the callers.
using System;
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }

    public interface IMvxCommand<in T> : ICommand
    {
        void RaiseCanExecuteChanged();
    }

    public class MvxCommand : IMvxCommand
    {
        private readonly Action _Execute;
        private readonly Func<bool> _CanExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _Execute = execute;
            _CanExecute = canExecute;
        }

        /// <summary>
        /// This stub keeps handlers with a strong reference and raises the event on the calling
        /// thread, while MvvmCross by default keeps them weakly and can move the raise to the UI
        /// thread.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _CanExecute == null || _CanExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _Execute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The parameter is cast to <typeparamref name="T"/> (null gives the default value).</summary>
    public class MvxCommand<T> : IMvxCommand<T>
    {
        private readonly Action<T> _Execute;
        private readonly Func<T, bool> _CanExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _Execute = execute;
            _CanExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _CanExecute == null || _CanExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _Execute(Cast(parameter));
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private static T Cast(object parameter)
        {
            return parameter == null ? default : (T)parameter;
        }
    }
}
