using System.Collections.ObjectModel;

namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// A collection of <see cref="RadialGaugeRange" /> objects.
    /// </summary>
    /// <remarks><para class="body">
    /// This collection inherits from the <see cref="System.Collections.ObjectModel.ObservableCollection&lt;T&gt;"/> class and
    /// keeps the ranges of the owning gauge in step with its own items.</para>
    /// </remarks>
    public class RadialGaugeRangeCollection : ObservableCollection<RadialGaugeRange>
    {
        /// <summary>
        /// Represents the <see cref="Infragistics.Controls.Gauges.XamRadialGauge"/> instance that the <see cref="RadialGaugeRangeCollection"/> collection belongs to.
        /// </summary>
        internal Infragistics.Controls.Gauges.XamRadialGauge Target { get; set; }

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="RadialGaugeRangeCollection"/> object.
        /// </summary>
        internal RadialGaugeRangeCollection(Infragistics.Controls.Gauges.XamRadialGauge viewer)
        {
            // Target must be set here because every override below forwards its change to
            // Target.Ranges, so a null viewer makes any later add, remove or clear fail.
            Target = viewer;
        } 
        #endregion

        protected override void ClearItems()
        {
            // The gauge's list is cleared first so both lists are empty together when the base
            // class raises its reset notification.
            Target.Ranges.Clear();
            base.ClearItems();
        }

        protected override void InsertItem(int index, RadialGaugeRange item)
        {
            base.InsertItem(index, item);
            // A null item is mirrored as a null slot, so both lists keep the same count and each
            // index points to the same range in both.
            if (item == null) Target.Ranges.Insert(index, null);
            else Target.Ranges.Insert(index, item.Implementation);
        }

        protected override void RemoveItem(int index)
        {
            // The index is the same in both lists, which only holds while every change goes
            // through these overrides.
            base.RemoveItem(index);
            Target.Ranges.RemoveAt(index);
        }

        protected override void SetItem(int index, RadialGaugeRange item)
        {
            // Replacing at the same index keeps the two lists aligned; a null item becomes a null
            // slot rather than a removal.
            base.SetItem(index, item);
            if (item == null) Target.Ranges[index] = null;
            else Target.Ranges[index] = item.Implementation;
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            base.MoveItem(oldIndex, newIndex);
            // Target.Ranges has not moved yet, so oldIndex still finds the moved range there;
            // removing and then inserting at newIndex repeats the base move step for step.
            var xamRadialGaugeRange = Target.Ranges[oldIndex];
            Target.Ranges.RemoveAt(oldIndex);
            Target.Ranges.Insert(newIndex,xamRadialGaugeRange);
        }
    }
}
