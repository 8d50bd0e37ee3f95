/*
 * Shows a minimax search tree in a pannable window. The constructor copies the Uzel tree into Node
 * objects, and each Paint draws the tree starting at the root. Each node is drawn as a small 5×5
 * board showing its pieces, with its depth, its score and the Uzel's own value above it. Dragging
 * with the left button moves the view. A double-click folds or unfolds the node under the last
 * mouse-down point. A right-click lists that node's score categories in a context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Lov_na_kraliky
{
    internal partial class MinimaxVisualizeForm : Form
    {
        public MinimaxVisualizeForm(Minimax.Uzel minimaxTree)
        {
            InitializeComponent();

            _StringFormat = new StringFormat();
            _StringFormat.Alignment = StringAlignment.Center;
            _StringFormat.LineAlignment = StringAlignment.Center;

            Tree = GenerateVisualizedTree(minimaxTree, 0);
            Tree.Collapsed = false;

            // The view starts with the root centred horizontally on the canvas and 100 px below
            // its top.
            _OffsetX = canvasPictureBox.ClientSize.Width / 2;
            _OffsetY = 100;
        }

        public Node Tree
        {
            get { return _Tree; }
            private set { _Tree = value; }
        }

        protected Node GenerateVisualizedTree(Minimax.Uzel minimaxSubtree, int level)
        {
            if (minimaxSubtree == null)
                throw new ArgumentNullException("minimaxSubtree");

            Node newNode = new Node(minimaxSubtree, minimaxSubtree.potomci.Count, level);

            foreach (Minimax.Uzel node in minimaxSubtree.potomci)
            {
                newNode.Children.Add(GenerateVisualizedTree(node, level + 1));
            }

            return newNode;
        }

        private void canvasPictureBox_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // After this shift, DrawSubtree works in coordinates relative to the root, which is
            // placed at (0,0).
            e.Graphics.TranslateTransform(_OffsetX, _OffsetY);

            DrawSubtree(e.Graphics, 0, 0, Tree);
        }

        protected void DrawSubtree(Graphics g, int x, int y, Node subtree)
        {
            // The 70×70 box starts NodeRadius (35) up and left, so it is centred on (x,y).
            Rectangle chessBoardRect = new Rectangle(x - NodeRadius, y - NodeRadius, 70, 70);

            // Stores the centre in canvas coordinates, pan offset included, so GetNodeFromPoint
            // can compare it with mouse positions. Nodes that are hidden keep the last position
            // they were drawn at.
            subtree.X = x + (int)_OffsetX;
            subtree.Y = y + (int)_OffsetY;

            if (!subtree.Collapsed)
            {
                int subtreeWidth = subtree.GetSubtreeWidth();

                // Children sit side by side across the parent's width, each centred in its own
                // slot. For child widths 110, 220 and 110, the total is 440, the start is x−220,
                // and the children land at x−165, x and x+165.
                int _x = x - subtreeWidth / 2;

                for (int i = 0; i < subtree.Children.Count; i++)
                {
                    Node child = subtree.Children[i];

                    _x +=
                        (i > 0 ? subtree.Children[i - 1].GetSubtreeWidth() / 2 : 0)
                        + child.GetSubtreeWidth() / 2
                    ;
                    int childX = _x;
                    int childY = y + 120;

                    // The edge colour shows whose move leads to the child: red for a Lovec move,
                    // green otherwise.
                    g.DrawLine(child.TreeNode.Tah.Hrac.Typ == "Lovec" ? Pens.Red : Pens.Green, x, y, childX, childY);

                    DrawSubtree(g, childX, childY, child);
                }

                // The white disc is filled after the edges, so it hides their ends at this node's
                // centre before the board is drawn over it.
                g.FillEllipse(Brushes.White, chessBoardRect);
            }
            else
            {
                g.FillEllipse(Brushes.White, chessBoardRect);

                // The "..." below a folded node shows that it has hidden children.
                if (subtree.Children.Count > 0)
                    g.DrawString("...", Font, Brushes.Black, new Rectangle(chessBoardRect.Left, chessBoardRect.Bottom, chessBoardRect.Width, 20), _StringFormat);
            }

            DrawChessboardPreview(g, subtree.TreeNode.Sach, chessBoardRect);

            // The depth goes top-left and is left out for the root. The score goes top-right, and
            // the Uzel's own value goes in orange between them.
            if (subtree.Level > 0)
                g.DrawString(subtree.Level.ToString(), Font, Brushes.Black, chessBoardRect.Left, chessBoardRect.Top - 20);

            g.DrawString(subtree.Evaluation.ToString(), Font, Brushes.Black, chessBoardRect.Right - 15, chessBoardRect.Top - 20);

            g.DrawString(subtree.TreeNode.Ohodnoceni.ToString(), Font, Brushes.Orange, chessBoardRect.Left + 25, chessBoardRect.Top - 20);
        }

        protected static string TileToString(Sachovnice.Policko tile)
        {
            // Y picks the column letter and X is counted down from 5, so X=0, Y=2 gives "c5".
            return String.Format("{0}{1}", Pismena[tile.Y], 5 - tile.X);
        }

        private void canvasPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Adds the mouse movement since the last event to the pan offset. The stored point
                // is then updated so the next move is measured from here.
                _OffsetX += e.X - _LastX;
                _OffsetY += e.Y - _LastY;

                _LastX = e.X;
                _LastY = e.Y;

                canvasPictureBox.Invalidate();
            }
        }

        private void canvasPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Also records the point the double-click handler uses, since that event carries no
            // position.
            _LastX = e.X;
            _LastY = e.Y;
        }

        protected Node GetNodeFromPoint(Node tree, Point point)
        {
            // A hit is any point within NodeRadius of the stored centre. The parent is tested
            // before its children, and children are searched only if the parent is unfolded, so
            // hidden nodes can't be hit.
            if(Math.Sqrt(Math.Pow(tree.X - point.X, 2) + Math.Pow(tree.Y - point.Y, 2)) <= NodeRadius)
                return tree;

            if (!tree.Collapsed)
                foreach (Node child in tree.Children)
                {
                    Node result = GetNodeFromPoint(child, point);
                    if (result != null)
                        return result;
                }

            return null;
        }

        private void canvasPictureBox_DoubleClick(object sender, EventArgs e)
        {
            Node selectedNode = GetNodeFromPoint(Tree, new Point(_LastX, _LastY));

            if (selectedNode == null)
                return;

            selectedNode.Collapsed = !selectedNode.Collapsed;

            canvasPictureBox.Invalidate();
        }

        /// <summary>
        /// Draws a 4×4 grid of cells, giving 5×5 line crossings. Over it go both main diagonals and
        /// four lines joining the edge midpoints into a diamond.
        /// </summary>
        internal static void DrawChessboard(Graphics g, Rectangle rect)
        {
            float horizontalSpacing = rect.Width / 4f;
            float verticalSpacing = rect.Height / 4f;
            int halfWidth = rect.Width / 2;
            int halfHeight = rect.Height / 2;
            Pen chessboardPen = Pens.DarkGreen;

            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(chessboardPen, rect);

            for (int i = 0; i < 3; i++)
            {
                int y = rect.Y + (int)((i + 1) * verticalSpacing);
                g.DrawLine(chessboardPen, rect.X, y, rect.Right, y);

                int x = rect.X + (int)((i + 1) * horizontalSpacing);
                g.DrawLine(chessboardPen, x, rect.Y, x, rect.Bottom);
            }

            g.DrawLine(chessboardPen, rect.Location, rect.Location + rect.Size);

            g.DrawLine(chessboardPen, rect.X + halfWidth, rect.Y, rect.Right, rect.Y + halfHeight);
            g.DrawLine(chessboardPen, rect.X, rect.Y + halfHeight, rect.X + halfWidth, rect.Bottom);

            g.DrawLine(chessboardPen, rect.Right, rect.Y, rect.X, rect.Bottom);

            g.DrawLine(chessboardPen, rect.X + halfWidth, rect.Y, rect.X, rect.Y + halfHeight);
            g.DrawLine(chessboardPen, rect.Right, rect.Y + halfHeight, rect.X + halfWidth, rect.Bottom);
        }

        protected void DrawChessboardPreview(Graphics g, Sachovnice chessboard, Rectangle rect)
        {
            // Pieces are a seventh of the box wide, 10 px for the 70 px preview, and are centred
            // on the grid crossings.
            int pieceX = rect.Width / 7;
            int pieceY = rect.Height / 7;

            DrawChessboard(g, rect);

            for (int y = 0; y < 5; y++)
            {
                int py = rect.Top + (rect.Height / 4) * y;
                for (int x = 0; x < 5; x++)
                {
                    int px = rect.Left + (rect.Width / 4) * x;
                    // The board's first coordinate selects the drawn row and its second the
                    // column, matching TileToString, which prints Y as the letter.
                    Sachovnice.Policko.Figurka fig = chessboard.Vrat_policko(y, x).Figura;

                    if (fig != null)
                        g.FillEllipse(
                            (fig.Typ == "Lovec" ? Brushes.Red : Brushes.RoyalBlue),
                            new Rectangle(px - pieceX / 2, py - pieceY / 2, pieceX, pieceY)
                        );
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Also disposes the StringFormat created in the constructor.
            if (disposing && (_StringFormat != null))
                _StringFormat.Dispose();
            
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Besides laying out the canvas, this wires the Paint, MouseDown, MouseMove, MouseClick
        /// and DoubleClick handlers that drive drawing, panning, folding and the category menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.canvasPictureBox = new System.Windows.Forms.PictureBox();
            this.evaluationContextMenuStrip = new ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.canvasPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // canvasPictureBox
            // 
            this.canvasPictureBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
            | (AnchorStyles.Left | AnchorStyles.Right));
            this.canvasPictureBox.BackColor = SystemColors.Window;
            this.canvasPictureBox.Location = new System.Drawing.Point(12, 12);
            this.canvasPictureBox.Name = "canvasPictureBox";
            this.canvasPictureBox.Size = new System.Drawing.Size(809, 565);
            this.canvasPictureBox.TabIndex = 0;
            this.canvasPictureBox.TabStop = false;
            this.canvasPictureBox.DoubleClick += new EventHandler(canvasPictureBox_DoubleClick);
            this.canvasPictureBox.MouseMove += new MouseEventHandler(canvasPictureBox_MouseMove);
            this.canvasPictureBox.MouseClick += new MouseEventHandler(canvasPictureBox_MouseClick);
            this.canvasPictureBox.MouseDown += new MouseEventHandler(canvasPictureBox_MouseDown);
            this.canvasPictureBox.Paint += new PaintEventHandler(canvasPictureBox_Paint);
            //
            // evaluationContextMenuStrip
            //
            this.evaluationContextMenuStrip.Name = "evaluationContextMenuStrip";
            this.evaluationContextMenuStrip.Size = new Size(153, 26);
            // 
            // MinimaxVisualizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 589);
            this.Controls.Add(this.canvasPictureBox);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "MinimaxVisualizeForm";
            this.Text = "Vizualizace výpočtu minimaxem";
            ((System.ComponentModel.ISupportInitialize)(this.canvasPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Half the 70 px board size. It is used both to centre the box and as the click radius.
        /// </summary>
        private const int NodeRadius = 35;

        private Node _Tree;
        private StringFormat _StringFormat;
        private float _OffsetX, _OffsetY;
        private int _LastX, _LastY;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox canvasPictureBox;
        private ContextMenuStrip evaluationContextMenuStrip;

        private void canvasPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            Node currentNode = GetNodeFromPoint(Tree, e.Location);

            if (currentNode == null)
                return;

            // The menu is rebuilt on every right-click with one "category: value" line per entry.
            // It opens at the click point, converted to screen coordinates.
            evaluationContextMenuStrip.Items.Clear();

            foreach (KeyValuePair<string, int> category in currentNode.EvaluationCategories)
            {
                evaluationContextMenuStrip.Items.Add(String.Format("{0}: {1}", category.Key, category.Value));
            }

            evaluationContextMenuStrip.Show(canvasPictureBox.PointToScreen(e.Location));
        }

        /// <summary>
        /// Column letters for the five board columns, indexed by the tile's Y.
        /// </summary>
        private static readonly string[] Pismena = new string[] { "a","b","c","d","e" };
    }

}
