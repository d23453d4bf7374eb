using System;

namespace SFP.GUI
{
    public partial class SfpPamManager
    {
        /// <summary>
        /// Tag of a start lag node in the tree.
        /// </summary>
        private class TreeViewSlTagInfo
        {
            public int id;
            public int hOvId;
            public int nr;
            public DateTime start;
        }

        /// <summary>
        /// Tag of a skive (entry) node in the tree.
        /// </summary>
        private class TreeViewSkiveTagInfo
        {
            public int id;
            public int deltId;
            public int nr;
        }

        /// <summary>
        /// Tag of an entry in the list view.
        /// </summary>
        private class ListViewTagInfo
        {
            public int id;
            public int deltId;
            public int hOvId;
            public int stevneId;
        }
    }
}
