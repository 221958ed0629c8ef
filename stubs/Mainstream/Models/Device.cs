// Stand-in for the host shell's device models (Zalvazo.Branding.Mainstream.Models.Device).
using System;
using Zalvazo.Devices.Sensors;
using Zalvazo.WPF_ControlLib.MVVM;

namespace Zalvazo.Branding.Mainstream.Models.Device
{
	/// <summary>A setting held in a feature report of the device, under FeatureId.</summary>
	public interface IHidSetting
	{
		byte FeatureId { get; }
		byte[] Serialize();
		void Deserialize(byte[] bytes);
		void FactoryDefault();
	}

	public interface ISetting
	{
		event EventHandler ValueChanged;
		void FactoryDefault();
	}

	public interface ISettingCommand
	{
		byte FeatureId { get; }
		byte[] Serialize();
		void Deserialize(byte[] serializedBytes);
	}

	/// <summary>A DPI level that announces each change of its axes or link.</summary>
	public class ObservableDpiValue : ViewModelBase
	{
		private int m_xValue;
		private int m_yValue;
		private bool m_linked;

		public ObservableDpiValue(DpiValue source) : this(source.XAxis, source.YAxis, source.Linked)
		{
		}

		public ObservableDpiValue(int xValue, int yValue, bool linked)
		{
			m_xValue = xValue;
			m_yValue = yValue;
			m_linked = linked;
		}

		public int XValue
		{
			get { return m_xValue; }
			set { Set("XValue", ref m_xValue, value); }
		}

		public int YValue
		{
			get { return m_yValue; }
			set { Set("YValue", ref m_yValue, value); }
		}

		public bool Linked
		{
			get { return m_linked; }
			set { Set("Linked", ref m_linked, value); }
		}
	}
}
