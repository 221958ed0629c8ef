/*
 * A radio-button-based WPF control that carries a colour zone view model, a path geometry and two
 * canvas offsets as dependency properties for its default template to bind to. Because it derives
 * from RadioButton, callouts in the same group behave as a mutually exclusive selection. The
 * static constructor registers the four properties and ties the control to the style keyed by its
 * own type. The CLR wrappers add no logic, so bindings and direct setters reach the same stored
 * values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using RAT6.ViewModels;

namespace RAT6.Controls
{
  public class ColourCalloutControl : RadioButton
  {
    /// <summary>
    /// The ColourViewModel default is created once in the static constructor, so every control that
    /// never sets ColourZone shares that one instance.
    /// </summary>
    public static readonly DependencyProperty ColourZoneProperty;
    public static readonly DependencyProperty PathDataProperty;
    public static readonly DependencyProperty ContainerCanvasTopProperty;
    public static readonly DependencyProperty ContainerCanvasLeftProperty;

    static ColourCalloutControl()
    {
      // Register dependancy properties
      ColourZoneProperty = DependencyProperty.Register("ColourZone", typeof(ColourViewModel), typeof(ColourCalloutControl), new FrameworkPropertyMetadata(new ColourViewModel()));
      // No default is given, so PathData reads as null until something sets it.
      PathDataProperty = DependencyProperty.Register("PathData", typeof(Geometry), typeof(ColourCalloutControl), new UIPropertyMetadata());
      // The defaults are cast to double because a dependency property default must match the
      // registered type exactly; an int 0 would make registration fail.
      ContainerCanvasTopProperty = DependencyProperty.Register("ContainerCanvasTop", typeof(double), typeof(ColourCalloutControl), new UIPropertyMetadata((double)0.0));
      ContainerCanvasLeftProperty = DependencyProperty.Register("ContainerCanvasLeft", typeof(double), typeof(ColourCalloutControl), new UIPropertyMetadata((double)0.0));
      // Associate template
      DefaultStyleKeyProperty.OverrideMetadata(typeof(ColourCalloutControl), new FrameworkPropertyMetadata(typeof(ColourCalloutControl)));
    }

    public ColourViewModel ColourZone
    {
      get
      {
        return (ColourViewModel)GetValue(ColourZoneProperty);
      }

      set
      {
        SetValue(ColourZoneProperty, value);
      }
    }

    public Geometry PathData
    {
      get
      {
        return (Geometry)GetValue(PathDataProperty);
      }

      set
      {
        SetValue(PathDataProperty, value);
      }
    }

    public double ContainerCanvasTop
    {
      get
      {
        return (double)GetValue(ContainerCanvasTopProperty);
      }

      set
      {
        SetValue(ContainerCanvasTopProperty, value);
      }
    }

    public double ContainerCanvasLeft
    {
      get
      {
        return (double)GetValue(ContainerCanvasLeftProperty);
      }

      set
      {
        SetValue(ContainerCanvasLeftProperty, value);
      }
    }
  }
}
