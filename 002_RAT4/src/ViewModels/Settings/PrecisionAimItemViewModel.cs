/*
 * Presents the precision aim level for editing and writes it straight to the DPI device from the
 * hardware service, not through the settings access the other items use. m_localValue remembers
 * the last value read from or written to the device; Apply and Reset are enabled only while a
 * device is present and the edited Setting differs from it. The device holds the inverse of the
 * shown level: Apply writes 100 minus the level to both precision axes, and reading takes 100
 * minus the X axis.
 */
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.ViewModels.Settings
{
    public class PrecisionAimItemViewModel : SettingItemViewModelBase
    {
        #region - Member Variables -

        private IHidDpiHardwareService m_hardwareService;
        /// <summary>
        /// Baseline for IsDifferentFromStored, updated whenever the device is read or written.
        /// </summary>
        private int m_localValue;

        #endregion

        #region - Constructors -

        public PrecisionAimItemViewModel()
            : this(new HidDpiHardwareService())
        {
        }

        public PrecisionAimItemViewModel(IHidDpiHardwareService hardwareService)
        {
            m_hardwareService = hardwareService;

            Apply = new DelegateCommand(
                a => { Command_Apply(); },
                p => { return IsDifferentFromStored; });

            Reset = new DelegateCommand(
                a => { Command_Reset(); },
                p => { return IsDifferentFromStored; });

            Setting = new PrecisionAimSetting();
            // Subscribing before FactoryDefault means the change from 0 to 50 already reaches
            // RaiseCanExecuteOnCommands.
            Setting.ValueChanged += Event_OnValueChanged;

            Setting.FactoryDefault();

            Name = "PrecisionAim";
        }

        #endregion

        #region - Properties -

        public bool IsDifferentFromStored
        {
            get
            {
                if (m_hardwareService.DpiDevice == null)
                {
                    return false;
                }

                return m_localValue != Setting.Value;
            }
        }

        public PrecisionAimSetting Setting { get; private set; }

        public override bool DeviceAvailable
        {
            get
            {
                return m_hardwareService.DpiDevice != null;
            }
        }

        #endregion

        #region - Methods -

        public override void GetLatestValues()
        {
            if (m_hardwareService.DpiDevice == null)
            {
                Setting.FactoryDefault();
                m_localValue = Setting.Value;
                OnPropertyChanged("DeviceAvailable");
                return;
            }

            // For example, a device PrecisionX of 70 shows as level 30.
            Setting.Value = 100 - m_hardwareService.DpiDevice.PrecisionX;
            m_localValue = Setting.Value;

            OnPropertyChanged("DeviceAvailable");
        }

        public override void ResetToFactoryDefaults()
        {
            Setting.FactoryDefault();
            m_localValue = Setting.Value;

            // Sends the default to the device straight away instead of waiting for Apply. Without
            // a device there is nothing to send.
            if (m_hardwareService.DpiDevice != null)
            {
                Command_Apply();
            }
        }

        #endregion

        #region - Command Handlers -

        private void Command_Apply()
        {
            // Reached through the command only while IsDifferentFromStored is true, which requires
            // a device; ResetToFactoryDefaults checks for one itself before calling this.
            m_hardwareService.DpiDevice.PrecisionX = 100 - Setting.Value;
            // Both axes get the same value, but only the X axis is ever read back.
            m_hardwareService.DpiDevice.PrecisionY = 100 - Setting.Value;
            m_localValue = Setting.Value;

            RaiseCanExecuteOnCommands();
        }

        private void Command_Reset()
        {
            // Restores the edit from the device's X axis and makes it the new baseline, which
            // disables both commands.
            Setting.Value = 100 - m_hardwareService.DpiDevice.PrecisionX;
            m_localValue = Setting.Value;

            RaiseCanExecuteOnCommands();
        }

        #endregion

        #region - Event Handlers -

        private void Event_OnValueChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteOnCommands();
        }

        #endregion
    }
}
