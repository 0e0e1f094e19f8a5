/*
 * Holds one claim in a dependency tree and prints the tree as indented text. A node gets its
 * parent at construction and works out its depth once, by walking up the parent chain. The
 * constructor does not add the node to the parent's Children, so the caller must link it with
 * AddChild or AddChildren. PrintAllNodes writes the node itself and then recurses into the
 * children in list order.
 */
using System;
using System.Collections.Generic;

namespace EVNELOR.Data.Claims
{
    public class ClaimTreeNode
    {
        /// <summary>
        /// Depth is fixed here. Parent has a private setter, so the chain that Depth was computed
        /// from cannot change later.
        /// </summary>
        public ClaimTreeNode(int claimNumber, ClaimTreeNode parent)
        {
            ClaimNumber = claimNumber;
            Parent = parent;
            Children = new List<ClaimTreeNode>();
            Depth = GetDepth();
        }

        /// <summary>
        /// 請求項番号を返します
        /// </summary>
        public int ClaimNumber { get; private set; }
        /// <summary>
        /// 親の請求項を返します。
        /// </summary>
        public ClaimTreeNode Parent { get; private set; }
        /// <summary>
        /// 引用請求項のリストを返します。
        /// 例えば 1,2,3 が直接引用された場合、
        /// リストには直接引用された3つの値が含まれます。
        /// </summary>
        public List<ClaimTreeNode> Children { get; private set; }
        /// <summary>
        /// 最上の階層を0とした場合の、自身の階層を返します。
        /// </summary>
        public int Depth { get; private set; }
        
        private int GetDepth()
        {
            int depth = 0;

            ClaimTreeNode t = this;
            while (t.Parent != null)
            {
                t = t.Parent;
                depth++;
            }

            return depth;
        }

        public ClaimTreeNode AddChild(ClaimTreeNode node)
        {
            Children.Add(node);

            return node;
        }

        public void AddChildren(IEnumerable<ClaimTreeNode> nodes)
        {
            Children.AddRange(nodes);
        }

        public void PrintAllNodes()
        {
            string text;
            // A node numbered 0 prints an empty line. Any other node reads Parent.ClaimNumber, so
            // it must have a parent. Direct children of a 0-numbered node get the ・ mark.
            if (ClaimNumber == 0)
            {
                text = string.Empty;
            }
            else if (Parent.ClaimNumber == 0)
            {
                text = "⌐ ・" + ClaimNumber.ToString();
            }
            else
            {
                text = "⌐ " + ClaimNumber.ToString();
            }

            int length;
            // The indent is 4 spaces per level below depth 1. For example, depth 3 with text "⌐ 5"
            // (3 characters) pads to 11, giving 8 spaces; depths 0 and 1 get no indent.
            if (Depth > 1)
            {
                length = 4 * (Depth - 1) + text.Length;
            }
            else
            {
                length = 0;
            }

            Console.WriteLine(text.PadLeft(length));

            Children.ForEach(c => c.PrintAllNodes());
        }
    }
}
