/*
 * Base for reports built on the general element catalogue. OnBuild loads that catalogue and the
 * rights of the user's profile, then asks the derived class for its queries through
 * ConstructReport. It then streams every result row into a new DataSet. The EasyCreate helpers
 * copy element metadata into column, detail and level parameters, and they throw unless Elements
 * is already loaded, so they must run after OnBuild has set it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ManagedReports;
using ManagedReports.Elements;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.ReportDatas;

namespace EditionsSpec.Utils
{
	public abstract class EasyVReport : VReport.VReport
	{
		protected EMElementsCollection Elements;
		/// <summary>
		/// Keyed by element UID and filled only for elements that have an entry in the database
		/// rights.
		/// </summary>
		private Dictionary<string, bool> _EditionsRights;

		public EasyVReport(ParamsControl.ParamsValues UserParams)
			: base(UserParams)
		{
			
		}
		protected bool HaveRightsFor(string UID)
		{
			// Returns false both before rights are loaded and for elements with no rights entry.
			if (_EditionsRights == null || !_EditionsRights.ContainsKey(UID))
				return false;
			return _EditionsRights[UID];
		}
		protected EMElement EasyFindElement(string ElementUID, bool HandleException)
		{
			if (Elements == null)
				throw new ArgumentException(LoadResources.LoadPack.Translate("La collection d'éléments n'est pas chargée, impossible de localiser les élements !"));
			
			EMElement Elt = null;
			
			if (Elements.ContainsKey(ElementUID))
				Elt = Elements[ElementUID];
			
			// A missing element throws only when HandleException is true; otherwise null is
			// returned.
			if (Elt == null && HandleException)
				throw new ArgumentException(LoadResources.LoadPack.StringFormat("Impossible de trouver l'élément «{0}» !", ElementUID));

			return Elt;
		}
		protected string EasyFindLibRequest(EMElement Element, string ElementLibUID, bool HandleNotFound)
		{			
			foreach (EMSQLQuery LibRequest in Element.SQLGetRowLibs)
				if (LibRequest.UID == ElementLibUID || ElementLibUID == "auto")
					return LibRequest.SQLQuery;
			if (HandleNotFound)
				throw new ArgumentException(LoadResources.LoadPack.StringFormat("Impossible de trouver le libellé d'élément «{0}» !", ElementLibUID));
			return null;
		}
		protected ColumnParameter EasyCreateColumn(CultureInfo RenderCulture, string ElementUID, string ElementLibUID)
		{
			// These overloads default the aggregate to Invariant or pass no library UID.
			return EasyCreateColumn(RenderCulture, ElementUID, ElementLibUID, VReportAgregatMode.Invariant);
		}
		protected ColumnParameter EasyCreateColumn(CultureInfo RenderCulture, string ElementUID, VReportAgregatMode Aggregat)
		{
			return EasyCreateColumn(RenderCulture, ElementUID, null, Aggregat);
		}
		protected ColumnParameter EasyCreateColumn(CultureInfo RenderCulture, string ElementUID, string ElementLibUID, VReportAgregatMode Aggregat)
		{			
			EMElement Element = EasyFindElement(ElementUID, true);
			ColumnParameter Result = new ColumnParameter();
			Result.CreateNoFormulaColumns(Element.Type, Aggregat);
			Result.UID = Element.UID;
			Result.Title = Element.Title;
			Result.Name = Element.Name;
			Result.Legend = Element.Legend;
			Result.RenderCulture = RenderCulture;
			
			// Visibility follows the element's rights.
			Result.Visible = Element.RightsAreOKAY;

			// The library query is resolved only for Reference-type fields, and a failed lookup
			// throws.
			if ((Result.Type == ElementFieldType.Reference) && (ElementUID != null) && (ElementUID != ""))
				Result.LibRequest = EasyFindLibRequest(Element, ElementLibUID, true);

			return Result;
		}
		protected DetailParameter EasyCreateDetail(CultureInfo RenderCulture, string ElementUID, string ElementLibUID)
		{
			EMElement Element = EasyFindElement(ElementUID, true);
			DetailParameter Result = new DetailParameter();
			Result.Type = Element.Type;
			
			Result.UID = Element.UID;
			Result.Title = Element.Title;
			Result.Name = Element.Name;
			Result.Legend = Element.Legend;
			Result.RenderCulture = RenderCulture;
			
			Result.Visible = Element.RightsAreOKAY;

			if ((Result.Type == ElementFieldType.Reference) && (ElementUID != null) && (ElementUID != ""))
				Result.LibRequest = EasyFindLibRequest(Element, ElementLibUID, true);

			return Result;
		}
		protected LevelParameter EasyCreateLevel(CultureInfo RenderCulture, string ElementUID, string ElementLibUID)
		{
			EMElement Element = EasyFindElement(ElementUID, true);
			LevelParameter Result = new LevelParameter();
			Result.UID = Element.UID;
			Result.Title = Element.Title;
			Result.Name = Element.Name;
			Result.Legend = Element.Legend;
			Result.RenderCulture = RenderCulture;
			Result.Type = Element.Type;
			Result.Visible = Element.RightsAreOKAY;
			// For levels, a library query is looked up only when a library UID is given; otherwise
			// LibRequest stays unset.
			if ((Result.Type == ElementFieldType.Reference) && (ElementLibUID != null) && (ElementLibUID != ""))
				Result.LibRequest = EasyFindLibRequest(Element, ElementLibUID, true);
			return Result;
		}

		protected abstract SQLQuery[] ConstructReport(ProgressTraitment ConstructTraitment, ISqlConnectionsPool SqlPool, CultureInfo RenderCulture);

		protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
		{
			DataSet Result;
			// Elements must be set before ConstructReport runs, because the EasyCreate helpers
			// depend on it.
			Elements = EMElementsCollection.GetGeneralCollection(BuildTraitment, SQLLink, null);
			var SqlC = SQLLink.GetConnection(BuildTraitment);
			try
			{
				Dictionary<string, bool> EltRights = new Dictionary<string, bool>();
				Dictionary<string, bool> DbRights = ManagedReports.ManagedReport.LoadRightsFromDB(BuildTraitment, SqlC, UserParams.No_Profil);

				foreach (EMElement E in Elements)
					if (DbRights.ContainsKey(E.InternalNo))
						EltRights.Add(E.UID, DbRights[E.InternalNo]);
				_EditionsRights = EltRights;
			}
			finally
			{
				// Releases the connection even if loading rights fails.
				SQLLink.Delock(SqlC);
			}
			SQLQuery[] Requete = ConstructReport(BuildTraitment, SQLLink, RenderCulture);

			Result = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);

			SQLDirectReader Reader = new SQLDirectReader(SQLLink, Requete);
			Reader.ContextData = Result;
			// The reader calls the handler for each query result and passes the DataSet back
			// through ContextData.
			Reader.DatasTraitment += EasyReadDatas;
			Reader.Execute(BuildTraitment);

			return Result;
		}

		private void EasyReadDatas(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			DataSet DataSet = (DataSet)Reader.ContextData;
			EasyReadDatas(Reader, DataSet, SqlDataResult);
		}

		protected virtual void EasyReadDatas(SQLDirectReader Reader, DataSet DataSet, SQLReaderResult SqlDataResult)
		{
			// One buffer, sized to the column count the DataSet expects, is reused for every row.
			object[] RowBuffer = new object[DataSet.NbDataWaited];

			while (SqlDataResult.DataReader.Read())
			{
				// Checked on each row, so a cancellation stops reading partway through a large
				// result.
				Reader.CancelCheck();
				SqlDataResult.DataReader.GetValues(RowBuffer);
				DataSet.AddData(RowBuffer);
			}
		}
	}
}
