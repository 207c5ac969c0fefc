/*
 * Holds the export settings used by NextGenEDI and the small types that parse EDI lines.
 * ParametreNextGenEDI keeps the settings in dictionaries for lookups and mirrors them into lists
 * for XML: ToXml copies them out and LoadXML copies them back. TagOptions builds an export key
 * from referenced sibling elements and formats date values. UNA reads the separator characters
 * from the file header. LigneEdi, _Segment and _ChampSegment split a terminated line into groups
 * and fields with those separators and restore escaped characters. LigneEncours is the row buffer
 * that CSV building fills column by column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using logger;

namespace mellaNia.NextGenEDI
{
	public partial class NextGenEDI
	{
		/// <summary>
		/// Export settings of one element, stored in Export under KeyDic.
		/// </summary>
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

			/// <summary>
			/// Column index of the element in the CSV row. Being internal, it is not written to the
			/// XML; _CalculOrdre sets it again before each CSV build.
			/// </summary>
			internal int _SousOrdre;

			public Infos Donnee = new Infos();

			public List<Infos> InfoTags = new List<Infos>();

			/// <summary>
			/// Codes and values of the referenced elements joined with '-', built by SetKey. Empty
			/// when there is no column type or when no reference was found.
			/// </summary>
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
			/// Reads the column type set for the element's short key in its owning NextGenEDI; that
			/// type lists element references separated by ';'. Each reference found among the
			/// segment's elements adds its code and value to InfoTags and to Keys. Example:
			/// references resolving to elements with codes a and b and values 1 and 2 give Keys
			/// a-1-b-2.
			/// </summary>
			public void SetKey(mellaNia.NextGenEDI.Structure.Element Element)
			{
				string typeColonne = "";
				if (Element.Segment.NextGenEDI._Parametre.NewTypeColonne.ContainsKey(Element.GetKeyShort()))
				{
					typeColonne = Element.Segment.NextGenEDI._Parametre.NewTypeColonne[Element.GetKeyShort()].Type;
				}
				Donnee.Code = Element.Code;
				Donnee.Valeur = Element.Valeur;
				Keys = "";
				InfoTags.Clear();
				if (typeColonne != "")
				{
					string[] references = typeColonne.Split(';');
					foreach (string reference in references)
					{
						string[] parties = reference.Split('-');
						string cleElement = "";
						// A reference without '-' gets -1 appended. One with three parts, or whose
						// second part has at most two characters, is used as is; otherwise -1 is
						// appended. Example: X becomes X-1, X-12 stays as it is, and X-123 becomes
						// X-123-1.
						if (parties.Length == 1)
						{
							cleElement = reference + "-1";
						}
						else if (parties.Length == 3 || parties[1].Length <= 2)
						{
							cleElement = reference;
						}
						else
						{
							cleElement = reference + "-1";
						}
						if (Element.Segment.DicSElements.ContainsKey(cleElement))
						{
							mellaNia.NextGenEDI.Structure.Element element = Element.Segment.DicSElements[cleElement];
							InfoTags.Add(new Infos(element.Code, element.Valeur));
							Keys = Keys + "-" + element.Code + "-" + element.Valeur;
						}
					}
					// Drops the leading '-' left by the first append.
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
			/// Turns a fixed-position date or time value into yyyy-MM-dd HH:mm:ss text, with the
			/// layout chosen by Param. The character positions are fixed, so a value that is too
			/// short or not numeric lands in the catch and yields an error text instead. Example:
			/// Param 203 reads the year at 0-3, month at 4-5, day at 6-7, hour at 8-9 and minute at
			/// 10-11, and the seconds print as 00.
			/// </summary>
			public string Date2379(string Param, string Value)
			{
				int annee = 0;
				int mois = 0;
				int jour = 0;
				int heure = 0;
				int minute = 0;
				int seconde = 0;
				int heureFin = 0;
				int minuteFin = 0;
				int secondeFin = 0;
				int anneeFin = 0;
				int moisFin = 0;
				int jourFin = 0;
				try
				{
					switch (Param)
					{
					case "2":
						annee = Convert.ToInt32(Value.Substring(4, 2));
						// Two-digit years below 50 fall in the 2000s and the rest in the 1900s: 49
						// gives 2049 and 50 gives 1950.
						annee = ((annee < 50) ? (annee + 2000) : (annee + 1900));
						mois = Convert.ToInt32(Value.Substring(2, 2));
						jour = Convert.ToInt32(Value.Substring(0, 2));
						break;
					case "101":
						annee = Convert.ToInt32(Value.Substring(0, 2));
						annee = ((annee < 50) ? (annee + 2000) : (annee + 1900));
						mois = Convert.ToInt32(Value.Substring(2, 2));
						jour = Convert.ToInt32(Value.Substring(4, 2));
						break;
					case "102":
						annee = Convert.ToInt32(Value.Substring(0, 4));
						mois = Convert.ToInt32(Value.Substring(4, 2));
						jour = Convert.ToInt32(Value.Substring(6, 2));
						break;
					case "201":
						annee = Convert.ToInt32(Value.Substring(0, 2));
						annee = ((annee < 50) ? (annee + 2000) : (annee + 1900));
						mois = Convert.ToInt32(Value.Substring(2, 2));
						jour = Convert.ToInt32(Value.Substring(4, 2));
						heure = Convert.ToInt32(Value.Substring(6, 2));
						minute = Convert.ToInt32(Value.Substring(8, 2));
						break;
					case "203":
						annee = Convert.ToInt32(Value.Substring(0, 4));
						mois = Convert.ToInt32(Value.Substring(4, 2));
						jour = Convert.ToInt32(Value.Substring(6, 2));
						heure = Convert.ToInt32(Value.Substring(8, 2));
						minute = Convert.ToInt32(Value.Substring(10, 2));
						break;
					case "204":
						annee = Convert.ToInt32(Value.Substring(0, 4));
						mois = Convert.ToInt32(Value.Substring(4, 2));
						jour = Convert.ToInt32(Value.Substring(6, 2));
						heure = Convert.ToInt32(Value.Substring(8, 2));
						minute = Convert.ToInt32(Value.Substring(10, 2));
						seconde = Convert.ToInt32(Value.Substring(12, 2));
						break;
					case "401":
						heure = Convert.ToInt32(Value.Substring(0, 2));
						minute = Convert.ToInt32(Value.Substring(2, 2));
						break;
					case "501":
						heure = Convert.ToInt32(Value.Substring(0, 2));
						minute = Convert.ToInt32(Value.Substring(2, 2));
						heureFin = Convert.ToInt32(Value.Substring(4, 2));
						minuteFin = Convert.ToInt32(Value.Substring(6, 2));
						break;
					case "502":
						// Ranges skip one separator character between start and end: position 6
						// here and for 717, position 8 for 718 and position 14 for 20E.
						heure = Convert.ToInt32(Value.Substring(0, 2));
						minute = Convert.ToInt32(Value.Substring(2, 2));
						seconde = Convert.ToInt32(Value.Substring(4, 2));
						heureFin = Convert.ToInt32(Value.Substring(7, 2));
						minuteFin = Convert.ToInt32(Value.Substring(9, 2));
						secondeFin = Convert.ToInt32(Value.Substring(11, 2));
						break;
					case "609":
						annee = Convert.ToInt32(Value.Substring(0, 2));
						annee = ((annee < 50) ? (annee + 2000) : (annee + 1900));
						mois = Convert.ToInt32(Value.Substring(2, 2));
						break;
					case "610":
						annee = Convert.ToInt32(Value.Substring(0, 4));
						mois = Convert.ToInt32(Value.Substring(4, 2));
						break;
					case "717":
						annee = Convert.ToInt32(Value.Substring(0, 2));
						annee = ((annee < 50) ? (annee + 2000) : (annee + 1900));
						mois = Convert.ToInt32(Value.Substring(2, 2));
						jour = Convert.ToInt32(Value.Substring(4, 2));
						anneeFin = Convert.ToInt32(Value.Substring(7, 2));
						anneeFin = ((anneeFin < 50) ? (anneeFin + 2000) : (anneeFin + 1900));
						moisFin = Convert.ToInt32(Value.Substring(9, 2));
						jourFin = Convert.ToInt32(Value.Substring(11, 2));
						break;
					case "718":
						annee = Convert.ToInt32(Value.Substring(0, 4));
						mois = Convert.ToInt32(Value.Substring(4, 2));
						jour = Convert.ToInt32(Value.Substring(6, 2));
						anneeFin = Convert.ToInt32(Value.Substring(9, 4));
						moisFin = Convert.ToInt32(Value.Substring(13, 2));
						jourFin = Convert.ToInt32(Value.Substring(15, 2));
						break;
					case "20E":
						annee = Convert.ToInt32(Value.Substring(0, 4));
						mois = Convert.ToInt32(Value.Substring(4, 2));
						jour = Convert.ToInt32(Value.Substring(6, 2));
						heure = Convert.ToInt32(Value.Substring(8, 2));
						minute = Convert.ToInt32(Value.Substring(10, 2));
						seconde = Convert.ToInt32(Value.Substring(12, 2));
						anneeFin = Convert.ToInt32(Value.Substring(15, 4));
						moisFin = Convert.ToInt32(Value.Substring(19, 2));
						jourFin = Convert.ToInt32(Value.Substring(21, 2));
						heureFin = Convert.ToInt32(Value.Substring(23, 2));
						minuteFin = Convert.ToInt32(Value.Substring(25, 2));
						secondeFin = Convert.ToInt32(Value.Substring(27, 2));
						break;
					}
					// Each part is written only when it is non-zero. A year of 0 drops the date,
					// an hour of 00 drops the whole time even when minutes are set, and a day of
					// 00 leaves only year and month, as with Param 609 and 610.
					string resultat = "";
					if (annee != 0)
					{
						resultat += $"{annee:0000}-{mois:00}";
						if (jour != 0)
						{
							resultat += $"-{jour:00}";
						}
					}
					if (heure != 0)
					{
						if (resultat != "")
						{
							resultat += " ";
						}
						resultat += $"{heure:00}:{minute:00}:{seconde:00}";
					}
					if (anneeFin != 0)
					{
						if (resultat != "")
						{
							resultat += " ";
						}
						// Without a start part, the end year and month are not written.
						if (resultat != "")
						{
							resultat += $"{anneeFin:0000}-{moisFin:00}";
						}
						if (jourFin != 0)
						{
							resultat += $"-{jourFin:00}";
						}
					}
					if (heureFin != 0)
					{
						if (resultat != "")
						{
							resultat += " ";
						}
						resultat += $"{heureFin:00}:{minuteFin:00}:{secondeFin:00}";
					}
					// Unknown Param values and all-zero parts return the input unchanged.
					return (resultat == "") ? Value : resultat;
				}
				catch
				{
					return LoadResources.LoadPack.StringFormat("{0} : Erreur de date paramètre {1}", Value, Param);
				}
			}
		}

		/// <summary>
		/// Export settings for one NextGenEDI instance. The four dictionaries are ignored by the
		/// XML serializer and travel through the Sav lists instead.
		/// </summary>
		public class ParametreNextGenEDI : TemplateObjet.SerializableXml<ParametreNextGenEDI>
		{
			/// <summary>
			/// Set by _CalculOrdre: true when rows carry a label in column 0.
			/// </summary>
			public bool LigneEntete;

			public string DefautEntete = "";

			/// <summary>
			/// Long keys of exported elements in column order; _CalculOrdre assigns columns
			/// following this list.
			/// </summary>
			public readonly List<string> OrdreOriginal = new List<string>();

			/// <summary>
			/// Exported element settings, keyed by long key.
			/// </summary>
			[NonSerialized]
			[XmlIgnore]
			public readonly TemplateObjet.DictionaryBis<string, TagOptions> Export = new TemplateObjet.DictionaryBis<string, TagOptions>();

			/// <summary>
			/// Long keys grouped under their element's short key, so that a column type change can
			/// drop them together.
			/// </summary>
			[NonSerialized]
			[XmlIgnore]
			public readonly TemplateObjet.DictionaryBis<string, ListExport> ExportShort = new TemplateObjet.DictionaryBis<string, ListExport>();

			/// <summary>
			/// New-line rules, keyed by the short key of the segment that triggers them.
			/// </summary>
			[XmlIgnore]
			[NonSerialized]
			public readonly TemplateObjet.DictionaryBis<string, OrdreNewLigne> NewLigne = new TemplateObjet.DictionaryBis<string, OrdreNewLigne>();

			/// <summary>
			/// Column type per element short key, read by TagOptions.SetKey.
			/// </summary>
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

			/// <summary>
			/// Copies the dictionaries into the serializable lists before the base serializes, so
			/// the XML reflects their current content.
			/// </summary>
			public override string ToXml()
			{
				SavExport = Export.ToList();
				SavNewLigne = NewLigne.ToList();
				SavNewTypeColonne = NewTypeColonne.ToList();
				SavNewExportShort = ExportShort.ToList();
				return base.ToXml();
			}

			/// <summary>
			/// After deserializing, refills each dictionary from its saved list. Export is keyed by
			/// KeyDic, which AddRemoveDonnee sets to the long key.
			/// </summary>
			public static ParametreNextGenEDI LoadXML(string DonneeXml)
			{
				ParametreNextGenEDI parametreNextGenEDI = LoadFromXML(DonneeXml);
				foreach (TagOptions savExport in parametreNextGenEDI.SavExport)
				{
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

			/// <summary>
			/// References to other elements, separated by ';', as read by TagOptions.SetKey.
			/// </summary>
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

		/// <summary>
		/// Long keys exported under one short key, so that a column type change can find them all.
		/// </summary>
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

		/// <summary>
		/// Rule that starts or continues an output row at a segment. Ordre comes from the segment's
		/// OrdreEDI and sorts the rules. Cle is the segment's short key and also the prefix of the
		/// export keys the rule claims. Cles is refilled by _CalculOrdre.
		/// </summary>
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
					// Kept non-null because NewLigne and _CalculOrdre compare it with an empty
					// string.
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
				return x.Ordre.CompareTo(y.Ordre);
			}
		}

		/// <summary>
		/// Row being built: NewLigneEnCours holds one cell per column, NbDonnee counts the values
		/// written, and First stays true while the row has not yet been added to the output list.
		/// </summary>
		private class LigneEncours
		{
			public string[] NewLigneEnCours;

			public int NbDonnee;

			public bool First = true;

			public LigneEncours(int Max, string Default)
			{
				NewLigneEnCours = new string[Max];
				// The default header goes to column 0, the label column.
				if (Default != "" && Max > 0)
				{
					NewLigneEnCours[0] = Default;
				}
			}
		}

		internal class _Segment
		{
			public List<_ChampSegment> ChampSegments;

			/// <summary>
			/// Splits the segment text on the data separator into groups and splits each group into
			/// fields.
			/// </summary>
			public static List<_Segment> Extraction(UNA UNA, string Ligne)
			{
				List<_Segment> segments = new List<_Segment>();
				string[] lignes = Ligne.Split(UNA.Donnee);
				foreach (string ligne in lignes)
				{
					_Segment segment = new _Segment
					{
						ChampSegments = _ChampSegment.Extraction(UNA, ligne)
					};
					segments.Add(segment);
				}
				return segments;
			}
		}

		internal class _ChampSegment
		{
			public string Champ = "";

			/// <summary>
			/// Splits a group on the element separator, then turns the placeholder tags back into
			/// the separator characters they stood for. The tags are restored only after splitting,
			/// so escaped separators stay inside their field.
			/// </summary>
			public static List<_ChampSegment> Extraction(UNA UNA, string Ligne)
			{
				List<_ChampSegment> champs = new List<_ChampSegment>();
				string[] textes = Ligne.Split(UNA.Element);
				foreach (string texte in textes)
				{
					_ChampSegment champSegment = new _ChampSegment();
					string champ = texte.Replace(TagTerminaison, UNA.Terminaison.ToString()).Replace(TagDonnee, UNA.Donnee.ToString()).Replace(TagElement, UNA.Element.ToString())
						.Replace(TagDecimal, UNA.Decimal.ToString())
						.Replace(TagSuspensif, UNA.Suspensif.ToString());
					champSegment.Champ = champ;
					champs.Add(champSegment);
				}
				return champs;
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
			/// Takes the separators from fixed positions 3 to 6 and 8 of the header text; position
			/// 7 is not read. With the default header, ':' goes to Element, '+' to Donnee, '.' to
			/// Decimal, '?' to Suspensif and the apostrophe to Terminaison.
			/// </summary>
			public UNA(string Ligne)
			{
				if (!(Ligne.Substring(0, 3).ToUpper() == "UNA"))
				{
					throw new UEG_Exception(16777338, new object[1] { $"UNA - {Ligne}" });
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
			/// Reads the first nine characters. When they start with UNA, in any letter case, they
			/// give the separators; otherwise, or when fewer than nine characters are available,
			/// the default separators are used.
			/// </summary>
			public static UNA Lecture(StreamReader File)
			{
				char[] entete = new char[9];
				if (File.Read(entete, 0, 9) == 9)
				{
					string ligneUNA = "";
					foreach (char c in entete)
					{
						ligneUNA += c;
					}
					if (ligneUNA.Substring(0, 3).ToUpper() == "UNA")
					{
						return new UNA(ligneUNA);
					}
				}
				return new UNA();
			}

			/// <summary>
			/// Uses its own reader and closes it, so the main read in Analyse starts again at the
			/// beginning of the file.
			/// </summary>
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
			/// <summary>
			/// Code of the segment: the first field of the first group, or empty when the line has
			/// no fields.
			/// </summary>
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
			/// Splits on the terminator. The text before it is the segment, and the text after the
			/// first terminator is kept as Commentaire. Escaped terminators are already tags at
			/// this point, so they do not split here.
			/// </summary>
			public static LigneEdi Extraction(UNA UNA, string Ligne)
			{
				LigneEdi ligneEdi = new LigneEdi();
				string[] parties = Ligne.Split(UNA.Terminaison);
				if (parties.Length > 1)
				{
					ligneEdi.Commentaire = parties[1];
				}
				ligneEdi.Segments = _Segment.Extraction(UNA, parties[0]);
				return ligneEdi;
			}

			public mellaNia.NextGenEDI.Structure.Segment ToSegment(mellaNia.NextGenEDI.Structure.Segment Segment, mellaNia.NextGenEDI.NextGenEDI NextGenEDI)
			{
				// Builds a segment from the model, filled with this line's groups.
				return Segment.ToSegment(NextGenEDI, Segments);
			}

			/// <summary>
			/// Builds a segment from a code alone, without a model; ReturnSegment uses it for the
			/// unexpected lines kept under BGM.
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
