// Plain stand-in for the host program's localised strings (Pr0fileEditorForms.Localize): English text;
// where the host's text is not known (the descriptions, for example), a placeholder built from the string's name.
namespace Pr0fileEditorForms
{
	public static class Localize
	{
		public static string AngleSnap { get { return "Angle snap"; } }
		public static string AngleSnapDescription { get { return "Angle snap description"; } }
		public static string Apply { get { return "Apply"; } }
		public static string ApplyAll { get { return "Apply all"; } }
		public static string Axes { get { return "Axes"; } }
		public static string Axis { get { return "Axis"; } }
		public static string BackButton { get { return "Back button"; } }
		public static string Breathing { get { return "Breathing"; } }
		public static string Calibrated { get { return "Calibrated"; } }
		public static string ColourChase { get { return "Colour chase"; } }
		public static string ColourCycle { get { return "Colour cycle"; } }
		public static string ContactUs { get { return "Contact us"; } }
		public static string DownloadDriversAndSoftware { get { return "Download drivers and software"; } }
		public static string DownloadProfiles { get { return "Download profiles"; } }
		public static string DpiButtonsDescription { get { return "Dpi buttons description"; } }
		public static string DpiButtons_FeatureMap_Description { get { return "Choose the buttons that change the DPI."; } }
		public static string DpiControlDescription { get { return "Dpi control description"; } }
		public static string DpiControlDescriptionGeneric { get { return "Dpi control description generic"; } }
		public static string DpiCycle { get { return "Dpi cycle"; } }
		public static string DpiLevel { get { return "Dpi level"; } }
		public static string DpiMultiplier { get { return "Dpi multiplier"; } }
		public static string DpiMultiplierDescription { get { return "Dpi multiplier description"; } }
		public static string DpiSwitch { get { return "Dpi switch"; } }
		public static string Dynamic { get { return "Dynamic"; } }
		public static string FeatureMappingDpi { get { return "Feature mapping dpi"; } }
		public static string FeatureMappingPrecisionAim { get { return "Feature mapping precision aim"; } }
		public static string FirmwareVersion { get { return "Firmware version"; } }
		public static string ForwardsButton { get { return "Forwards button"; } }
		public static string Heartbeat { get { return "Heartbeat"; } }
		public static string IndicatorBrightness { get { return "Indicator brightness"; } }
		public static string IndicatorBrightnessDescription { get { return "Indicator brightness description"; } }
		public static string KameleonColourDescription { get { return "Kameleon colour description"; } }
		public static string KameleonDescription { get { return "Kameleon description"; } }
		public static string KameleonEffectDescription { get { return "Kameleon effect description"; } }
		public static string KameleonEffectNote { get { return "Kameleon effect note"; } }
		public static string Knowledgebase { get { return "Knowledgebase"; } }
		public static string LEDProperties { get { return "LED"; } }
		public static string LEDBrightness { get { return "LED brightness"; } }
		public static string LedColour { get { return "LED colour"; } }
		public static string LedEffect { get { return "LED effect"; } }
		public static string LiftHeight_PMW3310_Description { get { return "Lift-off height of the sensor."; } }
		public static string LiftOffHeight { get { return "Lift off height"; } }
		public static string LiftOffHeightDescription { get { return "Lift-off height, from {0} to {1} mm; the default is {2} mm."; } }
		public static string LightingOnOff { get { return "Lighting on off"; } }
		public static string LinkAxis { get { return "Link axis"; } }
		public static string Max { get { return "Max"; } }
		public static string Min { get { return "Min"; } }
		public static string MouseResponseDpi { get { return "Mouse response dpi"; } }
		public static string NoButton { get { return "No button"; } }
		public static string NoEffect { get { return "No effect"; } }
		public static string Off { get { return "Off"; } }
		public static string On { get { return "On"; } }
		public static string PollRate { get { return "Poll rate"; } }
		public static string PollRateDescription { get { return "Poll rate description"; } }
		public static string PrecisionAim { get { return "Precision aim"; } }
		public static string PrecisionAimDescription { get { return "Precision aim description"; } }
		public static string Profile { get { return "Profile"; } }
		public static string Programming { get { return "Programming"; } }
		public static string QuickStartGuide { get { return "Quick start guide"; } }
		public static string Rainbow { get { return "Rainbow"; } }
		public static string ReadProgrammingManual { get { return "Read programming manual"; } }
		public static string Reset { get { return "Reset"; } }
		public static string ResetToDefaults { get { return "Reset to defaults"; } }
		public static string ResetToFactoryDefaults { get { return "Reset to factory defaults"; } }
		public static string ResetToFactoryDefaults_Description { get { return "Reset the mouse to its factory defaults?"; } }
		public static string RightMouseButton { get { return "Right mouse button"; } }
		public static string Rotax { get { return "Rotation"; } }
		public static string Rotax_Description { get { return "Rotation of the sensor axes."; } }
		public static string ScrollWheelBack { get { return "Scroll wheel back"; } }
		public static string ScrollWheelButton { get { return "Scroll wheel button"; } }
		public static string ScrollWheelForward { get { return "Scroll wheel forward"; } }
		public static string Settings { get { return "Settings"; } }
		public static string SubmitATicket { get { return "Submit a ticket"; } }
		public static string Support { get { return "Support"; } }
		public static string ThumbScrollLeft { get { return "Thumb scroll left"; } }
		public static string ThumbScrollRight { get { return "Thumb scroll right"; } }
		public static string Undo { get { return "Undo"; } }
		public static string Update { get { return "Update"; } }
		public static string WindowsMouseSettings { get { return "Windows mouse settings"; } }
	}
}
