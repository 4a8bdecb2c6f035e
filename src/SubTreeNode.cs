/*
 * A tree node that carries an SDO address and a set of parameter texts keyed by string. Both
 * constructors create the empty dictionary, so ParamText is never null.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CanMonitor
{
    public class SubTreeNode : TreeNode
    {
        public SDOIndex Sdo;

        public Dictionary<string, string> ParamText;

        public SubTreeNode()
            : base()
        {
            ParamText = new Dictionary<string, string>();
        }

        public SubTreeNode(string text)
            : base(text)
        {
            ParamText = new Dictionary<string, string>();
        }

    }
}
