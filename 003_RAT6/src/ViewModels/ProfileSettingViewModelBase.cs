/*
 * Base for settings edited against the stored profile. Each instance subscribes to the
 * save-preview, device-updated and load-completed events of Rat6Interface. It offers a
 * ResetCommand that is enabled only while IsDifferentFromProfile is true. Subclasses supply the
 * comparison, the reset action and the load handler. They override the save handler to copy their
 * values into the settings before calling this one.
 */
#region Using Directives

using System;
using Zalvazo.WPF_ControlLib.MVVM;

#endregion

namespace RAT6.ViewModels
{
    public abstract class ProfileSettingViewModelBase : ViewModelBase
    {
        #region Constructor

        public ProfileSettingViewModelBase()
        {
            Rat6Interface.Instance.PreviewOnSaveCommand += Event_PreviewOnSaveCommand;
            Rat6Interface.Instance.ProfileDeviceUpdated += Event_ProfileDeviceUpdated;
            Rat6Interface.Instance.LoadSettingsCompleted += Event_LoadSettingsCompleted;

            // The can-execute check runs again on every property change, through the override
            // below.
            ResetCommand = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromProfile);
        }

        #endregion

        #region Public Properties

        public DelegateCommand ResetCommand { get; private set; }

        public bool DeviceAvailable
        {
            get { return (Rat6Interface.Instance.ProfileDevice != null); }
        }

        #endregion

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // ResetCommand is null until the end of the constructor, so any notification raised
            // before then skips the refresh.
            if (ResetCommand != null)
            {
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        protected virtual void Event_ProfileDeviceUpdated(object sender, EventArgs e)
        {
            OnPropertyChanged("DeviceAvailable");
        }

        protected virtual void Event_PreviewOnSaveCommand(object sender, EventArgs e)
        {
            // Derived handlers call this after copying their values, so the check compares against
            // the saved state.
            ResetCommand.RaiseCanExecuteChanged();
        }

        protected abstract void Command_Reset();
        protected abstract void Event_LoadSettingsCompleted(object sender, EventArgs e);

        public abstract bool IsDifferentFromProfile { get; }
    }
}
