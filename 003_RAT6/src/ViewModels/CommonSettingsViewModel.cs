/*
 * Puts the lift-height and LED-brightness settings, which are applied to the hardware, behind
 * shared Apply All, Reset Mouse and Windows settings commands. Both child view models are built on
 * one hardware service. Their state-change events recompute SettingsOnDevice and refresh
 * ApplyAllCommand. Initialize gives lift height its settings object from the sensor settings and a
 * default of 1.5.
 */
using System;
using System.Diagnostics;
using Zalvazo.Devices.Sensors;
using Zalvazo.RATPro;
using Zalvazo.WPF_ControlLib.MVVM;
using RAT6.Models;

namespace RAT6.ViewModels
{
    public class CommonSettingsViewModel : ViewModelBase
    {
        #region Constructor

        public CommonSettingsViewModel() : this(new ProfiledDeviceHardwareService())
        {
            
        }

        public CommonSettingsViewModel(ProfiledDeviceHardwareService hardwareService)
        {
            ResetMouseCommand = new DelegateCommand(a => Command_ResetMouse());
            // Opens the Windows control panel item main.cpl.
            WindowsSettingsCommand = new DelegateCommand(a => Process.Start("main.cpl"));
            // Apply All is enabled only while at least one child differs from the hardware.
            ApplyAllCommand = new DelegateCommand(a => Command_ApplyAll(), p => SettingsOnDevice == false);
            
            LiftHeightSetting = new LiftHeightSettingVm(hardwareService);
            LedBrightnessViewModel = new LedBrightnessViewModel(hardwareService);

            LiftHeightSetting.SettingsStateChanged += Event_VMValuesChanged;
            LedBrightnessViewModel.SettingStateChanged += Event_VMValuesChanged;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// SettingsOnDevice is computed and has no setter, so its change has to be raised here
        /// whenever either child reports a new state.
        /// </summary>
        private void Event_VMValuesChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("SettingsOnDevice");
            ApplyAllCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Properties

        public bool SettingsOnDevice
        {
            get
            {
                if (LiftHeightSetting.DifferentFromHardware)
                {
                    return false;
                }

                if (LedBrightnessViewModel.IsDifferentFromHardware)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Commands

        private void Command_ApplyAll()
        {
            // Each child applies through its own command, and the refresh then re-checks whether
            // Apply All is still needed.
            LiftHeightSetting.ApplyCommand.Execute(null);
            LedBrightnessViewModel.ApplyCommand.Execute(null);
            ApplyAllCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Public Properties

        public LiftHeightSettingVm LiftHeightSetting { get; private set; }

        public LedBrightnessViewModel LedBrightnessViewModel { get; private set; }

        public DelegateCommand ResetMouseCommand { get; private set; }
        public DelegateCommand WindowsSettingsCommand { get; private set; }
        public DelegateCommand ApplyAllCommand { get; private set; }
        #endregion

        #region Public Methods

        public void Initialize()
        {
            var sensor = (SensorSettings)Rat6Interface.Instance.GetSensorSettings();

            LiftHeightSetting.SettingsReference = sensor.SensorData.LiftHeight;
            LiftHeightSetting.Default = 1.5;
        }

        public void Uninitialize()
        {
        }

        private void Command_ResetMouse()
        {
            // Both children go back to their defaults without being applied, so Apply All is
            // refreshed and can become enabled.
            LiftHeightSetting.Reset();
            LedBrightnessViewModel.FactoryReset();
            ApplyAllCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
