using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Microsoft.Extensions.Logging;
using devDept.Eyeshot.Control;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.ViewModels;
using ValvaRia.UIExtensions;

namespace ValvaRia.Spirallo2.Views
{
    /// <summary>
    /// Displays a 3D pipe model using devDept Eyeshot 2024.
    /// Renders the pipe meshes built by the view model.
    /// </summary>
    public partial class Pipe3DView : UserControl
    {
        private const string CLASS_NAME = "ValvaRia.Spirallo2.Views.Pipe3DView";

        private readonly ILogger<Pipe3DView> _logger;
        private readonly ITranslation _translation;
        private Design _design;
        private Pipe3DViewModel _viewModel;

        /// <summary>
        /// Default constructor required by the Windows Forms designer.
        /// </summary>
        public Pipe3DView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with dependency injection for production use.
        /// </summary>
        /// <param name="translation">The translation service for localized text.</param>
        /// <param name="logger">The logger instance.</param>
        public Pipe3DView(ITranslation translation, ILogger<Pipe3DView> logger = null)
        {
            _translation = translation ?? throw new ArgumentNullException(nameof(translation));
            _logger = logger;

            InitializeComponent();
            // Only the injected constructor translates; the designer constructor keeps the
            // designer text.
            InitializeTranslations();
        }

        /// <summary>
        /// Gets the view model for 3D data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Pipe3DViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                // Unsubscribes from the old view model first so a replaced model cannot still
                // trigger a reload of this view.
                if (_viewModel != null)
                {
                    _viewModel.SceneInvalidated -= OnSceneInvalidated;
                }

                _viewModel = value;

                if (_viewModel != null)
                {
                    _viewModel.SceneInvalidated += OnSceneInvalidated;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the 3D design control is available.
        /// </summary>
        public bool IsDesignReady => _design != null;

        #region Initialization

        /// <summary>
        /// Initializes translations for the control.
        /// </summary>
        private void InitializeTranslations()
        {
            if (_translation == null)
            {
                return;
            }

            // Ranorex IDs
            UxLoadingLabel.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtLoading", "Loading..."), CLASS_NAME, "TxtLoading", TranslationTopic.Txt);
        }

        /// <summary>
        /// Initializes the Eyeshot 2024 design control. Call once after the handle is created.
        /// </summary>
        public void InitializeEyeshot()
        {
            // Guards against creating a second design control; the first one stays in the panel.
            if (IsDesignReady)
            {
                return;
            }

            try
            {
                CreateDesignControl();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to initialize Eyeshot 3D view");

                // Initialization failure is shown rather than rethrown, so callers learn of it
                // only through IsDesignReady staying false.
                ShowStatus(_translation?.Msg(CLASS_NAME, "MsgFailedToInit3D", "Failed to initialize 3D view: {0}", ex.Message) ?? $"Failed to initialize 3D view: {ex.Message}");
            }
        }
        #endregion

        /// <summary>
        /// Applies display settings from the View settings form to the 3D viewport.
        /// Adjusts grid opacity and line thickness.
        /// </summary>
        public void ApplyDisplaySettings(int gridOpacityPercent, LineThickness lineThickness)
        {
            if (!IsDesignReady)
            {
                return;
            }

            var viewport = _design.ActiveViewport;

            // Apply grid opacity: adjust the grid color alpha
            if (viewport.Grids != null && viewport.Grids.Length > 0)
            {
                // Maps 0-100 percent onto the 0-255 alpha channel, truncating: 50 gives 127, 100
                // gives 255. Values outside 0-100 produce an alpha outside 0-255, which
                // Color.FromArgb rejects with an exception.
                int alpha = (int)(gridOpacityPercent / 100.0 * 255);
                Grid grid = viewport.Grids[0];
                grid.LineColor = Color.FromArgb(alpha, Color.Gray);
                grid.MajorLineColor = Color.FromArgb(alpha, Color.Black);
            }

            // Map LineThickness enum to Eyeshot pixel width for mesh edges
            float edgeWidth = lineThickness switch
            {
                LineThickness.Thin => 1f,
                LineThickness.Medium => 4f,
                LineThickness.Thick => 8f,
                _ => 4f
            };

            // In Eyeshot, mesh edge rendering is controlled via Mesh.EdgeStyle and
            // DisplayModeSettings for the Rendered and Shaded display modes.
            // Set all meshes to show edges, then apply thickness via display mode settings.
            foreach (Entity entity in _design.Entities)
            {
                if (entity is Mesh mesh)
                {
                    mesh.EdgeStyle = Mesh.edgeStyleType.Free;
                    // Edges are recomputed after switching the style, otherwise the meshes keep
                    // the edge set from their previous style and the thickness below has nothing
                    // new to draw.
                    mesh.ComputeEdges();
                }
            }

            // Apply edge thickness to display modes
            _design.Rendered.ShowEdges = true;
            // The same width and color go to both Rendered and Shaded, so switching with F9 keeps
            // the edge look; Wireframe is not touched.
            _design.Rendered.EdgeThickness = edgeWidth;
            _design.Rendered.EdgeColor = Color.Black;
            _design.Shaded.ShowEdges = true;
            _design.Shaded.EdgeThickness = edgeWidth;
            _design.Shaded.EdgeColor = Color.Black;

            // Regen pushes the changed edge style and display settings into the graphics data;
            // Refresh alone would redraw the old state.
            _design.Entities.Regen(new RegenOptions());
            _design.Refresh();
        }

        /// <summary>
        /// Builds the scene and displays it.
        /// </summary>
        public void LoadScene()
        {
            if (ViewModel == null)
            {
                ShowStatus(_translation?.Msg(CLASS_NAME, "MsgNoViewModelAssigned", "No view model assigned.") ?? "No view model assigned.");
                return;
            }

            // Ensure the Eyeshot control is initialized before building the scene,
            // regardless of whether this is called from ShowView or after measurement.
            if (!IsDesignReady)
            {
                InitializeEyeshot();
            }

            // Checked again because InitializeEyeshot swallows its exception and leaves _design
            // null on failure.
            if (!IsDesignReady)
            {
                ShowStatus(_translation?.Msg(CLASS_NAME, "Msg3DEngineNotAvailable", "3D engine not available.") ?? "3D engine not available.");
                return;
            }

            PipeMeshBuildResult result = ViewModel.BuildScene();
            ApplySceneResult(result);
        }

        /// <summary>
        /// Displays a pre-built scene result on the Eyeshot viewport.
        /// Must be called on the UI thread.
        /// </summary>
        internal void LoadScene(PipeMeshBuildResult prebuiltResult)
        {
            // Unlike the parameterless overload, this one does not initialize the design, so it
            // must already exist.
            if (!IsDesignReady)
            {
                ShowStatus(_translation?.Msg(CLASS_NAME, "Msg3DEngineNotAvailable", "3D engine not available.") ?? "3D engine not available.");
                return;
            }

            ApplySceneResult(prebuiltResult);
        }

        /// <summary>
        /// Applies a build result to the Eyeshot viewport (shared between async and sync paths).
        /// </summary>
        private void ApplySceneResult(PipeMeshBuildResult result)
        {
            // On failure the previous pipe is cleared so a stale model never sits behind the error
            // message.
            if (!result.Success)
            {
                _design.Entities.Clear();
                _design.Invalidate();
                ShowStatus(result.ErrorMessage);
                return;
            }

            // The status label and the design share the same panel, so the label is hidden before
            // the design is shown or it would cover the model.
            Ux3DStatusLabel.Visible = false;
            _design.Visible = true;
            _design.Entities.Clear();

            // Update grid to match actual pipe length (main axis Y, horizontal axis X)
            _design.ActiveViewport.Grid.Max = new devDept.Geometry.Point2D(1, result.PipeLengthM);

            foreach (Mesh mesh in result.Meshes)
            {
                _design.Entities.Add(mesh);
            }

            // The bounding box must be current before ZoomFit and the near/far plane adjustment,
            // which both size the view from the loaded meshes.
            _design.Entities.UpdateBoundingBox();

            // Orthographic and dimetric are forced on every load, so a user's earlier rotation or
            // projection change does not carry over to a new scene.
            _design.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;
            _design.SetView(viewType.Dimetric);
            _design.AdjustNearAndFarPlanes();
            _design.ZoomFit();
            _design.Invalidate();

            // Hide the loading panel on the UI thread (this method is called from UI thread)
            BeginInvoke(new Action(() => UxLoadingPanel.Visible = false));

            // Gives the design control keyboard focus so Space, F9 and F10 reach OnDesignKeyDown
            // without the user clicking the viewport first.
            _design.Focus();
        }

        /// <summary>
        /// Clears the scene from the 3D viewport.
        /// </summary>
        public void ClearScene()
        {
            ViewModel?.ClearScene();

            if (IsDesignReady)
            {
                _design.Entities.Clear();
                _design.Invalidate();
                _design.Visible = false;
            }

            // Falls back to the same text as the designer default when no view model or message is
            // available.
            ShowStatus(ViewModel?.StatusMessage ?? "No measurement data loaded. Perform a measurement to see the 3D pipe view.");
        }

        #region Event Handlers

        /// <summary>
        /// Handles scene invalidation from the view model (e.g. unit change).
        /// </summary>
        private void OnSceneInvalidated(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // The view model may raise the event off the UI thread; Invoke blocks that thread
                // until the reload is done on the UI thread, since the design control may only be
                // touched there.
                Invoke(new Action(LoadScene));
            }
            else
            {
                LoadScene();
            }
        }

        /// <summary>
        /// Shows a status message overlay instead of the 3D viewport.
        /// </summary>
        private void ShowStatus(string message)
        {
            // The design is hidden, not cleared, so its entities remain and reappear when a later
            // load shows it again.
            if (IsDesignReady)
            {
                _design.Visible = false;
            }

            // The loading overlay is hidden too, so a status message always replaces a pending
            // loading state.
            UxLoadingPanel.Visible = false;
            Ux3DStatusLabel.Text = message;
            Ux3DStatusLabel.Visible = true;
            Ux3DStatusLabel.BringToFront();
        }

        /// <summary>
        /// Shows the loading overlay and hides the 3D viewport.
        /// Called from the UI thread before starting background measurement.
        /// </summary>
        public void ShowLoading()
        {
            if (IsDesignReady)
            {
                _design.Entities.Clear();
                _design.Invalidate();
                _design.Visible = false;
            }

            Ux3DStatusLabel.Visible = false;
            UxLoadingPanel.Visible = true;
            UxLoadingPanel.BringToFront();
        }

        /// <summary>
        /// Hides the loading overlay.
        /// </summary>
        public void HideLoading()
        {
            UxLoadingPanel.Visible = false;
        }
        #endregion

        #region Eyeshot 2024 Setup

        /// <summary>
        /// Creates and configures the Eyeshot 2024 Design control.
        /// </summary>
        private void CreateDesignControl()
        {
            // Origin symbol
            var originSymbol = new OriginSymbol(
                20,
                originSymbolStyleType.Ball,
                Color.Black,
                Color.Black,
                Color.Black,
                Color.Black,
                Color.Red,
                Color.Green,
                Color.Blue,
                "",
                "",
                "",
                "",
                true,
                new devDept.Geometry.Transformation(),
                true);

            // Background
            var background = new BackgroundSettings(
                devDept.Graphics.backgroundStyleType.LinearGradient,
                Color.White,
                Color.FromArgb(223, 223, 255),
                Color.FromArgb(192, 192, 255),
                0.5,
                null,
                colorThemeType.Auto,
                0.33);

            // Camera
            var camera = new Camera(
                new devDept.Geometry.Point3D(0, 0, 45),
                600,
                new devDept.Geometry.Quaternion(0.08682408883346517, 0.15038373318043533, 0.492403876506104, 0.8528685319524434),
                projectionType.Orthographic,
                50,
                1.5,
                false);

            // Coordinate system icon
            var csIcon = new CoordinateSystemIcon(
                new Font("Tahoma", 8.25F),
                Color.Black,
                Color.Red,
                Color.Green,
                Color.Blue,
                "X",
                "X",
                "Y",
                "Z",
                true,
                devDept.Eyeshot.Control.coordinateSystemPositionType.BottomLeft);

            // An empty toolbar; no buttons are offered on the viewport.
            var toolbar = new devDept.Eyeshot.Control.ToolBar(
                devDept.Eyeshot.Control.ToolBar.positionType.HorizontalTopCenter,
                true,
                Array.Empty<devDept.Eyeshot.Control.ToolBarButton>());

            // Grid: X = horizontal (pipe diameter), Y = vertical (pipe length).
            // Min X=-1 to leave space for the open-pipe flap geometry; max X=1.
            var grid = new Grid(
                new devDept.Geometry.Point2D(-1, 0),   // X from −1 (flap) to 1
                new devDept.Geometry.Point2D(1, 2),    // updated to real pipe length when loaded
                1,
                new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0, 0, 0), new devDept.Geometry.Vector3D(0, 0, 1)),
                Color.Gray,
                Color.Black,
                false,
                true,
                false);

            var rotateSetting = new RotateSettings(
                new MouseButton(
                        devDept.Eyeshot.Control.mouseButtonsZPR.Middle,
                        devDept.Eyeshot.Control.modifierKeys.None),
                0.5,
                true,
                5,
                rotationType.Trackball,
                rotationCenterType.CursorLocation);

            // The initial size is only a starting value; the design is docked to fill its panel.
            var viewport = new Viewport(
                new Point(0, 0),
                new Size(360, 337),
                background,
                camera,
                toolbar,
                new Legend[] { },
                displayType.Rendered,
                false,
                false,
                false,
                false,
                new Grid[] { grid },
                originSymbol,
                false,
                rotateSetting,
                new ZoomSettings(),
                new PanSettings(),
                new NavigationSettings(),
                csIcon,
                new ViewCubeIcon());

            // Build Design
            _design = new Design
            {
                Name = "UxPipe3DView",
                AccessibleName = "Pipe3DView",
                AmbientLight = Color.White,
                AntiAliasing = true,
                AskForAntiAliasing = false,
                AskForHardwareAcceleration = false,
                Cursor = Cursors.Default,
                Dock = DockStyle.Fill,
                ForeColor = Color.Black,
                PrintDocumentName = "ValvaRia3D",
                WaitCursorMode = devDept.Eyeshot.Control.waitCursorType.Default,
                TabIndex = 0
            };
            // Back faces are drawn in a single color.
            _design.Backface = new BackfaceSettings(devDept.Graphics.backfaceColorMethodType.SingleColor, Color.Black);
            _design.Viewports.Add(viewport);

            // Only Light1 has the second flag set to true; the other three lights share its color
            // settings but not that flag.
            _design.Light1 = new LightSettings(new devDept.Geometry.Vector3D(0, 1, 0), Color.White, Color.Black, true, true, false);
            _design.Light2 = new LightSettings(new devDept.Geometry.Vector3D(0, 1, 0), Color.White, Color.Black, true, false, false);
            _design.Light3 = new LightSettings(new devDept.Geometry.Vector3D(-1, 0, 0), Color.White, Color.Black, true, false, false);
            _design.Light4 = new LightSettings(new devDept.Geometry.Vector3D(1, 1, 0), Color.White, Color.Black, true, false, false);

            // Add to the panel using raw WinForms (not through DevExpress LayoutControl
            // which would wrap the Eyeshot control in a DevExpress-styled border)
            _design.KeyDown += OnDesignKeyDown;
            // Starts hidden so an empty viewport is not shown before the first scene is applied.
            _design.Visible = false;
            UxPipe3DViewPanel.Controls.Add(_design);

            // Ensure handle is created
            IntPtr handle = _design.Handle;

            // Hide placeholder label once Eyeshot is ready
            Ux3DStatusLabel.Visible = false;
        }

        /// <summary>
        /// Handles key-down events on the Eyeshot design control.
        /// Space = zoom to fit, F9 = toggle display mode, F10 = toggle bounding box.
        /// </summary>
        private void OnDesignKeyDown(object sender, KeyEventArgs e)
        {
            if (!IsDesignReady)
            {
                return;
            }

            if (e.KeyCode == Keys.Space)
            {
                _design.ZoomFit();
                _design.Invalidate();
                return;
            }

            if (e.KeyCode == Keys.F9)
            {
                var viewport = _design.ActiveViewport;
                // F9 cycles Rendered, Shaded, Wireframe and back to Rendered; any other mode
                // returns to Rendered.
                viewport.DisplayMode = _design.ActiveViewport.DisplayMode switch
                {
                    displayType.Shaded => displayType.Wireframe,
                    displayType.Rendered => displayType.Shaded,
                    _ => displayType.Rendered,
                };
                _design.Invalidate();
                return;
            }

            if (e.KeyCode == Keys.F10)
            {
                // The bounding box visibility toggles and stays until pressed again or the design
                // is recreated.
                _design.BoundingBox.Visible = !_design.BoundingBox.Visible;
                _design.Invalidate();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_viewModel != null)
                {
                    _viewModel.SceneInvalidated -= OnSceneInvalidated;
                }

                // Detaches the key handler and clears entities before disposal; _design is set to
                // null so IsDesignReady reports false afterwards.
                if (IsDesignReady)
                {
                    _design.KeyDown -= OnDesignKeyDown;
                    _design.Clear();
                    _design.Dispose();
                    _design = null;
                }

                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
