// Stand-in for the vendor framework's profile-holding mouse (Zalvazo.Devices.ProfileDevice) and its
// profile commands. The stand-in mouse takes the profile packets written to it, in order; a save
// packet keeps its feature reports as saved.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zalvazo.Devices
{
	public static class PacketBuilder
	{
		/// <summary>Byte 0 of each profile packet.</summary>
		public enum ProfileCommand : byte
		{
			SetMouseButton = 0x01,
			Mouse_MultiDPI = 0x12,
			SetMouseSensitivity = 0x13,
			MousePollingFrequency = 0x16,
			MouseAngleSnap = 0x17,
			Mouse_DpiMulti = 0x1B,
			LockProfile = 0x20,
			ClearProfile = 0x21,
			UnlockProfile = 0x22,
			SetProfileGuid = 0x23,
			SaveDeviceValues = 0x24,
			SetMouseDimisoZones = 0xFC,
			SetMouseLedEffect = 0xFE,
		}
	}

	public class ProfileDevice : HidDevice
	{
		public ProfileDevice(ushort vid, ushort pid, byte interfaceNumber) : base(vid, pid, interfaceNumber)
		{
		}

		public static byte[] PacketLockProfile(byte profileSlot, bool lockIt)
		{
			return new byte[] { (byte)PacketBuilder.ProfileCommand.LockProfile, profileSlot, lockIt ? (byte)1 : (byte)0 };
		}

		public static byte[] PacketClearProfile()
		{
			return new byte[] { (byte)PacketBuilder.ProfileCommand.ClearProfile };
		}

		public static byte[] PacketUnlockProfile()
		{
			return new byte[] { (byte)PacketBuilder.ProfileCommand.UnlockProfile };
		}

		public static byte[] PacketSetProfileGuid(Guid guid)
		{
			return new[] { (byte)PacketBuilder.ProfileCommand.SetProfileGuid }.Concat(guid.ToByteArray()).ToArray();
		}

		/// <summary>Writes the packets in order without blocking the caller.</summary>
		public Task WriteAsync(byte[][] packets)
		{
			return Task.Run(() =>
			{
				foreach (var packet in packets)
				{
					if (packet.Length > 0 && packet[0] == (byte)PacketBuilder.ProfileCommand.SaveDeviceValues)
					{
						Save();
					}
				}
			});
		}
	}

	/// <summary>Which button of the mouse carries each feature.</summary>
	public class FeatureMapping
	{
		public enum Id : byte
		{
			DpiCycle = 1,
			DpiUp = 2,
			DpiDown = 3,
			SensorAdjust = 4,
			ChangeProfile = 5,
		}

		private readonly Dictionary<Id, byte> m_assignments = new Dictionary<Id, byte>();
		private readonly byte m_unassignedButton;

		public FeatureMapping(Enum unassignedButton)
		{
			m_unassignedButton = Convert.ToByte(unassignedButton);
		}

		/// <summary>Raised when the mapping has been loaded again, e.g. from a profile.</summary>
		public event EventHandler ReloadMappingData;

		public void SetFeatureAssignment(byte buttonId, Id feature)
		{
			m_assignments[feature] = buttonId;
		}

		/// <summary>The button carrying the feature, or the unassigned button id.</summary>
		public byte GetFeatureAssignment(Id feature)
		{
			byte buttonId;
			GetFeatureAssignment(feature, out buttonId);
			return buttonId;
		}

		public bool GetFeatureAssignment(Id feature, out byte buttonId)
		{
			if (m_assignments.TryGetValue(feature, out buttonId))
			{
				return true;
			}
			buttonId = m_unassignedButton;
			return false;
		}

		/// <summary>One chunk: the button of each feature, in the order of Id.</summary>
		public IEnumerable<byte[]> Serialize()
		{
			yield return Enum.GetValues(typeof(Id)).Cast<Id>().Select(GetFeatureAssignment).ToArray();
		}

		/// <summary>Lays the loaded assignments over the ones already set, e.g. the device's default buttons.</summary>
		public void Deserialize(IDictionary<Id, byte> assignments)
		{
			foreach (var pair in assignments)
			{
				m_assignments[pair.Key] = pair.Value;
			}
			ReloadMappingData?.Invoke(this, EventArgs.Empty);
		}

		public IDictionary<Id, byte> Assignments
		{
			get { return new Dictionary<Id, byte>(m_assignments); }
		}
	}
}
