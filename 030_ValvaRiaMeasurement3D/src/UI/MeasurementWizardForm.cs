/*
 * Runs a step-by-step measurement wizard on top of MeasurementWizardViewModel: the view model's
 * CurrentStep decides which texts, panels and buttons this window shows, and each button runs one
 * command of the view model. Every button is registered with a function that returns its command
 * and the steps it belongs to, so each refresh re-reads visibility and CanExecute for all of them.
 * Property changes and CanExecuteChanged events, which the device poll can raise off the window's
 * thread, are moved to this thread and all end in RefreshView, which ignores calls made while it
 * is already running. When the step differs from the one last shown, EnterStep prepares that
 * step's models before the texts are built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using TORLATIX.Core;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.ViewModel;
using Step = ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel.WizardStep;

namespace ValvaRia.Measurement3D.UI
{
    /// <summary>
    /// The wizard's window: the current step's text, the insertion choices and the two step
    /// controls where the step asks for them, and one button per command of the view model.
    /// </summary>
    public class MeasurementWizardForm : Form
    {
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call in this form, so all texts of
        /// the window are looked up under this name together with their own key.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Measurement3D.UI.MeasurementWizardForm";

        private readonly MeasurementWizardViewModel viewModel;
        private readonly ISettingsProvider settingsProvider;
        private readonly ILicenseProvider licenseProvider;
        private readonly InsertionViewModel insertion;
        /// <summary>
        /// Each entry keeps a function rather than the ICommand itself, so the combine button reads
        /// combineCommand at the moment it is asked; that field is null until the InsertionPreview
        /// step opens and is replaced on each entry. An empty Steps array means the button is shown
        /// on every step.
        /// </summary>
        private readonly List<(Button Button, Func<ICommand> Command, Step[] Steps)> buttons = new List<(Button, Func<ICommand>, Step[])>();
        /// <summary>
        /// Set only in EnterStep for InsertionPreview, and left null when the wizard has no
        /// section, which keeps the combine button disabled.
        /// </summary>
        private ICommand combineCommand;
        /// <summary>
        /// Starts at -1 cast to Step, so the first ShowStep sees a step that differs from it and
        /// runs EnterStep for the opening step as well.
        /// </summary>
        private Step shownStep = (Step)(-1);
        /// <summary>
        /// True while ShowStep writes the radio buttons from the insertion model, so their
        /// CheckedChanged handlers do not write the same values back and start another refresh.
        /// </summary>
        private bool updatingInsertion;
        /// <summary>
        /// Guards RefreshView against running inside itself.
        /// </summary>
        private bool refreshing;
        /// <summary>
        /// Worked out once each time the Validation step opens and then shown on every refresh
        /// while that step stays current.
        /// </summary>
        private string validationText;

        internal readonly Label stepLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(8), Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        internal readonly Label textLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(8, 0, 8, 8) };
        internal readonly FlowLayoutPanel insertionPanel = new FlowLayoutPanel { Dock = DockStyle.Fill };
        internal readonly RadioButton upstreamRadioButton = new RadioButton { Name = "upstreamRadioButton", AutoSize = true };
        internal readonly RadioButton downstreamRadioButton = new RadioButton { Name = "downstreamRadioButton", AutoSize = true };
        internal readonly RadioButton forwardRadioButton = new RadioButton { Name = "forwardRadioButton", AutoSize = true };
        internal readonly RadioButton backwardRadioButton = new RadioButton { Name = "backwardRadioButton", AutoSize = true };
        internal readonly NodeTypeSelectionControl nodeTypeSelectionControl = new NodeTypeSelectionControl { Dock = DockStyle.Fill };
        internal readonly LateralStartAngleSelectionControl lateralStartAngleSelectionControl = new LateralStartAngleSelectionControl { Dock = DockStyle.Fill };

        public MeasurementWizardForm(MeasurementWizardViewModel viewModel, ISettingsProvider settingsProvider, ILicenseProvider licenseProvider)
        {
            this.viewModel = viewModel;
            this.settingsProvider = settingsProvider;
            this.licenseProvider = licenseProvider;
            // Fetched once; the radio buttons write their choice into this object and ShowStep
            // reads it back on each refresh.
            this.insertion = viewModel.GetInsertionViewModel();
            // A stop raised by the device poll is carried out on this window's thread.
            viewModel.stopMeasurementCommand.ControlToSynchroniseWith = this;

            this.Text = Translation.Txt(CLASS_NAME, "Title", "3D measurement");
            this.ClientSize = new Size(640, 420);
            this.StartPosition = FormStartPosition.CenterScreen;

            var insertedAt = new GroupBox { Text = Translation.Txt(CLASS_NAME, "InsertedAt", "Device inserted at"), Size = new Size(220, 80) };
            var direction = new GroupBox { Text = Translation.Txt(CLASS_NAME, "Direction", "Measurement direction"), Size = new Size(220, 80) };
            // The model holds bool? values: upstream writes false, downstream writes true, and a
            // null value leaves both buttons of the group unchecked.
            this.AddRadioButton(insertedAt, this.upstreamRadioButton, 20, Translation.Txt(CLASS_NAME, "Upstream", "Upstream node"), () => this.insertion.IsInsertedAtDownstreamNode = false);
            this.AddRadioButton(insertedAt, this.downstreamRadioButton, 45, Translation.Txt(CLASS_NAME, "Downstream", "Downstream node"), () => this.insertion.IsInsertedAtDownstreamNode = true);
            this.AddRadioButton(direction, this.forwardRadioButton, 20, Translation.Txt(CLASS_NAME, "Forward", "Forward"), () => this.insertion.IsForward = true);
            this.AddRadioButton(direction, this.backwardRadioButton, 45, Translation.Txt(CLASS_NAME, "Backward", "Backward"), () => this.insertion.IsForward = false);
            this.insertionPanel.Controls.Add(insertedAt);
            this.insertionPanel.Controls.Add(direction);
            // This control gets the whole wizard view model at once, whereas the node type control
            // gets its own model only when its step opens.
            this.lateralStartAngleSelectionControl.ViewModel = viewModel;

            var stepPanel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8, 0, 8, 0) };
            stepPanel.Controls.AddRange(new Control[] { this.insertionPanel, this.nodeTypeSelectionControl, this.lateralStartAngleSelectionControl });
            var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(4) };

            // Back and Next pass no steps, so they are visible on every step; whether they can be
            // pressed follows their commands' CanExecute.
            this.AddButton(buttonPanel, "backButton", "Back", "< Back", () => viewModel.previousStepCommand);
            this.AddButton(buttonPanel, "nextButton", "Next", "Next >", () => viewModel.nextStepCommand);
            this.AddButton(buttonPanel, "startButton", "Start", "Start", () => viewModel.startMeasurementCommand, Step.Measurement);
            this.AddButton(buttonPanel, "stopButton", "Stop", "Stop", () => viewModel.stopMeasurementCommand, Step.Measurement);
            this.AddButton(buttonPanel, "cancelButton", "Cancel", "Cancel measurement", () => viewModel.cancelMeasurementCommand, Step.Measurement);
            this.AddButton(buttonPanel, "saveShapeButton", "SaveShape", "Save as section shape", () => viewModel.overwriteSectionShapeCommand, Step.OverwriteSectionShapeQuestion);
            this.AddButton(buttonPanel, "keepShapeButton", "KeepShape", "Keep section shape", () => viewModel.cancelOverwriteSectionShapeCommand, Step.OverwriteSectionShapeQuestion);
            this.AddButton(buttonPanel, "backwardButton", "MeasureBackward", "Measure backward", () => viewModel.setBackwardMeasurementCommand, Step.MakeBackwardsMeasurementQuestion);
            this.AddButton(buttonPanel, "notNodeButton", "NotNode", "Upper end is no node", () => viewModel.overwriteShapeWithNotNodeConfirmedCommand, Step.LateralUpperNodeConfirmedQuestion);
            this.AddButton(buttonPanel, "samePointYesButton", "Yes", "Yes", () => viewModel.setReachedSamePointTrueCommand, Step.ReachedSamePointQuestion);
            this.AddButton(buttonPanel, "samePointNoButton", "No", "No", () => viewModel.setReachedSamePointFalseCommand, Step.ReachedSamePointQuestion);
            this.AddButton(buttonPanel, "reconnectButton", "Reconnect", "Reconnect device", () => viewModel.reinitializeCommand, Step.Invalid);
            // The lambda reads the field at call time, so the button uses whichever combine
            // command EnterStep created last.
            this.AddButton(buttonPanel, "combineButton", "Combine", "Combine measurements", () => this.combineCommand, Step.InsertionPreview);

            // The order matters: WinForms docks the control added last first, so stepLabel takes
            // the top edge, textLabel sits under it, the button panel takes the bottom and
            // stepPanel fills what is left.
            this.Controls.Add(stepPanel);
            this.Controls.Add(buttonPanel);
            this.Controls.Add(this.textLabel);
            this.Controls.Add(this.stepLabel);

            viewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            // Draws the opening step right away; until then the buttons have no visibility or
            // enabled state set from the view model.
            this.RefreshView();
        }

        private void AddRadioButton(GroupBox group, RadioButton radioButton, int top, string text, Action choose)
        {
            radioButton.Text = text;
            radioButton.Location = new Point(10, top);
            // CheckedChanged fires for the button that is cleared as well as the one that is
            // checked; only the checked one writes its choice, and only when the change came from
            // the user rather than from ShowStep.
            radioButton.CheckedChanged += (s, e) =>
            {
                if (radioButton.Checked && !this.updatingInsertion)
                {
                    choose();
                    this.RefreshView();
                }
            };
            group.Controls.Add(radioButton);
        }

        private void AddButton(FlowLayoutPanel panel, string name, string key, string text, Func<ICommand> command, params Step[] steps)
        {
            var button = new Button { Name = name, Text = Translation.Txt(CLASS_NAME, key, text), AutoSize = true };
            button.Click += (s, e) =>
            {
                // CanExecute is asked again at click time because the enabled state can lag behind
                // a change made on the poll thread; a null command or a false answer runs nothing.
                if (command()?.CanExecute(null) == true)
                {
                    command().Execute(null);
                }
                // The view is refreshed even when nothing ran, since executing a command usually
                // moves the wizard to another step.
                this.RefreshView();
            };
            // Only the command present at construction is subscribed; the combine command is still
            // null here, so that button's enabled state follows the other refresh triggers.
            if (command() != null)
            {
                // The event can come from the device poll thread, so the refresh is routed through
                // OnUiThread.
                command().CanExecuteChanged += (s, e) => this.OnUiThread(this.RefreshView);
            }
            panel.Controls.Add(button);
            this.buttons.Add((button, command, steps));
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) => this.OnUiThread(this.RefreshView);

        /// <summary>Changes raised by the device poll are shown on this window's thread.</summary>
        private void OnUiThread(Action action)
        {
            // Events that arrive after the window is closed are dropped, since the controls can no
            // longer be updated.
            if (this.IsDisposed)
            {
                return;
            }
            // BeginInvoke needs a window handle, so before the handle exists the action runs
            // directly on the calling thread.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                // BeginInvoke posts the refresh without waiting, so the poll thread is not held up
                // by the redraw.
                this.BeginInvoke(action);
                return;
            }
            action();
        }

        private void RefreshView()
        {
            // Asking a command may set the status text, whose change comes back here.
            if (this.refreshing)
            {
                return;
            }
            // The finally block clears the flag even when a command or view model call throws,
            // otherwise every later refresh would return at once.
            this.refreshing = true;
            try
            {
                this.ShowStep(this.viewModel.CurrentStep);
            }
            finally
            {
                this.refreshing = false;
            }
        }

        private void ShowStep(Step step)
        {
            // EnterStep runs only when the step changes, so step models are made and validation
            // runs once per entry into a step, not on every refresh; leaving a step and coming
            // back runs it again.
            if (step != this.shownStep)
            {
                this.shownStep = step;
                this.EnterStep(step);
            }

            foreach (var (button, command, steps) in this.buttons)
            {
                // For example the start button lists only Measurement and is hidden on every other
                // step, while Back and Next with no steps stay visible.
                button.Visible = steps.Length == 0 || steps.Contains(step);
                // Hidden buttons get their enabled state too, so it is already right when their
                // step appears; a null command leaves the button disabled.
                button.Enabled = command()?.CanExecute(null) == true;
            }

            this.stepLabel.Text = this.StepText(step);
            // Only the lines that apply to the step remain, as the Where drops null and empty
            // entries; on Measurement with a distance of 12.3 and unit "m" the label ends with
            // "Distance: 12.30 m", and a heading of 87.6 shows as "Heading: 88°".
            this.textLabel.Text = string.Join(Environment.NewLine, new[]
            {
                this.viewModel.StatusText,
                step == Step.Validation ? this.validationText : null,
                step == Step.Measurement ? this.viewModel.MeasurementStatus : null,
                step == Step.Measurement ? Translation.Txt(CLASS_NAME, "Distance", "Distance: {0:0.00} {1}", this.viewModel.CurrentDistance, this.viewModel.TemplateUnit) : null,
                step == Step.OffsetAndPreset ? Translation.Txt(CLASS_NAME, "StartOffset", "Offset: {0:0.00} {1}", this.viewModel.StartOffsetAndCameraPresetModel.Offset, this.viewModel.TemplateUnit) : null,
                step == Step.OffsetAndPresetAtEndNode ? Translation.Txt(CLASS_NAME, "EndOffset", "Offset: {0:0.00} {1}", this.viewModel.EndOffsetAndCameraPresetModel.Offset, this.viewModel.TemplateUnit) : null,
                step == Step.DirectionClock ? Translation.Txt(CLASS_NAME, "Heading", "Heading: {0:0}°", this.viewModel.Direction.GlobalAngle) : null,
            }.Where(t => !string.IsNullOrEmpty(t)));

            // Setting Checked raises CheckedChanged, so the flag is held for these four writes and
            // cleared only after them.
            this.updatingInsertion = true;
            this.upstreamRadioButton.Checked = this.insertion.IsInsertedAtDownstreamNode == false;
            this.downstreamRadioButton.Checked = this.insertion.IsInsertedAtDownstreamNode == true;
            this.forwardRadioButton.Checked = this.insertion.IsForward == true;
            this.backwardRadioButton.Checked = this.insertion.IsForward == false;
            this.updatingInsertion = false;

            // All three panels fill the same area of stepPanel, so at most one of them is visible
            // for any step.
            this.insertionPanel.Visible = step == Step.InsertionPreview;
            this.nodeTypeSelectionControl.Visible = step == Step.EndNodeTypeSelection;
            this.lateralStartAngleSelectionControl.Visible = step == Step.LateralStartAngleSelection;
        }

        /// <summary>The step models are made as their step opens; each reads the stored values it starts from.</summary>
        private void EnterStep(Step step)
        {
            switch (step)
            {
                case Step.InsertionPreview:
                    // A new combine command is made on each entry into the preview step, and only
                    // when there is a section, since it needs one.
                    this.combineCommand = this.viewModel.Section == null ? null : this.viewModel.GetCombineMeasurementsCommand(this.licenseProvider);
                    break;
                case Step.Validation:
                    // Validation runs here, once per entry, and leaves its result in
                    // validationText for ShowStep.
                    this.ValidateInspection(this.viewModel.validationHandler);
                    break;
                case Step.OffsetAndPreset:
                    // The form keeps none of these three return values; the offset and heading
                    // texts are read from the wizard view model.
                    this.viewModel.GetStartOffsetViewModel();
                    break;
                case Step.OffsetAndPresetAtEndNode:
                    this.viewModel.GetEndOffsetViewModel();
                    break;
                case Step.DirectionClock:
                    this.viewModel.GetDirectionClockViewModel();
                    break;
                case Step.EndNodeTypeSelection:
                    // The node type control gets a new model each time this step is entered.
                    this.nodeTypeSelectionControl.ViewModel = this.viewModel.GetNodeTypeSelectionModel(this.settingsProvider);
                    break;
            }
        }

        /// <summary>The inspection is checked as the validation step opens; its result is shown when it has findings.</summary>
        private void ValidateInspection(IValidationHandler validationHandler)
        {
            // When validation cannot run, the reason is shown instead and Validate is not called.
            if (!validationHandler.CanValidationBePerformed(out string reason))
            {
                this.validationText = reason;
                return;
            }

            // Reads Section.PK and Inspection.PK, so both must be set once
            // CanValidationBePerformed has passed.
            validationHandler.Validate(this.viewModel.Section.PK, this.viewModel.Inspection.PK, out bool hasErrors, out bool hasWarnings);
            this.validationText = hasErrors || hasWarnings
                ? Translation.Txt(CLASS_NAME, "ValidationFindings", "The inspection has errors or warnings.")
                : Translation.Txt(CLASS_NAME, "ValidationPassed", "The inspection is valid.");
            // The result window opens only when there are errors or warnings; a passing check only
            // changes the text.
            if (hasErrors || hasWarnings)
            {
                validationHandler.ShowValidationResult(this.viewModel.Inspection.PK);
            }
        }

        private string StepText(Step step)
        {
            switch (step)
            {
                case Step.Invalid: return Translation.Txt(CLASS_NAME, "StepInvalid", "The measurement cannot start.");
                case Step.Calibration: return Translation.Txt(CLASS_NAME, "StepCalibration", "Calibrate the inclinometer.");
                case Step.InsertionPreview: return Translation.Txt(CLASS_NAME, "StepInsertionPreview", "Choose where the device goes in and the direction it measures.");
                case Step.DirectionClock: return Translation.Txt(CLASS_NAME, "StepDirectionClock", "Check the direction the device starts in.");
                case Step.CentraliseCameraInPipe: return Translation.Txt(CLASS_NAME, "StepCentraliseCameraInPipe", "Position the sensor in the middle of the pipe.");
                case Step.CentraliseCameraInMainPipe: return Translation.Txt(CLASS_NAME, "StepCentraliseCameraInMainPipe", "Position the sensor in the middle of the main pipe.");
                case Step.LateralEntranceProcedure: return Translation.Txt(CLASS_NAME, "StepLateralEntranceProcedure", "Enter the lateral, then go on.");
                case Step.OffsetAndPreset: return Translation.Txt(CLASS_NAME, "StepOffsetAndPreset", "Check the offset at the start node.");
                case Step.OffsetAndPresetAtEndNode: return Translation.Txt(CLASS_NAME, "StepOffsetAndPresetAtEndNode", "Check the offset at the end node.");
                case Step.Measurement: return Translation.Txt(CLASS_NAME, "StepMeasurement", "Start the measurement, move the device through the pipe, then stop.");
                case Step.OverwriteSectionShapeQuestion: return Translation.Txt(CLASS_NAME, "StepOverwriteSectionShapeQuestion", "The section has a shape. Replace it with the measurement?");
                case Step.Validation: return Translation.Txt(CLASS_NAME, "StepValidation", "Validation of the inspection.");
                case Step.MakeBackwardsMeasurementQuestion: return Translation.Txt(CLASS_NAME, "StepMakeBackwardsMeasurementQuestion", "Measurement saved. Measure backward as well?");
                case Step.LateralUpperNodeConfirmedQuestion: return Translation.Txt(CLASS_NAME, "StepLateralUpperNodeConfirmedQuestion", "Is the upper end of the lateral a node?");
                case Step.CentraliseCameraInMainPipeAfterMeasurement: return Translation.Txt(CLASS_NAME, "StepCentraliseCameraInMainPipeAfterMeasurement", "Position the sensor in the middle of the main pipe again.");
                case Step.EndNodeTypeSelection: return Translation.Txt(CLASS_NAME, "StepEndNodeTypeSelection", "Choose the type of the end node.");
                case Step.UpdateZLevelOfEndNodeQuestion: return Translation.Txt(CLASS_NAME, "StepUpdateZLevelOfEndNodeQuestion", "The measured height differs from the end node's. Go on to save the measurement.");
                case Step.MergeAbandonedMeasurementsQuestion: return Translation.Txt(CLASS_NAME, "StepMergeAbandonedMeasurementsQuestion", "Merge the abandoned measurements?");
                case Step.ReachedSamePointQuestion: return Translation.Txt(CLASS_NAME, "StepReachedSamePointQuestion", "Did the device reach the point the other measurement stopped at?");
                case Step.LateralStartAngleSelection: return Translation.Txt(CLASS_NAME, "StepLateralStartAngleSelection", "Choose the angle the lateral starts at.");
                case Step.AlignCameraWithLateral: return Translation.Txt(CLASS_NAME, "StepAlignCameraWithLateral", "Align the camera with the lateral.");
                // Steps without a text of their own show their enum name.
                default: return step.ToString();
            }
        }
    }
}
