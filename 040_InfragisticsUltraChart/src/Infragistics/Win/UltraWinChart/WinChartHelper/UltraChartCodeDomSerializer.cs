/*
 * Controls the order of the designer code generated for the chart by wrapping the serializer
 * registered for the chart's base type. Serialize takes the base serializer's statements, finds
 * the first assignment to a property named ChartType, and moves it ahead of the first statement
 * that is neither a comment nor a field assignment. It puts a resource-formatted comment directly
 * above the moved statement. Deserialize hands the code straight to the same base serializer, so
 * reading code back is unchanged.
 */
using System;
using System.CodeDom;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// Serializes the chart so that the ChartType assignment is written before the other property settings.
	/// </summary>
	public class UltraChartCodeDomSerializer : CodeDomSerializer
	{
		/// <summary>
		/// Returns whatever the base serializer produced; only a CodeStatementCollection result is
		/// reordered, and any other result passes through untouched.
		/// </summary>
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			if (manager == null)
				throw new ArgumentNullException("manager");

			// The serializer is looked up for UltraChart's base class, and that serializer does
			// all of the actual code generation.
			Type baseType = typeof(Infragistics.Win.UltraWinChart.UltraChart).BaseType;
			CodeDomSerializer baseSerializer = manager.GetSerializer(baseType, typeof(CodeDomSerializer)) as CodeDomSerializer;

			object serialized = baseSerializer.Serialize(manager, value);

			CodeStatementCollection statements = serialized as CodeStatementCollection;
			if (statements != null)
			{
				CodeStatement chartTypeStatement = null;

				// Only the first ChartType assignment is taken and later ones stay where they are;
				// the left side must be a property reference, so an assignment to a field called
				// ChartType is not matched.
				foreach (CodeStatement statement in statements)
				{
					CodeAssignStatement assign = statement as CodeAssignStatement;
					if (assign != null)
					{
						CodePropertyReferenceExpression property = assign.Left as CodePropertyReferenceExpression;
						if (property != null && property.PropertyName == "ChartType")
						{
							chartTypeStatement = statement;
							break;
						}
					}
				}

				if (chartTypeStatement != null)
				{
					// move the ChartType assignment in front of the first statement that is neither a comment nor a field assignment
					for (int index = 0; index < statements.Count; index++)
					{
						if (statements[index] is CodeCommentStatement)
							continue;

						CodeAssignStatement assign = statements[index] as CodeAssignStatement;
						// The insertion point is the first statement that is not a field
						// assignment, e.g. for [comment, field = new X(), a.Size = s, a.ChartType
						// = t] index 2 is chosen.
						if (assign == null || !(assign.Left is CodeFieldReferenceExpression))
						{
							// The loop always stops at or before the ChartType statement's own
							// position, so removing it first never shifts the chosen index.
							statements.Remove(chartTypeStatement);
							statements.Insert(index, chartTypeStatement);
							// Inserting the comment at the same index pushes the ChartType
							// statement down by one, so the comment lands directly above it.
							statements.Insert(index, new CodeCommentStatement(string.Format(Infragistics.UltraChart.Design.SR.GetString("SR_SERCODECOMMENT"), "ChartType", value.GetType().Name)));
							break;
						}
					}
				}
			}

			return serialized;
		}

		/// <summary>
		/// Nothing is reordered on the way in; the base serializer reads the code as written.
		/// </summary>
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			if (manager == null)
				throw new ArgumentNullException("manager");

			Type baseType = typeof(Infragistics.Win.UltraWinChart.UltraChart).BaseType;
			CodeDomSerializer baseSerializer = manager.GetSerializer(baseType, typeof(CodeDomSerializer)) as CodeDomSerializer;

			return baseSerializer.Deserialize(manager, codeObject);
		}
	}
}
