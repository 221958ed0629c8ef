// Plain stand-ins for the vendor control library's controls (Zalvazo.WPF_ControlLib): the
// properties and events the project sets, with the plainest templates in Themes/Generic.xaml.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Zalvazo.WPF_ControlLib
{
	/// <summary>The frame of one settings page: a description, the setting, and Apply, Reset and factory-defaults buttons.</summary>
	public class SettingsContentControl : ContentControl
	{
		public static readonly DependencyProperty SettingDescriptionProperty = Register("SettingDescription", typeof(object));
		public static readonly DependencyProperty ApplyContentProperty = Register("ApplyContent", typeof(object));
		public static readonly DependencyProperty ResetContentProperty = Register("ResetContent", typeof(object));
		public static readonly DependencyProperty ResetToFactoryDefaultsContentProperty = Register("ResetToFactoryDefaultsContent", typeof(object));
		public static readonly DependencyProperty ApplyCommandProperty = Register("ApplyCommand", typeof(ICommand));
		public static readonly DependencyProperty ResetCommandProperty = Register("ResetCommand", typeof(ICommand));
		public static readonly DependencyProperty ResetToFactoryDefaultsCommandProperty = Register("ResetToFactoryDefaultsCommand", typeof(ICommand));

		static SettingsContentControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SettingsContentControl), new FrameworkPropertyMetadata(typeof(SettingsContentControl)));
		}

		private static DependencyProperty Register(string name, Type type)
		{
			return DependencyProperty.Register(name, type, typeof(SettingsContentControl));
		}

		public object SettingDescription { get { return GetValue(SettingDescriptionProperty); } set { SetValue(SettingDescriptionProperty, value); } }
		public object ApplyContent { get { return GetValue(ApplyContentProperty); } set { SetValue(ApplyContentProperty, value); } }
		public object ResetContent { get { return GetValue(ResetContentProperty); } set { SetValue(ResetContentProperty, value); } }
		public object ResetToFactoryDefaultsContent { get { return GetValue(ResetToFactoryDefaultsContentProperty); } set { SetValue(ResetToFactoryDefaultsContentProperty, value); } }
		public ICommand ApplyCommand { get { return (ICommand)GetValue(ApplyCommandProperty); } set { SetValue(ApplyCommandProperty, value); } }
		public ICommand ResetCommand { get { return (ICommand)GetValue(ResetCommandProperty); } set { SetValue(ResetCommandProperty, value); } }
		public ICommand ResetToFactoryDefaultsCommand { get { return (ICommand)GetValue(ResetToFactoryDefaultsCommandProperty); } set { SetValue(ResetToFactoryDefaultsCommandProperty, value); } }
	}

	/// <summary>A slider that also steps with the mouse wheel.</summary>
	public class ScrollWheelSlider : Slider
	{
		protected override void OnMouseWheel(MouseWheelEventArgs e)
		{
			base.OnMouseWheel(e);
			Value += e.Delta > 0 ? SmallChange : -SmallChange;
			e.Handled = true;
		}
	}
}

namespace Zalvazo.WPF_ControlLib.Mice
{
	/// <summary>An on/off switch for angle snapping.</summary>
	public class AngleSnapControl : Control
	{
		public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register("IsOn", typeof(bool), typeof(AngleSnapControl),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public static readonly DependencyProperty OnLabelProperty = DependencyProperty.Register("OnLabel", typeof(string), typeof(AngleSnapControl));
		public static readonly DependencyProperty OffLabelProperty = DependencyProperty.Register("OffLabel", typeof(string), typeof(AngleSnapControl));

		static AngleSnapControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(AngleSnapControl), new FrameworkPropertyMetadata(typeof(AngleSnapControl)));
		}

		public bool IsOn { get { return (bool)GetValue(IsOnProperty); } set { SetValue(IsOnProperty, value); } }
		public string OnLabel { get { return (string)GetValue(OnLabelProperty); } set { SetValue(OnLabelProperty, value); } }
		public string OffLabel { get { return (string)GetValue(OffLabelProperty); } set { SetValue(OffLabelProperty, value); } }
	}

	/// <summary>The editor of one DPI level: X and Y, and whether the two axes are linked.</summary>
	public class DpiControl : Control
	{
		public static readonly DependencyProperty XValueProperty = DependencyProperty.Register("XValue", typeof(int), typeof(DpiControl),
			new FrameworkPropertyMetadata(800, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnXValueChanged));
		public static readonly DependencyProperty YValueProperty = DependencyProperty.Register("YValue", typeof(int), typeof(DpiControl),
			new FrameworkPropertyMetadata(800, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public static readonly DependencyProperty IsLinkedProperty = DependencyProperty.Register("IsLinked", typeof(bool), typeof(DpiControl),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsLinkedChanged));
		public static readonly DependencyProperty IsLinkedLabelProperty = DependencyProperty.Register("IsLinkedLabel", typeof(string), typeof(DpiControl));
		public static readonly DependencyProperty LinkAxisLabelProperty = DependencyProperty.Register("LinkAxisLabel", typeof(string), typeof(DpiControl));
		public static readonly DependencyProperty AxesLabelProperty = DependencyProperty.Register("AxesLabel", typeof(string), typeof(DpiControl));
		public static readonly DependencyProperty AxisLabelProperty = DependencyProperty.Register("AxisLabel", typeof(string), typeof(DpiControl));
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(int), typeof(DpiControl), new FrameworkPropertyMetadata(100));
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(int), typeof(DpiControl), new FrameworkPropertyMetadata(8200));
		public static readonly RoutedEvent IsLinkedChangedEvent = EventManager.RegisterRoutedEvent("IsLinkedChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DpiControl));

		static DpiControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DpiControl), new FrameworkPropertyMetadata(typeof(DpiControl)));
		}

		public int XValue { get { return (int)GetValue(XValueProperty); } set { SetValue(XValueProperty, value); } }
		public int YValue { get { return (int)GetValue(YValueProperty); } set { SetValue(YValueProperty, value); } }
		public bool IsLinked { get { return (bool)GetValue(IsLinkedProperty); } set { SetValue(IsLinkedProperty, value); } }
		public string IsLinkedLabel { get { return (string)GetValue(IsLinkedLabelProperty); } set { SetValue(IsLinkedLabelProperty, value); } }
		public string LinkAxisLabel { get { return (string)GetValue(LinkAxisLabelProperty); } set { SetValue(LinkAxisLabelProperty, value); } }
		public string AxesLabel { get { return (string)GetValue(AxesLabelProperty); } set { SetValue(AxesLabelProperty, value); } }
		public string AxisLabel { get { return (string)GetValue(AxisLabelProperty); } set { SetValue(AxisLabelProperty, value); } }
		public int Minimum { get { return (int)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
		public int Maximum { get { return (int)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }

		public event RoutedEventHandler IsLinkedChanged
		{
			add { AddHandler(IsLinkedChangedEvent, value); }
			remove { RemoveHandler(IsLinkedChangedEvent, value); }
		}

		/// <summary>While the axes are linked, Y follows X.</summary>
		private static void OnXValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (DpiControl)d;
			if (control.IsLinked)
			{
				control.YValue = control.XValue;
			}
		}

		private static void OnIsLinkedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (DpiControl)d;
			OnXValueChanged(d, e);
			control.RaiseEvent(new RoutedEventArgs(IsLinkedChangedEvent, control));
		}
	}
}

namespace Zalvazo.WPF_ControlLib.Converters
{
	/// <summary>Base of the value converters: Convert and ConvertBack hand on to the two methods.</summary>
	public abstract class SaitekValueConverter : IValueConverter
	{
		protected abstract object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture);

		protected abstract object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture);

		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return ConvertMethod(value, targetType, parameter, culture);
		}

		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return ConvertBackMethod(value, targetType, parameter, culture);
		}
	}
}
