/*
 * Groups a profile settings view model and a common settings view model under one view model,
 * exposing each through a property so a view can bind to them. The default constructor creates new
 * instances of both, and the other constructor takes supplied ones.
 */
using Zalvazo.WPF_ControlLib.MVVM;
using Zalvazo.RATPro;

namespace RAT6.ViewModels
{
    public class SettingsViewModel : ViewModelBase
    {

        ProfileSettingsViewModel s_profileSettingsVm;
        CommonSettingsViewModel s_commonSettingsVm;

        /// <summary>
        /// Chains to the two-argument constructor so both fields are assigned through one path.
        /// </summary>
        public SettingsViewModel(): this( new ProfileSettingsViewModel(), new CommonSettingsViewModel())
        {
        }

        public SettingsViewModel(ProfileSettingsViewModel profileSettingsVm, CommonSettingsViewModel commonSettingsVm)
        {
            s_profileSettingsVm = profileSettingsVm;
            s_commonSettingsVm = commonSettingsVm;
        }

        #region "Data context methods"

        public ProfileSettingsViewModel ProfileSettingsViewModel
        {
            get { return s_profileSettingsVm; }
            // The string literal passed to Set must match this property's name, so renaming the
            // property means updating the string too.
            set { Set( "ProfileSettingsViewModel", ref s_profileSettingsVm, value ); }
        }

        public CommonSettingsViewModel CommonSettingsViewModel
        {
            get { return s_commonSettingsVm; }
            set { Set( "CommonSettingsViewModel", ref s_commonSettingsVm, value ); }
        }

        #endregion
    }
}
