// Stand-in for Tweak.MvvmToolkit.Light.ViewModelBase (the maker's own MVVM toolkit, not served): the base of the
// editor's view models, with the two change notifications they call. Plain INotifyPropertyChanged.
using System.ComponentModel;

namespace Tweak.MvvmToolkit.Light
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void OnPropertyChanged(string propertyName) => RaisePropertyChanged(propertyName);
    }
}
