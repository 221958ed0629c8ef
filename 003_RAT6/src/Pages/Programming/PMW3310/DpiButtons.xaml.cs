/*
 * A WPF control that lets the user choose which button is assigned to each of the DPI cycle, DPI
 * up and DPI down features. It works on a shared FeatureMapping given through SettingReference.
 * Selection changes write assignments into that mapping, LoadFromSettings reads them back, and the
 * mapping's ReloadMappingData event triggers that reload. SettingReference must be set before the
 * handlers, LoadFromSettings or SetFeaturePackets run, because they use it without a null check.
 * SetFeaturePackets turns the mapping's serialized chunks into outgoing packets, each with a
 * three-byte header.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Zalvazo.Devices;

namespace RAT6.Pages.Programming.PMW3310
{
    public partial class DpiButtons : UserControl, Zalvazo.RATPro.IProfileSetting
    {
        private Zalvazo.Devices.FeatureMapping s_featureMapping;
        public Zalvazo.Devices.FeatureMapping SettingReference
        {
            get
            {
                return s_featureMapping;
            }
            set
            {
                // Detach from the old mapping first, so a replaced mapping no longer calls into
                // this control.
                if (s_featureMapping != null)
                {
                    s_featureMapping.ReloadMappingData -= Event_ReloadMappingData;
                }

                s_featureMapping = value;

                if (s_featureMapping != null)
                {
                    s_featureMapping.ReloadMappingData += Event_ReloadMappingData;
                }
            }
        }

        /// <summary>
        /// Each button id lives only in its selection widget, so the widget's current selection is
        /// the value that is read and written here.
        /// </summary>
        public Rat6Interface.ButtonId DpiCycleButtonId
        {
            get
            {
                return w_dpiCycleSelection.ButtonId;
            }
            set
            {
                w_dpiCycleSelection.ButtonId = value;
            }
        }
        public Rat6Interface.ButtonId DpiUpButtonId
        {
            get
            {
                return w_dpiUpSelection.ButtonId;
            }
            set
            {
                w_dpiUpSelection.ButtonId = value;
            }
        }
        public Rat6Interface.ButtonId DpiDownButtonId
        {
            get
            {
                return w_dpiDownSelection.ButtonId;
            }
            set
            {
                w_dpiDownSelection.ButtonId = value;
            }
        }
        /// <summary>
        /// Reset applies these defaults, so the owner must set them; otherwise each one keeps the
        /// enum's zero value.
        /// </summary>
        public Rat6Interface.ButtonId DpiCycleDefault { get; set; }
        public Rat6Interface.ButtonId DpiUpDefault { get; set; }
        public Rat6Interface.ButtonId DpiDownDefault { get; set; }
        // Constructor
        public DpiButtons()
        {
            InitializeComponent();
        }

        public void ApplyLocalizationStrings()
        {
            w_reset.Content = Pr0fileEditorForms.Localize.ResetToDefaults.ToUpper();
            w_dpiCycleTitle.Content = Pr0fileEditorForms.Localize.DpiCycle.ToUpper() ;
            w_description.Text = Pr0fileEditorForms.Localize.DpiButtons_FeatureMap_Description;
            w_dpiCycleSelection.ApplyLocalizationStrings();
            w_dpiUpSelection.ApplyLocalizationStrings();
            w_dpiDownSelection.ApplyLocalizationStrings();
        }

        public void Reset()
        {
            // Assigning through the properties updates the selection widgets themselves, not just
            // stored values.
            DpiCycleButtonId = DpiCycleDefault;
            DpiUpButtonId = DpiUpDefault;
            DpiDownButtonId = DpiDownDefault;
        }

        public System.Xml.XmlNode Serialize(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode parent)
        {
            return null;
        }

        public bool Deserialize(System.Xml.XmlNode parent)
        {
            return true;
        }

        /// <summary>
        /// Builds one packet per serialized chunk, in order. For example, a 4-byte chunk becomes 7
        /// bytes: 0x01, 0x06, 0x01, then the chunk's bytes at indices 3 to 6.
        /// </summary>
        public List<byte[]> SetFeaturePackets()
        {

            var outPackets = new List<byte[]>();

            foreach( byte[] _packet in SettingReference.Serialize())
            {
                var packetToSend = new byte[_packet.Length + 3];

                // Report ID
                packetToSend[0] = 0x01;

                // Command Code
                packetToSend[1] = 0x06;

                // This is the third fixed header byte, so payload copying starts at index 3.
                packetToSend[2] = 0x01;

                for (int i = 0; i < _packet.Length; i++)
                {
                    packetToSend[3 + i] = _packet[i];
                }

                outPackets.Add(packetToSend);
            }

            return outPackets;

        }

        public void LoadFromSettings()
        {
            // One byte variable is reused for all three lookups, and each result is cast to a
            // ButtonId right after it is read.
            byte buttonid;
            SettingReference.GetFeatureAssignment(FeatureMapping.Id.DpiCycle, out buttonid);
            DpiCycleButtonId = (Rat6Interface.ButtonId)buttonid;

            SettingReference.GetFeatureAssignment(FeatureMapping.Id.DpiUp, out buttonid);
            DpiUpButtonId = (Rat6Interface.ButtonId)buttonid;


            SettingReference.GetFeatureAssignment(FeatureMapping.Id.DpiDown, out buttonid);
            DpiDownButtonId = (Rat6Interface.ButtonId)buttonid;
        }
        public void SaveToSettings()
        {
          
        }

        // Event handlers

        private void Event_DpiCycle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Refresh the preview image first, then store the chosen id as a byte in the mapping
            // under the DpiCycle feature.
            w_dpiCycleSelection.SetImage(w_dpiCycleImage);

            SettingReference.SetFeatureAssignment((byte)DpiCycleButtonId, FeatureMapping.Id.DpiCycle);
        }

        private void Event_DpiUp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            w_dpiUpSelection.SetImage(w_dpiUpImage);

            SettingReference.SetFeatureAssignment((byte)DpiUpButtonId, FeatureMapping.Id.DpiUp);
        }

        private void Event_DpiDown_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            w_dpiDownSelection.SetImage(w_dpiDownImage);

            SettingReference.SetFeatureAssignment((byte)DpiDownButtonId, FeatureMapping.Id.DpiDown);
        }

        /// <summary>
        /// Re-reads all three assignments whenever the mapping reports reloaded data, keeping the
        /// widgets in step with it.
        /// </summary>
        private void Event_ReloadMappingData(object sender, EventArgs e)
        {
            LoadFromSettings();
        }
        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }
    }
}
