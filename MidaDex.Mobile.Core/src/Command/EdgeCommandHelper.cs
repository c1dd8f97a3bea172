using System.ComponentModel;

namespace MidaDex.Mobile.Core.Command
{
    /// <summary>
    /// The one gate of all edge commands. AreAllEdgeCommandsNotExecuting is bound to IsEnabled in
    /// the app's styles, so controls are disabled while a command runs.
    /// </summary>
    public class EdgeCommandHelper : IEdgeCommandHelper, INotifyPropertyChanged
    {
        #region Member Variables
        private readonly object _Locker = new object();
        private bool _AreAllEdgeCommandsNotExecuting = true;
        #endregion

        public static EdgeCommandHelper Instance { get; } = new EdgeCommandHelper();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool AreAllEdgeCommandsNotExecuting
        {
            get => _AreAllEdgeCommandsNotExecuting;
            set
            {
                if (_AreAllEdgeCommandsNotExecuting == value)
                    return;

                _AreAllEdgeCommandsNotExecuting = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AreAllEdgeCommandsNotExecuting)));
            }
        }

        /// <summary>
        /// Takes the gate when it is free; false when a command already holds it.
        /// </summary>
        public bool SetExecuting()
        {
            lock (_Locker)
            {
                if (!AreAllEdgeCommandsNotExecuting)
                    return false;

                AreAllEdgeCommandsNotExecuting = false;
                return true;
            }
        }

        public void SetNotExecuting()
        {
            lock (_Locker)
            {
                AreAllEdgeCommandsNotExecuting = true;
            }
        }
    }
}
