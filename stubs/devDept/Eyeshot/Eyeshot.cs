// Stand-in for devDept.Eyeshot: the Design control and its scene settings. A plain renderer: meshes are
// drawn as flat triangles in the camera's rotation, coloured by their vertex colours, back to front.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Graphics
{
    public enum backgroundStyleType { Solid, LinearGradient, CubicGradient, Image }
    public enum backfaceColorMethodType { EntityColor, SingleColor, Cull }
}

namespace devDept.Eyeshot.Control
{
    public enum coordinateSystemPositionType { BottomLeft, BottomRight, TopLeft, TopRight }
    public enum mouseButtonsZPR { None, Left, Middle, Right }
    public enum modifierKeys { None, Shift, Ctrl, Alt }
    public enum waitCursorType { Default, None }

    public class ToolBarButton { }

    public class ToolBar
    {
        public enum positionType { HorizontalTopCenter, HorizontalTopLeft, HorizontalTopRight, VerticalMiddleLeft, VerticalMiddleRight }
        public ToolBar(positionType position, bool visible, ToolBarButton[] buttons) { Position = position; Visible = visible; Buttons = buttons; }
        public positionType Position { get; }
        public bool Visible { get; set; }
        public ToolBarButton[] Buttons { get; }
    }
}

namespace devDept.Eyeshot.Entities
{
    public abstract class Entity
    {
        public Color Color { get; set; } = Color.Gray;
        public bool Visible { get; set; } = true;
    }

    public class Mesh : Entity
    {
        public enum natureType { Plain, Smooth, ColorPlain, ColorSmooth, MulticolorPlain, MulticolorSmooth }
        public enum edgeStyleType { None, Free, Sharp, Boundary }

        public Mesh(natureType nature, edgeStyleType edgeStyle) { Nature = nature; EdgeStyle = edgeStyle; }

        public natureType Nature { get; }
        public edgeStyleType EdgeStyle { get; set; }
        public Point3D[] Vertices { get; set; } = Array.Empty<Point3D>();
        public IndexTriangle[] Triangles { get; set; } = Array.Empty<IndexTriangle>();

        /// <summary>The edges drawn with EdgeStyle Free: the free edges, those of one triangle only (the open ends and seams).</summary>
        public (int A, int B)[] Edges { get; private set; } = Array.Empty<(int, int)>();

        /// <summary>
        /// In this stub, Sharp and Boundary give the same one-triangle edges as Free. In Eyeshot,
        /// each edge style picks its own set.
        /// </summary>
        public void ComputeEdges()
        {
            if (EdgeStyle == edgeStyleType.None) { Edges = Array.Empty<(int, int)>(); return; }
            var uses = new Dictionary<(int, int), int>();
            void Count(int a, int b) { var key = (Math.Min(a, b), Math.Max(a, b)); uses[key] = uses.TryGetValue(key, out var n) ? n + 1 : 1; }
            foreach (var t in Triangles) { Count(t.V1, t.V2); Count(t.V2, t.V3); Count(t.V3, t.V1); }
            Edges = uses.Where(u => u.Value == 1).Select(u => u.Key).ToArray();
        }
    }
}

namespace devDept.Eyeshot
{
    public enum originSymbolStyleType { Ball, CoordinateSystem }
    public enum colorThemeType { Auto, Light, Dark }
    public enum projectionType { Perspective, Orthographic }
    public enum rotationType { Trackball, Turntable }
    public enum rotationCenterType { Point, CursorLocation, ViewportCenter }
    public enum displayType { Wireframe, Shaded, Rendered, Flat, HiddenLines }
    public enum viewType { Top, Front, Right, Isometric, Dimetric, Trimetric }

    public class RegenOptions { }
    public class ZoomSettings { }
    public class PanSettings { }
    public class NavigationSettings { }
    public class ViewCubeIcon { }
    public class Legend { }

    public class OriginSymbol
    {
        public OriginSymbol(int size, originSymbolStyleType style, Color labelColor, Color color, Color colorX, Color colorY, Color colorZ, Color colorX2, Color colorY2,
            string label, string labelX, string labelY, string labelZ, bool visible, Transformation transformation, bool lighting)
        { Size = size; Visible = visible; }
        public int Size { get; }
        public bool Visible { get; set; }
    }

    public class BackgroundSettings
    {
        /// <summary>
        /// Only the top and bottom colours are kept, and OnPaint draws a top-to-bottom gradient
        /// whatever the style. So Solid and Image look the same here, unlike Eyeshot, which paints
        /// a single colour or the image.
        /// </summary>
        public BackgroundSettings(backgroundStyleType style, Color topColor, Color intermediateColor, Color bottomColor, double intermediateColorPosition, Image image, colorThemeType theme, double fadeFactor)
        { StyleMode = style; TopColor = topColor; BottomColor = bottomColor; }
        public backgroundStyleType StyleMode { get; set; }
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }
    }

    public class Camera
    {
        /// <summary>
        /// The field of view and moveTargetOnZoom are dropped, and only SetView's fallback reads
        /// the rotation. Target, distance and zoom factor never reach the drawing in this stub,
        /// unlike Eyeshot, where the camera sets the view.
        /// </summary>
        public Camera(Point3D target, double distance, Quaternion rotation, projectionType projectionMode, double fieldOfView, double zoomFactor, bool moveTargetOnZoom)
        { Target = target; Distance = distance; Rotation = rotation; ProjectionMode = projectionMode; ZoomFactor = zoomFactor; }
        public Point3D Target { get; set; }
        public double Distance { get; set; }
        public Quaternion Rotation { get; set; }
        public projectionType ProjectionMode { get; set; }
        public double ZoomFactor { get; set; }
    }

    public class CoordinateSystemIcon
    {
        public CoordinateSystemIcon(Font font, Color labelColor, Color colorX, Color colorY, Color colorZ, string label, string labelX, string labelY, string labelZ, bool visible, coordinateSystemPositionType position)
        { Visible = visible; }
        public bool Visible { get; set; }
    }

    public class Grid
    {
        public Grid(Point2D min, Point2D max, double step, Plane plane, Color lineColor, Color majorLineColor, bool autoSize, bool visible, bool autoStep)
        { Min = min; Max = max; Step = step; LineColor = lineColor; MajorLineColor = majorLineColor; Visible = visible; }
        public Point2D Min { get; set; }
        public Point2D Max { get; set; }
        public double Step { get; set; }
        public Color LineColor { get; set; }
        public Color MajorLineColor { get; set; }
        public bool Visible { get; set; }
    }

    public class MouseButton
    {
        public MouseButton(mouseButtonsZPR button, modifierKeys modifier) { Button = button; Modifier = modifier; }
        public mouseButtonsZPR Button { get; }
        public modifierKeys Modifier { get; }
    }

    public class RotateSettings
    {
        public RotateSettings(MouseButton mouseButton, double rotationSensitivity, bool showCenter, int rotationStep, rotationType rotationMode, rotationCenterType rotationCenter)
        { MouseButton = mouseButton; }
        public MouseButton MouseButton { get; }
    }

    public class Viewport
    {
        public Viewport(Point location, Size size, BackgroundSettings background, Camera camera, Control.ToolBar toolBar, Legend[] legends, displayType displayMode,
            bool showShadows, bool showWatermark, bool smoothing, bool hiddenLines, Grid[] grids, OriginSymbol originSymbol, bool showLabels,
            RotateSettings rotate, ZoomSettings zoom, PanSettings pan, NavigationSettings navigation, CoordinateSystemIcon coordinateSystemIcon, ViewCubeIcon viewCubeIcon)
        {
            Background = background; Camera = camera; DisplayMode = displayMode; Grids = grids ?? Array.Empty<Grid>();
        }
        public BackgroundSettings Background { get; }
        public Camera Camera { get; }
        public displayType DisplayMode { get; set; }
        public Grid[] Grids { get; }
        public Grid Grid => Grids.Length > 0 ? Grids[0] : null;
    }

    public class BackfaceSettings
    {
        public BackfaceSettings(backfaceColorMethodType colorMethod, Color color) { ColorMethod = colorMethod; Color = color; }
        public backfaceColorMethodType ColorMethod { get; }
        public Color Color { get; }
    }

    /// <summary>
    /// The lights are stored but never read: faces are coloured from vertex colours or the mesh
    /// colour without any shading, unlike Eyeshot, where active lights shade the scene.
    /// </summary>
    public class LightSettings
    {
        public LightSettings(Vector3D direction, Color color, Color specular, bool active, bool stationary, bool yieldShadow)
        { Direction = direction; Color = color; Active = active; }
        public Vector3D Direction { get; }
        public Color Color { get; }
        public bool Active { get; }
    }

    public class DisplayModeSettings
    {
        public bool ShowEdges { get; set; }
        public float EdgeThickness { get; set; } = 1;
        public Color EdgeColor { get; set; } = Color.Black;
    }

    public class BoundingBoxSettings
    {
        public bool Visible { get; set; }
    }

    public class EntityList : IEnumerable<Entity>
    {
        private readonly List<Entity> _items = new List<Entity>();
        private readonly Design _owner;
        internal EntityList(Design owner) { _owner = owner; }
        public int Count => _items.Count;
        public void Add(Entity entity) => _items.Add(entity);
        public void Clear() => _items.Clear();
        /// <summary>
        /// Regen here only rebuilds mesh edges. In Eyeshot it prepares the entities' graphics data
        /// for drawing.
        /// </summary>
        public void Regen(RegenOptions options) { foreach (var m in _items.OfType<Mesh>()) if (m.EdgeStyle != Mesh.edgeStyleType.None) m.ComputeEdges(); }
        public void UpdateBoundingBox() => _owner.UpdateExtents();
        public IEnumerator<Entity> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>
    /// The 3D view control. Rotation comes from SetView (or the camera), zoom and pan follow the
    /// mouse wheel and the middle/left button; meshes are drawn flat-shaded back to front.
    /// </summary>
    public class Design : UserControl
    {
        private double _minX, _minY, _minZ, _maxX = 1, _maxY = 1, _maxZ = 1;
        private Quaternion _rotation = new Quaternion(0, 0, 0, 1);
        private double _zoom = 1;
        private PointF _pan;
        private Point _lastMouse;

        public Design()
        {
            Entities = new EntityList(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public EntityList Entities { get; }
        public List<Viewport> Viewports { get; } = new List<Viewport>();
        public Viewport ActiveViewport => Viewports.Count > 0 ? Viewports[0] : null;
        public DisplayModeSettings Rendered { get; } = new DisplayModeSettings();
        public DisplayModeSettings Shaded { get; } = new DisplayModeSettings();
        public BoundingBoxSettings BoundingBox { get; } = new BoundingBoxSettings();
        public BackfaceSettings Backface { get; set; }
        public LightSettings Light1 { get; set; }
        public LightSettings Light2 { get; set; }
        public LightSettings Light3 { get; set; }
        public LightSettings Light4 { get; set; }
        public Color AmbientLight { get; set; }
        public bool AntiAliasing { get; set; }
        public bool AskForAntiAliasing { get; set; }
        public bool AskForHardwareAcceleration { get; set; }
        public string PrintDocumentName { get; set; }
        public waitCursorType WaitCursorMode { get; set; }

        public void Clear() { Entities.Clear(); Invalidate(); }

        /// <summary>
        /// Empty in this stub. In Eyeshot it sets the camera's near and far clipping planes from
        /// the scene.
        /// </summary>
        public void AdjustNearAndFarPlanes() { }

        public void ZoomFit() { _zoom = 1; _pan = PointF.Empty; Invalidate(); }

        public void SetView(viewType view)
        {
            switch (view)
            {
                case viewType.Top: _rotation = new Quaternion(0, 0, 0, 1); break;
                case viewType.Front: _rotation = new Quaternion(-0.7071, 0, 0, 0.7071); break;
                case viewType.Right: _rotation = new Quaternion(-0.5, 0.5, 0.5, 0.5); break;
                case viewType.Isometric: _rotation = new Quaternion(-0.4247, 0.1759, 0.3399, 0.8205); break;
                // Dimetric and Trimetric land here and take the camera's rotation, unlike Eyeshot,
                // which gives them fixed orientations.
                default: _rotation = ActiveViewport?.Camera?.Rotation ?? new Quaternion(-0.3, 0.1, 0.2, 0.93); break;
            }
            Invalidate();
        }

        internal void UpdateExtents()
        {
            var points = Entities.OfType<Mesh>().SelectMany(m => m.Vertices).ToList();
            if (points.Count == 0) return;
            _minX = points.Min(p => p.X); _maxX = points.Max(p => p.X);
            _minY = points.Min(p => p.Y); _maxY = points.Max(p => p.Y);
            _minZ = points.Min(p => p.Z); _maxZ = points.Max(p => p.Z);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            _zoom *= e.Delta > 0 ? 1.1 : 1 / 1.1;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _lastMouse = e.Location;
            Focus();
        }

        /// <summary>
        /// Dragging with the left or middle button pans here, and nothing rotates the view by
        /// mouse. In Eyeshot, the button set in RotateSettings turns the view.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Middle)
            {
                _pan = new PointF(_pan.X + e.X - _lastMouse.X, _pan.Y + e.Y - _lastMouse.Y);
                _lastMouse = e.Location;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var bg = ActiveViewport?.Background;
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle.Width > 0 && ClientRectangle.Height > 0 ? ClientRectangle : new Rectangle(0, 0, 1, 1),
                bg?.TopColor ?? Color.White, bg?.BottomColor ?? Color.LightSteelBlue, 90f))
                g.FillRectangle(brush, ClientRectangle);

            double cx = (_minX + _maxX) / 2, cy = (_minY + _maxY) / 2, cz = (_minZ + _maxZ) / 2;
            double extent = Math.Max(1e-9, Math.Sqrt(Math.Pow(_maxX - _minX, 2) + Math.Pow(_maxY - _minY, 2) + Math.Pow(_maxZ - _minZ, 2)));
            double scale = Math.Min(Width, Height) * 0.9 / extent * _zoom;
            float ox = Width / 2f + _pan.X, oy = Height / 2f + _pan.Y;
            var mode = ActiveViewport?.DisplayMode ?? displayType.Rendered;
            var settings = mode == displayType.Shaded ? Shaded : Rendered;

            foreach (var mesh in Entities.OfType<Mesh>().Where(m => m.Visible))
            {
                var verts = mesh.Vertices;
                var projected = new PointF[verts.Length];
                var depth = new double[verts.Length];
                for (int i = 0; i < verts.Length; i++)
                {
                    _rotation.Rotate(verts[i].X - cx, verts[i].Y - cy, verts[i].Z - cz, out var rx, out var ry, out var rz);
                    projected[i] = new PointF(ox + (float)(rx * scale), oy - (float)(ry * scale));
                    depth[i] = rz;
                }
                var order = mesh.Triangles.Where(t => t.V1 < verts.Length && t.V2 < verts.Length && t.V3 < verts.Length)
                    .OrderBy(t => depth[t.V1] + depth[t.V2] + depth[t.V3]);
                foreach (var t in order)
                {
                    var tri = new[] { projected[t.V1], projected[t.V2], projected[t.V3] };
                    if (mode == displayType.Wireframe)
                    {
                        g.DrawPolygon(Pens.DimGray, tri);
                        continue;
                    }
                    using var brush = new SolidBrush(AverageColor(mesh, verts[t.V1], verts[t.V2], verts[t.V3]));
                    g.FillPolygon(brush, tri);
                }
                if (settings.ShowEdges && mesh.EdgeStyle != Mesh.edgeStyleType.None)
                {
                    using var pen = new Pen(settings.EdgeColor, Math.Max(1f, settings.EdgeThickness / 4f));
                    foreach (var (a, b) in mesh.Edges)
                        if (a < verts.Length && b < verts.Length) g.DrawLine(pen, projected[a], projected[b]);
                }
            }

            if (BoundingBox.Visible)
                g.DrawRectangle(Pens.Red, ox - (float)(extent * scale / 2), oy - (float)(extent * scale / 2), (float)(extent * scale), (float)(extent * scale));
            base.OnPaint(e);
        }

        private static Color AverageColor(Mesh mesh, Point3D a, Point3D b, Point3D c)
        {
            if (a is PointRGB ca && b is PointRGB cb && c is PointRGB cc)
                return Color.FromArgb((ca.R + cb.R + cc.R) / 3, (ca.G + cb.G + cc.G) / 3, (ca.B + cb.B + cc.B) / 3);
            return mesh.Color;
        }
    }
}
