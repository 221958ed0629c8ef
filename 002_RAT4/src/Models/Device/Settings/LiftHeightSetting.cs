/*
 * Models the lift height for feature 0xFE, keeping the numeric height inside a sensor model and,
 * separately, a lift detection status reported by the device. Value is written to the device as
 * one byte through the sensor's lift detection serializer, while Status is only read back, from
 * offset 1 of a reply, and is never sent. Changing Value raises PropertyChanged and ValueChanged;
 * changing Status raises only PropertyChanged. The constructor applies the factory height of 1.0
 * before any reply is read.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Devices.Sensors.PMW3310;
using Zalvazo.WPF_ControlLib.MVVM;
using System;
using System.ComponentModel;

namespace RAT4.Models.Device.Settings
{
    public class LiftHeightSetting : BindableBase, IHidSetting
    {
        #region - Member Variables -

        /// <summary>
        /// Must be created before FactoryDefault runs in the constructor, because Value reads and
        /// writes through it.
        /// </summary>
        private readonly Sensor m_sensor;
        private LiftDetection.Status m_status;

        #endregion

        #region - Constructors -

        public LiftHeightSetting()
        {
            m_sensor = new Sensor();
            FactoryDefault();

            PropertyChanged += Event_DebugChange;
        }

        #endregion

        #region - Setting Interface -
#pragma warning disable 67
        public event EventHandler ValueChanged;
#pragma warning restore 67

        public byte FeatureId
        {
            get { return 0xFE; }
        }

        public LiftDetection.Status Status
        {
            get
            {
                return m_status;
            }
            set
            {
                if (m_status == value)
                {
                    return;
                }

                m_status = value;

                OnPropertyChanged("Status");
            }
        }

        public double Value
        {
            get
            {
                return m_sensor.LiftDetection.Value;
            }
            set
            {
                // Differences under 0.001 count as no change, so 1.0005 replacing 1.0 raises no
                // events.
                if (Math.Abs(m_sensor.LiftDetection.Value - value) < 0.001)
                {
                    return;
                }

                m_sensor.LiftDetection.Value = value;

                OnPropertyChanged("Value");

                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
        }

        #endregion

        #region - Methods -

        /// <summary>
        /// Serializes the setting to binary data.
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            byte[] data = new byte[1];

            m_sensor.LiftDetection.Serialize(ref data, 0);

            return data;
        }

        /// <summary>
        /// Deserializes the binary data to the setting object.
        /// </summary>
        /// <param name="bytes">The data.</param>
        public void Deserialize(byte[] bytes)
        {
            Value = LiftDetection.Deserialize(bytes, 0);
            // The reply needs the height at offset 0 and status data from offset 1; Status is set
            // after Value, so ValueChanged listeners still see the previous status.
            Status = LiftDetection.DeserializeStatus(bytes, 1);
        }

        /// <summary>
        /// Resets the setting to the factory default.
        /// </summary>
        public void FactoryDefault()
        {
            Value = 1.0;
        }

        #endregion

        #region - Debug -

        private void Event_DebugChange(object sender, PropertyChangedEventArgs e)
        {
            var result = e.PropertyName == "Status";
        }

        #endregion
    }
}
