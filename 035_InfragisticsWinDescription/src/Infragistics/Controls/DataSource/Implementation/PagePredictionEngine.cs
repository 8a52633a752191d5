/*
 * Predicts which pages of a paged data source should be requested next, using the requested
 * visible index range and how fast its first index is moving. Changes to the visible range or to
 * the execution context queue an Update on the execution context. Update records the first visible
 * index in a six-slot velocity tracker and reads the vertical velocity. It then offers the visible
 * pages to the candidate sink at high priority, offers pages further along the scroll direction at
 * normal priority, and rechecks every held candidate. While the velocity is nonzero it reschedules
 * itself, and changing FullCount or PageSize drops every candidate and resets the velocity.
 */
using Infragistics.Portable;
using Infragistics.Win.DataVisualization.DataSource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Infragistics.Controls.DataSource.Implementation {
/// <summary>
/// Each property setter raises PropertyChanged only when the value differs; PropertyUpdatedOverride
/// then reacts according to the property name.
/// </summary>
internal class PagePredictionEngine : INotifyPropertyChanged
{
	#region Public Properties

	#region ExecutionContext

	internal const string ExecutionContextPropertyName = "ExecutionContext";

	private IDataSourceExecutionContext _executionContext;
	public IDataSourceExecutionContext ExecutionContext
	{
		get
		{
			return _executionContext;
		}

		set
		{
			IDataSourceExecutionContext oldValue = _executionContext;
			_executionContext = value;

			if (oldValue != _executionContext)
			{
				this.OnPropertyUpdated(PagePredictionEngine.ExecutionContextPropertyName, oldValue, _executionContext);
			}
		}
	}

	#endregion // ExecutionContext

	#region FirstVisibleIndexRequested

	internal const string FirstVisibleIndexRequestedPropertyName = "FirstVisibleIndexRequested";

	private int _firstVisibleIndexRequested;
	public int FirstVisibleIndexRequested
	{
		get
		{
			return _firstVisibleIndexRequested;
		}

		set
		{
			int oldValue = _firstVisibleIndexRequested;
			_firstVisibleIndexRequested = value;

			if (oldValue != _firstVisibleIndexRequested)
			{
				this.OnPropertyUpdated(PagePredictionEngine.FirstVisibleIndexRequestedPropertyName, oldValue, _firstVisibleIndexRequested);
			}
		}
	}

	#endregion // FirstVisibleIndexRequested

	#region LastVisibleIndexRequested

	internal const string LastVisibleIndexRequestedPropertyName = "LastVisibleIndexRequested";

	private int _lastVisibleIndexRequested;
	public int LastVisibleIndexRequested
	{
		get
		{
			return _lastVisibleIndexRequested;
		}

		set
		{
			int oldValue = _lastVisibleIndexRequested;
			_lastVisibleIndexRequested = value;

			if (oldValue != _lastVisibleIndexRequested)
			{
				this.OnPropertyUpdated(PagePredictionEngine.LastVisibleIndexRequestedPropertyName, oldValue, _lastVisibleIndexRequested);
			}
		}
	}

	#endregion // LastVisibleIndexRequested

	#region PageSize

	internal const string PageSizePropertyName = "PageSize";

	/// <summary>
	/// -1 means not yet known; Update does nothing while PageSize or FullCount is still -1.
	/// </summary>
	private int _pageSize = -1;
	public int PageSize
	{
		get
		{
			return _pageSize;
		}

		set
		{
			int oldValue = _pageSize;
			_pageSize = value;

			if (oldValue != _pageSize)
			{
				this.OnPropertyUpdated(PagePredictionEngine.PageSizePropertyName, oldValue, _pageSize);
			}
		}
	}

	#endregion // PageSize

	#region FullCount

	internal const string FullCountPropertyName = "FullCount";

	/// <summary>
	/// Uses the same -1 sentinel as PageSize; ResetState computes _maxPage only when FullCount and
	/// PageSize are both positive.
	/// </summary>
	private int _fullCount = -1;
	public int FullCount
	{
		get
		{
			return _fullCount;
		}

		set
		{
			int oldValue = _fullCount;
			_fullCount = value;

			if (oldValue != _fullCount)
			{
				this.OnPropertyUpdated(PagePredictionEngine.FullCountPropertyName, oldValue, _fullCount);
			}
		}
	}

	#endregion // FullCount

	#region PageVisibilityDisplayThresholdMilliseconds

	internal const string PageVisibilityDisplayThresholdMillisecondsPropertyName = "PageVisibilityDisplayThresholdMilliseconds";

	/// <summary>
	/// Milliseconds a page must stay on screen to be worth requesting;
	/// PageWillBeVisibleTooShortATime scales it by the velocity.
	/// </summary>
	private int _pageVisibilityDisplayThresholdMilliseconds = 500;
	public int PageVisibilityDisplayThresholdMilliseconds
	{
		get
		{
			return _pageVisibilityDisplayThresholdMilliseconds;
		}

		set
		{
			int oldValue = _pageVisibilityDisplayThresholdMilliseconds;
			_pageVisibilityDisplayThresholdMilliseconds = value;

			if (oldValue != _pageVisibilityDisplayThresholdMilliseconds)
			{
				this.OnPropertyUpdated(PagePredictionEngine.PageVisibilityDisplayThresholdMillisecondsPropertyName, oldValue, _pageVisibilityDisplayThresholdMilliseconds);
			}
		}
	}

	#endregion // PageVisibilityDisplayThresholdMilliseconds

	#region FetchAheadMilliseconds

	internal const string FetchAheadMillisecondsPropertyName = "FetchAheadMilliseconds";

	/// <summary>
	/// Milliseconds to look ahead when deciding whether an off-screen page will come into view;
	/// PageWontBeVisibleWithinTimeFrame scales it by the velocity.
	/// </summary>
	private int _fetchAheadMilliseconds = 1000;
	public int FetchAheadMilliseconds
	{
		get
		{
			return _fetchAheadMilliseconds;
		}

		set
		{
			int oldValue = _fetchAheadMilliseconds;
			_fetchAheadMilliseconds = value;

			if (oldValue != _fetchAheadMilliseconds)
			{
				this.OnPropertyUpdated(PagePredictionEngine.FetchAheadMillisecondsPropertyName, oldValue, _fetchAheadMilliseconds);
			}
		}
	}

	#endregion // FetchAheadMilliseconds

	#region MaximumPageCandidates

	internal const string MaximumPageCandidatesPropertyName = "MaximumPageCandidates";

	/// <summary>
	/// Cap on held candidates; once the cap is reached, EvaluatePage rejects whatever page it is
	/// checking.
	/// </summary>
	private int _maximumPageCandidates = 8;
	public int MaximumPageCandidates
	{
		get
		{
			return _maximumPageCandidates;
		}

		set
		{
			int oldValue = _maximumPageCandidates;
			_maximumPageCandidates = value;

			if (oldValue != _maximumPageCandidates)
			{
				this.OnPropertyUpdated(PagePredictionEngine.MaximumPageCandidatesPropertyName, oldValue, _maximumPageCandidates);
			}
		}
	}

	#endregion // MaximumPageCandidates

	#region PageCandidatesSink

	internal const string PageCandidatesSinkPropertyName = "PageCandidatesSink";

	private IPageCandidatesSink _pageCandidatesSink;
	public IPageCandidatesSink PageCandidatesSink
	{
		get
		{
			return _pageCandidatesSink;
		}

		set
		{
			IPageCandidatesSink oldValue = _pageCandidatesSink;
			_pageCandidatesSink = value;

			if (oldValue != _pageCandidatesSink)
			{
				this.OnPropertyUpdated(PagePredictionEngine.PageCandidatesSinkPropertyName, oldValue, _pageCandidatesSink);
			}
		}
	}

	#endregion // PageCandidatesSink

	#region SectionMap

	public SectionMap SectionMap
	{
		get; internal set;
	}
	#endregion // SectionMap


	#endregion // Public Properties

	#region Protected Members

	#region OnPropertyUpdated	

	/// <summary>
	/// Listeners are raised before PropertyUpdatedOverride, so a FullCount or PageSize listener
	/// runs before ResetState drops the candidates.
	/// </summary>
	protected void OnPropertyUpdated(string propertyName, object oldValue, object newValue)
	{
		if (this.PropertyChanged != null)
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		this.PropertyUpdatedOverride(propertyName, oldValue, newValue);
	}

	#endregion // OnPropertyUpdated

	#endregion // Protected Members

	#region Internal IRecordList Members

	#region Events

	#region PropertyChanged

	#region PropertyChangedEventHandler
	/// <summary>
	/// This is fired when any property value is changed
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
	#endregion // PropertyChangedEventHandler

	#endregion //PropertyChanged

	#endregion //Events

	#endregion // Internal IRecordList Members

	#region Private Members

	/// <summary>
	/// A visible-range change queues an Update. An execution context change queues a coalesced
	/// update. A FullCount or PageSize change resets state synchronously. Other properties take
	/// effect at the next Update.
	/// </summary>
	protected virtual void PropertyUpdatedOverride(string propertyName, object oldValue, object newValue)
	{
		if (propertyName == PagePredictionEngine.FirstVisibleIndexRequestedPropertyName
			|| propertyName == PagePredictionEngine.LastVisibleIndexRequestedPropertyName)
		{
			this.OnDesiredVisibleRangeChanged();
		}
		else if (propertyName == PagePredictionEngine.ExecutionContextPropertyName)
		{
			this.OnExecutionContextChanged();
		}
		else if (propertyName == PagePredictionEngine.FullCountPropertyName ||
			propertyName == PagePredictionEngine.PageSizePropertyName)
		{
			this.ResetState();
		}
	}

	/// <summary>
	/// Held page candidates, with the page number as both key and value; entries flagged in
	/// RemovedList are skipped when walking KeyList or ValueList. A page is held only after the
	/// sink has accepted it.
	/// </summary>
	FastIterationDictionary<object, int> _candidates = new FastIterationDictionary<object, int>();
	List<int> _toRemove = new List<int>();
	/// <summary>
	/// Snapshot of the held pages, so ReEvaluateCandidates can call EvaluatePage (which adds and
	/// removes entries) without walking the live lists.
	/// </summary>
	List<int> _toConsider = new List<int>();
	DataSourceVelocityTracker _velocityTracker = new DataSourceVelocityTracker();
	/// <summary>
	/// Page count, e.g. FullCount 101 and PageSize 50 give 3 (pages 0 to 2). It stays 0 until
	/// ResetState sees both values positive, so until then EvaluatePage rejects every page.
	/// </summary>
	int _maxPage;

	private void ResetState()
	{
		_velocityTracker.Clear();
		_currentVelocity = 0;

		// Pages are copied first because RemoveCandidate changes the dictionary being walked; each
		// removal is also reported to the sink.
		List<int> removedCandidates = new List<int>();
		for (int i = 0; i < _candidates.ValueList.Count; i++)
		{
			if (!_candidates.RemovedList[i])
			{
				removedCandidates.Add(_candidates.ValueList[i]);
			}
		}
		for (int i = 0; i < removedCandidates.Count; i++)
		{
			this.RemoveCandidate(removedCandidates[i]);
		}

		// If either value is not positive, _maxPage keeps its previous value.
		if (this.FullCount > 0 && this.PageSize > 0)
		{
			this._maxPage = (int)Math.Ceiling((double)this.FullCount / (double)this.PageSize);
		}
	}

	private void OnExecutionContextChanged()
	{
		this.EnqueueUpdate();
	}

	/// <summary>
	/// Set while a NormalUpdate is queued, so repeated EnqueueUpdate calls queue it only once;
	/// NormalUpdate clears it before running.
	/// </summary>
	bool _updateEnqueued;

	public void EnqueueUpdate()
	{
		if (_updateEnqueued)
		{
			return;
		}

		// With no execution context nothing is queued and the flag stays false, so a later call
		// can still enqueue.
		if (this.ExecutionContext != null)
		{
			_updateEnqueued = true;
			this.ExecutionContext.EnqueueAction(NormalUpdate);
		}
	}

	private void NormalUpdate()
	{
		_updateEnqueued = false;
		this.Update();
	}

	private void Update()
	{
		// Page math needs both counts; without them the velocity reading is skipped as well.
		if (_fullCount == -1
			|| _pageSize == -1)
		{
			return;
		}

		// The new position is recorded before the velocity is read, and every page check in
		// UpdatePageCandidates depends on that velocity.
		this.EnqueueTopPosition();
		this.UpdateCurrentVelocity();
		this.UpdatePageCandidates();
		// While the velocity is nonzero, a zero-delay callback runs Update again, so readings keep
		// arriving. The loop ends once the first visible index is the same across the tracker's
		// readings inside its 300 ms window, because the velocity then falls to 0.
		if (this._currentVelocity != 0)
		{
			this.EnqueueSpeedCheck();
		}
	}

	private void SpeedCheckUpdate()
	{
		_speedCheckEnqueued = false;
		this.Update();
	}

	/// <summary>
	/// Keeps at most one delayed SpeedCheckUpdate pending.
	/// </summary>
	bool _speedCheckEnqueued;

	private void EnqueueSpeedCheck()
	{
		if (_speedCheckEnqueued)
		{
			return;
		}

		if (this.ExecutionContext != null)
		{
			_speedCheckEnqueued = true;
			this.ExecutionContext.ExecuteDelayed(SpeedCheckUpdate, 0);
		}
	}

	/// <summary>
	/// Signed rate of change of FirstVisibleIndexRequested per second: positive when indices grow,
	/// negative when they shrink.
	/// </summary>
	double _currentVelocity = 0;

	/// <summary>
	/// Visible pages are offered at High priority. Then, only while moving, pages beyond the
	/// visible range in the direction of motion are offered at Normal priority until one is
	/// rejected.
	/// </summary>
	private void UpdatePageCandidates()
	{
		int firstVisiblePage = GetFirstVisiblePage();
		int lastVisiblePage = GetLastVisiblePage();
		bool keepGoing = true;
		int currentPage;

		for (int i = firstVisiblePage; i <= lastVisiblePage; i++)
		{
			currentPage = i;
			// keepGoing keeps only the last visible page's result, so if that page is rejected no
			// pages ahead are tried. With an empty range (first after last) the loop does not run
			// and keepGoing stays true.
			keepGoing = this.EvaluatePage(currentPage, DataSourcePageRequestPriority.High);
		}

		// Each walk stops at the first rejected page, and no later than _maxPage or below 0, since
		// those pages are always rejected.
		if (this._currentVelocity > 0)
		{
			currentPage = lastVisiblePage;
			while (keepGoing)
			{
				currentPage++;
				keepGoing = this.EvaluatePage(currentPage, DataSourcePageRequestPriority.Normal);
			}
		}
		else if (_currentVelocity < 0)
		{
			currentPage = firstVisiblePage;
			while (keepGoing)
			{
				currentPage--;
				keepGoing = this.EvaluatePage(currentPage, DataSourcePageRequestPriority.Normal);
			}
		}

		// Held candidates that no longer pass the checks, such as pages scrolled away from, are
		// removed here.
		this.ReEvaluateCandidates();
	}

	/// <summary>
	/// Re-runs EvaluatePage on each held page; a page already held keeps its original priority,
	/// because AddCandidate skips pages it already has.
	/// </summary>
	private void ReEvaluateCandidates()
	{
		this._toConsider.Clear();
		List<object> nonCopiedCandidates = this._candidates.KeyList;
		int nonCopiedCount = this._candidates.KeyList.Count;
		List<bool> removedList = this._candidates.RemovedList;
		for (int i = 0; i < nonCopiedCount; i++)
		{
			if (!removedList[i])
			{
				int page = (int)nonCopiedCandidates[i];
				this._toConsider.Add(page);
			}
		}

		for (int i = 0; i < _toConsider.Count; i++)
		{
			this.EvaluatePage(_toConsider[i], DataSourcePageRequestPriority.Normal);
		}
	}

	/// <summary>
	/// Checks run in order: page range, too short on screen, out of reach, candidate cap. A failing
	/// check also removes the page if it is held. Returns true when every check passes, whether or
	/// not the sink then accepts the page.
	/// </summary>
	private bool EvaluatePage(int currentPage, DataSourcePageRequestPriority priority)
	{
		// Pages below _maxPage are accepted.
		if (currentPage < 0 || currentPage >= this._maxPage)
		{
			return false;
		}

		if (this.PageWillBeVisibleTooShortATime(currentPage))
		{
			this.RemoveCandidate(currentPage);
			return false;
		}

		if (this.PageWontBeVisibleWithinTimeFrame(currentPage, this.FetchAheadMilliseconds))
		{
			this.RemoveCandidate(currentPage);
			return false;
		}

		// The count includes currentPage itself when it is already held, so at the cap an existing
		// candidate is dropped as well.
		if (this.TooManyPageCandidates())
		{
			this.RemoveCandidate(currentPage);
			return false;
		}

		this.AddCandidate(currentPage, priority);

		return true;
	}

	/// <summary>
	/// A page is recorded only if the sink accepts it; with no sink nothing is recorded, so later
	/// removals are not reported either.
	/// </summary>
	private void AddCandidate(int currentPage, DataSourcePageRequestPriority priority)
	{
		if (!this._candidates.ContainsKey(currentPage))
		{
			if (this._pageCandidatesSink != null)
			{
				if (this._pageCandidatesSink.AddCandidate(currentPage, priority))
				{
					this._candidates.Add(currentPage, currentPage);
				}
			}
		}
	}

	/// <summary>
	/// Only pages held here are reported to the sink; removing a page that is not held does
	/// nothing.
	/// </summary>
	public void RemoveCandidate(int currentPage)
	{
		if (this._candidates.ContainsKey(currentPage))
		{
			this._candidates.Remove(currentPage);
			if (this._pageCandidatesSink != null)
			{
				this._pageCandidatesSink.RemoveCandidate(currentPage);
			}
		}
	}

	private bool TooManyPageCandidates()
	{
		return this._candidates.Count >= this.MaximumPageCandidates;
	}

	/// <summary>
	/// Distance = FetchAheadMilliseconds/1000 × velocity, in index units. Moving forward, a page is
	/// in reach when LastVisible + distance reaches its first index; otherwise it is in reach when
	/// FirstVisible + distance reaches its end. E.g. PageSize 50, velocity 200/s and 1000 ms give
	/// 200; with LastVisible 120, page 5 (start 250) is kept since 320 &gt;= 250, but page 7 (start
	/// 350) is not.
	/// </summary>
	private bool PageWontBeVisibleWithinTimeFrame(int currentPage, int fetchAheadMilliseconds)
	{
		double targetPixelSpeed = ((double)fetchAheadMilliseconds / 1000) * _currentVelocity;

		if (this.PageIsVisible(currentPage))
		{
			return false;
		}
		else
		{
			if (targetPixelSpeed > 0)
			{
				if (targetPixelSpeed + this.LastVisibleIndexRequested >= currentPage * this.PageSize)
				{
					return false;
				}
			}
			else
			{
				// A zero velocity also takes this branch, so at rest only pages ending at or after
				// FirstVisibleIndexRequested count as in reach.
				if (this.FirstVisibleIndexRequested + targetPixelSpeed <= (currentPage * PageSize) + PageSize)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// The page's end is taken as start + PageSize, which is the next page's first index, so a
	/// range starting exactly there still counts as overlapping this page.
	/// </summary>
	private bool PageIsVisible(int currentPage)
	{
		int firstIndexInPage = currentPage * this.PageSize;
		int lastIndexInPage = firstIndexInPage + this.PageSize;
		if (this.LastVisibleIndexRequested < firstIndexInPage ||
			this.FirstVisibleIndexRequested > lastIndexInPage)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Distance = threshold/1000 × velocity. Moving forward, a page is too short-lived when the
	/// first visible index will have passed its end; otherwise when the last visible index will be
	/// before its start. E.g. PageSize 50, velocity 400/s and 500 ms give 200; with FirstVisible
	/// 100, page 4 (end 250) fails since 300 &gt; 250, and page 5 (end 300) passes. Visible pages
	/// are subject to this check too.
	/// </summary>
	private bool PageWillBeVisibleTooShortATime(int currentPage)
	{
		double targetPixelSpeed = ((double)this.PageVisibilityDisplayThresholdMilliseconds / 1000) * this._currentVelocity;

		if (targetPixelSpeed > 0)
		{
			if (targetPixelSpeed + this.FirstVisibleIndexRequested > currentPage * this.PageSize + this.PageSize)
			{
				return true;
			}

		}
		else
		{
			// At zero velocity this rejects every page starting after LastVisibleIndexRequested,
			// so at rest no pages ahead of the range are kept.
			if (this.LastVisibleIndexRequested + targetPixelSpeed < (currentPage * this.PageSize))
			{
				return true;
			}
		}
		return false;
	}

	private int GetFirstVisiblePage()
	{
		// Floor of index / PageSize, e.g. index 120 with PageSize 50 is page 2.
		int firstVisiblePage = (int)System.Math.Floor((double)this.FirstVisibleIndexRequested / (double)this.PageSize);
		return firstVisiblePage;
	}

	private int GetLastVisiblePage()
	{
		int lastVisiblePage = (int)System.Math.Floor((double)this.LastVisibleIndexRequested / (double)this.PageSize);
		return lastVisiblePage;
	}

	private void UpdateCurrentVelocity()
	{
		// Only the Y component is used; it tracks FirstVisibleIndexRequested, so the velocity is
		// in indices per second.
		this._currentVelocity = this._velocityTracker.GetVelocity().Y;
	}

	private void EnqueueTopPosition()
	{
		// X is fixed at 0; the first visible index serves as the position.
		this._velocityTracker.TrackPoint(new Point(0, this.FirstVisibleIndexRequested));
	}

	/// <summary>
	/// Queues Update directly, without the _updateEnqueued flag, so each range change queues its
	/// own Update; nothing happens while no execution context is set.
	/// </summary>
	protected virtual void OnDesiredVisibleRangeChanged()
	{
		if (this.ExecutionContext != null)
		{
			this.ExecutionContext.EnqueueAction(this.Update);
		}
	}

	#endregion // Private Members
}

}

	namespace Infragistics.Controls.DataSource.Implementation {
internal class PredictionEnginePageCandidate
{
}
}

	namespace Infragistics.Controls.DataSource.Implementation {
/// <summary>
/// One timestamped position for the velocity tracker; Time is in milliseconds since the tracker was
/// created.
/// </summary>
internal class DataSourceVelocityReading
{
    /// <summary>
    /// Track a (timestamp, position) reading 
    /// </summary>
    /// <param name="position">Position at the moment of the reading</param>
    /// <param name="time">Time at the moment</param>
    public DataSourceVelocityReading(Point position, int time)
    {
        Position = position;
        Time = time;
    }

    public Point Position { get; set; }

    public int Time { get; set; }
}
}

	namespace Infragistics.Controls.DataSource.Implementation {
    using System;

    /// <summary>
    /// Keeps the last six readings in a ring buffer and estimates velocity from the oldest and
    /// newest readings inside a 300 ms window.
    /// </summary>
    internal class DataSourceVelocityTracker
    {
        #region Constructors

        public DataSourceVelocityTracker()
        {
            _beginning = GetCurrentTime();
            _lastTimestamp = 0;

            Readings = new DataSourceVelocityReading[_ringBufferLength];
        }

        #endregion

        #region Private Properties

        private DataSourceVelocityReading[] Readings { get; set; }

        #endregion

        #region Private Fields

        /// <summary>
        /// Milliseconds at construction; event times are measured from here so they fit in an int.
        /// </summary>
        private long _beginning;
        /// <summary>
        /// Next slot to write; after the last slot it wraps to 0, overwriting the oldest reading.
        /// </summary>
        private int _currentPosition;
        private int _lastTimestamp;
        private int _ringBufferLength = 6;

        #endregion

        #region Public Methods

        public void TrackPoint(Point position)
        {
            // Using int since the deltas between the event timestamps won't be overly
            // large (on the order of 10s of milliseconds), so int math will be fast and satisfy our needs
            int timestamp = GetEventTime();
            Readings[_currentPosition] = new DataSourceVelocityReading(position, timestamp);

            _currentPosition++;

            if (_currentPosition > _ringBufferLength - 1)
            {
                _currentPosition = 0;
            }
        }

        /// <summary>
        /// Empties every slot but leaves _currentPosition and the time base unchanged, so writing
        /// continues from the current slot.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < _ringBufferLength; i++)
                Readings[i] = null;
        }

        /// <summary>
        /// Gets the velocity, in pixels per second, that the user has dragged their finger.
        /// <para>
        /// If no readings are within the 300-ms window, a <see cref="Point"/> with zero'd x and y values.
        /// </para>
        /// </summary>
        /// <returns>Users finger's velocity, in pixels per second. With x and y as velocity for the respective axes.</returns>
        public Point GetVelocity()
        {
            // Slots whose Time is more than 300 ms before now are ignored. E.g. Y 100 at 1000 ms
            // and Y 160 at 1100 ms give 60 / 0.1 s = 600 per second. A single reading gives a span
            // of 0, which is raised to 16 ms, and a zero position delta. With no qualifying
            // readings all positions stay 0. Both cases yield zero.
            long threshold = 300;
            int oldestTime = int.MaxValue;
            int newestTime = int.MinValue;
            double oldestX = 0;
            double oldestY = 0;
            double newestX = 0;
            double newestY = 0;
            // GetEventTime also updates _lastTimestamp, so reading the velocity can trigger the
            // one-millisecond bump in the next TrackPoint.
            long currentTime = GetEventTime();

            for (int i = 0; i < _ringBufferLength; i++)
            {
                // Ring buffer will more often than not have empty slots
                if (Readings[i] == null)
                    continue;

                if (currentTime - Readings[i].Time <= threshold)
                {
                    if (Readings[i].Time < oldestTime)
                    {
                        oldestTime = Readings[i].Time;
                        oldestX = Readings[i].Position.X;
                        oldestY = Readings[i].Position.Y;
                    }

                    if (Readings[i].Time > newestTime)
                    {
                        newestTime = Readings[i].Time;
                        newestX = Readings[i].Position.X;
                        newestY = Readings[i].Position.Y;
                    }
                }
            }

            // x and y (pixels) / time (milliseconds) = rate (x and y pixels per second)
            double time = Math.Max(newestTime - oldestTime, 16) / 1000.0;

            if (time == 0)
            {
                return new Point(oldestX, oldestY);
            }

            return new Point((newestX - oldestX) / time,
                             (newestY - oldestY) / time);
        }

        #endregion

        #region Private Methods

        private long GetCurrentTime()
        {
            // DateTime ticks are 100 ns, so this is wall-clock time in milliseconds.
            return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }

        private int GetEventTime()
        {
            int currentTime = (int)(GetCurrentTime() - _beginning);
            // An equal consecutive time is bumped by one, so two readings in the same millisecond
            // still differ.
            if (currentTime == _lastTimestamp)
                currentTime++;
            _lastTimestamp = currentTime;
            return currentTime;
        }

        #endregion
    }
}
