/*
 * Renders a node's subtree as connector-prefixed lines appended to text.
 */
using System.Windows.Forms;

static public class TreeNodeExtensions
{
  public static void AppendTreeText(this TreeNode node, string blanks, bool isLastChild, ref string text)
  {
    text += blanks;

    //Node Connection
    if (isLastChild)
    {
      text += @"└";
      blanks += @" ";
    }
    else
    {
      text += @"├";
      blanks += @"│";
    }

    text += node.Text + System.Environment.NewLine;

    for (int i = 0; i < node.Nodes.Count; i++)
    {
      // Only the last child gets └; its descendants then get a space, not │, in their prefix.
      node.Nodes[i].AppendTreeText(blanks, i == node.Nodes.Count - 1, ref text);
    }
  }
}
