using System;
using System.Windows;
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.WPF_ControlLib;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT4.ViewModels.Settings
{
    /// <summary>
    /// View model for the sensitivity multiplier. It also carries the mode view model, so one
    /// screen can bind to both.
    /// </summary>
    public class DpiMultiplyItemViewModel : SettingItemViewModelBase
    {
        readonly ISettingsAccess m_access;

        ushort m_localValue;
        

        /// <summary>
        /// The default constructor builds its own mode view model, which opens its own device
        /// access.
        /// </summary>
        public DpiMultiplyItemViewModel() : this(new HidSettingAccess(), new MouseResponseItemViewModel())
        {
        }
        public DpiMultiplyItemViewModel(ISettingsAccess access, MouseResponseItemViewModel responseDetails)
        {
            // Store access interface
            m_access = access;
            
            // Store other settingsviewmodel
            MouseResponseItems = responseDetails;
            // Every property change on the mode view model is raised again under a single name, so
            // bindings that go through MouseResponseItems refresh.
            MouseResponseItems.PropertyChanged += delegate
            {
                OnPropertyChanged("MouseResponseItems");
            };
            
            // Create the delegate commands for updating from and writing to the hardware
            Apply = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            Reset = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);

            Setting = new DpiMultiplySetting();
            Setting.ValueChanged += Event_ValueChanged;
            Setting.FactoryDefault();

            Name = "DpiMultiplier";
        }

        public MouseResponseItemViewModel MouseResponseItems { get; private set; }
        public bool IsDifferentFromHardware
        {
            get { return m_localValue != Setting.Value; }
        }

        public DpiMultiplySetting Setting { get; private set; }

        /// <summary>
        /// Bound as int, but the setter casts to ushort without a check, so out-of-range input
        /// wraps: 65536 becomes 0 and -1 becomes 65535.
        /// </summary>
        public int CurrentValue
        {
            get { return Setting.Value; }
            set
            {
                // An equal value returns early, so Setting is not written again and CurrentValue
                // is not raised again.
                if (Setting.Value == value)
                {
                    return;
                }

                Setting.Value = (ushort)value;
                OnPropertyChanged("CurrentValue");
            }
        }

        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        /// <summary>
        /// Unlike Command_Reset, this also announces DeviceAvailable, so the screen can react to
        /// the device coming or going.
        /// </summary>
        public override void GetLatestValues()
        {
            OnPropertyChanged("DeviceAvailable");
            // Get the current value of the setting from the device via the HID interface
            m_access.Read(Setting);
            
            // Save the current value to compare if the local value has been changed
            m_localValue = Setting.Value;
            
            // Notify the UI that the local value has been updated
            OnPropertyChanged("CurrentValue");
            
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

        /// <summary>
        /// Defaults are written to the device but not saved with SaveCurrentHardware.
        /// </summary>
        public override void ResetToFactoryDefaults()
        {
            // Restore manufacturers default
            Setting.FactoryDefault();
            // Write value
            m_access.Write(Setting);
            // Update the locally tracked DpiMultiply value
            m_localValue = Setting.Value;
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
            // Notify the UI that the local value has been updated
            OnPropertyChanged("CurrentValue");
        }

        /// <summary>
        /// The stored value changes only after Write returns, so if Write throws, Apply stays
        /// enabled.
        /// </summary>
        void Command_Apply()
        {
            // Write value
            m_access.Write(Setting);
            // Update the stored value
            m_localValue = Setting.Value;
            // Save value
            m_access.SaveCurrentHardware();
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

        /// <summary>
        /// Discards edits by reading the device back into Setting.
        /// </summary>
        void Command_Reset()
        {
            // Read the current value back from the device
            m_access.Read(Setting);

            // Update the stored value
            m_localValue = Setting.Value;
           
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
            // Notify the UI that the local value has been updated
            OnPropertyChanged("CurrentValue");
        }

        void Event_ValueChanged(object sender, EventArgs eventArgs)
        {
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

    }
}
