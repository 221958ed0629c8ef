// Stand-in for the vendor framework's devices (Zalvazo.Devices). No mouse can be reached here, so
// a device keeps its feature reports in memory: SetFeature stores a report under its id (byte 0),
// GetFeature returns the stored report, Save keeps a copy as the device's saved state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalvazo.Devices
{
	public class Device
	{
		public Device(ushort vid, ushort pid, byte interfaceNumber)
		{
			Vid = vid;
			Pid = pid;
			Interface = interfaceNumber;
		}

		public ushort Vid { get; private set; }
		public ushort Pid { get; private set; }
		public byte Interface { get; private set; }
	}

	public class HidDevice : Device
	{
		private readonly Dictionary<byte, byte[]> m_reports = new Dictionary<byte, byte[]>();
		private Dictionary<byte, byte[]> m_savedReports = new Dictionary<byte, byte[]>();

		public HidDevice(ushort vid, ushort pid, byte interfaceNumber) : base(vid, pid, interfaceNumber)
		{
		}

		/// <summary>Stores the report under its id, byte 0. Returns 0 on success.</summary>
		public virtual int SetFeature(byte[] report)
		{
			if (report == null || report.Length == 0)
			{
				return -1;
			}
			lock (m_reports)
			{
				m_reports[report[0]] = (byte[])report.Clone();
			}
			return 0;
		}

		/// <summary>The stored report, id at byte 0, or null when none was ever set.</summary>
		public virtual byte[] GetFeature(byte reportId)
		{
			lock (m_reports)
			{
				byte[] report;
				return m_reports.TryGetValue(reportId, out report) ? (byte[])report.Clone() : null;
			}
		}

		/// <summary>Keeps the current reports as the device's saved (non-volatile) state.</summary>
		public void Save()
		{
			lock (m_reports)
			{
				m_savedReports = m_reports.ToDictionary(pair => pair.Key, pair => (byte[])pair.Value.Clone());
			}
		}

		/// <summary>The report as it was at the last Save, or null.</summary>
		public byte[] GetSavedFeature(byte reportId)
		{
			lock (m_reports)
			{
				byte[] report;
				return m_savedReports.TryGetValue(reportId, out report) ? (byte[])report.Clone() : null;
			}
		}
	}

	/// <summary>The attached devices. A test or the example host attaches the stand-in mouse.</summary>
	public static class AttachedDevices
	{
		private static readonly List<Device> s_devices = new List<Device>();

		public static event EventHandler Changed;

		public static void Attach(Device device)
		{
			lock (s_devices)
			{
				s_devices.Add(device);
			}
			Changed?.Invoke(device, EventArgs.Empty);
		}

		public static void Detach(Device device)
		{
			lock (s_devices)
			{
				s_devices.Remove(device);
			}
			Changed?.Invoke(device, EventArgs.Empty);
		}

		public static T Find<T>(Func<T, bool> accept = null) where T : Device
		{
			lock (s_devices)
			{
				return s_devices.OfType<T>().FirstOrDefault(device => accept == null || accept(device));
			}
		}
	}
}
