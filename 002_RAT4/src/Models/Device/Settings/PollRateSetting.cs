/*
 * Exposes the sensor poll rate for feature 0x16 as a plain number of hertz, translating between
 * 125, 250, 500 and 1000 and the sensor model's Hz enumeration. The number is not stored here:
 * every read of Value converts the enumeration held in the sensor model, and every write converts
 * back before raising PropertyChanged and ValueChanged. Deserialize decodes the enumeration from a
 * reply and goes through the same setter, and the constructor applies 1000 Hz as the starting
 * rate.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Devices.Sensors;
using Zalvazo.Devices.Sensors.PMW3310;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.Models.Device.Settings
{
    /// <summary>
    /// Setting for the HID device PollRate.
    /// </summary>
    public class PollRateSetting : BindableBase, IHidSetting
    {
        #region - Constructors -

        public PollRateSetting()
        {
            // The sensor must exist before FactoryDefault, because Value reads and writes its poll
            // rate.
            m_sensor = new Sensor();
            FactoryDefault();
        }

        #endregion

        #region - Properties -

        public event EventHandler ValueChanged;

        /// <summary>
        /// Gets the identifier of the feature this setting belongs to.
        /// </summary>
        public byte FeatureId
        {
            get { return 0x16; }
        }

        public ushort Value
        {
            get
            {
                ushort value = 0;

                switch (m_sensor.PollRate.Value)
                {
                    // An invalid rate reads as 0, so the setter's comparison fails and a valid
                    // rate can be set over it.
                    case PollRate.Hz.Hz_Invalid:
                        value = 0;
                        break;
                    case PollRate.Hz.Hz_125:
                        value = 125;
                        break;
                    case PollRate.Hz.Hz_250:
                        value = 250;
                        break;
                    case PollRate.Hz.Hz_500:
                        value = 500;
                        break;
                    case PollRate.Hz.Hz_1000:
                        value = 1000;
                        break;
                    default:
                        // Any enumeration value outside the listed ones makes reading Value throw,
                        // and with it the setter's check.
                        throw new ArgumentOutOfRangeException(string.Format("Value found to be {0}", m_sensor.PollRate.Value));
                }

                return value;
            }
            set
            {
                // Comparing through the getter means an unchanged rate raises no events, for
                // example setting 500 while the sensor is at Hz_500.
                if (Value == value)
                {
                    return;
                }

                switch (value)
                {
                    case 125:
                        m_sensor.PollRate.Value = PollRate.Hz.Hz_125;
                        break;
                    case 250:
                        m_sensor.PollRate.Value = PollRate.Hz.Hz_250;
                        break;
                    case 500:
                        m_sensor.PollRate.Value = PollRate.Hz.Hz_500;
                        break;
                    case 1000:
                        m_sensor.PollRate.Value = PollRate.Hz.Hz_1000;
                        break;
                    default:
                        // Numbers other than the four rates, including 0, throw before anything is
                        // changed or announced.
                        throw new ArgumentOutOfRangeException();
                }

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
            // The poll rate occupies two bytes in the request.
            var bytes = new byte[2];

            m_sensor.PollRate.Serialize(ref bytes, 0);

            return bytes;
        }

        /// <summary>
        /// De-serializes the binary data to the setting object.
        /// </summary>
        /// <param name="bytes">The data.</param>
        public void Deserialize(byte[] bytes)
        {
            switch (PollRate.Deserialize(bytes, 0))
            {
                case PollRate.Hz.Hz_125:
                    Value = 125;
                    break;
                case PollRate.Hz.Hz_250:
                    Value = 250;
                    break;
                case PollRate.Hz.Hz_500:
                    Value = 500;
                    break;
                case PollRate.Hz.Hz_1000:
                    Value = 1000;
                    break;
                default:
                    // A reply holding Hz_Invalid or any unknown rate throws instead of changing
                    // Value.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Resets the setting to the factory default.
        /// </summary>
        public void FactoryDefault()
        {
            Value = 1000;
        }

        #endregion

        #region - Member Variables -
        private Sensor m_sensor;
        #endregion
    }
}
