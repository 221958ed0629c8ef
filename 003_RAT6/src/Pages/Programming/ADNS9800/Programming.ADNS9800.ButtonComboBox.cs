/*
 * Wraps a combo box that picks one mouse control from a fixed set and exposes the choice as a
 * ButtonId dependency property. Setting ButtonId, in code or by binding, runs the static change
 * callback, which passes control to OnButtonIdPropertyChanged to select the matching item.
 * Selection changes in the inner combo box are re-raised through this control's own
 * SelectionChanged event. The constructor tags each button image with its ButtonId. When a
 * selection handler reads the selected item's image, it recovers the id from that image's Tag and
 * keeps the image for SetImage.
 */
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;

namespace RAT6.Pages.Programming.ADNS9800
{
    public partial class ButtonComboBox : UserControl
    {
        /// <summary>
        /// Defaults to Undefined. WPF does not invoke the change callback for the default, so until
        /// a value is set the inner combo box keeps its own initial selection. AffectsRender asks
        /// WPF to re-render the control whenever the id changes.
        /// </summary>
        public static readonly DependencyProperty ButtonIdProperty =
            DependencyProperty.Register("ButtonId", typeof(Rat6Interface.ButtonId), typeof(ButtonComboBox),
            new FrameworkPropertyMetadata(Rat6Interface.ButtonId.Undefined, FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(Event_OnButtonIdPropertyChanged)));

        /// <summary>
        /// Image of the last picked item. It is assigned only in
        /// Event_ButtonSelect_SelectionChanged, so Image stays null until that handler has run.
        /// </summary>
        private Image m_selectedImage;

        /// <summary>
        /// Raised with this control as sender, passing along the inner combo box's original event
        /// args unchanged.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        public Image Image
        {
            get { return m_selectedImage; }
        }

        [System.ComponentModel.Category("Button Combo Box")]
        public Rat6Interface.ButtonId ButtonId
        {
            get
            {
                return (Rat6Interface.ButtonId)GetValue(ButtonIdProperty);
            }
            set
            {
                SetValue(ButtonIdProperty, value);
            }
        }

        public ButtonComboBox()
        {
            InitializeComponent();

            // Each image's Tag holds its ButtonId. Event_ButtonSelect_SelectionChanged casts the
            // selected image's Tag back to ButtonId, so an image reached through a selected item
            // without a ButtonId tag would make that cast fail.
            w_noButtonImage.Tag = Rat6Interface.ButtonId.UnSelected;
            w_rightButtonImage.Tag = Rat6Interface.ButtonId.RightMouseButton;
            w_scrollWheelButtonImage.Tag = Rat6Interface.ButtonId.ScrollWheelClick;
            w_forwardsButtonImage.Tag = Rat6Interface.ButtonId.Forwards;
            w_backButtonImage.Tag = Rat6Interface.ButtonId.Back;

            w_dpiDownButtonImage.Tag = Rat6Interface.ButtonId.DpiDownButton;
            w_dpiUpButtonImage.Tag = Rat6Interface.ButtonId.DpiUpButton;
            w_precsionAimImage.Tag = Rat6Interface.ButtonId.PrecisionAimButton;
            w_scrollWheelForwardImage.Tag = Rat6Interface.ButtonId.ScrollWheelForwards;
            w_scrollWheelBackImage.Tag = Rat6Interface.ButtonId.ScrollWheelBack;
            w_thumbScrollAntiClockwiseImage.Tag = Rat6Interface.ButtonId.ThumbBarrelAntiClockwise;
            w_thumbScrollClockwiseImage.Tag = Rat6Interface.ButtonId.ThumbBarrelClockwise;
            
            // Hooks the inner combo box so that its selection changes reach this control's
            // SelectionChanged subscribers.
            w_buttonSelection.SelectionChanged += new SelectionChangedEventHandler(Event_ButtonSelection_SelectionChanged);
        }

        /// <summary>
        /// Fills the item captions and must be called after construction. The two rocker items get
        /// fixed text instead of localized strings.
        /// </summary>
        public void ApplyLocalizationStrings()
        {
            w_noButtonItem.Content = Localize.NoButton;
            w_rightButtonItem.Content = Localize.RightMouseButton;
            w_scrollWheelButtonItem.Content = Localize.ScrollWheelButton;
            w_forwardsButtonItem.Content = Localize.ForwardsButton;
            w_backButtonItem.Content = Localize.BackButton;

            w_dpiUpButtonItem.Content = "Rocker Up";
            w_dpiDownButtonItem.Content = "Rocker Down";
            w_precsionAimItem.Content = Localize.PrecisionAim;

            w_scrollWheelForwardItem.Content = Localize.ScrollWheelForward;
            w_scrollWheelBackItem.Content = Localize.ScrollWheelBack;
            w_thumbScrollAntiClockwiseItem.Content = Localize.ThumbScrollRight;
            w_thumbScrollClockwiseItem.Content = Localize.ThumbScrollLeft;
        }

        /// <summary>
        /// Copies Source and Opacity from the stored picked image onto destination, so the target
        /// shows both the picture and any dimming of the selected item. Image must be non-null when
        /// this is called.
        /// </summary>
        public void SetImage(Image destination)
        {
            destination.Source = Image.Source;
            destination.Opacity = Image.Opacity;
        }

        /// <summary>
        /// Maps an id to its combo box item, and each listed id selects exactly one item.
        /// UnSelected selects the no-button item, while any other id, such as Undefined, leaves the
        /// current selection unchanged. Setting SelectedItem here raises the inner
        /// SelectionChanged, so outside listeners also hear programmatic changes.
        /// </summary>
        protected void OnButtonIdPropertyChanged(Rat6Interface.ButtonId oldValue, Rat6Interface.ButtonId newValue)
        {
            switch (newValue)
            {
                case Rat6Interface.ButtonId.Back:
                    w_buttonSelection.SelectedItem = w_backButtonItem;
                    break;

                case Rat6Interface.ButtonId.Forwards:
                    w_buttonSelection.SelectedItem = w_forwardsButtonItem;
                    break;

                case Rat6Interface.ButtonId.PrecisionAimButton:
                    w_buttonSelection.SelectedItem = w_precsionAimItem;
                    break;

                case Rat6Interface.ButtonId.RightMouseButton:
                    w_buttonSelection.SelectedItem = w_rightButtonItem;
                    break;

                case Rat6Interface.ButtonId.ScrollWheelBack:
                    w_buttonSelection.SelectedItem = w_scrollWheelBackItem;
                    break;

                case Rat6Interface.ButtonId.ScrollWheelClick:
                    w_buttonSelection.SelectedItem = w_scrollWheelButtonItem;
                    break;

                case Rat6Interface.ButtonId.ScrollWheelForwards:
                    w_buttonSelection.SelectedItem = w_scrollWheelForwardItem;
                    break;

                case Rat6Interface.ButtonId.DpiUpButton:
                    w_buttonSelection.SelectedItem = w_dpiUpButtonItem;
                    break;

                case Rat6Interface.ButtonId.DpiDownButton:
                    w_buttonSelection.SelectedItem = w_dpiDownButtonItem;
                    break;

                case Rat6Interface.ButtonId.ThumbBarrelClockwise:
                    w_buttonSelection.SelectedItem = w_thumbScrollClockwiseItem;
                    break;

                case Rat6Interface.ButtonId.ThumbBarrelAntiClockwise:
                    w_buttonSelection.SelectedItem = w_thumbScrollAntiClockwiseItem;
                    break;

                default:
                    {
                        if(newValue == Rat6Interface.ButtonId.UnSelected)
                        {
                            w_buttonSelection.SelectedItem = w_noButtonItem;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Static WPF callback. The type check limits it to ButtonComboBox instances before it
        /// forwards both the old and new values.
        /// </summary>
        private static void Event_OnButtonIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = d as ButtonComboBox;

            if(comboBox != null)
            {
                comboBox.OnButtonIdPropertyChanged((Rat6Interface.ButtonId)e.OldValue, (Rat6Interface.ButtonId)e.NewValue);
            }
        }

        private void Event_ButtonSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed.
            if(SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }

        /// <summary>
        /// Returns null when nothing is selected, when the selected item is not a ComboBoxItem, or
        /// when its Tag is not an Image.
        /// </summary>
        private Image GetSelectedImage()
        {
            Image retVal = null;
            ComboBoxItem comboItem = null;

            if (w_buttonSelection.SelectedItem != null)
            {
                comboItem = w_buttonSelection.SelectedItem as ComboBoxItem;
                if (comboItem != null)
                {
                    retVal = comboItem.Tag as Image;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stores the picked image for Image and SetImage, then writes its tagged id back to
        /// ButtonId. That set runs OnButtonIdPropertyChanged, which reselects the same item.
        /// Because SelectedItem does not actually change, WPF raises no further selection change.
        /// </summary>
        private void Event_ButtonSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Image selectedImage = GetSelectedImage();
            m_selectedImage = selectedImage;
            this.ButtonId = (Rat6Interface.ButtonId)selectedImage.Tag;
        }
    }
}
