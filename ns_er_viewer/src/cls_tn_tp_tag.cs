/*
 * Holds the tree node, tab page and TableLayoutPanel that belong to one entry, together with the
 * node text, the node name and the tab page name. The three control references start as null, and
 * no code in this class assigns them.
 */
using System.Windows.Forms;
//.................................................................................
namespace ns_er_viewer
{
    //.....................................................................
    class cls_tn_tp_tag
    {
        internal TreeNode p_treenode { get; set; } = null;
        internal TabPage p_tabpage { get; set; } = null;
        internal TableLayoutPanel p_tlp { get; set; } = null;
        //.................................................................
        internal string p_treenode_text { get; set; } = null;
        /// <summary>
        /// Set only by the three-argument constructor, like the other two strings.
        /// </summary>
        internal string p_treenode_name { get; set; } = null;
        internal string p_tabpage_name { get; set; } = null;
        //.................................................................
        internal cls_tn_tp_tag() { }
        //.................................................................
        internal cls_tn_tp_tag(string l_treenode_text, string l_tabpage_name, 
                               string l_treenode_name)
        {
            // Each string is first set to empty and then at once set to the argument, so a null
            // argument still leaves the property null.
            p_treenode_text = string.Empty;
            p_treenode_text = l_treenode_text;
            //---------
            p_treenode_name = string.Empty;
            p_treenode_name = l_treenode_name;
            //---------
            p_tabpage_name = string.Empty;
            p_tabpage_name = l_tabpage_name;
        }
        //.................................................................
    }
    //.....................................................................
}
