using Infragistics.Win.DataVisualization.DataSource;
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.DataSource.Implementation {
/// <summary>
/// One section of a grouped virtual data source: a run of rows that share the values of the
/// grouping properties, with its header states and summary slots. Indexes are in the displayed
/// row space (headers and summaries included); the "Real" ones leave out the rows displaced
/// before the section's first row.
/// </summary>
internal class SectionData
{
	public SectionData()
	{
		this.ParentSection = -1;
	}

	public int SectionIndex { get; set; }

	public int SectionStartIndex { get; set; }

	public int SectionEndIndex { get; set; }

	/// <summary>
	/// The count of displayed rows (headers, summaries) before this section's first data row.
	/// </summary>
	public int FirstRowDisplacement { get; set; }

	public int RealSectionStartIndex
	{
		get { return this.SectionStartIndex - this.FirstRowDisplacement; }
	}

	public int RealSectionEndIndex
	{
		get { return this.SectionEndIndex - this.FirstRowDisplacement; }
	}

	public int Length
	{
		get { return this.SectionEndIndex - this.SectionStartIndex + 1; }
	}

	/// <summary>
	/// The index of the section whose group this one continues, or -1 for a top-level section.
	/// </summary>
	public int ParentSection { get; set; }

	public bool IsRemoved { get; set; }

	public string[] SectionKeyNames { get; set; }

	public object[] SectionKeyValues { get; set; }

	/// <summary>
	/// The rows of each group level that the section counts.
	/// </summary>
	public int[] RowCount { get; set; }

	/// <summary>
	/// Per group level, the key its expansion state is kept under; null at the levels where an
	/// earlier section already heads the group.
	/// </summary>
	public object[] HeaderExpansionKeys { get; set; }

	/// <summary>
	/// Per group level, true when the group header is expanded.
	/// </summary>
	public bool[] HeaderStates { get; set; }

	public int[] HeaderOffsets { get; set; }

	public int[] SummaryLocations { get; set; }

	public ISummaryResult[][] SummaryResults2 { get; set; }

	public SummaryGroup[] SummaryGroups { get; set; }

	/// <summary>
	/// The section's rows show when its headers from its own level down are all expanded.
	/// </summary>
	public bool IsSectionContentVisible
	{
		get
		{
			if (this.HeaderStates == null)
			{
				return true;
			}
			for (int i = this.GetLevel(); i < this.HeaderStates.Length; i++)
			{
				if (!this.HeaderStates[i])
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// The first group level the section heads (0 for a section that starts a top-level group).
	/// </summary>
	public int GetLevel()
	{
		if (this.HeaderExpansionKeys == null)
		{
			return 0;
		}
		for (int i = 0; i < this.HeaderExpansionKeys.Length; i++)
		{
			if (this.HeaderExpansionKeys[i] != null)
			{
				return i;
			}
		}
		return this.HeaderExpansionKeys.Length;
	}

	/// <summary>
	/// Every level gets the default state and a key made of the group values down to it, e.g.
	/// "A|1" for the second level of a section grouped by values A and 1.
	/// </summary>
	public void InitializeExpandedStates(DataSourceSectionHeaderDisplayMode groupingMode, bool defaultExpansionState)
	{
		int count = this.SectionKeyNames == null ? 0 : this.SectionKeyNames.Length;
		this.HeaderStates = new bool[count];
		this.HeaderExpansionKeys = new object[count];
		string key = "";
		for (int i = 0; i < count; i++)
		{
			object v = this.SectionKeyValues == null ? null : this.SectionKeyValues[i];
			key = i == 0 ? Convert.ToString(v) : key + "|" + Convert.ToString(v);
			this.HeaderStates[i] = defaultExpansionState;
			this.HeaderExpansionKeys[i] = key;
		}
	}
}

/// <summary>
/// Orders sections by their displayed start index.
/// </summary>
internal class SectionDataStartIndexComparer : IComparer<SectionData>
{
	public int Compare(SectionData x, SectionData y)
	{
		return x.SectionStartIndex.CompareTo(y.SectionStartIndex);
	}
}

/// <summary>
/// Orders sections by their start index without the displaced rows.
/// </summary>
internal class SectionDataUndisplacedStartIndexComparer : IComparer<SectionData>
{
	public int Compare(SectionData x, SectionData y)
	{
		return x.RealSectionStartIndex.CompareTo(y.RealSectionStartIndex);
	}
}

/// <summary>
/// A dictionary that keeps its keys and values in lists, so they can be iterated by index while
/// entries are removed: a removed entry stays in the lists, flagged in RemovedList, until later
/// adds compact the lists.
/// </summary>
internal class FastIterationDictionary<TKey, TValue>
{
	private Dictionary<TKey, int> _indexes = new Dictionary<TKey, int>();
	private int _removedCount;

	public FastIterationDictionary()
	{
		this.KeyList = new List<TKey>();
		this.ValueList = new List<TValue>();
		this.RemovedList = new List<bool>();
	}

	public List<TKey> KeyList { get; private set; }

	public List<TValue> ValueList { get; private set; }

	public List<bool> RemovedList { get; private set; }

	public int Count
	{
		get { return this._indexes.Count; }
	}

	public bool ContainsKey(TKey key)
	{
		return this._indexes.ContainsKey(key);
	}

	public TValue this[TKey key]
	{
		get { return this.ValueList[this._indexes[key]]; }
		set
		{
			int index;
			if (this._indexes.TryGetValue(key, out index))
			{
				this.ValueList[index] = value;
			}
			else
			{
				this.Add(key, value);
			}
		}
	}

	public void Add(TKey key, TValue value)
	{
		if (this._removedCount > 0 && this._removedCount >= this._indexes.Count)
		{
			this.Compact();
		}
		this._indexes.Add(key, this.KeyList.Count);
		this.KeyList.Add(key);
		this.ValueList.Add(value);
		this.RemovedList.Add(false);
	}

	public bool Remove(TKey key)
	{
		int index;
		if (!this._indexes.TryGetValue(key, out index))
		{
			return false;
		}
		this._indexes.Remove(key);
		this.RemovedList[index] = true;
		this._removedCount++;
		return true;
	}

	public void Clear()
	{
		this._indexes.Clear();
		this.KeyList.Clear();
		this.ValueList.Clear();
		this.RemovedList.Clear();
		this._removedCount = 0;
	}

	private void Compact()
	{
		int to = 0;
		for (int from = 0; from < this.KeyList.Count; from++)
		{
			if (this.RemovedList[from])
			{
				continue;
			}
			this.KeyList[to] = this.KeyList[from];
			this.ValueList[to] = this.ValueList[from];
			this.RemovedList[to] = false;
			this._indexes[this.KeyList[to]] = to;
			to++;
		}
		int extra = this.KeyList.Count - to;
		this.KeyList.RemoveRange(to, extra);
		this.ValueList.RemoveRange(to, extra);
		this.RemovedList.RemoveRange(to, extra);
		this._removedCount = 0;
	}
}
}
