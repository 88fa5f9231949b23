namespace TORLATIX.Core;

/// <summary>
/// The program-wide messages spread through Messaging.
/// </summary>
public enum Messages
{
	/// <summary>An entity was added and saved; args[0] is the entity.</summary>
	NewBusinessObject,

	/// <summary>A saved entity changed; args[0] is the entity.</summary>
	BusinessObjectChanged,

	/// <summary>A node's position, shape or type changed; args[0] is the node.</summary>
	NodeCoordinatesChanged,

	/// <summary>A batch of entities was received; args[2] holds the received entities.</summary>
	BusinessObjectsBatchReceived,

	/// <summary>The open project's metadata are to be updated now; args[0] is the project (PROJECT).</summary>
	MSG_PROJECT_METADATA_FORCE_UPDATE,

	/// <summary>A project was opened.</summary>
	MessageProjectOpened,

	/// <summary>The open project was closed.</summary>
	MessageProjectClosed,

	/// <summary>A pipe (section) became the active object; args[0] is the section.</summary>
	MessagePipeDataActivated,

	/// <summary>The observation list is to show the current observation again.</summary>
	ResetObservationView,

	/// <summary>The observation window finished with the observation grid (as after a double click on a row).</summary>
	DblClick,

	/// <summary>An ending observation was entered while recording; args[0]: abandoned (bool), args[1]: the context.</summary>
	ObservationFinishedBetweenDefects,

	/// <summary>Video recording started.</summary>
	VideoRecordingPressed,

	/// <summary>Video recording stopped.</summary>
	VideoRecordStopped,

	/// <summary>The observation entry window closed.</summary>
	MESSAGE___FORM_OBSERVATION_CLOSED,

	/// <summary>A saved observation starts the inspection; args[0] is the observation window.</summary>
	MESSAGE___OBSERVATION_WINDOW_ASK_TO_START_NEW_INSPECTION,

	/// <summary>A saved observation completes the inspection; args: the window, the observation.</summary>
	MESSAGE___OBSERVATION_WINDOW_ASK_TO_FINISH_NEW_INSPECTION,

	/// <summary>A saved observation abandons the inspection; args: the window, the observation.</summary>
	MESSAGE___OBSERVATION_WINDOW_ASK_TO_ABANDON_NEW_INSPECTION,

	/// <summary>The length entered with an ending observation was written to its object; args[0] is the section or node.</summary>
	MESSAGE___OBSERVATION_LENGTH_CONFIRMED,

	/// <summary>The selected job position changed.</summary>
	JobPosChanged,

	/// <summary>A job position cost row was inserted, updated or deleted; args[0] is the JOBPOSCOST.</summary>
	RowInserted_JOBPOSCOST,
	RowUpdated_JOBPOSCOST,
	RowDeleted_JOBPOSCOST,

	/// <summary>An entity is being added; args[0] is its type.</summary>
	ENTITY_ADDED,

	/// <summary>An editor of a node's child objects opened; the views restrict allowed values to args[0] (the edited type, e.g. NODENTRY).</summary>
	ObservationAllowedValuesOn,

	/// <summary>A scan's x3d file was attached to an inspection; args[0] is its path in the project, args[1] the scan's own path.</summary>
	InspectionX3dFileProcessed,

	/// <summary>A video file started being copied into the project; args[0] is its destination, args[1] the file being copied.</summary>
	VideoFileCopyingStart,
}
