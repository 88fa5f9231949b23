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
}
