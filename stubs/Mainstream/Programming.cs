// Plain stand-in for the host's button-programming page (Zalvazo.Branding.Mainstream.Programming):
// it shows the device's own programming section; the command editor is the host's and is not rebuilt.
using System.Windows;
using System.Windows.Controls;

namespace Zalvazo.Branding.Mainstream
{
	public class Programming : ContentControl
	{
		public Programming()
		{
			CommandEditor = new CommandEditor();
		}

		public CommandEditor CommandEditor { get; private set; }

		public UIElement DeviceProgrammingSection
		{
			get { return (UIElement)Content; }
			set { Content = value; }
		}

		// The host's command editor keeps, applies and resets the button assignments; the stand-in has none.
		public void Initialize()
		{
		}

		public void Uninitialize()
		{
		}

		public void Apply()
		{
		}

		public void Reset()
		{
		}
	}

	public class CommandEditor
	{
		public bool EnableAdvancedEditor { get; set; }
	}
}
