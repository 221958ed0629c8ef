/*
 * Lets the user edit the rotation angle and moves it between the RotaxSetting and the device
 * through the settings access. m_localValue holds the angle last read from or written to hardware,
 * and Apply and Reset are enabled only while the edited angle differs from it by more than 0.001.
 * Apply writes and then saves the hardware state, Reset reads the device again, and a factory
 * reset writes the default without the save step.
 */
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.WPF_ControlLib.MVVM;
using System;

namespace RAT4.ViewModels.Settings
{
    public class RotaxItemViewModel : SettingItemViewModelBase
    {
        #region - Member Variables -

        private ISettingsAccess m_access;
        private double m_localValue;

        #endregion

        #region - Constructors -

        public RotaxItemViewModel()
            : this(new HidSettingAccess())
        {
        }

        public RotaxItemViewModel(ISettingsAccess access)
        {
            m_access = access;

            Apply = new DelegateCommand(
                a => { Command_Apply(); },
                p => { return IsDifferentFromHardware; });

            Reset = new DelegateCommand(
                a => { Command_Reset(); },
                p => { return IsDifferentFromHardware; });

            Setting = new RotaxSetting();
            Setting.ValueChanged += Event_ValueChanged;

            Setting.FactoryDefault();

            Name = "Rotax";
        }

        #endregion

        #region - Properties -

        public bool IsDifferentFromHardware
        {
            get
            {
                // With both the angle and the baseline at 0 after construction, the commands start
                // disabled; an edited 12.5 against a baseline of 10, for example, enables them.
                return Math.Abs(Setting.Angle - m_localValue) > 0.001;
            }
        }

        /// <summary>
        /// RotaxMin and RotaxMax give editing bounds of -30 to 30; RotaxSetting itself does not
        /// check them.
        /// </summary>
        public int RotaxMin
        {
            get
            {
                return -30;
            }
        }

        public int RotaxMax
        {
            get
            {
                return 30;
            }
        }

        public RotaxSetting Setting { get; private set; }

        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        #endregion

        #region - Methods -

        public override void GetLatestValues()
        {
            // Availability is announced before reading, then the read angle becomes the baseline,
            // so the commands end up disabled.
            OnPropertyChanged("DeviceAvailable");
            m_access.Read(Setting);
            m_localValue = Setting.Angle;

            RaiseCanExecuteOnCommands();
        }

        public override void ResetToFactoryDefaults()
        {
            Setting.FactoryDefault();
            m_access.Write(Setting);
            m_localValue = Setting.Angle;

            RaiseCanExecuteOnCommands();
        }

        #endregion

        #region - Command Handlers -

        private void Command_Apply()
        {
            m_access.Write(Setting);
            m_access.SaveCurrentHardware();
            m_localValue = Setting.Angle;

            RaiseCanExecuteOnCommands();
        }

        private void Command_Reset()
        {
            m_access.Read(Setting);
            m_localValue = Setting.Angle;

            RaiseCanExecuteOnCommands();
        }

        #endregion

        #region - Event Handlers -

        private void Event_ValueChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteOnCommands();
        }

        #endregion
    }
}
