/*
 * Keeps a combo box of LED effects and a SelectedEffect dependency property in step in both
 * directions. When the property is set, its change callback selects the matching combo box item.
 * When the user picks an item, the selection handler reads the effect stored in that item's Tag,
 * writes it to SelectedEffect and raises the bubbling SelectedEffectChanged routed event. The item
 * Tags are assigned in the constructor after InitializeComponent, and the selection handler is
 * ignored until construction has finished. Item captions are localized at construction and again
 * on every language change event.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo.CustomArgs;
using Zalvazo.Devices.Settings;
using LedEffectType=Zalvazo.Devices.Settings.LedEffect.EffectType;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for EffectComboBox.xaml
    /// </summary>
    public partial class EffectComboBox : UserControl
    {
        #region Effect

        /// <summary>
        /// Defaults to None. WPF runs the change callback only when the stored value actually
        /// changes, so setting the same effect again leaves the combo box alone.
        /// </summary>
        public static readonly DependencyProperty SelectedEffectProperty = DependencyProperty.Register(
            "SelectedEffect", typeof(LedEffectType), typeof(EffectComboBox),
            new FrameworkPropertyMetadata(LedEffectType.None, FrameworkPropertyMetadataOptions.AffectsRender,
                                          Event_SelectedEffectPropertyChanged));

        private static void Event_SelectedEffectPropertyChanged(DependencyObject dependencyObject,
                                                                DependencyPropertyChangedEventArgs
                                                                    dependencyPropertyChangedEventArgs)
        {
            // The callback is static and shared by all instances, so it finds the control that
            // owns the changed value through the dependency object.
            EffectComboBox effectComboBox = dependencyObject as EffectComboBox;
            if (effectComboBox != null)
            {
                effectComboBox.OnSelectedEffectPropertyChanged(
                    (LedEffectType) dependencyPropertyChangedEventArgs.OldValue,
                    (LedEffectType) dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        /// <summary>
        /// Maps the effect to its item by direct reference rather than through the Tags. Adding an
        /// effect therefore needs a new item here, a Tag in the constructor and a caption in
        /// ApplyLocalization.
        /// </summary>
        private void OnSelectedEffectPropertyChanged(LedEffectType oldValue, LedEffectType newValue)
        {
            switch (newValue)
            {
                case LedEffectType.None:
                    w_comboBox.SelectedItem = w_noEffect;
                    break;
                case LedEffectType.Breathing:
                    w_comboBox.SelectedItem = w_breathing;
                    break;
                case LedEffectType.Heartbeat:
                    w_comboBox.SelectedItem = w_heartbeat;
                    break;
                case LedEffectType.Rainbow:
                    w_comboBox.SelectedItem = w_rainbow;
                    break;
                case LedEffectType.ColourCycle:
                    w_comboBox.SelectedItem = w_colourCycle;
                    break;
                case LedEffectType.ColourChase:
                    w_comboBox.SelectedItem = w_colourChase;
                    break;
                default:
                    // Any effect with no matching item throws, including a value that arrives
                    // through a binding.
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        /// <summary>
        /// Stays false while XAML loads. A selection change raised then would unbox a Tag that has
        /// not been assigned yet.
        /// </summary>
        private bool m_initialized;

        public EffectComboBox()
        {
            InitializeComponent();
            w_noEffect.Tag = LedEffectType.None;
            w_breathing.Tag = LedEffectType.Breathing;
            w_colourChase.Tag = LedEffectType.ColourChase;
            w_colourCycle.Tag = LedEffectType.ColourCycle;
            w_heartbeat.Tag = LedEffectType.Heartbeat;
            w_rainbow.Tag = LedEffectType.Rainbow;

            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            ApplyLocalization();
            m_initialized = true;
            // Takes the effect from whatever item the XAML selected at load, now that the Tags
            // exist. Nothing happens if no item is selected, and the event arguments are never
            // read.
            Event_ComboBoxSelectionChanged(this, null);
        }

        [Category("Led Effect")]
        public LedEffectType SelectedEffect
        {
            get { return (LedEffectType)GetValue(SelectedEffectProperty); }
            set { SetValue(SelectedEffectProperty, value); }
        }

        #region Routed events

        public static readonly RoutedEvent SelectedEffectChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedEffectChanged", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (EffectComboBox));

        public event RoutedEventHandler SelectedEffectChanged
        {
            add { AddHandler(SelectedEffectChangedEvent, value); }
            remove { RemoveHandler(SelectedEffectChangedEvent, value); }
        }

        #endregion

        private void ApplyLocalization()
        {
            w_noEffect.Content = Localize.NoEffect;
            w_breathing.Content = Localize.Breathing;
            w_heartbeat.Content = Localize.Heartbeat;
            w_rainbow.Content = Localize.Rainbow;
            w_colourCycle.Content = Localize.ColourCycle;
            w_colourChase.Content = Localize.ColourChase;
        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }

        /// <summary>
        /// The user's choice flows out through SelectedEffect. Its callback then selects the item
        /// that is already selected.
        /// </summary>
        private void Event_ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!m_initialized)
            {
                return;
            }
            if (w_comboBox.SelectedItem == null)
            {
                return;
            }

            // Items that are not ComboBoxItem are skipped. The cast at the next step assumes every
            // ComboBoxItem carries an effect Tag.
            ComboBoxItem comboBoxItem = w_comboBox.SelectedItem as ComboBoxItem;
            if (comboBoxItem != null)
            {
                var selectedMode = (LedEffectType) comboBoxItem.Tag;
                SelectedEffect = selectedMode;
                // The routed event is raised even when SelectedEffect did not change, for example
                // on the construction-time call.
                var ev = new RoutedEventArgs(SelectedEffectChangedEvent);
                RaiseEvent(ev);
            }
        }
    }
}
