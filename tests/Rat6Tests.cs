/*
 * Tests drive the Rat6Interface singleton, its sensor settings, the profile events and the
 * settings view models against one another. Each test gets a fresh temporary folder, and the
 * interface is initialized before the test and uninitialized after it. SaveProfile writes defaults
 * plus an edit to a file, and Load raises NewProfileData so that view models built earlier pick up
 * the file. Other tests cover device acceptance, saving through Command_SaveProfile, resets,
 * common hardware settings on a ProfileDevice registered with AttachedDevices, and the packets
 * that clear a profile slot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using RAT6;
using RAT6.Models;
using RAT6.ViewModels;
using Xunit;
using Zalvazo.CustomArgs;
using Zalvazo.Devices;
using Zalvazo.Devices.Settings;
using Zalvazo.RATPro;
using EventsInstance = Zalvazo.ProfileEvents.EventsInstance;
using Hz = Zalvazo.Devices.Sensors.PollRate.Hz;

namespace Tests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so the constructor and Dispose bracket each test
	/// on their own.
	/// </summary>
	public sealed class Rat6Tests : IDisposable
	{
		/// <summary>
		/// The field initializer runs before the constructor, so every test instance has its own
		/// folder, and Dispose deletes it recursively.
		/// </summary>
		private readonly string m_folder = Directory.CreateTempSubdirectory("rat6").FullName;

		public Rat6Tests()
		{
			Rat6Interface.Instance.Initialize();
		}

		public void Dispose()
		{
			// The interface is uninitialized before the folder is deleted, so the teardown leaves
			// no open use of files in it.
			Rat6Interface.Instance.Uninitialize();
			Directory.Delete(m_folder, true);
		}

		private static SensorSettings Settings
		{
			// The cast throws InvalidCastException if the interface hands back another settings
			// type; the value is fetched fresh on every access.
			get { return (SensorSettings)Rat6Interface.Instance.GetSensorSettings(); }
		}

		/// <summary>Writes a profile file holding the defaults with the edit applied.</summary>
		private string SaveProfile(Action<SensorSettings> edit)
		{
			// A Guid name keeps two saves within one test from overwriting each other.
			var path = Path.Combine(m_folder, Guid.NewGuid() + ".xml");
			// Resetting first means the file holds only the defaults plus this edit.
			Settings.ResetToDefaults();
			edit(Settings);
			Rat6Interface.Instance.SaveSettings(path);
			// Resetting again leaves the live settings at their defaults, so only a later Load can
			// bring the edited values back.
			Settings.ResetToDefaults();
			return path;
		}

		private static void Load(string path)
		{
			// Loading goes through the profile event rather than setting values directly, so
			// subscribed view models are updated in the same way as by a real profile load.
			EventsInstance.Events.NewProfileData.Raise(new NewProfileDataArgs(path));
		}

		[Fact]
		public void OnlyInterfaceOneOfTheRat6IsAccepted()
		{
			// Only this exact triple passes; changing any one of the three numbers makes the
			// device invalid.
			Assert.True(Rat6Interface.Instance.IsDeviceValid(new Device(1848, 5938, 1)));
			Assert.False(Rat6Interface.Instance.IsDeviceValid(new Device(1848, 5938, 0)));
			Assert.False(Rat6Interface.Instance.IsDeviceValid(new Device(1848, 5937, 1)));
			Assert.False(Rat6Interface.Instance.IsDeviceValid(new Device(1849, 5938, 1)));
		}

		[Fact]
		public void LoadedProfileReachesEveryViewModel()
		{
			var path = SaveProfile(s =>
			{
				s.SensorData.AngleSnap.Value = true;
				s.DpiMultiply.Value = 3;
				s.SensorData.PollRate.Value = Hz.Hz_250;
				s.SensorData.DpiValues[1].XAxis = 2000;
				s.PrecisionAim.Value.XAxis = 600;
				s.LedEffect.Speed = 5000;
				s.FeatureMap.SetFeatureAssignment((byte)Rat6Interface.ButtonId.Back, FeatureMapping.Id.DpiCycle);
			});
			// The profile holds a single button assignment; the default buttons stay as Rat6Interface sets them.
			var xmlDoc = new XmlDocument();
			xmlDoc.Load(path);
			// XPath's != is false when the Id attribute is missing, so only Feature elements with
			// a different Id go. ToList copies them first so removal doesn't change the list being
			// walked.
			foreach (var feature in xmlDoc.SelectNodes("//Feature[@Id!='DpiCycle']").Cast<XmlNode>().ToList())
			{
				feature.ParentNode.RemoveChild(feature);
			}
			xmlDoc.Save(path);
			// The view models exist before Load, so the asserts show that the event reaches them.
			var angleSnap = new AngleSnapViewModel();
			var multiply = new DpiMultiplyViewModel();
			var pollRate = new PollRateViewModel();
			var dpi = new DpiViewModel();
			var precisionAim = new PrecisionAimViewModel();
			var dpiSwitch = new DpiSwitchViewModel();
			var kameleon = new KameleonViewModel();

			Load(path);

			Assert.True(angleSnap.IsOn);
			Assert.Equal(3, multiply.Value);
			Assert.Equal(250, pollRate.LocalValue);
			Assert.Equal(2000, dpi.ModeTwo.XValue);
			Assert.Equal(600, precisionAim.DpiValue.XValue);
			Assert.Equal(Rat6Interface.ButtonId.Back, dpiSwitch.DpiCycleButton);
			// Those Feature nodes were removed from the file, so these buttons come from the
			// defaults and not from the profile.
			Assert.Equal(Rat6Interface.ButtonId.DpiUpButton, dpiSwitch.DpiUpButton);
			Assert.Equal(Rat6Interface.ButtonId.DpiDownButton, dpiSwitch.DpiDownButton);
			Assert.Equal(Rat6Interface.ButtonId.PrecisionAimButton, precisionAim.SelectedFeatureAssignment);
			Assert.Equal(5000, kameleon.Speed);
			// The Kameleon view model is left out of this check; only its Speed is asserted.
			Assert.DoesNotContain(new ProfileSettingViewModelBase[] { angleSnap, multiply, pollRate, dpi, precisionAim, dpiSwitch }, vm => vm.IsDifferentFromProfile);
		}

		[Fact]
		public void SavedProfileHoldsTheEditsUnderTheRat6Tag()
		{
			// Loading an unedited profile gives the view models a baseline to compare against
			// before they are edited.
			Load(SaveProfile(s => { }));
			var path = Path.Combine(m_folder, "saved.xml");
			// Command_SaveProfile writes to the path of this profile.
			ProfileDoc.Instance.Profile = new ProfileDoc.Profile(path);
			var angleSnap = new AngleSnapViewModel { IsOn = true };
			var multiply = new DpiMultiplyViewModel { Value = 2 };
			var pollRate = new PollRateViewModel { LocalValue = 500 };
			var dpiSwitch = new DpiSwitchViewModel { DpiCycleButton = Rat6Interface.ButtonId.Forwards };
			var kameleon = new KameleonViewModel();
			kameleon.ZoneTwo.G = 200;

			EventsInstance.Events.Command_SaveProfile.Raise(null);
			// Saving makes the saved values the new baseline, so the edited view model no longer
			// differs.
			Assert.False(dpiSwitch.IsDifferentFromProfile);

			var xmlDoc = new XmlDocument();
			xmlDoc.Load(path);
			Assert.Equal("RAT6", xmlDoc.DocumentElement.Name);
			// Resetting before the reload proves that the asserted values come from the file and
			// not from the live settings.
			Settings.ResetToDefaults();
			Load(path);
			Assert.True(Settings.SensorData.AngleSnap.Value);
			Assert.Equal(2, Settings.DpiMultiply.Value);
			Assert.Equal(Hz.Hz_500, Settings.SensorData.PollRate.Value);
			Assert.Equal((byte)Rat6Interface.ButtonId.Forwards, Settings.FeatureMap.GetFeatureAssignment(FeatureMapping.Id.DpiCycle));
			// ZoneTwo of the view model maps to index 1 of ColourZones.
			Assert.Equal(200, Settings.ColourZones[1].G);
		}

		[Fact]
		public void ProfileResetReturnsTheSettingsToTheirDefaults()
		{
			var dpi = new DpiViewModel();
			var dpiSwitch = new DpiSwitchViewModel();
			var multiply = new DpiMultiplyViewModel { Value = 4 };
			var precisionAim = new PrecisionAimViewModel { SelectedFeatureAssignment = Rat6Interface.ButtonId.Back };
			var pollRate = new PollRateViewModel { LocalValue = 125 };
			var angleSnap = new AngleSnapViewModel { IsOn = true };
			dpi.ModeOne.XValue = 1200;
			dpiSwitch.DpiUpButton = Rat6Interface.ButtonId.Forwards;
			precisionAim.DpiValue.XValue = 900;

			// The view models are still alive during the reset, so they must follow it as well as
			// the settings.
			Rat6Interface.Instance.InvokeResetSettings();

			Assert.Equal(new[] { 800, 1600, 3200, 8200 }, new[] { dpi.ModeOne, dpi.ModeTwo, dpi.ModeThree, dpi.ModeFour }.Select(m => m.XValue));
			Assert.Equal(Rat6Interface.ButtonId.DpiUpButton, dpiSwitch.DpiUpButton);
			Assert.Equal(Rat6Interface.ButtonId.DpiDownButton, dpiSwitch.DpiDownButton);
			Assert.Equal(Rat6Interface.ButtonId.UnSelected, dpiSwitch.DpiCycleButton);
			Assert.Equal(1, multiply.Value);
			Assert.Equal(400, precisionAim.DpiValue.XValue);
			Assert.Equal(Rat6Interface.ButtonId.PrecisionAimButton, precisionAim.SelectedFeatureAssignment);
			Assert.Equal(1000, pollRate.LocalValue);
			Assert.False(angleSnap.IsOn);
			Assert.Equal(1, Settings.DpiMultiply.Value);
			Assert.Equal(400, Settings.PrecisionAim.Value.XAxis);
			// The precision aim button is stored under the SensorAdjust feature, the same value
			// precisionAim.SelectedFeatureAssignment shows.
			Assert.Equal((byte)Rat6Interface.ButtonId.PrecisionAimButton, Settings.FeatureMap.GetFeatureAssignment(FeatureMapping.Id.SensorAdjust));
		}

		/// <summary>
		/// Holds a factory, an edit and a reader under the base type, so one dictionary can mix
		/// view model types.
		/// </summary>
		private sealed class EditCase
		{
			public Func<ProfileSettingViewModelBase> Create;
			public Action<ProfileSettingViewModelBase> Edit;
			public Func<ProfileSettingViewModelBase, object> Value;
		}

		private static EditCase Case<T>(Func<T> create, Action<T> edit, Func<T, object> value) where T : ProfileSettingViewModelBase
		{
			// The lambdas cast back to T; a mismatched view model would throw
			// InvalidCastException.
			return new EditCase { Create = () => create(), Edit = vm => edit((T)vm), Value = vm => value((T)vm) };
		}

		/// <summary>
		/// Each edit moves a value away from its default (for example PollRate 125 against 1000,
		/// DpiMultiply 4 against 1), so the change is detectable.
		/// </summary>
		private static readonly Dictionary<string, EditCase> Edits = new Dictionary<string, EditCase>
		{
			{ "Dpi", Case(() => new DpiViewModel(), vm => vm.ModeThree.YValue = 4000, vm => vm.ModeThree.YValue) },
			{ "DpiSwitch", Case(() => new DpiSwitchViewModel(), vm => vm.DpiDownButton = Rat6Interface.ButtonId.Back, vm => vm.DpiDownButton) },
			{ "DpiMultiply", Case(() => new DpiMultiplyViewModel(), vm => vm.Value = 4, vm => vm.Value) },
			{ "PrecisionAim", Case(() => new PrecisionAimViewModel(), vm => vm.DpiValue.YValue = 800, vm => vm.DpiValue.YValue) },
			{ "PollRate", Case(() => new PollRateViewModel(), vm => vm.LocalValue = 125, vm => vm.LocalValue) },
			{ "AngleSnap", Case(() => new AngleSnapViewModel(), vm => vm.IsOn = true, vm => vm.IsOn) },
			{ "Kameleon", Case(() => new KameleonViewModel(), vm => vm.ZoneOne.G = 100, vm => vm.ZoneOne.G) },
		};

		/// <summary>
		/// MemberData turns each key into one theory row.
		/// </summary>
		public static IEnumerable<object[]> EditNames => Edits.Keys.Select(name => new object[] { name });

		[Theory]
		[MemberData(nameof(EditNames))]
		public void EditIsDifferentFromTheProfileUntilReset(string name)
		{
			var edit = Edits[name];
			// The view model is created before the load so it receives the profile event.
			var vm = edit.Create();
			Load(SaveProfile(s => { }));
			var loaded = edit.Value(vm);

			edit.Edit(vm);
			// If the edit didn't change the value, the later equality could not show that the
			// reset worked.
			Assert.NotEqual(loaded, edit.Value(vm));
			Assert.True(vm.IsDifferentFromProfile);
			Assert.True(vm.ResetCommand.CanExecute(null));
			vm.ResetCommand.Execute(null);

			Assert.Equal(loaded, edit.Value(vm));
		}

		[Fact]
		public void CommonSettingsReadApplyAndResetTheMouse()
		{
			var device = new ProfileDevice(1848, 5938, 1);
			// The device is loaded with feature replies before it is attached, so the first read
			// sees them.
			device.SetFeature(new byte[] { 0xEF, 20 });
			device.SetFeature(new byte[] { 0x0C, 100, 50 });
			AttachedDevices.Attach(device);
			try
			{
				var service = new ProfiledDeviceHardwareService();
				var vm = new CommonSettingsViewModel(service);
				// The view model is initialized before the service, the order both common-settings
				// tests use.
				vm.Initialize();
				service.Initialize();
				// A stored byte of 20 reads as 2.0, and later 2.5 writes 25, so the byte holds
				// tenths.
				Assert.Equal(2.0, vm.LiftHeightSetting.Value);
				Assert.Equal(100, vm.LedBrightnessViewModel.DpiBrightness);
				Assert.Equal(50, vm.LedBrightnessViewModel.ModeBrightness);
				// With nothing edited, there is nothing to apply.
				Assert.False(vm.ApplyAllCommand.CanExecute(null));

				vm.LiftHeightSetting.Value = 2.5;
				vm.LedBrightnessViewModel.DpiBrightness = 200;
				Assert.True(vm.ApplyAllCommand.CanExecute(null));
				vm.ApplyAllCommand.Execute(null);
				Assert.Equal(new byte[] { 0xEF, 25 }, device.GetSavedFeature(0xEF));
				// Only DpiBrightness changed, yet the whole feature is written again with
				// ModeBrightness 50 kept.
				Assert.Equal(new byte[] { 0x0C, 200, 50 }, device.GetSavedFeature(0x0C));
				Assert.True(vm.SettingsOnDevice);

				vm.ResetMouseCommand.Execute(null);
				// The reset writes 15, which the test without a mouse shows as the 1.5 default,
				// and 255 for both brightness values.
				Assert.Equal(new byte[] { 0xEF, 15 }, device.GetSavedFeature(0xEF));
				Assert.Equal(new byte[] { 0x0C, 255, 255 }, device.GetSavedFeature(0x0C));

				// A page that has had no hardware event yet still applies its values.
				var led = new LedBrightnessViewModel(service) { DpiBrightness = 10, ModeBrightness = 20 };
				led.ApplyCommand.Execute(null);
				Assert.Equal(new byte[] { 0x0C, 10, 20 }, device.GetSavedFeature(0x0C));
			}
			finally
			{
				// Detaching in finally keeps a failed assert from leaving the device attached for
				// other tests.
				AttachedDevices.Detach(device);
			}
		}

		[Fact]
		public void CommonSettingsShowTheDefaultsWithoutAMouse()
		{
			var service = new ProfiledDeviceHardwareService();
			var vm = new CommonSettingsViewModel(service);
			vm.Initialize();
			service.Initialize();
			// With no device attached, the page is marked unavailable and shows the defaults.
			Assert.False(vm.LiftHeightSetting.IsDeviceAvailable);
			Assert.Equal(1.5, vm.LiftHeightSetting.Value);
			Assert.Equal(255, vm.LedBrightnessViewModel.ModeBrightness);
			// Nothing is pending without a device, so the settings count as being on it.
			Assert.True(vm.SettingsOnDevice);
			Assert.False(vm.LedBrightnessViewModel.ResetCommand.CanExecute(null));

			vm.LiftHeightSetting.Value = 2.5;
			vm.LedBrightnessViewModel.DpiBrightness = 100;
			// Without a mouse, the reset still restores the view model values.
			vm.ResetMouseCommand.Execute(null);
			Assert.Equal(1.5, vm.LiftHeightSetting.Value);
			Assert.Equal(255, vm.LedBrightnessViewModel.DpiBrightness);

			var led = new LedBrightnessViewModel(service) { DpiBrightness = 10 };
			led.ResetCommand.Execute(null);
			Assert.Equal(255, led.DpiBrightness);
			// Once the value is back at its default, the reset has nothing left to do.
			Assert.False(led.ResetCommand.CanExecute(null));
		}

		[Fact]
		public void FactoryResetWritesTheGlobalDefaultsToTheMouse()
		{
			var device = new ProfileDevice(1848, 5938, 1);
			// ResetGlobalSettings writes to the device it is given, which is never attached here.
			Rat6Interface.Instance.GetSensorSettings().ResetGlobalSettings(device);
			Assert.Equal(new byte[] { 0xEF, 15 }, device.GetSavedFeature(0xEF));
			Assert.Equal(new byte[] { 0x0C, 255, 255 }, device.GetSavedFeature(0x0C));
		}

		[Fact]
		public void ClearProfilePacketsRebuildOneSlotBetweenLockAndUnlock()
		{
			// The packets are asked for slot 2.
			var packets = Rat6Interface.Instance.GetClearProfilePackets(RatProInterface.SupportedSensors.Fusion, 2);
			// The list is ordered as lock, clear, empty guid, button entries, polling rate, zones
			// and LED effect, with unlock last.
			Assert.Equal(ProfileDevice.PacketLockProfile(2, true), packets[0]);
			Assert.Equal(ProfileDevice.PacketClearProfile(), packets[1]);
			Assert.Equal(ProfileDevice.PacketSetProfileGuid(Guid.Empty), packets[2]);
			Assert.Equal(new byte[] { (byte)PacketBuilder.ProfileCommand.SetMouseButton, 6, 1 }, packets[3].Take(3));
			Assert.Equal(new byte[] { (byte)PacketBuilder.ProfileCommand.MousePollingFrequency, 0xE8, 0x03 }, packets[7]);
			Assert.Equal(new byte[] { (byte)PacketBuilder.ProfileCommand.SetMouseDimisoZones, 0, 0, 255, 0, 0, 255, 0, 0, 255 }, packets[9]);
			// For slot 2 the LED effect byte is None.
			Assert.Equal((byte)LedEffect.EffectType.None, packets[10][1]);
			Assert.Equal(ProfileDevice.PacketUnlockProfile(), packets.Last());

			var firstSlot = Rat6Interface.Instance.GetClearProfilePackets(RatProInterface.SupportedSensors.Fusion, 0);
			// Slot 0 gets Breathing instead, so the LED packet depends on the slot.
			Assert.Equal((byte)LedEffect.EffectType.Breathing, firstSlot[10][1]);
		}
	}
}
