/*
 * Packs a lift detection command into a two-byte request for feature 0xFE and keeps the status the
 * device sends back, which only Deserialize can set.
 */
using Zalvazo.Branding.Mainstream.Models.Device;

namespace RAT4.Models.Device.Commands
{
    public class DynamicLiftDetection : ISettingCommand
    {
        public byte FeatureId
        {
            // LiftHeightSetting uses the same feature id, 0xFE.
            get { return 0XFE; }
        }

        public Zalvazo.Devices.Sensors.PMW3310.LiftDetection.Commands Command { get; set; }

        public Zalvazo.Devices.Sensors.PMW3310.LiftDetection.Status Status { get; private set; }

        public byte[] Serialize()
        {
            var bytes = new byte[2];

            Zalvazo.Devices.Sensors.PMW3310.LiftDetection.SerializeCommand(ref bytes, 0, Command);

            return bytes;
        }

        public void Deserialize(byte[] serializedBytes)
        {
            Status = Zalvazo.Devices.Sensors.PMW3310.LiftDetection.DeserializeStatus(serializedBytes, 0);
        }
    }
}
