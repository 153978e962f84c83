using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace uniTree
{
	/// <summary>
	/// The menu roots of Map.resx (and their children) are stored as this type. Mono's TreeNode
	/// keeps only the text, images by index, check and children when it is deserialized;
	/// the callers find the roots by Name ("Map", "User") and the pages by Name, and the tree
	/// picks icons by ImageKey; the workstation's type trees (frmLogPlayback, frmNewVideoPlayback)
	/// are stored as this type too and read their nodes by Name and Tag. Those are read back here.
	/// </summary>
	[Serializable]
	public class MapNode : TreeNode
	{
		public MapNode()
		{
		}

		protected MapNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Name":
						this.Name = (string)entry.Value;
						break;
					case "ImageKey":
						this.ImageKey = (string)entry.Value;
						break;
					case "SelectedImageKey":
						this.SelectedImageKey = (string)entry.Value;
						break;
					case "UserData":
						this.Tag = entry.Value;
						break;
				}
			}
		}
	}
}
