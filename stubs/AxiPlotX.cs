// Stand-in for the iPlot chart ActiveX control (AxiPlotLibrary.AxiPlotX and its iPlotLibrary interfaces), which no
// registry serves here: a plain WinForms control with one X axis, one Y axis and polyline channels.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iPlotLibrary
{
    public interface IiPlotAxisX
    {
        bool TrackingEnabled { get; set; }
        double Min { get; set; }
        double Span { get; set; }
        void SetMinSpan(double min, double span);
        void ZoomToFit();
        string Title { get; set; }
        /// <summary>Values are OLE automation dates (DateTime.ToOADate()); labels show HH:mm:ss.</summary>
        bool DateTimeFormat { get; set; }
    }

    public interface IiPlotChannelX
    {
        string TitleText { get; set; }
        Color Color { get; set; }
        int AddXY(double x, double y);
        void Clear();
        int Count { get; }
    }
}

namespace AxiPlotLibrary
{
    using iPlotLibrary;

    public class AxiPlotX : Control, ISupportInitialize
    {
        private readonly object m_Lock = new object();
        private readonly Axis m_XAxis;
        private readonly Axis m_YAxis;
        private readonly List<Channel> m_Channels = new List<Channel>();
        private static readonly Color[] s_Colors = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta };

        public AxiPlotX()
        {
            m_XAxis = new Axis(this, true);
            m_YAxis = new Axis(this, false);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        /// <summary>Accepted and ignored (the designer's saved ActiveX state; may be null).</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }

        public void EndInit() { Redraw(); }

        public IiPlotAxisX get_XAxis(int i)
        {
            if (i != 0) throw new ArgumentOutOfRangeException("i", "only X axis 0 exists");
            return m_XAxis;
        }

        public IiPlotAxisX get_YAxis(int i)
        {
            if (i != 0) throw new ArgumentOutOfRangeException("i", "only Y axis 0 exists");
            return m_YAxis;
        }

        /// <summary>Adds a channel and returns its index.</summary>
        public int AddChannel()
        {
            lock (m_Lock)
            {
                Channel c = new Channel(this);
                c.TitleText = "Channel " + m_Channels.Count;
                c.Color = s_Colors[m_Channels.Count % s_Colors.Length];
                m_Channels.Add(c);
                Redraw();
                return m_Channels.Count - 1;
            }
        }

        public IiPlotChannelX get_Channel(int i)
        {
            lock (m_Lock)
                return m_Channels[i];
        }

        public int ChannelCount
        {
            get { lock (m_Lock) return m_Channels.Count; }
        }

        public void RemoveAllChannels()
        {
            lock (m_Lock)
                m_Channels.Clear();
            Redraw();
        }

        // Repaints from any thread.
        private void Redraw()
        {
            if (!IsHandleCreated || IsDisposed)
                return;
            if (InvokeRequired)
            {
                try { BeginInvoke(new MethodInvoker(Invalidate)); } catch (Exception) { }
            }
            else
                Invalidate();
        }

        private sealed class Axis : IiPlotAxisX
        {
            private readonly AxiPlotX m_Owner;
            private readonly bool m_IsX;
            private double m_Min;
            private double m_Span = 100;
            private string m_Title = "";
            private bool m_DateTime;

            public Axis(AxiPlotX owner, bool isX) { m_Owner = owner; m_IsX = isX; TrackingEnabled = true; }

            public bool TrackingEnabled { get; set; }
            public double Min { get { return m_Min; } set { m_Min = value; m_Owner.Redraw(); } }
            public double Span { get { return m_Span; } set { m_Span = value; m_Owner.Redraw(); } }
            public string Title { get { return m_Title; } set { m_Title = value ?? ""; m_Owner.Redraw(); } }
            public bool DateTimeFormat { get { return m_DateTime; } set { m_DateTime = value; m_Owner.Redraw(); } }

            public void SetMinSpan(double min, double span)
            {
                m_Min = min;
                m_Span = span;
                m_Owner.Redraw();
            }

            /// <summary>Min and Span become the data range of all channels on this axis.</summary>
            public void ZoomToFit()
            {
                double lo = double.MaxValue, hi = double.MinValue;
                lock (m_Owner.m_Lock)
                    foreach (Channel c in m_Owner.m_Channels)
                        foreach (PointD p in c.Points)
                        {
                            double v = m_IsX ? p.X : p.Y;
                            if (v < lo) lo = v;
                            if (v > hi) hi = v;
                        }
                if (lo > hi)
                    return; // no data
                m_Min = lo;
                m_Span = hi > lo ? hi - lo : (m_DateTime ? 1.0 / 86400 : 1.0);
                m_Owner.Redraw();
            }

            // Keeps the newest X inside the window while tracking.
            public void Track(double x)
            {
                if (m_IsX && TrackingEnabled && m_Span > 0 && x > m_Min + m_Span)
                    m_Min = x - m_Span;
            }

            public string Label(double v)
            {
                if (m_DateTime)
                {
                    try { return DateTime.FromOADate(v).ToString("HH:mm:ss"); }
                    catch (ArgumentException) { return ""; }
                }
                return v.ToString("0.###");
            }
        }

        private struct PointD
        {
            public double X, Y;
            public PointD(double x, double y) { X = x; Y = y; }
        }

        private sealed class Channel : IiPlotChannelX
        {
            private readonly AxiPlotX m_Owner;
            private string m_Title = "";
            private Color m_Color = Color.Red;
            public readonly List<PointD> Points = new List<PointD>();

            public Channel(AxiPlotX owner) { m_Owner = owner; }

            public string TitleText { get { return m_Title; } set { m_Title = value ?? ""; m_Owner.Redraw(); } }
            public Color Color { get { return m_Color; } set { m_Color = value; m_Owner.Redraw(); } }

            public int Count
            {
                get { lock (m_Owner.m_Lock) return Points.Count; }
            }

            /// <summary>Adds a point and returns its index.</summary>
            public int AddXY(double x, double y)
            {
                int index;
                lock (m_Owner.m_Lock)
                {
                    Points.Add(new PointD(x, y));
                    index = Points.Count - 1;
                }
                m_Owner.m_XAxis.Track(x);
                m_Owner.Redraw();
                return index;
            }

            public void Clear()
            {
                lock (m_Owner.m_Lock)
                    Points.Clear();
                m_Owner.Redraw();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            Font font = Font;
            List<Channel> channels;
            lock (m_Lock)
                channels = new List<Channel>(m_Channels);

            // Legend along the top.
            int legendHeight = font.Height + 6;
            float lx = 8;
            foreach (Channel c in channels)
            {
                using (Brush b = new SolidBrush(c.Color))
                    g.FillRectangle(b, lx, 3 + font.Height / 2 - 3, 12, 6);
                g.DrawString(c.TitleText, font, Brushes.Black, lx + 15, 3);
                lx += 15 + g.MeasureString(c.TitleText, font).Width + 12;
            }

            string yLabelSample = m_YAxis.Label(m_YAxis.Min + m_YAxis.Span);
            int left = (int)Math.Max(g.MeasureString(yLabelSample, font).Width, g.MeasureString(m_YAxis.Label(m_YAxis.Min), font).Width) + 10
                       + (m_YAxis.Title.Length > 0 ? font.Height + 2 : 0);
            int bottom = font.Height + 8 + (m_XAxis.Title.Length > 0 ? font.Height + 2 : 0);
            Rectangle plot = new Rectangle(left, legendHeight + 4, Width - left - 16, Height - legendHeight - 4 - bottom);
            if (plot.Width < 10 || plot.Height < 10)
                return;

            double xMin = m_XAxis.Min, xSpan = m_XAxis.Span, yMin = m_YAxis.Min, ySpan = m_YAxis.Span;
            if (xSpan == 0) xSpan = 1;
            if (ySpan == 0) ySpan = 1;

            g.DrawRectangle(Pens.Black, plot);
            const int ticks = 5;
            using (Pen grid = new Pen(Color.Gainsboro))
            {
                for (int i = 0; i <= ticks; i++)
                {
                    float y = plot.Bottom - plot.Height * i / (float)ticks;
                    if (i > 0 && i < ticks) g.DrawLine(grid, plot.Left + 1, y, plot.Right - 1, y);
                    g.DrawLine(Pens.Black, plot.Left - 4, y, plot.Left, y);
                    string s = m_YAxis.Label(yMin + ySpan * i / ticks);
                    SizeF sz = g.MeasureString(s, font);
                    g.DrawString(s, font, Brushes.Black, plot.Left - 5 - sz.Width, y - sz.Height / 2);

                    float x = plot.Left + plot.Width * i / (float)ticks;
                    if (i > 0 && i < ticks) g.DrawLine(grid, x, plot.Top + 1, x, plot.Bottom - 1);
                    g.DrawLine(Pens.Black, x, plot.Bottom, x, plot.Bottom + 4);
                    s = m_XAxis.Label(xMin + xSpan * i / ticks);
                    sz = g.MeasureString(s, font);
                    float sx = Math.Min(Math.Max(x - sz.Width / 2, 0), Width - sz.Width);
                    g.DrawString(s, font, Brushes.Black, sx, plot.Bottom + 5);
                }
            }
            if (m_XAxis.Title.Length > 0)
            {
                SizeF sz = g.MeasureString(m_XAxis.Title, font);
                g.DrawString(m_XAxis.Title, font, Brushes.Black, plot.Left + (plot.Width - sz.Width) / 2, plot.Bottom + 6 + font.Height);
            }
            if (m_YAxis.Title.Length > 0)
            {
                var state = g.Save();
                SizeF sz = g.MeasureString(m_YAxis.Title, font);
                g.TranslateTransform(2, plot.Top + (plot.Height + sz.Width) / 2);
                g.RotateTransform(-90);
                g.DrawString(m_YAxis.Title, font, Brushes.Black, 0, 0);
                g.Restore(state);
            }

            // Channels as polylines, clipped to the plot area.
            g.SetClip(plot);
            foreach (Channel c in channels)
            {
                PointF[] pts;
                lock (m_Lock)
                {
                    pts = new PointF[c.Points.Count];
                    for (int i = 0; i < pts.Length; i++)
                    {
                        PointD p = c.Points[i];
                        pts[i] = new PointF(Clamp(plot.Left + (p.X - xMin) / xSpan * plot.Width),
                                            Clamp(plot.Bottom - (p.Y - yMin) / ySpan * plot.Height));
                    }
                }
                using (Pen pen = new Pen(c.Color, 1.5f))
                {
                    if (pts.Length >= 2)
                        g.DrawLines(pen, pts);
                    else if (pts.Length == 1)
                        g.DrawRectangle(pen, pts[0].X - 1, pts[0].Y - 1, 2, 2);
                }
            }
            g.ResetClip();
        }

        private static float Clamp(double v)
        {
            if (double.IsNaN(v)) return 0;
            return (float)Math.Max(-100000, Math.Min(100000, v));
        }
    }
}
