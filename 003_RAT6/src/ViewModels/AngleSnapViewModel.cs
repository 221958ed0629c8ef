/*
 * Binds an on/off switch to the AngleSnap object inside the sensor settings that the Rat6Interface
 * singleton returns. The switch is copied from that object when settings finish loading and when
 * Reset runs. It is copied back into the object when a save is previewed. A global reset turns it
 * off and saves at once, so the switch and the profile match afterwards.
 */
#region Using Directives

using System;
using Zalvazo.Devices.Sensors;
using Zalvazo.RATPro;
using RAT6.Models;

#endregion

namespace RAT6.ViewModels
{
    public class AngleSnapViewModel : ProfileSettingViewModelBase
    {
        #region Data Members

        /// <summary>
        /// Read once in the constructor, so every later load and save goes through this same
        /// object.
        /// </summary>
        private readonly AngleSnap m_settingsReference;
        Boolean s_isOn;

        #endregion

        #region Constructor

        public AngleSnapViewModel()
        {
            var sensorSettings = (SensorSettings)Rat6Interface.Instance.GetSensorSettings(RatProInterface.SupportedSensors.ADNS9530_0);
            m_settingsReference = sensorSettings.SensorData.AngleSnap;
            Rat6Interface.Instance.ResetSettings += Event_ResetProfile;
        }
        
        #endregion

        #region Event Handlers

        private void Event_ResetProfile(object sender, EventArgs e)
        {
            // Calling the save handler directly writes false into the settings and refreshes
            // ResetCommand, so IsDifferentFromProfile reads false right after the reset.
            IsOn = false;
            Event_PreviewOnSaveCommand(this, null);
        }

        #endregion

        #region Public Properties

        public override bool IsDifferentFromProfile
        {
            get
            {
                // With no settings object there is nothing to compare, so ResetCommand stays
                // disabled.
                if (m_settingsReference == null)
                {
                    return false;
                }

                return (m_settingsReference.Value != IsOn);
            }
        }

        public Boolean IsOn
        {
            get { return s_isOn; }
            set { Set("IsOn", ref s_isOn, value); }
        }

        #endregion

        #region Private Methods

        protected override void Command_Reset()
        {
            LoadFromSettings();
        }

        protected override void Event_LoadSettingsCompleted(object sender, EventArgs e)
        {
            LoadFromSettings();
        }

        protected override void Event_PreviewOnSaveCommand(object sender, EventArgs e)
        {
            m_settingsReference.Value = IsOn;
            base.Event_PreviewOnSaveCommand(sender, e);
        }

        private void LoadFromSettings()
        {
            IsOn = m_settingsReference.Value;
        }

        #endregion
    }    
}
