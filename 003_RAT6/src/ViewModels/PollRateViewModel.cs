/*
 * Edits the primary sensor's poll rate as a ushort chosen from 125, 250, 500 or 1000, kept apart
 * from the shared PollRate setting until preview-on-save copies it in. Loading and Reset copy the
 * setting back into LocalValue. The profile-wide ResetSettings event sets the 1000 default and
 * writes it into the setting at once.
 */
using System;
using System.Collections.Generic;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.Devices.Sensors;
using RAT6.Models;

namespace RAT6.ViewModels
{
    public class PollRateViewModel : ProfileSettingViewModelBase
    {
        //--------------------------------------------------//
        #region Private Data [*]

        private readonly PollRate.Hz Default = PollRate.Hz.Hz_1000;
        private readonly PollRate m_settingReference;
        private PollRate.Hz s_localValue;

        #endregion //private data

        //--------------------------------------------------//
        #region CTOR [*]

        public PollRateViewModel()
        {
            var settings = Rat6Interface.Instance.GetSensorSettings(Zalvazo.RATPro.RatProInterface.SupportedSensors.Primary) as SensorSettings;

            // Reference into the shared settings; saved values reach the profile through it.
            m_settingReference = settings.SensorData.PollRate;

            Rat6Interface.Instance.ResetSettings+=Event_ResetSettings;
        }
        private void Event_ResetSettings(object sender,EventArgs e)
        {
            // Sets the default, then pushes it into the settings through the save handler.
            LocalValue = (ushort)Default; 
            Event_PreviewOnSaveCommand(this, null);
        }
        #endregion

        public static IEnumerable<UInt16> AvailableValues
        {
            get
            {
                // A new list is built on each read.
                return new List<UInt16>{125,250,500,1000};
            }
        }

        public override bool IsDifferentFromProfile
        {
            get
            {
                // No difference is reported while the reference is null.
                return m_settingReference != null && m_settingReference.Value != s_localValue;
            }
        }

        public UInt16 LocalValue
        {
            get { return (UInt16)s_localValue; }
            set
            {
                // The ushort is cast to PollRate.Hz, keeping its numeric value.
                Set("LocalValue", ref s_localValue, (PollRate.Hz)value);
            }
        }

        //------------------------------------------//
        #region Base Class Method Replacements

        protected override void Command_Reset()
        {
            LoadFromSettings();
        }

        #endregion //base

        //--------------------------------------------------//
        #region Event Handlers [*]

        protected override void Event_LoadSettingsCompleted(object sender, EventArgs e)
        {
            LoadFromSettings();
        }

        protected override void Event_PreviewOnSaveCommand(object sender, EventArgs e)
        {
            // The editor value is written to the shared setting before the base handler runs.
            m_settingReference.Value = (PollRate.Hz)LocalValue;
            base.Event_PreviewOnSaveCommand(sender, e);
        }

        #endregion

        //--------------------------------------------------//
        #region Private Methods [*]

        private void LoadFromSettings()
        {
            LocalValue = (UInt16)m_settingReference.Value;
        }

        #endregion
    }
}
