/*
 * Edits two LED brightness bytes, one for DPI and one for mode, and writes them to the device
 * through HID feature report 0x0c. m_settingsReference mirrors the values last read from or sent
 * to the hardware, and the editable fields are compared with it to enable Apply and Reset.
 * Hardware change events re-read the report, falling back to 255 when there is no device or no
 * data. Every property change refreshes both commands and raises SettingStateChanged.
 */
using System;
using Zalvazo.Devices;
using Zalvazo.Devices.Settings;
using Zalvazo.RATPro;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT6.ViewModels
{
    public class LedBrightnessViewModel : ViewModelBase
    {
        //--------------------------------------------------//
        #region Private Data [*]

        private const byte DefaultBrightness = 255;
        /// <summary>
        /// Positions of the two brightness bytes in the settings list and in the report payload.
        /// </summary>
        private const ushort DpiIndex = 0;
        private const ushort ModeIndex = 1;

        private readonly ProfiledDeviceHardwareService m_hardware;
        private byte m_dpiBrightness;
        private byte m_modeBrightness;
        /// <summary>
        /// Null until the first hardware read, save or apply; while it is null both commands stay
        /// enabled.
        /// </summary>
        private LedBrightness m_settingsReference;
        
        #endregion
        
        //--------------------------------------------------//
        #region CTOR [*]

        public LedBrightnessViewModel()
            : this(new ProfiledDeviceHardwareService())
        {
        }

        public LedBrightnessViewModel(ProfiledDeviceHardwareService hardware)
        {
            m_hardware = hardware;
            // Hardware is read only when this event fires or when Reset finds no reference yet.
            m_hardware.HardwareChanged += Event_DeviceStateChanged;

            ApplyCommand = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            ResetCommand = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);
        }

        #endregion

        //--------------------------------------------------//
        #region Properties [*]

        public bool IsDeviceAvailable
        {
            get { return m_hardware.Device != null; }
        }

        public int DpiBrightness
        {
            get { return m_dpiBrightness; }
            // The int from the binding is cast to byte on store.
            set { Set("DpiBrightness", ref m_dpiBrightness, (byte)value); }
        }

        public int ModeBrightness
        {
            get { return m_modeBrightness; }
            set { Set("ModeBrightness", ref m_modeBrightness, (byte)value); }
        }

        public bool IsDifferentFromHardware
        {
            // True when nothing has been read yet, or when either byte differs from the reference.
            get { return (m_settingsReference == null) || 
                            (m_settingsReference[DpiIndex] != m_dpiBrightness || m_settingsReference[ModeIndex] != m_modeBrightness); }
        }

        public DelegateCommand ApplyCommand { get; private set; }
        public DelegateCommand ResetCommand { get; private set; }

        /// <summary>
        /// Sets both bytes to 255 and writes them to the device at once.
        /// </summary>
        public void FactoryReset()
        {
            DpiBrightness = DefaultBrightness;
            ModeBrightness = DefaultBrightness;
            Command_Apply();
        }

        #endregion

        //------------------------------------------//
        #region Base Class Method Replacements

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            ApplyCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
            // Every property change also notifies SettingStateChanged listeners.
            InvokeStateChanged();
        }

        #endregion

        //------------------------------------------//
        #region Private Method [*]

        private void InvokeStateChanged()
        {
            EventHandler handler = SettingStateChanged; 
            if (handler != null) handler(this, null);
        }

        private void SaveToSettings()
        {
            // Builds a two-entry list on first use so the index writes below are valid.
            if (m_settingsReference == null)
            {
                m_settingsReference = new LedBrightness();
                m_settingsReference.Add((byte) 0);
                m_settingsReference.Add((byte) 0);
            }

            m_settingsReference[DpiIndex] = (byte) DpiBrightness;
            m_settingsReference[ModeIndex] = (byte) ModeBrightness;
        }

        #endregion
        //--------------------------------------------------//
        #region Event Handlers [*]

        private void Command_Apply()
        {
            // Before any hardware read the reference is made here from the editor values.
            if (m_settingsReference == null) SaveToSettings();
            // One report-id byte followed by the serialized settings.
            var packet = new byte[m_settingsReference.Size + 1];
            // The reference takes the editor values before sending, so IsDifferentFromHardware
            // turns false after Apply whatever SetFeature returns.
            m_settingsReference[DpiIndex] = m_dpiBrightness;
            m_settingsReference[ModeIndex] = m_modeBrightness;

            packet[0] = 0x0c;
            m_settingsReference.Serialize(ref packet, 1);
            // A SetFeature result of 0 is taken as success, and only then is the device told to
            // persist the setting.
            if (m_hardware.Device != null && m_hardware.Device.SetFeature(packet) == 0)
            {
                m_hardware.SaveToDevice();
            }

            ApplyCommand.RaiseCanExecuteChanged();
            ResetCommand.RaiseCanExecuteChanged();
            InvokeStateChanged();
        }

        private void Command_Reset()
        {
            // Restores the values last read from or written to the hardware, reading them first
            // if that has not happened yet.
            if (m_settingsReference == null) Event_DeviceStateChanged(this, null);
            // Assigning through the properties notifies bindings and refreshes the commands.
            DpiBrightness = m_settingsReference[DpiIndex];
            ModeBrightness = m_settingsReference[ModeIndex];
            InvokeStateChanged();
        }

        private void Event_DeviceStateChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("IsDeviceAvailable");
            if (m_hardware.Device == null)
            {
                // No device Available use Factory default
                ModeBrightness = DefaultBrightness;
                DpiBrightness = DefaultBrightness;
                SaveToSettings();
                return;
            }

            // The payload starts at byte 1, after the report id.
            byte[] data = m_hardware.Device.GetFeature(0x0c);
            if (m_settingsReference == null)
            {
                m_settingsReference = new LedBrightness();
            }
            
            // Normalises the reference to exactly two entries before the indexed writes.
            if (m_settingsReference.Count != 2)
            {
                m_settingsReference.Clear();
                m_settingsReference.Add((byte)0);
                m_settingsReference.Add((byte)0);
            }

            if (data != null)
            {
                // Two values are read from offset 1 and copied into both the reference and the
                // editors, so the view then matches the hardware.
                var hardware = LedBrightness.Deserialize(data,1,2);
                m_settingsReference[DpiIndex] = hardware[DpiIndex];
                m_settingsReference[ModeIndex] = hardware[ModeIndex];
                DpiBrightness = m_settingsReference[DpiIndex];
                ModeBrightness = m_settingsReference[ModeIndex];
            }
            else
            {
                // With no data, the editors go to 255 and SaveToSettings records 255 as the
                // reference too.
                ModeBrightness = DefaultBrightness;
                DpiBrightness = DefaultBrightness;
                SaveToSettings();
            }

        }


        #endregion

        /// <summary>
        /// Raised with null args on every property change, apply and reset.
        /// </summary>
        public event EventHandler SettingStateChanged;
    }
}
