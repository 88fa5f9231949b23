/*
 * Drives a step-by-step 3D pipe measurement wizard. It holds the selected section, its upstream
 * and downstream nodes, the section's default inspection and the measurement in progress, and
 * exposes a WizardStep that the nested and external commands move forward and back. Set must run
 * after construction (Reinitialize does this): it wraps the collaborators in logging decorators,
 * subscribes to message-handler and geosensor events, and builds the commands, handing most of
 * them to NextStepCommand. Distance callbacks update CurrentDistance and the lateral-nearby flag,
 * and while measuring they extend the measurement and save its points. Stopping either saves and
 * passes control to NextStepCommand, or falls back to cancelling, which deletes the record and
 * returns to InsertionPreview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D.Commands;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.LoggingDecorators;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    /// <summary>
    /// One instance is shared through Instance. The nested command classes read and write this
    /// class's private fields and backing fields directly, bypassing the property setters and their
    /// notifications.
    /// </summary>
    public class MeasurementWizardViewModel : INotifyPropertyChanged, IMeasurementWizardViewModel
    {
        /// <summary>
        /// CurrentDistance and the lateral observation's position must differ by strictly less than
        /// this for IsLateralNearby to be set. For example, 12.40 against 12.50 differs by 0.10 and
        /// counts as nearby, while 12.40 against 12.60 differs by 0.20 and does not.
        /// </summary>
        private const double LATERAL_NOTIFICATION_RADIUS = 0.15; //we are looking for a lateral that is inside this distance
        /// <summary>
        /// Column name given to templateProvider.ConvertToColumnUnit, so node diameters are
        /// converted into that column's unit before they are written to the database.
        /// </summary>
        private static readonly string nodeDiameterProperty = "OBJ_Size1";

        /// <summary>
        /// Null until Reinitialize runs. After that it holds the most recent instance built by
        /// Reinitialize.
        /// </summary>
        public static MeasurementWizardViewModel Instance
        {
            get; private set;
        }

        /// <summary>
        /// Builds a new instance on every call and replaces Instance with it. Callers that keep a
        /// reference to the old instance keep using the old one.
        /// </summary>
        public static MeasurementWizardViewModel Reinitialize(
            IMeasurement3DDatabaseHandler dbHandler,
            IVxMessageHandler messageHandler,
            IGeoSensorWrapper geosensorWrapper,
            IGisDataProvider gisDataProvider,
            IValidationHandler validationHandler,
            ITemplateProvider templateProvider,
            ISettingsProvider settingsProvider)
        {
            Instance = new MeasurementWizardViewModel();
            // Set must follow the constructor. The parameterless constructor leaves every
            // collaborator null, and members such as Section, CurrentStep and
            // LateralEntranceAvailable dereference them.
            Instance.Set(dbHandler, messageHandler, geosensorWrapper,
                         gisDataProvider, validationHandler, templateProvider,
                         settingsProvider);

            return Instance;
        }

        /// <summary>
        /// Every command field stays null until Set runs. Setters therefore raise CanExecuteChanged
        /// through ?., so property changes made before Set do not throw.
        /// </summary>
        internal StartMeasurementCommand startMeasurementCommand;
        internal StopMeasurementCommand stopMeasurementCommand;
        internal ApplyEndOffsetAndCameraPresetCommand applyEndOffsetAndCameraPresetCommand;
        /// <summary>
        /// Public, because StopMeasurementCommand calls it to discard a measurement that has no
        /// length.
        /// </summary>
        public CancelMeasurementCommand cancelMeasurementCommand;
        internal PreviousStepCommand previousStepCommand;
        internal NextStepCommand nextStepCommand;
        internal StartLateralEntranceProcedureCommand startLateralEntranceCommand;
        internal StopLateralEntranceProcedureCommand stopLateralEntranceCommand;
        internal ApplyFixedLateralStartAngleCommand applyFixedLateralStartAngleCommand;
        internal ReinitializeCommand reinitializeCommand;
        internal CancelOverwriteSectionShapeCommand cancelOverwriteSectionShapeCommand;
        internal SetBackwardMeasurementCommand setBackwardMeasurementCommand;
        internal OverwriteSectionShapeWithUpperNotNodeConfirmedCommand overwriteShapeWithNotNodeConfirmedCommand;
        internal OverwriteSectionShapeCommand overwriteSectionShapeCommand;

        /// <summary>
        /// The drift, node-type and z-level commands are created in Set and used mainly through
        /// NextStepCommand, which receives them in its constructor.
        /// </summary>
        internal CorrectDriftAfterLateralBackwardMeasurementCommand correctDriftCommand;
        internal UpdateNodeTypeCommand updateNodeTypeCommand;
        internal AdjustZLevelOfEndNodeCommand adjustZLevelOfEndNodeCommand;
        /// <summary>
        /// Created in Set and again by GetUpdateZLevelOfEndViewModel if it is missing. Its
        /// AdjustPipeDepthCommand is given to NextStepCommand.
        /// </summary>
        private UpdateZLevelOfEndNodeViewModel updateZLevelOfEndViewModel;
        /// <summary>
        /// Two instances of the same command type; the boolean passed in Set selects which answer
        /// each one records.
        /// </summary>
        internal SetReachedSamePointAnswerCommand setReachedSamePointTrueCommand;
        internal SetReachedSamePointAnswerCommand setReachedSamePointFalseCommand;
        internal PlotFarNodeAsConnectorCommand plotFarNodeAsConnectorCommand;
        internal MergeAbandonedMeasurementsCommand mergeAbandonedMeasurementsCommand;

        /// <summary>
        /// Set stores these wrapped in logging decorators, except templateProvider, which is kept
        /// as given.
        /// </summary>
        private IMeasurement3DDatabaseHandler dbHandler;
        private IVxMessageHandler messageHandler;
        private IGeoSensorWrapper geoSensorWrapper;
        private IGisDataProvider gisDataProvider;
        private ITemplateProvider templateProvider;
        internal IValidationHandler validationHandler;
        private Section _section;
        private Node _upstreamNode;
        private Node _downstreamNode;

        /// <summary>
        /// Filled by InitializeTranslations at the end of Set. ValidateStateAndChangeStep copies
        /// them into StatusText, so they are null before Set completes.
        /// </summary>
        private string failedToConnectStatusText;
        private string failedToConnectOSDStatusText;
        private string noDeviceSelectedStatusText;
        private string noSectionSelectedStatusText;
        private string selectedSectionHasMissingNodeStatusText;
        private string startNodeHasNoCoordinatesStatusText;

        /// <summary>
        /// The same Direction object is handed to each DirectionClockViewModel.
        /// PreselectLateralStartAngle reads its GlobalAngle as the main pipe heading.
        /// </summary>
        public Direction Direction { get; internal set; } = new Direction();

        public TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D Measurement3D
        {
            get => measurement3D;
            // Assigns without an equality check and raises no PropertyChanged for this property.
            // It only refreshes the commands whose CanExecute depends on the measurement, for
            // example MeasurementPK != null.
            set
            {
                measurement3D = value;
                // Keeps the z-level adjustment model pointing at the same measurement, including
                // null after a cancel.
                adjustZLevelOfEndNodeModel.Measurement3D = value;
                adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                setBackwardMeasurementCommand?.RaiseCanExecuteChanged();
                overwriteShapeWithNotNodeConfirmedCommand?.RaiseCanExecuteChanged();
                overwriteSectionShapeCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Null while no measurement exists. OverwriteSectionShapeWithUpperNotNodeConfirmedCommand
        /// tests exactly this to decide whether it can run.
        /// </summary>
        public Guid? MeasurementPK => Measurement3D?.PK;

        public Node UpstreamNode
        {
            get => _upstreamNode;
            set
            {
                // When the current node is null, the assignment and notifications happen even if
                // value is also null. A value that Equals the current node is ignored.
                if (this._upstreamNode == null || !this._upstreamNode.Equals(value))
                {
                    this._upstreamNode = value;
                    // The z-level model is tied to the upstream node on every change here.
                    // InsertionViewModel_PropertyChanged resets it to the same node.
                    this.adjustZLevelOfEndNodeModel.Node = this._upstreamNode;
                    this.adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                    this.OnPropertyChanged(nameof(this.UpstreamNode));
                    // StartNode is derived from both node fields and the insertion model, so it is
                    // announced whenever either node changes.
                    this.OnPropertyChanged(nameof(this.StartNode));
                }
            }
        }

        public Node DownstreamNode
        {
            get => _downstreamNode;
            set
            {
                if (this._downstreamNode == null || !this._downstreamNode.Equals(value))
                {
                    this._downstreamNode = value;
                    this.OnPropertyChanged(nameof(this.DownstreamNode));
                    this.OnPropertyChanged(nameof(this.StartNode));
                }
            }
        }

        /// <summary>
        /// IsForward defaults to true when unset. Forward from the upstream end gives true ^ false,
        /// so StartNode is the upstream node. Forward from the downstream end gives true ^ true, so
        /// it is the downstream node. Backward from the upstream end gives false ^ false, so it is
        /// the downstream node. Backward from the downstream end gives false ^ true, so it is the
        /// upstream node.
        /// </summary>
        public Node StartNode => (this.insertionModel.IsForward ?? true) ^ (this.insertionModel.IsFromDownStreamNode == true) ? this._upstreamNode : this._downstreamNode;
        
        private string _statusText;
        public string StatusText
        {
            get => this._statusText;
            set
            {
                this._statusText = value;
                OnPropertyChanged(nameof(this.StatusText));
            }
        }

        public Section Section
        {
            get => _section;
            set
            {

                // Section changes are refused while a measurement is running. The old section
                // stays and no notification is raised, so the UI may still show the requested
                // selection.
                if (IsMeasurementInProgress)
                {
                    _logger.Warning("Trying to change section while measurement is in progress. " +
                        "Change is aborted. Stop or cancel measurement first");
                    return;
                }

                // The steps in this dictionary are post-measurement questions. A section change
                // arriving during any of them is logged with that step's message and dropped.
                if (_stepsWarningsDuringMeasurement.ContainsKey(this.CurrentStep))
                {
                    _logger.Warning(_stepsWarningsDuringMeasurement[this.CurrentStep]);
                    return;
                }

                // A null PK is replaced by Guid.Empty, so null to null counts as no change.
                // Reselecting the same section keeps the current step. Moving from null to section
                // A compares Empty with A's PK and so resets the step.
                var sectionPkDiffers = (this._section?.PK ?? Guid.Empty) != (value?.PK ?? Guid.Empty);
                this._section = value;

                // Both nodes are reloaded from the database on every assignment, even when the PK
                // is unchanged, so edits stored elsewhere are picked up.
                this.UpstreamNode = this._section?.UpstreamNodeFK != null ? this.dbHandler.GetNode(this._section.UpstreamNodeFK.Value) : null;
                this.DownstreamNode = this._section?.DownstreamNodeFK != null ? this.dbHandler.GetNode(this._section.DownstreamNodeFK.Value) : null;
                // _section must already hold the new value here. The Inspection setter accepts
                // only an inspection whose SectionPk equals _section.PK; for a null section, null
                // equals null, so null is accepted.
                this.Inspection = this._section == null ? null : this.dbHandler.GetDefaultInspection(this._section.PK);
                this.adjustZLevelOfEndNodeModel.Section = value;
                this.adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                if (sectionPkDiffers)
                {
                    // A different section restarts the wizard at InsertionPreview.
                    // ValidateStateAndChangeStep below may still replace this with Invalid.
                    this.CurrentStep = WizardStep.InsertionPreview;
                }

                // Runs after the nodes are loaded. Its missing-node check reads the section's
                // foreign keys and not the loaded nodes.
                ValidateStateAndChangeStep();

                OnPropertyChanged(nameof(this.Section));
                this.startMeasurementCommand?.RaiseCanExecuteChanged();
                this.nextStepCommand?.RaiseCanExecuteChanged();
            }
        }

        private SectionInspection _inspection;
        public SectionInspection Inspection
        {
            get => _inspection;
            set
            {
                // An inspection belonging to another section is ignored entirely. In that case
                // neither the abandoned flag nor the path recalculation is touched.
                if (value?.SectionPk == this._section?.PK)
                {
                    // Runs before the new inspection is stored. It acts only while a measurement
                    // is in progress on a device that derives its path from observations.
                    this.InspectionModifiedHandler();
                    // The abandoned flag is refreshed from every accepted inspection, even when
                    // the object below is not replaced.
                    this._isAbandoned = value?.IsAbandoned ?? false;
                    // The stored inspection is replaced only when its PK or its direction changes.
                    // Other changed fields do not replace the held object.
                    if (_inspection?.PK != value?.PK || this._inspection?.InspectionDirection != value?.InspectionDirection)
                    {
                        this._inspection = value;
                        OnPropertyChanged(nameof(this.Inspection));
                    }
                }
            }
        }


        private WizardStep _currentStep;
        public WizardStep CurrentStep
        {
            get => _currentStep;
            set
            {
                // Leaving the DirectionClock step stops direction selection on the message
                // handler. This also happens when DirectionClock is assigned again, because the
                // new value is not checked.
                if(_currentStep == WizardStep.DirectionClock)
                {
                    messageHandler.StopSelectingDirection();
                }
                _currentStep = value;
                OnPropertyChanged(nameof(this.CurrentStep));
                this.nextStepCommand?.RaiseCanExecuteChanged();
                this.previousStepCommand?.RaiseCanExecuteChanged();
                this.startLateralEntranceCommand?.RaiseCanExecuteChanged();
                this.stopLateralEntranceCommand?.RaiseCanExecuteChanged();
                this.applyFixedLateralStartAngleCommand?.RaiseCanExecuteChanged();
            }
        }

        bool _isMeasurementInProgress;
        public bool IsMeasurementInProgress
        {
            get => _isMeasurementInProgress;
            set
            {
                // No equality check is made. Every assignment refreshes the command states and
                // raises PropertyChanged.
                _isMeasurementInProgress = value;
                startMeasurementCommand?.RaiseCanExecuteChanged();
                cancelMeasurementCommand?.RaiseCanExecuteChanged();
                stopMeasurementCommand?.RaiseCanExecuteChanged();
                previousStepCommand?.RaiseCanExecuteChanged();
                OnPropertyChanged(nameof(this.IsMeasurementInProgress));
            }
        }

        /// <summary>
        /// Intentionally empty. Every collaborator and command is supplied later by Set.
        /// </summary>
        public MeasurementWizardViewModel()
        {
        }

        private string _measurementStatus;
        public string MeasurementStatus
        {
            get => _measurementStatus;
            set
            {
                _measurementStatus = value;
                OnPropertyChanged(nameof(this.MeasurementStatus));
            }
        }

        private double _currentDistance;
        public double CurrentDistance
        {
            get => _currentDistance;
            set
            {
                // Exact double comparison. Only a bit-identical value is treated as unchanged.
                if (value == _currentDistance)
                {
                    return;
                }
                _currentDistance = value;
                OnPropertyChanged(nameof(this.CurrentDistance));
            }
        }

        /// <summary>
        /// Cache of the device flag; LateralEntranceAvailable's getter overwrites it on each read.
        /// </summary>
        private bool? _lateralEntranceAvailable;
        private bool? _userWantsToPerformLateralEntrance;
        public bool? UserWantsToPerformLateralEntrance
        {
            get => this._userWantsToPerformLateralEntrance;
            internal set => this._userWantsToPerformLateralEntrance = value;
        }

        public bool LateralEntranceAvailable
        {
            get
            {
                // The device is asked on every read and the cache is overwritten with its answer.
                // The returned value is therefore the device's current support for sensor
                // orientation.
                var current = this.geoSensorWrapper.DeviceSupportsSensorOrientation;
                if (this._lateralEntranceAvailable != current)
                {
                    this._lateralEntranceAvailable = current;
                }
                return this._lateralEntranceAvailable.Value;
            }
            internal set => this._lateralEntranceAvailable = value;
        }

        public bool IsCalibrationAvailable => this.geoSensorWrapper.IsCalibrationAvailable;
        

        private Observation _nearestObservation;
        public Observation NearestObservation
        {
            get => this._nearestObservation;
            set
            {
                // Null is ignored, and so is an observation with the same PK as the current one.
                // This keeps the last known observation when the handler reports nothing.
                if (value != null && (this._nearestObservation == null || value.PK != this._nearestObservation.PK))
                {
                    this._nearestObservation = value;
                    this.OnPropertyChanged(nameof(this.NearestObservation));
                }
            }
        }

        /// <summary>
        /// Null when no template provider was supplied.
        /// </summary>
        public string TemplateUnit => this.templateProvider?.GetTemplateUnit();
        public string LateralNearbyMessage => this.geoSensorWrapper?.LateralNearbyMessage;
        /// <summary>
        /// Read from the insertion model. Null means the insertion point has not been chosen yet.
        /// </summary>
        public bool? IsInsertedAtDownstreamNode => this.insertionModel.IsFromDownStreamNode;
        public bool? IsInsertedAtParentsDownstreamNode => this.insertionModel.IsParentFromDownStreamNode;

        private bool? _isForward;
        /// <summary>
        /// Mirrors insertionModel.IsForward. InsertionViewModel_PropertyChanged copies it over
        /// whenever the insertion view model reports a change.
        /// </summary>
        public bool? IsForward
        {
            get => this._isForward;
            set
            {
                if (this._isForward != value)
                {
                    this._isForward = value;
                    this.OnPropertyChanged(nameof(this.IsForward));
                }
            }
        }

        private bool _isLateralNearby;
        public bool IsLateralNearby
        {
            get => this._isLateralNearby;
            // Written only by OnDistanceUpdatedCallback, and PropertyChanged is raised only when
            // the value flips.
            private set
            {
                if (this._isLateralNearby != value)
                {
                    this._isLateralNearby = value;
                    this.OnPropertyChanged(nameof(this.IsLateralNearby));
                }
            }
        }

        private LateralStartAngle _selectedLateralStartAngle;
        public LateralStartAngle SelectedLateralStartAngle
        {
            get => this._selectedLateralStartAngle;
            set
            {
                if (this._selectedLateralStartAngle != value)
                {
                    this._selectedLateralStartAngle = value;
                    this.OnPropertyChanged(nameof(this.SelectedLateralStartAngle));
                }
            }
        }

        /// <summary>
        /// Captured from Direction.GlobalAngle when PreselectLateralStartAngle runs.
        /// </summary>
        internal double LateralStartMainPipeHeading { get; private set; }
        /// <summary>
        /// Null when no lateral direction could be derived from the connection observation.
        /// </summary>
        internal int? LateralStartSide { get; private set; }

        private bool _isAbandoned;
        /// <summary>
        /// Taken from the last inspection accepted by the Inspection setter, and false when that
        /// inspection is null.
        /// </summary>
        public bool IsAbandoned => this._isAbandoned;
        /// <summary>
        /// Set to true by OverwriteSectionShapeWithUpperNotNodeConfirmedCommand. Nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool RequiresCentralisingAfterBackwardMeasurement { get; set; }
        /// <summary>
        /// Requires Section to be non-null. The GIS lookup runs only for lateral sections.
        /// </summary>
        public bool IsLateralOnLateral => this.Section.IsLateral && this.gisDataProvider.IsLateralOnLateral(this.Section.PK);

        private TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement3D;
        /// <summary>
        /// Keys are the steps during which the Section setter refuses a change. Values are the
        /// messages it logs when it does.
        /// </summary>
        private readonly Dictionary<WizardStep, String> _stepsWarningsDuringMeasurement = new Dictionary<WizardStep, string>
        {
            { WizardStep.OverwriteSectionShapeQuestion, "Trying to change section before user accepts or discards section shape. " +
            "Change is aborted. Accept or decline shape first" },
            { WizardStep.OffsetAndPresetAtEndNode, "Trying to change section before user enters end offset. " +
            "Insert all data for previous measurement first" },
            { WizardStep.EndNodeTypeSelection, "Trying to change section before user enters end node type selection. " +
            "Insert all data for previous measurement first" },
            { WizardStep.LateralUpperNodeConfirmedQuestion, "Trying to change section before user enters lateral upper node confirmed question. " +
            "Insert all data for previous measurement first" },
            { WizardStep.CentraliseCameraInMainPipeAfterMeasurement, "Trying to change section before user enters centralisation after measurement. " +
            "Insert all data for previous measurement first" },
            { WizardStep.MakeBackwardsMeasurementQuestion, "Trying to change section before user enters lateral make backwards question. " +
            "Insert all data for previous measurement first" },
            { WizardStep.UpdateZLevelOfEndNodeQuestion, "Trying to change section before answering update z level of end node question. " +
            "Insert all data for previous measurement first" },
            { WizardStep.MergeAbandonedMeasurementsQuestion, "Trying to change section before user answers merge abandoned measurements question. " +
            "Insert all data for previous measurement first" },
            { WizardStep.ReachedSamePointQuestion, "Trying to change section before user answers reached same point question. " +
            "Insert all data for previous measurement first" },
        };

        /// <summary>
        /// These models are recreated in Set before the commands are built. The commands and the
        /// view models from the Get methods therefore share the same instances.
        /// </summary>
        private OffsetAndCameraPreset startOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
        private OffsetAndCameraPreset endOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
        private NodeTypeSelectionModel nodeTypeSelectionModel = new NodeTypeSelectionModel();
        private AdjustZLevelOfEndNodeModel adjustZLevelOfEndNodeModel = new AdjustZLevelOfEndNodeModel();
        /// <summary>
        /// Unlike the other models, this one is not recreated in Set. StartNode and the insertion
        /// properties read it directly.
        /// </summary>
        private InsertionModel insertionModel = new InsertionModel();
        public bool ReachedSamePointAsOtherEnd { get; set; }
        public bool IgnoreAbandonedForNextExecution { get; set; }
        public string StartNodeHasNoCoordinatesStatusText => startNodeHasNoCoordinatesStatusText;
        public InsertionModel InsertionModel => insertionModel;
        public UpdateZLevelOfEndNodeViewModel UpdateZLevelOfEndNodeViewModel => updateZLevelOfEndViewModel;
        public OffsetAndCameraPreset StartOffsetAndCameraPresetModel => startOffsetAndCameraPresetModel;
        public OffsetAndCameraPreset EndOffsetAndCameraPresetModel => endOffsetAndCameraPresetModel;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills the name when a setter calls this without an argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(
                this,
                new PropertyChangedEventArgs(propertyName));

        public void Set(IMeasurement3DDatabaseHandler dbHandler,
            IVxMessageHandler messageHandler,
            IGeoSensorWrapper geoSensorWrapper,
            IGisDataProvider gisDataProvider,
            IValidationHandler validationHandler,
            ITemplateProvider templateProvider,
            ISettingsProvider settingsProvider)
        {
            // Fresh models are created for each Set call so that the commands built below capture
            // these new instances.
            this.startOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            this.endOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            this.nodeTypeSelectionModel = new NodeTypeSelectionModel();
            this.adjustZLevelOfEndNodeModel = new AdjustZLevelOfEndNodeModel();
            

            this.dbHandler = new DatabaseHandlerLoggingDecorator(dbHandler);
            this.messageHandler = new MessageHandlerLoggingDecorator(messageHandler);
            // Events go through the property setters, so the in-progress and pending-question
            // guards and the PK checks apply to them.
            this.messageHandler.SectionChanged += (newSection) => this.Section = newSection;
            this.messageHandler.InspectionChanged += (newInspection) => this.Inspection = newInspection;
            this.messageHandler.ObservationChanged += (newObservation) => this.NearestObservation = newObservation;
            this.messageHandler.NodeChanged += HandleNodeChanged;
            this.geoSensorWrapper = new GeoSensorWrapperLoggingDecorator(geoSensorWrapper);
            // Every distance the device reports enters the wizard here.
            this.geoSensorWrapper.OnDistanceUpdatedCallback += OnDistanceUpdatedCallback;

            this.gisDataProvider = new GisDataProviderLoggingDecorator(gisDataProvider);
            this.templateProvider = templateProvider;
            this.validationHandler = new ValidationHandlerLoggingDecorator(validationHandler);

            // Created first, because StartMeasurementCommand needs it and
            // OnDistanceUpdatedCallback may call it.
            this.stopMeasurementCommand =
                new StopMeasurementCommand(this);
            // Receives Set's parameters rather than the decorated fields. Calls made by this
            // command therefore go straight to the given handlers.
            this.startMeasurementCommand =
                new StartMeasurementCommand(this, messageHandler, dbHandler,
                templateProvider, gisDataProvider, geoSensorWrapper,
                this.stopMeasurementCommand, this.startOffsetAndCameraPresetModel);
            this.applyEndOffsetAndCameraPresetCommand = new ApplyEndOffsetAndCameraPresetCommand(this, this.startOffsetAndCameraPresetModel, this.endOffsetAndCameraPresetModel, dbHandler);
            this.previousStepCommand = new PreviousStepCommand(this);
            this.startLateralEntranceCommand = new StartLateralEntranceProcedureCommand(this, this.geoSensorWrapper);
            this.stopLateralEntranceCommand = new StopLateralEntranceProcedureCommand(this, this.geoSensorWrapper);
            this.applyFixedLateralStartAngleCommand = new ApplyFixedLateralStartAngleCommand(this, this.geoSensorWrapper);
            this.reinitializeCommand = new ReinitializeCommand(this);
            this.cancelMeasurementCommand = new CancelMeasurementCommand(this);
            this.plotFarNodeAsConnectorCommand = new PlotFarNodeAsConnectorCommand(this, this.dbHandler);
            // PlotFarNodeAsConnectorCommand is built just above because this command takes it.
            this.overwriteSectionShapeCommand =
                new OverwriteSectionShapeCommand(this.messageHandler, this, this.plotFarNodeAsConnectorCommand);
            this.cancelOverwriteSectionShapeCommand =
                new CancelOverwriteSectionShapeCommand(this.messageHandler, this);
            this.setBackwardMeasurementCommand = new SetBackwardMeasurementCommand(this);
            this.overwriteShapeWithNotNodeConfirmedCommand =
                new OverwriteSectionShapeWithUpperNotNodeConfirmedCommand(this.messageHandler, this);
            this.correctDriftCommand = new CorrectDriftAfterLateralBackwardMeasurementCommand(this.geoSensorWrapper, this.gisDataProvider, this.dbHandler, this.messageHandler, this);
            this.updateNodeTypeCommand = new UpdateNodeTypeCommand(this.dbHandler, this.nodeTypeSelectionModel, this);
            this.adjustZLevelOfEndNodeCommand = new AdjustZLevelOfEndNodeCommand(this.adjustZLevelOfEndNodeModel, dbHandler, gisDataProvider);
            // Must exist before NextStepCommand, which takes its AdjustPipeDepthCommand.
            this.updateZLevelOfEndViewModel = new UpdateZLevelOfEndNodeViewModel(this, dbHandler, gisDataProvider);
            this.setReachedSamePointTrueCommand = new SetReachedSamePointAnswerCommand(this, true);
            this.setReachedSamePointFalseCommand = new SetReachedSamePointAnswerCommand(this, false);
            this.mergeAbandonedMeasurementsCommand = new MergeAbandonedMeasurementsCommand(this, this.dbHandler, this.messageHandler, this.gisDataProvider);
            // Built last because it receives most of the other commands.
            // TransitionAfterMeasurementFinished is called on it when a measurement stops.
            this.nextStepCommand =
                new NextStepCommand(this,
                                    dbHandler,
                                    this.stopLateralEntranceCommand,
                                    this.startLateralEntranceCommand,
                                    this.applyEndOffsetAndCameraPresetCommand,
                                    this.adjustZLevelOfEndNodeCommand,
                                    this.overwriteSectionShapeCommand,
                                    this.correctDriftCommand,
                                    this.updateNodeTypeCommand,
                                    this.updateZLevelOfEndViewModel.AdjustPipeDepthCommand,
                                    this.mergeAbandonedMeasurementsCommand,
                                    this.applyFixedLateralStartAngleCommand);

            this.IgnoreAbandonedForNextExecution = false;

            // Runs last, so the status texts are null until Set has finished.
            this.InitializeTranslations();
        }

        private Logger _logger = Logger.Get<MeasurementWizardViewModel>(VXComponent.GeoSensor);

        private void InspectionModifiedHandler()
        {
            if (this.geoSensorWrapper != null && this.geoSensorWrapper.DeviceCalculatesPathFromObservations && this.IsMeasurementInProgress)
            {
                // The inspection shape is rebuilt from observations, using the measurement's start
                // point and direction, and is expected to be a LineStringShape with at least one
                // point.
                var existingPoints = ((LineStringShape)this.gisDataProvider.GetInspectionShapeBasedOnObservations(this.Section.PK, measurement3D.StartPoint, measurement3D.Direction)).Points;
                Point3D newPoint;

                // Builds the cumulative length along the polyline. For points A(0,0,0), B(3,4,0)
                // and C(3,4,12), the seed repeats A at 0, so the list is (0,A), (5,B), (17,C).
                // Skip(2) drops the first two entries, so only 17 remains. That value is kept only
                // if it is below CurrentDistance.
                foreach (var distance in existingPoints
                    .Aggregate(Tuple.Create(existingPoints.First(), 0d, new List<KeyValuePair<double, Point3D>>()), (x, y) =>
                    {
                        var newDistance = x.Item2 + (x.Item1 - y).Length;
                        x.Item3.Add(new KeyValuePair<double, Point3D>(newDistance, y));
                        return Tuple.Create(y, newDistance, x.Item3);
                    })
                    .Item3
                    .Skip(2)
                    .Where(x => x.Key < this.CurrentDistance)
                    .Select(x => x.Key)
                    .ToList())
                {
                    var referenceDistance = distance;
                    // TryUpdateCoordinates may change the distance through ref, so Update gets the
                    // adjusted distance. A distance whose lookup fails is skipped, so no invalid
                    // point enters the path.
                    if (this.geoSensorWrapper.TryUpdateCoordinates(ref referenceDistance, out newPoint))
                    {
                        this.measurement3D.Update(referenceDistance, newPoint);
                    }
                }

                // The point at the current position is refreshed as well, so the end of the path
                // matches the recalculated coordinates.
                var currentDistance = this.CurrentDistance;
                if (this.geoSensorWrapper.TryUpdateCoordinates(ref currentDistance, out newPoint))
                {
                    this.measurement3D.Update(currentDistance, newPoint);
                }

                // Saves every current point, passing a null database context.
                this.dbHandler.SaveMeasurement(null, measurement3D.PK, this.measurement3D.GetCurrentMeasurementPoints().Values, false);
            }
        }

        /// <summary>
        /// Matches by PK only, so a changed copy of either end node replaces the held one. Other
        /// nodes are ignored, and the upstream node is tested first.
        /// </summary>
        private void HandleNodeChanged(Node newNode)
        {
            //update UI if node has changed
            if (newNode?.PK == this._upstreamNode?.PK)
            {
                this.UpstreamNode = newNode;
                return;
            }

            if (newNode?.PK == this.DownstreamNode?.PK)
            {
                this.DownstreamNode = newNode;
                return;
            }
        }

        /// <summary>
        /// Checks run in this order: device selected, OSD connected, device ready, section present,
        /// both nodes set. The first failure sets its status text and switches to Invalid.
        /// </summary>
        private void ValidateStateAndChangeStep()
        {
            if (!this.geoSensorWrapper.DeviceSelected)
            {
                this.StatusText = this.noDeviceSelectedStatusText;
                this.CurrentStep = WizardStep.Invalid;
                return;
            }

            if (!this.geoSensorWrapper.OSDConnected)
            {
                this.StatusText = this.failedToConnectOSDStatusText;
                this.CurrentStep = WizardStep.Invalid;
                return;
            }

            if (!this.geoSensorWrapper.DeviceReady)
            {
                this.StatusText = this.failedToConnectStatusText;
                this.CurrentStep = WizardStep.Invalid;
                return;
            }

            if (this._section == null)
            {
                this.StatusText = this.noSectionSelectedStatusText;
                this.CurrentStep = WizardStep.Invalid;
                return;
            }

            if (this._section.DownstreamNodeFK == null || this._section.UpstreamNodeFK == null)
            {
                this.StatusText = this.selectedSectionHasMissingNodeStatusText;
                this.CurrentStep = WizardStep.Invalid;
                return;
            }

            // On success only the Invalid step is replaced, by InsertionPreview. Any other step is
            // kept, and StatusText keeps its last value.
            if (this.CurrentStep == WizardStep.Invalid)
            {
                this.CurrentStep = WizardStep.InsertionPreview;
            }
        }
        
        /// <summary>
        /// Key scope for Translation.Txt. Every wizard text is looked up under this name together
        /// with its own key.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel";

        //Translated strings can not be here - we need to create new object for the whole text if we wish to update it
        private void InitializeTranslations()
        {
            this.selectedSectionHasMissingNodeStatusText = Translation.Txt(CLASS_NAME,
                                                             "selectedSectionHasMissingNodeStatusText",
                                                             "Selected section has one of the nodes missing");

            this.failedToConnectStatusText = Translation.Txt(CLASS_NAME,
                                                             "failedToConnectStatusText",
                                                             "Failed to connect to 3D Device");
            // The key here differs from the field name. Renaming the field does not change the
            // lookup key.
            this.failedToConnectOSDStatusText = Translation.Txt(CLASS_NAME,
                                                                                "failedToConnectToOSDStatusText",
                                                                                "Failed to connect to OSD Device");
            this.noSectionSelectedStatusText = Translation.Txt(CLASS_NAME,
                                                               "noSectionSelectedStatusText",
                                                               "No section selected");
            this.noDeviceSelectedStatusText = Translation.Txt(CLASS_NAME,
                                                               "noDeviceSelectedStatusText",
                                                               "No 3D device selected");
            this.startNodeHasNoCoordinatesStatusText = Translation.Txt(CLASS_NAME,
                                                               "startNodeHasNoCoordinates",
                                                               "Start node has no coordinates");

        }

        private void OnDistanceUpdatedCallback(double distance)
        {
            // During a forward measurement negative distances are ignored entirely.
            // CurrentDistance and the path therefore never go below zero.
            if (this.IsMeasurementInProgress && this.insertionModel.IsForward == true && distance < 0.0)
            {
                return;
            }

            // A repeated distance does nothing, so no point is saved and the lateral check is
            // skipped.
            if (distance == this._currentDistance)
            {
                return;
            }
            this.CurrentDistance = distance;

            // Only a lateral observation with positive Distance and DistanceToGo can raise the
            // flag. Any other case clears it.
            if (this._nearestObservation != null && this._nearestObservation.IsLateralObservation
                && this._nearestObservation.Distance > 0.0 && this._nearestObservation.DistanceToGo > 0.0)
            {
                // With direction 1 from the upstream end, true ^ false compares against Distance.
                // From the downstream end, true ^ true compares against DistanceToGo. A missing
                // inspection counts as direction 1. For example, current 20.00 against 20.10 is
                // within 0.10, which is below 0.15, so the flag is set.
                this.IsLateralNearby = Math.Abs(this._currentDistance - (((this.Inspection?.InspectionDirection ?? 1) == 1 ^ this.insertionModel.IsFromDownStreamNode == true) ? this._nearestObservation.Distance : this._nearestObservation.DistanceToGo)) < LATERAL_NOTIFICATION_RADIUS;
            }
            else
            {
                this.IsLateralNearby = false;
            }

            if (this.IsMeasurementInProgress)
            {
                Point3D currentPoint;
                // TryUpdateCoordinates may adjust distance by ref. That adjusted value is stored
                // and is also the one tested below.
                if (this.geoSensorWrapper.TryUpdateCoordinates(ref distance, out currentPoint) && this.measurement3D != null)
                {
                    this.measurement3D.Update(distance, currentPoint);

                    // All points are saved on every accepted update, not just the new point.
                    this.dbHandler.SaveMeasurement(null, measurement3D.PK, this.measurement3D.GetCurrentMeasurementPoints().Values, false);
                }



                // A backward measurement stops on its own once the distance reaches zero or below.
                // CanExecute additionally requires the measurement to be in progress.
                if (distance <= 0 && this.stopMeasurementCommand.CanExecute(null) && this.insertionModel.IsForward.HasValue && !this.insertionModel.IsForward.Value)
                {
                    this.stopMeasurementCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// After the device is reinitialized the state is checked again, so the step leaves or
        /// enters Invalid to match the device.
        /// </summary>
        internal void ReinitializeDevice()
        {
            this.geoSensorWrapper.Reinitialize(this.messageHandler, this.dbHandler, this.gisDataProvider);
            this.ValidateStateAndChangeStep();
        }

        /// <summary>
        /// The heading is captured before the lateral lookup. A preselection is produced even when
        /// no lateral direction is found, but the side then stays null.
        /// </summary>
        public void PreselectLateralStartAngle()
        {
            this.LateralStartMainPipeHeading = this.Direction.GlobalAngle;

            Vector3D? lateralDirection = null;
            if (this.Section != null && this.gisDataProvider.TryGetLateralDirectionFromConnectionObservation(this.Section.PK, out var dir))
            {
                lateralDirection = dir;
            }

            this.LateralStartSide = lateralDirection.HasValue ? LateralStartAngleCalculator.GetSide(this.LateralStartMainPipeHeading, lateralDirection.Value) : (int?)null;
            this.SelectedLateralStartAngle = LateralStartAngleCalculator.GetPreselection(this.LateralStartMainPipeHeading, lateralDirection);
        }

        /// <summary>
        /// A new view model is built on each call. They all share this wizard's Direction, which
        /// receives the selection.
        /// </summary>
        internal DirectionClockViewModel GetDirectionClockViewModel()
        {
            var model = new DirectionClockViewModel(this.geoSensorWrapper, this.messageHandler, this, this.Direction, this.gisDataProvider);

            return model;
        }

        internal OffsetViewModel GetStartOffsetViewModel()
        {
            // Replaced only if missing. Otherwise the instance already captured by the commands is
            // reused, so edits made through the view model reach
            // ApplyEndOffsetAndCameraPresetCommand.
            if (this.startOffsetAndCameraPresetModel == null)
            {
                this.startOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            }

            // The true flag distinguishes the start-offset view model from the end one built below
            // with false.
            var model = new OffsetViewModel(this.startOffsetAndCameraPresetModel, this, true, this.gisDataProvider, this.dbHandler);

            return model;
        }

        internal OffsetViewModel GetEndOffsetViewModel()
        {
            if (this.endOffsetAndCameraPresetModel == null)
            {
                this.endOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            }

            var model = new OffsetViewModel(this.endOffsetAndCameraPresetModel, this, false, this.gisDataProvider, this.dbHandler);

            return model;
        }

        internal InsertionViewModel GetInsertionViewModel()
        {
            if (this.insertionModel == null)
            {
                this.insertionModel = new InsertionModel();
            }
            // Each call subscribes the wizard to the new view model. Its insertion changes then
            // update StartNode, IsForward and the command states.
            var model = new InsertionViewModel(this, this.insertionModel);
            model.PropertyChanged += this.InsertionViewModel_PropertyChanged;
            return model;
        }
        internal UpdateZLevelOfEndNodeViewModel GetUpdateZLevelOfEndViewModel()
        {
            // Normally built in Set. It is built here only when missing, with the decorated
            // database and GIS handlers.
            if (this.updateZLevelOfEndViewModel == null)
            {
                this.updateZLevelOfEndViewModel = new UpdateZLevelOfEndNodeViewModel(this, dbHandler, gisDataProvider);
            }
            this.updateZLevelOfEndViewModel.PropertyChanged += this.UpdateZLevelOfEndViewModel_PropertyChanged;
            return this.updateZLevelOfEndViewModel;
        }

        /// <summary>
        /// settingsProvider is not stored by Set, so the caller supplies it here.
        /// </summary>
        internal NodeTypeSelectionViewModel GetNodeTypeSelectionModel(ISettingsProvider settingsProvider)
        {
            if (this.nodeTypeSelectionModel == null)
            {
                this.nodeTypeSelectionModel = new NodeTypeSelectionModel();
            }
            var model = new NodeTypeSelectionViewModel(this.templateProvider, this.nodeTypeSelectionModel, this.dbHandler, this, settingsProvider);

            return model;
        }

        /// <summary>
        /// Combining the section's stored measurements; the host's licence decides whether it may run.
        /// </summary>
        internal CombineMeasurementsCommand GetCombineMeasurementsCommand(ILicenseProvider licenseProvider)
        {
            // Requires a selected section. The measurement list is a snapshot taken at this call,
            // so later saves are not included.
            return new CombineMeasurementsCommand(this.Section, this.dbHandler.GetMeasurements(this.Section.PK).ToList(), this.dbHandler, licenseProvider, this.gisDataProvider);
        }

        private void InsertionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // nameof gives "IsInsertedAtDownstreamNode". The insertion view model must raise
                // exactly this name for the branch to run.
                case nameof(this.IsInsertedAtDownstreamNode):
                    this.nextStepCommand?.RaiseCanExecuteChanged();

                    // The z-level model is reset to the upstream node whatever the new insertion
                    // choice, then StartNode is announced again.
                    this.adjustZLevelOfEndNodeModel.Node = this._upstreamNode;
                    this.adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();

                    this.OnPropertyChanged(nameof(this.StartNode));
                    break;

                // nameof gives just "IsForward", so any IsForward change raised by the insertion
                // view model lands here.
                case nameof(this.InsertionModel.IsForward):
                    this.nextStepCommand?.RaiseCanExecuteChanged();

                    this.adjustZLevelOfEndNodeModel.Node = this._upstreamNode;
                    this.adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();

                    this.OnPropertyChanged(nameof(this.StartNode));
                    // Copies the choice into this view model's own IsForward, which raises its own
                    // notification.
                    this.IsForward = this.insertionModel.IsForward;
                    break;

                default:
                    break;
            }
        }

        private void UpdateZLevelOfEndViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(this.UpdateZLevelOfEndNodeViewModel.NodeToModify):
                case nameof(this.UpdateZLevelOfEndNodeViewModel.MeasuredAltitude):
                case nameof(this.UpdateZLevelOfEndNodeViewModel.CoverZAfterAdjustment):
                    // The copy is done only when the sender really is an
                    // UpdateZLevelOfEndNodeViewModel. Chamber level and printed altitude are
                    // copied too, although changes to them do not trigger the copy.
                    UpdateZLevelOfEndNodeViewModel updateZLevelVM = sender as UpdateZLevelOfEndNodeViewModel;
                    if (updateZLevelVM != null)
                    {
                        this.adjustZLevelOfEndNodeModel.Node = updateZLevelVM.NodeToModify;
                        this.adjustZLevelOfEndNodeModel.NewNodeCoverLevel = updateZLevelVM.CoverZAfterAdjustment;
                        this.adjustZLevelOfEndNodeModel.NewNodeChamberLevel = updateZLevelVM.ChamberZAfterAdjustment;
                        this.adjustZLevelOfEndNodeModel.MeasuredAltitudeToPrint = updateZLevelVM.MeasuredAltitudeToPrint;
                    }
                    break;

                default:
                    break;
            }
            // Runs for every property name, so any change in the z-level view model re-evaluates
            // NextStepCommand.
            this.nextStepCommand?.RaiseCanExecuteChanged();
            this.OnPropertyChanged(nameof(this.UpdateZLevelOfEndNodeViewModel));
        }



        /// <summary>
        /// Invalid is the first member, so a new wizard's _currentStep starts as Invalid until
        /// ValidateStateAndChangeStep or a command changes it.
        /// </summary>
        public enum WizardStep
        {
            Invalid,
            Calibration, //Calibrate Inclinometer (C1/C2)
            InsertionPreview, //Before measurement (D1/D2/D3)
            DirectionClock,
            CentraliseCameraInPipe,//Position sensor in the middle of pipe
            CentraliseCameraInMainPipe,//Position sensor in the middle of pipe => lateral not measured
            LateralEntranceProcedure, //Confirm lateral entrance procedure
            OffsetAndPreset,
            OffsetAndPresetAtEndNode,
            Measurement,
            OverwriteSectionShapeQuestion, //Overwritte section shape?  //produces shape
            Validation,
            MakeBackwardsMeasurementQuestion,//Are you sure you want to say it is backwards measurment
            LateralUpperNodeConfirmedQuestion,
            CentraliseCameraInMainPipeAfterMeasurement,//After measurement & before recalculation
            EndNodeTypeSelection,
            UpdateZLevelOfEndNodeQuestion,
            MergeAbandonedMeasurementsQuestion,
            ReachedSamePointQuestion,
            LateralStartAngleSelection,
            AlignCameraWithLateral,
        }

        /// <summary>
        /// Always executable. It needs a non-null Measurement3D and non-null end nodes when it
        /// runs.
        /// </summary>
        internal class ApplyEndOffsetAndCameraPresetCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;
            private readonly OffsetAndCameraPreset startOffsetAndCameraPreset;
            private readonly OffsetAndCameraPreset endOffsetAndCameraPreset;
            private IMeasurement3DDatabaseHandler dbHandler;

            public event EventHandler CanExecuteChanged;

            public ApplyEndOffsetAndCameraPresetCommand(MeasurementWizardViewModel measurementWizardViewModel,
                OffsetAndCameraPreset startOffsetAndCameraPreset, OffsetAndCameraPreset endOffsetAndCameraPreset,
                IMeasurement3DDatabaseHandler dbHandler)
            {
                this.viewModel = measurementWizardViewModel;
                this.startOffsetAndCameraPreset = startOffsetAndCameraPreset;
                this.endOffsetAndCameraPreset = endOffsetAndCameraPreset;
                this.dbHandler = dbHandler;
            }

            public bool CanExecute(object parameter) => true;

            /// <summary>
            /// Both offsets are written before the end preset is applied and saved. SetNodeSize
            /// then reads the offsets back from the measurement.
            /// </summary>
            public void Execute(object parameter)
            {
                this.viewModel.Measurement3D.StartOffset = this.startOffsetAndCameraPreset.Offset;

                this.viewModel.Measurement3D.EndOffset = this.endOffsetAndCameraPreset.Offset;

                this.viewModel.Measurement3D.ApplyEndCameraPreset(this.endOffsetAndCameraPreset);
                dbHandler.SetOffsetsAndCameraPreset(this.viewModel.Measurement3D);
                this.SetNodeSize();
            }

            /// <summary>
            /// Each end node gets twice its offset as Size1. With StartNode equal to UpstreamNode
            /// and a start offset of 0.6, the upstream node becomes 1.2. A virtual node, or an
            /// offset of zero or less, leaves that node unchanged.
            /// </summary>
            private void SetNodeSize()
            {
                if (!this.viewModel.UpstreamNode.IsVirtualNode)
                {
                    var diameter = (this.viewModel.StartNode == this.viewModel.UpstreamNode) ? this.viewModel.Measurement3D.StartOffset : this.viewModel.Measurement3D.EndOffset;
                    if (diameter > 0.0)
                    {
                        diameter = diameter * 2;
                        // A clone is assigned so that the UpstreamNode setter sees a different
                        // object, refreshes the z-level model and raises notifications.
                        var newUpstreamNode = this.viewModel.UpstreamNode.Clone();
                        newUpstreamNode.Size1 = diameter;
                        this.viewModel.UpstreamNode = newUpstreamNode;

                        // Only the database value is converted to the column unit. The in-memory
                        // Size1 keeps the doubled offset.
                        diameter = this.viewModel.templateProvider.ConvertToColumnUnit(diameter, MeasurementWizardViewModel.nodeDiameterProperty);
                        this.viewModel.dbHandler.SetNodeSize(this.viewModel.UpstreamNode.PK, (decimal)diameter, false);
                    }
                }

                if (!this.viewModel.DownstreamNode.IsVirtualNode)
                {
                    // The mapping is the reverse of the upstream branch: the downstream node takes
                    // the end offset when measuring from upstream, otherwise the start offset.
                    var diameter = (this.viewModel.StartNode == this.viewModel.UpstreamNode) ? this.viewModel.Measurement3D.EndOffset : this.viewModel.Measurement3D.StartOffset;
                    if (diameter > 0.0)
                    {
                        diameter = diameter * 2;
                        var newDownstreamNode = this.viewModel.DownstreamNode.Clone();
                        newDownstreamNode.Size1 = diameter;
                        this.viewModel.DownstreamNode = newDownstreamNode;

                        diameter = this.viewModel.templateProvider.ConvertToColumnUnit(diameter, MeasurementWizardViewModel.nodeDiameterProperty);
                        this.viewModel.dbHandler.SetNodeSize(this.viewModel.DownstreamNode.PK, (decimal)diameter, false);
                    }
                }
            }
        }

        /// <summary>
        /// Executable whenever a measurement record exists. When measuring from the downstream end
        /// and that node's Type is "NOD", it does nothing. Otherwise it marks the wizard as needing
        /// centralising after a backward measurement.
        /// </summary>
        internal class OverwriteSectionShapeWithUpperNotNodeConfirmedCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;
            private readonly IVxMessageHandler messageHandler;
            public event EventHandler CanExecuteChanged;

            public OverwriteSectionShapeWithUpperNotNodeConfirmedCommand(IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
                this.messageHandler = messageHandler;
            }

            public bool CanExecute(object parameter) => this.viewModel.MeasurementPK != null;

            public void Execute(object parameter)
            {
                if (this.viewModel.insertionModel?.IsFromDownStreamNode == true)
                {
                    if (this.viewModel.DownstreamNode?.Type == "NOD")
                    {
                        return;
                    }
                }
                this.viewModel.RequiresCentralisingAfterBackwardMeasurement = true;
            }

            public void RaiseCanExecuteChanged()
            {
                this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public class CancelMeasurementCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;

            public CancelMeasurementCommand(MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            public event EventHandler CanExecuteChanged;
            /// <summary>
            /// Reads the backing field directly, and also requires a selected section.
            /// </summary>
            public bool CanExecute(object parameter) => this.viewModel._isMeasurementInProgress && this.viewModel.Section != null;

            public void Execute(object parameter)
            {
                // The flag is cleared first, so the start, stop and previous-step commands update
                // before the device and service are stopped.
                this.viewModel.IsMeasurementInProgress = false;

                this.viewModel.geoSensorWrapper.StopMeasurement();
                this.viewModel.messageHandler.Stop3DMeasurement();

                // With no measurement, Guid.Empty is passed to DeleteMeasurement.
                this.viewModel.dbHandler.DeleteMeasurement(this.viewModel?.measurement3D?.PK ?? Guid.Empty);

                // The step is reset before Measurement3D is cleared. Commands refreshed by the
                // Measurement3D setter therefore see InsertionPreview.
                this.viewModel.CurrentStep = WizardStep.InsertionPreview;
                this.viewModel.Measurement3D = null;

            }

            public void RaiseCanExecuteChanged()
            {
                this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public class PreviousStepCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;

            public PreviousStepCommand(MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            public event EventHandler CanExecuteChanged;
            /// <summary>
            /// Back-navigation is blocked on Invalid, InsertionPreview, the end-offset and
            /// end-question steps, and on Measurement only while it runs. Other steps are allowed,
            /// though some of them do nothing in Execute.
            /// </summary>
            public bool CanExecute(object parameter) => 
                this.viewModel._currentStep != WizardStep.Invalid &&
                this.viewModel._currentStep != WizardStep.InsertionPreview &&
                (!this.viewModel.IsMeasurementInProgress || this.viewModel._currentStep != WizardStep.Measurement) &&
                this.viewModel._currentStep != WizardStep.OverwriteSectionShapeQuestion &&
                this.viewModel._currentStep != WizardStep.OffsetAndPresetAtEndNode &&
                this.viewModel._currentStep != WizardStep.EndNodeTypeSelection &&
                this.viewModel._currentStep != WizardStep.UpdateZLevelOfEndNodeQuestion;

            public void Execute(object parameter)
            {
                switch (this.viewModel._currentStep)
                {
                    case WizardStep.OffsetAndPreset:
                        // A real start node goes back to InsertionPreview. A missing or virtual
                        // one goes back to DirectionClock, the step that comes before
                        // OffsetAndPreset in that case.
                        if (this.viewModel.StartNode != null && !this.viewModel.StartNode.IsVirtualNode)
                        {
                            this.viewModel.CurrentStep = WizardStep.InsertionPreview;
                        }
                        else
                        {
                            this.viewModel.CurrentStep = WizardStep.DirectionClock;
                        }
                        break;
                    case WizardStep.DirectionClock:
                        if (this.viewModel.StartNode != null && !this.viewModel.StartNode.IsVirtualNode)
                        {
                            this.viewModel.CurrentStep = WizardStep.OffsetAndPreset;
                        }
                        else
                        {
                            this.viewModel.CurrentStep = WizardStep.InsertionPreview;
                        }
                        break;
                    case WizardStep.Measurement:
                        // Requires StartNode to be non-null. For example, a virtual connector
                        // start node with IsForward null or true goes back to InsertionPreview,
                        // while a backward measurement on it goes back to DirectionClock.
                        if (!this.viewModel.StartNode.IsVirtualNode || (this.viewModel.StartNode.IsConnectorNode && this.viewModel.IsForward != false))
                        {
                            this.viewModel.CurrentStep = WizardStep.InsertionPreview;
                        }
                        else
                        {
                            this.viewModel.CurrentStep = WizardStep.DirectionClock;
                        }
                        break;
                    case WizardStep.LateralEntranceProcedure:
                        // Returns to the centring step that matches the kind of lateral: the pipe
                        // variant for a lateral on a lateral, the main-pipe variant otherwise.
                        this.viewModel.CurrentStep = this.viewModel.IsLateralOnLateral ? WizardStep.CentraliseCameraInPipe : WizardStep.CentraliseCameraInMainPipe;
                        break;
                    case WizardStep.AlignCameraWithLateral:
                        this.viewModel.CurrentStep = WizardStep.LateralStartAngleSelection;
                        break;
                    case WizardStep.LateralStartAngleSelection:
                        this.viewModel.CurrentStep = WizardStep.DirectionClock;
                        break;
                    case WizardStep.Validation:
                        this.viewModel.CurrentStep = WizardStep.InsertionPreview;
                        break;
                    case WizardStep.CentraliseCameraInMainPipe:
                    case WizardStep.CentraliseCameraInPipe:
                        // The previous step depends on whether the device supports lateral
                        // entrance.
                        this.viewModel.CurrentStep = this.viewModel.LateralEntranceAvailable ? WizardStep.LateralStartAngleSelection : WizardStep.DirectionClock;
                        break;
                    case WizardStep.Invalid:
                    case WizardStep.Calibration:
                    case WizardStep.InsertionPreview:
                    case WizardStep.OffsetAndPresetAtEndNode:
                    case WizardStep.OverwriteSectionShapeQuestion:
                    case WizardStep.MakeBackwardsMeasurementQuestion:
                    case WizardStep.LateralUpperNodeConfirmedQuestion:
                    case WizardStep.CentraliseCameraInMainPipeAfterMeasurement:
                    case WizardStep.EndNodeTypeSelection:
                    case WizardStep.UpdateZLevelOfEndNodeQuestion:
                    case WizardStep.MergeAbandonedMeasurementsQuestion:
                    case WizardStep.ReachedSamePointQuestion:
                    default:
                        break;
                }
            }

            public void RaiseCanExecuteChanged()
            {
                this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }


        public class StopMeasurementCommand : ICommand
        {
            /// <summary>
            /// When set, a stop requested off its UI thread is queued onto that thread. When null,
            /// the stop runs on the calling thread.
            /// </summary>
            internal Control ControlToSynchroniseWith;
            private readonly MeasurementWizardViewModel viewModel;

            public StopMeasurementCommand(MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            public event EventHandler CanExecuteChanged;

            /// <summary>
            /// Reads the backing field, so a stop that has already cleared the flag makes later
            /// stop requests non-executable.
            /// </summary>
            public bool CanExecute(object parameter) => this.viewModel._isMeasurementInProgress;

            public void Execute(object parameter)
            {
                this.StopMeasurement(parameter);
            }

            public void RaiseCanExecuteChanged()
            {
                this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }

            public void StopMeasurement(object nullableDbContext)
            {
                // Returns early when the measurement has already been cancelled or cleared, which
                // also covers the call queued by BeginInvoke.
                if (this.viewModel.Measurement3D == null)
                {
                    return;
                }

                // Stopping can be triggered from a device callback thread. When that happens the
                // whole stop is sent to the UI thread, and the check above runs again there.
                if (this.ControlToSynchroniseWith != null && this.ControlToSynchroniseWith.InvokeRequired)
                {
                    this.ControlToSynchroniseWith?.BeginInvoke(new Action(() =>
                    {
                        this.StopMeasurement(nullableDbContext);
                    }));
                    return;
                }
                // If the collected points add up to zero length, for example a single point or
                // identical points, the measurement is cancelled instead, which deletes its
                // record.
                var points = this.viewModel.Measurement3D.GetCurrentMeasurementPoints().Values.ToList();
                if (points.GetShapeLength() <= 0d)
                {
                    this.viewModel.cancelMeasurementCommand?.Execute(null);
                    return;
                }

                // Cleared before the database and device calls, so CanExecute refuses any second
                // stop that arrives meanwhile.
                this.viewModel.IsMeasurementInProgress = false;

                this.viewModel.messageHandler.MeasurementStopped -= this.Execute;//when we send NUA - user-demanded stop - NOV comes, therefore there is another stop triggered - we skip it here

                if (this.viewModel.measurement3D != null)
                {
                    // Saves the final points through the given database context, which may be
                    // null.
                    this.viewModel.dbHandler.StopMeasurementWithDbContextWhichMightBeNull(nullableDbContext, this.viewModel.measurement3D.PK, this.viewModel.measurement3D.GetCurrentMeasurementPoints().Values); // stop meas & save the measured points
                    this.viewModel.geoSensorWrapper.StopMeasurement(); // send geosensor stop
                }
                this.viewModel.messageHandler.Stop3DMeasurement(); //stop 3D service

                // Control passes to NextStepCommand to pick the step after the measurement. A
                // cancelled measurement returns earlier and never reaches this.
                this.viewModel.nextStepCommand.TransitionAfterMeasurementFinished();
            }
        }
    }
}
