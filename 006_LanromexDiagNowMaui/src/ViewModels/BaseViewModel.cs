using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Lanromex.DiagNow.Maui.ViewModels
{
    /// <summary>
    /// Base of the app's view models: change notification for the bindings, and the busy state a
    /// page shows while work runs.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        private bool _isLoading;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        public void SetStatus(bool loading)
        {
            IsLoading = loading;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and tells the bindings, when it changed.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
