using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.CalcEngine;
using Infragistics.Documents.Excel.Charts;
using Axis = Infragistics.Documents.Excel.Charts.Axis;
using Series = Infragistics.Documents.Excel.Charts.Series;
using Infragistics.Win.DataVisualization;
using Infragistics.Win.Description;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
#if TOOLS_XLWFC || TOOLS_XLWPF
using elements = Infragistics.DataVisualization;
#else // TOOLS_XLWFC || TOOLS_XLWPF
#endif // TOOLS_XLWFC || TOOLS_XLWPF

namespace Infragistics.Controls.Grids
{
	internal static class SpreadsheetChartAdapterHelpers
	{
		/// <summary>
		/// A function to encode an array into a string (e.g. for debugging), performing
		/// basic similar for basic data types and providing a <null> token if the data
		/// was null.
		/// </summary>
		/// <param name="array"></param>
		/// <returns></returns>
		internal static string ArrayToString(object[] array)
		{
			StringBuilder sb = new StringBuilder();
			foreach (object o in array)
			{
				var str = (o != null) ? o.ToString() : "<null>";
				sb.Append(str + ", ");
			}
			return sb.ToString();
		}

		internal static double ConvertPointsToPixels(double points, Workbook workbook, bool isVertical = false)
		{
			return ConvertTwipsToPixels(Workbook.ConvertPointsToTwips(points), workbook, isVertical);
		}

		internal static double ConvertTwipsToPixels(double twips, Workbook workbook, bool isVertical)
		{
			return Workbook.ConvertTwipsToPixels(workbook, twips, isVertical, true);
		}

		internal static TrendLineType DVTrendLineTypeFromExcelTrendLineType(TrendlineType excelTrendLineType, TrendlinePolynomialOrder excelTrendlinePolynomialOrder)
		{
			switch (excelTrendLineType)
			{
				case TrendlineType.Exponential:
					return TrendLineType.ExponentialFit;
				case TrendlineType.Linear:
					return TrendLineType.LinearFit;
				case TrendlineType.Logarithmic:
					return TrendLineType.LogarithmicFit;
				case TrendlineType.MovingAverage:
					return TrendLineType.SimpleAverage;
				case TrendlineType.Polynomial:
					switch (excelTrendlinePolynomialOrder)
					{
						case TrendlinePolynomialOrder.Quintic:
						case TrendlinePolynomialOrder.Sextic:
							return TrendLineType.QuinticFit;
						case TrendlinePolynomialOrder.Quartic:
							return TrendLineType.QuarticFit;
						case TrendlinePolynomialOrder.Cubic:
							return TrendLineType.CubicFit;
						case TrendlinePolynomialOrder.Quadratic:
							return TrendLineType.QuadraticFit;
						default:
							return TrendLineType.QuadraticFit;
					}
				case TrendlineType.Power:
					return TrendLineType.PowerLawFit;
			}

			return TrendLineType.LinearFit;
		}

		internal static string GetCssColorStringFromARGB(byte a, byte r, byte g, byte b)
		{
			var alpha = a / 255.0f;
			return String.Format("rgba({0},{1},{2},{3})", r, g, b, alpha.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		internal static string GetCssColorStringFromChartFill(ChartFillBase chartFill, Workbook workbook)
		{
			if (chartFill != null)
			{
				if (chartFill is ChartSolidFill)
				{
					return SpreadsheetChartAdapterHelpers.GetCssColorStringFromSolidFill(chartFill as ChartSolidFill, workbook);
				}
				else if (chartFill is ChartGradientFill)
				{
					return SpreadsheetChartAdapterHelpers.GetCssColorStringFromGradientFill(chartFill as ChartGradientFill, workbook);
				}
			}
			return string.Empty;
		}

		internal static string GetCssColorStringFromGradientFill(ChartGradientFill gradientFill, Workbook workbook)
		{
			var style = "linear-gradient(";

			int angle = (int)gradientFill.Angle;
			// For reasons I don't understand, excel will claim 90 degree linear gradient is actually -90, and it seems
			// to work out in the rendering. So because we are using CSS gradient CSS will indicate 90 degrees where 
			// excel indicates -90, so add 90 to get the angle for CSS to match up
			angle += 90;
			if (angle >= 360)
			{
				angle -= 360;
			}

			style += angle.ToString() + "deg, ";

			switch (gradientFill.GradientType)
			{
				case GradientType.Linear:
				case GradientType.Radial:
				case GradientType.Path:
				case GradientType.Rectangular:
					{
						foreach (GradientStop gs in gradientFill.GetStops())
						{
							style += SpreadsheetChartAdapterHelpers.GetCssColorStringFromWorkbookColorInfo(gs.Color, workbook);
							style += " " + ((int)(gs.Position * 100)).ToString() + "%, ";
						}
					}
					break;
				default:
					break;
			}

			style = style.TrimEnd(',', ' ');
			style += ")";

			return style;
		}

		internal static string GetCssColorStringFromSolidFill(ChartSolidFill solidFill, Workbook workbook)
		{
			return SpreadsheetChartAdapterHelpers.GetCssColorStringFromWorkbookColorInfo(solidFill.Color, workbook);
		}

		internal static string GetCssColorStringFromWorkbookColorInfo(WorkbookColorInfo color, Workbook workbook)
		{
			if (color == null || workbook == null)
				return string.Empty;

			var resolvedColor = color.GetResolvedColor(workbook);

			var cssColor = SpreadsheetChartAdapterHelpers.GetCssColorStringFromARGB(resolvedColor.A, resolvedColor.R, resolvedColor.G, resolvedColor.B);

			return cssColor;
		}

		private static AxisLabelsLocation GetDVAxisLabelsLocation(AxisPosition excelAxisPosition)
		{
			switch (excelAxisPosition)
			{
				case AxisPosition.Automatic:
					// need to determine how to decide on the outside or the inside
					return AxisLabelsLocation.OutsideBottom;
				case AxisPosition.Bottom:
					return AxisLabelsLocation.OutsideBottom;
				case AxisPosition.Left:
					return AxisLabelsLocation.OutsideLeft;
				case AxisPosition.Right:
					return AxisLabelsLocation.OutsideRight;
				case AxisPosition.Top:
					return AxisLabelsLocation.OutsideTop;
				default:
					return AxisLabelsLocation.OutsideBottom;
			}
		}

		private static AxisLabelsLocation GetDVAxisTickLabelsLocation(Axis excelAxis)
		{
			var isCategoryAxis = true;

			var position = excelAxis.Position;
			switch (position)
			{
				case AxisPosition.Automatic:
					if (excelAxis.Type == AxisType.Category)
					{
						isCategoryAxis = false;
					}
					break;
				case AxisPosition.Bottom:
				case AxisPosition.Top:
					isCategoryAxis = false;
					break;
			}

			switch (excelAxis.TickLabelPosition)
			{
				case TickLabelPosition.Low:
					{
						if (isCategoryAxis)
						{
							return AxisLabelsLocation.OutsideLeft;
						}
						else
						{
							return AxisLabelsLocation.OutsideBottom;
						}
					}
				case TickLabelPosition.High:
					{
						if (isCategoryAxis)
						{
							return AxisLabelsLocation.OutsideRight;
						}
						else
						{
							return AxisLabelsLocation.OutsideTop;
						}
					}
				case TickLabelPosition.NextToAxis:
					{
						if (isCategoryAxis)
						{
							return AxisLabelsLocation.InsideLeft;
						}
						else
						{
							return AxisLabelsLocation.InsideTop;
						}
					}
				default:
					break;
			}

			position = excelAxis.Position;
			switch (position)
			{
				case AxisPosition.Automatic:
				case AxisPosition.Left:
					return AxisLabelsLocation.OutsideLeft;
				case AxisPosition.Bottom:
					return AxisLabelsLocation.OutsideBottom;
				case AxisPosition.Right:
					return AxisLabelsLocation.OutsideRight;
				case AxisPosition.Top:
					return AxisLabelsLocation.OutsideTop;
				default:
					return AxisLabelsLocation.OutsideBottom;
			}
		}

		internal static AxisInfo GetDVCategoryAxisInfo(Axis excelAxis, SpreadsheetChartAdapterState adapterState)
		{
			bool isXAxis = SpreadsheetChartAdapterHelpers.IsExcelAxisXAxis(excelAxis, adapterState);

			CategoryAxisBaseDescription dvCategoryAxisDescription = null;
			if (isXAxis)
			{
				dvCategoryAxisDescription = new CategoryXAxisDescription();
			}
			else
			{
				dvCategoryAxisDescription = new CategoryYAxisDescription();
			}

			if (isXAxis)
			{
				dvCategoryAxisDescription.Name = ((excelAxis.AxisGroup == AxisGroup.Primary) ? "XAxisPrimary": "XAxisSecondary");
			}
			else
			{
				dvCategoryAxisDescription.Name = ((excelAxis.AxisGroup == AxisGroup.Primary) ? "YAxisPrimary" : "YAxisSecondary");
			}
			
			SpreadsheetChartAdapterHelpers.SetCommonAxisProperties(dvCategoryAxisDescription, excelAxis, adapterState);
			dvCategoryAxisDescription.Label = "Row";
			dvCategoryAxisDescription.DataSourceRef = string.Format("groupedseriesdata{0}", "0");

			if (isXAxis)
			{
				((CategoryXAxisDescription)dvCategoryAxisDescription).Interval = excelAxis.TickLabelSpacing;
			}
			else
			{
				((CategoryYAxisDescription)dvCategoryAxisDescription).Interval = excelAxis.TickLabelSpacing;
			}

			dvCategoryAxisDescription.UseClusteringMode = true;

			if (excelAxis.Visible == true)
			{
				var format = excelAxis.ResolveLabelFormat();

				var formatLabelRef = "formatlabelcategoryaxis_" + dvCategoryAxisDescription.Name;
				adapterState.ChartElementPlatformHelper.HookAxisFormatLabelEvent(adapterState.Renderer, adapterState.ChartContainerElement, formatLabelRef, (o, i) =>
					{
						string stringValue = string.Empty;
						if (i is SpreadsheetChartAdapter.SeriesDataItem)
						{
							stringValue = ((SpreadsheetChartAdapter.SeriesDataItem)i).Row;
						}
						else if (i is SpreadsheetChartAdapter.StackedSeriesDataItem)
						{
							stringValue = ((SpreadsheetChartAdapter.StackedSeriesDataItem)i).CategoryName;
						}

						var doubleValue = 0.0;

                        // if the category type is marked as a category scale we be formatting this as a string
						// since these are just the headers
                        if (excelAxis.CategoryType == CategoryType.CategoryScale)
						{
							return stringValue;
						}
                        // if it is marked as a time scale, we want to format this as a date time
						// we check if this was a double because the  object may not necessarily be a double
                        else if (excelAxis.CategoryType == CategoryType.TimeScale)
						{
							var result = Double.TryParse(stringValue, out doubleValue);
							if (result) // dates in excel are stored as doubles
							{
								var dateTime = DateTime.FromOADate(doubleValue);
								return Infragistics.Controls.Grids.Core.SpreadsheetUtilities.ToShortDateString(dateTime, adapterState.ChartData.Worksheet);
							}
						}
						// if the categories are something else other than these first two, 
						// apply the y axis major tick label number formatting
						else if (format != null)
						{
							var resultDouble = Double.TryParse(stringValue, out doubleValue);
							if (resultDouble)
							{
								string formattedValue = string.Empty;
								if (format.TryFormatValue(doubleValue, excelAxis.TickLabels.NumberFormat, ref formattedValue))
								{
									if (!string.IsNullOrEmpty(formattedValue))
										return formattedValue;
								}
							}
						}

						// return the unformatted value
						return stringValue;
					});

				dvCategoryAxisDescription.FormatLabelRef = formatLabelRef;
			}
			else
			{
				dvCategoryAxisDescription.FormatLabelRef = string.Empty;
			}

			var info = new AxisInfo()
			{
				ExcelAxis = excelAxis,
				AxisDescription = dvCategoryAxisDescription,
				IsPrimaryAxis = (excelAxis.AxisGroup == AxisGroup.Primary),
				IsSecondaryAxis = (excelAxis.AxisGroup == AxisGroup.Secondary),

				IsXAxis = isXAxis,
				IsYAxis = !isXAxis,

				IsCategoryAxis = true,
				IsValueAxis = false,
				IsCategoryAngleAxis = false,
				IsNumericAngleAxis = false,
				IsNumericRadiusAxis = false
			};

			return info;
		}

		internal static AxisInfo GetDVCategoryAngleAxisInfo(Axis excelAxis, SpreadsheetChartAdapterState staticClassHelper)
		{
			CategoryAngleAxisDescription dvCategoryAxisDescription = new CategoryAngleAxisDescription();
			dvCategoryAxisDescription.Name = "CategoryAngleAxis";
			SpreadsheetChartAdapterHelpers.SetCommonAxisProperties(dvCategoryAxisDescription, excelAxis, staticClassHelper);
			dvCategoryAxisDescription.Label = "Row";
			dvCategoryAxisDescription.DataSourceRef = string.Format("groupedseriesdata{0}", "0");
			((CategoryAngleAxisDescription)dvCategoryAxisDescription).Interval = 1;

			((CategoryAngleAxisDescription)dvCategoryAxisDescription).Gap = 0.35;

			((CategoryAngleAxisDescription)dvCategoryAxisDescription).UseClusteringMode = true;

			var info = new AxisInfo()
			{
				ExcelAxis = excelAxis,
				AxisDescription = dvCategoryAxisDescription,
				IsPrimaryAxis = (excelAxis.AxisGroup == AxisGroup.Primary),
				IsSecondaryAxis = (excelAxis.AxisGroup == AxisGroup.Secondary),

				IsXAxis = false,
				IsYAxis = false,

				IsCategoryAxis = true,
				IsValueAxis = false,
				IsCategoryAngleAxis = true,
				IsNumericAngleAxis = false,
				IsNumericRadiusAxis = false
			};

			return info;
		}

		internal static AxisInfo GetDVNumericRadiusAxisInfo(Axis excelAxis, SpreadsheetChartAdapterState staticClassHelper)
		{
			NumericRadiusAxisDescription dvCategoryAxisDescription = new NumericRadiusAxisDescription();
			dvCategoryAxisDescription.Name = "NumericRadiusAxis";
			SpreadsheetChartAdapterHelpers.SetCommonAxisProperties(dvCategoryAxisDescription, excelAxis, staticClassHelper);
			((NumericAxisBaseDescription)dvCategoryAxisDescription).Interval = 1;
			((NumericAxisBaseDescription)dvCategoryAxisDescription).IsLogarithmic = excelAxis.ScaleType == ScaleType.Logarithmic;
			if (excelAxis.MinimumScaleIsAuto == false)
			{
				((NumericAxisBaseDescription)dvCategoryAxisDescription).MinimumValue = excelAxis.MinimumScale;
			}
			if (excelAxis.MaximumScaleIsAuto == false)
			{
				((NumericAxisBaseDescription)dvCategoryAxisDescription).MaximumValue = excelAxis.MaximumScale;
			}

			var info = new AxisInfo()
			{
				ExcelAxis = excelAxis,
				AxisDescription = dvCategoryAxisDescription,
				IsPrimaryAxis = (excelAxis.AxisGroup == AxisGroup.Primary),
				IsSecondaryAxis = (excelAxis.AxisGroup == AxisGroup.Secondary),

				IsXAxis = false,
				IsYAxis = false,

				IsCategoryAxis = false,
				IsValueAxis = true,
				IsCategoryAngleAxis = false,
				IsNumericAngleAxis = false,
				IsNumericRadiusAxis = true
			};

			return info;
		}

		internal static AxisInfo GetDVValueAxisInfo(Axis excelAxis, SpreadsheetChartAdapterState adapterState)
		{
			var isXAxis = SpreadsheetChartAdapterHelpers.IsExcelAxisXAxis(excelAxis, adapterState);

			NumericAxisBaseDescription dvNumericAxisDescription = null;
			if (isXAxis)
			{
				dvNumericAxisDescription = new NumericXAxisDescription();
			}
			else
			{
				dvNumericAxisDescription = new NumericYAxisDescription();
			}

			if (isXAxis)
			{
				dvNumericAxisDescription.Name = (excelAxis.AxisGroup == AxisGroup.Primary) ? "XAxisPrimary" : "XAxisSecondary";
			}
			else
			{
				dvNumericAxisDescription.Name = (excelAxis.AxisGroup == AxisGroup.Primary) ? "YAxisPrimary" : "YAxisSecondary";
			}
			SpreadsheetChartAdapterHelpers.SetCommonAxisProperties(dvNumericAxisDescription, excelAxis, adapterState);
			dvNumericAxisDescription.IsLogarithmic = excelAxis.ScaleType == ScaleType.Logarithmic;

			if (excelAxis.MinimumScaleIsAuto == false)
			{
				dvNumericAxisDescription.MinimumValue = excelAxis.MinimumScale;
			}
			if (excelAxis.MaximumScaleIsAuto == false)
			{
				dvNumericAxisDescription.MaximumValue = excelAxis.MaximumScale;
			}

			if (excelAxis.Visible == true)
			{
				var format = excelAxis.ResolveLabelFormat();

				var formatLabelRef = "formatlabelvalueaxis_" + dvNumericAxisDescription.Name;
				adapterState.ChartElementPlatformHelper.HookAxisFormatLabelEvent(adapterState.Renderer, adapterState.ChartContainerElement, formatLabelRef, (o, i) =>
					{
						if (i != null && i is double)
						{
							double initial = (double)i;
							if (format != null)
							{
								var formatted = string.Empty;
								if (format.TryFormatValue(initial, excelAxis.TickLabels.NumberFormat, ref formatted))
								{
									return formatted;
								}
							}
						}

						// return the unformatted value
						if (i != null)
							return i.ToString();

						return string.Empty;
					});

				dvNumericAxisDescription.FormatLabelRef = formatLabelRef;
			}
			else
			{
				dvNumericAxisDescription.FormatLabelRef = string.Empty;
			}

			if (excelAxis.LogBase != 10.0)
			{
				dvNumericAxisDescription.IsLogarithmic = true;
				dvNumericAxisDescription.LogarithmBase = (int)excelAxis.LogBase;
			}
			var info = new AxisInfo()
			{
				ExcelAxis = excelAxis,
				AxisDescription = dvNumericAxisDescription,
				IsPrimaryAxis = (excelAxis.AxisGroup == AxisGroup.Primary),
				IsSecondaryAxis = (excelAxis.AxisGroup == AxisGroup.Secondary),

				IsXAxis = isXAxis,
				IsYAxis = !isXAxis,

				IsCategoryAxis = false,
				IsValueAxis = true,
				IsCategoryAngleAxis = false,
				IsNumericAngleAxis = false,
				IsNumericRadiusAxis = false
			};

			return info;
		}

		internal static Axis GetExcelAxisByAxisType(AxisGroupType axisType, AxisCollection axes, SpreadsheetChartAdapterState adapterState)
		{
			foreach (Axis axis in axes)
			{
				if (SpreadsheetChartAdapterHelpers.IsExcelAxisOfType(axis, axisType, adapterState) == true)
				{
					return axis;
				}
			}

			return null;
		}

		internal static int[] GetSeriesDataPointsExplosionValues(Series excelSeries, int seriesIndex, ref int maxExplosionValue)
		{
			maxExplosionValue = 0;
			var result = new List<int>();

			DataPointCollection dataPoints = excelSeries.DataPointCollection;
			for (int i = 0; i < dataPoints.Count; i++)
			{
				DataPoint dataPoint = dataPoints[i];
				if (dataPoint.ExplosionResolved > 0)
				{
					result.Add(i);
					maxExplosionValue = Math.Max(maxExplosionValue, dataPoint.ExplosionResolved);
				}
			}

			return result.ToArray();
		}

		internal static string[] GetSeriesDataPointsFillColorArray(Series excelSeries, int seriesIndex)
		{
			var result = new List<string>();

			int count = excelSeries.DataPointCollection.Count;

			for (int i = 0; i < count; i++)
			{
				var dp = excelSeries.DataPointCollection[i];
				result.Add(SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(dp.GetResolvedFill(i), excelSeries.Workbook));
			}

			return result.ToArray();
		}

		internal static bool GetSeriesHasDualNumericAxes(Series excelSeries)
		{
			if (excelSeries.ChartType.ToString().Contains("Scatter") == true || excelSeries.ChartType.ToString().Contains("Bubble") == true)
				return true;
			return false;
		}

		internal static bool IsExcelAxisOfType(Axis axis, AxisGroupType axisType, SpreadsheetChartAdapterState adapterState)
		{
			switch (axisType)
			{
				case AxisGroupType.PrimaryX:
					return (axis.AxisGroup == AxisGroup.Primary && SpreadsheetChartAdapterHelpers.IsExcelAxisXAxis(axis, adapterState));
				case AxisGroupType.PrimaryY:
					return (axis.AxisGroup == AxisGroup.Primary && !SpreadsheetChartAdapterHelpers.IsExcelAxisXAxis(axis, adapterState));
				case AxisGroupType.SecondaryX:
					return (axis.AxisGroup == AxisGroup.Secondary && SpreadsheetChartAdapterHelpers.IsExcelAxisXAxis(axis, adapterState));
				case AxisGroupType.SecondaryY:
					return (axis.AxisGroup == AxisGroup.Secondary && !SpreadsheetChartAdapterHelpers.IsExcelAxisXAxis(axis, adapterState));
				default:
					return false;
			}
		}

		internal static bool IsExcelAxisXAxis(Axis excelAxis, SpreadsheetChartAdapterState adapterState)
		{
			var position = adapterState.ChartData.GetResolvedAxisPosition(excelAxis, false);
			return (position == AxisPosition.Bottom || position == AxisPosition.Top);
		}

		internal static string NormalizeSeriesName(Series excelSeries, int seriesPosition, bool conformToIdentifierSyntax = true)
		{
			var seriesName = excelSeries.Name;
			var seriesType = excelSeries.Type.ToString();

			var unique = "Series_" + seriesPosition.ToString() + "_" + seriesType;

			if (seriesName == null || string.IsNullOrEmpty(seriesName.ToString().Trim()))
			{
				return unique;
			}
			else
			{
				return seriesName.ToString() + "_" + seriesType;
			}
		}

		internal static string NormalizeSeriesTitleName(Series excelSeries, int seriesPosition)
		{
			var seriesName = excelSeries.Name;
			var returnName = string.Empty;

			if (seriesName == null || string.IsNullOrEmpty(returnName = seriesName.ToString().Trim()))
			{
				return "Series " + seriesPosition.ToString();
			}
			return returnName;
		}

		internal static void SetCommonAxisProperties(Infragistics.Win.Description.AxisDescription axisDescription, Axis excelAxis, SpreadsheetChartAdapterState adapterState)
		{
			if (excelAxis.AxisGroup == AxisGroup.Primary)
			{
				axisDescription.CrossingValue = excelAxis.CrossesAt;
			}

			if (excelAxis.TickLines != null)
			{
				var widthInPixels = SpreadsheetChartAdapterHelpers.ConvertPointsToPixels(excelAxis.TickLines.WidthInPoints, excelAxis.Workbook, false);

				var strippableString = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(excelAxis.TickLines.Fill, excelAxis.Workbook);
				if (string.IsNullOrEmpty(strippableString) == false)
				{
					axisDescription.TickStroke = strippableString;
					axisDescription.Stroke = strippableString;
				}

				axisDescription.TickStrokeThickness = widthInPixels;
				axisDescription.TickLength = 10;
				axisDescription.StrokeThickness = widthInPixels;
			}

			if (excelAxis.AxisTitle != null)
			{
				// Text

				if (excelAxis.AxisTitle.Text != null)
				{
					axisDescription.Title = excelAxis.AxisTitle.Text.ToString();
				}

				axisDescription.TitleAngle = excelAxis.AxisTitle.Rotation;

				// Font

				var axisTitleTextColorString = SpreadsheetChartAdapterHelpers.GetCssColorStringFromWorkbookColorInfo(excelAxis.AxisTitle.DefaultFontColorResolved, excelAxis.Workbook);
				if (string.IsNullOrEmpty(axisTitleTextColorString) == false)
				{
					axisDescription.TitleTextColor = axisTitleTextColorString;
				}

				var axisTitlefont = excelAxis.AxisTitle.GetResolvedFont(true);
				if (axisTitlefont != null)
				{
					axisDescription.TitleFontStyle = axisTitlefont.Italic == ExcelDefaultableBoolean.True ? "Italic" : "Normal";
					axisDescription.TitleFontWeight = axisTitlefont.Bold == ExcelDefaultableBoolean.True ? "Bold" : "Normal";

					axisDescription.TitleFontSize = SpreadsheetChartAdapterHelpers.ConvertTwipsToPixels(axisTitlefont.Height, excelAxis.Workbook, true);

					if (string.IsNullOrEmpty(axisTitlefont.Name) == false && axisTitlefont.Name.Contains("+mn-lt") == false)
					{
						axisDescription.TitleFontFamily = axisTitlefont.Name + ", Calibri";
					}
					else
					{
						axisDescription.TitleFontFamily = "Calibri";
					}
				}
			}

			if (excelAxis.TickLabels != null)
			{
				var chartFont = excelAxis.TickLabels.FontResolved;

				if (chartFont != null)
				{
					axisDescription.LabelFontStyle = chartFont.Italic == ExcelDefaultableBoolean.True ? "Italic" : "Normal";
					axisDescription.LabelFontWeight = chartFont.Bold == ExcelDefaultableBoolean.True ? "Bold" : "Normal";
					axisDescription.LabelFontSize = SpreadsheetChartAdapterHelpers.ConvertTwipsToPixels(chartFont.Height, excelAxis.Workbook, true);

					if (string.IsNullOrEmpty(chartFont.Name) == false && chartFont.Name.Contains("+mn-lt") == false)
					{
						axisDescription.LabelFontFamily = chartFont.Name + ", Calibri";
					}
					else
					{
						axisDescription.LabelFontFamily = "Calibri";
					}
				}

				var strippableString = SpreadsheetChartAdapterHelpers.GetCssColorStringFromWorkbookColorInfo(excelAxis.TickLabels.FontColorResolved, excelAxis.Workbook);
				if (string.IsNullOrEmpty(strippableString) == false)
				{
					axisDescription.LabelTextColor = strippableString;
				}

				axisDescription.LabelAngle = excelAxis.TickLabels.Rotation;

				if (excelAxis.TickLabelPosition != TickLabelPosition.None)
				{
					axisDescription.LabelLocation = SpreadsheetChartAdapterHelpers.GetDVAxisLabelsLocation(excelAxis.Position).ToString();
				}
				else
				{
					axisDescription.LabelTextColor = "rgba(0, 0, 0, 0)";
				}
			}

			if (excelAxis.MajorGridLines != null)
			{
				var strippableString = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(excelAxis.MajorGridLines.Fill, excelAxis.Workbook);
				if (string.IsNullOrEmpty(strippableString) == false)
				{
					axisDescription.MajorStroke = strippableString;
				}

				axisDescription.MajorStrokeThickness = SpreadsheetChartAdapterHelpers.ConvertPointsToPixels(excelAxis.MajorGridLines.WidthInPoints, adapterState.ChartData.Worksheet.Workbook, false);
			}
			else
			{
				axisDescription.MajorStroke = "rgba(0, 0, 0, 0)";
			}

			if (excelAxis.MinorGridLines != null)
			{
				var strippableString = SpreadsheetChartAdapterHelpers.GetCssColorStringFromChartFill(excelAxis.MinorGridLines.Fill, excelAxis.Workbook);
				if (string.IsNullOrEmpty(strippableString) == false)
				{
					axisDescription.MinorStroke = strippableString;
				}

				axisDescription.MinorStrokeThickness = SpreadsheetChartAdapterHelpers.ConvertPointsToPixels(excelAxis.MinorGridLines.WidthInPoints, adapterState.ChartData.Worksheet.Workbook, false);
			}
			else
			{
				axisDescription.MinorStroke = "rgba(0, 0, 0, 0)";
			}

			if (excelAxis.Visible == true)
				axisDescription.LabelVisibility = "Visible";
			else
				axisDescription.LabelVisibility = "Collapsed";


			if (excelAxis.ReversePlotOrder == true)
			{
				axisDescription.IsInverted = true;
			}
		}
	}
}
