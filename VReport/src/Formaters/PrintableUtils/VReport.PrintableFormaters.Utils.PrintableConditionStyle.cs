/*
 * Pairs a normal style with a style used when a condition holds. Both refer to one instance until
 * the element styles differ.
 */
#region Using directives


using VReport.Configuration;

#endregion

namespace VReport.Formaters.PrintableUtils
{
	public class PrintableConditionStyle
	{
		public PrintableFormaterStyle Normal;
		public PrintableFormaterStyle OnCondition;

		public void FetchFromElementStyle(PrintableFormaterStyles Styler,ElementStyle NormalStyle,ElementStyle StyleOnCondition)
		{
			// When the styles differ, the clone is taken before Normal is fetched, so both start
			// from the same settings. When they are the same, both fetches apply to one shared
			// object.
			if (!NormalStyle.IsSame(StyleOnCondition))
				OnCondition=Normal.Clone();
			Normal.FetchFromElementStyle(Styler,NormalStyle);
			OnCondition.FetchFromElementStyle(Styler,StyleOnCondition);
		}

		public PrintableConditionStyle(PrintableFormaterStyle NormalStyle)
		{
			Normal=NormalStyle;
			OnCondition=Normal;
		}
	}


}
