// Stand-in for the vendor framework's profile settings (Zalvazo.RATPro.Model.ProfileSettings): each
// holds a live value of the sensor settings and its default. Reset copies the default into the live
// object, Serialize/Deserialize keep it as one element of the profile file, and SetFeaturePackets
// gives the packet that writes it to the device: the profile command, then the encoded value.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Zalvazo.Devices;
using Zalvazo.Devices.Sensors;
using Zalvazo.Devices.Settings;
using Zalvazo.Helpers;
using Command = Zalvazo.Devices.PacketBuilder.ProfileCommand;

namespace Zalvazo.RATPro.Model.ProfileSettings
{
	public abstract class RatProfileSettingBase<TSetting, TDefault> : IProfileSetting
	{
		protected RatProfileSettingBase(TSetting settingReference, TDefault defaultValue)
		{
			SettingReference = settingReference;
			DefaultValue = defaultValue;
		}

		protected TSetting SettingReference { get; private set; }

		protected TDefault DefaultValue { get; private set; }

		public abstract void Reset();

		public abstract XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent);

		public abstract bool Deserialize(XmlNode parent);

		public abstract List<byte[]> SetFeaturePackets();

		/// <summary>Appends an element with the attributes given as name, value pairs.</summary>
		protected static XmlElement AddElement(XmlDocument xmlDoc, XmlNode parent, string tag, params object[] attributes)
		{
			var element = xmlDoc.CreateElement(tag);
			for (int i = 0; i < attributes.Length; i += 2)
			{
				element.SetAttribute((string)attributes[i], string.Format(CultureInfo.InvariantCulture, "{0}", attributes[i + 1]));
			}
			parent.AppendChild(element);
			return element;
		}

		protected static string Attribute(XmlNode node, string name)
		{
			return node.Attributes[name].Value;
		}

		protected static List<byte[]> Packet(Command command, int size, Serializer write)
		{
			var packet = new byte[size + 1];
			packet[0] = (byte)command;
			write(ref packet, 1);
			return new List<byte[]> { packet };
		}

		protected delegate void Serializer(ref byte[] buffer, int offset);

		protected static XmlNode DpiValueNode(XmlDocument xmlDoc, XmlNode parent, string tag, DpiValue value)
		{
			return AddElement(xmlDoc, parent, tag, "X", value.XAxis, "Y", value.YAxis, "Linked", value.Linked);
		}

		protected static void ReadDpiValue(XmlNode node, DpiValue value)
		{
			value.XAxis = int.Parse(Attribute(node, "X"), CultureInfo.InvariantCulture);
			value.YAxis = int.Parse(Attribute(node, "Y"), CultureInfo.InvariantCulture);
			value.Linked = bool.Parse(Attribute(node, "Linked"));
		}

		protected static void CopyDpiValue(DpiValue from, DpiValue to)
		{
			to.XAxis = from.XAxis;
			to.YAxis = from.YAxis;
			to.Linked = from.Linked;
		}
	}

	public class AngleSnapProfileSetting : RatProfileSettingBase<AngleSnap, bool>
	{
		public AngleSnapProfileSetting(AngleSnap settingReference) : base(settingReference, false)
		{
		}

		public override void Reset()
		{
			SettingReference.Value = DefaultValue;
		}

		public override XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			return AddElement(xmlDoc, parent, "AngleSnap", "Value", SettingReference.Value);
		}

		public override bool Deserialize(XmlNode parent)
		{
			var node = parent.FindNode("AngleSnap");
			if (node == null)
			{
				return false;
			}
			SettingReference.Value = bool.Parse(Attribute(node, "Value"));
			return true;
		}

		public override List<byte[]> SetFeaturePackets()
		{
			return Packet(Command.MouseAngleSnap, 1, SettingReference.Serialize);
		}
	}

	public class DpiMultiplyProfileSetting : RatProfileSettingBase<DpiMultiply, byte>
	{
		public DpiMultiplyProfileSetting(DpiMultiply settingReference) : base(settingReference, 1)
		{
		}

		public override void Reset()
		{
			SettingReference.Value = DefaultValue;
		}

		public override XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			return AddElement(xmlDoc, parent, "DpiMultiply", "Value", SettingReference.Value);
		}

		public override bool Deserialize(XmlNode parent)
		{
			var node = parent.FindNode("DpiMultiply");
			if (node == null)
			{
				return false;
			}
			SettingReference.Value = byte.Parse(Attribute(node, "Value"), CultureInfo.InvariantCulture);
			return true;
		}

		public override List<byte[]> SetFeaturePackets()
		{
			return Packet(Command.Mouse_DpiMulti, 1, (ref byte[] buffer, int offset) => DpiMultiply.Serialize(ref buffer, offset, SettingReference.Value));
		}
	}

	public class PollRateProfileSetting : RatProfileSettingBase<PollRate, PollRate.Hz>
	{
		public PollRateProfileSetting(PollRate settingReference) : base(settingReference, PollRate.Hz.Hz_1000)
		{
		}

		public override void Reset()
		{
			SettingReference.Value = DefaultValue;
		}

		public override XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			return AddElement(xmlDoc, parent, "PollRate", "Value", (ushort)SettingReference.Value);
		}

		public override bool Deserialize(XmlNode parent)
		{
			var node = parent.FindNode("PollRate");
			if (node == null)
			{
				return false;
			}
			SettingReference.Value = (PollRate.Hz)ushort.Parse(Attribute(node, "Value"), CultureInfo.InvariantCulture);
			return true;
		}

		public override List<byte[]> SetFeaturePackets()
		{
			return Packet(Command.MousePollingFrequency, 2, SettingReference.Serialize);
		}
	}

	public class PrecisionAimProfileSetting : RatProfileSettingBase<PrecisionAim, DpiValue>
	{
		public PrecisionAimProfileSetting(PrecisionAim settingReference, DpiValue defaultValue) : base(settingReference, defaultValue)
		{
		}

		public override void Reset()
		{
			CopyDpiValue(DefaultValue, SettingReference.Value);
		}

		public override XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			return DpiValueNode(xmlDoc, parent, "PrecisionAim", SettingReference.Value);
		}

		public override bool Deserialize(XmlNode parent)
		{
			var node = parent.FindNode("PrecisionAim");
			if (node == null)
			{
				return false;
			}
			ReadDpiValue(node, SettingReference.Value);
			return true;
		}

		public override List<byte[]> SetFeaturePackets()
		{
			return Packet(Command.SetMouseSensitivity, DpiValue.Size, (ref byte[] buffer, int offset) => SettingReference.Value.Serialize(ref buffer, offset, Devices.Sensors.ADNS9800.Sensor.DpiStep));
		}
	}

	/// <summary>The DPI levels. Reset copies each default level into the live level at the same index.</summary>
	public class DpiProfileSetting : RatProfileSettingBase<DpiValues, DpiValues>
	{
		public DpiProfileSetting(DpiValues settingReference, DpiValues defaultValue) : base(settingReference, defaultValue)
		{
		}

		public override void Reset()
		{
			for (int i = 0; i < SettingReference.Count && i < DefaultValue.Count; i++)
			{
				CopyDpiValue(DefaultValue[i], SettingReference[i]);
			}
		}

		public override XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			var node = AddElement(xmlDoc, parent, "DpiValues");
			foreach (var value in SettingReference)
			{
				DpiValueNode(xmlDoc, node, "DpiValue", value);
			}
			return node;
		}

		public override bool Deserialize(XmlNode parent)
		{
			var node = parent.FindNode("DpiValues");
			if (node == null)
			{
				return false;
			}
			var levels = node.ChildNodes.Cast<XmlNode>().ToList();
			for (int i = 0; i < SettingReference.Count && i < levels.Count; i++)
			{
				ReadDpiValue(levels[i], SettingReference[i]);
			}
			return true;
		}

		public override List<byte[]> SetFeaturePackets()
		{
			return Packet(Command.Mouse_MultiDPI, SettingReference.Size, SettingReference.Serialize);
		}
	}

	/// <summary>The zone colours. Reset uses the mode 1 defaults, as the LED effect setting does.</summary>
	public class ColourZonesProfileSetting : RatProfileSettingBase<ColourZones, ColourZones[]>
	{
		public ColourZonesProfileSetting(ColourZones settingReference, ColourZones[] defaultValue) : base(settingReference, defaultValue)
		{
		}

		public override void Reset()
		{
			var defaults = DefaultValue[1];
			for (int i = 0; i < SettingReference.Count && i < defaults.Count; i++)
			{
				SettingReference[i].R = defaults[i].R;
				SettingReference[i].G = defaults[i].G;
				SettingReference[i].B = defaults[i].B;
			}
		}

		public override XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
		{
			var node = AddElement(xmlDoc, parent, "ColourZones");
			foreach (var colour in SettingReference)
			{
				AddElement(xmlDoc, node, "Colour", "R", colour.R, "G", colour.G, "B", colour.B);
			}
			return node;
		}

		public override bool Deserialize(XmlNode parent)
		{
			var node = parent.FindNode("ColourZones");
			if (node == null)
			{
				return false;
			}
			var colours = node.ChildNodes.Cast<XmlNode>().ToList();
			for (int i = 0; i < SettingReference.Count && i < colours.Count; i++)
			{
				SettingReference[i].R = byte.Parse(Attribute(colours[i], "R"), CultureInfo.InvariantCulture);
				SettingReference[i].G = byte.Parse(Attribute(colours[i], "G"), CultureInfo.InvariantCulture);
				SettingReference[i].B = byte.Parse(Attribute(colours[i], "B"), CultureInfo.InvariantCulture);
			}
			return true;
		}

		public override List<byte[]> SetFeaturePackets()
		{
			return Packet(Command.SetMouseDimisoZones, SettingReference.Size, SettingReference.Serialize);
		}
	}
}
