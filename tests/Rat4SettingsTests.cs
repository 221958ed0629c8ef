using System;
using System.Collections.Generic;
using System.Linq;
using RAT4.Models.Device.Commands;
using RAT4.Models.Device.Settings;
using RAT4.ViewModels.Settings;
using Xunit;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.Devices.Sensors.PMW3310;

namespace Tests
{
	public class Rat4SettingsTests
	{
		/// <summary>
		/// One theory row: how to build the view model, an edit that must change it, how to read
		/// its value for comparison, and the feature report id it writes. Value must give something
		/// Assert.Equal compares by content, which is why mouse response goes through the Modes
		/// string.
		/// </summary>
		private sealed class ItemCase
		{
			public Func<ISettingsAccess, SettingItemViewModelBase> Create;
			public Action<SettingItemViewModelBase> Edit;
			public Func<SettingItemViewModelBase, object> Value;
			public byte FeatureId;
		}

		/// <summary>
		/// Casts the base view model back to T; the casts hold because Create itself returns a T.
		/// </summary>
		private static ItemCase Case<T>(Func<ISettingsAccess, T> create, Action<T> edit, Func<T, object> value, byte featureId) where T : SettingItemViewModelBase
		{
			return new ItemCase { Create = create, Edit = vm => edit((T)vm), Value = vm => value((T)vm), FeatureId = featureId };
		}

		/// <summary>
		/// Flattens the four modes into "X/Y/Linked" parts joined by ';', so two snapshots can be
		/// compared as strings.
		/// </summary>
		private static string Modes(MouseResponseItemViewModel vm)
		{
			return string.Join(";", new[] { vm.ModeOne, vm.ModeTwo, vm.ModeThree, vm.ModeFour }.Select(m => m.XValue + "/" + m.YValue + "/" + m.Linked));
		}

		/// <summary>
		/// The last number in each row is the feature id checked on the device, for example 0x16
		/// for poll rate. Dpi multiply needs its own mouse-response view model.
		/// </summary>
		private static readonly Dictionary<string, ItemCase> Items = new Dictionary<string, ItemCase>
		{
			{ "MouseResponse", Case(a => new MouseResponseItemViewModel(a), vm => { vm.ModeFour.Linked = true; vm.ModeFour.XValue = 6000; vm.ModeTwo.YValue = 2400; }, Modes, 0x12) },
			{ "DpiSwitch", Case(a => new DpiSwitchItemViewModel(a), vm => vm.Setting.DpiSwitchEnabled = false, vm => vm.Setting.DpiSwitchEnabled, 5) },
			{ "DpiMultiply", Case(a => new DpiMultiplyItemViewModel(a, new MouseResponseItemViewModel(a)), vm => vm.CurrentValue = 3, vm => vm.CurrentValue, 0x1B) },
			{ "AngleSnap", Case(a => new AngleSnapItemViewModel(a), vm => vm.Setting.Value = true, vm => vm.Setting.Value, 23) },
			{ "PollRate", Case(a => new PollRateItemViewModel(a), vm => vm.Setting.Value = 500, vm => vm.Setting.Value, 0x16) },
			{ "Rotax", Case(a => new RotaxItemViewModel(a), vm => vm.Setting.Angle = -15, vm => vm.Setting.Angle, 0xFD) },
			{ "Led", Case(a => new LedItemViewModel(a), vm => vm.Setting.Value = false, vm => vm.Setting.Value, 0xEF) },
		};

		/// <summary>
		/// One single-argument row per key, so xUnit runs the theory once per item.
		/// </summary>
		public static IEnumerable<object[]> ItemNames => Items.Keys.Select(name => new object[] { name });

		[Theory]
		[MemberData(nameof(ItemNames))]
		public void ItemWritesResetsAppliesAndReadsBackThroughTheDevice(string name)
		{
			var item = Items[name];
			using (var mouse = new AttachedMouse())
			{
				var vm = item.Create(mouse.Access);
				// The value right after construction is the baseline that Reset must return to.
				var defaults = item.Value(vm);
				// The factory reset must write this item's report to the device, which the NotNull
				// check proves.
				vm.ResetToFactoryDefaults();
				Assert.NotNull(mouse.Device.GetFeature(item.FeatureId));

				item.Edit(vm);
				var edited = item.Value(vm);
				// The edit must change the value, or the Reset and read-back checks would pass
				// without testing anything.
				Assert.NotEqual(defaults, edited);
				Assert.True(vm.Apply.CanExecute(null) && vm.Reset.CanExecute(null));
				vm.Reset.Execute(null);
				Assert.Equal(defaults, item.Value(vm));
				// After Reset there is nothing to apply or undo, so both commands are off.
				Assert.False(vm.Apply.CanExecute(null) || vm.Reset.CanExecute(null));

				item.Edit(vm);
				vm.Apply.Execute(null);
				Assert.False(vm.Apply.CanExecute(null));
				// Apply must also persist the report: the live and saved copies of the feature are
				// equal.
				Assert.Equal(mouse.Device.GetFeature(item.FeatureId), mouse.Device.GetSavedFeature(item.FeatureId));

				// A new view model on the same access must read the applied value from the device,
				// so the bytes make the full round trip.
				var fresh = item.Create(mouse.Access);
				fresh.GetLatestValues();
				Assert.True(fresh.DeviceAvailable);
				Assert.Equal(edited, item.Value(fresh));
			}
		}

		/// <summary>
		/// Precision aim is built on the hardware service, not the settings access. The device
		/// holds 100 minus the shown value: 70 reads as 30, and 20 is written as 80 on both axes.
		/// </summary>
		[Fact]
		public void PrecisionAimIsStoredInvertedOnTheDevice()
		{
			using (var mouse = new AttachedMouse())
			{
				var vm = new PrecisionAimItemViewModel(mouse.Service);
				mouse.Device.PrecisionX = 70;
				vm.GetLatestValues();
				Assert.Equal(30, vm.Setting.Value);

				vm.Setting.Value = 20;
				Assert.True(vm.Apply.CanExecute(null));
				vm.Apply.Execute(null);
				Assert.Equal(80, mouse.Device.PrecisionX);
				Assert.Equal(80, mouse.Device.PrecisionY);

				vm.Setting.Value = 90;
				// Reset goes back to the last applied value, 20, not to the factory value.
				vm.Reset.Execute(null);
				Assert.Equal(20, vm.Setting.Value);
				Assert.False(vm.Reset.CanExecute(null));

				vm.ResetToFactoryDefaults();
				// The factory value is 50 on the device, which also shows as 50.
				Assert.Equal(50, mouse.Device.PrecisionX);
			}
		}

		[Fact]
		public void WithoutADeviceNothingIsWrittenAndNoItemIsAvailable()
		{
			// No device is attached yet. The mouse attached and disposed before Apply shows that a
			// write after detach reaches nothing, since feature 23 stays null.
			var service = new HidDpiHardwareService();
			service.Initialize();
			var access = new HidSettingAccess(service);
			var vm = new AngleSnapItemViewModel(access);
			vm.GetLatestValues();
			Assert.False(vm.DeviceAvailable);
			Assert.False(access.HardwareAvailable);

			var mouse = new AttachedMouse();
			mouse.Dispose();
			vm.Setting.Value = true;
			vm.Apply.Execute(null);
			Assert.Null(mouse.Device.GetFeature(23));
			var precisionAim = new PrecisionAimItemViewModel(service);
			precisionAim.ResetToFactoryDefaults();
			Assert.False(precisionAim.DeviceAvailable);
		}

		[Fact]
		public void SettingsPageReloadsItsItemsInOrderAndResetsThemAllToFactoryDefaults()
		{
			using (var mouse = new AttachedMouse())
			{
				var mouseResponse = new MouseResponseItemViewModel(mouse.Access);
				var items = new List<ISettingItemViewModel> { mouseResponse, new DpiMultiplyItemViewModel(mouse.Access, mouseResponse), new PollRateItemViewModel(mouse.Access) };
				var page = new SettingViewModel(items, mouse.Access);
				// Items keep the order they were given in, checked by Name.
				Assert.Equal(new[] { "MouseResponseDpi", "DpiMultiplier", "PollRate" }, page.Items.Select(i => i.Name));

				// Written straight to the device: id 0x16, then 0xFA 0x00, which is 250
				// little-endian, so ReloadAllItems must pick it up.
				mouse.Device.SetFeature(new byte[] { 0x16, 0xFA, 0x00 });
				page.ReloadAllItems();
				Assert.Equal(250, ((PollRateItemViewModel)items[2]).Setting.Value);

				Assert.True(page.ResetToFactoryDefaults.CanExecute(null));
				page.ResetToFactoryDefaults.Execute(null);
				// The page's factory reset saves poll rate 1000 as E8 03 and also saves the
				// mouse-response report.
				Assert.Equal(new byte[] { 0x16, 0xE8, 0x03 }, mouse.Device.GetSavedFeature(0x16));
				Assert.NotNull(mouse.Device.GetSavedFeature(0x12));
			}
		}

		[Fact]
		public void PollRateOutsideTheFourRatesIsRefused()
		{
			var setting = new PollRateSetting();
			// 300 is not one of the rates, so the setter throws and the value stays at 1000. The
			// bytes 2C 01 are 300 little-endian and are refused in the same way.
			Assert.Throws<ArgumentOutOfRangeException>(() => setting.Value = 300);
			Assert.Equal(1000, setting.Value);
			Assert.Throws<ArgumentOutOfRangeException>(() => setting.Deserialize(new byte[] { 0x2C, 0x01 }));
		}

		[Fact]
		public void DpiSwitchIsInvertedOnTheWire()
		{
			// Enabled goes out as 0, and a 1 read back means disabled.
			var setting = new DpiSwitchSetting { DpiSwitchEnabled = true };
			Assert.Equal(new byte[] { 0 }, setting.Serialize());
			setting.Deserialize(new byte[] { 1 });
			Assert.False(setting.DpiSwitchEnabled);
		}

		[Fact]
		public void LiftCalibrationRunsAgainstTheSensorStatus()
		{
			using (var mouse = new AttachedMouse())
			{
				// A 2.0 mm height written before DetectCalibration reads back as Calibrated with
				// its height kept. After Reset, byte 2 of feature 0xFE decodes as Dynamic.
				var height = new LiftHeightSetting { Value = 2.0 };
				mouse.Access.Write(height);
				mouse.Access.Write(new LiftCalibrationCommandSetting(LiftDetection.Commands.DetectCalibration));
				mouse.Access.Read(height);
				Assert.Equal(LiftDetection.Status.Calibrated, height.Status);
				Assert.Equal(2.0, height.Value);

				mouse.Access.Write(new LiftCalibrationCommandSetting(LiftDetection.Commands.Reset));
				var dynamic = new DynamicLiftDetection();
				dynamic.Deserialize(new[] { mouse.Device.GetFeature(0xFE)[2] });
				Assert.Equal(LiftDetection.Status.Dynamic, dynamic.Status);
			}
		}
	}
}
