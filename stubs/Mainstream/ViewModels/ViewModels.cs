// Stand-in for the host shell's settings and support view models (Zalvazo.Branding.Mainstream.ViewModels).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.Services.UrlLauncher;
using Zalvazo.WPF_ControlLib.MVVM;

namespace Zalvazo.Branding.Mainstream.ViewModels
{
	public interface ISettingItemViewModel : INotifyPropertyChanged
	{
		string Name { get; }
		bool DeviceAvailable { get; }
		ICommand Apply { get; }
		ICommand Reset { get; }
		void GetLatestValues();
		void ResetToFactoryDefaults();
	}

	/// <summary>One device setting: Apply writes it to the device, Reset reads it back.</summary>
	public abstract class SettingItemViewModelBase : ISettingItemViewModel
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public DelegateCommand Apply { get; protected set; }

		public DelegateCommand Reset { get; protected set; }

		ICommand ISettingItemViewModel.Apply
		{
			get { return Apply; }
		}

		ICommand ISettingItemViewModel.Reset
		{
			get { return Reset; }
		}

		public string Name { get; protected set; }

		public abstract bool DeviceAvailable { get; }

		public abstract void GetLatestValues();

		public abstract void ResetToFactoryDefaults();

		protected void RaiseCanExecuteOnCommands()
		{
			if (Apply != null)
			{
				Apply.RaiseCanExecuteChanged();
			}
			if (Reset != null)
			{
				Reset.RaiseCanExecuteChanged();
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>The settings page: its items in the order given, a factory reset of them all, and the Windows mouse settings.</summary>
	public class SettingViewModel
	{
		private readonly ISettingsAccess m_access;

		public SettingViewModel(List<ISettingItemViewModel> items, ISettingsAccess access)
		{
			m_access = access;
			Items = new ReadOnlyCollection<ISettingItemViewModel>(items);
			ResetToFactoryDefaults = new DelegateCommand(a => Command_ResetToFactoryDefaults(), p => m_access.HardwareAvailable);
			WindowsMouseSettings = new DelegateCommand(a => Process.Start("main.cpl"));
		}

		public ReadOnlyCollection<ISettingItemViewModel> Items { get; private set; }

		public DelegateCommand ResetToFactoryDefaults { get; private set; }

		public DelegateCommand WindowsMouseSettings { get; private set; }

		/// <summary>Every item reads its value from the device again.</summary>
		public void ReloadAllItems()
		{
			foreach (var item in Items)
			{
				item.GetLatestValues();
			}
			ResetToFactoryDefaults.RaiseCanExecuteChanged();
		}

		/// <summary>Every item writes its factory default, then the device saves them.</summary>
		private void Command_ResetToFactoryDefaults()
		{
			foreach (var item in Items)
			{
				item.ResetToFactoryDefaults();
			}
			m_access.SaveCurrentHardware();
		}
	}

	/// <summary>Base of the support pages: OpenUri opens the address given as its parameter.</summary>
	public class SupportViewModelBase
	{
		public SupportViewModelBase(IUrlLauncher launcher)
		{
			OpenUri = new DelegateCommand(uri => launcher.Launch((string)uri));
		}

		public DelegateCommand OpenUri { get; private set; }
	}
}
