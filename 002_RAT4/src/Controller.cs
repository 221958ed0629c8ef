/*
 * Hosts the RAT4 plug-in. ApplicationView builds a Mainstream shell with programming, settings,
 * support and update tabs around one shared HID DPI hardware service. The hardware and child
 * controls stay idle until the shell raises ViewInitialized, and ViewUninitialized stops them
 * again. Each HardwareChanged event pushes the current devices into the shell and the programming
 * section, refreshes the firmware text, reruns the update checks and reloads the setting items.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using RAT4.ViewModels;
using RAT4.ViewModels.Settings;
using RAT4.Views;
using Zalvazo;
using Zalvazo.CustomArgs;
using Zalvazo.Branding.Mainstream;
using Zalvazo.Devices;
using Zalvazo.Branding.Mainstream.Components.SettingsTabControl;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.Services.UrlLauncher;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.DeviceSeeds;
using Zalvazo.Interfaces;
using EventsInstance = Zalvazo.ProfileEvents.EventsInstance;

namespace RAT4
{
	public class Controller : IProfileDevice, IControllerDllContainsSeed
	{
		public void InstallSeed()
		{
			Seeds.Instance.AddSeed(RAT4.Properties.Resources.RAT4_seed);
		}

		public ReadOnlyCollection<IProfileView> Views()
		{
			return null;
		}

		public ReadOnlyCollection<IProfileView> Views(string skinId)
		{
			return null;
		}

		/// <summary>
		/// Every handler below reads fields that are assigned here, so the shell's events only make
		/// sense after this method has run.
		/// </summary>
		public IApplicationView ApplicationView(string skinId)
		{
			m_hardwareController = new HidDpiHardwareService();
			m_settingsAccess = new HidSettingAccess(m_hardwareController);
			m_hardwareController.HardwareChanged += Event_DeviceChanged;

			// The profile folder has to exist before the explorer is pointed at it below.
			CheckAndCreateControlerProfileDirectory();

			m_mainstream = new Mainstream();
			m_mainstream.ViewInitialized += Event_ViewInitialized;
			m_mainstream.ViewUninitialized += Event_ViewUninitialized;

			m_mainstream.DeviceLogo = Properties.Resources.RAT_4_logo;
			m_mainstream.Explorer.ProfileRootDirectory = ControllerProfileDirectory;
			m_mainstream.Explorer.ProfileLinksFilename = ProfileLinksFilename;
			m_mainstream.Explorer.DefaultProfileData = Properties.Resources.Default;

			m_programmingTab = m_mainstream.AddPage((int)Mainstream.Page.ProgrammingIndex);
			m_programming = new Programming();
			m_programming.CommandEditor.EnableAdvancedEditor = true;
			m_ratProgramming = new RAT4_Programming();
			m_ratProgramming.ProgrammingParent = m_programming;
			m_programming.DeviceProgrammingSection = m_ratProgramming;
			m_programmingTab.Content = m_programming;

			// settings
			m_settingsTab = m_mainstream.AddPage((int)Mainstream.Page.SettingsIndex);
			var settingsView = new SettingsView();
			var settingCreator = new SettingItemViewModelCreator(m_hardwareController, m_settingsAccess);
			m_settingsVm = new SettingViewModel(settingCreator.SettingItems, m_settingsAccess);
			// Besides Event_DeviceChanged, a device change also makes the settings view model
			// reload every item, so the shown values match the new device.
			m_hardwareController.HardwareChanged += (sender, args) => { m_settingsVm.ReloadAllItems();};
			settingsView.DataContext = m_settingsVm;
			m_settingsTab.Content = settingsView;

			m_supportTab = m_mainstream.AddPage((int)Mainstream.Page.SupportIndex);
			m_support = new SupportView();
			var supportVm = new SupportViewModel(new SaitekUrlLauncher());
			m_support.DataContext = supportVm;
			m_supportTab.Content = m_support;

			// update tab
			m_updateTab = m_mainstream.AddPage((int)Mainstream.Page.UpdateIndex);
			m_update = new PackageUpdate();
			m_updateTab.Content = m_update;
			// Stays hidden until Event_UpdateInformation reports an available driver or software
			// package.
			m_updateTab.Visibility = Visibility.Collapsed;
			m_update.UpdateInformation += Event_UpdateInformation;

			// Runs last because it sets the headers of all four tabs created above.
			ApplyLocalizationStrings();

			return m_mainstream;
		}

		#region Private Members

		private void ApplyLocalizationStrings()
		{
			m_programmingTab.Header = Localize.Programming.ToUpper();
			m_settingsTab.Header = Localize.Settings.ToUpper();
			m_supportTab.Header = Localize.Support.ToUpper();
			m_updateTab.Header = Localize.Update.ToUpper();
		}

		private void CheckAndCreateControlerProfileDirectory()
		{
			if (!Directory.Exists(ControllerProfileDirectory))
			{
				Directory.CreateDirectory(ControllerProfileDirectory);
			}
		}

		/// <summary>
		/// Runs two checks against the same package list. The software check uses the calling
		/// assembly's version, and the driver check uses the driver version of the connected DPI
		/// device. With no device, the driver check still runs, using version 0.0.0.0.
		/// </summary>
		private void CheckForUpdates()
		{
			var version = Assembly.GetCallingAssembly().GetName().Version;
			m_update.CheckForUpdatedPackage(PackageUpdateUrl, VendorID, ProductID, version,
															PackageUpdate.PackageType.Software);

			if (m_hardwareController.DpiDevice != null)
			{
				version = new Version(TorontoDevice.GetDriverVersion(m_hardwareController.DpiDevice.LinkName).ToString());
			}
			else
			{
				version = new Version(0, 0, 0, 0);
			}
			m_update.CheckForUpdatedPackage(PackageUpdateUrl, VendorID, ProductID, version, PackageUpdate.PackageType.Driver);
		}

		/// <summary>
		/// Shows the revision as four upper-case hex digits after the localized label, so a
		/// revision of 258 gives "0102". With no device the text is cleared.
		/// </summary>
		private void UpdateFirmwareVersion()
		{
			if (m_hardwareController.DpiDevice != null)
			{
				var revision = m_hardwareController.DpiDevice.GetRevFromDeviceMemory();
				Mainstream.Instance.FirmwareVersionString = Localize.FirmwareVersion + " - " + string.Format("{0:X4}", revision);
			}
			else
			{
				Mainstream.Instance.FirmwareVersionString = string.Empty;
			}
		}

		/// <summary>
		/// This registration is undone in Event_ViewUninitialized. The hardware service is
		/// initialized before CheckForUpdates because that method reads its DpiDevice.
		/// </summary>
		private void Event_ViewInitialized(object sender, EventArgs e)
		{
			EventsInstance.Events.LanguageChanged.Register(Event_LanguagedChanged);
			m_hardwareController.Initialize();
			m_programming.Initialize();
			m_ratProgramming.Initialize();
			m_update.Initialize();

			CheckForUpdates();
		}

		private void Event_ViewUninitialized(object sender, EventArgs e)
		{
			EventsInstance.Events.LanguageChanged.Unregister(Event_LanguagedChanged);
			m_hardwareController.Uninitialize();
			m_programming.Uninitialize();
			m_ratProgramming.Uninitialize();
			m_update.Uninitialize();
		}

		private void Event_LanguagedChanged(NoArgs args)
		{
			ApplyLocalizationStrings();
			m_ratProgramming.ApplyLocalizationStrings();
			m_update.ApplyLocalizationStrings();
		}

		/// <summary>
		/// A null DpiDevice passed here disables the programming Apply button.
		/// </summary>
		private void Event_DeviceChanged(object sender, EventArgs e)
		{
			m_mainstream.Device = m_hardwareController.TorontoDevice;
			m_ratProgramming.Device = m_hardwareController.DpiDevice;
			UpdateFirmwareVersion();
			CheckForUpdates();
		}

		/// <summary>
		/// Each check reports on its own, so the last result for each package type is kept in its
		/// own flag, and the tab shows while either flag is true. For example, driver true followed
		/// by software false leaves the tab visible. Any other package type changes no flag but
		/// still re-evaluates visibility.
		/// </summary>
		private void Event_UpdateInformation(object sender, UpdateInformationEventArgs e)
		{
			switch (e.PackageType)
			{
				case PackageUpdate.PackageType.Driver:
					{
						m_driverUpdateFound = e.UpdateAvaiable;
						break;
					}
				case PackageUpdate.PackageType.Software:
					{
						m_softwareUpdateFound = e.UpdateAvaiable;
						break;
					}
			}

			if (m_driverUpdateFound || m_softwareUpdateFound)
			{
				m_updateTab.Visibility = Visibility.Visible;
			}
			else
			{
				m_updateTab.Visibility = Visibility.Collapsed;
			}
		}
		#endregion

		#region Private Fields
		private TabItem m_programmingTab;
		private TabItem m_settingsTab;
		private TabItem m_supportTab;
		private TabItem m_updateTab;
		private Mainstream m_mainstream;
		private Programming m_programming;
		private RAT4_Programming m_ratProgramming;
		private SettingViewModel m_settingsVm;
		private SupportView m_support;
		private PackageUpdate m_update;
		private IHidDpiHardwareService m_hardwareController;
		private HidSettingAccess m_settingsAccess;
		private bool m_driverUpdateFound;
		private bool m_softwareUpdateFound;

		private const uint VendorID = 0x0738;
		private const uint ProductID = 0x1731;

		/// <summary>
		/// Static initializers run in declaration order, so this field must stay declared before
		/// ProfileLinksFilename, which is built from it.
		/// </summary>
		private static readonly string ControllerProfileDirectory = Folders.GalraZoRoot + @"\" + @"RAT4";
		private static readonly string ProfileLinksFilename = ControllerProfileDirectory + @"\" + @"ProgramLinks.xml";
		private static readonly string PackageUpdateUrl = "http://www.updates.example/downloads/updates/Packages.txt";
		#endregion
	}
}
