// Plain stand-ins for the host shell's tab controls (Zalvazo.Branding.Mainstream.Components).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Zalvazo.Branding.Mainstream.Components.SettingsTabControl
{
	/// <summary>The settings tabs, from its ItemsSource or from TabItems in XAML.</summary>
	public class SettingsTabControl : TabControl
	{
	}

	/// <summary>Shows a name as the Pr0fileEditorForms.Localize string of that name, or as it is when there is none.</summary>
	public class LocalizeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var name = value as string;
			var property = name == null ? null : typeof(Pr0fileEditorForms.Localize).GetProperty(name);
			return property == null ? value : property.GetValue(null);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}

namespace Zalvazo.Branding.Mainstream.Components.DpiTabControl
{
	/// <summary>One tab per DPI level, numbered from 1, under a header (template in Themes/Generic.xaml).</summary>
	public class DpiTabControl : TabControl
	{
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(DpiTabControl));

		static DpiTabControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DpiTabControl), new FrameworkPropertyMetadata(typeof(DpiTabControl)));
		}

		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			base.PrepareContainerForItemOverride(element, item);
			((TabItem)element).Header = Items.IndexOf(item) + 1;
		}

		public object Header
		{
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}
	}
}
