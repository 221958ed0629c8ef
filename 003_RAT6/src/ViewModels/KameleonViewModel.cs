/*
 * Edits three LED colour zones plus LED brightness, effect type and speed for the primary sensor,
 * working on local copies held in ColourViewModels and fields. Loading copies from the shared
 * settings objects into these editors, preview-on-save copies them back, and Reset writes fixed
 * defaults into the shared settings and then reloads. Every edit re-evaluates the base
 * ResetCommand, and every property notification re-evaluates ApplyCommand. Apply asks the device
 * interface to save the profile and shows the explorer view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Branding.Mainstream.ViewModels;
using Zalvazo.Devices.Settings;
using Zalvazo.RATPro;
using RAT6.Models;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT6.ViewModels
{
    public class KameleonViewModel : ProfileSettingViewModelBase
    {
        private readonly List<ColourViewModel> m_colours;
        /// <summary>
        /// These point into the shared sensor settings; edits reach them only through
        /// Event_PreviewOnSaveCommand or Command_Reset.
        /// </summary>
        private readonly ColourZones m_settingsReferenceZones;
        private readonly LedEffect m_settingsReferenceEffect;
        private LedEffect.EffectType m_effect;
        private ushort m_speed;
        private byte m_brightness;
        
        //--------------------------------------------------//
        #region CTOR [*]

        public KameleonViewModel()
        {
            // The assert checks the cast only in debug builds.
            var settings = Rat6Interface.Instance.GetSensorSettings(RatProInterface.SupportedSensors.Primary) as SensorSettings;
            Debug.Assert(settings != null);

            m_settingsReferenceZones = settings.ColourZones;
            m_settingsReferenceEffect = settings.LedEffect;
            
            m_colours = new List<ColourViewModel>();

            // Exactly three zones are created; ZoneOne to ZoneThree index this list, and load and
            // save require the settings to hold the same count.
            m_colours.Add(new ColourViewModel());
            m_colours.Add(new ColourViewModel());
            m_colours.Add(new ColourViewModel());

            foreach (var colour in m_colours)
            {
                // Any colour change re-evaluates the base Reset command.
                colour.PropertyChanged += (sender, args) => ResetCommand.RaiseCanExecuteChanged();
            }

            // Inner changes are re-raised as a change of the zone property itself, so bindings on
            // the zone refresh and the OnPropertyChanged override re-evaluates ApplyCommand.
            ZoneOne.PropertyChanged += (sender, args) => OnPropertyChanged("ZoneOne");
            ZoneTwo.PropertyChanged += (sender, args) => OnPropertyChanged("ZoneTwo");
            ZoneThree.PropertyChanged += (sender, args) => OnPropertyChanged("ZoneThree");
                

            // ApplyCommand is created last, and OnPropertyChanged calls it, so no property
            // notification may run before this line.
            ApplyCommand = new DelegateCommand(a => Command_Apply(), p => DeviceAvailable);
        }
        
        #endregion
        //--------------------------------------------------//
        #region Properties [*]

        public override bool IsDifferentFromProfile
        {
            // Always reports a difference from the profile.
            get { return true; }
        }

        public DelegateCommand ApplyCommand { get; private set; }
        public ColourViewModel ZoneOne { get { return m_colours[0]; } }
        public ColourViewModel ZoneTwo { get { return m_colours[1]; } }
        public ColourViewModel ZoneThree { get { return m_colours[2]; } }
        
        public ushort Speed
        {
            get { return m_speed; }
            set
            {
                // Speeds below 1000 are raised to 1000: 500 becomes 1000, while 4000 is kept.
                value = (value < 1000) ? (ushort)1000 : value;
                Set("Speed", ref m_speed, value);
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        public LedEffect.EffectType EffectType
        {
            get { return m_effect; }
            set
            {
                Set("EffectType", ref m_effect, value);
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        public byte Brightness
        {
            get { return m_brightness; }
            set
            {
                Set("Brightness", ref m_brightness, value);
                // BrightnessAsPercentage is derived from Brightness, so its change is announced
                // here by hand.
                OnPropertyChanged("BrightnessAsPercentage");
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        public double BrightnessAsPercentage
        {
            // Exposes brightness as a 0–1 fraction: 255 gives 1.0, 128 gives about 0.502.
            get { return Brightness/255.0; }
            // The cast truncates: 0.5 × 255 = 127.5 stores 127, which reads back as about 0.498.
            set { Brightness = (byte)(value*255); }
        }

        #endregion
        //--------------------------------------------------//
        #region Event Handlers [*]

        protected override void Event_LoadSettingsCompleted(object sender, EventArgs e)
        {
            // A zone count other than three skips the whole load, including brightness, effect and
            // speed.
            if (m_settingsReferenceZones.Count != m_colours.Count)
            {
                return;
            }

            for (int idx = 0; idx < m_colours.Count; idx++)
            {
                m_colours[idx].R = (byte)m_settingsReferenceZones[idx].R;
                m_colours[idx].G = (byte)m_settingsReferenceZones[idx].G;
                m_colours[idx].B = (byte)m_settingsReferenceZones[idx].B;
            }

            // Going through the properties raises notifications and applies the Speed minimum.
            Brightness = (byte)m_settingsReferenceEffect.Brightness;
            EffectType = m_settingsReferenceEffect.CurrentEffectType;
            Speed = m_settingsReferenceEffect.Speed;
        }

        protected override void Event_PreviewOnSaveCommand(object sender, EventArgs e)
        {
            // As in loading, a count mismatch leaves all shared settings unchanged.
            if (m_settingsReferenceZones.Count != m_colours.Count)
            {
                return;
            }

            for (int idx = 0; idx < m_colours.Count; idx++)
            {
                m_settingsReferenceZones[idx].R = m_colours[idx].R;
                m_settingsReferenceZones[idx].G = m_colours[idx].G;
                m_settingsReferenceZones[idx].B = m_colours[idx].B;
            }

            m_settingsReferenceEffect.Brightness = Brightness;
            m_settingsReferenceEffect.CurrentEffectType = EffectType;
            m_settingsReferenceEffect.Speed = Speed;
        }

        #endregion
        //--------------------------------------------------//
        #region Base Class Overrides 

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Every notification, including forwarded zone changes, re-evaluates whether Apply is
            // available.
            ApplyCommand.RaiseCanExecuteChanged();
        }

        protected override void Command_Reset()
        {
            // Defaults go straight into the shared settings: every zone red (255, 0, 0),
            // brightness 255, no effect, speed 4000.
            foreach (var colour in m_settingsReferenceZones)
            {
                colour.R = 255;
                colour.G = 0;
                colour.B = 0;
            }
            m_settingsReferenceEffect.Brightness = 255;
            m_settingsReferenceEffect.CurrentEffectType = LedEffect.EffectType.None;
            m_settingsReferenceEffect.Speed = 4000;
            // Reloads so the editors show the new defaults; null event args are passed.
            Event_LoadSettingsCompleted(this, null);
        }

        #endregion
        //--------------------------------------------------//
        #region Private Methods [*]

        private void Command_Apply()
        {
            // Profile saving is delegated to the device interface before the explorer view is
            // shown.
            Rat6Interface.Instance.InvokeSaveProfile();

            Zalvazo.Branding.Mainstream.Mainstream.Instance.IsExplorerVisible = true;
        }
 
        #endregion
        //--------------------------------------------------//
    }
}
