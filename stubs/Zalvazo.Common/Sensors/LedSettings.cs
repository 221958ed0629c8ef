// Stand-in for the vendor framework's lighting settings (Zalvazo.Devices.Settings) and their byte
// encodings: a colour is 3 bytes (R, G, B); an effect is 4 bytes (type, brightness, speed as a
// little-endian ushort); a brightness list is one byte per entry.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Zalvazo.Devices.Settings
{
	public class Colour
	{
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }
	}

	/// <summary>The colour of each lighting zone.</summary>
	public class ColourZones : IEnumerable<Colour>
	{
		private readonly List<Colour> m_zones = new List<Colour>();

		public int Count
		{
			get { return m_zones.Count; }
		}

		public int Size
		{
			get { return m_zones.Count * 3; }
		}

		public Colour this[int index]
		{
			get { return m_zones[index]; }
		}

		public void Add(Colour colour)
		{
			m_zones.Add(colour);
		}

		public void Serialize(ref byte[] buffer, int offset)
		{
			Serialize(ref buffer, offset, this);
		}

		public static void Serialize(ref byte[] buffer, int offset, ColourZones zones)
		{
			foreach (var colour in zones)
			{
				buffer[offset++] = colour.R;
				buffer[offset++] = colour.G;
				buffer[offset++] = colour.B;
			}
		}

		public IEnumerator<Colour> GetEnumerator()
		{
			return m_zones.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class LedEffect
	{
		public enum EffectType : byte
		{
			None,
			Breathing,
			Heartbeat,
			Rainbow,
			ColourCycle,
			ColourChase,
		}

		public LedEffect()
		{
			Brightness = 255;
			Speed = 4000;
		}

		public EffectType CurrentEffectType { get; set; }
		public byte Brightness { get; set; }
		public ushort Speed { get; set; }

		public void Serialize(ref byte[] buffer, int offset)
		{
			Serialize(ref buffer, offset, this);
		}

		public static void Serialize(ref byte[] buffer, int offset, LedEffect effect)
		{
			buffer[offset] = (byte)effect.CurrentEffectType;
			buffer[offset + 1] = effect.Brightness;
			buffer[offset + 2] = (byte)(effect.Speed & 0xFF);
			buffer[offset + 3] = (byte)(effect.Speed >> 8);
		}

		public string XmlTag()
		{
			return "LedEffect";
		}

		public XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			var node = xmlDoc.CreateElement(XmlTag());
			node.SetAttribute("Type", CurrentEffectType.ToString());
			node.SetAttribute("Brightness", Brightness.ToString(CultureInfo.InvariantCulture));
			node.SetAttribute("Speed", Speed.ToString(CultureInfo.InvariantCulture));
			return parent.AppendChild(node);
		}

		/// <summary>False, and nothing changes, when the node is missing.</summary>
		public bool Deserialize(XmlNode node)
		{
			if (node == null)
			{
				return false;
			}
			CurrentEffectType = (EffectType)System.Enum.Parse(typeof(EffectType), node.Attributes["Type"].Value);
			Brightness = byte.Parse(node.Attributes["Brightness"].Value, CultureInfo.InvariantCulture);
			Speed = ushort.Parse(node.Attributes["Speed"].Value, CultureInfo.InvariantCulture);
			return true;
		}
	}

	/// <summary>The brightness of each indicator LED.</summary>
	public class LedBrightness : List<byte>
	{
		public int Size
		{
			get { return Count; }
		}

		public void Serialize(ref byte[] buffer, int offset)
		{
			CopyTo(buffer, offset);
		}

		public static LedBrightness Deserialize(byte[] data, int offset, int count)
		{
			var brightness = new LedBrightness();
			for (int i = 0; i < count; i++)
			{
				brightness.Add(data[offset + i]);
			}
			return brightness;
		}
	}
}

namespace Zalvazo.Helpers
{
	public static class XmlHelpers
	{
		/// <summary>The first child element with the tag, or null.</summary>
		public static XmlNode FindNode(this XmlNode parent, string tag)
		{
			return parent == null ? null : parent[tag];
		}
	}
}
