/*
 * A WPF custom control with two dependency properties, a colour defaulting to white and a glow
 * opacity defaulting to 1.0, for its default style template to bind to. The static constructor
 * registers both properties and points the control at the style keyed by its own type, and the CLR
 * properties only wrap GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace RAT6.Controls
{
  public class BackgroundColourEffectsControl : System.Windows.Controls.Control
  {
    public static readonly DependencyProperty VisibleColourProperty;
    public static readonly DependencyProperty GlowOpacityProperty;

    static BackgroundColourEffectsControl()
    {
      VisibleColourProperty = DependencyProperty.Register("VisibleColour", typeof(Color), typeof(BackgroundColourEffectsControl), new UIPropertyMetadata(Colors.White));
      GlowOpacityProperty = DependencyProperty.Register("GlowOpacity", typeof(double), typeof(BackgroundColourEffectsControl), new UIPropertyMetadata(1.0));

      // Without this override the control would keep the base Control style key instead of looking
      // up the style defined for this type.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(BackgroundColourEffectsControl), new FrameworkPropertyMetadata(typeof(BackgroundColourEffectsControl)));
    }

    public Color VisibleColour
    {
      get
      {
        return (Color)this.GetValue(VisibleColourProperty);
      }

      set
      {
        this.SetValue(VisibleColourProperty, value);
      }
    }

    public double GlowOpacity
    {
      get
      {
        return (double)this.GetValue(GlowOpacityProperty);
      }

      set
      {
        this.SetValue(GlowOpacityProperty, value);
      }
    }
  }
}
