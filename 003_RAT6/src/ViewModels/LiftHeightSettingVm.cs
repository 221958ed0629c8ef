/*
 * Edits the sensor lift height as a double between 0.3 and 3 and sends it to the device through
 * HID feature report 0xEF. SettingsReference holds the value last read from or written to the
 * hardware and Value is the editable copy; Apply and Reset are enabled while the two differ by
 * more than 0.0001. A hardware change re-reads the report, using Default when there is no device
 * or no data, and Reset writes Default out. Property changes raise SettingsStateChanged.
 */
using System;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Devices;
using Zalvazo.Devices.Sensors.ADNS9800;
using Zalvazo.WPF_ControlLib.MVVM;
using Zalvazo.RATPro;

namespace RAT6.ViewModels
{
    public class LiftHeightSettingVm : ViewModelBase 
    {
        //--------------------------------------------------//
        #region Private Data [*]

        private readonly ProfiledDeviceHardwareService m_hardware;
        /// <summary>
        /// Hardware events, Apply and ResetToPrevious use this object directly, so
        /// SettingsReference must be set before they run.
        /// </summary>
        private LiftHeight s_settingsReference;

        #endregion
        
        //--------------------------------------------------//
        #region Event Notification [*]

        public event EventHandler SettingsStateChanged;
       
        #endregion
        
        //--------------------------------------------------//
        #region CTOR [*]

        public LiftHeightSettingVm()
            : this(new ProfiledDeviceHardwareService())
        {
        }

        /// <summary>
        /// Editor value until a load or edit replaces it.
        /// </summary>
        private double m_localValue = 1.2;

        public LiftHeightSettingVm(ProfiledDeviceHardwareService hardwareService)
        {
            ApplyCommand = new DelegateCommand(a => Command_Apply(), p => DifferentFromHardware);
            ResetCommand = new DelegateCommand(a => ResetToPrevious(), p => DifferentFromHardware);
            m_hardware = hardwareService;
            // Hardware changes refresh Value and the reference from the device.
            hardwareService.HardwareChanged += Event_DeviceStateChanged;
        }
        #endregion
        
        //--------------------------------------------------//

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Every notification raises SettingsStateChanged.
            InvokeStateChanged();
        }
        
        //--------------------------------------------------//
        #region Private Methods [*]

        private void InvokeStateChanged()
        {
            EventHandler handler = SettingsStateChanged; if (handler != null) handler(this, null);
        }
        
        #endregion
        
        //--------------------------------------------------//
        #region Properties [*]

        public bool IsDeviceAvailable
        {
            get { return m_hardware.Device != null; }
        }

        /// <summary>
        /// Gets or sets the current settings.
        /// </summary>
        public LiftHeight SettingsReference
        {
            get { return s_settingsReference; }

            set
            {
                s_settingsReference = value;
                // Setting the reference also copies its value into the editor, so
                // DifferentFromHardware becomes false.
                Value = s_settingsReference.Value;
            }
        }

        /// <summary>
        /// Gets or sets a value representing the default state.
        /// </summary>
        public double Default { get; set; }

        public DelegateCommand ApplyCommand { get; private set; }
        public DelegateCommand ResetCommand { get; private set; }

        public double Value
        {
            get { return m_localValue; }
            set
            {
                Set("Value", ref m_localValue, value);
                ApplyCommand.RaiseCanExecuteChanged();
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Bounds offered to the editor; Value itself does not enforce them.
        /// </summary>
        public double Min { get { return 0.3; } }

        public double Max { get { return 3; } }
        
        public bool DifferentFromHardware
        {
            // Compares with a tolerance: 1.2 against 1.20005 counts as equal, 1.2 against 1.3
            // differs; a missing reference counts as different.
            get { return s_settingsReference == null || Math.Abs(s_settingsReference.Value - m_localValue) > 0.0001; }
        }
        
        #endregion
        
        //--------------------------------------------------//
        #region Public Methods [*]

        public void Reset()
        {
            // Writes Default through Apply, so the device takes it at once.
            Value = Default;
            Command_Apply();
            ApplyCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
        }
        
        private double GetLiftHeight(HidDevice device)
        {
            // No device Available use Factory default
            if (device == null)
            {
                return Default;
            }

            // The lift-height value is deserialized from offset 1, after the report id.
            byte[] data = device.GetFeature(0xEF);

            double liftHeight = Default;
            if (data != null)
            {
                liftHeight = LiftHeight.Deserialize(data, 1);
            }
            return liftHeight;
        }
       
        #endregion
        
        //--------------------------------------------------//
        #region Private Methods [*]

        private void Command_Apply()
        {
            // The report id goes at index 0, leaving room for one payload byte.
            var packet = new byte[2];
            // The reference takes the editor value before sending, so both commands disable
            // whatever SetFeature returns.
            SettingsReference.Value = Value;
            packet[0] = 0xEF;
            SettingsReference.Serialize(ref packet, 1);
            // A result of 0 is taken as success, and only then is the setting saved on the device.
            if (m_hardware.Device != null && m_hardware.Device.SetFeature(packet) == 0)
            {
                m_hardware.SaveToDevice();
            }

            ApplyCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();

            InvokeStateChanged();
        }

        #endregion //private methods
        //--------------------------------------------------//
        #region Event Handlers [*]

        private void Event_DeviceStateChanged(object sender, EventArgs e)
        {
            // Editor and reference both take the value read, so nothing counts as changed
            // afterwards.
            Value = GetLiftHeight(m_hardware.Device);
            SettingsReference.Value = Value;
            OnPropertyChanged("IsDeviceAvailable");

            ApplyCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
        }

        private void ResetToPrevious()
        {
            // Restores the value last read or applied.
            Value = SettingsReference.Value;
            ApplyCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
            InvokeStateChanged();
        }

        #endregion
        
       //--------------------------------------------------//

    }
}
