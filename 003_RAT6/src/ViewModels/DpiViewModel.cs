/*
 * Edits four DPI modes against the DpiValues list in the sensor settings; each mode has X and Y
 * values and a Linked flag. The editable objects live in the shared Rat6Interface.CurrentValues.
 * Loading copies the settings list into them index by index, and a save preview copies them back.
 * Any property change inside a mode is raised again as a change of ModeOne to ModeFour. Through
 * the base class, that also re-checks ResetCommand. A global reset writes fixed defaults and saves
 * them at once.
 */
#region Using Directives

using System;
using Zalvazo.Devices.Sensors;
using Zalvazo.RATPro;
using RAT6.Models;
using Zalvazo.Branding.Mainstream.Models.Device;
#endregion

namespace RAT6.ViewModels
{
    public class DpiViewModel : ProfileSettingViewModelBase
    {
        #region Data Members

        private readonly DpiValues m_settingReference;

        #endregion

        #region Constructor

        public DpiViewModel()
        {
            var sensorSettings = (SensorSettings)Rat6Interface.Instance.GetSensorSettings(RatProInterface.SupportedSensors.ADNS9530_0);
            m_settingReference = sensorSettings.SensorData.DpiValues;
            
            // Without these handlers, edits inside a mode object would not reach this view model's
            // OnPropertyChanged, and ResetCommand would not re-check IsDifferentFromProfile.
            ModeOne.PropertyChanged += (sender, args) => OnPropertyChanged("ModeOne");
            ModeTwo.PropertyChanged += (sender, args) => OnPropertyChanged("ModeTwo");
            ModeThree.PropertyChanged += (sender, args) => OnPropertyChanged("ModeThree");
            ModeFour.PropertyChanged += (sender, args) => OnPropertyChanged("ModeFour");            

            Rat6Interface.Instance.ResetSettings += Event_ResetProfile;
        }

        #endregion

        #region Event Handlers

        private void Event_ResetProfile(object sender, EventArgs e)
        {
            //Default values
            ModeOne.XValue = 800;
            // Defaults double from mode to mode until the last: 800, 1600, 3200, then 8200. Both
            // axes are equal in each mode and the mode is linked.
            ModeOne.YValue = 800;
            ModeOne.Linked = true;

            ModeTwo.XValue = 1600;
            ModeTwo.YValue = 1600;
            ModeTwo.Linked = true;

            ModeThree.XValue = 3200;
            ModeThree.YValue = 3200;
            ModeThree.Linked = true;

            ModeFour.XValue = 8200;
            ModeFour.YValue = 8200;
            ModeFour.Linked = true;
            
            // Saving straight away makes the settings match these defaults, so
            // IsDifferentFromProfile is false afterwards.
            Event_PreviewOnSaveCommand(this, null);
        }

        #endregion

        #region Public Properties

        public override bool IsDifferentFromProfile
        {
            get
            {
                if (m_settingReference == null)
                {
                    return false;
                }

                // The loop is bounded by the settings count and indexes CurrentValues the same
                // way, so CurrentValues must hold at least that many entries. A single mismatch in
                // Linked, X or Y in any mode makes the whole view differ.
                for (int i = 0; i < m_settingReference.Count; i++)
                {
                    if ((m_settingReference[i].Linked != Rat6Interface.CurrentValues[i].Linked) ||
                        (m_settingReference[i].XAxis != Rat6Interface.CurrentValues[i].XValue) ||
                        (m_settingReference[i].YAxis != Rat6Interface.CurrentValues[i].YValue))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public ObservableDpiValue ModeOne
        {
            get { return Rat6Interface.CurrentValues[0]; }
        }

        public ObservableDpiValue ModeTwo
        {
            get { return Rat6Interface.CurrentValues[1]; }
        }

        public ObservableDpiValue ModeThree
        {
            get { return Rat6Interface.CurrentValues[2]; }
        }

        public ObservableDpiValue ModeFour
        {
            get { return Rat6Interface.CurrentValues[3]; }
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
            // XValue maps to XAxis and YValue to YAxis. The copy finishes before the base refresh,
            // so ResetCommand then sees no difference.
            for (int i = 0; i < m_settingReference.Count; i++)
            {
                m_settingReference[i].Linked = Rat6Interface.CurrentValues[i].Linked;
                m_settingReference[i].XAxis = Rat6Interface.CurrentValues[i].XValue;
                m_settingReference[i].YAxis = Rat6Interface.CurrentValues[i].YValue;
            }

            base.Event_PreviewOnSaveCommand(sender, e);
        }

        private void LoadFromSettings()
        {
            // The reverse of the save copy. The four notifications then refresh the mode bindings
            // and ResetCommand.
            for (int i = 0; i < m_settingReference.Count; i++)
            {
                Rat6Interface.CurrentValues[i].Linked = m_settingReference[i].Linked;
                Rat6Interface.CurrentValues[i].XValue = m_settingReference[i].XAxis;
                Rat6Interface.CurrentValues[i].YValue = m_settingReference[i].YAxis;
            }

            OnPropertyChanged("ModeOne");
            OnPropertyChanged("ModeTwo");
            OnPropertyChanged("ModeThree");
            OnPropertyChanged("ModeFour");
        }

        #endregion        
    }
}
