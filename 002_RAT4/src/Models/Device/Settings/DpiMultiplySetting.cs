/*
 * Keeps a multiplier for feature 0x1B as a ushort and exchanges it with the device as a single
 * byte; changes raise PropertyChanged then ValueChanged, and the factory default is 1.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.Models.Device.Settings
{
    public class DpiMultiplySetting : BindableBase, IHidSetting
    {
        #region - Member Variables -

        /// <summary>
        /// Starts at 0 until FactoryDefault or Deserialize sets it, since the class has no
        /// constructor.
        /// </summary>
        private ushort m_value;

        #endregion

        #region - IHidSetting -

		public event EventHandler ValueChanged;

        public ushort Value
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

                OnPropertyChanged("Value");

                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
        }

        public byte FeatureId
        {
            get { return 0x1B; }
        }

        public byte[] Serialize()
        {
            // Only values 0 to 255 round-trip, because the cast keeps just the low byte.
            return new byte[] { (byte)Value };
        }

        public void Deserialize(byte[] bytes)
        {
            Value = Convert.ToUInt16(bytes[0]);
        }

        public void FactoryDefault()
        {
            Value = 1;
        }

        #endregion
    }
}
