using System;

namespace TORLATIX.Core;

/// <summary>
/// Handler of a spread message: who sent it, which message, and its arguments.
/// </summary>
public delegate void NewMessageHandler(object sender, Messages message, params object[] args);

/// <summary>
/// The program's message hub: parts announce changes with SpreadMessage, and whoever listens to
/// NewMessage hears them in the order they subscribed.
/// </summary>
public static class Messaging
{
	public static event NewMessageHandler NewMessage;

	/// <summary>
	/// Hands the message to every listener on the calling thread; without listeners nothing happens.
	/// </summary>
	public static void SpreadMessage(object sender, Messages message, params object[] args)
	{
		NewMessage?.Invoke(sender, message, args ?? Array.Empty<object>());
	}
}
