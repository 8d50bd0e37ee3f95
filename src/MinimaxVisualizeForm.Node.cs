/*
 * Each Node mirrors one Minimax.Uzel for display. It holds the child Nodes, its depth, a score
 * computed once when the Node is built, a copy of the per-category scores, its last drawn screen
 * centre and a fold flag. GetSubtreeWidth gives the horizontal space the layout reserves for the
 * node and everything shown below it.
 */
using System.Collections.Generic;

namespace Lov_na_kraliky
{
    partial class MinimaxVisualizeForm
    {
        internal class Node
        {
            public Node(Minimax.Uzel treeNode, int childCount, int level)
            {
                TreeNode = treeNode;
                _Children = new List<Node>(childCount);
                _Level = level;
                // Both values are taken once, here: the score from this node's board and rules,
                // and then the shared static categories, copied into a new dictionary so this node
                // keeps its own entries whatever later happens to the static one.
                _Evaluation = Ohodnoceni.Ohodnocovaci_fce(treeNode.Sach, treeNode.Pravidla);
                _EvaluationCategories = new Dictionary<string, int>(Ohodnoceni.EvaluationCategories);
            }

            public Minimax.Uzel TreeNode
            {
                get { return _TreeNode; }
                private set { _TreeNode = value; }
            }

            public int X
            {
                get { return _X; }
                set { _X = value; }
            }

            public int Y
            {
                get { return _Y; }
                set { _Y = value; }
            }

            public bool Collapsed
            {
                get { return _Collapsed; }
                set { _Collapsed = value; }
            }

            public List<Node> Children
            {
                get { return _Children; }
            }

            public int Level
            {
                get { return _Level; }
            }

            public int Evaluation
            {
                get { return _Evaluation; }
            }

            public Dictionary<string, int> EvaluationCategories
            {
                get { return _EvaluationCategories; }
            }

            public int GetSubtreeWidth()
            {
                // A folded node or a leaf takes 110 px. An unfolded node takes the sum of its
                // children's widths, so an unfolded node with three folded children gets 330.
                if (Collapsed || Children.Count == 0)
                    return MinimalWidth;
                else
                {
                    int result = 0;
                    foreach (Node child in Children)
                        result += child.GetSubtreeWidth();

                    return result;
                }
            }

            public const int MinimalWidth = 110;

            private Minimax.Uzel _TreeNode;
            private int _X;
            private int _Y;
            /// <summary>
            /// Nodes start folded, so only the root, which the form unfolds, shows its children at
            /// first.
            /// </summary>
            private bool _Collapsed = true;
            private List<Node> _Children;
            private int _Level;
            private int _Evaluation;
            private Dictionary<string, int> _EvaluationCategories;
        }
    }
}
