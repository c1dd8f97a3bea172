using System;
using System.ComponentModel;

namespace MidaDex.Mobile.Core.Command
{
    /// <summary>
    /// Base of the edge commands: a bindable IsNotExecuting and the one gate, shared by all edge
    /// commands through EdgeCommandHelper, that lets only one of them run at a time.
    /// </summary>
    public abstract class EdgeCommandBase : IEdgeCommandBase, INotifyPropertyChanged
    {
        #region Member Variables
        private bool _IsNotExecuting = true;
        #endregion

        #region Events
        public event EventHandler CanExecuteChanged;

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        public bool IsNotExecuting
        {
            get => _IsNotExecuting;
            set
            {
                if (_IsNotExecuting == value)
                    return;

                _IsNotExecuting = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsNotExecuting)));
            }
        }
        #endregion

        #region ICommand Implementations
        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Takes the shared gate; false when another edge command holds it.
        /// </summary>
        protected bool SetExecuting()
        {
            return EdgeCommandHelper.Instance.SetExecuting();
        }

        protected void SetNotExecuting()
        {
            EdgeCommandHelper.Instance.SetNotExecuting();
        }
        #endregion
    }
}
