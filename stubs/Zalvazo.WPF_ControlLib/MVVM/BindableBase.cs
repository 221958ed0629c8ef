// Stand-in for the vendor control library's MVVM base classes (Zalvazo.WPF_ControlLib.MVVM).
using System.Collections.Generic;
using System.ComponentModel;

namespace Zalvazo.WPF_ControlLib.MVVM
{
	public class BindableBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>Assigns the field and raises the change through OnPropertyChanged, only when the value changes.</summary>
		protected bool Set<T>(string propertyName, ref T field, T value)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}
	}
}
