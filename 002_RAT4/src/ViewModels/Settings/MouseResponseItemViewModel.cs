using System;
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.Devices.Sensors;
using Zalvazo.WPF_ControlLib;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT4.ViewModels.Settings
{
    /// <summary>
    /// View model for the four sensitivity modes, each with X and Y values and a Linked flag.
    /// Setting.Values holds the edits, and m_localValues holds a copy of the last device values for
    /// comparison.
    /// </summary>
    public class MouseResponseItemViewModel : SettingItemViewModelBase
    {
        ISettingsAccess m_access;

        DpiValue[] m_localValues;
        int s_previouslySelectedIndex;


        public MouseResponseItemViewModel() : this(new HidSettingAccess())
        {
        }
        public MouseResponseItemViewModel(ISettingsAccess access)
        {
            // Store access interface
            m_access = access;

            // Fixed at four to match ModeOne to ModeFour, which read Setting.Values entries 0 to
            // 3.
            m_localValues = new DpiValue[4];
            for (int i = 0; i < 4; i++)
            {
                // The correct values will be read from the device later.
                m_localValues[i] = new DpiValue(800, 800,true);                
            }

            // Create the delegate commands for updating from and writing to the hardware
            Apply = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            Reset = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);

            // Create the starting value for the setting
            Setting = new MouseResponseSetting();
            Setting.ValueChanged += Event_ValueChanged;
            Setting.FactoryDefault();

            // The handlers attach to the objects Setting.Values holds now, so FactoryDefault must
            // already have filled at least four entries or this throws.
            ModeOne.PropertyChanged += delegate
            {
                OnPropertyChanged("ModeOne");
            };
            ModeTwo.PropertyChanged += delegate
            {
                OnPropertyChanged("ModeTwo");
            };
            ModeThree.PropertyChanged += delegate
            {
                OnPropertyChanged("ModeThree");
            };
            ModeFour.PropertyChanged += delegate
            {
                OnPropertyChanged("ModeFour");
            };

            Name = "MouseResponseDpi";
        }

        /// <summary>
        /// Only stored and announced here. Nothing in this class reads it.
        /// </summary>
        public int PreviouslySelectedIndex
        {
            get { return s_previouslySelectedIndex; }
            set
            {
                if (s_previouslySelectedIndex == value)
                {
                    return;
                }

                s_previouslySelectedIndex = value;
                OnPropertyChanged("PreviouslySelectedIndex");
            }
        }

        /// <summary>
        /// A missing Setting, a missing array or a length mismatch yields false, which keeps the
        /// commands disabled. Otherwise any mode that differs in Linked, X or Y enables them.
        /// </summary>
        public bool IsDifferentFromHardware
        {
            get
            {
                if (Setting == null)
                {
                    return false;
                }
                if ((Setting.Values == null) || (m_localValues == null))
                {
                    return false;
                }
                if (Setting.Values.Length != m_localValues.Length)
                {
                    return false;
                }

                for (int i = 0; i < m_localValues.Length; i++ )
                {
                    if ((Setting.Values[i].Linked != m_localValues[i].Linked) || 
                        (Setting.Values[i].XValue != m_localValues[i].XAxis)  ||
                        (Setting.Values[i].YValue != m_localValues[i].YAxis)) 
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// These return Setting.Values entries directly, so edits through the bindings change
        /// Setting itself.
        /// </summary>
        public ObservableDpiValue ModeOne { get { return Setting.Values[0]; }}
        public ObservableDpiValue ModeTwo { get { return Setting.Values[1]; }}
        public ObservableDpiValue ModeThree { get { return Setting.Values[2]; }}
        public ObservableDpiValue ModeFour { get { return Setting.Values[3]; }}

        public MouseResponseSetting Setting { get; private set; }
      
        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        /// <summary>
        /// The copy loops run to the local length (4), so Setting.Values must hold at least four
        /// entries after every read or write.
        /// </summary>
        public override void GetLatestValues()
        {
            OnPropertyChanged("DeviceAvailable");
            // Get the current value of the setting from the device via the HID interface
            m_access.Read(Setting);

            // Save the current value to compare if the local value has been changed
            for (int i = 0; i < m_localValues.Length; i++)
            {
                m_localValues[i].XAxis = Setting.Values[i].XValue;
                m_localValues[i].YAxis = Setting.Values[i].YValue;
                m_localValues[i].Linked = Setting.Values[i].Linked;
            }

            // Notify the UI that the local value has been updated
            OnPropertyChanged("ModeOne");
            OnPropertyChanged("ModeTwo");
            OnPropertyChanged("ModeThree");
            OnPropertyChanged("ModeFour");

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

            // Write the value to the device
            m_access.Write(Setting);

            // Update the stored value
            for (int i = 0; i < m_localValues.Length; i++)
            {
                m_localValues[i].XAxis = Setting.Values[i].XValue;
                m_localValues[i].YAxis = Setting.Values[i].YValue;
                m_localValues[i].Linked = Setting.Values[i].Linked;
            }

            // Notify the UI that the local value has been updated
            OnPropertyChanged("ModeOne");
            OnPropertyChanged("ModeTwo");
            OnPropertyChanged("ModeThree");
            OnPropertyChanged("ModeFour");
            
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

        /// <summary>
        /// Local copies are updated only after both the write and the save succeed.
        /// </summary>
        void Command_Apply()
        {
            // Write value
            m_access.Write(Setting);
            
            // Save value
            m_access.SaveCurrentHardware();

            // Update the stored value
            for( int i =0; i < m_localValues.Length; i++)
            {
                m_localValues[i].XAxis = Setting.Values[i].XValue;
                m_localValues[i].YAxis = Setting.Values[i].YValue;
                m_localValues[i].Linked = Setting.Values[i].Linked;
            }
            // Iterate any commands that may have been impacted by updating the value
            RaiseCanExecuteOnCommands();
        }

        /// <summary>
        /// Unlike GetLatestValues, this raises no ModeOne to ModeFour notifications.
        /// </summary>
        void Command_Reset()
        {
            // Read the current values back from the device
            m_access.Read(Setting);

            // Update the stored value
            for (int i = 0; i < m_localValues.Length; i++)
            {
                m_localValues[i].XAxis = Setting.Values[i].XValue;
                m_localValues[i].YAxis = Setting.Values[i].YValue;
                m_localValues[i].Linked = Setting.Values[i].Linked;
            }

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
