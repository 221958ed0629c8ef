using System;
using System.Collections.Generic;
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT4.ViewModels.Settings
{
    /// <summary>
    /// View model for the polling rate. The screen offers the choices in AvailableValues.
    /// </summary>
    public class PollRateItemViewModel : SettingItemViewModelBase
    {
        ISettingsAccess m_access;
        ushort m_localValue;

        public PollRateItemViewModel() : this(new HidSettingAccess())
        {
        }
        public PollRateItemViewModel(ISettingsAccess access)
        {
            // Store access interface
            m_access = access;

            // Create the delegate commands for updating from and writing to the hardware
            Apply = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            Reset = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);

            // Create the starting value for the setting
            Setting = new PollRateSetting();
            Setting.ValueChanged += Event_ValueChanged;
            Setting.FactoryDefault();

            Name = "PollRate";
        }

        public PollRateSetting Setting { get; private set; }

        /// <summary>
        /// A new list is built on every get, so callers cannot change the choices. Setting.Value is
        /// never checked against this list.
        /// </summary>
        public List<ushort> AvailableValues
        {
            get
            {
                return new List<ushort>()
                    {
                        125,
                        250,
                        500,
                        1000,
                    };
            }
        }


        public bool IsDifferentFromHardware
        {
            get { return m_localValue != Setting.Value; }
        }

        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        public override void GetLatestValues()
        {
            OnPropertyChanged("DeviceAvailable");
            // Get the current value of the setting from the device via the HID interface
            m_access.Read(Setting);
            m_localValue = Setting.Value;
            RaiseCanExecuteOnCommands();
        }

        /// <summary>
        /// Defaults are written to the device but not saved with SaveCurrentHardware.
        /// </summary>
        public override void ResetToFactoryDefaults()
        {
            // Restore manufacturers default
            Setting.FactoryDefault();

            m_access.Write(Setting);
            m_localValue = Setting.Value;

            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

        /// <summary>
        /// The local copy is updated only after both the write and the save, so Apply stays enabled
        /// if either one throws.
        /// </summary>
        void Command_Apply()
        {
            // Write value
             m_access.Write(Setting);
            
            // Save value
            m_access.SaveCurrentHardware();

            m_localValue = Setting.Value;

            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

        /// <summary>
        /// Discards edits by reading the device back into Setting, without announcing
        /// DeviceAvailable.
        /// </summary>
        void Command_Reset()
        {
            // Read the current value back from the device
            m_access.Read(Setting);

            // Update the stored value
           
            m_localValue = Setting.Value;

            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

        void Event_ValueChanged(object sender, EventArgs e)
        {
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }
    }
}
