/*
 * Builds an InOperand once from a list of items and remembers the last value and case setting it
 * was built for, so In-operator filter matching can reuse it. Callers check IsValid before reusing
 * the cache, then match values through IsMatch.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	internal class InOperatorCache
	{
		private FilterCondition filterCondition;
		private object lastValue;
		private System.Collections.IEnumerable items;
		private bool isCaseInsensitive;
		private InOperand cachedInOperand;

		public InOperatorCache(FilterCondition filterCondition, object lastValue, IEnumerable items, bool isCaseInsensitive)
		{
			this.filterCondition = filterCondition;
			this.lastValue = lastValue;
			this.items = items;
			this.isCaseInsensitive = isCaseInsensitive;
			this.cachedInOperand = new InOperand(items);
		}

		internal bool IsValid(object lastValue, bool isCaseInsensitive, Type dataType)
		{
			// The object operands make this reference equality, so an equal but distinct lastValue
			// invalidates the cache, as does a changed column data type.
			return this.lastValue == lastValue && this.isCaseInsensitive == isCaseInsensitive && this.DataType == dataType;
		}

		private Type DataType
		{
			get { return this.filterCondition.Column.DataType; }
		}

		internal bool IsMatch(object value, FilterCondition filterCondition)
		{
			return this.cachedInOperand.IsMatch(value, filterCondition);
		}

		internal InOperand CachedInOperand
		{
			get { return this.cachedInOperand; }
		}
	}
}
