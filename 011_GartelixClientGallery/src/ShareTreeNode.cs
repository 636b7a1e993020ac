/*
 * Extends the WinForms tree node so each node can carry a ShareSummary alongside its usual text,
 * images and children.
 */
using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    class ShareTreeNode : System.Windows.Forms.TreeNode
    {
        private ShareSummary _summary;
        /// <summary>
        /// A plain get/set with no checks; the value is only held here, and nothing in this class
        /// reads it.
        /// </summary>
        public ShareSummary Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }


        /// <summary>
        /// These constructors pass straight to the matching TreeNode constructors and leave the
        /// summary at its default until Summary is assigned.
        /// </summary>
        public ShareTreeNode()
            : base()
        {
        }

        public ShareTreeNode(string text)
            : base(text)
        {
        }

        public ShareTreeNode(string text, System.Windows.Forms.TreeNode[] children)
            : base(text, children)
        {
        }

        public ShareTreeNode(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex)
        {
        }

        public ShareTreeNode(string text, int imageIndex, int selectedImageIndex, System.Windows.Forms.TreeNode[] children)
            : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        /// <summary>
        /// Only the summary is set here, so a caller that wants a visible label must assign Text
        /// separately.
        /// </summary>
        public ShareTreeNode(ShareSummary summary)
            : base()
        {
            _summary = summary;
        }
    }
}
