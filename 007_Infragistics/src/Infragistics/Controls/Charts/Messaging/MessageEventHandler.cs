using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Charts.Messaging
{	
	/// <summary>
	/// Represents the method that handles an incoming message.
	/// </summary>
	/// <param name="m">Incoming message</param>
	internal delegate void MessageHandlerEventHandler(
		Message m);

	/// <summary>
	/// Represents the method that will handle a message event.
	/// </summary>
	/// <param name="message">The message.</param>
	internal delegate void MessageEventHandler(
		Message message);
}
