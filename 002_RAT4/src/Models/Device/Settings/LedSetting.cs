/*
 * Holds the LED on/off state for feature 0xEF and sends it as one byte, 0x01 for on and 0x00 for
 * off; the factory default is on.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.Models.Device.Settings
{
    public class LedSetting : BindableBase, IHidSetting
    {
        #region - Member Variables -

        private bool m_value;

        #endregion

        #region - IHidSetting -

		public event EventHandler ValueChanged;

        public byte FeatureId
        {
            get { return 0xEF; }
        }

        public bool Value
        {
            get
            {
                return m_value;
            }
            set
            {
                if (m_value == value)
                {
                    return;
                }

                m_value = value;
                // Listeners get PropertyChanged before ValueChanged, and neither fires when the
                // state is unchanged.
                OnPropertyChanged("Value");

                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
        }

        public byte[] Serialize()
        {
            return new byte[] { Value ? (byte)0x01 : (byte)0x00 };
        }

        public void Deserialize(byte[] bytes)
        {
            // Only 0x01 counts as on; any other byte turns the LED setting off.
            Value = (bytes[0] == 0x01);
        }

        public void FactoryDefault()
        {
            Value = true;
        }

        #endregion
    }
}
