/*
 * Base class for file importers. Importer resets the error count and log, and outside graphical
 * mode skips a file whose MD5, size and import type are already in the filecontrol table. It can
 * load a forced currency set, then has a LecteurFile read the file, sending each line through
 * TraitmentEntete to the subclass's Import. Fin runs after reading, and outside graphical mode
 * Enregistrement runs only while _ToBeContinue is true. The helpers build and check article codes,
 * resolve reference numbers through per-type caches that queue inserts for unknown codes, parse
 * dates and cache currencies per store, all counting problems in _CptError.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using TemplateObjet;
using logger;
using GestionBase.ClassWrite;
using TemplateObjet.API;
using JaldaNex;
using mellaNia;
using mellaNia.Common;
using RepGestionBase.Utilitaire;
using mellaNia.EDI;
using RepGestionSQL;

namespace mellaNia.Utilitaire
{
	public abstract class Extracteur
	{
		#region Déclaration
		#region Instruction
		/// <summary>
		/// Lookup templates: {0} is the code and {1} the referencier number, both with single
		/// quotes doubled by _CalculNo. Rows with quarantaine set are never matched.
		/// _RSousFamilleNormal takes only {0}.
		/// </summary>
		protected internal const string _RMagasin = "SELECT no_magasin FROM ref_magasin WHERE code_magasin = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RCollection = "SELECT no_collection FROM ref_collection WHERE code_collection = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RSaison = "SELECT no_saison FROM ref_saison WHERE code_saison = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RMarque = "SELECT no_marque FROM ref_marque WHERE code_marque = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RCat1 = "SELECT no_categorie1 FROM ref_categorie1 WHERE code_categorie1 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RCat2 = "SELECT no_categorie2 FROM ref_categorie2 WHERE code_categorie2 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RCat3 = "SELECT no_categorie3 FROM ref_categorie3 WHERE code_categorie3 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RCat4 = "SELECT no_categorie4 FROM ref_categorie4 WHERE code_categorie4 = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RSousFamille = "SELECT no_sous_famille FROM ref_sous_famille WHERE code_sous_famille = '{0}' AND no_param_referencier = '{1}' AND quarantaine = 0";
		protected internal const string _RSousFamilleNormal = "SELECT no_sous_famille FROM sous_famille WHERE code_rfs = '{0}' AND quarantaine = 0";
		#endregion
		#region Interface
		/// <summary>
		/// Host object that supplies the log writer, the SQL connection, number lookups and
		/// messages to every helper below.
		/// </summary>
		protected internal IExtracteur _IExtracteur;
		/// <summary>
		/// Set by ControleDuFichier and read by AddControlFile, so the control check must run for
		/// the current file before AddControlFile is used.
		/// </summary>
		protected string MD5 = "";
		#endregion
		#region Variable
		protected string _No_Param_Referencier  ="";
		protected string _No_Collection = "";
		protected string _No_Monnaies = "";
		protected TemplateObjet.ParamsControl.ParamsValues _UserParams;
		protected OptionImp _OptionImp;
		protected bool _ForcerMonnaies;
		protected LMonnaies _Monnaies;
		/// <summary>
		/// Currency sets keyed by store number, filled by RetourMonnaiesMagasin. Importer never
		/// clears it, so entries live as long as the instance.
		/// </summary>
		private Dictionary<string,LMonnaies> _MagMonnaies = new Dictionary<string, LMonnaies>();
		#endregion
		#region Composants
		protected string _FileName = "";
		/// <summary>
		/// Importer sets this to true at the start of each run; if it is false after reading,
		/// Enregistrement is skipped and a message says nothing will be imported.
		/// </summary>
		protected bool _ToBeContinue = true;
		protected internal InfoImportation _InfoImportation;
		protected Instructions _Instructions = new Instructions();
		#endregion
		#region Variable
		/// <summary>
		/// Caches for _CalculNo mapping a code to its number. An unknown code is stored with "" so
		/// its error message and insert are issued only once per code.
		/// </summary>
		protected internal Dictionary<string,string> _ErrCategorie1 = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrCategorie2 = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrCategorie3 = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrCategorie4 = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrSaison = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrMarque = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrMagasin = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrCollection = new Dictionary<string,string>();
		protected internal Dictionary<string,string> _ErrSous_Famille = new Dictionary<string,string>();
		/// <summary>
		/// Passed by ref as OpenX to _CalculNo, which sets it to true once an unknown code has
		/// queued an insert for that table.
		/// </summary>
		protected internal bool _OpenSous_Famille = false;
		protected internal bool _OpenCollection = false;
		protected internal bool _OpenMagasin = false;
		protected internal bool _OpenSaison = false;
		protected internal bool _OpenMarque = false;
		protected internal bool _OpenCategorie1 = false;
		protected internal bool _OpenCategorie2 = false;
		protected internal bool _OpenCategorie3 = false;
		protected internal bool _OpenCategorie4 = false;
		#endregion
		#region Control
		/// <summary>
		/// Reset by Importer, then raised by MessageErr, by WriteException and by the count
		/// returned from the file reader.
		/// </summary>
		protected int _CptError = 0;
		#endregion
		#endregion
		#region Interface
		/// <summary>
		/// Called once per accepted line. Cpt is the index of the line's header in the configured
		/// header list, or 0 when header matching is off.
		/// </summary>
		protected abstract void Import(ProgressTraitment Source,int Cpt,string Ligne);
		protected abstract void Init(ProgressTraitment Source);
		protected abstract void Fin(ProgressTraitment Source);
		public abstract void Enregistrement(ProgressTraitment Source);
		#endregion
		#region Accecer
		public string No_Log
		{
			get
			{
				return _IExtracteur._No_LogApplicatif;
			}
		}
		public RepGestionBase.Utilitaire.Typeligne Typeligne
		{
			get{
				// Falls back to Information while no log writer exists yet.
				if (_IExtracteur.LogWriter != null)
					return _IExtracteur.LogWriter.NiveauErreur;
				else
					return RepGestionBase.Utilitaire.Typeligne.Information;
			}
		}
		public int CptError
		{
			get
			{
				return _CptError;
			}
		}
		public IExtracteur IExtracteur
		{
			get
			{
				return _IExtracteur;
			}
		}
		public abstract TImp TypeImport{get;}
		public OptionImp OptionImp
		{
			get
			{
				return _OptionImp;
			}
		}
		#endregion
		#region Constructeur
		/// <summary>
		/// TypeImport is abstract and is read here, so a subclass override runs before the subclass
		/// constructor body and must not rely on fields that constructor sets. The value picks
		/// which InfoImportation settings this importer uses.
		/// </summary>
		public Extracteur(IExtracteur IExtracteur,TemplateObjet.ParamsControl.ParamsValues UserParams,OptionImp OptionImp,string No_Param_Referencier,string No_Collection,bool ForcerMonnaies,string No_Monnaies)
		{	
			_OptionImp = OptionImp;
			this._No_Param_Referencier = No_Param_Referencier;
			this._No_Collection = No_Collection;
			this._UserParams = UserParams;
			_IExtracteur = IExtracteur;
			_InfoImportation = _OptionImp[TypeImport];
			_ForcerMonnaies = ForcerMonnaies;
			_No_Monnaies = No_Monnaies;
		}
		#endregion
		#region Importer
		public virtual void Importer(string FileName,ProgressTraitment Source)
		{
			// Runs share the counters, caches and _Instructions of this instance, so concurrent
			// calls on it are serialized.
			lock(this)
			{
				_CptError = 0;
				_ToBeContinue = true;
				_FileName = FileName;
				// A new log writer is created on every graphical run or when none exists;
				// otherwise messages go on into the existing writer.
				if (_IExtracteur.Graphique || _IExtracteur.LogWriter == null)
					_IExtracteur.LogWriter = new LogWriter(LoadPack.StringFormat("Importation : {0}",EnumDescription.ReturnDescription(TypeImport)),TypeLogApplicatif.Importation);
				Init(Source);
				// The return on an already-processed file happens before the try block, so the
				// finally block's WriteLog does not run for a skipped file.
				if (!_IExtracteur.Graphique)
				{
					if (ControleDuFichier(Source,FileName))
					{
						MessageErr(LoadPack.StringFormat("Le fichier \"{0}\" a déjà été traité. Il est donc ignoré",new FileInfo(FileName).Name.ToUpper()));
						return;
					}
					else
						_IExtracteur.Message(LoadPack.StringFormat("Traitement du fichier \"{0}\"",new FileInfo(FileName).Name.ToUpper()));
				}
				// With forced currency, _Monnaies is loaded for _No_Monnaies at today's date
				// through the raw-reader callback before any line is read.
				if (_ForcerMonnaies)
				{
					SQLDirectReader readMonnaies = new SQLDirectReader(_IExtracteur.SqlConnection);
					readMonnaies.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readMonnaies_RawTraitement);
					readMonnaies.Execute(Source);
				}
				try
				{
					LecteurFile lecteur;
					// The reader calls TraitmentEntete for each line; the error count returned by
					// Run is added to _CptError.
					lecteur = LecteurFile.ReturnLecteurEDI(_FileName,_InfoImportation,new LecteurFile.TraitmentEntete(TraitmentEntete),_IExtracteur,TypeImport);
					_CptError += lecteur.Run(Source);
					Fin(Source);
					if (!_IExtracteur.Graphique)
					{
						if (_ToBeContinue)
							Enregistrement(Source);
						else
							IExtracteur.Message(LoadPack.Translate("Il y a eu des erreurs rien ne sera importer"));
					}
					IExtracteur.Message(LoadPack.Translate("Traitement terminé"));
				}
				catch(Exception e)
				{
					WriteException(e);
					Source.ContextReturnData = e;
				}
				finally
				{
					IExtracteur.WriteLog(Source);
				}
			}
		}
		private void readMonnaies_RawTraitement(SQLDirectReader Reader)
		{
			_Monnaies = LMonnaies.CreateOnMonnaies(_No_Monnaies,DateTime.Today,Reader);
		}
		/// <summary>
		/// When the EnteteLigne field is active, its value is looked up in the lowercased semicolon
		/// list from EnteteDeLigne. With the list "Ent;Lig" and a field value of "lig", the index
		/// is 1 and Import gets 1. The match is case-sensitive against the lowercased list, and a
		/// line whose header is not found is dropped without any message.
		/// </summary>
		protected virtual void TraitmentEntete(ProgressTraitment Source, string Ligne)
		{
			InfoChamp InfonoEntete = _InfoImportation[ChampDImportation.EnteteLigne];
			if (InfonoEntete != null && InfonoEntete.Actif)
			{
				string[] listeEntete = _InfoImportation[OptionImportion.EnteteDeLigne].String.ToLower().Split(';');
				bool trouveEntete = false;
				int cptEntete = 0;
				foreach(string Entete in listeEntete)
				{
					if(InfonoEntete.Champ == Entete)
					{
						trouveEntete = true;
						break;
					}
					cptEntete++;
				}
				if (trouveEntete)
					_Import(Source,cptEntete,Ligne);
			}
			else
				_Import(Source,0,Ligne);
		}
		#endregion
		#region Erreur
		public void WriteException(Exception e)
		{
			_CptError++;
			// Exceptions are counted here as well as logged, so they show up in CptError.
			IExtracteur.WriteException(e);
		}
		private void _Import(ProgressTraitment Source,int Cpt,string Ligne)
		{
			Import(Source,Cpt,Ligne);
		}
		/// <summary>
		/// Cuts the value to DChamp.Taille characters: "ABCDEFG" with a size of 5 gives "ABCDE",
		/// and shorter values come back unchanged.
		/// </summary>
		protected internal string ALaBonneTaille(string Donnne,DescriptionChamp DChamp)
		{
			return Donnne.Substring(0,Math.Min(Convert.ToInt32(DChamp.Taille),Donnne.Length));
		}
		#endregion
		#region Gencod
		/// <summary>
		/// Returns "" for non-model imports when RechercheModele is on. With ConstArt, the four
		/// block fields are put into FormatArt, or joined end to end by default: blocks "00",
		/// "123", "45" and "" give "0012345", then "12345" after leading zeros are trimmed. Unless
		/// CodeBizarre is set, the result must be numeric, and CalCle makes Ean13.CalculEan produce
		/// the value returned. A non-numeric value is logged as an error and gives "".
		/// </summary>
		protected string Gencod(string ligne)
		{
			if (_InfoImportation[OptionImportion.RechercheModele].TBool==TBool.True && TypeImport!= TImp.Modele)
				return "";

			InfoChamp champ = _InfoImportation[ChampDImportation.Gencod];
			if (_InfoImportation[OptionImportion.ConstArt].TBool == TBool.True)
			{
				string format = _InfoImportation[OptionImportion.FormatArt].String;
				if (format=="")
					format = "{0}{1}{2}{3}";
				InfoChamp c1 = _InfoImportation[ChampDImportation.blockArt1];
				InfoChamp c2 = _InfoImportation[ChampDImportation.blockArt2];
				InfoChamp c3 = _InfoImportation[ChampDImportation.blockArt3];
				InfoChamp c4 = _InfoImportation[ChampDImportation.blockArt4];
				string concat = string.Format(format,c1.Champ,c2.Champ,c3.Champ,c4.Champ);
				if(_InfoImportation[OptionImportion.CodeBizarre].TBool != TBool.True)
				{
					concat = concat.Trim().TrimStart('0');
					if (concat=="")
						return "";
					if(Ean13.Numeric(concat))
					{
						if (_InfoImportation[OptionImportion.CalCle].TBool == TBool.True)
							return Ean13.CalculEan(concat);
						else
							return concat;
					}
					else
					{
						MessageErr(LoadPack.StringFormat("Erreur sur le code ean ({0}). Il n'est pas numeric\n{1}",concat,ligne));
						return "";
					}
				}
				else
					return concat;
			}
			else if (champ != null && champ.Actif)
			{
				// The trimmed value is written back into the field and is trimmed even when
				// CodeBizarre is set. Unlike in Ean, an empty value is not returned early but goes
				// on to Ean13.Numeric.
				champ.Champ = champ.Champ.Trim().TrimStart('0');
				if(_InfoImportation[OptionImportion.CodeBizarre].TBool != TBool.True)
				{
					if(Ean13.Numeric(champ.Champ))
					{
						if (_InfoImportation[OptionImportion.CalCle].TBool == TBool.True)
							return Ean13.CalculEan(champ.Champ);
						else
							return champ.Champ;
					}
					else
					{
						MessageErr(LoadPack.StringFormat("Erreur sur le gencod ({0}). Il n'est pas numeric\n{1}",champ.Champ,ligne));
						return "";
					}
				}
				else
					return champ.Champ;
			}
			else 
				throw new UEG_Exception(RetourErreur.ChampNonActifBizarre,LoadPack.Translate("Gencod"));
		}
		/// <summary>
		/// Same rules as Gencod without the RechercheModele shortcut. Here leading zeros are
		/// trimmed only when CodeBizarre is off, and an empty field returns "".
		/// </summary>
		protected string Ean(string ligne)
		{
			InfoChamp champ = _InfoImportation[ChampDImportation.Ean];
			if (_InfoImportation[OptionImportion.ConstArt].TBool == TBool.True)
			{
				string format = _InfoImportation[OptionImportion.FormatArt].String;
				if (format=="")
					format = "{0}{1}{2}{3}";
				InfoChamp c1 = _InfoImportation[ChampDImportation.blockArt1];
				InfoChamp c2 = _InfoImportation[ChampDImportation.blockArt2];
				InfoChamp c3 = _InfoImportation[ChampDImportation.blockArt3];
				InfoChamp c4 = _InfoImportation[ChampDImportation.blockArt4];
				string concat = string.Format(format,c1.Champ,c2.Champ,c3.Champ,c4.Champ);
				if(_InfoImportation[OptionImportion.CodeBizarre].TBool != TBool.True)
				{
					concat = concat.Trim().TrimStart('0');
					if (concat=="")
						return "";
					if(Ean13.Numeric(concat))
					{
						if (_InfoImportation[OptionImportion.CalCle].TBool == TBool.True)
							return Ean13.CalculEan(concat);
						else
							return concat;
					}
					else
					{
						MessageErr(LoadPack.StringFormat("Erreur sur le code ean ({0}). Il n'est pas numeric\n{1}",concat,ligne));
						return "";
					}
				}
				else
					return concat;
			}
			else if (champ != null && champ.Actif)
			{
				if(_InfoImportation[OptionImportion.CodeBizarre].TBool != TBool.True)
				{
					champ.Champ = champ.Champ.Trim().TrimStart('0');
					if (champ.Champ=="")
						return "";
					if(Ean13.Numeric(champ.Champ))
					{
						if (_InfoImportation[OptionImportion.CalCle].TBool == TBool.True)
							return Ean13.CalculEan(champ.Champ);
						else
							return champ.Champ;
					}
					else
					{
						MessageErr(LoadPack.StringFormat("Erreur sur le code ean ({0}). Il n'est pas numeric\n{1}",champ.Champ,ligne));
						return "";
					}
				}
				else
					return champ.Champ;
			}
			else 
				throw new UEG_Exception(RetourErreur.ChampNonActifBizarre,LoadPack.Translate("Ean13"));
		}
		#endregion
		#region Calcul de N°
		/// <summary>
		/// Control receives the raw code. A cached code returns its stored number without a query.
		/// Otherwise the template is filled and run; when _AModifier rejects the result, the
		/// message is logged with the code in upper case, OpenX is set, an InstInsNotExist for the
		/// table is queued in _Instructions, and "" is cached. That first miss returns the raw
		/// query result, which may be "%nil%", while later hits return "". A non-null cle gets the
		/// code appended, so "A" and code "B" give "A-B".
		/// </summary>
		protected internal string _CalculNo(ProgressTraitment Source, string Champ,Dictionary<string,string> DicNo,string ChaineSQL,ref bool OpenX,ref string Control,string table,string ChampTable,string Message,ref string cle)
		{
			Control = Champ;
			string no = "";
			if (DicNo.ContainsKey(Champ))
				no = DicNo[Champ];
			else
			{
				no = _IExtracteur.DonneeMoiLeNoDe(Source,string.Format(ChaineSQL,Champ.Replace("'", "''"),_No_Param_Referencier.Replace("'", "''")));
				if (!_AModifier(no))
				{
					if (!DicNo.ContainsKey(Champ))
					{
						MessageErr(string.Format(Message,Champ.ToUpper()));
						OpenX = true;
						InstInsNotExist inst = new InstInsNotExist(table,new Field[] {new Field("no_param_referencier",_No_Param_Referencier),new Field(ChampTable,Champ)});
						_Instructions.Add(inst);
						DicNo.Add(Champ,"");
					}
				}
				else if (!DicNo.ContainsKey(Champ))
					DicNo.Add(Champ,no);
			}
			if (cle != null)
				cle = cle+"-"+Champ;
			return no;
		}
		/// <summary>
		/// Only a real number counts; "" and "%nil%" both mean the code was not found.
		/// </summary>
		protected internal bool _AModifier(string No)
		{
			return No!="" && No!="%nil%";
		}
		/// <summary>
		/// Needs _IExtracteur.LogWriter to be set; Importer creates one before Init runs.
		/// </summary>
		public void MessageErr(string Msg)
		{
			_CptError++;
			_IExtracteur.LogWriter.Add(Msg,Typeligne.Erreur);
		}
		#endregion
		#region Controle du ficher
		/// <summary>
		/// Model imports are never checked. Otherwise the filecontrol rows with the same MD5, size
		/// and numeric import type are counted, and one or more means already processed. A null
		/// result throws ControleErreurImportation.
		/// </summary>
		public bool ControleDuFichier(ProgressTraitment Source, string fileName)
		{
			if (TypeImport == TImp.Modele)
				return false;
			MD5 = Md5Hash.HexaHash(Md5Hash.Hash(fileName));
			FileInfo ifile = new FileInfo(fileName);
			SQLDirectReader readcontrol = new SQLDirectReader(_IExtracteur.SqlConnection,string.Format("SELECT Count(*) FROM filecontrol WHERE md5 = '{0}' AND size = '{1}' AND type = '{2}'",MD5,ifile.Length,(int)TypeImport));
			readcontrol.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readcontrol_DatasTraitment);
			readcontrol.Execute(Source);
			if(readcontrol.ContextReturnData==null)
				throw new UEG_Exception(RetourErreur.ControleErreurImportation);
			return ((int)readcontrol.ContextReturnData)>=1;
		}

		private void readcontrol_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			// Null is set first so an empty result set leaves null; only the first row's count is
			// read, then the handler returns.
			Reader.ContextReturnData = null;
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				Reader.ContextReturnData = SqlDataResult.DataReader.GetInt32(0);
				return;
			}
		}
		/// <summary>
		/// Builds the filecontrol row for the current file from MD5, its size and the import type.
		/// It is only returned, not added to _Instructions.
		/// </summary>
		protected InstInsToUpdate AddControlFile()
		{
			FileInfo ifile = new FileInfo(_FileName);
			InstInsToUpdate inst = new InstInsToUpdate("filecontrol",new Field("md5",MD5),new Field("size",ifile.Length),new Field("type",(int)TypeImport));
			return inst;
		}
		#endregion
		#region Date
		protected DateTime DeFormatDate(string Champ,OptionImportion Type)
		{
			// The format comes from the option's Donnee. YYMMDD adds 2000 to the two-digit year,
			// so "99" becomes 2099; YYYY_MM_DD skips the separators at positions 4 and 7. Any
			// other format throws.
			switch((TDate)_InfoImportation[Type].Donnee)
			{
				case TDate.Standard :
					return Convert.ToDateTime(Champ);
				case TDate.YYYYMMDD :
					return new DateTime(Convert.ToInt32(Champ.Substring(0,4)),Convert.ToInt32(Champ.Substring(4,2)),Convert.ToInt32(Champ.Substring(6,2)));
				case TDate.YYYY_MM_DD :
					return new DateTime(Convert.ToInt32(Champ.Substring(0,4)),Convert.ToInt32(Champ.Substring(5,2)),Convert.ToInt32(Champ.Substring(8,2)));
				case TDate.YYMMDD :
					return new DateTime(Convert.ToInt32(Champ.Substring(0,2))+2000,Convert.ToInt32(Champ.Substring(2,2)),Convert.ToInt32(Champ.Substring(4,2)));
				default:
					throw new UEG_Exception(RetourErreur.ChampNonActifBizarre,LoadPack.Translate("Date non supporté"));
			}
		}
		#endregion

		#region Monnaies
		/// <summary>
		/// A cached store returns at once. Otherwise one query reads the store's no_monnaies, and a
		/// second reader builds the currency set for today with that number passed as context. If
		/// the store has no row, the number is "" and is still used. The result is cached under the
		/// store number.
		/// </summary>
		protected LMonnaies RetourMonnaiesMagasin(string No_Magasin,ProgressTraitment Source)
		{
			if (_MagMonnaies.ContainsKey(No_Magasin))
				return _MagMonnaies[No_Magasin];
			else
			{
				SQLDirectReader readMonnaiesMag = new SQLDirectReader(_IExtracteur.SqlConnection,string.Format("SELECT m.no_monnaies FROM magasin AS m WHERE m.no_magasin = '{0}'",No_Magasin.Replace("'", "''")));
				readMonnaiesMag.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readMonnaiesMag_DatasTraitment);
				readMonnaiesMag.Execute(Source);

				string No_Monnaies = (string)((object[])readMonnaiesMag.ContextReturnDatas)[0];
				SQLDirectReader readMonnaies = new SQLDirectReader(_IExtracteur.SqlConnection);
				readMonnaies.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readMonnaies2_RawTraitement);
				readMonnaies.Execute(Source,No_Monnaies);
				LMonnaies Monnaies = (LMonnaies)((object[])readMonnaies.ContextReturnDatas)[0];
				_MagMonnaies.Add(No_Magasin,Monnaies);
				return Monnaies;
			}
		}

		private void readMonnaies2_RawTraitement(SQLDirectReader Reader)
		{
			// The currency number is taken from ContextDatas[0], the extra argument given to
			// Execute.
			Reader.ContextReturnData =  new object[]{LMonnaies.CreateOnMonnaies((string)((object[])Reader.ContextDatas)[0],DateTime.Today,Reader)};
		}
		private void readMonnaiesMag_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			// Keeps the value from the last row read, and "" when there is no row.
			string No_Monnaies = "";
			while (SqlDataResult.DataReader.Read())
			{
				No_Monnaies = SqlDataResult.DataReader.GetString(0);
			}
			Reader.ContextReturnData =  new object[]{No_Monnaies};
		}
		#endregion
	}
}
