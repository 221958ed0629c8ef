/*
 * Keeps one angle-snap value in step with the device through an ISettingsAccess. m_localValue
 * holds the value last read from or written to the device, and Apply and Reset are enabled while
 * the edited Setting.Value differs from it. Reads (GetLatestValues, Reset) load the device value
 * into both the setting and the snapshot. Writes (Apply, factory reset) push the setting out and
 * then copy it into the snapshot, so both commands disable afterward. Each path ends in
 * RaiseCanExecuteOnCommands so bound buttons query their enabled state again.
 */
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
    public class AngleSnapItemViewModel : SettingItemViewModelBase
    {
        readonly ISettingsAccess m_access;

        /// <summary>
        /// Snapshot of the last value exchanged with the device; edits change Setting.Value but not
        /// this field.
        /// </summary>
        bool m_localValue;

        /// <summary>
        /// The parameterless overload uses the HID-backed access; the other overload accepts any
        /// ISettingsAccess.
        /// </summary>
        public AngleSnapItemViewModel() : this(new HidSettingAccess())
        {
        }

        public AngleSnapItemViewModel(ISettingsAccess access)
        {
            // Store access interface
            m_access = access;

            // Create the delegate commands for updating from and writing to the hardware
            Apply = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            Reset = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);

            Setting = new AngleSnapSetting();
            Setting.ValueChanged += Event_OnValueChanged;
            Setting.FactoryDefault();
            
            Name = "AngleSnap";
        }

        public bool IsDifferentFromHardware
        {
            // Example: with the snapshot false, ticking the option makes Setting.Value true, so
            // this returns true and both Apply and Reset enable.
            get { return Setting.Value != m_localValue; }
        }

        public AngleSnapSetting Setting { get; private set; }

        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        public override void ResetToFactoryDefaults()
        {
            Setting.FactoryDefault();
            m_access.Write(Setting);
            m_localValue = Setting.Value;
            RaiseCanExecuteOnCommands();
        }

        public override void GetLatestValues()
        {
            OnPropertyChanged("DeviceAvailable");
            // Reuses the Reset path to reread the device, so a refresh also discards any unapplied
            // edit.
            Command_Reset();
        }

        void Command_Apply()
        {
            // update the hardware
             m_access.Write(Setting);
            // save the new changes in to nvm
            m_localValue = Setting.Value;

            // Apply both writes and persists, while ResetToFactoryDefaults writes without
            // persisting.
            m_access.SaveCurrentHardware();

            RaiseCanExecuteOnCommands();
        }

        void Command_Reset()
        {
            m_access.Read(Setting);

            m_localValue = Setting.Value;

            RaiseCanExecuteOnCommands();
        }

        void Event_OnValueChanged(object sender, EventArgs eventArgs)
        {
            // Edits leave the snapshot alone, so re-evaluating command enablement is all that is
            // needed here.
            RaiseCanExecuteOnCommands();
        }

    }
}
