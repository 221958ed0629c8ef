/*
 * Holds the rotation angle for feature 0xFD inside a sensor model and exchanges it as one byte
 * through that model's rotax serializer. Angle changes smaller than 0.001 are ignored; larger ones
 * raise PropertyChanged then ValueChanged, and Deserialize and FactoryDefault both go through that
 * setter.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Devices.Sensors;
using Zalvazo.Devices.Sensors.PMW3310;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.Models.Device.Settings
{
    public class RotaxSetting : BindableBase, IHidSetting
    {
        #region - Member Variables -

        private Sensor m_sensor;

        #endregion

        #region - Constructors -

        public RotaxSetting()
        {
            m_sensor = new Sensor();
            // Set directly on the model, so construction raises no events.
            m_sensor.Rotax.Angle = 0.0;
        }

        #endregion

        #region - IHidSetting -

		public event EventHandler ValueChanged;

        public double Angle
        {
            get { return m_sensor.Rotax.Angle; }
            set
            {
                // For example, moving from 5.0 to 5.0004 counts as unchanged.
                if (Math.Abs(m_sensor.Rotax.Angle - value) < 0.001)
                {
                    return;
                }

                m_sensor.Rotax.Angle = value;
                OnPropertyChanged("Angle");

                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
        }

        public byte FeatureId
        {
            get { return 0xFD; }
        }

        public byte[] Serialize()
        {
            byte[] data = new byte[1];
            m_sensor.Rotax.Serialize(ref data, 0);

            return data;
        }

        public void Deserialize(byte[] bytes)
        {
            Angle = Rotax.Deserialize(bytes, 0);
        }

        public void FactoryDefault()
        {
            Angle = 0.0;
        }

        #endregion
    }
}
