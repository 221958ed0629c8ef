/*
 * Builds the settings model for a mouse with an ADNS9800 sensor. The constructor creates the live
 * setting objects, wraps each one in a profile or common setting together with its default values,
 * registers those with the base class, and finally resets everything to defaults. Save and load
 * defer to the base class, but they catch any exception, show it in a message box and return
 * false. The explicit ISensorSettings members only forward to the base implementations.
 */
using System;
using System.Xml;
using System.Windows;
using ProfileDoc;

using Zalvazo;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Zalvazo.Helpers;
using Zalvazo.Devices.Settings;
using Zalvazo.RATPro;
using Zalvazo.Devices;
using Zalvazo.Devices.Sensors;

using RAT6.Models;
using RAT6.Models.ProfileSettings;
using RAT6.Models.CommonSettings;
using RAT6.ViewModels;

namespace RAT6.Models
{
  public class SensorSettings :SensorSettingsBase, ISensorSettings
  {
    #region Sensor ID

    public const RatProInterface.SupportedSensors SENSOR = RatProInterface.SupportedSensors.ADNS9800;
    public RatProInterface.SupportedSensors SensorId { get { return SENSOR; } }

    public const string FRIENDLY_NAME = "ADNS9800";
    public string FriendlyName { get { return FRIENDLY_NAME; } }

    #endregion

    #region Constructor
    public SensorSettings()
      : base(Rat6Interface.ButtonId.UnSelected)
    {
      // These four levels are the defaults given to the DPI profile setting below; the same four
      // are also added to the live sensor list, so a new model starts out matching its defaults.
      DpiValues dpiValues = new DpiValues(50);
      dpiValues.Add(new DpiValue(800, 800, true));
      dpiValues.Add(new DpiValue(1600, 1600, true));
      dpiValues.Add(new DpiValue(3200, 3200, true));
      dpiValues.Add(new DpiValue(8200, 8200, true));

      // Four default sets of three zone colours: entries 0 and 1 are red (255,0,0), entry 2 is
      // blue (0,0,255) and entry 3 is magenta (255,0,255).
      ColourZones[] allColourZones = new ColourZones[4];
      allColourZones[0] = new ColourZones();
      allColourZones[0].Add(new Colour() { R = 255, G = 0, B = 0 });
      allColourZones[0].Add(new Colour() { R = 255, G = 0, B = 0 });
      allColourZones[0].Add(new Colour() { R = 255, G = 0, B = 0 });
      allColourZones[1] = new ColourZones();
      allColourZones[1].Add(new Colour() { R = 255, G = 0, B = 0 });
      allColourZones[1].Add(new Colour() { R = 255, G = 0, B = 0 });
      allColourZones[1].Add(new Colour() { R = 255, G = 0, B = 0 });
      allColourZones[2] = new ColourZones();
      allColourZones[2].Add(new Colour() { R = 0, G = 0, B = 255 });
      allColourZones[2].Add(new Colour() { R = 0, G = 0, B = 255 });
      allColourZones[2].Add(new Colour() { R = 0, G = 0, B = 255 });
      allColourZones[3] = new ColourZones();
      allColourZones[3].Add(new Colour() { R = 255, G = 0, B = 255 });
      allColourZones[3].Add(new Colour() { R = 255, G = 0, B = 255 });
      allColourZones[3].Add(new Colour() { R = 255, G = 0, B = 255 });

      // Default effects by mode: only index 0 is Breathing, with speed 4000, and the rest are
      // None. LedEffectsProfileSettings.Reset() with no argument picks index 1, so that reset
      // gives no effect.
      LedEffect[] allLedEffects = new LedEffect[4];
      allLedEffects[0] = new LedEffect();
      allLedEffects[0].CurrentEffectType = LedEffect.EffectType.Breathing;
      allLedEffects[0].Speed = 4000;
      allLedEffects[1] = new LedEffect();
      allLedEffects[1].CurrentEffectType = LedEffect.EffectType.None;
      allLedEffects[2] = new LedEffect();
      allLedEffects[2].CurrentEffectType = LedEffect.EffectType.None;
      allLedEffects[3] = new LedEffect();
      allLedEffects[3].CurrentEffectType = LedEffect.EffectType.None;

      SensorData = new Zalvazo.Devices.Sensors.ADNS9800.Sensor();
      SensorData.DpiValues.Add(new DpiValue(800, 800, true));
      SensorData.DpiValues.Add(new DpiValue(1600, 1600, true));
      SensorData.DpiValues.Add(new DpiValue(3200, 3200, true));
      SensorData.DpiValues.Add(new DpiValue(8200, 8200, true));
      // The live precision aim starts at 100, while the default passed to its profile setting
      // below is 400.
      PrecisionAim = new PrecisionAim() { Value = new DpiValue(100, 100, true) };
      DpiMultiply = new DpiMultiply();
      ColourZones = new ColourZones();
      ColourZones.Add(new Colour() { R = 255, G = 0, B = 0 });
      ColourZones.Add(new Colour() { R = 255, G = 0, B = 0 });
      ColourZones.Add(new Colour() { R = 255, G = 0, B = 0 });
      LedEffect = new LedEffect();
      // The collection initializer adds two entries of 255, the same value that
      // CommonLedBrightnessCommonSetting.Reset writes into each entry.
      LedBrightness = new LedBrightness { 255, 255 };
      // Matches the 1.5 that LiftOffHeightCommonSetting.Reset restores.
      LiftHeight = new Zalvazo.Devices.Sensors.ADNS9800.LiftHeight { Value = 1.5 };

      //Profile
      AddProfileSetting(new Zalvazo.RATPro.Model.ProfileSettings.AngleSnapProfileSetting(SensorData.AngleSnap));
      // Each wrapper edits the live object passed first; where a second argument is given, it is
      // the default set built above.
      AddProfileSetting(new Zalvazo.RATPro.Model.ProfileSettings.ColourZonesProfileSetting(ColourZones, allColourZones));
      AddProfileSetting(new Zalvazo.RATPro.Model.ProfileSettings.DpiMultiplyProfileSetting(DpiMultiply));
      AddProfileSetting(new Models.ProfileSettings.LedEffectsProfileSettings(LedEffect, allLedEffects));
      AddProfileSetting(new Zalvazo.RATPro.Model.ProfileSettings.PollRateProfileSetting(SensorData.PollRate));
      AddProfileSetting(new Zalvazo.RATPro.Model.ProfileSettings.PrecisionAimProfileSetting(PrecisionAim, new DpiValue(400, 400, true)));
      AddProfileSetting(new Zalvazo.RATPro.Model.ProfileSettings.DpiProfileSetting(SensorData.DpiValues, dpiValues));

      //Common
      AddCommonSetting(new Models.CommonSettings.CommonLedBrightnessCommonSetting(LedBrightness));
      // Both common settings wrap the same objects exposed by the LedBrightness and LiftHeight
      // properties, so changes made through either path are seen by the other.
      AddCommonSetting(new Models.CommonSettings.LiftOffHeightCommonSetting(LiftHeight));

      // Sets all local properties to their default values
      this.ResetToDefaults();
    }

    #endregion

    #region Properties
    /// <summary>
    /// These properties hide the base members of the same names with new, so code that holds a
    /// SensorSettingsBase reference sees the base properties and not these objects. Only the
    /// constructor assigns them.
    /// </summary>
    public new Zalvazo.Devices.Sensors.ADNS9800.Sensor SensorData { get; private set; }
    public new PrecisionAim PrecisionAim { get; private set; }
    public new DpiMultiply DpiMultiply { get; private set; }
    public new ColourZones ColourZones { get; private set; }
    public new LedEffect LedEffect { get; private set; }
    public new LedBrightness LedBrightness { get; private set; }
    public new Zalvazo.Devices.Sensors.ADNS9800.LiftHeight LiftHeight { get; private set; }

    #endregion

    #region Save
    /// <summary>
    /// Any exception from the base serialization is caught here and passed to Controller.MessageBox
    /// with the sensor name in the title, so callers get false instead of the exception.
    /// </summary>
    public override bool Serialize(XmlDocument xmlDoc, XmlNode parent)
    {
      bool result = false;
      try
      {
        result = base.Serialize(xmlDoc, parent);
      }
      catch (Exception ex)
      {
        Controller.MessageBox(FriendlyName + " Save profile settings", ex.Message);
      }

      return result;
    }

    #endregion

    #region Load
    /// <summary>
    /// Works like Serialize: a load failure is shown in a message box and reported as false.
    /// </summary>
    public override bool Deserialize(XmlNode parent)
    {
      bool result = false;
      try
      {
        result = base.Deserialize(parent);
      }
      catch (Exception ex)
      {
        Controller.MessageBox(FriendlyName + " Load profile settings", ex.Message);
      }
      return result;
    }

    #endregion



    /// <summary>
    /// These explicit implementations can only be reached through an ISensorSettings reference, and
    /// each one calls the base class method directly.
    /// </summary>
    void ISensorSettings.ResetGlobalSettings(HidDevice device)
    {
      base.ResetGlobalSettings(device);
    }

    void ISensorSettings.SaveProfileSettings()
    {
      base.SaveProfileSettings();
    }

    void ISensorSettings.AddProfileSetting(IProfileSetting setting)
    {
      base.AddProfileSetting(setting);
    }

    void ISensorSettings.AddCommonSetting(ICommonSetting setting)
    {
      base.AddCommonSetting(setting);
    }
  }
}
