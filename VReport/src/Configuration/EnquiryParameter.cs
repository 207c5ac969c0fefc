/*
 * Decides, line by line, whether a tracked column value is picked up. It remembers the last
 * accepted value, so a value is taken once when it changes, optionally only on the last level or
 * on preferred levels. With RepeatOnNewPage it is also taken on the first line of a page.
 * SurveyInit binds the element to its slot in ColumnsDatas; Check records its decision, which
 * LookChecked reports and Clear resets. The size-grid subclass loads size labels at init and looks
 * them up by the last accepted grid value. Its variant reads the grid from the next slot and
 * accepts any change on one specific level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VReport.ReportDatas;
using TemplateObjet.ParamsControl;
using RepGestionSQL;
using TemplateObjet;
using System.Globalization;
using VReport.Constantes;
using System.Xml.Serialization;
using VReport.Graphs;

namespace VReport.Configuration {
	[Serializable]
	public class SurveyParameter : ElementParameter {
		/// <summary>
		/// _LastDataValue is the last value Check accepted as a change; it is compared with each
		/// line's value and serves as the grid part of title lookups.
		/// </summary>
		[XmlIgnore,NonClone()]
		protected object _LastDataValue;
		[XmlIgnore,NonClone()]
		protected bool _AcceptingValue;

		/// <summary>
		/// Slot of this element's value in DataSetLine.ColumnsDatas, set by SurveyInit.
		/// </summary>
		[XmlIgnore(),NonClone()]
		public int DataStockIndex;

		public SurveyParameter() {
		}

		public virtual void SurveyInit(System.Globalization.CultureInfo RenderCulture, ParamsValues UserParams, ISqlConnectionsPool SQLLink, ProgressTraitment InitTraitment, int DataIndex,int DataStockIndex) {
			this.Init(RenderCulture, UserParams, SQLLink, InitTraitment,DataIndex);
			this.DataStockIndex = DataStockIndex;
		}

		/// <summary>
		/// Resets change tracking; for built-in types, comparing a value with null gives a non-zero
		/// result, so the next non-null value counts as new. The resolved preferred-level table is
		/// kept.
		/// </summary>
		internal void Clear() {
			_LastDataValue = null;
			_AcceptingValue = false;
		}

		#region Gestion des niveaux privilégiés
		/// <summary>
		/// est-ce qu'il y a un group obligatoire
		/// </summary>
		public bool LastLevelOnly;

		/// <summary>
		/// liste des niveaux préférés (null si tous les niveaux sont acceptés
		/// </summary>
		public string[] PreferedLevels;
		/// <summary>
		/// Lookup indexed by line level: entry 0 is false, and entry i+1 tells whether level
		/// definition i is preferred.
		/// </summary>
		[XmlIgnore,NonClone()]
		private bool[] _ResolvedPreferedLevels;

		/// <summary>
		/// Example: with three levels and PreferedLevels holding only the second level's UID, the
		/// table is [false, false, true, false]. A null PreferedLevels leaves the table null.
		/// </summary>
		private void ResolvePreferedLevels(DataSet Set) {
			if (PreferedLevels == null) {
				_ResolvedPreferedLevels = null;
				return;
			}
			_ResolvedPreferedLevels = new bool[Set._LevelsDef.Length + 1];
			_ResolvedPreferedLevels[0] = false;
			for (int i = 0; i < Set._LevelsDef.Length; i++) {
				_ResolvedPreferedLevels[i + 1] = false;
				foreach(string l in PreferedLevels){
					if (l == Set._LevelsDef[i].UID) {
						_ResolvedPreferedLevels[i + 1] = true;
						break;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// The total line is never accepted. A value is accepted when it is non-null, differs from
		/// the last accepted one, and the line's level allows it. Failing that, the first line of a
		/// page is still accepted when RepeatOnNewPage is set, without changing the remembered
		/// value.
		/// </summary>
		public virtual bool Check(DataSetLine Line,bool FirstLine) {
			if (Line == Line.Set._TotalLevel) {
				return false;
			}
			if (Line.ColumnsDatas[DataStockIndex] != null && !(Line.ColumnsDatas[DataStockIndex] is DBNull)) {
				IComparable val1 = (IComparable)Line.ColumnsDatas[DataStockIndex];
				bool l1 = false;
				// Example: with LastLevelOnly and 3 levels, a change on a level-3 line is accepted
				// directly; on a level-2 line it is accepted only if level 2 is preferred.
				if (val1.CompareTo(this._LastDataValue) != 0) {
					//determine si on doit calculer le multiple sur ce niveau
					if (LastLevelOnly == false || (LastLevelOnly && Line.Level == Line.Set._nbLevels)) {
						l1 = true;
					//Recherche si le niveau est autorisé
					} else if (PreferedLevels != null && Line.Level > 0) {
						// The table is built once, on the first line that needs it, from that
						// line's data set.
						if (_ResolvedPreferedLevels == null) {
							ResolvePreferedLevels(Line.Set);
						}
						if (_ResolvedPreferedLevels[Line.Level]) {
							l1 = true;
						}
					}
				}
				if (l1) {
					_LastDataValue = val1;
					_AcceptingValue = true;
					return true;
				} else {
					if (RepeatOnNewPage) {
						if (FirstLine) {
							_AcceptingValue = true;
							return true;
						}
					}
				}
			}
			_AcceptingValue = false;
			return false;
		}

		/// <summary>
		/// Returns the decision of the latest Check call.
		/// </summary>
		internal bool LookChecked() {
			return _AcceptingValue;
		}

		[XmlAttribute()]
		public bool RepeatOnNewPage;

		/// <summary>
		/// No effect here; the size-grid override registers sample values on matching columns.
		/// </summary>
		public virtual void OnInitBiggestValue(DataSet Set) {

		}
	}

	[Serializable]
	public class GrTaillesSurveyParameter : SurveyParameter {
		/// <summary>
		/// Compared with a column's DetailsElement.UID to find the columns detailed by size grid.
		/// </summary>
		public const string GrTailleUID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";

		/// <summary>
		/// Presets a reference element whose labels come from LibRequest. It is accepted only on
		/// the last level or the three listed levels, and repeats on each new page.
		/// </summary>
		public GrTaillesSurveyParameter() {
			UID = "GRTAILLE";
			Type = ElementFieldType.Reference;
			LibRequest = "SELECT no_grille_taille, '', libelle FROM grille_taille";
			this.LastLevelOnly = true;
			this.PreferedLevels = new string[3] {"{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}","{2d3e92f7-a98b-43f0-ba2a-88ceb3d1d0ef}","{91ea9c59-b680-4d8d-8fa1-953ab63f7ee5}" };
			RepeatOnNewPage = true;
		}

		/// <summary>
		/// After base init, labels are reloaded into _Titles from the size-label query. Any failure
		/// is logged as a warning and leaves the labels empty or partial, in which case
		/// GetTailleTitle returns empty strings for the missing pairs.
		/// </summary>
		public override void SurveyInit(System.Globalization.CultureInfo RenderCulture, ParamsValues UserParams, ISqlConnectionsPool SQLLink, ProgressTraitment InitTraitment, int DataIndex,int DataStockIndex) {
			base.SurveyInit(RenderCulture, UserParams, SQLLink, InitTraitment, DataIndex,DataStockIndex);
			this._Titles.Clear();
			try{
				SQLDirectReader LibReader = new SQLDirectReader(SQLLink,"SELECT no_grille_taille, ordre, libelle FROM libtaille");
				LibReader.DatasTraitment+=new SQLDirectReader.DataTraitmentEventHandler(LibReader_DatasTraitment);
				LibReader.Execute(InitTraitment);
			}catch(Exception e){
				logger.RensarenLogs.logs.AddWarning(new Exception(
					LoadResources.LoadPack.Translate("Erreur lors de la rétribution des tailles, vous n'aurez aucun libellés !"),e)
				);
			}
		}

		/// <summary>
		/// Retourner la valeur de la grille taille dans la ligne
		/// </summary>
		/// <param name="Line">Ligne du dataset</param>
		/// <returns>valeur de la grille taille</returns>
		public virtual object GetGrTaille(DataSetLine Line) {
			return Line.ColumnsDatas[this.DataStockIndex];
		}

		/// <summary>
		/// Each result row adds a (grid, order) key mapped to its upper-cased label; Dictionary.Add
		/// throws if a pair is read twice.
		/// </summary>
		private void LibReader_DatasTraitment(SQLDirectReader Reader,SQLReaderResult SqlDataResult) {
			while (SqlDataResult.DataReader.Read()) {
				Reader.CancelCheck();
				this._Titles.Add(
					new TailleGrKey(SqlDataResult.DataReader.GetValue(0), SqlDataResult.DataReader.GetValue(1)),
					SqlDataResult.DataReader.GetString(2).ToUpper()
				);
			}
		}

		/// <summary>
		/// Key made of boxed values. Default struct equality compares the fields with Equals, so a
		/// lookup matches only when both values have the same runtime type and value as those read
		/// from the database.
		/// </summary>
		private struct TailleGrKey {
			public object No_Grille;
			public object Ordre;
			public TailleGrKey(object No_Grille,object Ordre) {
				this.No_Grille = No_Grille;
				this.Ordre = Ordre;
			}
		}
		[XmlIgnore,NonClone()]
		private Dictionary<TailleGrKey,string> _Titles = new Dictionary<TailleGrKey,string>();

		/// <summary>
		/// Pairs the last grid value accepted by Check with the given order position, so the result
		/// depends on Check having accepted a grid first; an unknown pair gives an empty string.
		/// </summary>
		public string GetTailleTitle(object Position) {
			TailleGrKey key = new TailleGrKey(_LastDataValue,Position);
			if (_Titles.ContainsKey(key)) {
				return _Titles[key];
			}
			return "";
		}

		/// <summary>
		/// For each visible column detailed by the size grid, every extended entry with a data
		/// index gets a fixed sample value by column type: the current date, the text 9999, 99.99,
		/// 999.99, or 9999.
		/// </summary>
		public override void OnInitBiggestValue(DataSet Set) {
			base.OnInitBiggestValue(Set);
			foreach(ColumnParameter param in Set._ColumnsDef){
				if (param.Visible) {
					if (param.DetailsElement != null && param.DetailsElement.UID == GrTaillesSurveyParameter.GrTailleUID) {
						foreach (ColumnParameter.ExtendedInfo exdatainfo in param.ExDataInfos) {
							if (exdatainfo.DataIndex >= 0) {
								switch (param.Type) {
								case ElementFieldType.Date:
									exdatainfo.BiggestValue.AddDetailed(param,DateTime.Now);
									break;
								case ElementFieldType.Texte:
									exdatainfo.BiggestValue.AddDetailed(param, "9999");
									break;
								case ElementFieldType.Multiplic:
									exdatainfo.BiggestValue.AddDetailed(param, 99.99);
									break;
								case ElementFieldType.Percentage:
									exdatainfo.BiggestValue.AddDetailed(param, 999.99);
									break;
								default:
									exdatainfo.BiggestValue.AddDetailed(param,9999);
									break;
								}
							}
						}
					}
				}
			}
		}
	}

	[Serializable]
	public class WithRFSGrTaillesSurveyParameter : GrTaillesSurveyParameter {
		public WithRFSGrTaillesSurveyParameter() {
		}

		/// <summary>
		/// Two consecutive slots are used: DataStockIndex holds the value Check tracks, and
		/// DataStockIndex + 1 holds the grid that GetGrTaille returns.
		/// </summary>
		public override int NbDataUsed { get { return 2; } }

		/// <summary>
		/// Lines below level 1 are rejected. On the level with the given UID, any change of value
		/// is accepted whatever LastLevelOnly and PreferedLevels say; other levels follow the base
		/// rules.
		/// </summary>
		public override bool Check(DataSetLine Line, bool FirstLine) {
			if (Line.Level < 1) {
				return false;
			}

			if (Line.Set._LevelsDef[Line.Level - 1].UID == "{c89dca8f-b44e-46be-ac46-c83b59352965}") {
				//Dans le premier niveau

				//On calcul qu'au cas ou on change
				IComparable val1 = (IComparable)Line.ColumnsDatas[DataStockIndex];
				if (val1.CompareTo(this._LastDataValue) != 0) {
					//Si on change on passe le taux de remplissage 
					this._LastDataValue = val1;
					this._AcceptingValue = true;
					return true;
				} else {
					//Si on ne change pas
					if (this.RepeatOnNewPage) {
						//dans le cas de l'impression sur pages multiples on ne doit laisser 
						//passer qu'une paire !
						if (FirstLine) {
							this._AcceptingValue = true;
							return true;
						}
					}
				}
				this._AcceptingValue = false;
				return false;
			} else {
				return base.Check(Line, FirstLine);
			}
		}

		public override object GetGrTaille(DataSetLine Line) {
			return Line.ColumnsDatas[this.DataStockIndex + 1];
		}
	}
}
