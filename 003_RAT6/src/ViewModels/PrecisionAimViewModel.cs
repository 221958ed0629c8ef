/*
 * Edits the precision-aim DPI (X, Y and linked) and which feature the precision-aim button
 * triggers, for the primary sensor. DPI edits live in an ObservableDpiValue and reach the shared
 * PrecisionAim setting only on save, while assignment changes go into the feature map straight
 * away. m_initialValue keeps the assignment from the last load or save, so Reset can restore it
 * and IsDifferentFromProfile can compare against it. The ResetSettings event sets 400×400 linked
 * and the button's own feature, then saves.
 */
using System;
using Zalvazo.Branding.Mainstream.Models;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.Devices;
using Zalvazo.Devices.Sensors;
using RAT6.Models;

namespace RAT6.ViewModels
{
    public class PrecisionAimViewModel : ProfileSettingViewModelBase
    {
        //--------------------------------------------------//
        #region Private Data [*]

        private readonly DpiValue Default = new DpiValue(400, 400, true);
        private readonly PrecisionAim m_settings;
        private readonly FeatureMapping m_featureMap;
        /// <summary>
        /// Baseline button assignment from the last load or save.
        /// </summary>
        private Rat6Interface.ButtonId m_initialValue;

        #endregion
        
        //--------------------------------------------------//
        #region CTOR [*]

        public PrecisionAimViewModel()
        {
            var settings = Rat6Interface.Instance.GetSensorSettings(Zalvazo.RATPro.RatProInterface.SupportedSensors.Primary) as SensorSettings;

            m_settings = settings.PrecisionAim;
            m_featureMap = settings.FeatureMap;

            // Starts at 400×400 linked until settings are loaded.
            DpiValue = new ObservableDpiValue(400, 400, true);
            DpiValue.PropertyChanged += (sender, args) => ResetCommand.RaiseCanExecuteChanged();
            // Mapping reloads refresh the selected assignment shown in the view.
            m_featureMap.ReloadMappingData += Event_ReloadMappingData;

            Rat6Interface.Instance.ResetSettings += Event_ResetSettings;
        }
        
        #endregion
        
        //--------------------------------------------------//
        #region Event Handling [*]

        void Event_ResetSettings(object sender, EventArgs e)
        {
            DpiValue.XValue = Default.XAxis;
            DpiValue.YValue = Default.YAxis;
            DpiValue.Linked = Default.Linked;
            // Assigns the precision-aim button back to the feature with its own id.
            m_featureMap.SetFeatureAssignment((byte)Rat6Interface.ButtonId.PrecisionAimButton, (FeatureMapping.Id)Rat6Interface.ButtonId.PrecisionAimButton);
            SaveToSettings();
        }

        #endregion //event handling
        
        //--------------------------------------------------//
        #region Properties [*]

        public override bool IsDifferentFromProfile
        {
            get
            {
                // Checks the assignment first, then each DPI part; any mismatch counts as changed.
                if (m_initialValue != SelectedFeatureAssignment)
                {
                    return true;
                }

                if (m_settings.Value.XAxis != DpiValue.XValue
                    || m_settings.Value.YAxis != DpiValue.YValue
                    || m_settings.Value.Linked != DpiValue.Linked)
                {
                    return true;
                }

                return false;
            }
        }

        public Rat6Interface.ButtonId SelectedFeatureAssignment
        {
            // Returns UnSelected when there is no feature map; otherwise the mapping is cast to
            // ButtonId.
            get { return m_featureMap == null ? Rat6Interface.ButtonId.UnSelected : (Rat6Interface.ButtonId)m_featureMap.GetFeatureAssignment((FeatureMapping.Id)Rat6Interface.ButtonId.PrecisionAimButton); }
            set
            {
                // Unlike DPI edits, this writes straight into the feature map.
                m_featureMap.SetFeatureAssignment((byte)value, (FeatureMapping.Id)Rat6Interface.ButtonId.PrecisionAimButton);
                OnPropertyChanged("SelectedFeatureAssignment");
            }
        }

        public ObservableDpiValue DpiValue { get; private set; }
        
        #endregion
        
        //--------------------------------------------------//
        #region Base Class Overrides [*]

        protected override void Command_Reset()
        {
            Reset();
        }

        protected override void Event_LoadSettingsCompleted(object sender, EventArgs e)
        {
            LoadFromSettings();
        }

        protected override void Event_PreviewOnSaveCommand(object sender, EventArgs e)
        {
            SaveToSettings();
            // Local values are saved before the base handler runs.
            base.Event_PreviewOnSaveCommand(sender, e);
        }

        #endregion
        //--------------------------------------------------//
        #region Private Methods [*]

        private void Event_ReloadMappingData(object sender, EventArgs e)
        {
            OnPropertyChanged("SelectedFeatureAssignment");
            // Skipped while ResetCommand is null.
            if (ResetCommand != null)
            {
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        private void LoadFromSettings()
        {
            DpiValue.XValue = m_settings.Value.XAxis;
            DpiValue.YValue = m_settings.Value.YAxis;
            DpiValue.Linked = m_settings.Value.Linked;
            
            // The current assignment becomes the baseline.
            m_initialValue = (Rat6Interface.ButtonId)m_featureMap.GetFeatureAssignment((FeatureMapping.Id)Rat6Interface.ButtonId.PrecisionAimButton);
            OnPropertyChanged("SelectedFeatureAssignment");
        }

        private void SaveToSettings()
        {
            m_settings.Value.XAxis = DpiValue.XValue;
            m_settings.Value.YAxis = DpiValue.YValue;
            m_settings.Value.Linked = DpiValue.Linked;

            // Saving makes the current assignment the new baseline for later comparisons.
            m_initialValue = (Rat6Interface.ButtonId)m_featureMap.GetFeatureAssignment((FeatureMapping.Id)Rat6Interface.ButtonId.PrecisionAimButton);
            OnPropertyChanged("SelectedFeatureAssignment");
        }
        
        private void Reset()
        {
            DpiValue.XValue = m_settings.Value.XAxis;
            DpiValue.YValue = m_settings.Value.YAxis;
            DpiValue.Linked = m_settings.Value.Linked;

            // Puts the baseline assignment back into the feature map.
            m_featureMap.SetFeatureAssignment((byte)m_initialValue, (FeatureMapping.Id)Rat6Interface.ButtonId.PrecisionAimButton);
            OnPropertyChanged("SelectedFeatureAssignment");
        }

        #endregion
        //--------------------------------------------------//
    }
}
