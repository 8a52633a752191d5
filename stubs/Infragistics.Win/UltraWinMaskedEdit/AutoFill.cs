// Stand-in for the suite's masked edit enumerations (Infragistics.Win.UltraWinMaskedEdit) that the
// date/time editor takes.
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum AutoFillDate
	{
		None = 0,
		Year,
		MonthAndYear,
	}

	public enum AutoFillTime
	{
		None = 0,
		Hour,
		HourAndMinute,
	}
}
