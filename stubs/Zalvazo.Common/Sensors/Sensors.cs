// Stand-in for the vendor framework's sensor values (Zalvazo.Devices.Sensors) and their byte
// encodings. Each type has one byte layout, written by Serialize and read back by Deserialize:
//   AngleSnap   1 byte: 1 on, 0 off
//   DpiMultiply 1 byte: the multiplier
//   DpiValue    5 bytes: X and Y in steps of the given step size (little-endian ushort each), then 1 if linked
//   PollRate    2 bytes: the rate in Hz, little-endian
//   Rotax       1 byte: the angle in whole degrees, signed
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zalvazo.Devices.Sensors
{
	public class AngleSnap
	{
		public bool Value { get; set; }

		public void Serialize(ref byte[] buffer, int offset)
		{
			Serialize(ref buffer, offset, Value);
		}

		public static void Serialize(ref byte[] buffer, int offset, bool value)
		{
			buffer[offset] = value ? (byte)1 : (byte)0;
		}

		public static bool Deserialize(byte[] buffer, int offset)
		{
			return buffer[offset] == 1;
		}
	}

	public class DpiMultiply
	{
		public DpiMultiply()
		{
			Value = 1;
		}

		public byte Value { get; set; }

		public static void Serialize(ref byte[] buffer, int offset, byte value)
		{
			buffer[offset] = value;
		}
	}

	public class DpiValue
	{
		public const int Size = 5;

		public DpiValue(int xAxis, int yAxis, bool linked)
		{
			XAxis = xAxis;
			YAxis = yAxis;
			Linked = linked;
		}

		public int XAxis { get; set; }
		public int YAxis { get; set; }
		public bool Linked { get; set; }

		public void Serialize(ref byte[] buffer, int offset, int step)
		{
			WriteUShort(buffer, offset, XAxis / step);
			WriteUShort(buffer, offset + 2, YAxis / step);
			buffer[offset + 4] = Linked ? (byte)1 : (byte)0;
		}

		public static DpiValue Deserialize(byte[] buffer, int offset, int step)
		{
			return new DpiValue(ReadUShort(buffer, offset) * step, ReadUShort(buffer, offset + 2) * step, buffer[offset + 4] == 1);
		}

		internal static void WriteUShort(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)(value & 0xFF);
			buffer[offset + 1] = (byte)((value >> 8) & 0xFF);
		}

		internal static int ReadUShort(byte[] buffer, int offset)
		{
			return buffer[offset] | (buffer[offset + 1] << 8);
		}
	}

	/// <summary>The DPI levels of a sensor, encoded in steps of the sensor's DPI step.</summary>
	public class DpiValues : IEnumerable<DpiValue>
	{
		private readonly List<DpiValue> m_values = new List<DpiValue>();
		private readonly int m_step;

		public DpiValues(int step)
		{
			m_step = step;
		}

		public int Count
		{
			get { return m_values.Count; }
		}

		public int Size
		{
			get { return m_values.Count * DpiValue.Size; }
		}

		public DpiValue this[int index]
		{
			get { return m_values[index]; }
			set { m_values[index] = value; }
		}

		public void Add(DpiValue value)
		{
			m_values.Add(value);
		}

		public void Serialize(ref byte[] buffer, int offset)
		{
			foreach (var value in m_values)
			{
				value.Serialize(ref buffer, offset, m_step);
				offset += DpiValue.Size;
			}
		}

		/// <summary>Refills the list with every level the buffer holds from the offset on.</summary>
		public void Deserialize(byte[] buffer, int offset)
		{
			m_values.Clear();
			for (; offset + DpiValue.Size <= buffer.Length; offset += DpiValue.Size)
			{
				m_values.Add(DpiValue.Deserialize(buffer, offset, m_step));
			}
		}

		public IEnumerator<DpiValue> GetEnumerator()
		{
			return m_values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class PollRate
	{
		/// <summary>Each rate's value is its number of Hz.</summary>
		public enum Hz : ushort
		{
			Hz_Invalid = 0,
			Hz_125 = 125,
			Hz_250 = 250,
			Hz_500 = 500,
			Hz_1000 = 1000,
		}

		public Hz Value { get; set; }

		public void Serialize(ref byte[] buffer, int offset)
		{
			Serialize(ref buffer, offset, Value);
		}

		public static void Serialize(ref byte[] buffer, int offset, Hz rate)
		{
			DpiValue.WriteUShort(buffer, offset, (ushort)rate);
		}

		public static Hz Deserialize(byte[] buffer, int offset)
		{
			return (Hz)DpiValue.ReadUShort(buffer, offset);
		}
	}

	public class PrecisionAim
	{
		public DpiValue Value { get; set; }
	}

	public class Rotax
	{
		public double Angle { get; set; }

		public void Serialize(ref byte[] buffer, int offset)
		{
			buffer[offset] = unchecked((byte)(sbyte)Math.Round(Angle));
		}

		public static double Deserialize(byte[] buffer, int offset)
		{
			return (sbyte)buffer[offset];
		}
	}
}
