using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using logger;

namespace mellaNia.NextGenEDI
{
	public partial class NextGenEDI
	{
		public class TagOptions
		{
			public class Infos
			{
				public string Code = "";

				public string Valeur = "";

				public Infos()
				{
				}

				public Infos(string Code, string Valeur)
				{
					this.Code = Code;
					this.Valeur = Valeur;
				}
			}

			internal int _SousOrdre;

			public Infos Donnee = new Infos();

			public List<Infos> InfoTags = new List<Infos>();

			public string Keys = "";

			public string KeyDic = "";

			public int SousOrdre => _SousOrdre;

			public TagOptions()
			{
			}

			public TagOptions(mellaNia.NextGenEDI.Structure.Element Element)
			{
				SetKey(Element);
			}

			/// <summary>
			/// Rebuilds Keys from the column type of the element's short key. The type is a ';'
			/// list of element references; each value found in the same segment is appended as
			/// "-code-value", and the leading dash is removed.
			/// </summary>
			public void SetKey(mellaNia.NextGenEDI.Structure.Element Element)
			{
				string text = "";
				if (Element.Segment.NextGenEDI._Parametre.NewTypeColonne.ContainsKey(Element.GetKeyShort()))
				{
					text = Element.Segment.NextGenEDI._Parametre.NewTypeColonne[Element.GetKeyShort()].Type;
				}
				Donnee.Code = Element.Code;
				Donnee.Valeur = Element.Valeur;
				Keys = "";
				InfoTags.Clear();
				if (text != "")
				{
					string[] array = text.Split(';');
					foreach (string text2 in array)
					{
						string[] array2 = text2.Split('-');
						string text3 = "";
						// A reference with no occurrence suffix gets "-1". One with three parts,
						// or a second part of up to two characters, is used as is.
						if (array2.Length == 1)
						{
							text3 = text2 + "-1";
						}
						else if (array2.Length == 3 || array2[1].Length <= 2)
						{
							text3 = text2;
						}
						else
						{
							text3 = text2 + "-1";
						}
						if (Element.Segment.DicSElements.ContainsKey(text3))
						{
							mellaNia.NextGenEDI.Structure.Element element = Element.Segment.DicSElements[text3];
							InfoTags.Add(new Infos(element.Code, element.Valeur));
							Keys = Keys + "-" + element.Code + "-" + element.Valeur;
						}
					}
					if (Keys.Length > 0)
					{
						Keys = Keys.Substring(1);
					}
				}
			}

			internal string GetKey()
			{
				return Keys;
			}

			/// <summary>
			/// Formats an EDIFACT date by format code. Two-digit years below 50 map to 20xx and
			/// others to 19xx; for example, "101" with "240315" gives "2024-03-15". Unknown codes
			/// or all-zero parts return Value unchanged, and any parse error returns a message
			/// instead of throwing.
			/// </summary>
			public string Date2379(string Param, string Value)
			{
				int importance = 0;
				int importance2 = 0;
				int importance3 = 0;
				int importance4 = 0;
				int importance5 = 0;
				int importance6 = 0;
				int importance7 = 0;
				int importance8 = 0;
				int importance9 = 0;
				int importance10 = 0;
				int importance11 = 0;
				int importance12 = 0;
				try
				{
					switch (Param)
					{
					case "2":
						importance = Convert.ToInt32(Value.Substring(4, 2));
						importance = ((importance < 50) ? (importance + 2000) : (importance + 1900));
						importance2 = Convert.ToInt32(Value.Substring(2, 2));
						importance3 = Convert.ToInt32(Value.Substring(0, 2));
						break;
					case "101":
						importance = Convert.ToInt32(Value.Substring(0, 2));
						importance = ((importance < 50) ? (importance + 2000) : (importance + 1900));
						importance2 = Convert.ToInt32(Value.Substring(2, 2));
						importance3 = Convert.ToInt32(Value.Substring(4, 2));
						break;
					case "102":
						importance = Convert.ToInt32(Value.Substring(0, 4));
						importance2 = Convert.ToInt32(Value.Substring(4, 2));
						importance3 = Convert.ToInt32(Value.Substring(6, 2));
						break;
					case "201":
						importance = Convert.ToInt32(Value.Substring(0, 2));
						importance = ((importance < 50) ? (importance + 2000) : (importance + 1900));
						importance2 = Convert.ToInt32(Value.Substring(2, 2));
						importance3 = Convert.ToInt32(Value.Substring(4, 2));
						importance4 = Convert.ToInt32(Value.Substring(6, 2));
						importance5 = Convert.ToInt32(Value.Substring(8, 2));
						break;
					case "203":
						importance = Convert.ToInt32(Value.Substring(0, 4));
						importance2 = Convert.ToInt32(Value.Substring(4, 2));
						importance3 = Convert.ToInt32(Value.Substring(6, 2));
						importance4 = Convert.ToInt32(Value.Substring(8, 2));
						importance5 = Convert.ToInt32(Value.Substring(10, 2));
						break;
					case "204":
						importance = Convert.ToInt32(Value.Substring(0, 4));
						importance2 = Convert.ToInt32(Value.Substring(4, 2));
						importance3 = Convert.ToInt32(Value.Substring(6, 2));
						importance4 = Convert.ToInt32(Value.Substring(8, 2));
						importance5 = Convert.ToInt32(Value.Substring(10, 2));
						importance6 = Convert.ToInt32(Value.Substring(12, 2));
						break;
					case "401":
						importance4 = Convert.ToInt32(Value.Substring(0, 2));
						importance5 = Convert.ToInt32(Value.Substring(2, 2));
						break;
					case "501":
						importance4 = Convert.ToInt32(Value.Substring(0, 2));
						importance5 = Convert.ToInt32(Value.Substring(2, 2));
						importance7 = Convert.ToInt32(Value.Substring(4, 2));
						importance8 = Convert.ToInt32(Value.Substring(6, 2));
						break;
					case "502":
						importance4 = Convert.ToInt32(Value.Substring(0, 2));
						importance5 = Convert.ToInt32(Value.Substring(2, 2));
						importance6 = Convert.ToInt32(Value.Substring(4, 2));
						// Offsets skip the character at 6, which separates the two times of this
						// range.
						importance7 = Convert.ToInt32(Value.Substring(7, 2));
						importance8 = Convert.ToInt32(Value.Substring(9, 2));
						importance9 = Convert.ToInt32(Value.Substring(11, 2));
						break;
					case "609":
						importance = Convert.ToInt32(Value.Substring(0, 2));
						importance = ((importance < 50) ? (importance + 2000) : (importance + 1900));
						importance2 = Convert.ToInt32(Value.Substring(2, 2));
						break;
					case "610":
						importance = Convert.ToInt32(Value.Substring(0, 4));
						importance2 = Convert.ToInt32(Value.Substring(4, 2));
						break;
					case "717":
						importance = Convert.ToInt32(Value.Substring(0, 2));
						importance = ((importance < 50) ? (importance + 2000) : (importance + 1900));
						importance2 = Convert.ToInt32(Value.Substring(2, 2));
						importance3 = Convert.ToInt32(Value.Substring(4, 2));
						importance10 = Convert.ToInt32(Value.Substring(7, 2));
						importance10 = ((importance10 < 50) ? (importance10 + 2000) : (importance10 + 1900));
						importance11 = Convert.ToInt32(Value.Substring(9, 2));
						importance12 = Convert.ToInt32(Value.Substring(11, 2));
						break;
					case "718":
						importance = Convert.ToInt32(Value.Substring(0, 4));
						importance2 = Convert.ToInt32(Value.Substring(4, 2));
						importance3 = Convert.ToInt32(Value.Substring(6, 2));
						importance10 = Convert.ToInt32(Value.Substring(9, 4));
						importance11 = Convert.ToInt32(Value.Substring(13, 2));
						importance12 = Convert.ToInt32(Value.Substring(15, 2));
						break;
					case "20E":
						importance = Convert.ToInt32(Value.Substring(0, 4));
						importance2 = Convert.ToInt32(Value.Substring(4, 2));
						importance3 = Convert.ToInt32(Value.Substring(6, 2));
						importance4 = Convert.ToInt32(Value.Substring(8, 2));
						importance5 = Convert.ToInt32(Value.Substring(10, 2));
						importance6 = Convert.ToInt32(Value.Substring(12, 2));
						// The second half starts at 15, after one separator character following
						// the first 14 digits.
						importance10 = Convert.ToInt32(Value.Substring(15, 4));
						importance11 = Convert.ToInt32(Value.Substring(19, 2));
						importance12 = Convert.ToInt32(Value.Substring(21, 2));
						importance7 = Convert.ToInt32(Value.Substring(23, 2));
						importance8 = Convert.ToInt32(Value.Substring(25, 2));
						importance9 = Convert.ToInt32(Value.Substring(27, 2));
						break;
					}
					string text = "";
					// A part equal to zero is treated as absent, so day 00 or hour 00 drops that
					// segment of the output.
					if (importance != 0)
					{
						text += $"{importance:0000}-{importance2:00}";
						if (importance3 != 0)
						{
							text += $"-{importance3:00}";
						}
					}
					if (importance4 != 0)
					{
						if (text != "")
						{
							text += " ";
						}
						// Seconds print as 00 when the code carries none.
						text += $"{importance4:00}:{importance5:00}:{importance6:00}";
					}
					if (importance10 != 0)
					{
						if (text != "")
						{
							text += " ";
						}
						if (text != "")
						{
							text += $"{importance10:0000}-{importance11:00}";
						}
						if (importance12 != 0)
						{
							text += $"-{importance12:00}";
						}
					}
					if (importance7 != 0)
					{
						if (text != "")
						{
							text += " ";
						}
						text += $"{importance7:00}:{importance8:00}:{importance9:00}";
					}
					return (text == "") ? Value : text;
				}
				catch
				{
					return LoadResources.LoadPack.StringFormat("{0} : Erreur de date paramètre {1}", Value, Param);
				}
			}
		}

		/// <summary>
		/// Dictionaries are not serialized directly; ToXml copies them into the Sav lists and
		/// LoadXML rebuilds them by key, so the keys must be unique or Add throws.
		/// </summary>
		public class ParametreNextGenEDI : TemplateObjet.SerializableXml<ParametreNextGenEDI>
		{
			public bool LigneEntete;

			public string DefautEntete = "";

			public readonly List<string> OrdreOriginal = new List<string>();

			[NonSerialized]
			[XmlIgnore]
			public readonly TemplateObjet.DictionaryBis<string, TagOptions> Export = new TemplateObjet.DictionaryBis<string, TagOptions>();

			[NonSerialized]
			[XmlIgnore]
			public readonly TemplateObjet.DictionaryBis<string, ListExport> ExportShort = new TemplateObjet.DictionaryBis<string, ListExport>();

			[XmlIgnore]
			[NonSerialized]
			public readonly TemplateObjet.DictionaryBis<string, OrdreNewLigne> NewLigne = new TemplateObjet.DictionaryBis<string, OrdreNewLigne>();

			[NonSerialized]
			[XmlIgnore]
			public readonly TemplateObjet.DictionaryBis<string, TypeColonne> NewTypeColonne = new TemplateObjet.DictionaryBis<string, TypeColonne>();

			public List<TagOptions> SavExport = new List<TagOptions>();

			public List<OrdreNewLigne> SavNewLigne = new List<OrdreNewLigne>();

			public List<TypeColonne> SavNewTypeColonne = new List<TypeColonne>();

			public List<ListExport> SavNewExportShort = new List<ListExport>();

			public ParametreNextGenEDI()
			{
			}

			public override string ToXml()
			{
				SavExport = Export.ToList();
				SavNewLigne = NewLigne.ToList();
				SavNewTypeColonne = NewTypeColonne.ToList();
				SavNewExportShort = ExportShort.ToList();
				return base.ToXml();
			}

			public static ParametreNextGenEDI LoadXML(string DonneeXml)
			{
				ParametreNextGenEDI parametreNextGenEDI = LoadFromXML(DonneeXml);
				foreach (TagOptions savExport in parametreNextGenEDI.SavExport)
				{
					// Export is keyed by KeyDic, so KeyDic must hold the long key set when the
					// entry was added.
					parametreNextGenEDI.Export.Add(savExport.KeyDic, savExport);
				}
				foreach (OrdreNewLigne savNewLigne in parametreNextGenEDI.SavNewLigne)
				{
					parametreNextGenEDI.NewLigne.Add(savNewLigne.Cle, savNewLigne);
				}
				foreach (TypeColonne savNewTypeColonne in parametreNextGenEDI.SavNewTypeColonne)
				{
					parametreNextGenEDI.NewTypeColonne.Add(savNewTypeColonne.Cle, savNewTypeColonne);
				}
				foreach (ListExport savNewExportShort in parametreNextGenEDI.SavNewExportShort)
				{
					parametreNextGenEDI.ExportShort.Add(savNewExportShort.Cle, savNewExportShort);
				}
				return parametreNextGenEDI;
			}
		}

		public class TypeColonne
		{
			public string Cle = "";

			public string Type = "";

			public TypeColonne()
			{
			}

			public TypeColonne(string Cle, string Type)
			{
				this.Cle = Cle;
				this.Type = Type;
			}
		}

		public class ListExport
		{
			public string Cle = "";

			public List<string> Export = new List<string>();

			public ListExport()
			{
			}

			public ListExport(string Cle)
			{
				this.Cle = Cle;
			}
		}

		public class OrdreNewLigne
		{
			public int Ordre;

			private string _Champ = "";

			public string Cle = "";

			public bool RetLigne;

			public readonly List<string> Cles = new List<string>();

			public string Champ
			{
				get
				{
					return _Champ;
				}
				set
				{
					// Null is stored as "", which NewLigne compares against.
					_Champ = ((value != null) ? value : "");
				}
			}

			public OrdreNewLigne()
			{
			}

			public OrdreNewLigne(int Ordre, string Cle, string Champ)
			{
				this.Ordre = Ordre;
				this.Cle = Cle;
				this.Champ = Champ;
			}
		}

		private class _SortNewligne : IComparer<OrdreNewLigne>
		{
			public int Compare(OrdreNewLigne x, OrdreNewLigne y)
			{
				// Breaks are ordered by their position in the EDI model. _CalculFirst depends on a
				// nested break directly following its parent.
				return x.Ordre.CompareTo(y.Ordre);
			}
		}

		private class LigneEncours
		{
			public string[] NewLigneEnCours;

			public int NbDonnee;

			public bool First = true;

			/// <summary>
			/// Max is the column count; with a default header, column 0 holds it.
			/// </summary>
			public LigneEncours(int Max, string Default)
			{
				NewLigneEnCours = new string[Max];
				if (Default != "" && Max > 0)
				{
					NewLigneEnCours[0] = Default;
				}
			}
		}

		internal class _Segment
		{
			public List<_ChampSegment> ChampSegments;

			public static List<_Segment> Extraction(UNA UNA, string Ligne)
			{
				List<_Segment> list = new List<_Segment>();
				string[] array = Ligne.Split(UNA.Donnee);
				foreach (string ligne in array)
				{
					_Segment item = new _Segment
					{
						ChampSegments = _ChampSegment.Extraction(UNA, ligne)
					};
					list.Add(item);
				}
				return list;
			}
		}

		internal class _ChampSegment
		{
			public string Champ = "";

			public static List<_ChampSegment> Extraction(UNA UNA, string Ligne)
			{
				List<_ChampSegment> list = new List<_ChampSegment>();
				string[] array = Ligne.Split(UNA.Element);
				foreach (string text in array)
				{
					_ChampSegment _ChampSegment2 = new _ChampSegment();
					string champ = text.Replace(TagTerminaison, UNA.Terminaison.ToString()).Replace(TagDonnee, UNA.Donnee.ToString()).Replace(TagElement, UNA.Element.ToString())
						.Replace(TagDecimal, UNA.Decimal.ToString())
						.Replace(TagSuspensif, UNA.Suspensif.ToString());
					_ChampSegment2.Champ = champ;
					list.Add(_ChampSegment2);
				}
				return list;
			}
		}

		internal class UNA
		{
			public readonly char Element;

			public readonly char Donnee;

			public readonly char Decimal;

			public readonly char Suspensif;

			public readonly char Terminaison;

			/// <summary>
			/// Separator positions are fixed: component at 3, data at 4, decimal at 5, release at
			/// 6, terminator at 8. Index 7 is not read. The string must have at least 9 characters.
			/// </summary>
			public UNA(string Ligne)
			{
				if (!(Ligne.Substring(0, 3).ToUpper() == "UNA"))
				{
					throw new UEG_Exception(16777338, new object[1] { $"{"UNA"} - {Ligne}" });
				}
				Element = Ligne[3];
				Donnee = Ligne[4];
				Decimal = Ligne[5];
				Suspensif = Ligne[6];
				Terminaison = Ligne[8];
			}

			public UNA()
				: this("UNA:+.? '")
			{
			}

			/// <summary>
			/// Falls back to the default separators when the file is shorter than 9 characters or
			/// does not begin with UNA.
			/// </summary>
			public static UNA Lecture(StreamReader File)
			{
				char[] array = new char[9];
				if (File.Read(array, 0, 9) == 9)
				{
					string text = "";
					char[] array2 = array;
					foreach (char c in array2)
					{
						text += c;
					}
					if (text.Substring(0, 3).ToUpper() == "UNA")
					{
						return new UNA(text);
					}
				}
				return new UNA();
			}

			public static UNA Lecture(string Fichier, System.Text.Encoding Encoding)
			{
				StreamReader streamReader = new StreamReader(Fichier, Encoding);
				try
				{
					return Lecture(streamReader);
				}
				finally
				{
					streamReader.Close();
				}
			}
		}

		private class LigneEdi
		{
			public string CodeSegment
			{
				get
				{
					string result = "";
					try
					{
						result = Segments[0].ChampSegments[0].Champ;
					}
					catch
					{
					}
					return result;
				}
			}

			public string Commentaire = "";

			public List<_Segment> Segments;

			/// <summary>
			/// Text after the first terminator is kept as Commentaire; only the part before it is
			/// split into elements.
			/// </summary>
			public static LigneEdi Extraction(UNA UNA, string Ligne)
			{
				LigneEdi ligneEdi = new LigneEdi();
				string[] array = Ligne.Split(UNA.Terminaison);
				if (array.Length > 1)
				{
					ligneEdi.Commentaire = array[1];
				}
				ligneEdi.Segments = _Segment.Extraction(UNA, array[0]);
				return ligneEdi;
			}

			public mellaNia.NextGenEDI.Structure.Segment ToSegment(mellaNia.NextGenEDI.Structure.Segment Segment, mellaNia.NextGenEDI.NextGenEDI NextGenEDI)
			{
				return Segment.ToSegment(NextGenEDI, Segments);
			}

			/// <summary>
			/// Builds an empty segment of the given code without the line's values.
			/// </summary>
			public mellaNia.NextGenEDI.Structure.Segment ToSegment(string Code, mellaNia.NextGenEDI.NextGenEDI NextGenEDI)
			{
				mellaNia.NextGenEDI.Structure.Segment segment = new mellaNia.NextGenEDI.Structure.Segment();
				segment.Code = Code;
				segment.Construction();
				return segment;
			}
		}
	}
}
