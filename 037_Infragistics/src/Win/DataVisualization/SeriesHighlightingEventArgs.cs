/*
 * Declares three event handler delegates for selected-item changes, each hidden from editor member
 * lists by EditorBrowsable Never.
 */
namespace Infragistics.Win.DataVisualization
{
    #region Delegates
    // ITEM LEVEL
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public delegate void SelectedItemsChangedEventHandler( object sender, SelectedItemsChangedEventArgs e );

	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public delegate void SelectedItemsChangingEventHandler( object sender, SelectedItemsChangingEventArgs e );

	/// <summary>
	/// Singular counterpart of the handler above, typed to SelectedItemChangingEventArgs rather
	/// than the plural items arguments.
	/// </summary>
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public delegate void SelectedItemChangingEventHandler( object sender, SelectedItemChangingEventArgs e );
    #endregion

}
