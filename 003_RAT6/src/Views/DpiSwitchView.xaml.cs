/*
 * Sets localized captions for a DPI cycle, up and down mapping panel at construction and on each
 * language change, and passes each selection control its paired image element through SetImage.
 * OnApplyTemplate runs all three selection handlers once, so the images follow the current
 * selections before any change event.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Zalvazo.RATPro;
using Pr0fileEditorForms;
using RAT6.Pages.Programming.ADNS9800;
using RAT6.Pages.Programming;
using Zalvazo.CustomArgs;
using Zalvazo.Interfaces;
using Zalvazo.ProfileEvents;

namespace RAT6.Views
{  
    /// <summary>
    /// Interaction logic for DpiSwitchView.xaml
    /// </summary>
    public partial class DpiSwitchView : UserControl
    {        
        public DpiSwitchView()
        {
            InitializeComponent();
           
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            ApplyLocalization();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
 
            // Calls the handlers with a null event argument, which they never read.
            Event_DpiCycleSelectionChanged(this, null);
            Event_DpiDownSelectionChanged(this, null);
            Event_DpiUpSelectionChanged(this, null);
        }

        void ApplyLocalization()
        {
            w_container.SettingDescription = Localize.FeatureMappingDpi;
            w_container.ResetToFactoryDefaultsContent = Localize.Undo.ToUpper();
            w_dpiCycleLabel.Text = Localize.DpiCycle.ToUpper();
            // Unlike the other captions, these two labels are fixed literals and stay the same in
            // every language.
            w_dpiUpLabel.Text = "D.P.I. UP";
            w_dpiDownLabel.Text = "D.P.I. DOWN";
            // Each selection control refreshes its own strings too, since the captions set above
            // cover only the labels and container.
            w_dpiCycleSelection.ApplyLocalizationStrings();
            w_dpiUpSelection.ApplyLocalizationStrings();
            w_dpiDownSelection.ApplyLocalizationStrings();
        }

        void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }

        private void Event_DpiCycleSelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            // Both fields are checked because SelectionChanged can fire while InitializeComponent
            // is still assigning named elements.
            if (w_dpiCycleSelection != null && w_dpiCycleImage != null)
            {
                w_dpiCycleSelection.SetImage(w_dpiCycleImage);
            }
        }

        private void Event_DpiUpSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (w_dpiUpSelection != null && w_dpiUpImage != null)
            {
                w_dpiUpSelection.SetImage(w_dpiUpImage);
            }
        }

        private void Event_DpiDownSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (w_dpiDownSelection != null && w_dpiDownImage != null)
            {
                w_dpiDownSelection.SetImage(w_dpiDownImage);
            }
        }
    }
}
