/*
 * Reads an EDI file into a tree of segments and blocks, then turns that tree into CSV rows.
 * Analyse first reads the separator header. ReturnSegment then walks the message model recursively
 * and matches it against one terminated line at a time, which Read and _ReadEDI supply. The export
 * settings in _Parametre choose which element values become columns and which segments start a
 * row. CalculCSV runs _CalculOrdre to give each exported key its column, then walks the tree
 * depth-first: NewLigne decides when a row is added and _CalculCSVElement fills its cells. The
 * help tables and options are static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using mellaNia.NextGenEDI.Structure;
using LoadResources;
using logger;
using TemplateObjet;

namespace mellaNia.NextGenEDI
{
	public partial class NextGenEDI
	{
		/// <summary>
		/// Number of _ReadEDI calls since the last Analyse, counting calls that return an empty
		/// string.
		/// </summary>
		public int CptSegment;

		/// <summary>
		/// Width of every CSV row. _CalculOrdre sets it to the largest column count over all row
		/// groups, and each LigneEncours array is allocated with this length.
		/// </summary>
		private int _MaxCount;

		private Messages _Messages;

		private ProgressTraitment _ProgressTraitment;

		/// <summary>
		/// When true, ReturnSegment leaves out model segments and blocks that have no line in the
		/// file. Mandatory segments still appear, with an error message.
		/// </summary>
		internal bool _SansSeg;

		internal bool _SansSousSeg;

		/// <summary>
		/// Separator characters of the file being analysed. Analyse reads them from the header
		/// before the main read, and _ReadEDI and LigneEdi.Extraction use them.
		/// </summary>
		private UNA _UNA;

		/// <summary>
		/// Placeholder texts that _ReadEDI puts in place of escaped separator characters, so that
		/// splitting on separators cannot cut a value. _ChampSegment.Extraction puts the characters
		/// back.
		/// </summary>
		private static string TagTerminaison;

		private static string TagDonnee;

		private static string TagElement;

		private static string TagDecimal;

		private static string TagSuspensif;

		/// <summary>
		/// Type value that marks a model segment as mandatory in ReturnSegment.
		/// </summary>
		public static string Obligatoire;

		public static string SegmentBGM;

		internal static string CheminOption;

		internal static string CheminMessage;

		internal static string CheminAideSegment;

		internal static string CheminAideSousSegment;

		internal static string CheminAideElement;

		internal static string CheminAideBloqueSegment;

		internal static AideElements _AideElements;

		internal static AideSousSegments _AideSousSegments;

		internal static AideSegments _AideSegments;

		internal static AideBloqueSegments _AideBloqueSegments;

		private static Dictionary<string, Options> _DicOptions;

		/// <summary>
		/// Copy of the new-line rules sorted by Ordre, rebuilt by _CalculOrdre. NewLigne and
		/// _CalculFirst rely on its order and its indexes.
		/// </summary>
		private List<OrdreNewLigne> _OrdreNewLigne = new List<OrdreNewLigne>();

		/// <summary>
		/// One list of export keys per output row group, in column order, rebuilt by _CalculOrdre.
		/// </summary>
		private List<List<string>> _OrdreCalculer = new List<List<string>>();

		private ParametreNextGenEDI _Parametre = new ParametreNextGenEDI();

		/// <summary>
		/// Encoding used by both the header read and the main read. Change it with SetEncoding
		/// before calling Analyse.
		/// </summary>
		private System.Text.Encoding __Encoding = System.Text.Encoding.Default;

		public Messages Messages
		{
			get
			{
				return _Messages;
			}
		}

		/// <summary>
		/// True when this element's long key is selected for export.
		/// </summary>
		public bool IsExport(Element ElementDonnee)
		{
			return _Parametre.Export.ContainsKey(ElementDonnee.GetKeyLong());
		}

		/// <summary>
		/// Toggles export of an element. A selected long key is removed from Export, from its
		/// short-key group and from OrdreOriginal; otherwise it is added to all three, and the
		/// short-key group is created on first use. New keys go to the end of OrdreOriginal, so
		/// they take the last columns until SerOrdre moves them.
		/// </summary>
		public void AddRemoveDonnee(Element ElementDonnee)
		{
			string kL = ElementDonnee.GetKeyLong();
			string kS = ElementDonnee.GetKeyShort();
			if (_Parametre.Export.ContainsKey(kL))
			{
				_Parametre.ExportShort[kS].Export.Remove(kL);
				_Parametre.Export.Remove(kL);
				_Parametre.OrdreOriginal.Remove(kL);
			}
			else
			{
				TagOptions tagOptions = new TagOptions(ElementDonnee);
				tagOptions.KeyDic = kL;
				_Parametre.Export.Add(kL, tagOptions);
				if (!_Parametre.ExportShort.ContainsKey(kS))
				{
					_Parametre.ExportShort.Add(kS, new ListExport(kS));
				}
				_Parametre.ExportShort[kS].Export.Add(kL);
				_Parametre.OrdreOriginal.Add(kL);
			}
		}

		/// <summary>
		/// Successive calls cycle the segment's new-line rule through three states: no rule, then a
		/// rule without RetLigne, then a rule with RetLigne set, then no rule again. The rule is
		/// keyed by the short key of the block's first segment and ordered by that segment's
		/// OrdreEDI. A block with no segments is ignored.
		/// </summary>
		public void AddRemoveNewLigne(BloqueSegment BloqueSegment, string Champ)
		{
			if (BloqueSegment.Segments.Count <= 0)
			{
				return;
			}
			string key = BloqueSegment.Segments[0].GetKeyShort();
			int ordreEDI = ((Segment)BloqueSegment.Segments[0]).OrdreEDI;
			if (_Parametre.NewLigne.ContainsKey(key))
			{
				if (_Parametre.NewLigne[key].RetLigne)
				{
					_Parametre.NewLigne.Remove(key);
				}
				else
				{
					_Parametre.NewLigne[key].RetLigne = true;
				}
			}
			else
			{
				_Parametre.NewLigne.Add(key, new OrdreNewLigne(ordreEDI, key, (Champ == null) ? "" : Champ));
			}
		}

		/// <summary>
		/// Reports the state set by AddRemoveNewLigne: 0 for no rule, 1 for a rule that continues
		/// the row, 2 for a rule with RetLigne. Champ receives the rule's label, or empty.
		/// </summary>
		public int IsNewLigne(BloqueSegment BloqueSegment, ref string Champ)
		{
			Champ = "";
			if (BloqueSegment.Segments.Count > 0)
			{
				string key = BloqueSegment.Segments[0].GetKeyShort();
				_ = ((Segment)BloqueSegment.Segments[0]).OrdreEDI;
				if (_Parametre.NewLigne.ContainsKey(key))
				{
					Champ = _Parametre.NewLigne[key].Champ;
					return (!_Parametre.NewLigne[key].RetLigne) ? 1 : 2;
				}
			}
			return 0;
		}

		/// <summary>
		/// Changes the label of an existing rule; when there is no rule, nothing is stored. A null
		/// label becomes empty.
		/// </summary>
		public void SetChampNewLigne(BloqueSegment BloqueSegment, string Champ)
		{
			if (BloqueSegment.Segments.Count <= 0)
			{
				return;
			}
			if (Champ == null)
			{
				Champ = "";
			}
			string key = BloqueSegment.Segments[0].GetKeyShort();
			_ = ((Segment)BloqueSegment.Segments[0]).OrdreEDI;
			if (_Parametre.NewLigne.ContainsKey(key))
			{
				_Parametre.NewLigne[key].Champ = Champ;
			}
		}

		/// <summary>
		/// A non-blank Champ stores the upper-cased column type for the element's short key. It
		/// also drops that short key's exported long keys from Export and OrdreOriginal, while the
		/// short-key list itself is kept. The method returns true when a TagOptions built for the
		/// element finds none of the referenced elements, so its Keys stays empty. A blank Champ
		/// removes the type, the exported keys and the short-key group together.
		/// </summary>
		public bool SetChampNewTypeColonne(Element Element, string Champ)
		{
			string kS = Element.GetKeyShort();
			if (Champ == null)
			{
				Champ = "";
			}
			if (Champ.Trim() != "")
			{
				if (!_Parametre.NewTypeColonne.ContainsKey(kS))
				{
					_Parametre.NewTypeColonne.Add(kS, new TypeColonne(kS, ""));
				}
				_Parametre.NewTypeColonne[kS].Type = Champ.ToUpper();
				_ClearNewTypeColonne(kS);
				TagOptions tagOptions = new TagOptions(Element);
				if (tagOptions.Keys == "")
				{
					return true;
				}
			}
			else if (_Parametre.NewTypeColonne.ContainsKey(kS))
			{
				_ClearNewTypeColonne(kS);
				_Parametre.ExportShort.Remove(kS);
				_Parametre.NewTypeColonne.Remove(kS);
			}
			return false;
		}

		public string IsChampNewTypeColonne(Element Element)
		{
			string kS = Element.GetKeyShort();
			if (_Parametre.NewTypeColonne.ContainsKey(kS))
			{
				return _Parametre.NewTypeColonne[kS].Type;
			}
			return "";
		}

		private void _ClearNewTypeColonne(string Cle)
		{
			if (_Parametre.ExportShort.ContainsKey(Cle))
			{
				foreach (string item in _Parametre.ExportShort[Cle].Export)
				{
					_Parametre.Export.Remove(item);
					_Parametre.OrdreOriginal.Remove(item);
				}
			}
		}

		public void SetChampNewLigneDefaut(string Champ)
		{
			_Parametre.DefautEntete = Champ;
		}

		public int GetCountExport()
		{
			return _MaxCount;
		}

		/// <summary>
		/// The element must be exported (see IsExport), and _CalculOrdre must have run, since that
		/// is what sets the column.
		/// </summary>
		public int GetOrdreExport(Element ElementDonnee)
		{
			return _Parametre.Export[ElementDonnee.GetKeyLong()]._SousOrdre;
		}

		public TagOptions GetTagOptions(string cle)
		{
			if (_Parametre.Export.ContainsKey(cle))
			{
				return _Parametre.Export[cle];
			}
			return null;
		}

		public TagOptions GetTagOptions(Element ElementDonnee)
		{
			string kL = ElementDonnee.GetKeyLong();
			if (_Parametre.Export.ContainsKey(kL))
			{
				return _Parametre.Export[kL];
			}
			return null;
		}

		public IEnumerable<List<string>> GetEnumerableOrdre()
		{
			return _OrdreCalculer;
		}

		public IEnumerable<string> GetEnumerableOrdreOriginal()
		{
			return _Parametre.OrdreOriginal;
		}

		/// <summary>
		/// Moves a key to position Index in the column order. Index counts positions after the key
		/// has been removed, and a key not yet in the list is inserted as well.
		/// </summary>
		public void SerOrdre(string Cle, int Index)
		{
			_Parametre.OrdreOriginal.Remove(Cle);
			_Parametre.OrdreOriginal.Insert(Index, Cle);
		}

		/// <summary>
		/// Analyses with SansSeg and SansSousSeg set and without resetting the progress steps, so
		/// the caller's steps are kept. The analysed tree is also handed back.
		/// </summary>
		public List<string[]> CalculCSV(ProgressTraitment ProgressTraitment, string FileName, out List<BloqueSegment> ListSeg)
		{
			ListSeg = Analyse(ProgressTraitment, FileName, true, true, false);
			return CalculCSV(ListSeg);
		}

		/// <summary>
		/// Same as the overload above, but lets Analyse reset the progress steps to its single
		/// reading step.
		/// </summary>
		public List<string[]> CalculCSV(ProgressTraitment ProgressTraitment, string FileName)
		{
			return CalculCSV(Analyse(ProgressTraitment, FileName, true, true, true));
		}

		public List<string[]> CalculCSV(List<BloqueSegment> ListeAnalyse)
		{
			// Column indexes and row width must be computed before any row buffer is allocated.
			_CalculOrdre();
			LigneEncours LigneEncours = new LigneEncours(GetCountExport(), _Parametre.DefautEntete);
			List<string[]> lignes = new List<string[]>();
			int nbMessages = 0;
			foreach (BloqueSegment item in ListeAnalyse)
			{
				if (item.Code == "UNH")
				{
					// Each UNH after the first starts a new message. The row becomes a fresh
					// buffer holding a copy of the previous message's values; it is pending again
					// (First) and NbDonnee is back at 0. The object initializer still reads the
					// old LigneEncours, because the variable is assigned only after the
					// initializer has run.
					if (nbMessages > 0)
					{
						LigneEncours = new LigneEncours(GetCountExport(), _Parametre.DefautEntete)
						{
							NewLigneEnCours = (string[])LigneEncours.NewLigneEnCours.Clone()
						};
						LigneEncours.First = true;
					}
					nbMessages++;
				}
				_CalculCSVSegment(item, lignes, ref LigneEncours);
			}
			return lignes;
		}

		/// <summary>
		/// Assigns every exported long key a column and groups the keys into output rows. Rules are
		/// sorted by Ordre. Column 0 is reserved for a label when a default header or any rule
		/// label exists.
		/// </summary>
		private void _CalculOrdre()
		{
			_OrdreNewLigne.Clear();
			_OrdreNewLigne.AddRange(_Parametre.NewLigne.Values);
			_OrdreNewLigne.Sort(new _SortNewligne());
			_Parametre.LigneEntete = _Parametre.DefautEntete != "";
			foreach (OrdreNewLigne item in _OrdreNewLigne)
			{
				item.Cles.Clear();
				if (item.Champ != "")
				{
					_Parametre.LigneEntete = true;
				}
			}
			List<string> clesLibres = new List<string>();
			clesLibres.AddRange(_Parametre.OrdreOriginal);
			List<string> clesPrises = null;
			// Rules are taken from last to first, and each one claims the still-free keys that
			// begin with its Cle. A later rule whose Cle extends an earlier one therefore takes
			// its keys first. Example: with rules A and AB and keys AB1 and A2, AB claims AB1 and
			// then A claims A2.
			for (int iNewLigne = _OrdreNewLigne.Count - 1; iNewLigne >= 0; iNewLigne--)
			{
				clesPrises = new List<string>();
				foreach (string cle in clesLibres)
				{
					if (cle.IndexOf(_OrdreNewLigne[iNewLigne].Cle) == 0)
					{
						_OrdreNewLigne[iNewLigne].Cles.Add(cle);
						clesPrises.Add(cle);
					}
				}
				foreach (string cle in clesPrises)
				{
					clesLibres.Remove(cle);
				}
			}
			int colonne = (_Parametre.LigneEntete ? 1 : 0);
			int maxColonnes = 0;
			_OrdreCalculer.Clear();
			// Keys that no rule claimed form the first row group. With no free keys, an empty
			// first group is still needed when the first rule does not start a row, because that
			// rule appends to the last group.
			if (clesLibres.Count > 0)
			{
				_OrdreCalculer.Add(new List<string>());
				foreach (string cle in clesLibres)
				{
					_Parametre.Export[cle]._SousOrdre = colonne++;
					_OrdreCalculer[_OrdreCalculer.Count - 1].Add(cle);
				}
			}
			else if (_OrdreNewLigne.Count > 0 && !_OrdreNewLigne[0].RetLigne)
			{
				_OrdreCalculer.Add(new List<string>());
			}
			// maxColonnes keeps the largest column count seen; with a header and keys x and y, the
			// indices are 1 and 2 and the count is 3.
			if (maxColonnes < colonne)
			{
				maxColonnes = colonne;
			}
			// A rule with RetLigne opens a new group and restarts the column count. Other rules
			// continue the current group after its last column.
			foreach (OrdreNewLigne ordreNewLigne in _OrdreNewLigne)
			{
				if (ordreNewLigne.RetLigne)
				{
					colonne = (_Parametre.LigneEntete ? 1 : 0);
					_OrdreCalculer.Add(new List<string>());
				}
				foreach (string cle in ordreNewLigne.Cles)
				{
					_Parametre.Export[cle]._SousOrdre = colonne++;
					_OrdreCalculer[_OrdreCalculer.Count - 1].Add(cle);
				}
				if (maxColonnes < colonne)
				{
					maxColonnes = colonne;
				}
			}
			_MaxCount = maxColonnes;
		}

		/// <summary>
		/// Depth-first walk. For a segment, NewLigne first decides whether a new row starts, then
		/// the segment's own element values are written, and then its child blocks are walked in
		/// order.
		/// </summary>
		private void _CalculCSVSegment(BloqueSegment BloqueSegment, List<string[]> Liste, ref LigneEncours LigneEncours)
		{
			if (BloqueSegment is Segment)
			{
				Segment segment = (Segment)BloqueSegment;
				LigneEncours = NewLigne(Liste, segment, ref LigneEncours);
				foreach (CodeUtilise sousSegment in segment.SousSegments)
				{
					_CalculCSVCodeUtilise(sousSegment, Liste, segment, ref LigneEncours);
				}
			}
			foreach (BloqueSegment enfant in BloqueSegment.Segments)
			{
				_CalculCSVSegment(enfant, Liste, ref LigneEncours);
			}
		}

		private void _CalculCSVCodeUtilise(CodeUtilise CodeUtilise, List<string[]> Liste, Segment Segment, ref LigneEncours LigneEncours)
		{
			if (CodeUtilise is SousSegment)
			{
				_CalculCSVSousSegment((SousSegment)CodeUtilise, Liste, Segment, ref LigneEncours);
			}
			else if (CodeUtilise is Element)
			{
				_CalculCSVElement((Element)CodeUtilise, Liste, Segment, ref LigneEncours);
			}
		}

		private void _CalculCSVSousSegment(SousSegment SousSegment, List<string[]> Liste, Segment Segment, ref LigneEncours LigneEncours)
		{
			foreach (Element element in SousSegment.Elements)
			{
				_CalculCSVElement(element, Liste, Segment, ref LigneEncours);
			}
		}

		/// <summary>
		/// Writes the element's value into its column of the current row and counts it in NbDonnee.
		/// A later value for the same column overwrites an earlier one in the same row.
		/// </summary>
		private void _CalculCSVElement(Element Element, List<string[]> Liste, Segment Segment, ref LigneEncours LigneEncours)
		{
			if (Element.Donnee && IsExport(Element))
			{
				int ordreExport = GetOrdreExport(Element);
				LigneEncours.NewLigneEnCours[ordreExport] = "";
				if (_Parametre.Export.ContainsKey(Element.GetKeyLong()))
				{
					TagOptions tagOptions = _Parametre.Export[Element.GetKeyLong()];
					LigneEncours.NewLigneEnCours[ordreExport] = Element.Valeur;
					LigneEncours.NbDonnee++;
				}
			}
		}

		/// <summary>
		/// Rows are added to Liste as array references and keep being filled afterwards; First
		/// marks a row that has not been added yet. For a rule with RetLigne, a pending row that
		/// holds data is flushed, and a fresh row is started and added at once unless a nested rule
		/// follows (see _CalculFirst). For a rule without RetLigne, a pending row is added unless a
		/// nested rule follows. If the row has already been added, a new row that copies the last
		/// row's values is added, so repeated segments each get a row carrying the values above
		/// them.
		/// </summary>
		private LigneEncours NewLigne(List<string[]> Liste, Segment Segment, ref LigneEncours LigneEncours)
		{
			if (_Parametre.NewLigne.ContainsKey(Segment.Cle))
			{
				bool retLigne = false;
				if (_Parametre.NewLigne.ContainsKey(Segment.Cle) && _Parametre.NewLigne[Segment.Cle].RetLigne)
				{
					retLigne = true;
				}
				int index = _OrdreNewLigne.IndexOf(_Parametre.NewLigne[Segment.Cle]);
				bool first = _CalculFirst(index);
				if (retLigne)
				{
					if (LigneEncours.First && LigneEncours.NbDonnee > 0)
					{
						Liste.Add(LigneEncours.NewLigneEnCours);
					}
					LigneEncours = new LigneEncours(GetCountExport(), _Parametre.DefautEntete);
					LigneEncours.First = first;
					if (!LigneEncours.First)
					{
						Liste.Add(LigneEncours.NewLigneEnCours);
					}
				}
				else if (LigneEncours.First)
				{
					LigneEncours.First = first;
					if (!LigneEncours.First)
					{
						Liste.Add(LigneEncours.NewLigneEnCours);
					}
				}
				else if (!LigneEncours.First)
				{
					LigneEncours = new LigneEncours(GetCountExport(), _Parametre.DefautEntete);
					LigneEncours.First = false;
					if (Liste.Count > 0 && !retLigne)
					{
						string[] derniereLigne = Liste[Liste.Count - 1];
						for (int i = 0; i < derniereLigne.Length; i++)
						{
							LigneEncours.NewLigneEnCours[i] = derniereLigne[i];
						}
					}
					Liste.Add(LigneEncours.NewLigneEnCours);
				}
				// A rule label overwrites column 0 of the row, including the default header.
				if (_Parametre.NewLigne[Segment.Cle].Champ != "")
				{
					LigneEncours.NewLigneEnCours[0] = _Parametre.NewLigne[Segment.Cle].Champ;
				}
			}
			else if (_Parametre.NewLigne.Count == 0 && Liste.Count == 0 && LigneEncours.NbDonnee > 0)
			{
				// Without any rule, the single row is added once: the first time a segment is
				// reached after data has been written.
				Liste.Add(LigneEncours.NewLigneEnCours);
			}
			return LigneEncours;
		}

		/// <summary>
		/// True when the next rule in sorted order has a Cle that begins with this rule's Cle and
		/// does not start a row itself. Its values then still belong to the current row, which
		/// stays pending. The last rule gives false.
		/// </summary>
		private bool _CalculFirst(int Index)
		{
			if (_OrdreNewLigne.Count > Index + 1 && _OrdreNewLigne[Index + 1].Cle.IndexOf(_OrdreNewLigne[Index].Cle) == 0 && !_OrdreNewLigne[Index + 1].RetLigne)
			{
				return true;
			}
			return false;
		}

		public string SaveParamXml()
		{
			return _Parametre.ToXml();
		}

		/// <summary>
		/// Replaces all settings at once. _OrdreNewLigne and the column indexes are refreshed only
		/// at the next CalculCSV.
		/// </summary>
		public void LoadParamXml(string ParamXml)
		{
			_Parametre = ParametreNextGenEDI.LoadXML(ParamXml);
		}

		/// <summary>
		/// Loads the message model from the resource named by MessageXML plus .xml. This model is
		/// the template tree that ReturnSegment matches the file against.
		/// </summary>
		public NextGenEDI(string MessageXML)
		{
			_Messages = Messages.LoadFromRecourceXML(MessageXML + ".xml");
		}

		/// <summary>
		/// Progress step 0 is sized by the file length and advanced by _ReadEDI. The header is read
		/// through its own reader, and the file is then reopened from the start, so the main pass
		/// also reads the header as a line. ReturnSegment fills the tree from the model's top
		/// level, and the keys of data segments are computed last, on the finished tree.
		/// </summary>
		public List<BloqueSegment> Analyse(ProgressTraitment ProgressTraitment, string Fichier, bool SansSeg, bool SansSousSeg, bool AutoStat)
		{
			CptSegment = 0;
			if (ProgressTraitment != null)
			{
				if (AutoStat)
				{
					ProgressTraitment.Stats.ClearSteps();
					ProgressTraitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Lecture des données"), LoadPack.Translate("Construction de l'arbre EDI"), true));
				}
				ProgressTraitment.Stats.ChangeToStep(0, new FileInfo(Fichier).Length);
			}
			_ProgressTraitment = ProgressTraitment;
			_SansSeg = SansSeg;
			_SansSousSeg = SansSousSeg;
			List<BloqueSegment> arbre = new List<BloqueSegment>();
			_UNA = UNA.Lecture(Fichier, _Encoding());
			StreamReader streamReader = new StreamReader(Fichier, _Encoding());
			try
			{
				LigneEdi LigneEdi = null;
				int Cpt = 0;
				ReturnSegment(arbre, Messages.Segments, ref LigneEdi, streamReader, ref Cpt);
			}
			finally
			{
				streamReader.Close();
			}
			_CalculeCleSegmentDeDonnee(arbre);
			return arbre;
		}

		private void _CalculeCleSegmentDeDonnee(List<BloqueSegment> List)
		{
			foreach (BloqueSegment item in List)
			{
				item._CalCulCleSegmentDeDonnee("");
			}
		}

		/// <summary>
		/// Matches file lines against the model list ListIn, appends the result to ListOut and
		/// recurses into the model's children. LigneEdi is a one-line lookahead shared by every
		/// level through ref. Null means the next line must be read, and a line that does not match
		/// the current model item is left for the next item or for the caller. Cpt counts the
		/// segment lines matched at this level, and the caller stores it as the block's _Cpt.
		/// </summary>
		private void ReturnSegment(List<BloqueSegment> ListOut, List<BloqueSegment> ListIn, ref LigneEdi LigneEdi, StreamReader File, ref int Cpt)
		{
			if (LigneEdi == null)
			{
				LigneEdi = Read(File);
			}
			// At end of file, the remaining model is copied as empty placeholders, unless SansSeg
			// asks to leave absent parts out.
			if (LigneEdi == null && !_SansSeg)
			{
				{
					foreach (BloqueSegment item in ListIn)
					{
						ListOut.Add(item.ToBloqueSegment(this, true));
					}
					return;
				}
			}
			bool nouveauMessage = false;
			int cptUNH = 0;
			Segment modele = null;
			int cptOccurrence = 0;
			int cptEnfants = 0;
			Segment segmentVide = null;
			BloqueSegment bloque = null;
			int cptBloque = 0;
			do
			{
				foreach (BloqueSegment item in ListIn)
				{
					// After a UNT followed by UNH, model items before UNH are skipped, so the next
					// message is matched from its start.
					if (nouveauMessage)
					{
						if (!(item.Code == "UNH"))
						{
							continue;
						}
						nouveauMessage = false;
					}
					if (item.Code == "UNH")
					{
						cptUNH = Cpt;
					}
					if (item is Segment)
					{
						modele = (Segment)item;
						cptOccurrence = 0;
						// Consecutive lines with this code are repeated occurrences. Only the file
						// side is upper-cased, so model codes are expected in upper case.
						while (LigneEdi != null && modele.Code == LigneEdi.CodeSegment.ToUpper())
						{
							cptOccurrence++;
							Segment segmentLu = LigneEdi.ToSegment(modele, this);
							segmentLu._FileExist = true;
							segmentLu._Cpt = cptOccurrence;
							ListOut.Add(segmentLu);
							// The line is consumed, so the child level reads its own next line.
							LigneEdi = null;
							cptEnfants = 0;
							ReturnSegment(segmentLu.Segments, modele.Segments, ref LigneEdi, File, ref cptEnfants);
							Cpt++;
							// Under BGM, each line up to UNT, UNE or UNZ that the child model did
							// not consume is kept as an error segment under the BGM segment.
							// Unexpected segments are then shown instead of being matched against
							// later model items.
							while (item.Code == "BGM" && LigneEdi != null && LigneEdi.CodeSegment.ToUpper() != "UNT" && LigneEdi.CodeSegment.ToUpper() != "UNE" && LigneEdi.CodeSegment.ToUpper() != "UNZ")
							{
								cptOccurrence++;
								Segment segmentErreur = LigneEdi.ToSegment(LigneEdi.CodeSegment.ToUpper(), this);
								segmentErreur._FileExist = true;
								segmentErreur._Cpt = cptOccurrence;
								segmentLu.Segments.Add(segmentErreur);
								segmentErreur.AddMessageErr(LoadPack.Translate("Segment Erreur"));
								LigneEdi = Read(File);
							}
							// The children and the BGM loop may have left no lookahead. Reading
							// the next line here lets the UNT/UNH check and the next occurrence
							// test see it.
							if (LigneEdi == null)
							{
								LigneEdi = Read(File);
							}
							// A UNH after UNT means another message. The nouveauMessage flag makes the do-loop
							// run the model again from UNH and restores the counter saved at UNH.
							if (item.Code == "UNT" && LigneEdi != null && LigneEdi.CodeSegment.ToUpper() == "UNH")
							{
								nouveauMessage = true;
								Cpt = cptUNH;
							}
						}
						// No occurrence found. With SansSeg, only a mandatory segment gets an
						// empty placeholder with an error; otherwise every missing segment gets a
						// placeholder, and mandatory ones also get the error.
						if (cptOccurrence == 0)
						{
							if (_SansSeg)
							{
								if (modele.Type == Obligatoire)
								{
									segmentVide = modele.ToSegment(this, true);
									segmentVide.AddMessageErr(LoadPack.Translate("Ce segment est obligatoire. L'importion ne fonctionnera pas sans"));
									ListOut.Add(segmentVide);
								}
							}
							else
							{
								segmentVide = modele.ToSegment(this, true);
								ListOut.Add(segmentVide);
								if (modele.Type == Obligatoire)
								{
									segmentVide.AddMessageErr(LoadPack.Translate("Ce segment est obligatoire. L'importion ne fonctionnera pas sans"));
								}
							}
						}
					}
					else
					{
						// A block of segments: its children are matched into a new block, whose
						// flag tells ToBloqueSegment whether the file is already exhausted. Under
						// SansSeg the block is dropped when no segment line matched directly at
						// its level.
						bloque = item.ToBloqueSegment(this, LigneEdi == null);
						cptBloque = 0;
						ReturnSegment(bloque.Segments, item.Segments, ref LigneEdi, File, ref cptBloque);
						bloque._Cpt = cptBloque;
						if (cptBloque != 0 || !_SansSeg)
						{
							ListOut.Add(bloque);
						}
					}
				}
			}
			while (nouveauMessage);
		}

		/// <summary>
		/// Returns the next non-empty terminated line as a parsed LigneEdi, or null at end of
		/// stream. Empty strings, such as a trailing line break read as its own call, are skipped.
		/// </summary>
		private LigneEdi Read(StreamReader File)
		{
			string ligne;
			while (true)
			{
				if (!File.EndOfStream)
				{
					ligne = _ReadEDI(File);
					if (ligne != "")
					{
						break;
					}
					continue;
				}
				return null;
			}
			if (_ProgressTraitment != null)
			{
				_ProgressTraitment.CancelCheck();
			}
			return LigneEdi.Extraction(_UNA, ligne);
		}

		protected void MessageErr(string Msg)
		{
		}

		protected void Message(string Msg)
		{
		}

		protected System.Text.Encoding _Encoding()
		{
			return __Encoding;
		}

		public void SetEncoding(System.Text.Encoding Encoding)
		{
			__Encoding = Encoding;
		}

		/// <summary>
		/// Reads one segment up to its terminator, one character at a time. A terminator ends the
		/// segment only when it follows an even number of release characters: with ? as release and
		/// an apostrophe as terminator, ??' ends the segment but ?' does not. A CR or LF clears
		/// whatever this call has read so far, so line breaks between segments are dropped. The
		/// terminator stays at the end of the result.
		/// </summary>
		private string _ReadEDI(StreamReader File)
		{
			char[] caractere = new char[1];
			string lu = "";
			int nbSuspensifs = 0;
			int nbLus = 0;
			bool avecSuspensif = false;
			while (File.Read(caractere, 0, 1) != 0)
			{
				nbLus++;
				lu += caractere[0];
				if (caractere[0] == _UNA.Suspensif)
				{
					nbSuspensifs++;
					avecSuspensif = true;
				}
				if (caractere[0] == _UNA.Terminaison && (nbSuspensifs & 1) == 0)
				{
					break;
				}
				if (caractere[0] == '\n' || caractere[0] == '\r')
				{
					lu = "";
				}
				if (caractere[0] != _UNA.Suspensif)
				{
					nbSuspensifs = 0;
				}
			}
			if (_ProgressTraitment != null)
			{
				// Progress counts every character read, including discarded line breaks.
				_ProgressTraitment.Stats.CurrentNbMade += nbLus;
				_ProgressTraitment.CancelCheck();
			}
			if (avecSuspensif)
			{
				// Escaped pairs become placeholder tags. The doubled release character is replaced
				// first, so in ??+ the + stays a separator.
				lu = lu.Replace(_UNA.Suspensif.ToString() + _UNA.Suspensif, TagSuspensif).Replace(_UNA.Suspensif.ToString() + _UNA.Terminaison, TagTerminaison).Replace(_UNA.Suspensif.ToString() + _UNA.Donnee, TagDonnee).Replace(_UNA.Suspensif.ToString() + _UNA.Element, TagElement)
					.Replace(_UNA.Suspensif.ToString() + _UNA.Decimal, TagDecimal);
			}
			CptSegment++;
			return lu;
		}

		/// <summary>
		/// Help lookups by code in the static dictionaries; each overload returns null for an
		/// unknown code.
		/// </summary>
		public AideSegment RetourInfo(Segment Segment)
		{
			if (_AideSegments.DicSegments.ContainsKey(Segment.Code))
			{
				return _AideSegments.DicSegments[Segment.Code];
			}
			return null;
		}

		public AideBloqueSegment RetourInfo(BloqueSegment BloqueSegment)
		{
			if (_AideBloqueSegments.DicBloqueSegments.ContainsKey(BloqueSegment.Code))
			{
				return _AideBloqueSegments.DicBloqueSegments[BloqueSegment.Code];
			}
			return null;
		}

		public AideSousSegment RetourInfo(SousSegment SousSegment)
		{
			if (_AideSousSegments.DicSousSegments.ContainsKey(SousSegment.Code))
			{
				return _AideSousSegments.DicSousSegments[SousSegment.Code];
			}
			return null;
		}

		public AideElement RetourInfo(Element Element)
		{
			if (_AideElements.DicElements.ContainsKey(Element.Code))
			{
				return _AideElements.DicElements[Element.Code];
			}
			return null;
		}

		/// <summary>
		/// Option lookups keyed by element code; null when the code has no options.
		/// </summary>
		public Options RetourInfoOptions(Element Element)
		{
			if (_DicOptions.ContainsKey(Element.Code))
			{
				return _DicOptions[Element.Code];
			}
			return null;
		}

		public Options RetourInfoOptions(string Code)
		{
			if (_DicOptions.ContainsKey(Code))
			{
				return _DicOptions[Code];
			}
			return null;
		}

		public AideElement RetourInfoElement(string Code)
		{
			if (_AideElements.DicElements.ContainsKey(Code))
			{
				return _AideElements.DicElements[Code];
			}
			return null;
		}

		/// <summary>
		/// Runs once, before the type is first used. It sets the placeholder tags and resource
		/// prefixes, then loads the help tables and options shared by all instances.
		/// </summary>
		static NextGenEDI()
		{
			TagTerminaison = "<Terminaison>";
			TagDonnee = "<Donnee>";
			TagElement = "<Element>";
			TagDecimal = "<Decimal>";
			TagSuspensif = "<Suspensif>";
			Obligatoire = "M";
			SegmentBGM = "BGM";
			CheminOption = "mellaNia.NextGenEDI.Options.";
			CheminMessage = "mellaNia.NextGenEDI.Messages.";
			CheminAideSegment = "mellaNia.NextGenEDI.Aides.";
			CheminAideSousSegment = "mellaNia.NextGenEDI.Aides.";
			CheminAideElement = "mellaNia.NextGenEDI.Aides.";
			CheminAideBloqueSegment = "mellaNia.NextGenEDI.Aides.";
			_AideElements = AideElements.LoadFromRecourceXML("AideElement.xml");
			_AideSousSegments = AideSousSegments.LoadFromRecourceXML("AideSousSegment.xml");
			_AideSegments = AideSegments.LoadFromRecourceXML("AideSegment.xml");
			_AideBloqueSegments = AideBloqueSegments.LoadFromRecourceXML("AideBloqueSegment.xml");
			_DicOptions = Options.ReadOptions(CheminOption);
		}
	}
}
