/*
 * Holds four DPI presets for feature 0x12, each with an X value, a Y value and a linked flag, and
 * converts them to and from the sensor model's DPI list. The UI edits the ObservableDpiValue
 * wrappers in Values. Serialize copies those wrappers back into the sensor list before encoding,
 * and Deserialize decodes into the sensor list and then copies each entry out to the wrappers. Any
 * property change a wrapper reports is forwarded as ValueChanged, and FactoryDefault raises
 * ValueChanged once more at its end.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Devices.Sensors;
using Zalvazo.Devices.Sensors.PMW3310;
using Zalvazo.WPF_ControlLib.MVVM;
using System;
using System.ComponentModel;

namespace RAT4.Models.Device.Settings
{
    public class MouseResponseSetting : BindableBase, IHidSetting
    {
        #region - Member Variables -

        Sensor m_sensor;

        #endregion

        #region - Constructors -

        public MouseResponseSetting()
        {
            m_sensor = new Sensor();
            // Four placeholder entries at 800 by 800, unlinked, give the list indices 0 to 3 for
            // the wrappers below and for the copy loops.
            m_sensor.DpiValues.Add(new DpiValue(800, 800, false));
            m_sensor.DpiValues.Add(new DpiValue(800, 800, false));
            m_sensor.DpiValues.Add(new DpiValue(800, 800, false));
            m_sensor.DpiValues.Add(new DpiValue(800, 800, false));

            Values = new ObservableDpiValue[]
            {
                new ObservableDpiValue(m_sensor.DpiValues[0]),
                new ObservableDpiValue(m_sensor.DpiValues[1]),
                new ObservableDpiValue(m_sensor.DpiValues[2]),
                new ObservableDpiValue(m_sensor.DpiValues[3])
            };

            // Each wrapper's change is forwarded as ValueChanged, whichever of X, Y or the link
            // was edited.
            Values[0].PropertyChanged += Event_DpiPropertyChanged;
            Values[1].PropertyChanged += Event_DpiPropertyChanged;
            Values[2].PropertyChanged += Event_DpiPropertyChanged;
            Values[3].PropertyChanged += Event_DpiPropertyChanged;
        }

        #endregion

        #region - IHidSetting -

        /// <summary>
        /// Occurs when the value is changed.
        /// </summary>
		public event EventHandler ValueChanged;

        /// <summary>
        /// Gets the identifier of the feature this setting belongs to.
        /// </summary>
		public byte FeatureId 
        { 
            get { return 0x12; } 
        }

        public ObservableDpiValue[] Values { get; private set; }

        /// <summary>
        /// Serializes the setting to binary data.
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            int index = 0;

            try
            {
                for (index = 0; index < Values.Length; index++)
                {
                    // Each preset is replaced with a new DpiValue built from the wrapper's current
                    // X, Y and linked state.
                    m_sensor.DpiValues[index] = new DpiValue(Values[index].XValue, Values[index].YValue, Values[index].Linked);
                }
            }
            catch
            {
                // Any failure in the copy, such as the sensor list holding fewer entries than
                // Values, is reported with both counts; the original exception is not kept.
                throw new Exception("Sensor Count: " + m_sensor.DpiValues.Count + " - Value Count: " + Values.Length);
            }

            // The buffer length comes from the DPI list's own Size.
            byte[] data = new byte[m_sensor.DpiValues.Size];

            m_sensor.DpiValues.Serialize(ref data, 0);

            return data;
        }

        /// <summary>
        /// Deserializes the binary data to the setting object.
        /// </summary>
        /// <param name="bytes">The data.</param>
        public void Deserialize(byte[] bytes)
        {
            m_sensor.DpiValues.Deserialize(bytes, 0);

            for (int i = 0; i < Values.Length; i++)
            {
                // Each assignment may raise ValueChanged through the wrapper handlers, so one read
                // can notify several times.
                Values[i].Linked = m_sensor.DpiValues[i].Linked;
                Values[i].XValue = m_sensor.DpiValues[i].XAxis;
                Values[i].YValue = m_sensor.DpiValues[i].YAxis;
            }
        }

        /// <summary>
        /// Reset the settings to factory defaults.
        /// </summary>
        public void FactoryDefault()
        {
            Values[0].Linked = false;
            Values[0].XValue = 800;
            Values[0].YValue = 800;
            Values[1].Linked = false;
            Values[1].XValue = 1600;
            Values[1].YValue = 1600;
            Values[2].Linked = false;
            Values[2].XValue = 3200;
            Values[2].YValue = 3200;
            Values[3].Linked = false;
            Values[3].XValue = 5000;
            Values[3].YValue = 5000;

            // Raised even when no wrapper value changed, so listeners re-check after every reset.
            if (ValueChanged != null)
            {
                ValueChanged(this, null);
            }
        }

        #endregion

        #region - Event Handlers -
        private void Event_DpiPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null);
            }
        }
        #endregion
    }
}
