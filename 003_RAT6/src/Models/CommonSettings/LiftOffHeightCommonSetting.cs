/*
 * Lift-off height setting for the sensor. Reset restores a height of 1.5. Apply writes a two-byte
 * packet, feature id 0xEF followed by the serialized height, and requests a device save only when
 * the send returns zero.
 */
using Zalvazo.Devices.Sensors.ADNS9800;
using Zalvazo.RATPro;
using Zalvazo.Devices;
using Zalvazo.Helpers;

namespace RAT6.Models.CommonSettings
{
  public class LiftOffHeightCommonSetting : RAT6CommonSettingsBase<LiftHeight>
  {
    private const byte FeatureId = 0xEF;
    private const double DefaultValue = 1.5;

    public LiftOffHeightCommonSetting(LiftHeight settingReference)
      :base(settingReference)
    {
    }

    public override void Reset()
    {
      this.SettingReference.Value = DefaultValue;
    }

    public override void Apply()
    {
      byte[] packet = new byte[2];
      packet[0] = FeatureId;

      this.SettingReference.Serialize(ref packet, 1);

      if(RatProInterface.SendDataToDevice((HidDevice)Device, packet) == 0)
      {
        RatProInterface.SendSaveToDevice((HidDevice)Device);
      }
    }
  }
}
