namespace VReport.DataDef
{
	/// <summary>
	/// Type de base d'un élément d'édition, tel que mr_element.type_element le stocke
	/// (EMElement.GetBaseType) : 0 pour un élément SQL. Named by 029 MReportDesigner (ElementsManager).
	/// </summary>
	public enum EMType
	{
		SQLValue = 0
	}
}
