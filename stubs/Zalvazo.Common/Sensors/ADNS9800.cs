// Stand-in for the vendor framework's ADNS9800 sensor (Zalvazo.Devices.Sensors.ADNS9800), the RAT6
// sensor. The lift height is one byte in tenths of a millimetre.
namespace Zalvazo.Devices.Sensors.ADNS9800
{
	public class Sensor
	{
		public const int DpiStep = 50;

		public Sensor()
		{
			DpiValues = new DpiValues(DpiStep);
			AngleSnap = new AngleSnap();
			PollRate = new PollRate();
			LiftHeight = new LiftHeight();
		}

		public DpiValues DpiValues { get; private set; }
		public AngleSnap AngleSnap { get; private set; }
		public PollRate PollRate { get; private set; }
		public LiftHeight LiftHeight { get; private set; }
	}

	public class LiftHeight
	{
		public double Value { get; set; }

		public void Serialize(ref byte[] buffer, int offset)
		{
			buffer[offset] = (byte)System.Math.Round(Value * 10);
		}

		public static double Deserialize(byte[] buffer, int offset)
		{
			return buffer[offset] / 10.0;
		}
	}
}
