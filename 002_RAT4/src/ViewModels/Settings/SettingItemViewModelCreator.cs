/*
 * Creates every setting item view model once and exposes them as a list; all items share one
 * settings access except the precision aim item, which uses the hardware service.
 */
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using System.Collections.Generic;

namespace RAT4.ViewModels.Settings
{
    public class SettingItemViewModelCreator
    {
        public SettingItemViewModelCreator(IHidDpiHardwareService service, ISettingsAccess settingAccess)
        {
            // MouseResponse must be created first, because it is referenced by
            // DpiMultiply.
            var mrVm = new MouseResponseItemViewModel(settingAccess);

            // The same MouseResponse instance appears in the list and is passed to DpiMultiply, so
            // both work on one object.
            SettingItems = new List<ISettingItemViewModel>

            {
                mrVm,
                new DpiSwitchItemViewModel(settingAccess),
                new DpiMultiplyItemViewModel(settingAccess, mrVm),
                new PrecisionAimItemViewModel(service),
                new AngleSnapItemViewModel(settingAccess),
                new LiftHeightItemViewModel(settingAccess),
                new PollRateItemViewModel(settingAccess),
                new RotaxItemViewModel (settingAccess),
                new LedItemViewModel(settingAccess)
            };
        }

        #region - Properties -

        /// <summary>
        /// Set only in the constructor and holds nine items.
        /// </summary>
        public List<Zalvazo.Branding.Mainstream.ViewModels.ISettingItemViewModel> SettingItems { get; private set; }

        #endregion
    }
}
