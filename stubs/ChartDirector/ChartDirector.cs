// Stand-in for the ChartDirector charting library, a commercial renderer that no package registry
// here serves. It holds only the members that InterfacespecificControl calls, written from those
// calls, and draws what was added with System.Drawing. It accepts no licence code: every image is
// drawn as an unregistered copy, with a small note saying so.
// Colours are 0xRRGGBB ints; a nonzero top byte is transparency, so -1 draws nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ChartDirector
{
    /// <summary>
    /// Shows the image that makeImage returns.
    /// </summary>
    public class WinChartViewer : PictureBox
    {
    }

    public class Chart
    {
        // Alignments, laid out as on a numeric keypad.
        public const int Left = 4;
        public const int TopRight = 9;

        /// <summary>
        /// The stand-in has no licensing: no code registers it.
        /// </summary>
        public static void setLicenseCode(string licenseCode)
        {
        }

        public static int CColor(Color c)
        {
            return ((255 - c.A) << 24) | (c.R << 16) | (c.G << 8) | c.B;
        }

        public static int glassEffect()
        {
            // Always 0 in this stub, where setBackground ignores the effect anyway; in
            // ChartDirector it returns an effect code that gives a box a glass-like shading.
            return 0;
        }

        internal static Color ToColor(int color)
        {
            return Color.FromArgb(255 - ((color >> 24) & 0xff), (color >> 16) & 0xff, (color >> 8) & 0xff, color & 0xff);
        }
    }

    public class TextBox
    {
        private readonly string text;
        private readonly Font font;
        private readonly int color;
        private int bgColor = -1;
        internal PointF position;
        internal int alignment;

        internal TextBox(string text, string font, double size, int color)
        {
            this.text = text;
            this.color = color;
            // A font name such as "Arial Bold Italic" carries its style words after the family.
            FontStyle style = FontStyle.Regular;
            if (font.Contains(" Bold"))
                style |= FontStyle.Bold;
            if (font.Contains(" Italic"))
                style |= FontStyle.Italic;
            string family = font.Replace(" Bold", "").Replace(" Italic", "").Trim();
            this.font = new Font(family, (float)size, style);
        }

        public void setBackground(int color)
        {
            bgColor = color;
        }

        public void setBackground(int color, int edgeColor, int raisedEffect)
        {
            // Only the fill colour is kept: this stub ignores the edge colour and the effect,
            // while ChartDirector draws the edge and applies the effect.
            bgColor = color;
        }

        internal SizeF measure(Graphics g)
        {
            return g.MeasureString(text, font);
        }

        /// <summary>
        /// Draws the text inside box, centred, on its background if one was set.
        /// </summary>
        internal void draw(Graphics g, RectangleF box)
        {
            using (SolidBrush back = new SolidBrush(Chart.ToColor(bgColor)))
            using (SolidBrush fore = new SolidBrush(Chart.ToColor(color)))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.FillRectangle(back, box);
                g.DrawString(text, font, fore, box, format);
            }
        }

        /// <summary>
        /// Draws the text with the given keypad alignment relative to the point (x, y).
        /// </summary>
        internal void draw(Graphics g, float x, float y, int alignment)
        {
            SizeF size = measure(g);
            int column = (alignment - 1) % 3;
            int row = (alignment - 1) / 3;
            x -= size.Width * column / 2;
            y -= row == 2 ? 0 : row == 1 ? size.Height / 2 : size.Height;
            draw(g, new RectangleF(x, y, size.Width, size.Height));
        }
    }

    public class Mark
    {
        internal readonly double value;
        internal readonly int color;
        internal readonly TextBox label;
        internal int alignment = 5;

        internal Mark(double value, int color, string text)
        {
            this.value = value;
            this.color = color;
            label = new TextBox(text, "Arial", 8, 0x000000);
        }

        public void setAlignment(int alignment)
        {
            this.alignment = alignment;
        }

        public void setBackground(int color)
        {
            label.setBackground(color);
        }
    }

    public class Axis
    {
        internal TextBox title;
        internal int majorTickSpacing = 50;
        internal int width = 1;
        internal DateTime scaleStart;
        internal DateTime scaleEnd;
        internal string labelFormat = "{value}";
        internal readonly List<Mark> marks = new List<Mark>();

        public TextBox setTitle(string text, string font, double size)
        {
            title = new TextBox(text, font, size, 0x000000);
            return title;
        }

        public void setTickDensity(int majorTickSpacing, int minorTickSpacing)
        {
            // The minor spacing is ignored and no minor ticks are drawn here, unlike
            // ChartDirector, which places minor ticks by it.
            this.majorTickSpacing = majorTickSpacing;
        }

        public void setWidth(int width)
        {
            this.width = width;
        }

        public void setDateScale(DateTime lowerLimit, DateTime upperLimit)
        {
            scaleStart = lowerLimit;
            scaleEnd = upperLimit;
        }

        public void setLabelFormat(string formatString)
        {
            labelFormat = formatString;
        }

        public Mark addMark(double value, int lineColor, string text)
        {
            Mark mark = new Mark(value, lineColor, text);
            marks.Add(mark);
            return mark;
        }

        internal bool hasDateScale
        {
            get { return scaleEnd > scaleStart; }
        }

        /// <summary>
        /// Formats a date label: "{value|hh:nn:ss}" names minutes "nn" and takes hours 0-23.
        /// </summary>
        internal string formatDate(DateTime value)
        {
            int bar = labelFormat.IndexOf('|');
            if (bar < 0)
                return value.ToString();
            string pattern = labelFormat.Substring(bar + 1).TrimEnd('}');
            return value.ToString(pattern.Replace("hh", "HH").Replace("nn", "mm"));
        }
    }

    public class LineLayer
    {
        internal DateTime[] xData;
        internal readonly List<KeyValuePair<double[], int>> dataSets = new List<KeyValuePair<double[], int>>();

        public void setXData(DateTime[] xData)
        {
            this.xData = xData;
        }

        public void addDataSet(double[] data, int color)
        {
            dataSets.Add(new KeyValuePair<double[], int>(data, color));
        }
    }

    public class XYChart
    {
        private readonly int width;
        private readonly int height;
        private readonly int bgColor;
        private readonly int edgeColor;
        private int frameColor = -1;
        private Rectangle plotArea;
        private int plotBgColor = -1;
        private int plotEdgeColor = -1;
        private int hGridColor = -1;
        private int vGridColor = -1;
        private bool clipping;
        private TextBox title;
        private readonly Axis x = new Axis();
        private readonly Axis y = new Axis();
        private readonly List<LineLayer> layers = new List<LineLayer>();
        private readonly List<TextBox> texts = new List<TextBox>();

        public XYChart(int width, int height, int bgColor, int edgeColor, int raisedEffect)
        {
            // raisedEffect is ignored, so the chart's edge is always flat here, whereas
            // ChartDirector draws a raised border for a positive value.
            this.width = width;
            this.height = height;
            this.bgColor = bgColor;
            this.edgeColor = edgeColor;
            plotArea = new Rectangle(0, 0, width, height);
        }

        /// <summary>
        /// Rounds the chart's corners; the area outside them takes the given colour.
        /// </summary>
        public void setRoundedFrame(int color)
        {
            frameColor = color;
        }

        public void setPlotArea(int x, int y, int width, int height, int bgColor, int altBgColor, int edgeColor, int hGridColor, int vGridColor)
        {
            // altBgColor is ignored, so the whole plot area takes bgColor; ChartDirector
            // alternates the two colours between grid lines.
            plotArea = new Rectangle(x, y, width, height);
            plotBgColor = bgColor;
            plotEdgeColor = edgeColor;
            this.hGridColor = hGridColor;
            this.vGridColor = vGridColor;
        }

        public void setClipping()
        {
            clipping = true;
        }

        public TextBox addTitle(string text, string font, double size, int color)
        {
            title = new TextBox(text, font, size, color);
            return title;
        }

        public Axis xAxis()
        {
            return x;
        }

        public Axis yAxis()
        {
            return y;
        }

        public LineLayer addLineLayer2()
        {
            LineLayer layer = new LineLayer();
            layers.Add(layer);
            return layer;
        }

        public TextBox addText(int x, int y, string text, string font, double size, int color, int alignment)
        {
            TextBox box = new TextBox(text, font, size, color);
            box.position = new PointF(x, y);
            box.alignment = alignment;
            texts.Add(box);
            return box;
        }

        public Image makeImage()
        {
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                drawBackground(g);
                double yMin, yMax, yStep;
                yScale(out yMin, out yMax, out yStep);
                Func<double, float> yPixel = v => (float)(plotArea.Bottom - (v - yMin) / (yMax - yMin) * plotArea.Height);
                Func<DateTime, float> xPixel = t => (float)(plotArea.Left + (t - x.scaleStart).TotalSeconds / (x.scaleEnd - x.scaleStart).TotalSeconds * plotArea.Width);
                drawGridAndLabels(g, yMin, yMax, yStep, yPixel, xPixel);
                if (clipping)
                    g.SetClip(plotArea);
                foreach (LineLayer layer in layers)
                    drawLayer(g, layer, yPixel, xPixel);
                foreach (Mark mark in y.marks)
                {
                    float markY = yPixel(mark.value);
                    using (Pen pen = new Pen(Chart.ToColor(mark.color)))
                        g.DrawLine(pen, plotArea.Left, markY, plotArea.Right, markY);
                    // Only Left is honoured here: any other alignment, TopRight included, puts the
                    // label centred above the line, whereas ChartDirector places a mark's label by
                    // the alignment given.
                    mark.label.draw(g, mark.alignment == Chart.Left ? plotArea.Left : plotArea.Left + plotArea.Width / 2f, markY, mark.alignment == Chart.Left ? 1 : 2);
                }
                g.ResetClip();
                foreach (TextBox text in texts)
                    text.draw(g, text.position.X, text.position.Y, text.alignment);
                new TextBox("Unregistered ChartDirector stand-in", "Arial", 6, 0x808080).draw(g, width - 4, height - 2, 3);
            }
            return image;
        }

        private void drawBackground(Graphics g)
        {
            Rectangle chart = new Rectangle(0, 0, width - 1, height - 1);
            using (SolidBrush frame = new SolidBrush(Chart.ToColor(frameColor)))
            using (SolidBrush back = new SolidBrush(Chart.ToColor(bgColor)))
            using (Pen edge = new Pen(Chart.ToColor(edgeColor)))
            using (GraphicsPath outline = new GraphicsPath())
            {
                int r = frameColor == -1 ? 0 : 10;
                if (r > 0)
                {
                    g.FillRectangle(frame, 0, 0, width, height);
                    outline.AddArc(chart.Left, chart.Top, 2 * r, 2 * r, 180, 90);
                    outline.AddArc(chart.Right - 2 * r, chart.Top, 2 * r, 2 * r, 270, 90);
                    outline.AddArc(chart.Right - 2 * r, chart.Bottom - 2 * r, 2 * r, 2 * r, 0, 90);
                    outline.AddArc(chart.Left, chart.Bottom - 2 * r, 2 * r, 2 * r, 90, 90);
                    outline.CloseFigure();
                }
                else
                    outline.AddRectangle(chart);
                g.FillPath(back, outline);
                g.DrawPath(edge, outline);
                if (title != null)
                {
                    GraphicsState state = g.Save();
                    g.SetClip(outline);
                    title.draw(g, new RectangleF(0, 0, width, title.measure(g).Height + 4));
                    g.Restore(state);
                }
            }
            using (SolidBrush plot = new SolidBrush(Chart.ToColor(plotBgColor)))
            using (Pen edge = new Pen(Chart.ToColor(plotEdgeColor)))
            {
                g.FillRectangle(plot, plotArea);
                g.DrawRectangle(edge, plotArea);
            }
        }

        /// <summary>
        /// The y range starts at zero or below and covers every data value and mark, rounded out
        /// to a step of 1, 2 or 5 times a power of ten.
        /// </summary>
        private void yScale(out double min, out double max, out double step)
        {
            min = 0;
            max = 0;
            foreach (LineLayer layer in layers)
                foreach (KeyValuePair<double[], int> dataSet in layer.dataSets)
                    foreach (double value in dataSet.Key)
                    {
                        min = Math.Min(min, value);
                        max = Math.Max(max, value);
                    }
            foreach (Mark mark in y.marks)
            {
                min = Math.Min(min, mark.value);
                max = Math.Max(max, mark.value);
            }
            if (max <= min)
                max = min + 1;
            int ticks = Math.Max(1, plotArea.Height / 25);
            double rough = (max - min) / ticks;
            double power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            step = rough <= power ? power : rough <= 2 * power ? 2 * power : rough <= 5 * power ? 5 * power : 10 * power;
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;
        }

        private void drawGridAndLabels(Graphics g, double yMin, double yMax, double yStep, Func<double, float> yPixel, Func<DateTime, float> xPixel)
        {
            using (Pen hGrid = new Pen(Chart.ToColor(hGridColor)))
            using (Pen vGrid = new Pen(Chart.ToColor(vGridColor)))
            {
                float labelRight = plotArea.Left - 2;
                for (double v = yMin; v <= yMax + yStep / 2; v += yStep)
                {
                    float py = yPixel(v);
                    g.DrawLine(hGrid, plotArea.Left, py, plotArea.Right, py);
                    TextBox label = new TextBox(v.ToString("0.##"), "Arial", 8, 0x000000);
                    label.draw(g, plotArea.Left - 4, py, 6);
                    labelRight = Math.Min(labelRight, plotArea.Left - 4 - label.measure(g).Width);
                }
                float labelBottom = plotArea.Bottom;
                if (x.hasDateScale)
                {
                    int ticks = Math.Max(1, plotArea.Width / x.majorTickSpacing);
                    TimeSpan step = TimeSpan.FromTicks((x.scaleEnd - x.scaleStart).Ticks / ticks);
                    for (int i = 0; i <= ticks; i++)
                    {
                        DateTime t = x.scaleStart + TimeSpan.FromTicks(step.Ticks * i);
                        float px = xPixel(t);
                        g.DrawLine(vGrid, px, plotArea.Top, px, plotArea.Bottom);
                        TextBox label = new TextBox(x.formatDate(t), "Arial", 8, 0x000000);
                        label.draw(g, px, plotArea.Bottom + 3, 8);
                        labelBottom = plotArea.Bottom + 3 + label.measure(g).Height;
                    }
                }
                if (x.title != null)
                    x.title.draw(g, plotArea.Left + plotArea.Width / 2f, labelBottom, 8);
                if (y.title != null)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(labelRight, plotArea.Top + plotArea.Height / 2f);
                    g.RotateTransform(-90);
                    y.title.draw(g, 0, 0, 2);
                    g.Restore(state);
                }
            }
            using (Pen xLine = new Pen(Color.Black, x.width))
            using (Pen yLine = new Pen(Color.Black, y.width))
            {
                g.DrawLine(xLine, plotArea.Left, plotArea.Bottom, plotArea.Right, plotArea.Bottom);
                g.DrawLine(yLine, plotArea.Left, plotArea.Top, plotArea.Left, plotArea.Bottom);
            }
        }

        /// <summary>
        /// Joins the points of each data set that fall within the date scale, in the set's colour.
        /// </summary>
        private void drawLayer(Graphics g, LineLayer layer, Func<double, float> yPixel, Func<DateTime, float> xPixel)
        {
            if (layer.xData == null || !x.hasDateScale)
                return;
            foreach (KeyValuePair<double[], int> dataSet in layer.dataSets)
            {
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < dataSet.Key.Length && i < layer.xData.Length; i++)
                {
                    if (layer.xData[i] >= x.scaleStart && layer.xData[i] <= x.scaleEnd)
                        points.Add(new PointF(xPixel(layer.xData[i]), yPixel(dataSet.Key[i])));
                }
                using (Pen pen = new Pen(Chart.ToColor(dataSet.Value), 1.5f))
                {
                    if (points.Count > 1)
                        g.DrawLines(pen, points.ToArray());
                }
            }
        }
    }
}
