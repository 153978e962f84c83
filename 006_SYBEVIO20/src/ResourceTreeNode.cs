using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SYBEVIO2._0
{
    /// <summary>
    /// The tree nodes that the forms' .resx files hold (trvVideoType.Nodes, trvEventType.Nodes),
    /// which the code looks up by Name and whose Tag it reads. Mono's TreeNode leaves the name
    /// and the tag out when it is deserialized from a resource, so the nodes are stored as this
    /// TreeNode, which restores both from the same serialized fields.
    /// </summary>
    [Serializable]
    public class ResourceTreeNode : TreeNode
    {
        public ResourceTreeNode()
        {
        }

        protected ResourceTreeNode(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
            foreach (SerializationEntry entry in serializationInfo)
            {
                if (entry.Name == "Name")
                {
                    Name = (string)entry.Value;
                }
                else if (entry.Name == "UserData")
                {
                    Tag = entry.Value;
                }
            }
        }
    }
}
