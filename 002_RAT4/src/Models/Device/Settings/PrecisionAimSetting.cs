/*
 * Holds the precision aim level as an int with no device encoding of its own; changes raise
 * PropertyChanged and then ValueChanged, and the factory level is 50.
 */
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.Models.Device.Settings
{
    /// <summary>
    /// Setting for the HID device PrecisionAim.
    /// </summary>
    public class PrecisionAimSetting: BindableBase, ISetting
    {
        #region - Member Variables -

        /// <summary>
        /// No range is enforced here; PrecisionAimItemViewModel sends 100 minus this value to the
        /// device.
        /// </summary>
        private int m_value;

        #endregion

        #region - ISetting -

		public event EventHandler ValueChanged;

        public int Value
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

        public void FactoryDefault()
        {
            Value = 50;
        }

        #endregion
    }
}
