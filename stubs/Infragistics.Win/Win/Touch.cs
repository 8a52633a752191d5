// Stand-in for the suite's touch gesture types (Infragistics.Win.Touch): the gesture event arguments, ids
// and the interface a control implements to take gestures. No touch input reaches a control under Mono,
// so nothing here starts a gesture; the types carry what a control's handlers read.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Touch
{
	public enum Gesture
	{
		None = 0,
		Pan,
		Zoom,
		Rotate,
		TwoFingerTap,
		PressAndTap,
		PressAndHold,
	}

	public enum GestureEventIds
	{
		GestureStarting,
		GestureQueryStatus,
		GestureCompleted,
		PanGesture,
		PressAndHoldGesture,
		PressAndTapGesture,
		RotateGesture,
		TwoFingerTapGesture,
		ZoomGesture,
	}

	[Flags]
	public enum SupportedPanningActions
	{
		None = 0,
		ScrollVertical = 0x1,
		ScrollHorizontal = 0x2,
		Scroll = ScrollVertical | ScrollHorizontal,
		DragSelect = 0x4,
		Drag = 0x8,
	}

	/// <summary>The gestures a control asks for at a point.</summary>
	[Flags]
	public enum GestureModes
	{
		None = 0,
		Pan = 0x1,
		Zoom = 0x2,
		Rotate = 0x4,
		TwoFingerTap = 0x8,
		PressAndTap = 0x10,
		PressAndHold = 0x20,
	}

	public delegate void GestureStartingHandler(object sender, GestureStartingEventArgs e);
	public delegate void GestureQueryStatusHandler(object sender, GestureQueryStatusEventArgs e);
	public delegate void GestureCompletedHandler(object sender, GestureCompletedEventArgs e);
	public delegate void PanGestureHandler(object sender, PanGestureEventArgs e);
	public delegate void PressAndHoldGestureHandler(object sender, PressAndHoldGestureEventArgs e);
	public delegate void ZoomGestureHandler(object sender, ZoomGestureEventArgs e);

	/// <summary>What a control tells the gesture engine about the point a gesture starts at.</summary>
	public class GestureInfo
	{
		public GestureInfo(UIElement containerElement, SupportedPanningActions panningActions)
		{
			this.ContainerElement = containerElement;
			this.PanningActions = panningActions;
		}

		public UIElement ContainerElement { get; private set; }
		public SupportedPanningActions PanningActions { get; private set; }
	}

	public class GestureEventArgs : EventArgs
	{
		public GestureEventArgs(Gesture gesture, Point location)
		{
			this.Gesture = gesture;
			this.Location = location;
		}

		public Gesture Gesture { get; private set; }
		public Point Location { get; private set; }
		public bool Handled { get; set; }
	}

	public class GestureStartingEventArgs : GestureEventArgs
	{
		public GestureStartingEventArgs(Gesture gesture, Point location) : base(gesture, location) { }
		public bool Cancel { get; set; }
	}

	public class GestureQueryStatusEventArgs : GestureEventArgs
	{
		public GestureQueryStatusEventArgs(Gesture gesture, Point location) : base(gesture, location) { this.PressAndHoldDelay = 500; }
		public bool Enabled { get; set; }
		/// <summary>The gestures the control takes at the location.</summary>
		public GestureModes Mode { get; set; }
		/// <summary>How long (ms) a press must last to be a press-and-hold.</summary>
		public int PressAndHoldDelay { get; set; }
	}

	public class GestureCompletedEventArgs : GestureEventArgs
	{
		public GestureCompletedEventArgs(Gesture gesture, Point location) : base(gesture, location) { }
	}

	public class PanGestureEventArgs : GestureEventArgs
	{
		public PanGestureEventArgs(Point location, Size delta, bool isInertia) : base(Gesture.Pan, location)
		{
			this.Delta = delta;
			this.IsInertia = isInertia;
		}

		public Size Delta { get; private set; }
		public bool IsInertia { get; private set; }
		public bool IsInertial { get { return this.IsInertia; } }
	}

	public class PressAndHoldGestureEventArgs : GestureEventArgs
	{
		public PressAndHoldGestureEventArgs(Point location) : base(Gesture.PressAndHold, location) { }
		public PressAndHoldGestureEventArgs(Point location, int timeElapsed) : base(Gesture.PressAndHold, location) { this.TimeElapsed = timeElapsed; }
		/// <summary>The milliseconds the press has been held (0 when the press begins).</summary>
		public int TimeElapsed { get; private set; }
		/// <summary>Set to let a pan follow the press.</summary>
		public bool EnablePanning { get; set; }
	}

	public class PressAndTapGestureEventArgs : GestureEventArgs
	{
		public PressAndTapGestureEventArgs(Point location) : base(Gesture.PressAndTap, location) { }
	}

	public class RotateGestureEventArgs : GestureEventArgs
	{
		public RotateGestureEventArgs(Point location, double angle) : base(Gesture.Rotate, location)
		{
			this.Angle = angle;
		}

		public double Angle { get; private set; }
	}

	public class TwoFingerTapGestureEventArgs : GestureEventArgs
	{
		public TwoFingerTapGestureEventArgs(Point location) : base(Gesture.TwoFingerTap, location) { }
	}

	public class ZoomGestureEventArgs : GestureEventArgs
	{
		public ZoomGestureEventArgs(Point location, double zoomFactor) : base(Gesture.Zoom, location)
		{
			this.ZoomFactor = zoomFactor;
		}

		public double ZoomFactor { get; private set; }
		/// <summary>The distance between the two touch points, in pixels.</summary>
		public int Distance { get; set; }
	}

	/// <summary>A control that takes gestures.</summary>
	public interface IGestureConsumer
	{
		bool GesturesEnabled { get; }
		int ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items);
		int ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels);
		GestureInfo GetGestureInfo(Point clientPos);
		SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos);
		bool PerformDefaultAction(GestureEventArgs eventArgs);
		void RaiseEvent(GestureEventIds eventId, EventArgs eventArgs);
		bool StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType);
		void StartGesture(Gesture gesture);
		bool SupportsPressAndHold(Point clientPos);
	}

	/// <summary>Raises a control's gesture events.</summary>
	public interface IGestureEventSink
	{
		void RaiseGestureEvent(GestureEventIds id, EventArgs e);
	}
}
