namespace Jalvolio.PowerMap
{
    /// <summary>
    /// Personal (re-)implemented version of the default TreeNode.
    /// It uses additionally an index attribute for distinctive identification of
    /// each item and its correlation to the topology (Drag&Drop Feature).
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PMTreeNode
        : System.Windows.Forms.TreeNode
    {
        /// <summary>
        /// ID of the item.
        /// </summary>
        private int InternIndex = -1;

        /// <summary>
        /// Default constructor of PMTreeNode.
        /// </summary>
        public PMTreeNode()
            : base()
        { }

        /// <summary>
        /// Constructor of PMTreeNode.
        /// </summary>
        /// <param name="Text">Text to display on the item in the tree.</param>
        public PMTreeNode(string Text)
            : base()
        {
            // Only the display text is set; the index stays at -1 until SetIndex is called, so -1
            // marks a node not yet tied to a topology item.
            this.Text = Text;
        }

        /// <summary>
        /// Gets the ID of the item.
        /// </summary>
        /// <returns>The ID.</returns>
        public int GetIndex() { return InternIndex; }

        /// <summary>
        /// Sets the ID of the item.
        /// </summary>
        /// <param name="idx">The ID.</param>
        public void SetIndex(int idx) { InternIndex = idx; }
    }
}
