using Zalvazo.Branding.Mainstream.Models.Device;

namespace RAT4.Models.Device.Settings
{
    /// <summary>
    /// A one-shot lift calibration command. It shares FeatureId 254 (0xFE) with LiftHeightSetting
    /// and DynamicLiftDetection.
    /// </summary>
    public class LiftCalibrationCommandSetting : IHidSetting
    {
        public LiftCalibrationCommandSetting(Zalvazo.Devices.Sensors.PMW3310.LiftDetection.Commands command)
        {
            Command = command;
        }

        /// <summary>
        /// Gets the identifier of the feature this setting belongs to.
        /// </summary>
        public byte FeatureId
        {
            get { return 254; }
        }

        /// <summary>
        /// Gets or sets the command to perform.
        /// </summary>
        public Zalvazo.Devices.Sensors.PMW3310.LiftDetection.Commands Command { get; private set; }

        /// <summary>
        /// Deserializes the binary data to the setting object.
        /// </summary>
        /// <param name="bytes">The data.</param>
        public void Deserialize(byte[] bytes)
        {
            // Only the first byte is read, and it is cast to the command enum without a range
            // check.
            Command = (Zalvazo.Devices.Sensors.PMW3310.LiftDetection.Commands)bytes[0];
        }

        /// <summary>
        /// Resets the setting to the factory default.
        /// </summary>
        public void FactoryDefault()
        {
            // 0xFF is cast into the enum as it is and need not be a named member.
            Command = (Zalvazo.Devices.Sensors.PMW3310.LiftDetection.Commands)0xFF;
        }

        /// <summary>
        /// Serializes the setting to binary data.
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            // Two bytes are allocated, and SerializeCommand writes from offset 0.
            byte[] data = new byte[2];

            Zalvazo.Devices.Sensors.PMW3310.LiftDetection.SerializeCommand(ref data, 0, Command);

            return data;
        }
    }
}
