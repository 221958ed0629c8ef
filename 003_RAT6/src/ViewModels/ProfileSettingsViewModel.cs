/*
 * Offers profile-wide actions. Apply saves the profile and shows the explorer, and ResetProfile
 * raises the shared ResetSettings event that PollRateViewModel and PrecisionAimViewModel answer by
 * writing their defaults. ResetToFactoryCommand asks for confirmation before a device factory
 * reset and is enabled only while a device is present, re-checked on each hardware change.
 */
using System;
using System.Windows;
using Pr0fileEditorForms;
using Zalvazo.Branding.Mainstream;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.Devices;
using Zalvazo.RATPro;
using RAT6.Models;
using Zalvazo.WPF_ControlLib.MVVM;
using MessageBox = Zalvazo.Branding.Mainstream.MessageBox;

namespace RAT6.ViewModels
{
    public class ProfileSettingsViewModel : ViewModelBase
    {
        //--------------------------------------------------//
        #region Private Data [*]

        private MessageBox m_messageBox;
        private ProfiledDeviceHardwareService m_hardwareMonitor;
        
        #endregion

        
        //--------------------------------------------------//
        #region CTOR [*]

        public ProfileSettingsViewModel()
            : this(new ProfiledDeviceHardwareService())
        {
        }

        public ProfileSettingsViewModel(ProfiledDeviceHardwareService hardwareMonitor)
        {
            ApplyCommand = new DelegateCommand(a => Command_Apply());
            // Only this command depends on a connected device.
            ResetToFactoryCommand = new DelegateCommand(a => Command_ResetToFactory(),p=>IsDeviceAvailable);
            ResetProfile = new DelegateCommand(a => Command_ResetProfile());
            
            m_hardwareMonitor = hardwareMonitor;
            m_hardwareMonitor.HardwareChanged += Event_HardwareStateChanged;
        }

        private void Command_ResetProfile()
        {
            // Listeners write their defaults, for example a poll rate of 1000 and precision aim at
            // 400×400.
            Rat6Interface.Instance.InvokeResetSettings();
        }
        
        #endregion

        public bool IsDeviceAvailable
        {
            get { return m_hardwareMonitor.Device != null; }
        }

        public DelegateCommand ApplyCommand { get; private set; }
        public DelegateCommand ResetToFactoryCommand { get; private set; }
        public DelegateCommand ResetProfile { get; private set; }

        #region Private Methods [*]
        
        private void Command_Apply()
        {
            Rat6Interface.Instance.InvokeSaveProfile();
            Mainstream.Instance.IsExplorerVisible = true;
        }

        private void Command_ResetToFactory()
        {
            m_messageBox = new MessageBox();
            // The dialog is owned by the first application window and centred over it.
            m_messageBox.Owner = Application.Current.Windows[0];
            m_messageBox.CancelVisibility = Visibility.Visible;
            m_messageBox.OkVisibility = Visibility.Visible;
            m_messageBox.Text = Localize.ResetToFactoryDefaults_Description;
            m_messageBox.Title = Localize.ResetToFactoryDefaults;
            m_messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            m_messageBox.OkClick += (sender, args) =>
            {
                // OK runs the factory reset on the device and closes the dialog.
                Rat6Interface.Instance.ResetToFactoryDefaults();
                m_messageBox.Close();
            };

            // Cancel closes the dialog without any reset.
            m_messageBox.CancelClick += (sender, args) =>
            {
                m_messageBox.Close();
            };

            // Show does not wait for the user; the choice is handled in the click handlers.
            m_messageBox.Show();
        }
        
        #endregion

        private void Event_HardwareStateChanged(object sender, EventArgs eventArgs)
        {
            OnPropertyChanged("IsDeviceAvailable");
            // Re-evaluates whether factory reset is allowed after the device appears or goes away.
            ResetToFactoryCommand.RaiseCanExecuteChanged();
        }
    }
}
