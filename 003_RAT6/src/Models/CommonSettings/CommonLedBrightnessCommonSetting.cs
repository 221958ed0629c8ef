/*
 * Device-wide LED brightness setting. Reset writes 255 into every brightness entry. Apply sends
 * command byte 12 followed by the serialized levels, and asks the device to save only when the
 * send returns zero.
 */
using Zalvazo.RATPro;
using Zalvazo.Devices.Settings;
using Zalvazo.Devices;

namespace RAT6.Models.CommonSettings
{
  public class CommonLedBrightnessCommonSetting : RAT6CommonSettingsBase<LedBrightness>
  {
    private const byte DefaultBrightness = 255;

    public CommonLedBrightnessCommonSetting(LedBrightness settingReference)
      : base(settingReference)
    {

    }

    public override void Reset()
    {
      for (int i = 0; i < this.SettingReference.Count; ++i)
      {
        this.SettingReference[i] = DefaultBrightness;
      }
    }

    public override void Apply()
    {
      // The packet is one byte longer than the serialized size so that the command byte fits at
      // index 0 and serialization starts at offset 1.
      byte[] packet = new byte[this.SettingReference.Size + 1];

      packet[0] = 12;
      this.SettingReference.Serialize(ref packet, 1);

      if(RatProInterface.SendDataToDevice((HidDevice)Device, packet) == 0)
      {
        RatProInterface.SendSaveToDevice((HidDevice)Device);
      }
    }
  }
}
