/*
 * Holds the angle snap on/off flag for feature 23 inside a sensor model and converts it to and
 * from one byte through that model's angle snap serializer. The setter raises PropertyChanged and
 * then ValueChanged only when the flag actually changes. Deserialize and FactoryDefault both go
 * through it, so reading a device value or resetting notifies listeners only if the state moves.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Devices.Sensors;
using Zalvazo.Devices.Sensors.PMW3310;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.Models.Device.Settings
{
    public class AngleSnapSetting : BindableBase, IHidSetting
    {
        #region - Member Variables -

        /// <summary>
        /// The flag lives in this model rather than in a field of this class.
        /// </summary>
        private Sensor m_sensor;

        #endregion

        #region - Constructors -

        public AngleSnapSetting()
        {
            m_sensor = new Sensor();
        }

        #endregion

        #region - IHidSetting -

		public event EventHandler ValueChanged;

        public byte FeatureId
        {
            get { return 23; }
        }

        public bool Value
        {
            get { return m_sensor.AngleSnap.Value; }
            set
            {
                if (m_sensor.AngleSnap.Value == value)
                {
                    return;
                }

                m_sensor.AngleSnap.Value = value;
                OnPropertyChanged("Value");

                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
        }

        public byte[] Serialize()
        {
            byte[] data = new byte[1];
            m_sensor.AngleSnap.Serialize(ref data, 0);

            return data;
        }

        public void Deserialize(byte[] bytes)
        {
            Value = AngleSnap.Deserialize(bytes, 0);
        }

        public void FactoryDefault()
        {
            Value = false;
        }

        #endregion
    }
}
