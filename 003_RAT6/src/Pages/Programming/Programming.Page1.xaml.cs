/*
 * Builds a lookup of the page's CommandSection children keyed by the number in each Tag. It then
 * copies the band, role and axis of every entry in Rat6Interface.Instance.ControlAssignments into
 * the section with the same key.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Pr0fileEditorForms;
using Zalvazo.ProfileControl;
using Zalvazo.RATPro;

namespace RAT6.Pages.Programming
{
    public partial class Page1 : UserControl
    {
        private Dictionary<int, CommandSection> m_sections;
        private List<CommandSection> m_sectionList;
        public Page1()
        {
            InitializeComponent();

            // determine inital contextual menu band information
            m_sections = new Dictionary<int, CommandSection>();

            m_sectionList = new List<CommandSection>();

            foreach(FrameworkElement x in LayoutRoot.Children)
            {
                if (x is CommandSection)
                {
                    var section = x as CommandSection;
                    // Tag must be a numeric string, and each number may appear only once.
                    // Otherwise int.Parse or Add throws.
                    m_sections.Add(int.Parse((string)section.Tag), section);
                }
            }

            foreach (var x in Rat6Interface.Instance.ControlAssignments)
            {
                // Every assignment key needs a matching section, or the indexer throws
                // KeyNotFoundException.
                var cs = m_sections[x.Key];

                cs.Band = (uint)x.Value.Band;
                cs.Role = x.Value.Role;
                cs.DirectionalAxis = x.Value.DirectionalAxis;
            }
        }
    }
}
