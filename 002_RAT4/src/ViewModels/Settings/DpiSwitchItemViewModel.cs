/*
 * Binds the DPI switch setting to the device through an ISettingsAccess and tracks its
 * DpiSwitchEnabled flag. m_localValue holds the flag last read from or written to the device, and
 * Apply and Reset are enabled while the edited flag differs from it. GetLatestValues and Reset
 * read the device into the setting. Apply and ResetToFactoryDefaults write the setting out. Each
 * path then copies the flag into m_localValue and asks the commands to re-query CanExecute.
 */
using System;
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT4.ViewModels.Settings
{
    public class DpiSwitchItemViewModel : SettingItemViewModelBase
    {
        ISettingsAccess m_access;

        /// <summary>
        /// Device-side snapshot of DpiSwitchEnabled, compared with the edited setting to detect
        /// pending changes.
        /// </summary>
        bool m_localValue;       

        public DpiSwitchItemViewModel() : this(new HidSettingAccess())
        {
        }
        public DpiSwitchItemViewModel(ISettingsAccess access)
        {
            // Store access interface
            m_access = access;

            // Create the delegate commands for updating from and writing to the hardware
            Apply = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            Reset = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);

            Setting = new DpiSwitchSetting();
            Setting.ValueChanged += Event_ValueChanged;
            Setting.FactoryDefault();

            Name = "DpiSwitch";
        }

        public bool IsDifferentFromHardware
        {
            // Example: snapshot true and the user clears the switch, so the flags differ and Apply
            // and Reset become enabled.
            get { return Setting.DpiSwitchEnabled != m_localValue; }
        }

        public DpiSwitchSetting Setting { get; private set; }

        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        public override void GetLatestValues()
        {
            OnPropertyChanged("DeviceAvailable");
            m_access.Read(Setting);
            // Taking the snapshot right after the read makes the two equal, which leaves both
            // commands disabled until the next edit.
            m_localValue = Setting.DpiSwitchEnabled;
            RaiseCanExecuteOnCommands();
        }

        public override void ResetToFactoryDefaults()
        {
            Setting.FactoryDefault();
            m_access.Write(Setting);
            // The factory defaults are written but not passed to SaveCurrentHardware, unlike
            // Apply.
            m_localValue = Setting.DpiSwitchEnabled;
            RaiseCanExecuteOnCommands();
        }

        void Command_Apply()
        {
            m_access.Write(Setting);
            m_localValue = Setting.DpiSwitchEnabled;
            // The snapshot is updated before persisting, so the pending-change state clears once
            // the write has been issued.
            m_access.SaveCurrentHardware();
            RaiseCanExecuteOnCommands();
        }

        void Command_Reset()
        {
            m_access.Read(Setting);
            m_localValue = Setting.DpiSwitchEnabled;
            RaiseCanExecuteOnCommands();
        }

        void Event_ValueChanged(object sender, EventArgs eventArgs)
        {
            // An edit moves only the setting and not the snapshot, so the command state is all
            // that needs refreshing.
            RaiseCanExecuteOnCommands();
        }
    }
}
