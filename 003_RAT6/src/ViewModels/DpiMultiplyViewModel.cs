/*
 * Edits the byte DPI multiplier held in the DpiMultiply object of the sensor settings, and shows
 * the four DPI modes from Rat6Interface.CurrentValues beside it. The value is copied from the
 * settings on load and on Reset. It is written back when a save is previewed. A global reset sets
 * it to 1 and saves at once, so the profile matches the screen.
 */
#region Using Directives

using System;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Devices.Sensors;
using Zalvazo.RATPro;
using RAT6.Models;

#endregion

namespace RAT6.ViewModels
{
    public class DpiMultiplyViewModel : ProfileSettingViewModelBase
    {
        #region Data Members

        /// <summary>
        /// Taken once in the constructor. Every load, save and comparison uses this object.
        /// </summary>
        private readonly DpiMultiply m_settingsReference;
        byte s_value;

        #endregion

        #region Constructor

        public DpiMultiplyViewModel()
        {
            var sensorSettings = (SensorSettings)Rat6Interface.Instance.GetSensorSettings(RatProInterface.SupportedSensors.ADNS9530_0);
            m_settingsReference = sensorSettings.DpiMultiply;
            Rat6Interface.Instance.ResetSettings += Event_ResetProfile;
        }
        
        #endregion

        #region Event Handlers

        private void Event_ResetProfile(object sender, EventArgs e)
        {
            // Calling the save handler directly stores 1 in the settings and refreshes
            // ResetCommand, which then finds no difference.
            Value = 1;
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

                return (m_settingsReference.Value != Value);
            }
        }

        public ObservableDpiValue ModeOneValues
        {
            // These are the shared objects that DpiViewModel also edits, so changes made there
            // show here without copying.
            get { return Rat6Interface.CurrentValues[0]; }
        }

        public ObservableDpiValue ModeTwoValues
        {
            get { return Rat6Interface.CurrentValues[1]; }
        }

        public ObservableDpiValue ModeThreeValues
        {
            get { return Rat6Interface.CurrentValues[2]; }
        }

        public ObservableDpiValue ModeFourValues
        {
            get { return Rat6Interface.CurrentValues[3]; }
        }

        public byte Value
        {
            get { return s_value; }
            set { Set("Value", ref s_value, value); }
        }        

        #endregion

        #region Private Methods

        protected override void Command_Reset()
        {
            LoadFromSettings();
        }

        protected override void Event_LoadSettingsCompleted(object sender, EventArgs e)
        {
            Value = m_settingsReference.Value;
        }

        protected override void Event_PreviewOnSaveCommand(object sender, EventArgs e)
        {
            // The value is copied before the base handler runs, so the ResetCommand refresh there
            // sees the saved value.
            m_settingsReference.Value = Value;
            base.Event_PreviewOnSaveCommand(sender, e);
        }

        private void LoadFromSettings()
        {
            Value = m_settingsReference.Value;
        }

        #endregion
    }    
}
