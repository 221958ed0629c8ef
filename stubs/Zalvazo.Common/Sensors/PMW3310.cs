// Stand-in for the vendor framework's PMW3310 sensor (Zalvazo.Devices.Sensors.PMW3310), the RAT4
// sensor. Lift detection encodes the height as one byte in tenths of a millimetre; a command is
// two bytes, the command and a zero.
namespace Zalvazo.Devices.Sensors.PMW3310
{
	public class Sensor
	{
		public const int DpiStep = 50;

		public Sensor()
		{
			AngleSnap = new AngleSnap();
			DpiValues = new DpiValues(DpiStep);
			LiftDetection = new LiftDetection();
			PollRate = new PollRate();
			Rotax = new Rotax();
		}

		public AngleSnap AngleSnap { get; private set; }
		public DpiValues DpiValues { get; private set; }
		public LiftDetection LiftDetection { get; private set; }
		public PollRate PollRate { get; private set; }
		public Rotax Rotax { get; private set; }
	}

	public class LiftDetection
	{
		public enum Commands : byte
		{
			Reset = 0,
			DetectCalibration = 1,
		}

		public enum Status : byte
		{
			Dynamic = 0,
			AwaitingCalibration = 1,
			Calibrated = 2,
			Failed = 3,
		}

		public double Value { get; set; }

		public void Serialize(ref byte[] buffer, int offset)
		{
			buffer[offset] = (byte)System.Math.Round(Value * 10);
		}

		public static double Deserialize(byte[] buffer, int offset)
		{
			return buffer[offset] / 10.0;
		}

		public static Status DeserializeStatus(byte[] buffer, int offset)
		{
			return (Status)buffer[offset];
		}

		public static void SerializeCommand(ref byte[] buffer, int offset, Commands command)
		{
			buffer[offset] = (byte)command;
			buffer[offset + 1] = 0;
		}
	}
}
