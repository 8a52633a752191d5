using System.Collections.Generic;
using Infragistics.Portable;

namespace Infragistics.Controls.Charts.Messaging
{
	/// <summary>
	/// A message between the sparkline's model, its view and the axis views.
	/// </summary>
	internal class Message
	{
	}

	/// <summary>
	/// Delivers each sent message to every attached target, in the order they were attached.
	/// </summary>
	internal class MessageChannel
	{
		private readonly List<MessageEventHandler> _targets = new List<MessageEventHandler>();

		public void AttachTarget(MessageEventHandler target)
		{
			_targets.Add(target);
		}

		public void DetachTarget(MessageEventHandler target)
		{
			_targets.Remove(target);
		}

		public void SendMessage(Message message)
		{
			foreach (MessageEventHandler target in _targets.ToArray())
			{
				target(message);
			}
		}
	}

	/// <summary>
	/// The named services (the view, its message channels) that the parts of a sparkline find
	/// each other by.
	/// </summary>
	internal class ServiceProvider
	{
		private readonly Dictionary<string, object> _services = new Dictionary<string, object>();

		public void AddService(string name, object service)
		{
			_services[name] = service;
		}

		public object GetService(string name)
		{
			object service;
			return _services.TryGetValue(name, out service) ? service : null;
		}
	}

	/// <summary>
	/// Asks the axes to draw (RenderInCanvas) on their contexts.
	/// </summary>
	internal class AxisRenderMessage : Message
	{
		public bool RenderInCanvas { get; set; }
	}

	/// <summary>
	/// The control was resized: each axis takes its context and the room it needs out of
	/// Width/Height, which are left with the plot's size.
	/// </summary>
	internal class ContainerResizedMessage : Message
	{
		public double Width { get; set; }
		public double Height { get; set; }
		public Infragistics.RenderingContext HorizontalAxisContext { get; set; }
		public Infragistics.RenderingContext VerticalAxisContext { get; set; }
		public double HorizontalAxisHeight { get; set; }
		public double VerticalAxisWidth { get; set; }
	}

	/// <summary>
	/// The plot area now starts at NewLeft and is NewWidth by NewHeight.
	/// </summary>
	internal class ViewportChangedMessage : Message
	{
		public double NewLeft { get; set; }
		public double NewWidth { get; set; }
		public double NewHeight { get; set; }
	}

	internal class PixelRatioMessage : Message
	{
		public double PixelRatio { get; set; }
	}

	/// <summary>
	/// The layout is stale (e.g. an axis needs another width) and must be done again.
	/// </summary>
	internal class ClearMessage : Message
	{
		public bool AxisVisibilityChanged { get; set; }
	}

	/// <summary>
	/// The pointer is over the sparkline at Position; Context holds the values to show.
	/// </summary>
	internal class ToolTipMessage : Message
	{
		public Point Position { get; set; }
		public object Context { get; set; }
	}
}
