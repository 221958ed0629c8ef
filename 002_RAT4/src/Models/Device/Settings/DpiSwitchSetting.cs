/*
 * Stores whether the DPI switch is enabled, for feature 5, and encodes it as one byte with
 * inverted sense: enabled is sent as 0x00 and disabled as 0x01.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.Models.Device.Settings
{
    public class DpiSwitchSetting : BindableBase, IHidSetting
    {
        #region - Member Variables -

        /// <summary>
        /// The field starts false; FactoryDefault sets it to true.
        /// </summary>
        private bool m_value;

        #endregion

        #region - IHidSetting -

		public event EventHandler ValueChanged;

        public byte FeatureId
        {
            get { return 5; }
        }

        public bool DpiSwitchEnabled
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
                // The property name here is DpiSwitchEnabled rather than Value, so bindings must
                // use that name.
                OnPropertyChanged("DpiSwitchEnabled");

                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
        }

        public byte[] Serialize()
        {
            return new byte[] { DpiSwitchEnabled ? (byte)0x00 : (byte)0x01 };
        }

        public void Deserialize(byte[] bytes)
        {
            // Only 0x01 reads as disabled; 0x00 and any other byte read as enabled.
            DpiSwitchEnabled = !(bytes[0] == 0x01);
        }

        public void FactoryDefault()
        {
            DpiSwitchEnabled = true;
        }

        #endregion
    }
}
