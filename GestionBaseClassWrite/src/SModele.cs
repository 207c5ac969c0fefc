using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{	/// <summary>
	/// Defintion du Modele
	/// </summary>
	public sealed class SModele : AModele
	{
		#region variables de la classe
		/// <summary>
		/// NonWrited keeps these child objects out of the model's own field list; their rows are
		/// written separately by InstructionWrite.
		/// </summary>
		[NonWrited]
		private SCritMods _CritMods = new SCritMods();
		[NonWrited]
		private TThemeModeles _ThemeModeles = new TThemeModeles();
		[NonWrited]
		internal LCategorie1 _Categorie1 = new LCategorie1();
		[NonWrited]
		internal LCategorie2 _Categorie2 = new LCategorie2();
		[NonWrited]
		internal LCategorie3 _Categorie3 = new LCategorie3();
		[NonWrited]
		internal LCategorie4 _Categorie4 = new LCategorie4();
		[NonWrited]
		internal TSous_Famille _Sous_Famille = new TSous_Famille();
		#endregion
		#region Propriétés
		//--------------------------------------------------------------------------------------------
		//					DEFINITION DES CATEGORIES
		//--------------------------------------------------------------------------------------------
		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 1
		/// </summary>
		public override string No_Categorie1
		{
			get {return (this._C_No_Categorie1);}
			set {	if (this._C_No_Categorie1 != value.ToLower()) 
						{	this._C_No_Categorie1 = value.ToLower(); 
							// The category object is given the same number, so its own write
							// targets the row this model points to.
							this._Categorie1._I_No_Categorie1 = this._C_No_Categorie1;
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 2
		/// </summary>
		public override string No_Categorie2
		{
			get {return (this._C_No_Categorie2);}
			set {	if (this._C_No_Categorie2 != value.ToLower()) 
						{	this._C_No_Categorie2 = value.ToLower(); 
							this._Categorie2._I_No_Categorie2 = this._C_No_Categorie2;
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 3
		/// </summary>
		public override string No_Categorie3
		{
			get {return (this._C_No_Categorie3);}
			set {	if (this._C_No_Categorie3 != value.ToLower()) 
						{	this._C_No_Categorie3 = value.ToLower(); 
							this._Categorie3._I_No_Categorie3 = this._C_No_Categorie3;
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 4
		/// </summary>
		public override string No_Categorie4
		{
			get {return (this._C_No_Categorie4);}
			set {	if (this._C_No_Categorie4 != value.ToLower()) 
						{	this._C_No_Categorie4 = value.ToLower(); 
							this._Categorie4._I_No_Categorie4 = this._C_No_Categorie4;
							this._Modifier= true;
						}
			}
		}
		/// <summary>
		/// Retourne un Sous Famille
		/// </summary>
		public TSous_Famille Sous_Famille
		{	get {return this._Sous_Famille;}
		}
		/// <summary>
		/// Retourne une Catégorie de Niveau 1
		/// </summary>
		public LCategorie1 Categorie1
		{	get {return this._Categorie1;}
		}
		/// <summary>
		/// Retourne une Categorie de Niveau 2
		/// </summary>
		public LCategorie2 Categorie2
		{	get {return this._Categorie2;}
		}
		/// <summary>
		/// Retourne une Categorie de Niveau 3
		/// </summary>
		public LCategorie3 Categorie3
		{	get {return this._Categorie3;}
		}
		/// <summary>
		/// Retourne une Categorie de Niveau 4
		/// </summary>
		public LCategorie4 Categorie4
		{	get {return this._Categorie4;}
		}

		/// <summary>
		/// Retourne un Critmod
		/// </summary>
		public SCritMods CritMods
		{	get {	return this._CritMods;}
		}

		/// <summary>
		/// Retourne la Liste des Themes du modèle
		/// </summary>
		public TThemeModeles ThemeModeles
		{ get{return this._ThemeModeles;}
		}

		/// <summary>
		/// Retourne un Modèle
		/// </summary>
		public string No_Modele
		{	get {return this._I_No_Modele;}
		}
		#endregion
		#region Constructeur
		/// <summary>
		/// Constructeur de la class SModele 
		/// </summary>
		public SModele()
		{
		}
		#endregion

		#region Méthodes
		/// <summary>
		/// Création d'un modèle à partir de son numéro
		/// </summary>
		public static SModele CreateModele(string No_Modele, SQLDirectReader Source)
		{
			SModele modele = new SModele();
			modele.Traitment = Source;
			// Quotes are doubled because the number is put straight into the SQL text; null
			// becomes an empty key.
			modele.Read("modele.no_modele = '"+(No_Modele ?? "").Replace("'", "''")+"'");
			// Runs after Read, so the CritMods loaded by Read are the ones given sale dates.
			modele._LectureDate(Source);
			return(modele);
		}
		public static SModele CreateModeleOnCritmod(string No_Critmod, SQLDirectReader Source)
		{
			SModele classe = new SModele();
			classe.Traitment = Source;
			// Loads the model that owns the given critmod, through a subquery on critmod.
			classe.Read("modele.no_modele IN (SELECT cm.no_modele FROM critmod AS cm WHERE cm.no_critmod = '"+(No_Critmod ?? "").Replace("'", "''")+"')");
			classe._LectureDate(Source);
			return(classe);
		}
		public static SModele CreateModeleOnCodeBarre(string CodeBarre, SQLDirectReader Source)
		{
			SModele classe = new SModele();
			classe.Traitment = Source;
			// Goes from barcode to code, critcode, critmod, then model; the WHERE on cod.code
			// keeps only rows whose joins matched.
			classe.Read("modele.no_modele IN "+
				"(SELECT m.no_modele FROM modele AS m LEFT JOIN critmod AS cm ON (cm.no_modele = m.no_modele) "+
				"LEFT JOIN critcode AS cc ON (cm.no_critmod = cc.no_critmod) LEFT JOIN code AS cod ON (cod.no_code = cc.no_code) WHERE cod.code = '"+(CodeBarre ?? "").Replace("'", "''")+"')");
			classe._LectureDate(Source);
			return(classe);
		}
		public override Instructions InstructionWrite()
		{
			AutoClean();
			Instructions liste = new Instructions();
			// A changed category alone is enough to write the model row, so the category
			// instructions have a parent to link to.
			if(this.IsCreateInstruction() || this._Categorie1._Modifier || this._Categorie2._Modifier || this._Categorie3._Modifier || this._Categorie4._Modifier)
			{
				Fields champs = new Fields();
				// Lower-cases the code again in case the field was set directly rather than
				// through Code_Modele.
				this._C_Code_Modele = this._C_Code_Modele.ToLower();

				this.AutoFields(champs);

				Instruction instruction = null;
				// An empty internal number means the model is new, so it is inserted; otherwise
				// its number is added and the row is updated.
				if(this._I_No_Modele.Length==0)
				{
					instruction = new InstructionInsert("Modele",champs);
				}
				else
				{
					champs.Add(new Field("No_Modele", this._I_No_Modele));
					instruction = new InstructionUpdate("Modele", champs, this._I_No_Modele);
				}
				(this as TClassWrite)._Instruction = instruction;

				Instructions listecat1 = this._Categorie1.InstructionWrite();
				Instructions listecat2 = this._Categorie2.InstructionWrite();
				Instructions listecat3 = this._Categorie3.InstructionWrite();
				Instructions listecat4 = this._Categorie4.InstructionWrite();
				// Only the first instruction of each category list is linked to the model
				// instruction; an empty list adds no link.
				if(listecat1.Count>0) listecat1[0].Liens.Add(instruction.IdInsttruction);
				if(listecat2.Count>0) listecat2[0].Liens.Add(instruction.IdInsttruction);
				if(listecat3.Count>0) listecat3[0].Liens.Add(instruction.IdInsttruction);
				if(listecat4.Count>0) listecat4[0].Liens.Add(instruction.IdInsttruction);

				// Categories are added before the model instruction in the list.
				liste.Add(listecat1);
				liste.Add(listecat2);
				liste.Add(listecat3);
				liste.Add(listecat4);
				liste.Add(instruction);

				// When the model is written, theme and critmod instructions nest under its
				// instruction; otherwise they go straight into the returned list.
				ListTheme(instruction.Instructions);
				ListCrit(instruction.Instructions);
			}
			else
			{
				ListTheme(liste);
				ListCrit(liste);
			}
			
			return (liste);
		}
		/// <summary>
		/// Permet de recupérer le liste des instructions des Critères Modèles et de leurs Articles
		/// </summary>
		/// <param name="List"></param>
		private void ListCrit(Instructions List)
		{
			foreach(SCritMod critmod in CritMods)
			{
				// A new critmod already in quarantine (TypeQuarantaine.Enable) is skipped, so it gets
				// no Critmod row; its articles and barcodes are written anyway in the else branch.
				if((critmod.IsCreateInstruction() || critmod._Niveau1._Modifier || 
						critmod._Niveau2._Modifier || critmod._Niveau3._Modifier || critmod._Niveau4._Modifier)
					&& (critmod._I_No_CritMod.Length!=0 || critmod._C_Quarantaine != TypeQuarantaine.Enable))
				{
					Instruction instruction = null;
					Fields fields = new Fields();
					critmod.AutoFields(fields);
					// The model number is added on every write; for a new model it is still empty
					// at this point.
					fields.Add(new Field("No_Modele", this._I_No_Modele));

					if(critmod._I_No_CritMod.Length==0)
					{
						instruction = new InstructionInsert("Critmod",fields);
					}
					else
					{
						fields.Add(new Field("No_Critmod", critmod._I_No_CritMod));
						instruction = new InstructionUpdate("Critmod", fields, critmod._I_No_CritMod);
					}

					(critmod as TClassWrite)._Instruction = instruction;

					Instructions listecat1 = critmod._Niveau1.InstructionWrite();
					Instructions listecat2 = critmod._Niveau2.InstructionWrite();
					Instructions listecat3 = critmod._Niveau3.InstructionWrite();
					Instructions listecat4 = critmod._Niveau4.InstructionWrite();
					if(listecat1.Count>0) listecat1[0].Liens.Add(instruction.IdInsttruction);
					if(listecat2.Count>0) listecat2[0].Liens.Add(instruction.IdInsttruction);
					if(listecat3.Count>0) listecat3[0].Liens.Add(instruction.IdInsttruction);
					if(listecat4.Count>0) listecat4[0].Liens.Add(instruction.IdInsttruction);

					List.Add(listecat1);
					List.Add(listecat2);
					List.Add(listecat3);
					List.Add(listecat4);

					List.Add(instruction);
					// Article instructions nest under the critmod instruction rather than sitting
					// beside it.
					instruction.Instructions.Add(critmod.Articles.InstructionWrite());

					if(critmod._Gencods != null && critmod._Gencods.Count > 0)
					{
						List.Add(critmod._Gencods.InstructionWrite());
						foreach(TGencod gencod in critmod._Gencods)
						{
							if(gencod.Instruction != null)
							{
								// Reads the first nested instruction of each barcode, so a barcode
								// instruction that is not null but has no nested instruction would
								// throw here.
								instruction.Liens.Add(gencod.Instruction.Instructions[0].IdInsttruction);
							}
						}
					}
				}
				else
				{
					List.Add(critmod.Articles.InstructionWrite());
					if(critmod._Gencods != null && critmod._Gencods.Count > 0)
						List.Add(critmod._Gencods.InstructionWrite());
				}
			}
		}

		/// <summary>
		/// Permet de récupérer la list des Themes du modele
		/// </summary>
		/// <param name="List"></param>
		private void ListTheme(Instructions List)
		{
			if(this._ThemeModeles.IsCreateInstruction()==true)
			{
				// An existing model has all its theme links deleted first, then the full theme
				// list is inserted again.
				if(this._I_No_Modele.Length>0) List.Add(new InstDeleteLien("ThemeModele", _I_No_Modele, "No_Modele"));

				Fields fields = new Fields();
				// The same Fields object is reused: each No_Theme replaces the previous one, and
				// each insert copies the fields as they stand.
				fields.Add(new Field("No_Modele", this._I_No_Modele));
				foreach(TThemeModele themeModele in this.ThemeModeles)
				{
					fields.Add(new Field("No_Theme", themeModele._I_No_Theme));
					List.Add(new InstInsLien("ThemeModele", fields));
				}
			}
		}

		/// <summary>
		/// Permet de modifier le No_Modele
		/// </summary>
		/// <param name="No_Modele"></param>
		public void SetNo_Modele(string No_Modele)
		{	this._I_No_Modele = No_Modele;
		}

		/// <summary>
		/// Lecture des datas
		///  - Recupération de la premiere et de la derniere date de vente
		/// </summary>
		/// <param name="Source"></param>
		private void _LectureDate(SQLDirectReader Source)
		{	List<string> list = new List<string>();
			// Dictionary.Add throws if two critmods share a number.
			Dictionary<string, SCritMod> dictionary = new Dictionary<string, SCritMod>();
			foreach(SCritMod critmod in this.CritMods)
			{
				list.Add(critmod.No_Critmod);
				dictionary.Add(critmod.No_Critmod, critmod);
			}
			// NULL dates are replaced by MaxValue for the MIN and MinValue for the MAX, so a
			// critmod with no sale comes back with these limits, and the handler then skips them.
			SQLDirectReader readdate = new SQLDirectReader(Source.SQLConnection, String.Format(
				"SELECT MIN(COALESCE(a.premiere_date_vte, '{0}')), MAX(COALESCE(a.derniere_date_vte, '{1}')), a.no_critmod " +
				"FROM article AS a WHERE a.no_critmod IN({2}) GROUP BY a.no_critmod",
				StringSQL.FormatSQLDate(DateTime.MaxValue), StringSQL.FormatSQLDate(DateTime.MinValue), StringSQL.GenerationIN(list)));
			readdate.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readdate_DatasTraitment);
			// The dictionary is passed as context data, element 0, for the handler.
			readdate.Execute(Source, new object[]{dictionary});
		}
		/// <summary>
		/// Traitement de lecture
		/// </summary>
		/// <param name="Reader"></param>
		/// <param name="SqlDataResult"></param>
		private void readdate_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{	Dictionary<string, SCritMod> critmods = (Dictionary<string, SCritMod>)(Reader.ContextDatas as Object[])[0];
			while(SqlDataResult.DataReader.Read())
			{	string NO = SqlDataResult.DataReader.GetString(2);
				if( critmods.ContainsKey(NO) == true)
				{	DateTime minvte = SqlDataResult.DataReader.GetDateTime(0);
					DateTime maxvte = SqlDataResult.DataReader.GetDateTime(1);
					// A limit value means no sale date, so the critmod's existing date is kept.
					if(minvte != DateTime.MaxValue.Date)
						critmods[NO]._PerDateVte = minvte;
					if(maxvte != DateTime.MinValue.Date)
						critmods[NO]._DerDateVte = maxvte;
				}
			}
		}
		#endregion
	}
}
