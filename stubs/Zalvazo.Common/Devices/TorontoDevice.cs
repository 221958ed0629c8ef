// Stand-in for the vendor framework's driver-level mouse (Zalvazo.Devices.TorontoDevice and
// DpiDevice): the stand-in mouse, with its link name, driver version, firmware revision and
// precision-aim values held in memory.
using Zalvazo.Devices.Sensors.PMW3310;

namespace Zalvazo.Devices
{
	public class TorontoDevice : HidDevice
	{
		public TorontoDevice(ushort vid, ushort pid, string linkName, string driverVersion)
			: base(vid, pid, 0)
		{
			LinkName = linkName;
			DriverVersion = driverVersion;
		}

		public string LinkName { get; private set; }

		public string DriverVersion { get; private set; }

		/// <summary>The driver version of the attached device with this link name, or null.</summary>
		public static object GetDriverVersion(string linkName)
		{
			var device = AttachedDevices.Find<TorontoDevice>(d => d.LinkName == linkName);
			return device == null ? null : device.DriverVersion;
		}
	}

	public class DpiDevice : TorontoDevice
	{
		private const byte LiftDetectionFeature = 0xFE;
		private readonly ushort m_revision;

		public DpiDevice(ushort vid, ushort pid, string linkName, string driverVersion, ushort revision)
			: base(vid, pid, linkName, driverVersion)
		{
			m_revision = revision;
		}

		public int PrecisionX { get; set; }
		public int PrecisionY { get; set; }

		/// <summary>The sensor's lift detection state, which the mouse moves on through its calibration.</summary>
		public LiftDetection.Status LiftStatus { get; private set; }

		public ushort GetRevFromDeviceMemory()
		{
			return m_revision;
		}

		/// <summary>
		/// The lift-detection feature carries either the one-byte height or a two-byte command:
		/// Reset returns the sensor to dynamic detection and DetectCalibration starts a calibration.
		/// </summary>
		public override int SetFeature(byte[] report)
		{
			if (report != null && report.Length == 3 && report[0] == LiftDetectionFeature)
			{
				var command = (LiftDetection.Commands)report[1];
				if (command == LiftDetection.Commands.Reset)
				{
					LiftStatus = LiftDetection.Status.Dynamic;
				}
				else if (command == LiftDetection.Commands.DetectCalibration)
				{
					LiftStatus = LiftDetection.Status.AwaitingCalibration;
				}
				return 0;
			}
			return base.SetFeature(report);
		}

		/// <summary>
		/// The lift-detection report is the stored height followed by the status. The first status read
		/// after a calibration starts reports Calibrated, as a mouse does once it has been moved.
		/// </summary>
		public override byte[] GetFeature(byte reportId)
		{
			if (reportId == LiftDetectionFeature)
			{
				if (LiftStatus == LiftDetection.Status.AwaitingCalibration)
				{
					LiftStatus = LiftDetection.Status.Calibrated;
				}
				var height = base.GetFeature(reportId);
				return new byte[] { reportId, height == null ? (byte)0 : height[1], (byte)LiftStatus };
			}
			return base.GetFeature(reportId);
		}
	}
}
