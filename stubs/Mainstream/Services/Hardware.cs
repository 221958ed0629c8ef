// Stand-in for the host shell's hardware and settings services (Zalvazo.Branding.Mainstream.Services):
// the hardware service finds the attached stand-in mouse on Initialize and follows attach and detach;
// the settings access reads and writes each setting as the feature report FeatureId.
using System;
using System.Diagnostics;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Devices;

namespace Zalvazo.Branding.Mainstream.Services.Hardware
{
	public interface IHidDpiHardwareService
	{
		event EventHandler HardwareChanged;
		DpiDevice DpiDevice { get; }
		TorontoDevice TorontoDevice { get; }
		void Initialize();
		void Uninitialize();
	}

	public class HidDpiHardwareService : IHidDpiHardwareService
	{
		public event EventHandler HardwareChanged;

		public DpiDevice DpiDevice { get; private set; }

		public TorontoDevice TorontoDevice
		{
			get { return DpiDevice; }
		}

		public void Initialize()
		{
			AttachedDevices.Changed += Event_DevicesChanged;
			Event_DevicesChanged(this, EventArgs.Empty);
		}

		public void Uninitialize()
		{
			AttachedDevices.Changed -= Event_DevicesChanged;
			DpiDevice = null;
		}

		private void Event_DevicesChanged(object sender, EventArgs e)
		{
			DpiDevice = AttachedDevices.Find<DpiDevice>();
			HardwareChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace Zalvazo.Branding.Mainstream.Services.Settings
{
	using Zalvazo.Branding.Mainstream.Services.Hardware;

	public interface ISettingsAccess
	{
		bool HardwareAvailable { get; }
		void Read(IHidSetting setting);
		void Write(IHidSetting setting);
		void SaveCurrentHardware();
	}

	public class HidSettingAccess : ISettingsAccess
	{
		private readonly IHidDpiHardwareService m_service;

		public HidSettingAccess() : this(new HidDpiHardwareService())
		{
		}

		public HidSettingAccess(IHidDpiHardwareService service)
		{
			m_service = service;
		}

		public bool HardwareAvailable
		{
			get { return m_service.DpiDevice != null; }
		}

		/// <summary>Reads feature report FeatureId; the setting gets the bytes after the report id. Without a device or report, nothing changes.</summary>
		public void Read(IHidSetting setting)
		{
			var device = m_service.DpiDevice;
			var report = device == null ? null : device.GetFeature(setting.FeatureId);
			if (report == null)
			{
				return;
			}
			var payload = new byte[report.Length - 1];
			Array.Copy(report, 1, payload, 0, payload.Length);
			setting.Deserialize(payload);
		}

		/// <summary>Sends FeatureId followed by the serialized setting.</summary>
		public void Write(IHidSetting setting)
		{
			var device = m_service.DpiDevice;
			if (device == null)
			{
				return;
			}
			var payload = setting.Serialize();
			var report = new byte[payload.Length + 1];
			report[0] = setting.FeatureId;
			payload.CopyTo(report, 1);
			device.SetFeature(report);
		}

		public void SaveCurrentHardware()
		{
			var device = m_service.DpiDevice;
			if (device != null)
			{
				device.Save();
			}
		}
	}
}

namespace Zalvazo.Branding.Mainstream.Services.UrlLauncher
{
	public interface IUrlLauncher
	{
		void Launch(string url);
	}

	/// <summary>Opens a web address in the default browser.</summary>
	public class SaitekUrlLauncher : IUrlLauncher
	{
		public void Launch(string url)
		{
			Process.Start(url);
		}
	}
}
