/*
 * Keeps the ordered list of sections a grouped data source is split into, each covering a range of
 * row indices, and finds the section for a given index. A lookup first checks a five-entry cache
 * of recent hits, then the neighbours of the last hit, then binary-searches the list by start
 * index and tests the section found and those on either side. Sections are appended with
 * StartSection and closed with EndSection, or inserted and removed and then followed by an offset
 * call that shifts and renumbers later sections. Row counts and visibility follow the
 * ParentSection links between sections.
 */
using Infragistics.Win.DataVisualization.DataSource;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Controls.DataSource.Implementation {
internal class SectionMap
{
	/// <summary>
	/// Reused search key for both BinarySearch calls; only SectionStartIndex is set on it, so
	/// lookups must not run concurrently.
	/// </summary>
	private SectionData _searchTarget = new SectionData();
	SectionDataStartIndexComparer _sectionComparer = new SectionDataStartIndexComparer();
	SectionDataUndisplacedStartIndexComparer _sectionUndisplacedComparer = new SectionDataUndisplacedStartIndexComparer();
	/// <summary>
	/// Sections in start-index order, which BinarySearch relies on; each section's SectionIndex is
	/// expected to match its position here, which the offset methods restore.
	/// </summary>
	List<SectionData> _sectionInformation = new List<SectionData>();
	SectionSearchData _getSectionSearchData = new SectionSearchData();

	public SectionMap()
	{
	}

	public List<SectionData> Sections
	{
		get
		{
			return this._sectionInformation;
		}
	}

	public int FullCount
	{
		get
		{
			// End indices are inclusive, so a last section ending at 99 gives 100; at least one
			// section must exist.
			return this._sectionInformation[this._sectionInformation.Count - 1].SectionEndIndex + 1;
		}
	}

	public bool HasSections
	{
		get
		{
			return this.Sections.Count > 0;
		}
	}



	/// <summary>
	/// On a hit, the cache cursor advances one slot (wrapping after the fifth) and the section and
	/// its list position are stored there, so the hit becomes the current cache entry.
	/// </summary>
	private bool CheckIndex(int searchIndex, int testIndex, SectionSearchData data)
	{
		if (searchIndex >= 0 && searchIndex < this._sectionInformation.Count)
		{
			var section = this._sectionInformation[searchIndex];
			if (testIndex >= section.SectionStartIndex && testIndex <= section.SectionEndIndex)
			{
				data.LastFoundSectionBufferIndex++;
				if (data.LastFoundSectionBufferIndex >= data.LastFoundSection.Length)
				{
					data.LastFoundSectionBufferIndex = 0;
				}

				data.LastFoundSectionIndex[data.LastFoundSectionBufferIndex] = searchIndex;
				data.LastFoundSection[data.LastFoundSectionBufferIndex] = section;
				return true;
			}
		}
		return false;
	}

	private bool CheckRealIndex(int searchIndex, int testIndex, SectionSearchData data)
	{
		if (searchIndex >= 0 && searchIndex < this._sectionInformation.Count)
		{
			var section = this._sectionInformation[searchIndex];
			// A section whose content is hidden matches any index at or after its real start, not
			// just its own range.
			if ((testIndex >= section.RealSectionStartIndex && testIndex <= section.RealSectionEndIndex) ||
				(section.IsSectionContentVisible == false && testIndex >= section.RealSectionStartIndex))
			{
				data.LastFoundSectionBufferIndex++;
				if (data.LastFoundSectionBufferIndex >= data.LastFoundSection.Length)
				{
					data.LastFoundSectionBufferIndex = 0;
				}

				data.LastFoundSectionIndex[data.LastFoundSectionBufferIndex] = searchIndex;
				data.LastFoundSection[data.LastFoundSectionBufferIndex] = section;
				return true;
			}
		}
		return false;
	}
	public SectionData GetSection(int index)
	{
		return this.GetSection(index, this._sectionComparer, this._getSectionSearchData);
	}

	private SectionData GetSection(int index, IComparer<SectionData> comparer, SectionSearchData data)
	{
		// The cache is created lazily, and recreated after Clear sets it to null.
		if (data.LastFoundSection == null)
		{
			data.LastFoundSection = new SectionData[5];
			data.LastFoundSectionIndex = new int[5];
			for (int i = 0; i < data.LastFoundSection.Length; i++)
			{
				data.LastFoundSection[i] = null;
				data.LastFoundSectionIndex[i] = -1;
			}
		}

		// Cache path: the current slot, then any slot, then the sections on either side of the
		// last hit, which suits stepping through neighbouring indices.
		if (data.LastFoundSection[data.LastFoundSectionBufferIndex] != null)
		{
			if (index >= data.LastFoundSection[data.LastFoundSectionBufferIndex].SectionStartIndex &&
				index <= data.LastFoundSection[data.LastFoundSectionBufferIndex].SectionEndIndex)
			{
				return data.LastFoundSection[data.LastFoundSectionBufferIndex];
			}

			for (int i = 0; i < data.LastFoundSection.Length; i++)
			{
				if (data.LastFoundSection[i] != null &&
					index >= data.LastFoundSection[i].SectionStartIndex &&
					index <= data.LastFoundSection[i].SectionEndIndex)
				{
					// A hit in another slot moves the cursor there without reordering the slots.
					data.LastFoundSectionBufferIndex = i;
					return data.LastFoundSection[data.LastFoundSectionBufferIndex];
				}
			}

			int tryIndex = data.LastFoundSectionIndex[data.LastFoundSectionBufferIndex] + 1;
			if (this.CheckIndex(tryIndex, index, data))
			{
				return data.LastFoundSection[data.LastFoundSectionBufferIndex];
			}

			tryIndex = data.LastFoundSectionIndex[data.LastFoundSectionBufferIndex] - 1;
			if (this.CheckIndex(tryIndex, index, data))
			{
				return data.LastFoundSection[data.LastFoundSectionBufferIndex];
			}
		}

		this._searchTarget.SectionStartIndex = index;
		// With no exact start match, ~result is the first section starting after index, so one
		// less is the last section starting before it. E.g. starts 0, 10, 25 and index 17: ~2
		// becomes 2, then 1, the section starting at 10.
		int searchIndex = this._sectionInformation.BinarySearch(this._searchTarget, comparer);

		if (searchIndex < 0)
		{
			searchIndex = ~searchIndex;
			searchIndex--;
		}

		// The found section and both neighbours are tried. An index before the first section gives
		// -1, which CheckIndex rejects, and then section 0 is tried. Null means no section covers
		// the index.
		if (this.CheckIndex(searchIndex, index, data))
		{
			return data.LastFoundSection[data.LastFoundSectionBufferIndex];
		}

		if (this.CheckIndex(searchIndex + 1, index, data))
		{
			return data.LastFoundSection[data.LastFoundSectionBufferIndex];
		}

		if (this.CheckIndex(searchIndex - 1, index, data))
		{
			return data.LastFoundSection[data.LastFoundSectionBufferIndex];
		}

		return null;
	}

	private SectionData GetSectionFromRealIndex(int index, IComparer<SectionData> comparer, SectionSearchData data)
	{
		if (data.LastFoundSection == null)
		{
			data.LastFoundSection = new SectionData[5];
			data.LastFoundSectionIndex = new int[5];
			for (int i = 0; i < data.LastFoundSection.Length; i++)
			{
				data.LastFoundSection[i] = null;
				data.LastFoundSectionIndex[i] = -1;
			}
		}

		if (data.LastFoundSection[data.LastFoundSectionBufferIndex] != null)
		{
			var lastFoundSection = data.LastFoundSection[data.LastFoundSectionBufferIndex];
			if (index >= lastFoundSection.RealSectionStartIndex && index <= lastFoundSection.RealSectionEndIndex)
			{
				return lastFoundSection;
			}

			for (int i = 0; i < data.LastFoundSection.Length; i++)
			{
				if (data.LastFoundSection[i] != null &&
					index >= data.LastFoundSection[i].RealSectionStartIndex &&
					index <= data.LastFoundSection[i].RealSectionEndIndex)
				{
					data.LastFoundSectionBufferIndex = i;
					return data.LastFoundSection[data.LastFoundSectionBufferIndex];
				}
			}

			int tryIndex = data.LastFoundSectionIndex[data.LastFoundSectionBufferIndex] + 1;
			if (this.CheckRealIndex(tryIndex, index, data))
			{
				return data.LastFoundSection[data.LastFoundSectionBufferIndex];
			}

			tryIndex = data.LastFoundSectionIndex[data.LastFoundSectionBufferIndex] - 1;
			if (this.CheckRealIndex(tryIndex, index, data))
			{
				return data.LastFoundSection[data.LastFoundSectionBufferIndex];
			}
		}

		// Uses the same start-index search target, with the undisplaced comparer supplied by the
		// public overload.
		this._searchTarget.SectionStartIndex = index;
		int searchIndex = this._sectionInformation.BinarySearch(this._searchTarget, comparer);

		if (searchIndex < 0)
		{
			searchIndex = ~searchIndex;
			searchIndex--;
		}

		if (this.CheckRealIndex(searchIndex, index, data))
		{
			return data.LastFoundSection[data.LastFoundSectionBufferIndex];
		}

		if (this.CheckRealIndex(searchIndex + 1, index, data))
		{
			return data.LastFoundSection[data.LastFoundSectionBufferIndex];
		}

		if (this.CheckRealIndex(searchIndex - 1, index, data))
		{
			return data.LastFoundSection[data.LastFoundSectionBufferIndex];
		}

		return null;
	}



	#region XDataMap


	/// <summary>
	/// Nulling LastFoundSection makes the next lookup rebuild both caches, so no stale section is
	/// returned.
	/// </summary>
	public void Clear()
	{
		this._sectionInformation.Clear();
		this._getSectionSearchData.LastFoundSection = null;
		this._getSectionFromReadIndexSearchData.LastFoundSection = null;
	}

	/// <summary>
	/// Shifts every section after the given one by offset, including summary locations other than
	/// -1 (which means none); SectionIndex and parent links are left unchanged.
	/// </summary>
	public void OffsetSucceedingSections(SectionData section, int offset, int firstRowDisplacementOffset)
	{
		for (int i = section.SectionIndex + 1; i < this._sectionInformation.Count; i++)
		{
			var nextSection = this._sectionInformation[i];

			nextSection.FirstRowDisplacement += firstRowDisplacementOffset;
			nextSection.SectionStartIndex += offset;
			nextSection.SectionEndIndex += offset;

			for (int j = 0; j < nextSection.SummaryLocations.Length; j++)
			{
				if (nextSection.SummaryLocations[j] != -1)
				{
					nextSection.SummaryLocations[j] += offset;
				}
			}
		}
	}

	/// <summary>
	/// Starts at section.SectionIndex, which after RemoveSection is the slot of the following
	/// section. It renumbers SectionIndex to the list position and decrements parent links above
	/// the removed index, so call it after RemoveSection.
	/// </summary>
	public void OffsetSucceedingFromRemovedSection(SectionData section, int offset, int firstRowDisplacementOffset)
	{
		for (int i = section.SectionIndex; i < this._sectionInformation.Count; i++)
		{
			var nextSection = this._sectionInformation[i];

			nextSection.FirstRowDisplacement += firstRowDisplacementOffset;
			nextSection.SectionStartIndex += offset;
			nextSection.SectionEndIndex += offset;
			nextSection.SectionIndex = i;

			if (nextSection.ParentSection > section.SectionIndex)
			{
				nextSection.ParentSection--;
			}

			for (int j = 0; j < nextSection.SummaryLocations.Length; j++)
			{
				if (nextSection.SummaryLocations[j] != -1)
				{
					nextSection.SummaryLocations[j] += offset;
				}
			}
		}
	}

	/// <summary>
	/// Sets the inclusive end of the most recently started section; does nothing when there are no
	/// sections.
	/// </summary>
	public void EndSection(int i)
	{
		if (this._sectionInformation.Count == 0)
		{
			return;
		}

		SectionData existingSection = this._sectionInformation[this._sectionInformation.Count - 1];
		existingSection.SectionEndIndex = i;
	}

	#endregion



	/// <summary>
	/// Appends a section starting at i, with SectionIndex equal to its position and the previous
	/// section's FirstRowDisplacement; its end is set later by EndSection.
	/// </summary>
	internal SectionData StartSection(int i, IDataSource dataSource, object currRepresentative, string[] groupNames, DataSourceSectionHeaderDisplayMode groupingMode, bool defaultExpansionState)
	{
		SectionData section = this.GenerateSection(dataSource, currRepresentative, groupNames, groupingMode, defaultExpansionState);
		section.SectionStartIndex = i;
		section.SectionIndex = this._sectionInformation.Count;

		if (this._sectionInformation.Count > 0)
		{
			section.FirstRowDisplacement = this._sectionInformation[this._sectionInformation.Count - 1].FirstRowDisplacement;
		}
		this._sectionInformation.Add(section);
		return section;
	}

	/// <summary>
	/// Key values are read from the representative item for each group name. Split mode gives one
	/// header offset, summary location and summary result array per level; other modes give one of
	/// each. A summary location of -1 means none, and each result array is sized to the data
	/// source's summary descriptions.
	/// </summary>
	public SectionData GenerateSection(IDataSource dataSource, object currRepresentative, string[] groupNames, DataSourceSectionHeaderDisplayMode groupingMode, bool defaultExpansionState)
	{
		SectionData section = new SectionData();
		section.SectionKeyNames = groupNames;
		section.RowCount = new int[groupNames.Length];

		object[] values = new object[groupNames.Length];
		for (int i = 0; i < values.Length; i++)
		{
			section.RowCount[i] = 0;
			values[i] = dataSource.GetItemProperty(currRepresentative, groupNames[i]);
		}
		section.SectionKeyValues = values;

		section.InitializeExpandedStates(groupingMode, defaultExpansionState);

		int amount = groupingMode == DataSourceSectionHeaderDisplayMode.Split ? groupNames.Length : 1;

		section.HeaderOffsets = new int[amount];


		section.SummaryLocations = new int[amount];

		section.SummaryResults2 = new ISummaryResult[amount][];


		for (int i = 0; i < amount; i++)
		{
			section.SummaryLocations[i] = -1;

			section.SummaryResults2[i] = new ISummaryResult[dataSource.SummaryDescriptions.All.Count];
		}

		section.SummaryGroups = new SummaryGroup[groupNames.Length];

		return section;
	}

	/// <summary>
	/// Call after InsertSection: renumbers every later section to its position and shifts its
	/// indices and summary locations by offset.
	/// </summary>
	public void OffsetSucceedingSectionsFromNewSection(SectionData sectionData, int offset, int firstRowDisplacementOffset)
	{
		int startIndex = sectionData.SectionIndex + 1;
		for (int i = startIndex; i < this._sectionInformation.Count; i++)
		{
			this._sectionInformation[i].SectionIndex = i;
			this._sectionInformation[i].FirstRowDisplacement += firstRowDisplacementOffset;
			this._sectionInformation[i].SectionStartIndex += offset;
			this._sectionInformation[i].SectionEndIndex += offset;

			for (int j = 0; j < this._sectionInformation[i].SummaryLocations.Length; j++)
			{
				if (this._sectionInformation[i].SummaryLocations[j] != -1)
				{
					this._sectionInformation[i].SummaryLocations[j] += offset;
				}
			}
		}
	}

	/// <summary>
	/// Only inserts; keeping start order and renumbering are left to
	/// OffsetSucceedingSectionsFromNewSection.
	/// </summary>
	public void InsertSection(int insertIndex, SectionData sectionData)
	{
		this._sectionInformation.Insert(insertIndex, sectionData);
	}

	/// <summary>
	/// Cached entries with this SectionIndex are cleared before removal; later sections keep their
	/// old SectionIndex until OffsetSucceedingFromRemovedSection runs.
	/// </summary>
	public void RemoveSection(int sectionIndex)
	{
		if (this._getSectionSearchData != null)
		{
			var data = this._getSectionSearchData;
			ClearLastFoundSection(sectionIndex, data);
		}

		if (this._getSectionFromReadIndexSearchData != null)
		{
			var data = this._getSectionFromReadIndexSearchData;
			ClearLastFoundSection(sectionIndex, data);
		}

		this._sectionInformation[sectionIndex].IsRemoved = true;
		this._sectionInformation.RemoveAt(sectionIndex);
	}

	private static void ClearLastFoundSection(int sectionIndex, SectionSearchData searchData)
	{
		if (searchData.LastFoundSection != null)
		{
			for (int i = 0; i < searchData.LastFoundSection.Length; i++)
			{
				if (searchData.LastFoundSection[i] != null &&
					searchData.LastFoundSection[i].SectionIndex == sectionIndex)
				{
					searchData.LastFoundSection[i] = null;
				}
			}
		}
	}

	/// <summary>
	/// GetLastSection and GetFirstSection both throw when there are no sections; check HasSections
	/// first.
	/// </summary>
	public SectionData GetLastSection()
	{
		return this._sectionInformation[this._sectionInformation.Count - 1];
	}

	public SectionData GetFirstSection()
	{
		return this._sectionInformation[0];
	}

	public void IncrementFirstRowDisplacement()
	{
		this._sectionInformation[this._sectionInformation.Count - 1].FirstRowDisplacement += 1;
	}

	/// <summary>
	/// Cache for GetSectionFromRealIndex, kept separate from GetSection's so the two lookups do not
	/// overwrite each other's entries.
	/// </summary>
	SectionSearchData _getSectionFromReadIndexSearchData = new SectionSearchData();

		#region SectionMap

	public SectionData GetSectionFromRealIndex(int index)
	{
		return this.GetSectionFromRealIndex(index, this._sectionUndisplacedComparer, this._getSectionFromReadIndexSearchData);
	}

		#endregion

	/// <summary>
	/// Linear scan for another section whose ParentSection is this section's index.
	/// </summary>
	public bool HasChildren(SectionData section)
	{
		for (int i = 0; i < this.Sections.Count; i++)
		{
			if (i != section.SectionIndex &&
				this.Sections[i].ParentSection == section.SectionIndex)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Without key names, only RowCount[0] changes. A top-level section adds amount at every level.
	/// A nested one adds at its own level and deeper, then each ancestor adds at its own level.
	/// E.g. a level-2 section whose parent is level 1 and grandparent level 0 adds to its own
	/// RowCount[2], the parent's RowCount[1] and the grandparent's RowCount[0].
	/// </summary>
	public void IncrementRowCount(SectionData section, int amount)
	{
		if (section.SectionKeyNames == null)
		{
			section.RowCount[0] += amount;
			return;
		}

		if (section.ParentSection == -1)
		{
			for (int i = 0; i < section.SectionKeyNames.Length; i++)
			{
				section.RowCount[i] += amount;
			}

			return;
		}

		int level = section.GetLevel();
		for (int i = section.GetLevel(); i < section.SectionKeyNames.Length; i++)
		{
			section.RowCount[i] += amount;
		}

		int parentIndex = section.ParentSection;

		while (parentIndex >= 0)
		{
			var parentSection = this.Sections[parentIndex];
			int parentSectionLevel = parentSection.GetLevel();

			parentSection.RowCount[parentSectionLevel] += amount;

			parentIndex = parentSection.ParentSection;
		}

	}

	/// <summary>
	/// For each earlier section that still has a header key at a level with an equal key value, the
	/// new section takes it as parent and clears its own header key at that level. Later matches
	/// override earlier ones, so the parent ends up as the last match.
	/// </summary>
	public void UpdateHierarchyForInsertedSection(SectionData section, bool insertBefore)
	{
		for (int i = 0; i < section.SectionIndex; i++)
		{
			var preceedingSection = this._sectionInformation[i];
			for (int j = 0; j < section.SectionKeyNames.Length; j++)
			{
				if (preceedingSection.HeaderExpansionKeys[j] != null)
				{
					if (preceedingSection.SectionKeyValues[j] == section.SectionKeyValues[j] ||
						preceedingSection.SectionKeyValues[j].Equals(section.SectionKeyValues[j]))
					{
						section.ParentSection = i;
						section.HeaderExpansionKeys[j] = null;
					}
				}
			}
		}
	}

	/// <summary>
	/// Level 0 is always visible. Otherwise every parent HeaderStates entry below this section's
	/// level must be true, and the parent must itself be visible, checked recursively.
	/// </summary>
	public bool IsVisible(SectionData section)
	{
		int myLevel = section.GetLevel();
		if (myLevel == 0)
		{
			return true;
		}

		var parentSection = this._sectionInformation[section.ParentSection];

		for (int i = myLevel - 1; i >= 0; i--)
		{
			if (parentSection.HeaderStates[i] == false)
			{
				return false;
			}
		}

		return this.IsVisible(parentSection);
	}

}

/// <summary>
/// Lookup cache holding five recent sections, their list positions, and the slot of the latest hit.
/// </summary>
internal class SectionSearchData
{
	public SectionData[] LastFoundSection { get; internal set; }

	public int LastFoundSectionBufferIndex { get; internal set; }

	public int[] LastFoundSectionIndex { get; internal set; }
}
}
