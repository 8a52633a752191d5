namespace Infragistics.UltraChart.Design
{
    /// <summary>
    /// Interface for common properties
    /// </summary>
    public interface IPropPack
    {
        /// <summary>
        /// See <see cref="Infragistics.UltraChart.Core.Shared.ChartItemBase.DataSource"/>
        /// </summary>
        object DataSource { get; set; }

        /// <summary>
        /// See <see cref="Infragistics.UltraChart.Core.Shared.ChartItemBase.DataMember"/>
        /// </summary>
        string DataMember { get; set; }
    }
}
