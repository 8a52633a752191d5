/*
 * Keeps a Target gauge range collection in step with this observable list, so the two lists hold
 * matching entries at matching indexes. Each change made to this list is repeated on Target, using
 * each range's Implementation or null.
 */
using System.Collections.ObjectModel;

namespace Infragistics.Win.DataVisualization
{
	public class LinearGraphRangeCollection : ObservableCollection<LinearGraphRange>
	{
		internal Infragistics.Controls.Gauges.LinearGraphRangeCollection Target { get; set; }
		internal LinearGraphRangeCollection(Infragistics.Controls.Gauges.LinearGraphRangeCollection target)
		{
			this.Target = target;
		}

		protected override void ClearItems()
		{
			this.Target.Clear();
			base.ClearItems();
		}

		protected override void InsertItem(int index, LinearGraphRange item)
		{
			base.InsertItem(index, item);
			if (item == null)
			{
				// A null item is still mirrored as null, so later indexes stay aligned.
				this.Target.Insert(index, (Controls.Gauges.XamLinearGraphRange)null);
				return;
			}

			this.Target.Insert(index, item.Implementation);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			this.Target.RemoveAt(index);
		}

		protected override void SetItem(int index, LinearGraphRange item)
		{
			base.SetItem(index, item);
			if (item == null)
			{
				this.Target[index] = (Controls.Gauges.XamLinearGraphRange)null;
				return;
			}

			this.Target[index] = item.Implementation;
		}

		protected override void MoveItem(int oldIndex, int newIndex)
		{
			base.MoveItem(oldIndex, newIndex);

			// The base move has already run, but Target still has its old order, so the item is
			// read at oldIndex; for example, moving 0 to 2 turns [a,b,c] into [b,c] and then
			// [b,c,a].
			Controls.Gauges.XamLinearGraphRange temp = this.Target[oldIndex];
			this.Target.RemoveAt(oldIndex);
			this.Target.Insert(newIndex, temp);
		}
	}
}
