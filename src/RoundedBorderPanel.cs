/*
 * Paints a panel whose background is either the plain BackColor fill or a linear gradient, then
 * draws a one-pixel LightSlateGray outline from optional straight sides and optional
 * quarter-circle corners. Every property setter stores its value and calls Invalidate, so a change
 * shows on the next paint rather than at once. OnPaintBackground does the fill and OnPaint the
 * outline after the base panel has painted. The two share only the fields below and can be driven
 * in any order.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PortFlowMonitor
{
    /// <summary>
    /// A panel whose background is either BackColor or a TopColor-to-BottomColor gradient, with a
    /// LightSlateGray border drawn along the chosen sides and rounded at the chosen corners.
    /// </summary>
    public class RoundedBorderPanel : Panel
    {
        /// <summary>
        /// When false, OnPaint draws neither lines nor arcs, whatever the side and corner flags
        /// say.
        /// </summary>
        private bool borderNeeded;
        private Color topColor;
        private Color bottomColor;
        private LinearGradientMode gradientMode;
        private bool gradientModeEnabled;
        /// <summary>
        /// A radius counts only while its Round flag is set; the arc's bounding square is twice the
        /// radius, so radius 8 uses a 16-pixel square in that corner.
        /// </summary>
        private int topLeftCircleRadius;
        private int topRightCircleRadius;
        private int bottomLeftCircleRadius;
        private int bottomRightCircleRadius;
        private bool topLeftRound;
        private bool topRightRound;
        private bool bottomLeftRound;
        private bool bottomRightRound;
        /// <summary>
        /// Each side is drawn on its own, so a side can be left out while the corners next to it
        /// still get arcs.
        /// </summary>
        private bool topLine;
        private bool bottomLine;
        private bool leftLine;
        private bool rightLine;

        public bool BorderNeeded
        {
            get { return borderNeeded; }
            // Invalidate only queues a repaint, so setting several properties in a row still leads
            // to a single paint.
            set { borderNeeded = value; Invalidate(); }
        }
        public Color TopColor
        {
            get { return topColor; }
            set { topColor = value; Invalidate(); }
        }
        public Color BottomColor
        {
            get { return bottomColor; }
            set { bottomColor = value; Invalidate(); }
        }
        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; Invalidate(); }
        }
        public bool GradientModeEnabled
        {
            get { return gradientModeEnabled; }
            set { gradientModeEnabled = value; Invalidate(); }
        }
        public int TopLeftCircleRadius
        {
            get { return topLeftCircleRadius; }
            set { topLeftCircleRadius = value; Invalidate(); }
        }
        public int TopRightCircleRadius
        {
            get { return topRightCircleRadius; }
            set { topRightCircleRadius = value; Invalidate(); }
        }
        public int BottomLeftCircleRadius
        {
            get { return bottomLeftCircleRadius; }
            set { bottomLeftCircleRadius = value; Invalidate(); }
        }
        public int BottomRightCircleRadius
        {
            get { return bottomRightCircleRadius; }
            set { bottomRightCircleRadius = value; Invalidate(); }
        }
        public bool TopLeftRound
        {
            get { return topLeftRound; }
            set { topLeftRound = value; Invalidate(); }
        }
        public bool TopRightRound
        {
            get { return topRightRound; }
            set { topRightRound = value; Invalidate(); }
        }
        public bool BottomLeftRound
        {
            get { return bottomLeftRound; }
            set { bottomLeftRound = value; Invalidate(); }
        }
        public bool BottomRightRound
        {
            get { return bottomRightRound; }
            set { bottomRightRound = value; Invalidate(); }
        }
        public bool TopLine
        {
            get { return topLine; }
            set { topLine = value; Invalidate(); }
        }
        public bool BottomLine
        {
            get { return bottomLine; }
            set { bottomLine = value; Invalidate(); }
        }
        public bool LeftLine
        {
            get { return leftLine; }
            set { leftLine = value; Invalidate(); }
        }
        public bool RightLine
        {
            get { return rightLine; }
            set { rightLine = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Without the gradient flag TopColor, BottomColor and GradientMode are ignored and the
            // panel's usual BackColor fill is used.
            if (!gradientModeEnabled)
            {
                base.OnPaintBackground(e);
                return;
            }
            // The brush spans ClientRectangle, so the blend runs across the whole client area in
            // the gradientMode direction; a panel of zero width or height makes this constructor
            // throw.
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, topColor, bottomColor, gradientMode))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call raises the Paint event first, so anything drawn by Paint handlers ends
            // up under the border.
            base.OnPaint(e);
            if (!borderNeeded)
                return;
            // As in the other paint handlers, the outline ends one pixel inside the right and
            // bottom edges. A corner that is not rounded has radius 0, so its lines meet square.
            int right = Width - 1;
            int bottom = Height - 1;
            // With Width 100 and a rounded top-right corner of radius 10, the top line ends at 99
            // - 10 = 89, which is where that corner's arc, in the square from x 79 to 99, starts.
            int topLeft = topLeftRound ? topLeftCircleRadius : 0;
            int topRight = topRightRound ? topRightCircleRadius : 0;
            int bottomLeft = bottomLeftRound ? bottomLeftCircleRadius : 0;
            int bottomRight = bottomRightRound ? bottomRightCircleRadius : 0;
            using (Pen pen = new Pen(Color.LightSlateGray))
            {
                Graphics g = e.Graphics;
                if (topLine)
                    g.DrawLine(pen, topLeft, 0, right - topRight, 0);
                if (bottomLine)
                    g.DrawLine(pen, bottomLeft, bottom, right - bottomRight, bottom);
                if (leftLine)
                    g.DrawLine(pen, 0, topLeft, 0, bottom - bottomLeft);
                if (rightLine)
                    g.DrawLine(pen, right, topRight, right, bottom - bottomRight);
                // Angles are in degrees, measured clockwise from the positive x-axis, so a start
                // of 180 with a sweep of 90 is the top-left quarter. An arc is drawn whenever its
                // corner is rounded, even if neither side next to it is drawn.
                if (topLeft > 0)
                    g.DrawArc(pen, 0, 0, 2 * topLeft, 2 * topLeft, 180, 90);
                if (topRight > 0)
                    g.DrawArc(pen, right - 2 * topRight, 0, 2 * topRight, 2 * topRight, 270, 90);
                // Sweeping from 0 (the right side) to 90 (the bottom), this arc meets the right
                // line at bottom - r and the bottom line at right - r.
                if (bottomRight > 0)
                    g.DrawArc(pen, right - 2 * bottomRight, bottom - 2 * bottomRight, 2 * bottomRight, 2 * bottomRight, 0, 90);
                if (bottomLeft > 0)
                    g.DrawArc(pen, 0, bottom - 2 * bottomLeft, 2 * bottomLeft, 2 * bottomLeft, 90, 90);
            }
        }
    }
}
