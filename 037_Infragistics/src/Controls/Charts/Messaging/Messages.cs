/*
 * Carries messages between a chart's parts. A MessageChannel calls each attached target in attach
 * order and then passes the message to the channel it is connected to, so messages reach every
 * channel down the chain. A MessageHandler reacts to a message by its exact runtime type. A
 * ServiceProvider lets parts find shared objects by name, such as the channels to attach to. The
 * message classes hold only the data their receivers read.
 */
using System;
using System.Collections.Generic;
using Infragistics.Portable;

namespace Infragistics.Controls.Charts.Messaging
{
	/// <summary>
	/// A message between a chart's model, its view and their parts.
	/// </summary>
	internal class Message
	{
	}

	internal delegate void MessageEventHandler(Message message);

	/// <summary>
	/// Delivers each sent message to every attached target, in the order they were attached.
	/// </summary>
	internal class MessageChannel
	{
		/// <summary>
		/// Duplicates are allowed: a target attached twice is called twice per message.
		/// </summary>
		private readonly List<MessageEventHandler> _targets = new List<MessageEventHandler>();

		public void AttachTarget(MessageEventHandler target)
		{
			_targets.Add(target);
		}

		public void DetachTarget(MessageEventHandler target)
		{
			// List.Remove drops only the first equal entry, so a target attached twice still gets
			// messages after one detach.
			_targets.Remove(target);
		}

		/// <summary>
		/// Only one next channel is held; calling ConnectTo again replaces it.
		/// </summary>
		private MessageChannel _next;

		/// <summary>
		/// Passes every message sent here on to the next channel as well.
		/// </summary>
		public MessageChannel ConnectTo(MessageChannel next)
		{
			_next = next;
			// Returning the next channel lets links chain, as in a.ConnectTo(b).ConnectTo(c),
			// where a message sent to a reaches a, then b, then c.
			return next;
		}

		public void DetachFromNext()
		{
			_next = null;
		}

		public void SendMessage(Message message)
		{
			// A copy is walked so that a target may attach or detach targets while being called;
			// such changes apply from the next message on.
			foreach (MessageEventHandler target in _targets.ToArray())
			{
				target(message);
			}
			// Local targets always run before the message moves on, so this channel's targets see
			// it first.
			if (_next != null)
			{
				_next.SendMessage(message);
			}
		}
	}

	/// <summary>
	/// Calls the handler added for a message's type.
	/// </summary>
	internal class MessageHandler
	{
		private readonly Dictionary<Type, MessageEventHandler> _handlers = new Dictionary<Type, MessageEventHandler>();

		public void AddHandler(Type messageType, MessageEventHandler handler)
		{
			// The indexer replaces any handler already set for this type, so each type keeps one
			// handler.
			_handlers[messageType] = handler;
		}

		public void MessageReceived(Message m)
		{
			MessageEventHandler handler;
			// Only the exact type matches: a ViewPropertyChangedMessage does not reach a handler
			// added for PropertyChangedMessage. A null message is ignored.
			if (m != null && _handlers.TryGetValue(m.GetType(), out handler))
			{
				handler(m);
			}
		}
	}

	/// <summary>
	/// The named services (the view, its message channels) that the parts of a chart find each
	/// other by.
	/// </summary>
	internal class ServiceProvider
	{
		private readonly Dictionary<string, object> _services = new Dictionary<string, object>();

		public void AddService(string name, object service)
		{
			// A second service under the same name replaces the first.
			_services[name] = service;
		}

		public object GetService(string name)
		{
			object service;
			// An unknown name gives null rather than an exception, so callers must check.
			return _services.TryGetValue(name, out service) ? service : null;
		}
	}

	internal class RenderingMessage : Message { }
	internal class InteractionMessage : Message { }

	internal class PropertyChangedMessage : Message
	{
		public string PropertyName { get; set; }
		public object OldValue { get; set; }
		public object NewValue { get; set; }
	}

	internal class ViewPropertyChangedMessage : PropertyChangedMessage { }

	internal class ClearMessage : RenderingMessage { }
	internal class ClearTooltipMessage : RenderingMessage { }
	internal class ContainerSizeChangedMessage : RenderingMessage { }

	internal class SetAreaSizeMessage : RenderingMessage
	{
		public string AreaID { get; set; }
		public double Width { get; set; }
	}

	internal class RenderSliceMessage : RenderingMessage
	{
		public SliceAppearance Slice { get; set; }
		public double OutlineThickness { get; set; }
	}

	internal class RenderOuterLabelMessage : RenderingMessage
	{
		public object Label { get; set; }
		public Point Position { get; set; }
		public SliceInfo SliceInfo { get; set; }
	}

	internal class TooltipValueChangedMessage : RenderingMessage
	{
		public object Value { get; set; }
	}

	internal class TooltipUpdateMessage : RenderingMessage
	{
		public Point Position { get; set; }
		public object Context { get; set; }
	}

	internal class ViewportChangedMessage : InteractionMessage
	{
		public double NewWidth { get; set; }
		public double NewHeight { get; set; }
	}

	internal class MouseLeaveMessage : InteractionMessage { }

	internal class MouseMoveMessage : InteractionMessage
	{
		public Point Position { get; set; }
	}

	internal enum MouseButtonAction { Down, Up }

	internal enum MouseButtonType { Left, Right }

	internal class MouseButtonMessage : InteractionMessage
	{
		public Point Position { get; set; }
		public MouseButtonAction Action { get; set; }
		public MouseButtonType Type { get; set; }
		public ModifierKeys Modifiers { get; set; }
	}
}
