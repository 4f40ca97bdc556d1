using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARVITIA
{
    /// <summary>
    /// Band slider of DlgEq. A grouped slider shows its group colour as its background.
    /// </summary>
    public class Fader : TrackBar
    {
        // one colour per SlGroup slot (8)
        private static readonly Color[] GroupCol = { Color.Red, Color.Blue, Color.Green, Color.Magenta, Color.Orange, Color.Cyan, Color.Brown, Color.Gray };
        private int group = -1, groupCol = -1;
        private bool inGroup;

        /// <summary>
        /// Committed group slot 0..7, -1 when the slider belongs to no group.
        /// </summary>
        public int nGroup
        {
            get { return group; }
            set { group = value; Recolor(); }
        }

        /// <summary>
        /// True for a member of a pending (Ctrl+click) or committed group.
        /// </summary>
        public bool bGroup
        {
            get { return inGroup; }
            set { inGroup = value; Recolor(); }
        }

        /// <summary>
        /// Colour slot 0..7, -1 for none.
        /// </summary>
        public int nGroupCol
        {
            get { return groupCol; }
            set { groupCol = value; Recolor(); }
        }

        private void Recolor()
        {
            int c = groupCol >= 0 ? groupCol : group;
            BackColor = inGroup && c >= 0 && c < GroupCol.Length ? GroupCol[c] : SystemColors.Control;
        }
    }
}
