// Stand-in for Tweak.MvvmToolkit.Light.Command.RelayCommand and RelayCommand<T> (the maker's own MVVM toolkit, not
// served): ICommand over the delegates the view models pass. keepTargetAlive is accepted; delegates are always held.
using System;
using System.Windows.Input;

namespace Tweak.MvvmToolkit.Light.Command
{
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action execute, bool keepTargetAlive = false) : this(execute, null, keepTargetAlive) { }

        public RelayCommand(Action execute, Func<bool> canExecute, bool keepTargetAlive = false)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        /// <summary>Never raised: the stand-in's commands do not requery.</summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) execute();
        }
    }

    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        public RelayCommand(Action<T> execute, bool keepTargetAlive = false) : this(execute, null, keepTargetAlive) { }

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute, bool keepTargetAlive = false)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        /// <summary>Never raised: the stand-in's commands do not requery.</summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => canExecute == null || canExecute(Cast(parameter));

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) execute(Cast(parameter));
        }

        private static T Cast(object parameter) =>
            parameter == null ? default(T) : (T)Convert.ChangeType(parameter, typeof(T));
    }
}
