// Stand-in for the vendor framework's RAT profile-device base (Zalvazo.RATPro): the device's profile
// slots and sensor settings, loading and saving them in the profile file, and sending packets to the
// device. The host profile editor raises the profile events; the device is the attached stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BraveRia.Schema.SD;
using Zalvazo.CustomArgs;
using Zalvazo.Devices;

namespace Zalvazo.RATPro
{
	public interface IProfileSetting
	{
		void Reset();
		XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent);
		bool Deserialize(XmlNode parent);
		List<byte[]> SetFeaturePackets();
	}

	/// <summary>A device-wide setting; Device is set before Apply.</summary>
	public interface ICommonSetting
	{
		void Reset();
		void Apply();
		ProfileDevice Device { get; set; }
	}

	public interface ISensorSettings
	{
		void ResetGlobalSettings(HidDevice device);
		void SaveProfileSettings();
		void AddProfileSetting(IProfileSetting setting);
		void AddCommonSetting(ICommonSetting setting);
		bool Serialize(XmlDocument xmlDoc, XmlNode parent);
		bool Deserialize(XmlNode parent);
	}

	/// <summary>The programmable control a section of the device picture stands for.</summary>
	public class ControlAssignment
	{
		public ControlAssignment(int band, int count, PersistRole.EnumRoleType role = PersistRole.EnumRoleType.NotSet,
			Directional.AxisDirection directionalAxis = Directional.AxisDirection.Positive)
		{
			Band = band;
			Role = role;
			DirectionalAxis = directionalAxis;
		}

		public int Band { get; private set; }
		public PersistRole.EnumRoleType Role { get; private set; }
		public Directional.AxisDirection DirectionalAxis { get; private set; }
	}

	public abstract class RatProInterface : IDisposable
	{
		public enum SupportedSensors
		{
			Fusion,
			ADNS9800,
			ADNS9530_0,
			Primary,
		}

		private int m_selectedProfile;

		protected RatProInterface(int profileSlotCount, int sectionCount, Guid alias, Guid bAlias)
		{
			ProfileSlotCount = profileSlotCount;
			AttachedDevices.Changed += Event_DevicesChanged;
		}

		public event EventHandler ProfileDeviceUpdated;
		public event EventHandler SelectedProfileChanged;

		public int ProfileSlotCount { get; private set; }
		public SupportedSensors Sensor { get; set; }
		public bool IsDeviceLockingEnabled { get; set; }
		public Dictionary<int, ControlAssignment> ControlAssignments { get; protected set; }

		/// <summary>Sensor is the one in use; the stand-in keeps no list of the others.</summary>
		protected void AddSupportedSensor(SupportedSensors sensor)
		{
		}

		/// <summary>The attached device that IsDeviceValid accepts, or null.</summary>
		public ProfileDevice ProfileDevice
		{
			get { return AttachedDevices.Find<ProfileDevice>(IsDeviceValid); }
		}

		/// <summary>The device's active profile slot, as the host reports it.</summary>
		public int SelectedProfile
		{
			get { return m_selectedProfile; }
			set
			{
				m_selectedProfile = value;
				SelectedProfileChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public abstract string XmlRootTag { get; }
		public abstract ISensorSettings GetSensorSettings(SupportedSensors sensor);
		public abstract bool IsDeviceValid(Device value);
		public abstract void ResetToFactoryDefaults();
		public abstract List<byte[]> GetClearProfilePackets(SupportedSensors sensor, byte profileSlot);
		public abstract void Initialize();
		public abstract void Uninitialize();
		protected abstract SupportedSensors GetInstalledSensor(ProfileDevice device);
		protected abstract List<byte[]> BuildSettingResetPackets(SupportedSensors sensor);

		public static int SendDataToDevice(HidDevice device, byte[] packet)
		{
			return device == null ? -1 : device.SetFeature(packet);
		}

		public static void SendSaveToDevice(HidDevice device)
		{
			device.Save();
		}

		public byte[] SaveDeviceValuesPacket()
		{
			return new[] { (byte)PacketBuilder.ProfileCommand.SaveDeviceValues };
		}

		/// <summary>Writes the sensor settings to the profile file, under XmlRootTag.</summary>
		public void SaveSettings(string path)
		{
			var xmlDoc = new XmlDocument();
			var root = xmlDoc.AppendChild(xmlDoc.CreateElement(XmlRootTag));
			GetSensorSettings(Sensor).Serialize(xmlDoc, root);
			xmlDoc.Save(path);
		}

		/// <summary>
		/// Fills the sensor settings from the profile file that the host has loaded. A file that does not
		/// exist yet is a new profile: the sensor settings return to their defaults.
		/// </summary>
		protected void Event_NewProFileData(NewProfileDataArgs argument)
		{
			if (!File.Exists(argument.Path))
			{
				((SensorSettingsBase)GetSensorSettings(Sensor)).ResetToDefaults();
				return;
			}
			var xmlDoc = new XmlDocument();
			xmlDoc.Load(argument.Path);
			if (xmlDoc.DocumentElement != null && xmlDoc.DocumentElement.Name == XmlRootTag)
			{
				GetSensorSettings(Sensor).Deserialize(xmlDoc.DocumentElement);
			}
		}

		// The host renames and deletes the profile files itself; the settings held here stay as they are.
		protected void Event_ProfileRenamed(ProfileRenamedArgs argument)
		{
		}

		protected void Event_DeleteProfile(DeleteProfileArgs argument)
		{
		}

		public void Dispose()
		{
			AttachedDevices.Changed -= Event_DevicesChanged;
		}

		private void Event_DevicesChanged(object sender, EventArgs e)
		{
			ProfileDeviceUpdated?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Follows the attached profile device from Initialize on.</summary>
	public class ProfiledDeviceHardwareService
	{
		public event EventHandler HardwareChanged;

		public ProfileDevice Device { get; private set; }

		public void Initialize()
		{
			AttachedDevices.Changed += Event_DevicesChanged;
			Event_DevicesChanged(this, EventArgs.Empty);
		}

		public void Uninitialize()
		{
			AttachedDevices.Changed -= Event_DevicesChanged;
			Device = null;
		}

		public void SaveToDevice()
		{
			if (Device != null)
			{
				Device.Save();
			}
		}

		private void Event_DevicesChanged(object sender, EventArgs e)
		{
			Device = AttachedDevices.Find<ProfileDevice>();
			HardwareChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>Sends a list of packets to the device in one upload, in order. The host's progress window is not rebuilt.</summary>
	public class UploadToDevice
	{
		private readonly ProfileDevice m_device;

		public UploadToDevice(RatProInterface owner, ProfileDevice device)
		{
			m_device = device;
		}

		public void Upload(string title, byte[][] packets, System.Windows.WindowStartupLocation location)
		{
			if (m_device != null)
			{
				m_device.WriteAsync(packets).Wait();
			}
		}
	}

	public class SensorSettingsBase
	{
		private readonly List<IProfileSetting> m_profileSettings = new List<IProfileSetting>();
		private readonly List<ICommonSetting> m_commonSettings = new List<ICommonSetting>();

		public SensorSettingsBase(Enum unassignedButton)
		{
			FeatureMap = new FeatureMapping(unassignedButton);
		}

		public FeatureMapping FeatureMap { get; private set; }

		/// <summary>The packets that write the profile settings to a profile slot, from the last SaveProfileSettings.</summary>
		public List<byte[]> ProfilePackets { get; private set; }

		public void AddProfileSetting(IProfileSetting setting)
		{
			m_profileSettings.Add(setting);
		}

		public void AddCommonSetting(ICommonSetting setting)
		{
			m_commonSettings.Add(setting);
		}

		/// <summary>Sets every profile and common setting to its default.</summary>
		public void ResetToDefaults()
		{
			m_profileSettings.ForEach(setting => setting.Reset());
			m_commonSettings.ForEach(setting => setting.Reset());
		}

		/// <summary>Every common setting returns to its default and is applied to the device.</summary>
		public void ResetGlobalSettings(HidDevice device)
		{
			foreach (var setting in m_commonSettings)
			{
				setting.Reset();
				setting.Device = device as ProfileDevice;
				setting.Apply();
			}
		}

		public void SaveProfileSettings()
		{
			ProfilePackets = m_profileSettings.SelectMany(setting => setting.SetFeaturePackets()).ToList();
		}

		public virtual bool Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			m_profileSettings.ForEach(setting => setting.Serialize(xmlDoc, parent));
			var mapping = parent.AppendChild(xmlDoc.CreateElement("FeatureMapping"));
			foreach (var assignment in FeatureMap.Assignments)
			{
				var feature = xmlDoc.CreateElement("Feature");
				feature.SetAttribute("Id", assignment.Key.ToString());
				feature.SetAttribute("Button", assignment.Value.ToString());
				mapping.AppendChild(feature);
			}
			return true;
		}

		/// <summary>Reads every setting the profile holds; false when one is missing.</summary>
		public virtual bool Deserialize(XmlNode parent)
		{
			var result = m_profileSettings.Aggregate(true, (all, setting) => setting.Deserialize(parent) && all);
			var mapping = parent["FeatureMapping"];
			if (mapping == null)
			{
				return false;
			}
			FeatureMap.Deserialize(mapping.ChildNodes.Cast<XmlElement>().ToDictionary(
				feature => (FeatureMapping.Id)Enum.Parse(typeof(FeatureMapping.Id), feature.GetAttribute("Id")),
				feature => byte.Parse(feature.GetAttribute("Button"))));
			return result;
		}
	}
}
