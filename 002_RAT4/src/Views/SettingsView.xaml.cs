/*
 * Settings page host. On a language change it refreshes the name shown in each settings tab header
 * and its own two button captions, which are also set when the template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT4.Views
{
	public partial class SettingsView : UserControl
	{
		#region Public Methods
		public SettingsView()
		{
			InitializeComponent();
			Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			w_windowsSettings.Content = Pr0fileEditorForms.Localize.WindowsMouseSettings.ToUpper();
			w_resetToFactory.Content = Pr0fileEditorForms.Localize.ResetToFactoryDefaults.ToUpper();
		}
		
		#endregion

		#region Event Handlers

		private void Event_LanguageChanged(NoArgs argument)
		{
			// For each tab, this finds the generated container and the first ContentPresenter in
			// its visual tree. It then gets the w_name TextBlock from that presenter's template
			// and pushes and re-reads its text binding, so the header shows the name in the new
			// language.
			for (int i = 0; i < w_settingsTabControl.Items.Count; i++)
			{
				var item = w_settingsTabControl.ItemContainerGenerator.ContainerFromItem(w_settingsTabControl.Items[i]);
				var presenter = FindVisualChild<ContentPresenter>(item);

				var bindingExpression = ((TextBlock)presenter.ContentTemplate.FindName("w_name", presenter)).GetBindingExpression(TextBlock.TextProperty);
				bindingExpression.UpdateSource();
				bindingExpression.UpdateTarget();
			}
			
			w_windowsSettings.Content = Pr0fileEditorForms.Localize.WindowsMouseSettings.ToUpper();
			w_resetToFactory.Content = Pr0fileEditorForms.Localize.ResetToFactoryDefaults.ToUpper();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Depth-first search that returns the first descendant of the requested type, checking
		/// each child before that child's own subtree. Returns null when nothing matches.
		/// </summary>
		private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
		{
			// Search immediate children
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);

				if (child != null && child is childItem)
				{
					return (childItem)child;
				}
				else
				{
					childItem childOfChild = FindVisualChild<childItem>(child);

					if (childOfChild != null)
						return childOfChild;
				}
			}
			return null;
		}

		#endregion
	}
}
