/*
 * Code-behind for a view that previews LED lighting on three on-screen zone rectangles, each tied
 * to the colour chosen for one zone. It rebuilds the preview whenever the effect, speed,
 * brightness or a zone colour changes. Every Build method first cancels all running animations on
 * the rectangles. It then either sets colour and glow directly or starts endlessly repeating
 * keyframe animations, whose timings are fractions of the speed slider value read as milliseconds.
 * The effect, speed and colour handlers switch on the selected effect and throw for any value they
 * do not list. Localized labels are applied at construction and again on each language change
 * event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Pr0fileEditorForms;
using RAT6.Controls;
using Zalvazo.CustomArgs;
using Zalvazo.Devices.Settings;
using Zalvazo.ProfileEvents;
using Zalvazo.WPF_ControlLib;
using RAT6.ViewModels;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for KameleonView.xaml
    /// </summary>
    public partial class KameleonView : UserControl
    {
        /// <summary>
        /// Colours the rainbow preview steps through, in display order, one equal slot per entry.
        /// </summary>
        readonly List<Color> m_rainbowColourOrder;


        /// <summary>
        /// InitializeComponent must run before ApplyLocalization, because that method writes to the
        /// named elements it creates.
        /// </summary>
        public KameleonView()
        {
            InitializeComponent();


            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);

            ApplyLocalization();

            // Only BuildRainbowEffectAnimation reads this list; its nine entries set the rainbow
            // step at one ninth of the speed value.
            m_rainbowColourOrder = new List<Color>();
            m_rainbowColourOrder.Add(Colors.Orange);
            m_rainbowColourOrder.Add(Colors.Yellow);
            m_rainbowColourOrder.Add(Colors.Green);
            m_rainbowColourOrder.Add(Colors.Cyan);
            m_rainbowColourOrder.Add(Colors.Blue);
            m_rainbowColourOrder.Add(Colors.Magenta);
            m_rainbowColourOrder.Add(Colors.Red);
            m_rainbowColourOrder.Add(Colors.White);
            m_rainbowColourOrder.Add(Colors.Red);
        }

        /// <summary>
        /// Subscribes to the view model once the template is applied; if DataContext is not a
        /// KameleonViewModel at that moment, nothing is subscribed and zone colour edits will not
        /// refresh the preview.
        /// </summary>
        public override void  OnApplyTemplate()
        {
 	         base.OnApplyTemplate();

            KameleonViewModel viewModel = DataContext as KameleonViewModel;

            if (viewModel != null)
            {
                // Every property name triggers Event_ColourChanged, since the handler never checks
                // e.PropertyName.
                viewModel.PropertyChanged += Event_ColourChanged;
            }
 
        }

        /// <summary>
        /// The description joins four localized strings with single spaces, and the button captions
        /// are upper-cased.
        /// </summary>
        private void ApplyLocalization()
        {
            w_apply.Content = Localize.Apply.ToUpper();
            w_reset.Content = Localize.Reset.ToUpper();

            w_kameleonDesc.Text = Localize.KameleonDescription + " " 
                                  + Localize.KameleonColourDescription + " " 
                                  + Localize.KameleonEffectDescription + " " 
                                  + Localize.KameleonEffectNote;

            w_ledColour.Text = Localize.LedColour;
            w_ledEffect.Text = Localize.LedEffect;
            w_ledBrightness.Text = Localize.LEDBrightness;
        }

        /// <summary>
        /// Relabels the view in place when the language changes.
        /// </summary>
        void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }


        /// <summary>
        /// Passing null to BeginAnimation removes the running animation, so the property falls back
        /// to its locally set value. Without this, an effect could keep, for example, the rainbow
        /// colour animation or the breathing glow of the effect before it.
        /// </summary>
        private void EndAnimations()
        {
            w_zoneOneRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, null);
            w_zoneOneRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, null);
            w_zoneTwoRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, null);
            w_zoneTwoRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, null);
            w_zoneThreeRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, null);
            w_zoneThreeRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, null);
        }


        /// <summary>
        /// Static preview: each rectangle shows its zone colour at full glow.
        /// </summary>
        private void BuildNoneEffectAnimation()
        {
            EndAnimations();
           
            w_zoneOneRect.VisibleColour = Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B);
            w_zoneOneRect.GlowOpacity = 1.0;
            w_zoneTwoRect.VisibleColour = Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B);
            w_zoneTwoRect.GlowOpacity = 1.0;
            w_zoneThreeRect.VisibleColour = Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B);
            w_zoneThreeRect.GlowOpacity = 1.0;
        }


        /// <summary>
        /// Fades the glow in and out on all rectangles together, while each keeps its zone colour.
        /// With the slider at 2000, glow rises from 0 to 1 over 0–600 ms, holds until 1000, falls
        /// to 0 by 1600, stays dark until 2000, then repeats.
        /// </summary>
        private void BuildBreathEffectAnimation()
        {
            EndAnimations();
            

            w_zoneOneRect.VisibleColour = Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B);
            w_zoneTwoRect.VisibleColour = Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B);
            w_zoneThreeRect.VisibleColour = Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B);
            
            // A single animation object is shared by all three rectangles, so their glows stay in
            // step.
            var animation = new DoubleAnimationUsingKeyFrames
                                {RepeatBehavior = RepeatBehavior.Forever,};

            // The slider is read only while the keyframes are built, so a later speed change needs
            // a rebuild.
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.Zero)));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value*0.3))));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value*0.5))));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value*0.8))));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value))));

            w_zoneOneRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, animation);
            w_zoneTwoRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, animation);
            w_zoneThreeRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, animation);
        }


        /// <summary>
        /// Two quick pulses, then a pause. With the slider at 2000, glow peaks at 200 and 600 ms,
        /// returns to 0 at 400 and 800 ms, and stays dark until the loop restarts at 2000.
        /// </summary>
        private void BuildHeartbeatEffectAnimation()
        {
            EndAnimations();
           
            w_zoneOneRect.VisibleColour = Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B);
            w_zoneTwoRect.VisibleColour = Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B);
            w_zoneThreeRect.VisibleColour = Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B);
            
            var animation = new DoubleAnimationUsingKeyFrames
                                {RepeatBehavior = RepeatBehavior.Forever, };

            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.Zero)));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value * 0.1))));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value * 0.2))));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value * 0.3))));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value * 0.4))));
            animation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value))));

            w_zoneOneRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, animation);
            w_zoneTwoRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, animation);
            w_zoneThreeRect.BeginAnimation(BackgroundColourEffectsControl.GlowOpacityProperty, animation);
        }


        /// <summary>
        /// Steps all rectangles through the fixed rainbow list together and ignores the zone
        /// colours. Glow is not set here; it keeps its base value, which the brightness slider
        /// handler sets while rainbow is selected.
        /// </summary>
        private void BuildRainbowEffectAnimation()
        {
            EndAnimations();
            
            double linespeed = w_speedSlider.Value / 9;

            var animation = new ColorAnimationUsingKeyFrames();
            animation.RepeatBehavior = RepeatBehavior.Forever; ;

            for(int i = 0; i < m_rainbowColourOrder.Count; i++)
            {
                // The discrete key snaps to colour i at the start of its slot, and the spline key
                // holds it there to 80% of the slot. Colour i stays until the next discrete key.
                // With the slider at 900 (slots of 100 ms), orange shows 0–100, yellow 100–200,
                // and so on.
                animation.KeyFrames.Add(new DiscreteColorKeyFrame(m_rainbowColourOrder[i], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(linespeed*i))));
                animation.KeyFrames.Add(new SplineColorKeyFrame(m_rainbowColourOrder[i], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds((linespeed * i) + (linespeed*0.8)))));

            }
   
            // Closes the loop: from the last hold at 8.8 slots, the colour blends back to the
            // first entry by the full duration. That matches the first key of the next repeat.
            animation.KeyFrames.Add(new SplineColorKeyFrame(m_rainbowColourOrder[0], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value))));

            w_zoneOneRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animation);
            w_zoneTwoRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animation);
            w_zoneThreeRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animation);
        }

        /// <summary>
        /// All rectangles show the same colour, stepping through the zone one, two and three
        /// colours with short blends between them.
        /// </summary>
        private void BuildColourCycleEffectAnimation()
        {
            EndAnimations();
            
            // With the slider at 3000, each step is 1000 ms. Zone one shows 0–800, blends to zone
            // two by 1000, holds to 1800, blends to zone three by 2000, holds to 2800, then blends
            // back to zone one by 3000.
            double linespeed = w_speedSlider.Value/3;

            // Glow becomes the slider value; Event_EffectChanged sets the slider to 1 before
            // calling this.
            w_zoneOneRect.GlowOpacity = w_brightnessSlider.Value;
            w_zoneTwoRect.GlowOpacity = w_brightnessSlider.Value;
            w_zoneThreeRect.GlowOpacity = w_brightnessSlider.Value;

            List<Color> colours = new List<Color>
                {
                    Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B),
                    Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B),
                    Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B),
                };

            var animation = new ColorAnimationUsingKeyFrames();
            animation.RepeatBehavior = RepeatBehavior.Forever; ;

            for (int i = 0; i < colours.Count; i++)
            {
                // Both keys are spline keys, so the last 20% of each step blends linearly into the
                // next colour.
                animation.KeyFrames.Add(new SplineColorKeyFrame(colours[i], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(linespeed * i))));
                animation.KeyFrames.Add(new SplineColorKeyFrame(colours[i], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds((linespeed*i) + (linespeed*0.8)))));
            }
    
            animation.KeyFrames.Add(new SplineColorKeyFrame(colours[0], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(w_speedSlider.Value))));

            w_zoneOneRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animation);
            w_zoneTwoRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animation);
            w_zoneThreeRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animation);
        }

        /// <summary>
        /// Works like colour cycle, but each rectangle starts one zone further along, so the three
        /// zone colours rotate across the rectangles. When rectangle one shows zone two, rectangle
        /// two shows zone three and rectangle three shows zone one.
        /// </summary>
        private void BuildColourChaseEffectAnimation()
        {
            EndAnimations();
            
            w_zoneOneRect.GlowOpacity = w_brightnessSlider.Value;
            w_zoneTwoRect.GlowOpacity = w_brightnessSlider.Value;
            w_zoneThreeRect.GlowOpacity = w_brightnessSlider.Value;

            var animationOne = new ColorAnimationUsingKeyFrames();
            
            List<Color> colours = new List<Color>
                {
                    Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B),
                    Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B),
                    Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B),
                };

            ColourChaseEffectKeyframes(animationOne, colours);

            var animationTwo = new ColorAnimationUsingKeyFrames();
            // Each list is the previous one rotated left by one place, which moves the colours
            // from rectangle to rectangle.
            colours = new List<Color>
                {
                    Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B),
                    Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B),
                    Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B),
                };

            ColourChaseEffectKeyframes(animationTwo, colours);

            var animationThree = new ColorAnimationUsingKeyFrames();
            colours = new List<Color>
                {
                    Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B),
                    Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B),
                    Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B),
                };

            ColourChaseEffectKeyframes(animationThree, colours);

            w_zoneOneRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animationOne);
            w_zoneTwoRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animationTwo);
            w_zoneThreeRect.BeginAnimation(BackgroundColourEffectsControl.VisibleColourProperty, animationThree);
        }

        /// <summary>
        /// Fills frames with a three-step loop, each step one third of the speed value. Each colour
        /// is held for 80% of its step and blended into the next over the rest, ending on
        /// colours[0]. colours needs at least three entries, and only the first three are used.
        /// </summary>
        private void ColourChaseEffectKeyframes(ColorAnimationUsingKeyFrames frames, List<Color> colours)
        {
            frames.RepeatBehavior = RepeatBehavior.Forever;

            double linespeed = w_speedSlider.Value / 3;

            frames.KeyFrames.Add(new SplineColorKeyFrame(colours[0], KeyTime.FromTimeSpan(TimeSpan.Zero)));
            frames.KeyFrames.Add(new SplineColorKeyFrame(colours[0], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(linespeed * 0.8))));
            frames.KeyFrames.Add(new SplineColorKeyFrame(colours[1], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(linespeed))));
            frames.KeyFrames.Add(new SplineColorKeyFrame(colours[1], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(linespeed+(linespeed * 0.8)))));
            frames.KeyFrames.Add(new SplineColorKeyFrame(colours[2], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(linespeed*2))));
            frames.KeyFrames.Add(new SplineColorKeyFrame(colours[2], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds((linespeed*2)+(linespeed * 0.8)))));
            frames.KeyFrames.Add(new SplineColorKeyFrame(colours[0], KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(linespeed*3))));
        }

        /// <summary>
        /// Brings the preview in line with the current zone colours after any view model property
        /// change.
        /// </summary>
        void Event_ColourChanged(object sender, PropertyChangedEventArgs e)
        {


            switch (w_effectType.SelectedEffect)
            {
                case LedEffect.EffectType.None:
                case LedEffect.EffectType.Breathing:
                case LedEffect.EffectType.Heartbeat:
                    // These effects animate only glow, so the colour can be set directly. Their
                    // builders' EndAnimations call removed any colour animation that would
                    // otherwise hide this value.
                    w_zoneOneRect.VisibleColour = Color.FromRgb(w_zoneOne.ColourZone.R, w_zoneOne.ColourZone.G, w_zoneOne.ColourZone.B);
                    w_zoneTwoRect.VisibleColour = Color.FromRgb(w_zoneTwo.ColourZone.R, w_zoneTwo.ColourZone.G, w_zoneTwo.ColourZone.B);
                    w_zoneThreeRect.VisibleColour = Color.FromRgb(w_zoneThree.ColourZone.R, w_zoneThree.ColourZone.G, w_zoneThree.ColourZone.B);
                    break;

                // Cycle and chase copy the zone colours into their keyframes, so they must be
                // rebuilt to show a change.
                case LedEffect.EffectType.ColourCycle:
                    BuildColourCycleEffectAnimation();
                    break;
                case LedEffect.EffectType.ColourChase:
                    BuildColourChaseEffectAnimation();
                    break;

                // Rainbow uses its own fixed colours, so zone edits do not affect it.
                case LedEffect.EffectType.Rainbow:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();

            }
        }

        /// <summary>
        /// Points the colour picker at the selected callout's zone; if the sender was not a
        /// ColourCalloutControl, the picker is left unchanged.
        /// </summary>
        private void RadioButtonCheckedHandled(ColourCalloutControl colourCalloutControl)
        {
            if (colourCalloutControl == null)
            {
                return;
            }
            w_colourPicker.DataContext = colourCalloutControl.ColourZone;
        }

        void Event_RadioButtonChecked(object sender, RoutedEventArgs e)
        {
            RadioButtonCheckedHandled(sender as ColourCalloutControl);
        }

        /// <summary>
        /// Builds the selected effect's preview and shows only the sliders it uses: brightness only
        /// for rainbow, and duration for every effect except none.
        /// </summary>
        void Event_EffectChanged(object sender, RoutedEventArgs e)
        {
           
            switch (w_effectType.SelectedEffect)
            {
                case LedEffect.EffectType.None:
                    BuildNoneEffectAnimation();
                    w_brightnessSlider.Value = 1;
                    w_brightnessGrid.Visibility = Visibility.Hidden;
                    w_durationGrid.Visibility = Visibility.Hidden;
                    break;

                case LedEffect.EffectType.Breathing:
                    BuildBreathEffectAnimation();
                    w_brightnessSlider.Value = 1;
                    w_brightnessGrid.Visibility = Visibility.Hidden;
                    w_durationGrid.Visibility = Visibility.Visible;
                    break;

                case LedEffect.EffectType.Heartbeat:
                    BuildHeartbeatEffectAnimation();
                    w_brightnessSlider.Value = 1;
                    w_brightnessGrid.Visibility = Visibility.Hidden;
                    w_durationGrid.Visibility = Visibility.Visible;
                    break;

                // Rainbow keeps the current brightness, because its glow comes from the brightness
                // slider.
                case LedEffect.EffectType.Rainbow:
                    BuildRainbowEffectAnimation();
                    w_brightnessGrid.Visibility = Visibility.Visible;
                    w_durationGrid.Visibility = Visibility.Visible;
                    break;

                case LedEffect.EffectType.ColourCycle:
                    // The slider is set before building, because the builder copies its value into
                    // glow.
                    w_brightnessSlider.Value = 1;
                    BuildColourCycleEffectAnimation();
                    w_brightnessGrid.Visibility = Visibility.Hidden;
                    w_durationGrid.Visibility = Visibility.Visible;
                    break;

                case LedEffect.EffectType.ColourChase:
                    w_brightnessSlider.Value = 1;
                    BuildColourChaseEffectAnimation();
                    w_brightnessGrid.Visibility = Visibility.Hidden;
                    w_durationGrid.Visibility = Visibility.Visible;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Durations are fixed when the keyframes are built, so each timed effect is rebuilt when
        /// the speed changes; none has no timing.
        /// </summary>
        void Event_SpeedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            
            switch (w_effectType.SelectedEffect)
            {
                case LedEffect.EffectType.Breathing:
                    BuildBreathEffectAnimation();
                    break;

                case LedEffect.EffectType.Heartbeat:
                    BuildHeartbeatEffectAnimation();
                    break;

                case LedEffect.EffectType.Rainbow:
                    BuildRainbowEffectAnimation();
                    break;

                case LedEffect.EffectType.ColourCycle:
                    BuildColourCycleEffectAnimation();
                    break;

                case LedEffect.EffectType.ColourChase:
                    BuildColourChaseEffectAnimation();
                    break;

                case LedEffect.EffectType.None:
                    break; 

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Brightness drives glow only under rainbow; other effects set or animate glow themselves,
        /// so changes made under them are ignored.
        /// </summary>
        void Event_BrightnessSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            if (w_effectType.SelectedEffect != LedEffect.EffectType.Rainbow)
            {
                return;
            }
            // The same new value goes to all three rectangles.
            w_zoneOneRect.GlowOpacity = e.NewValue;
            w_zoneTwoRect.GlowOpacity = e.NewValue;
            w_zoneThreeRect.GlowOpacity = e.NewValue;
        }

        void Event_BrightnessSliderLoaded(object sender, RoutedEventArgs e)
        {
            
        }
    }

    
}
