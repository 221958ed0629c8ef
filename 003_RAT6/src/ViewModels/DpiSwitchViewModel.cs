#region Using Directives

using System;
using Zalvazo.Devices;
using Zalvazo.RATPro;
using RAT6.Models;

#endregion

namespace RAT6.ViewModels
{
    /// <summary>
    /// Button assignments for DPI up, down and cycle. The properties read and write the
    /// FeatureMapping directly, so edits reach the mapping immediately. The m_initial* snapshot
    /// taken at load and at save is the baseline that Reset restores and that
    /// IsDifferentFromProfile compares against.
    /// </summary>
    public class DpiSwitchViewModel : ProfileSettingViewModelBase
    {
        #region Constructor

        public DpiSwitchViewModel()
        {
            var sensorSettings = (SensorSettings)Rat6Interface.Instance.GetSensorSettings(RatProInterface.SupportedSensors.ADNS9530_0);
            m_featureMapping = sensorSettings.FeatureMap;
            m_featureMapping.ReloadMappingData += Event_ReloadMappingData;
            Rat6Interface.Instance.ResetSettings += Event_ResetProfile;            
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Factory assignment is the DPI-up button for up, the DPI-down button for down and no
        /// button for cycle. The save handler makes them the snapshot that Reset returns to.
        /// </summary>
        private void Event_ResetProfile(object sender, EventArgs e)
        {
            //Set the buttons to the factory defaults
            m_featureMapping.SetFeatureAssignment((byte)Rat6Interface.ButtonId.DpiUpButton, FeatureMapping.Id.DpiUp);
            m_featureMapping.SetFeatureAssignment((byte)Rat6Interface.ButtonId.DpiDownButton, FeatureMapping.Id.DpiDown);
            m_featureMapping.SetFeatureAssignment((byte)Rat6Interface.ButtonId.UnSelected, FeatureMapping.Id.DpiCycle);
            Event_PreviewOnSaveCommand(this, null);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Compares with the load-time snapshot, because the mapping itself already holds the
        /// edits.
        /// </summary>
        public override bool IsDifferentFromProfile
        {
            get
            {
                if (m_featureMapping == null)
                {
                    return false;
                }

                if ((m_initialDown != DpiDownButton) || (m_initialUp != DpiUpButton) || (m_initialCycle != DpiCycleButton))
                {
                    return true;
                }

                return false;
            }
        }

        public Rat6Interface.ButtonId DpiCycleButton
        {
            get
            {
                return (Rat6Interface.ButtonId)m_featureMapping.GetFeatureAssignment(FeatureMapping.Id.DpiCycle);
            }

            // The value is cast to byte and written into the mapping at once, not held until save.
            set
            {
                m_featureMapping.SetFeatureAssignment((byte)value, FeatureMapping.Id.DpiCycle);
                OnPropertyChanged("DpiCycleButton");
            }
        }

        public Rat6Interface.ButtonId DpiUpButton
        {
            get
            {
                return (Rat6Interface.ButtonId)m_featureMapping.GetFeatureAssignment(FeatureMapping.Id.DpiUp);
            }

            set
            {
                m_featureMapping.SetFeatureAssignment((byte)value, FeatureMapping.Id.DpiUp);
                OnPropertyChanged("DpiUpButton");
            }
        }

        public Rat6Interface.ButtonId DpiDownButton
        {
            get
            {
                return (Rat6Interface.ButtonId)m_featureMapping.GetFeatureAssignment(FeatureMapping.Id.DpiDown);
            }

            set
            {
                m_featureMapping.SetFeatureAssignment((byte)value, FeatureMapping.Id.DpiDown);
                OnPropertyChanged("DpiDownButton");
            }
        }

        #endregion        

        #region Private Methods

        protected override void Command_Reset()
        {
            LoadInitialItems();
        }

        protected override void Event_LoadSettingsCompleted(object sender, EventArgs e)
        {
            LoadSettingsCompleted();
        }

        /// <summary>
        /// Nothing needs copying on save because edits are already in the mapping. The saved
        /// assignments become the baseline and the bindings are re-read.
        /// </summary>
        protected override void Event_PreviewOnSaveCommand(object sender, EventArgs e)
        {
            LoadSettingsCompleted();
            base.Event_PreviewOnSaveCommand(sender, e);
        }

        private void UpdateBindings()
        {
            OnPropertyChanged("DpiDownButton");
            OnPropertyChanged("DpiUpButton");
            OnPropertyChanged("DpiCycleButton");
        }

        private void LoadInitialItems()
        {
            DpiCycleButton = m_initialCycle;
            DpiDownButton = m_initialDown;
            DpiUpButton = m_initialUp;
        }

        /// <summary>
        /// Takes the baseline after a settings load or save, then refreshes the bindings.
        /// </summary>
        private void LoadSettingsCompleted()
        {
            m_initialUp = DpiUpButton;
            m_initialDown = DpiDownButton;
            m_initialCycle = DpiCycleButton;

            UpdateBindings();
        }

        /// <summary>
        /// Fires when the mapping is reloaded. It only re-reads the bindings and leaves the
        /// snapshot as it was.
        /// </summary>
        private void Event_ReloadMappingData(object sender, EventArgs e)
        {
            OnPropertyChanged("DpiCycleButton");
            OnPropertyChanged("DpiUpButton");
            OnPropertyChanged("DpiDownButton");
        }

        #endregion       

        #region Data Members

        private readonly FeatureMapping m_featureMapping;
        private Rat6Interface.ButtonId m_initialCycle;
        private Rat6Interface.ButtonId m_initialUp;
        private Rat6Interface.ButtonId m_initialDown;        

        #endregion
    }    
}
