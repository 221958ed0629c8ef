using System.Collections.Generic;
using RAT4.ViewModels.Settings;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;

namespace RAT4.ViewModels
{
    /// <summary>
    /// a class that holds all the view models to allow us to
    /// use them in the design time views, be able to query them
    /// and get the correct view model without creating multiple
    /// instances e.g. HidSettingAccess object twice
    /// </summary>
    public class ViewModelLocator
    {
	    /// <summary>
        /// Gets the design setting vm.
        /// </summary>
        /// <value>The design setting vm.</value>
        public static SettingViewModel DesignSettingVm
        {
            // Every read builds a new list, new item view models and a new HidSettingAccess, so
            // two reads never share instances.
            get
            {
                // Create list of all setting items supported
                List<ISettingItemViewModel> items =
                    new List<ISettingItemViewModel>
                        {
                            new MouseResponseItemViewModel(),
                            new DpiSwitchItemViewModel(),
                            new DpiMultiplyItemViewModel(),
                            new PrecisionAimItemViewModel(),
                            new LiftHeightItemViewModel(),
                            new AngleSnapItemViewModel(),
                            new PollRateItemViewModel(),
                            new RotaxItemViewModel(),
                            new LedItemViewModel(),                            
                        };

                // The items are handed over in the order listed above, together with the freshly
                // created HidSettingAccess.
                SettingViewModel viewModel = new SettingViewModel(items, new HidSettingAccess());
                return viewModel;
            }
        }
    }
}
