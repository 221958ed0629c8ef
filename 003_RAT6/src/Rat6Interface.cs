/*
 * Adapts the base profile-device interface to one specific mouse. It sets up a fixed table of
 * button control assignments and accepts only a device with one vendor id, product id and
 * interface number. It also builds the byte packets that return the whole mouse, or one profile
 * slot, to its defaults. Each packet is a byte array with a profile command byte at index 0 and
 * data serialized in place from offset 1. The packets are collected in lists and sent through an
 * uploader or the device's async write, and any change to a slot is wrapped between a lock-profile
 * packet and an unlock packet. Initialize registers four profile-event handlers and Uninitialize
 * removes the same four, while a single instance and a shared DPI array are created lazily on
 * first read.
 */
using Microsoft.Win32;
using RAT6.Models;
using Zalvazo.CustomArgs;
using Zalvazo.Devices;
using Zalvazo.Devices.Settings;
using Zalvazo.RATPro;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows;

namespace RAT6
{
    /// <summary>
    /// Per-device interface that passes 4 profile slots, 11 programmable sections and both GUIDs to
    /// the base constructor; the factory reset loop later walks ProfileSlotCount from the base
    /// class, and the slot-specific colour switches handle slots 0 to 3.
    /// </summary>
    public class Rat6Interface : RatProInterface, IDisposable
    {
        //device properties
        public static readonly Guid RAT6_ALIAS = new Guid("7C1B1FD1-0C66-49D6-9E62-253B5F84EDCD");
        /// <summary>
        /// Equals the eleven real buttons ButtonId numbers from 0 to 10, which is also the number
        /// of entries the constructor puts into ControlAssignments.
        /// </summary>
        public const int PROGRAMMABLE_SECTION_COUNT = 11;
        /// <summary>
        /// The colour and effect switches below have cases for slots 0 to 3 only, which matches
        /// this count.
        /// </summary>
        public const int NUMBER_OF_PROFILE_SLOTS = 4;
        private static readonly Guid RAT6_BALIAS = new Guid("D2A9B44D-29F6-4D1E-9FFB-BF1220160BAB");
        /// <summary>
        /// IsDeviceValid compares a device's Interface against this value, so a device with
        /// matching ids but another interface number is rejected.
        /// </summary>
        private const byte DEVICE_INTERFACE_NUMBER = 1;
        private const string DEVICE_NAME = "RAT6";
        private const string XML_ROOT_TAG = "RAT6";
        /// <summary>
        /// Backing field for Instance; it stays null until the getter first runs and is never
        /// cleared in this class.
        /// </summary>
        private static Rat6Interface instance = null;
        /// <summary>
        /// Backing array for CurrentValues; it is filled on the first read and the same array
        /// object is returned afterwards, so a change made through one caller is seen by every
        /// other caller.
        /// </summary>
        private static Zalvazo.Branding.Mainstream.Models.Device.ObservableDpiValue[] dpiInstance = null;
        /// <summary>
        /// The one settings object that both GetSensorSettings overloads return for any sensor, and
        /// that Event_Rat6NewProFileData writes default feature assignments into.
        /// </summary>
        private SensorSettings m_sensorSettings;

        /// <summary>
        /// The byte values double as control indices: they are the keys of ControlAssignments and
        /// the button numbers passed to FeatureMapping. Undefined (11) sits just past the last real
        /// button, and UnSelected (255) lies outside the programmable range and is used as the
        /// starting value for a FeatureMapping.
        /// </summary>
        public enum ButtonId : byte
        {
            RightMouseButton = 0,
            ScrollWheelClick = 1,
            Back = 2,
            Forwards = 3,
            PrecisionAimButton = 4,
            DpiUpButton = 5,
            DpiDownButton = 6,
            ThumbBarrelClockwise = 7,
            ThumbBarrelAntiClockwise = 8,
            ScrollWheelForwards = 9,
            ScrollWheelBack = 10,
            Undefined = 11,
            UnSelected = 255,
        }

        /// <summary>
        /// Raised by InvokeSaveProfile just before SaveSettings runs; handlers receive null event
        /// args.
        /// </summary>
        public event EventHandler PreviewOnSaveCommand;

        /// <summary>
        /// Raised at the end of Event_Rat6NewProFileData, after the default feature assignments and
        /// the base handler have run; handlers receive null event args.
        /// </summary>
        public event EventHandler LoadSettingsCompleted;

        /// <summary>
        /// Raised only through InvokeResetSettings, with null event args.
        /// </summary>
        public event EventHandler ResetSettings;

        /// <summary>
        /// Registers Fusion as the one supported sensor and turns on device locking, then fills the
        /// control-assignment table.
        /// </summary>
        public Rat6Interface() : base(NUMBER_OF_PROFILE_SLOTS, PROGRAMMABLE_SECTION_COUNT, RAT6_ALIAS, RAT6_BALIAS)
        {
            m_sensorSettings = new SensorSettings();

            Sensor = SupportedSensors.Fusion;
            AddSupportedSensor(Sensor);
            IsDeviceLockingEnabled = true;

            // Maps each ButtonId to the control code and role that are passed on to
            // ControlAssignment. The two scroll directions share code 65592: ScrollWheelBack is
            // marked as a system event with a negative axis direction, while ScrollWheelForwards
            // uses the two-argument constructor.
            ControlAssignments = new Dictionary<int, ControlAssignment>()
                {
                    {(int)ButtonId.RightMouseButton,    new ControlAssignment(589826,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.ScrollWheelClick,    new ControlAssignment(589827,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.Back,                new ControlAssignment(589828,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.Forwards,            new ControlAssignment(589829,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.PrecisionAimButton,  new ControlAssignment(589830,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.DpiUpButton,         new ControlAssignment(589831,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.DpiDownButton,       new ControlAssignment(589832,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.ScrollWheelForwards, new ControlAssignment(65592,    1)},
                    {(int)ButtonId.ScrollWheelBack,     new ControlAssignment(65592,    1, BraveRia.Schema.SD.PersistRole.EnumRoleType.SystemEvent, BraveRia.Schema.SD.Directional.AxisDirection.Negative)},
                    {(int)ButtonId.ThumbBarrelClockwise,new ControlAssignment(589833,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)},
                    {(int)ButtonId.ThumbBarrelAntiClockwise,new ControlAssignment(589834,   1, BraveRia.Schema.SD.PersistRole.EnumRoleType.NotSet)}

                };
        }

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed between
        /// the check and the call cannot cause a NullReferenceException.
        /// </summary>
        public void InvokeResetSettings()
        {
            EventHandler handler = this.ResetSettings;
            if (handler != null)
            {
                handler(this,  null);
            }
        }


        /// <summary>
        /// Creates one instance on the first read and returns it on every later read. The
        /// constructor is public, so objects built directly are separate from this one.
        /// </summary>
        public static Rat6Interface Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Rat6Interface();
                }

                return instance;
            }
        }

        /// <summary>
        /// Four default DPI steps of 800, 1600, 3200 and 8200, each equal on both axes, which are
        /// the same values the reset and clear packets write to the device.
        /// </summary>
        public static Zalvazo.Branding.Mainstream.Models.Device.ObservableDpiValue[] CurrentValues
        {
            get
            {
                if (dpiInstance == null)
                {
                    dpiInstance = new Zalvazo.Branding.Mainstream.Models.Device.ObservableDpiValue[4];
                    dpiInstance[0] = new Zalvazo.Branding.Mainstream.Models.Device.ObservableDpiValue(800, 800, true);
                    dpiInstance[1] = new Zalvazo.Branding.Mainstream.Models.Device.ObservableDpiValue(1600, 1600, true);
                    dpiInstance[2] = new Zalvazo.Branding.Mainstream.Models.Device.ObservableDpiValue(3200, 3200, true);
                    dpiInstance[3] = new Zalvazo.Branding.Mainstream.Models.Device.ObservableDpiValue(8200, 8200, true);
                }

                return dpiInstance;
            }
        }

        /// <summary>
        /// Returns the fixed root tag string for this device's XML settings.
        /// </summary>
        public override string XmlRootTag
        {
            get
            {
                return XML_ROOT_TAG;
            }
        }

        /// <summary>
        /// Ignores the requested sensor and returns the single shared settings object, because
        /// Fusion is the only sensor the constructor registers.
        /// </summary>
        public override ISensorSettings GetSensorSettings(SupportedSensors sensor)
        {
            return GetSensorSettings();
        }

        public ISensorSettings GetSensorSettings()
        {

            return m_sensorSettings;
        }

        /// <summary>
        /// Accepts a device only when the vendor id, product id and interface number all match; any
        /// single mismatch returns false.
        /// </summary>
        public override bool IsDeviceValid(Device value)
        {
            if (value.Vid != 1848 || value.Pid != 5938 ||
                value.Interface != DEVICE_INTERFACE_NUMBER)
            {
                return false;
            }

            // Device is valid
            return true;
        }

        /// <summary>
        /// Resets the global sensor settings first, then builds one batch of packets. The batch
        /// holds the sensor restore packet, then for each profile slot a lock, a clear, that slot's
        /// default settings and an unlock, then a save packet and two trailing packets. It hands
        /// the whole batch to the uploader with a caption and a centre-on-owner window placement.
        /// </summary>
        public override void ResetToFactoryDefaults()
        {
            List<byte[]> resetPackets = new List<byte[]>();

            UploadToDevice uploader = new UploadToDevice(this, ProfileDevice);

            // This is called on ProfileDevice before any packet is queued, rather than being added
            // to resetPackets.
            GetSensorSettings(Sensor).ResetGlobalSettings(ProfileDevice);

            //Restore fusion sensor config back to default (just in case it was left above 17)
            byte[] fusionPacket = new byte[] { 0x1c, 0x90, 0xff, 0xff, 0x90, 0xff, 0xff, 0x90, 0xff, 0xff };
            resetPackets.Add(fusionPacket);

            // The slot number is passed to both the lock packet and BuildSettingResetPackets, so
            // colours and the LED effect follow the slot. For example, slot 0 gets breathing red
            // and slot 2 gets static blue.
            for(byte i = 0; i < ProfileSlotCount; ++i)
            {
                // The slot's packets are built before the lock is queued but added after the
                // clear, so the queued order is lock, clear, settings, unlock.
                List<byte[]> settingPackets = BuildSettingResetPackets(Sensor, i);

                resetPackets.Add(ProfileDevice.PacketLockProfile(i, true));
                resetPackets.Add(ProfileDevice.PacketClearProfile());

                resetPackets.AddRange(settingPackets);


                resetPackets.Add(ProfileDevice.PacketUnlockProfile());
            }

            // The save packet is queued only after every slot has been unlocked.
            resetPackets.Add(SaveDeviceValuesPacket());


            // Initiate RGB lightning
            resetPackets.Add(new byte[] { 0x04, 0x02 });
            resetPackets.Add(new byte[] { 0x0d, 0x00 });
          


            // The array keeps the order in which the packets were added above.
            uploader.Upload("Reseting the mouse", resetPackets.ToArray(),
                System.Windows.WindowStartupLocation.CenterOwner);
        }

        /// <summary>
        /// This just gets the clear packets for the given profile slot (doesn't lock them down and then clear them)
        /// </summary>
        /// <param name="sensor"></param>
        /// <returns></returns>
        public override List<byte[]> GetClearProfilePackets(SupportedSensors sensor, byte profileSlot)
        {

            // Unlike the private BuildSettingResetPackets, this list starts with its own lock,
            // clear and profile-GUID packets and ends with an unlock. The settings between them
            // are the same ones the private overload produces for the same slot.
            List<byte[]> clearPackets = new List<byte[]>();

            clearPackets.Add(ProfileDevice.PacketLockProfile(profileSlot, true));
            clearPackets.Add(ProfileDevice.PacketClearProfile());
            clearPackets.Add(ProfileDevice.PacketSetProfileGuid(new Guid()));
            //----------------- Button Assignment 

             FeatureMapping assignBareProf = new FeatureMapping(ButtonId.UnSelected);

            // The mapping starts from UnSelected, and only DPI down, DPI up and precision aim
            // receive bare feature assignments here.
            assignBareProf.SetFeatureAssignment((byte)ButtonId.DpiDownButton, FeatureMapping.Id.DpiDown);
            assignBareProf.SetFeatureAssignment((byte)ButtonId.DpiUpButton, FeatureMapping.Id.DpiUp);
            assignBareProf.SetFeatureAssignment((byte)ButtonId.PrecisionAimButton, FeatureMapping.Id.SensorAdjust);

            // ------ Save Packets ------

            byte[] packet;

            // Each serialized chunk gets a three-byte header made of the command, a section byte
            // and assignment type 1. A chunk of n bytes becomes a packet of n + 3 bytes; for
            // example, a 6-byte chunk becomes 9 bytes with its data at offsets 3 to 8.
            foreach (byte[] onPacket in assignBareProf.Serialize())
            {
                packet = new byte[onPacket.Length + 3];

                // Section (6) & Assignment Type (bare) (1)
                packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseButton;
                // Every chunk is sent with the same section byte, the value of DpiDownButton.
                packet[1] = (byte)ButtonId.DpiDownButton;
                packet[2] = 1;

                for (int i = 0; i < onPacket.Length; i++)
                {
                    packet[i + 3] = onPacket[i];
                }

                clearPackets.Add(packet);
            }

           // ---------------------------------
           // ----------------- Settings ------
            // ---------------------------------

            // Angle Snap
            packet = new byte[2];
            // The second argument to Serialize is the offset just after the command byte; a
            // two-byte buffer leaves one byte for the false angle-snap setting.
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.MouseAngleSnap;
            Zalvazo.Devices.Sensors.AngleSnap.Serialize(ref packet, 1, false);
            clearPackets.Add(packet);
            

            // DPI Multiplier
            packet = new byte[2];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.Mouse_DpiMulti;
            // Writes a multiplier of 1 into the single byte after the command.
            Zalvazo.Devices.Sensors.DpiMultiply.Serialize(ref packet, 1, 1);

            clearPackets.Add(packet);
            

            // The four values are added in ascending order.
            Zalvazo.Devices.Sensors.DpiValues defaultValues = new Zalvazo.Devices.Sensors.DpiValues(50);
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(800, 800, true));
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(1600, 1600, true));
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(3200, 3200, true));
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(8200, 8200, true));
            
            // The buffer is sized from Size after all four values are added, plus one byte for the
            // command.
            packet = new byte[defaultValues.Size + 1];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.Mouse_MultiDPI;
            defaultValues.Serialize(ref packet, 1);

            clearPackets.Add(packet);
            
            // Polling Freq
            packet = new byte[3];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.MousePollingFrequency;
            // A three-byte buffer leaves two bytes after the command for the 1000 Hz rate.
            Zalvazo.Devices.Sensors.PollRate.Serialize(ref packet, 1, Zalvazo.Devices.Sensors.PollRate.Hz.Hz_1000);

            clearPackets.Add(packet);

            // Sensor Legacy mode with 400 sensitivity
            packet = new byte[6];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseSensitivity;
            Zalvazo.Devices.Sensors.DpiValue sensitivity = new Zalvazo.Devices.Sensors.DpiValue(400, 400, true);
            // A six-byte buffer leaves five bytes after the command for the 400 by 400 value.
            sensitivity.Serialize(ref packet, 1, 50);

            clearPackets.Add(packet);

            // ---------------------------------
            // ------------ LED COLORS----------
            // ---------------------------------

            ColourZones zones = new ColourZones();

            // Slots 0 and 1 get red, slot 2 blue and slot 3 magenta, each on all three zones. Any
            // other slot matches no case and leaves the zone list empty.
            switch (profileSlot) 
            {
                case 0:
                case 1:
                    zones.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones.Add(new Colour { R = 255, G = 000, B = 000 });
                    break;
                case 2:
                    zones.Add(new Colour { R = 000, G = 000, B = 255 });
                    zones.Add(new Colour { R = 000, G = 000, B = 255 });
                    zones.Add(new Colour { R = 000, G = 000, B = 255 });
                    break;
                case 3:
                    zones.Add(new Colour { R = 255, G = 000, B = 255 });
                    zones.Add(new Colour { R = 255, G = 000, B = 255 });
                    zones.Add(new Colour { R = 255, G = 000, B = 255 });
                    break;
            }

            

            // The buffer is sized after the zones are added, so Size reflects however many colours
            // the switch added.
            packet = new byte[zones.Size + 1];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseDimisoZones;
            zones.Serialize(ref packet, 1);

            clearPackets.Add(packet);

            var effect = new LedEffect();
            // Only slot 0 breathes and every other slot gets no effect. All slots then get full
            // brightness of 255 and a speed of 4000.
            if (profileSlot == 0)
            {
                effect.CurrentEffectType = LedEffect.EffectType.Breathing;
            }
            else
            {
                effect.CurrentEffectType = LedEffect.EffectType.None;
            }

            effect.Brightness = 255;
            effect.Speed = 4000;
            
            // A five-byte buffer leaves four bytes after the command for the serialized effect.
            packet = new byte[5];

            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseLedEffect;
            effect.Serialize(ref packet, 1);

            clearPackets.Add(packet);

            // ------------ CLEAN UP ----------
            clearPackets.Add(ProfileDevice.PacketUnlockProfile());

            // The unlock added just above closes the lock opened at the start of the list.
            return clearPackets;
        }
        
        
        /// <summary>
        /// Raises PreviewOnSaveCommand first, then saves the settings to the path of the current
        /// profile document. The save still happens when there are no subscribers.
        /// </summary>
        public void InvokeSaveProfile()
        {

            if (PreviewOnSaveCommand != null)
            {
                PreviewOnSaveCommand(this, null);
            }

            // Save the settings in profiles directory
            SaveSettings(ProfileDoc.Instance.Profile.Doc.Title.Path);
        }

        /// <summary>
        /// Subscribes four handlers to shared profile events; Uninitialize removes exactly these
        /// four methods.
        /// </summary>
        public override void Initialize()
        {
            Zalvazo.ProfileEvents.EventsInstance.Events.ProfileRenamed.Register(Event_ProfileRenamed);
            Zalvazo.ProfileEvents.EventsInstance.Events.Command_DeleteProfile.Register(Event_DeleteProfile);
            Zalvazo.ProfileEvents.EventsInstance.Events.NewProfileData.Register(Event_Rat6NewProFileData);
            Zalvazo.ProfileEvents.EventsInstance.Events.Command_SaveProfile.Register(Event_SaveProfile);
        }

        public override void Uninitialize()
        {
            Zalvazo.ProfileEvents.EventsInstance.Events.ProfileRenamed.Unregister(Event_ProfileRenamed);
            Zalvazo.ProfileEvents.EventsInstance.Events.Command_DeleteProfile.Unregister(Event_DeleteProfile);
            Zalvazo.ProfileEvents.EventsInstance.Events.NewProfileData.Unregister(Event_Rat6NewProFileData);
            Zalvazo.ProfileEvents.EventsInstance.Events.Command_SaveProfile.Unregister(Event_SaveProfile);
        }
        
        /// <summary>
        /// Reports Fusion without querying the device.
        /// </summary>
        protected override SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            return SupportedSensors.Fusion;
        }

        /// <summary>
        /// The base-class override takes no slot, so it uses slot 1, which traces to three red
        /// zones and no LED effect.
        /// </summary>
        protected override List<byte[]> BuildSettingResetPackets(SupportedSensors ignore)
        {
            return BuildSettingResetPackets(ignore, 1);
        }


        /// <summary>
        /// Builds the button, angle-snap, DPI multiplier, DPI step, polling, sensitivity,
        /// zone-colour and LED-effect packets without any lock, clear, GUID or unlock packets.
        /// ResetToFactoryDefaults wraps them itself.
        /// </summary>
        private List<byte[]> BuildSettingResetPackets(SupportedSensors ignore, byte profileSlot)
        {
            
            
            List<byte[]> clearPackets = new List<byte[]>();

            
            // ---------------------------------
            // ----------------- BUTTONS --------
            // ---------------------------------
            
            FeatureMapping assignBareProf = new FeatureMapping(ButtonId.UnSelected);

            // Same three bare assignments as in GetClearProfilePackets; keep the two lists in step
            // when defaults change.
            assignBareProf.SetFeatureAssignment((byte)ButtonId.DpiDownButton, FeatureMapping.Id.DpiDown);
            assignBareProf.SetFeatureAssignment((byte)ButtonId.DpiUpButton, FeatureMapping.Id.DpiUp);
            assignBareProf.SetFeatureAssignment((byte)ButtonId.PrecisionAimButton, FeatureMapping.Id.SensorAdjust);

            // ------ Save Packets ------

            byte[] packet;

            // Same header layout as the clear path: command, section byte, type 1, and then the
            // chunk copied from offset 3.
            foreach (byte[] onPacket in assignBareProf.Serialize())
            {
                packet = new byte[onPacket.Length + 3];

                // Section (6) & Assignment Type (bare) (1)
                packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseButton;
                packet[1] = (byte)ButtonId.DpiDownButton;
                packet[2] = 1;

                for (int i = 0; i < onPacket.Length; i++)
                {
                    packet[i + 3] = onPacket[i];
                }

                clearPackets.Add(packet);
            }

            // ---------------------------------
            // ----------------- Settings ------
            // ---------------------------------
            // Angle Snap
            packet = new byte[2];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.MouseAngleSnap;
            Zalvazo.Devices.Sensors.AngleSnap.Serialize(ref packet, 1, false);
            clearPackets.Add(packet);
            

            // DPI Multiplier
            packet = new byte[2];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.Mouse_DpiMulti;
            Zalvazo.Devices.Sensors.DpiMultiply.Serialize(ref packet, 1, 1);

            clearPackets.Add(packet);

            // Same four DPI steps as CurrentValues, serialized after the command byte.
            Zalvazo.Devices.Sensors.DpiValues defaultValues = new Zalvazo.Devices.Sensors.DpiValues(50);
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(800, 800, true));
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(1600, 1600, true));
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(3200, 3200, true));
            defaultValues.Add(new Zalvazo.Devices.Sensors.DpiValue(8200, 8200, true));
            
            packet = new byte[defaultValues.Size + 1];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.Mouse_MultiDPI;
            defaultValues.Serialize(ref packet, 1);

            clearPackets.Add(packet);
            
            // Polling Freq
            packet = new byte[3];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.MousePollingFrequency;
            Zalvazo.Devices.Sensors.PollRate.Serialize(ref packet, 1, Zalvazo.Devices.Sensors.PollRate.Hz.Hz_1000);

            clearPackets.Add(packet);         

            // Sensor Legacy mode with 400 sensitivity
            packet = new byte[6];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseSensitivity;
            Zalvazo.Devices.Sensors.DpiValue sensitivity = new Zalvazo.Devices.Sensors.DpiValue(400, 400, true);
            sensitivity.Serialize(ref packet, 1, 50);

            clearPackets.Add(packet);

            // ---------------------------------
            // ------------ LED COLORS----------
            // ---------------------------------

            ColourZones zones = new ColourZones();

            // Same slot-to-colour table as GetClearProfilePackets; a slot outside 0 to 3 adds no
            // colours.
            switch (profileSlot)
            {
                case 0:
                case 1:
                    zones.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones.Add(new Colour { R = 255, G = 000, B = 000 });
                    break;
                case 2:
                    zones.Add(new Colour { R = 000, G = 000, B = 255 });
                    zones.Add(new Colour { R = 000, G = 000, B = 255 });
                    zones.Add(new Colour { R = 000, G = 000, B = 255 });
                    break;
                case 3:
                    zones.Add(new Colour { R = 255, G = 000, B = 255 });
                    zones.Add(new Colour { R = 255, G = 000, B = 255 });
                    zones.Add(new Colour { R = 255, G = 000, B = 255 });
                    break;
            }
            


            packet = new byte[zones.Size + 1];
            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseDimisoZones;
            zones.Serialize(ref packet, 1);

            clearPackets.Add(packet);

            var effect = new LedEffect();
            // Slot 0 breathes and every other slot gets no effect, matching the clear path.
            if (profileSlot == 0)
            {
                effect.CurrentEffectType = LedEffect.EffectType.Breathing;
            }
            else
            {
                effect.CurrentEffectType = LedEffect.EffectType.None;
            }
            effect.Brightness = 255;
            effect.Speed = 4000;

            packet = new byte[5];

            packet[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseLedEffect;
            effect.Serialize(ref packet, 1);
            clearPackets.Add(packet);

            return clearPackets;
        }

        /// <summary>
        /// Writes default bare feature assignments into the shared settings, then calls
        /// Event_NewProFileData with the same argument, then raises LoadSettingsCompleted. This
        /// path also assigns ChangeProfile to the UnSelected entry, which the packet builders do
        /// not set.
        /// </summary>
        private void Event_Rat6NewProFileData(NewProfileDataArgs argument)
        {
            // Set default bare keys
            m_sensorSettings.FeatureMap.SetFeatureAssignment((byte)ButtonId.DpiDownButton, FeatureMapping.Id.DpiDown);
            m_sensorSettings.FeatureMap.SetFeatureAssignment((byte)ButtonId.DpiUpButton, FeatureMapping.Id.DpiUp);
            m_sensorSettings.FeatureMap.SetFeatureAssignment((byte)ButtonId.UnSelected, FeatureMapping.Id.ChangeProfile);
            m_sensorSettings.FeatureMap.SetFeatureAssignment((byte)ButtonId.PrecisionAimButton, FeatureMapping.Id.SensorAdjust);

            Event_NewProFileData(argument);

            if (LoadSettingsCompleted != null)
            {
                LoadSettingsCompleted(this, null);
            }
        }

        /// <summary>
        /// Routes the shared save command to InvokeSaveProfile, so the preview event fires before
        /// the file is written.
        /// </summary>
        private void Event_SaveProfile(NoArgs argument)
        {

            InvokeSaveProfile();

        }

        /// <summary>
        /// Writes all-white colours with no LED effect to the device and shows a message box. When
        /// OK is clicked, it writes back the colours and effect that belong to the selected profile
        /// slot.
        /// </summary>
        public void SetSnowWhite(int milliseconds) 
        {
            List<byte[]> resetPackets = new List<byte[]>();

            // The restore packets are built before the white test is sent, so they are ready when
            // the OK handler runs. Slot 0 restores breathing red, slot 1 static red, slot 2 static
            // blue and slot 3 static magenta; any other slot leaves the list empty, and OK then
            // passes an empty array.
            switch (SelectedProfile)
            {
                case 0:
                    ColourZones zones1 = new ColourZones();
                    zones1.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones1.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones1.Add(new Colour { R = 255, G = 000, B = 000 });

                    // The buffer is one byte larger than the three serialized zones so the command
                    // byte fits at index 0.
                    byte[] packet01 = new byte[zones1.Size + 1];
                    packet01[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseDimisoZones;
                    ColourZones.Serialize(ref packet01, 1, zones1);
                    resetPackets.Add(packet01);

                    var effect1 = new LedEffect();
                    effect1.Brightness = 255;
                    effect1.Speed = 4000;
                    effect1.CurrentEffectType = LedEffect.EffectType.Breathing;
                    
                    // Five bytes hold the command byte and four bytes for the effect, as in the
                    // packet builders.
                    byte[] packet2 = new byte[5];
                    packet2[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseLedEffect;
                    LedEffect.Serialize(ref packet2, 1, effect1);
                    resetPackets.Add(packet2);
                    break;
                 case 1:
                    ColourZones zones2 = new ColourZones();
                    zones2.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones2.Add(new Colour { R = 255, G = 000, B = 000 });
                    zones2.Add(new Colour { R = 255, G = 000, B = 000 });

                    byte[] packet02 = new byte[zones2.Size + 1];
                    packet02[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseDimisoZones;
                    ColourZones.Serialize(ref packet02, 1, zones2);
                    resetPackets.Add(packet02);

                    var effect2 = new LedEffect();
                    effect2.Brightness = 255;
                    effect2.Speed = 4000;
                    effect2.CurrentEffectType = LedEffect.EffectType.None;

                    byte[] packet2b = new byte[5];
                    packet2b[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseLedEffect;
                    LedEffect.Serialize(ref packet2b, 1, effect2);
                    resetPackets.Add(packet2b);
                    break;
                case 2:
                    ColourZones zones3 = new ColourZones();
                    zones3.Add(new Colour { R = 000, G = 000, B = 255 });
                    zones3.Add(new Colour { R = 000, G = 000, B = 255 });
                    zones3.Add(new Colour { R = 000, G = 000, B = 255 });
                    byte[] packet03 = new byte[zones3.Size + 1];
                    packet03[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseDimisoZones;
                    ColourZones.Serialize(ref packet03, 1, zones3);
                    resetPackets.Add(packet03);

                    var effect3 = new LedEffect();

                    effect3.Brightness = 255;
                    effect3.Speed = 4000;
                    effect3.CurrentEffectType = LedEffect.EffectType.None;

                    byte[] packet3 = new byte[5];
                    packet3[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseLedEffect;
                    LedEffect.Serialize(ref packet3, 1, effect3);
                    resetPackets.Add(packet3);
                    break;
                case 3:
                    ColourZones zones4 = new ColourZones();
                    zones4.Add(new Colour { R = 255, G = 000, B = 255 });
                    zones4.Add(new Colour { R = 255, G = 000, B = 255 });
                    zones4.Add(new Colour { R = 255, G = 000, B = 255 });

                    byte[] packet04 = new byte[zones4.Size + 1];
                    packet04[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseDimisoZones;
                    ColourZones.Serialize(ref packet04, 1, zones4);
                    resetPackets.Add(packet04);

                    var effect4 = new LedEffect();

                    effect4.Brightness = 255;
                    effect4.Speed = 4000;
                    effect4.CurrentEffectType = LedEffect.EffectType.None;

                    byte[] packet4 = new byte[5];
                    packet4[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseLedEffect;
                    LedEffect.Serialize(ref packet4, 1, effect4);
                    resetPackets.Add(packet4);
                    break;
            }

            // The test batch holds two packets: three white zones, then an effect with type None
            // at brightness 255 and speed 4000.
            List<byte[]> datTestPack = new List<byte[]>();

            ColourZones zones = new ColourZones();
            zones.Add(new Colour { R = 255, G = 255, B = 255 });
            zones.Add(new Colour { R = 255, G = 255, B = 255 });
            zones.Add(new Colour { R = 255, G = 255, B = 255 });

            var effect = new LedEffect { Brightness = 255, CurrentEffectType = LedEffect.EffectType.None, Speed = 4000 };
            

            byte[] packet0 = new byte[zones.Size + 1];
            packet0[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseDimisoZones;
            ColourZones.Serialize(ref packet0, 1, zones);
            datTestPack.Add(packet0);

            byte[] packet1 = new byte[5];
            packet1[0] = (byte)Zalvazo.Devices.PacketBuilder.ProfileCommand.SetMouseLedEffect;
            Zalvazo.Devices.Settings.LedEffect.Serialize(ref packet1, 1, effect);
            datTestPack.Add(packet1);
            // The white test is written before the dialog is created, so the mouse shows white
            // while the message is on screen.
            ProfileDevice.WriteAsync(datTestPack.ToArray());

            var mes = new Zalvazo.Branding.Mainstream.MessageBox();
            // Cancel is collapsed, which leaves OK as the only visible button.
            mes.OkVisibility = Visibility.Visible;
            mes.CancelVisibility = Visibility.Collapsed;
            mes.Title = "Snow White Test";
            mes.Text = "Press OK when test is completed";
            // The restore write is attached only to OkClick, so the slot colours are written back
            // only when OK is clicked.
            mes.OkClick += (sender, args) =>
            {
                ProfileDevice.WriteAsync(resetPackets.ToArray());
            };
            mes.ShowDialog();

        }

     }
}
