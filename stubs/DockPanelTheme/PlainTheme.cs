// Stand-in for a DockPanelSuite theme package (ThemeVS2005/2015 are not served): DockPanelSuite 3.x
// shows no content without a theme. A plain ThemeBase with its factories; the tab strip draws the
// tab texts and activates a tab on click, the caption draws the pane's caption text.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using static WeifenLuo.WinFormsUI.Docking.DockPanelExtender;

namespace DockPanelTheme
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Extender.AutoHideStripFactory = new Factories();
            Extender.AutoHideWindowFactory = new Factories();
            Extender.DockIndicatorFactory = new Factories();
            Extender.DockOutlineFactory = new Factories();
            Extender.DockPaneCaptionFactory = new Factories();
            Extender.DockPaneSplitterControlFactory = new Factories();
            Extender.DockPaneStripFactory = new Factories();
            Extender.DockWindowFactory = new Factories();
            Extender.PaneIndicatorFactory = new Factories();
            Extender.PanelIndicatorFactory = new Factories();
            Extender.WindowSplitterControlFactory = new Factories();
        }

        private class Factories : IAutoHideStripFactory, IAutoHideWindowFactory, IDockIndicatorFactory,
            IDockOutlineFactory, IDockPaneCaptionFactory, IDockPaneSplitterControlFactory, IDockPaneStripFactory,
            IDockWindowFactory, IPaneIndicatorFactory, IPanelIndicatorFactory, IWindowSplitterControlFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new PlainOutline(); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainCaption(pane); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainTabStrip(pane); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PlainIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PlainIndicator(); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class PlainOutline : DockOutlineBase
        {
            /// <summary>
            /// Nothing is drawn while content is dragged, whereas the theme packages show an
            /// outline of where it will dock.
            /// </summary>
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        /// <summary>No drag-docking targets are drawn: the indicator is a plain state holder.</summary>
        private class PlainIndicator : DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public Point Location { get; set; }
            public bool Visible { get; set; }
            public int Left { get { return Location.X; } }
            public int Top { get { return Location.Y; } }
            public int Right { get { return Location.X; } }
            public int Bottom { get { return Location.Y; } }
            public Rectangle ClientRectangle { get { return Rectangle.Empty; } }
            public Rectangle Bounds { get { return new Rectangle(Location, Size.Empty); } }
            public int Width { get { return 0; } }
            public int Height { get { return 0; } }
            public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }
            public DockStyle Status { get; set; }
            /// <summary>
            /// Every point misses, so no docking target is ever picked from an indicator, whereas
            /// the theme packages' indicators return the side under the pointer.
            /// </summary>
            public DockStyle HitTest(Point pt) { return DockStyle.None; }
        }

        private class PlainAutoHideStrip : AutoHideStripBase
        {
            // The strips have no height here, and Mono ignores the Region that would clip this
            // panel-sized control to them: kept hidden so it does not cover the documents.
            public PlainAutoHideStrip(DockPanel panel) : base(panel) { Visible = false; }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override int MeasureHeight() { return 0; }
        }

        private class PlainCaption : DockPaneCaptionBase
        {
            public PlainCaption(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 4; }

            /// <summary>
            /// Only the background and the caption text are drawn, with no close, auto-hide or
            /// options buttons as in the theme packages.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.FillRectangle(DockPane.IsActivated ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                if (DockPane.CaptionText != null)
                    TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Point(2, 2), SystemColors.ActiveCaptionText);
            }
        }

        /// <summary>One tab per content, side by side, each as wide as its text.</summary>
        private class PlainTabStrip : DockPaneStripBase
        {
            public PlainTabStrip(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 8; }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 0;
                foreach (Tab t in Tabs)
                {
                    int w = TextRenderer.MeasureText(t.Content.DockHandler.TabText ?? "", Font).Width + 12;
                    if (t == tab) return new Rectangle(x, 0, w, Height);
                    x += w;
                }
                return Rectangle.Empty;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }

            /// <summary>
            /// Empty: tabs are laid out from x = 0 and never scrolled, so a tab past the strip's
            /// width stays out of view, whereas the theme packages scroll the strip to show it.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point)) return i;
                return -1;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                int index = HitTest(e.Location);
                if (index >= 0 && DockPane.ActiveContent != Tabs[index].Content)
                    DockPane.ActiveContent = Tabs[index].Content;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.Clear(SystemColors.Control);
                foreach (Tab tab in Tabs)
                {
                    Rectangle r = GetTabBounds(tab);
                    bool active = tab.Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText ?? "", Font, r, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
