/*
 * Per-profile LED effect setting that holds the live LedEffect and an array of default effects
 * indexed by mode. Reset copies brightness, speed and effect type from the chosen default entry.
 * XML save and load are delegated to the LedEffect itself. SetFeaturePackets returns a single
 * five-byte packet: feature id 0xFE followed by the serialized effect.
 */
using System;
using Zalvazo.Devices.Settings;
using Zalvazo.Devices.Sensors;
using Zalvazo.Helpers;
using Zalvazo.RATPro.Model.ProfileSettings;
using System.Xml;

namespace RAT6.Models.ProfileSettings
{
  public class LedEffectsProfileSettings : RatProfileSettingBase<LedEffect, LedEffect[]>
  {
    const byte FeatureId = 0xFE;

    public LedEffectsProfileSettings(LedEffect settingReference, LedEffect[] defaultValue)
      :base(settingReference, defaultValue)
    {
    }

    public override void Reset()
    {
      // The parameterless reset uses mode 1, not 0; with the defaults built in SensorSettings,
      // that gives an effect of None rather than the breathing effect at index 0.
      Reset(1);
    }

    public void Reset(byte mode)
    {
      // A four-entry default array accepts modes 0 to 3 and throws for 4 or higher.
      if(this.DefaultValue.Length <= mode)
      {
        throw new IndexOutOfRangeException("Mode number too large for default values");
      }

      this.SettingReference.Brightness = this.DefaultValue[mode].Brightness;
      this.SettingReference.Speed = this.DefaultValue[mode].Speed;
      this.SettingReference.CurrentEffectType = this.DefaultValue[mode].CurrentEffectType;
    }

    public override XmlNode Serialize(XmlDocument xmlDoc, XmlNode parent)
    {
      return this.SettingReference.Serialize(xmlDoc, parent);
    }

    public override bool Deserialize(XmlNode parent)
    {
      // Looks up the child of parent named by the effect's own XML tag and lets the effect read
      // itself from that node.
      return this.SettingReference.Deserialize(parent.FindNode(this.SettingReference.XmlTag()));
    }

    public override System.Collections.Generic.List<byte[]> SetFeaturePackets()
    {
      System.Collections.Generic.List<byte[]> packetList = new System.Collections.Generic.List<byte[]>();
      byte[] packet = new byte[5];
      packet[0] = FeatureId;

      this.SettingReference.Serialize(ref packet, 1);
      packetList.Add(packet);

      return packetList;
    }
  }
}
