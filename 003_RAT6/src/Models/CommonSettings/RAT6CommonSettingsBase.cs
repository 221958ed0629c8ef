/*
 * Base for device-wide settings that wrap one typed setting object, which is fixed at
 * construction. Subclasses implement Reset and Apply against SettingReference. Device is assigned
 * from outside, and the Apply implementations shown cast it to HidDevice and send to it.
 */
using Zalvazo.Devices;
using Zalvazo.RATPro;
using System;

namespace RAT6.Models.CommonSettings
{
  public abstract class RAT6CommonSettingsBase<TSettingReference> : ICommonSetting
  {
    public RAT6CommonSettingsBase(TSettingReference settingReference)
    {
      this.SettingReference = settingReference;
    }

    public abstract void Reset();
    public abstract void Apply();

    [Obsolete]
    public void ApplyLocalizationStrings()
    {
      throw new NotSupportedException("Localization now done in Xaml");
    }

    public Zalvazo.Devices.ProfileDevice Device
    {
      get;
      set;
    }

    protected TSettingReference SettingReference
    {
      get;
      private set;
    }
  }
}
