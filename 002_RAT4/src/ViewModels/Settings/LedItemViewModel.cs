/*
 * Links the LED setting to the device through an ISettingsAccess, with the same edit, apply and
 * revert cycle as the other setting items. m_localValue records the value last read from or
 * written to the device. Apply and Reset are enabled only while Setting.Value differs from that
 * record. Reads and factory resets refresh the record without persisting. Apply writes, persists,
 * then refreshes the record, and every path finishes by re-querying the commands.
 */
using System;
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT4.ViewModels.Settings
{
    public class LedItemViewModel : SettingItemViewModelBase
    {
        ISettingsAccess m_access;
        /// <summary>
        /// Value last exchanged with the device; the baseline for IsDifferentFromHardware.
        /// </summary>
        bool m_localValue;
        

        public LedItemViewModel() : this(new HidSettingAccess())
        {
        }
        public LedItemViewModel(ISettingsAccess access)
        {
            // Store access interface
            m_access = access;

            // Create the delegate commands for updating from and writing to the hardware
            Apply = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            Reset = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);

            Setting = new LedSetting();
            Setting.ValueChanged += Event_ValueChanged;
            Setting.FactoryDefault();

            Name = "LEDProperties";
        }

        public bool IsDifferentFromHardware
        {
            // Example: record false, user turns the LED option on, so this returns true and the
            // commands enable.
            get { return m_localValue != Setting.Value; }
        }

        public LedSetting Setting { get; private set; }

        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        public override void GetLatestValues()
        {
            OnPropertyChanged("DeviceAvailable");
            m_access.Read(Setting);
            m_localValue = Setting.Value;
            RaiseCanExecuteOnCommands();
        }

        public override void ResetToFactoryDefaults()
        {
            Setting.FactoryDefault();
            // Factory defaults reach the device here but are not persisted through
            // SaveCurrentHardware.
            m_access.Write(Setting);
            m_localValue = Setting.Value;
            RaiseCanExecuteOnCommands();
        }

        void Command_Apply()
        {
            m_access.Write(Setting);
            // Here persistence happens before the record is updated, so a failing save leaves the
            // commands still enabled.
            m_access.SaveCurrentHardware();
            m_localValue = Setting.Value;            
            RaiseCanExecuteOnCommands();
        }

        void Command_Reset()
        {
            m_access.Read(Setting);
            // Reset discards local edits by overwriting the setting with the device value and
            // matching the record to it.
            m_localValue = Setting.Value;
            RaiseCanExecuteOnCommands();
        }

        void Event_ValueChanged(object sender, EventArgs e)
        {
            // Only the command state depends on the edit, since the record changes only on device
            // reads and writes.
            RaiseCanExecuteOnCommands();
        }
    }
}
