// Stand-in for the vendor control library's command (Zalvazo.WPF_ControlLib.MVVM.DelegateCommand).
using System;
using System.Windows.Input;

namespace Zalvazo.WPF_ControlLib.MVVM
{
	public class DelegateCommand : ICommand
	{
		private readonly Action<object> m_execute;
		private readonly Predicate<object> m_canExecute;

		public DelegateCommand(Action<object> execute) : this(execute, null)
		{
		}

		public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
		{
			m_execute = execute;
			m_canExecute = canExecute;
		}

		private EventHandler m_canExecuteChanged;

		/// <summary>Raised by RaiseCanExecuteChanged, and whenever WPF suggests that commands re-query.</summary>
		public event EventHandler CanExecuteChanged
		{
			add { m_canExecuteChanged += value; CommandManager.RequerySuggested += value; }
			remove { m_canExecuteChanged -= value; CommandManager.RequerySuggested -= value; }
		}

		public bool CanExecute(object parameter)
		{
			return m_canExecute == null || m_canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			m_execute(parameter);
		}

		public void RaiseCanExecuteChanged()
		{
			m_canExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
