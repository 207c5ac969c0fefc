using System;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Xml;
using UEG_Exception = logger.UEG_Exception;
using RepCommon;
using Parametre;
using JaldaNex;

using Utilitaire = RepGestionBase.Utilitaire;

using Instruction = RepGestionBase.Replication.Instruction;
using InstructionUpdate = RepGestionBase.Replication.InstructionUpdate;
using InstructionUpdateWithCondition = RepGestionBase.Replication.InstructionUpdateWithCondition;
using InstInsToUpdate = RepGestionBase.Replication.InstInsToUpdate;
using InstUpdateNoInterne = RepGestionBase.Replication.InstUpdateNoInterne;
using InstUpdateMagasin = RepGestionBase.Replication.InstUpdateMagasin;
using InstructionIU = RepGestionBase.Replication.InstructionIU;
using InstructionInsert = RepGestionBase.Replication.InstructionInsert;

using RepGestionBase.Replication;

namespace GestionBase
{
	/// <summary>
	/// Update de REPLICATEUR
	/// Cette classe centralise toutes les méthodes Update permettant de générer les instructions de réplication
	/// </summary>
	public class Update
	{
		public static InstructionUpdate TokenExtraConfig(
			string Xml
			, string Host
			, int Port
			, string no_replicateur)
		{
			InstructionUpdate Instruction = new InstructionUpdate("rep_replicateur",
				new Field[] {
					new Field("url", Host) 
					, new Field("port", Port.ToString()) 
					, new Field("extraconf", Xml)
				}, no_replicateur);
			Instruction.DNRAM = true;
			return Instruction;
		}

		public static InstructionUpdate Replicateur(
			string url
			, int Port
			, string no_magasin
			, string PEMCertif
			, string RepConfiguration
			, string no_rep_master
			, bool Propagate
			, string no_replicateur
			, string no_groupe_magasins)
		{
			Fields Flds = new Fields();
			Flds.Add(new Field[] {

				new Field("url", url) 
				, new Field("port", Port.ToString()) 
				, new Field("no_magasin", no_magasin)
				, new Field("propagate",Propagate ? 1 : 0)
				, new Field("pem_certificate",PEMCertif) 
				, new Field("repconf",RepConfiguration) 
				});

			if (no_groupe_magasins == "")
			{
				Flds.Add(new Field("no_groupe_magasins","%nil%"));
			}
			else
			{
				Flds.Add(new Field("no_groupe_magasins",no_groupe_magasins));
			}

			if (no_rep_master != "")
			{
				Flds.Add(new Field("no_replicateur_maitre", no_rep_master));
			}

			return new InstructionUpdate("rep_replicateur",Flds, no_replicateur);
		}

		// --------------------------------- ACHATS

		public static InstructionUpdate Achats(
			string no_membre
			, string no_sous_famille
			, string no_marque
			, string no_magasin
			, string no_detvte
			, string no_modcrit
			, DateTime date_vte
			, string caisse
			, string n_debit
			, int qt_vte
			, decimal pv
			, decimal pvt
			, string libtaille
			, string no_libtaille
			, string no_achats)
		{
			return new InstructionUpdate("achats",
				new Field[] {
					new Field("no_membre", no_membre) 
					, new Field("no_sous_famille", no_sous_famille) 
					, new Field("no_magasin", no_magasin) 
					, new Field("no_marque", no_marque) 
					, new Field("no_detvte", no_detvte) 
					, new Field("no_modcrit", no_modcrit) 
					, new Field("date_vte", StringSQL.FormatSQLDateTime(date_vte)) 
					, new Field("caisse", caisse)
					, new Field("n_debit", n_debit) 
					, new Field("qt_vte", qt_vte.ToString()) 
					, new Field("pv", StringSQL.FormatSQLDecimal(pv)) 
					, new Field("pvt", StringSQL.FormatSQLDecimal(pvt)) 
					, new Field("libtaille", libtaille) 
					, new Field("no_libtaille", no_libtaille) 
				}, no_achats);
		}
		
		// --------------------------------- ALERTE

		public static InstructionUpdate Alerte(
			string libelle
			, DateTime date
			, string filtre
			, int nbjours
			, int type_alerte
			, string valeur
			, string no_alerte)
		{
			return new InstructionUpdate("alerte",
				new Field[] {
					new Field("libelle", libelle)
					, new Field("date", StringSQL.FormatSQLDateTime(date))
					, new Field("filtre", filtre) 
					, new Field("nb_jours", nbjours) 
					, new Field("type_alerte", type_alerte) 
					, new Field("valeur", valeur)
					}, no_alerte);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table categorie1.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_groupe_taxe">Le numéro du groupe de taxe associé</param>
		/// <param name="no_saison">Le numéro de saison associée</param> 
		/// <param name="no_etiquette">Le numéro de l'étiquette associée</param> 
		/// <param name="no_grille_taille">Le numéro de la grille de taille associée</param> 
		/// <param name="no_categorie1">Le numéro de cette catégorie</param> 
		public static InstructionUpdate Categorie1(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille, string no_categorie1)
		{
			return new InstructionUpdate("categorie1",
				new Field[] {
					new Field("libelle", libelle.ToLower()),
					new Field("no_groupe_taxe", no_groupe_taxe),
					new Field("no_saison", no_saison),
					new Field("no_etiquette", no_etiquette),
					new Field("no_grille_taille", no_grille_taille),
				}, no_categorie1);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table categorie2.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_groupe_taxe">Le numéro du groupe de taxe associé</param>
		/// <param name="no_saison">Le numéro de saison associée</param> 
		/// <param name="no_etiquette">Le numéro de l'étiquette associée</param> 
		/// <param name="no_grille_taille">Le numéro de la grille de taille associée</param> 
		/// <param name="no_categorie2">Le numéro de cette catégorie</param> 
		public static InstructionUpdate Categorie2(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille, string no_categorie2)
		{
			return new InstructionUpdate("categorie2",
				new Field[] {
					new Field("libelle", libelle.ToLower()),
					new Field("no_groupe_taxe", no_groupe_taxe),
					new Field("no_saison", no_saison),
					new Field("no_etiquette", no_etiquette),
					new Field("no_grille_taille", no_grille_taille),
				}, no_categorie2);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table categorie3.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_groupe_taxe">Le numéro du groupe de taxe associé</param>
		/// <param name="no_saison">Le numéro de saison associée</param> 
		/// <param name="no_etiquette">Le numéro de l'étiquette associée</param> 
		/// <param name="no_grille_taille">Le numéro de la grille de taille associée</param> 
		/// <param name="no_categorie3">Le numéro de cette catégorie</param> 
		public static InstructionUpdate Categorie3(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille, string no_categorie3)
		{
			return new InstructionUpdate("categorie3",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
					new Field("no_groupe_taxe", no_groupe_taxe),
					new Field("no_saison", no_saison),
					new Field("no_etiquette", no_etiquette),
					new Field("no_grille_taille", no_grille_taille),
				}, no_categorie3);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table categorie4.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_groupe_taxe">Le numéro du groupe de taxe associé</param>
		/// <param name="no_saison">Le numéro de saison associée</param> 
		/// <param name="no_etiquette">Le numéro de l'étiquette associée</param> 
		/// <param name="no_grille_taille">Le numéro de la grille de taille associée</param> 
		/// <param name="no_categorie3">Le numéro de cette catégorie</param> 
		public static InstructionUpdate Categorie4(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille, string no_categorie3)
		{
			return new InstructionUpdate("categorie4",
				new Field[] {
					new Field("libelle", libelle.ToLower()),
					new Field("no_groupe_taxe", no_groupe_taxe),
					new Field("no_saison", no_saison),
					new Field("no_etiquette", no_etiquette),
					new Field("no_grille_taille", no_grille_taille),
				}, no_categorie3);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table collection.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="date_debut">La date de début</param>
		/// <param name="no_collection">Le numéro de cette collection</param> 
		public static InstructionUpdate Collection(string libelle, DateTime date_debut, string no_collection)
		{
			return new InstructionUpdate("collection",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
					new Field("date_debut", StringSQL.FormatSQLDate(date_debut)),
				}, no_collection);
		}

		/// <summary>
		/// Instruction de mise à jour d'un commentaire d'un client utilisateur d'un site Web.
		/// </summary>
		public static InstructionUpdate CommentUser(
			string no_si_site
			, string no_modele
			, string no_membre
			, DateTime date
			, Int32 note
			, string libelle
			, string avis
			, bool published
			, string no_si_userrating)
		{
			return new InstructionUpdate("si_userrating",
				new Field[] {
					new Field("no_si_site", no_si_site)
					, new Field("no_modele", no_modele)
					, new Field("no_membre", no_membre)
					, new Field("date_rating", date)
					, new Field("rate", Convert.ToString(note)) 
					, new Field("libelle", libelle) 
					, new Field("avis", avis) 
					, new Field("published", Convert.ToInt32(published)) // TINYINT
				}, no_si_userrating);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table compte.
		/// </summary>
		/// <param name="no_membre">Le numéro du membre</param>
		/// <param name="no_magasin">Le numéro du magasin</param>
		/// <param name="no_reglement">Le numéro du mode de règlement</param> 
		/// <param name="no_modreg">Le numéro de la monnaie</param> 
		/// <param name="date_vte">Date de l'écriture</param> 
		/// <param name="caisse">Le numéro de la caisse</param> 
		/// <param name="n_debit">Le numéro de débit</param> 
		/// <param name="type_reg">Le type de règlement associé</param> 
		/// <param name="rg">Le montant de l'encaissement</param> 
		/// <param name="date_dif"></param> 
		/// <param name="no_compte">Le numéro du compte</param> 
		public static InstructionUpdate Compte(string no_membre, string no_magasin, string no_reglement, string no_modreg, DateTime date_vte, string caisse, string n_debit, string type_reg, decimal rg, object date_dif, string no_compte)
		{
			string d = "";

			if (date_dif == null)
			{
				d = "%nil%";
			}
			else if (date_dif is DateTime)
			{
				d = StringSQL.FormatSQLDate((DateTime)date_dif);
			}
			else
			{
				throw new UEG_Exception(0x03000001);
			}

			return new InstructionUpdate("compte",
				new Field[]{
				new Field("no_membre", no_membre),
				new Field("no_magasin", no_magasin),
				new Field("no_reglement", no_reglement),
				new Field("no_modreg", no_modreg),
				new Field("date_vte", StringSQL.FormatSQLDate(date_vte)),
				new Field("caisse", caisse.ToString()),
				new Field("n_debit", n_debit),
				new Field("type_reg", type_reg.ToLower()),
				new Field("rg", StringSQL.FormatSQLDecimal(rg)),
				new Field("date_dif", d),
				new Field("no_compte", no_compte),
				}, no_compte);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table contactfournisseur.
		/// </summary>
		/// <param name="no_fournisseur">Le numéro du fournisseur associé</param>
		/// <param name="no_pays">Le numéro du pays associé</param>
		/// <param name="nom">Le nom</param> 
		/// <param name="prenom">Le prénom</param> 
		/// <param name="adresse1">L'adresse 1</param> 
		/// <param name="adresse2">L'adresse 2</param> 
		/// <param name="adresse3">L'adresse 3</param> 
		/// <param name="code_postal">Le code postal</param> 
		/// <param name="ville">La ville</param> 
		/// <param name="tel1">Le téléphone 1</param> 
		/// <param name="tel2">Le téléphone 2</param> 
		/// <param name="tel3">Le téléphone 3</param> 
		/// <param name="fax">Le fax</param> 
		/// <param name="mail1">Le mail 1</param> 
		/// <param name="mail2">Le mail 2</param> 
		/// <param name="no_contactfournisseur">Le numéro du contact fournisseur</param> 
		public static InstructionUpdate ContactFournisseur(string no_fournisseur, string no_pays, string nom, string prenom, string adresse1, string adresse2, string adresse3, string code_postal, string ville, string tel1, string tel2, string tel3, string fax, string mail1, string mail2, string no_contactfournisseur)
		{
			return new InstructionUpdate("contactfournisseur",
				new Field[]{
					new Field("no_fournisseur", no_fournisseur),
					new Field("no_pays", no_pays),
					new Field("nom", nom.ToLower()),
					new Field("prenom", prenom.ToLower()),
					new Field("adresse1", adresse1),
					new Field("adresse2", adresse2),
					new Field("adresse3", adresse3),
					new Field("code_postal", code_postal.ToLower()),
					new Field("ville", ville.ToLower()),
					new Field("tel1", tel1),
					new Field("tel2", tel2),
					new Field("tel3", tel3),
					new Field("fax", fax),
					new Field("mail1", mail1.ToLower()),
					new Field("mail2", mail2.ToLower()),
				}, no_contactfournisseur);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table contactmarque.
		/// </summary>
		/// <param name="no_marque">Le numéro de la marque associée</param>
		/// <param name="no_pays">Le numéro du pays associé</param>
		/// <param name="nom">Le nom</param> 
		/// <param name="prenom">Le prénom</param> 
		/// <param name="adresse1">L'adresse 1</param> 
		/// <param name="adresse2">L'adresse 2</param> 
		/// <param name="adresse3">L'adresse 3</param> 
		/// <param name="code_postal">Le code postal</param> 
		/// <param name="ville">La ville</param> 
		/// <param name="tel1">Le téléphone 1</param> 
		/// <param name="tel2">Le téléphone 2</param> 
		/// <param name="tel3">Le téléphone 3</param> 
		/// <param name="fax">Le fax</param> 
		/// <param name="mail1">Le mail 1</param> 
		/// <param name="mail2">Le mail 2</param> 
		/// <param name="no_contactmarque">Le numéro contact de la marque</param> 
		public static InstructionUpdate ContactMarque(string no_marque, string no_pays, string nom, string prenom, string adresse1, string adresse2, string adresse3, string code_postal, string ville, string tel1, string tel2, string tel3, string fax, string mail1, string mail2, string no_contactmarque)
		{
			return new InstructionUpdate("contactmarque",
				new Field[]{
					new Field("no_marque", no_marque),
					new Field("no_pays", no_pays),
					new Field("nom", nom.ToLower()),
					new Field("prenom", prenom.ToLower()),
					new Field("adresse1", adresse1),
					new Field("adresse2", adresse2),
					new Field("adresse3", adresse3),
					new Field("code_postal", code_postal.ToLower()),
					new Field("ville", ville.ToLower()),
					new Field("tel1", tel1),
					new Field("tel2", tel2),
					new Field("tel3", tel3),
					new Field("fax", fax),
					new Field("mail1", mail1.ToLower()),
					new Field("mail2", mail2.ToLower()),
				}, no_contactmarque);
		}


		// --------------------------------- CODEPOSTAL

		public static InstructionUpdate Code_Postal(
			string code_poste
			, string ville
			, string bureau
			, string lieudit
			, string no_pays
			, string lat
			, string lng
			, string no_code_postal)
		{
			return new InstructionUpdate("code_postal",
				new Field[] {
					new Field("code_poste", code_poste.Trim())
					, new Field("ville", ville.ToLower().Trim()) 
					, new Field("bureau", bureau.ToLower())
					, new Field("lieudit", lieudit.ToLower())
					, new Field("no_pays", no_pays)
					, new Field("lat", lat)
					, new Field("lng", lng)
				}, no_code_postal);
		}

		// --------------------------------- ETIQUETTE

		public static InstructionUpdate Etiquette(
			string libelle
			, double reduction
			, double debut_edition
			, double decalage
			, TypeEtiquette EtiquetteType
			, string no_etiquette)
		{
			return new InstructionUpdate("etiquette",
				new Field[] {
					new Field("libelle", libelle.ToLower())
					, new Field("reduction", StringSQL.FormatSQLDouble(reduction)) 
					, new Field("debut_edition", StringSQL.FormatSQLDouble(debut_edition))
					, new Field("typeetiquette", Convert.ToInt32(EtiquetteType).ToString())
					, new Field("decalage", StringSQL.FormatSQLDouble(decalage))
				}, no_etiquette);
		}

		public static InstructionUpdate Etiquette(
			string libelle
			, double reduction
			, double debut_edition
			, double decalage
			, string xml_def
			, TypeEtiquette EtiquetteType
			, string no_etiquette)
		{
			return new InstructionUpdate("etiquette",
				new Field[] {
					new Field("libelle", libelle.ToLower())
					, new Field("reduction", StringSQL.FormatSQLDouble(reduction)) 
					, new Field("debut_edition", StringSQL.FormatSQLDouble(debut_edition))
					, new Field("decalage", StringSQL.FormatSQLDouble(decalage))
					, new Field("typeetiquette", Convert.ToInt32(EtiquetteType).ToString())
					, new Field("xml_def", xml_def) 
				}, no_etiquette);
		}


		public static InstructionUpdate Groupe_Taille(string Libelle, string No_Groupe_Taille)
		{
			return new InstructionUpdate("groupe_taille",
				new Field[] {
				new Field("libelle", Libelle.ToLower())
				}, No_Groupe_Taille);
		}

		#region INVENTAIRE

		// --------------------------------- INVENTAIRE

		public static InstructionUpdate InventChangeState(InventaireStates NewState, string No_Invent)
		{
			return new InstructionUpdate("Invent",
				new Field[]{
					new Field("State", Convert.ToString(Convert.ToInt32(NewState)))
				}, No_Invent);
		}

		public static InstructionUpdate InventChangeEntMvt(string No_EntMvt, string No_Invent)
		{
			return new InstructionUpdate("Invent",
				new Field[] {
					new Field("no_entmvt", No_EntMvt)
				}, No_Invent);
		}

		public static InstructionUpdate Invent(
			DateTime InventDate
			, string Libelle
			, string XMLFilter
			, string No_Monnaie
			, InventaireStates State
			, string No_Invent)
		{
			return new InstructionUpdate("Invent"
				, new Field[]{
					new Field("Date", StringSQL.FormatSQLDate(InventDate)),
					new Field("Libelle", Libelle.ToLower()),
					new RefXMLField("Filtre", XMLFilter),
					new Field("no_monnaies", No_Monnaie),
					new Field("date_derniere_prepa",StringSQL.FormatSQLDateTime(DateTime.Now)),
					new Field("percentprepa",0),
					new Field("State",Convert.ToString(Convert.ToInt32(State)))
				}, No_Invent);
		}

		public static InstructionUpdate InvArticleChangeInvQty(int QteInventorie, string No_InvArticle)
		{
			return new InstructionUpdate("InvArticle",
				new Field[]{
					new Field("qsi", QteInventorie.ToString())
				}, No_InvArticle);
		}
		public static InstructionUpdate InvArticleAddQSRQty(int QteOrdi, string No_InvArticle)
		{
			return new InstructionUpdate("InvArticle",
				new Field[] {
				new UField("qsr", QteOrdi.ToString())
				}, No_InvArticle);
		}

		#endregion

		// --------------------------------- LISTE DIFFUSION

		public static InstructionUpdate ListeDiffusion(
			string libelle
			, string Destinataires
			, bool Shared
			, string no_listediffusion)
		{
			return new InstructionUpdate("listediffusion",
				new Field[] { new Field("libelle", libelle.ToLower())
							, new Field("shared", Shared)
							, new Field("no_profil", Parametre.CurrentUser.Params.No_Profil)
							, new Field("destinataires", Destinataires.ToLower()) }, no_listediffusion);
		}

		public static InstructionUpdate Magasin(int code_magasin
										, string no_societe
										, string No_Pays
										, string no_monnaies
										, string no_double_monnaie
										, string Nom
										, string Adresse1
										, string Adresse2
										, string Adresse3
										, string Code_Postal
										, string Ville
										, string Tel1
										, string Tel2
										, string Tel3
										, string Fax
										, string Mail1
										, string Web1
										, string code_depot
										, int JourOuverture
										, string LogoTicket
										, string LogoEtiquette
										, string LogoMagasin
										, MagasinAttributes Attrs
										, MagasinSituationsGeo Geo
										, MagasinTailles Taille
										, string no_magasin)
		{
			InstUpdateMagasin Instruction = new InstUpdateMagasin("magasin",
				new Field[] {
				new Field("code_magasin", code_magasin.ToString())
				, new Field("no_societe", no_societe)
				, new Field("no_pays", No_Pays)
				, new Field("no_monnaies", no_monnaies)
				, new Field("no_double_monnaie", no_double_monnaie)
				, new Field("nom", Nom.ToLower())
				, new Field("adresse1", Adresse1)
				, new Field("adresse2", Adresse2)
				, new Field("adresse3", Adresse3)
				, new Field("code_postal", Code_Postal.ToLower())
				, new Field("ville", Ville.ToLower())
				, new Field("Tel1", Tel1.ToLower())
				, new Field("Tel2", Tel2.ToLower())
				, new Field("Tel3", Tel3.ToLower())
				, new Field("Fax", Fax.ToLower())
				, new Field("Mail1", Mail1.ToLower())
				, new Field("Web1", Web1.ToLower())
				, new Field("code_depot", code_depot)
				, new Field("JourOuverture", JourOuverture.ToString())
				, new Field("Attrs", Convert.ToInt32(Attrs))
				, new Field("SituationGeo", Convert.ToInt32(Geo))
				, new Field("Taille", Convert.ToInt32(Taille))
				}, no_magasin);

			Instruction.Instructions.Add(new InstDeleteLien("magasinphoto", no_magasin, "no_magasin"));
			if (LogoTicket != "" && LogoTicket != "%nil%")
			{
				Instruction.Instructions.Add(new InstructionInsert("magasinphoto", new Field[] {
					new Field("type", ((int)RepCommon.LogoMagasin.Ticket).ToString()),
					new Field("No_Magasin", no_magasin),
					new Field("No_SequencePhoto", LogoTicket)
				}));
			}
			if (LogoEtiquette != "" && LogoEtiquette != "%nil%")
			{
				Instruction.Instructions.Add(new InstructionInsert("magasinphoto", new Field[] {
					new Field("type", ((int)RepCommon.LogoMagasin.Etiquette).ToString()),
					new Field("No_Magasin", no_magasin),
					new Field("No_SequencePhoto", LogoEtiquette)
				}));
			}
			if (LogoMagasin != "" && LogoMagasin != "%nil%")
			{
				Instruction.Instructions.Add(new InstructionInsert("magasinphoto", new Field[] {
					new Field("type", ((int)RepCommon.LogoMagasin.Magasin).ToString()),
					new Field("No_Magasin", no_magasin),
					new Field("No_SequencePhoto", LogoMagasin)
				}));
			}

			return Instruction;
		}

		public static InstructionUpdate Marque(string No_Pays
												, string Nom
												, string Adresse1
												, string Adresse2
												, string Adresse3
												, string Code_Postal
												, string Ville
												, string Tel_Bureau
												, string Tel_Portable
												, string Fax
												, string Mail_SC
												, string Mail_SL
												, string Mail_SU
												, string No_Marque)
		{
			return new InstructionUpdate("marque",
				new Field[]{
					new Field("No_Pays", No_Pays),
					new Field("Nom", Nom.ToLower()),
					new Field("Adresse1", Adresse1),
					new Field("Adresse2", Adresse2),
					new Field("Adresse3", Adresse3),
					new Field("Code_Postal", Code_Postal.ToLower()),
					new Field("Ville", Ville.ToLower()),
					new Field("Tel_Bureau", Tel_Bureau),
					new Field("Tel_Portable", Tel_Portable),
					new Field("Fax", Fax),
					new Field("Mail_SC", Mail_SC.ToLower()),
					new Field("Mail_SL", Mail_SL.ToLower()),
					new Field("Mail_SU", Mail_SU.ToLower()),
				}, No_Marque);
		}

		public static InstructionUpdate ModeReglement(
			string libelle
			, string libellecourt
			, string typereg
			, string no_monnaies
			, ComportementReglement flag
			, string no_reglement)
		{
			return new InstructionUpdate("reglement",
				new Field[]{
					new Field("libelle", libelle.ToLower())
						, new Field("libellecourt", libellecourt.ToLower())
						, new Field("type_reg", typereg.ToLower())
						, new Field("no_monnaies", no_monnaies)
						, new Field("flag", ((int)flag).ToString())
				}, no_reglement);
		}

		public static InstructionUpdate Monnaies(string Nom
												, string Symbole
												, string Code_int
												, string No_Monnaies)
		{
			return new InstructionUpdate("monnaies",
				new Field[]{
					new Field("nom", Nom.ToLower()),
					new Field("symbole", Symbole.ToLower()),
					new Field("code_int", Code_int.ToLower()),
				}, No_Monnaies);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table niveau1.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_niveau1">Le numéro du niveau 1</param>
		public static InstructionUpdate Niveau1(string libelle, string no_niveau1)
		{
			return new InstructionUpdate("niveau1",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
				}, no_niveau1);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table niveau2.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_niveau2">Le numéro du niveau 2</param>
		public static InstructionUpdate Niveau2(string libelle, string no_niveau2)
		{
			return new InstructionUpdate("niveau2",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
				}, no_niveau2);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table niveau3.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_niveau3">Le numéro du niveau 3</param>
		public static InstructionUpdate Niveau3(string libelle, string no_niveau3)
		{
			return new InstructionUpdate("niveau3",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
				}, no_niveau3);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table niveau4.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_niveau4">Le numéro du niveau 4</param>
		public static InstructionUpdate Niveau4(string libelle, string no_niveau4)
		{
			return new InstructionUpdate("niveau4",
				new Field[]{
				new Field("libelle", libelle.ToLower()),
				}, no_niveau4);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table Parites.
		/// </summary>
		/// <param name="no_monnaies">Le numéro des monnaies</param>
		/// <param name="date_validite">La date de validité</param>
		/// <param name="parite">La valeur de la parité</param> 
		/// <param name="no_parite">Le numéro de la parite</param>
		public static InstructionUpdate Parites(string no_monnaies, DateTime date_validite, decimal parite, string no_parite)
		{
			return new InstructionUpdate("parites",
				new Field[]{
					new Field("no_monnaies", no_monnaies),
					new Field("date_validite", StringSQL.FormatSQLDate(date_validite)),
					new Field("parite", StringSQL.FormatSQLDecimal(parite)),
				}, no_parite);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table pays.
		/// </summary>
		/// <param name="Pays">Le nom</param>
		/// <param name="Province">La province</param>
		/// <param name="Codeiso">Le code iso</param> 
		/// <param name="No_Pays">Le numéro de cet pays</param>
		public static InstructionUpdate Pays(string Pays, string Province, string Codeiso, string No_Pays)
		{
			return new InstructionUpdate("pays",
				new Field[]{
					new Field("pays", Pays.ToLower()),
					new Field("province", Province.ToLower()),
					new Field("codeiso", Codeiso)
				}, No_Pays);
		}

		// --------------------------------- RFS

		public static InstructionUpdate RFSRayon(string code_rayon, string libelle, string no_rayon)
		{
			return new InstructionUpdate("rayon",
				new Field[]{
					new Field("code_rayon", code_rayon.ToLower()),
					new Field("libelle", libelle.ToLower())
				}, no_rayon);
		}

		public static InstructionUpdate RFSFamille(string no_rayon, string code_rf, string code_famille, string libelle, string no_famille)
		{
			return new InstructionUpdate("famille",
				new Field[]{
					new Field("no_rayon", no_rayon),
					new Field("code_rf",code_rf.ToLower()),
					new Field("code_famille", code_famille.ToLower()),
					new Field("libelle", libelle.ToLower())
				}, no_famille);
		}

		public static InstructionUpdate RFSRFS(string no_famille, string no_grille_taille, string no_groupe_taxe, string no_etiquette, string no_gamme_prix, string code_rfs, string code_sous_famille, string libelle, string no_saison, string no_sous_famille)
		{
			return new InstructionUpdate("sous_famille",
				new Field[]{
					new Field("no_famille", no_famille),
					new Field("no_grille_taille", no_grille_taille),
					new Field("no_groupe_taxe", no_groupe_taxe),
					new Field("no_etiquette", no_etiquette),
					new Field("no_gamme_prix", no_gamme_prix),
					new Field("code_rfs", code_rfs.ToLower()),
					new Field("code_sous_famille", code_sous_famille.ToLower()),
					new Field("libelle", libelle.ToLower()),
					new Field("no_saison", no_saison)
				}, no_sous_famille);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table saison.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_saison">Le numéro de la saison</param> 
		public static InstructionUpdate Saison(string libelle, string no_saison)
		{
			return new InstructionUpdate("saison",
				new Field[]{
					new Field("libelle", libelle.ToLower())
				}, no_saison);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table secteurCom.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="no_vendeur">Le numéro du vendeur</param>
		/// <param name="no_secteurcom">Le numéro du secteur commercialignet</param> 
		public static InstructionUpdate SecteurCom(string libelle, string no_vendeur, string no_secteurcom)
		{
			return new InstructionUpdate("secteurCom",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
					new Field("no_vendeur", no_vendeur.ToLower()),
				}, no_secteurcom);
		}

		/// <summary>
		/// Crée une instruction d'insertion sur la table SequencePhoto.
		/// </summary>
		/// <param name="Nom">Le nom de la photo</param>
		public static InstructionInsert SequencePhoto(string Nom)
		{
			return new InstructionInsert("SequencePhoto",  
				new Field[] { 
					new Field("nom", Nom.ToLower()) 
				}); ;
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table Diaporama relatif à un nouveau modele.
		/// Ce diaporama correspond au diaporama qui sera afficher si les diapo propres aux couleurs & taille ne sont pas trouvées
		/// La condition est mise à FALSE car aucun diaporama n'est lier au modele à sa création.
		/// </summary>
		/// <param name="NoInterne">Le numéro interne de l'objet qui gère le diaporama.</param>
		/// <param name="NoSequencePhoto">Le numéro de séquence du diaporama. Si le numéro de séquence passé en paramètre = 0 alors le champ est mis à NULL en base.</param>
		public static InstructionUpdate SequencePhoto(string Table, string FieldName, string NoInterne, long NoSequencePhoto)
		{
			if (NoInterne == "")
				return null;

			string diapo = "";
			if (NoSequencePhoto == 0)
			{
				diapo = "%nil%";
			}
			else
			{
				diapo = NoSequencePhoto.ToString();
			}

			return new InstUpdateNoInterne(Table,
				new Field[] { 
					new Field(FieldName, diapo)
				}, NoInterne);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table Critmod pour les diaporamas de couleurs.
		/// La condition est mise à FALSE car aucun diaporama n'est lier aux couleurs du modele à sa création.
		/// </summary>
		/// <param name="NoInterne">Le numéro interne du modele concerné.</param>
		/// <param name="NoSequencePhoto">Le numéro de séquence du diaporama. Si le numéro de séquence passé en paramètre = 0 alors le champ est mis à NULL en base.</param>
		public static InstructionUpdate SequencePhotoModele(string NoInterne, long NoSequencePhoto)
		{
			if (NoInterne == "")
				return null;

			string diapo = "";
			if (NoSequencePhoto == 0)
			{
				diapo = "%nil%";
			}
			else
			{
				diapo = NoSequencePhoto.ToString();
			}

			InstructionUpdateWithCondition oDiaporama = new InstructionUpdateWithCondition("Critmod",
				new Field[] { 
					new Field("no_sequencephoto", diapo) 
				}, "no_critmod IN(SELECT no_critmod FROM critmod WHERE no_modele IN(SELECT no_modele FROM critmod WHERE no_critmod = '{0}'))", new Field[] { 
					new Field("no_critmod", NoInterne) 
				});
			oDiaporama.Erreur = false;

			return oDiaporama;
		}


		public static InstructionUpdate SiteInternet(
			string no_vendeur
			, int flags
			, int caisse
			, string no_profil
			, string no_magasin
			, string no_typecarte
			, string no_si_template
			, string lang_iso
			, string libelle
			, string contact_mail
			, string title
			, string description
			, string keywords
			, string main_domain_name
			, int stock_dif
			, int closed
			, int stock_method
			, string mails_template
			, string no_sequencephoto
			, int NbDaysForNewProducts
			, string paymentArgs
			, string paramsArgs
			, string idKey
			, string no_si_site)
		{
			Fields f = new Fields();
			f.Add(new Field[] {
				new Field("no_vendeur", no_vendeur)
				, new Field("flags", flags)
				, new Field("caisse", caisse) 
				, new Field("no_profil", no_profil)
				, new Field("no_magasin", no_magasin)
				, new Field("no_si_template", no_si_template)
				, new Field("lang_iso", lang_iso)
				, new Field("libelle", libelle)
				, new Field("title", title)
				, new Field("description", description) 
				, new Field("keywords", keywords)
				, new Field("main_domain_name", main_domain_name.ToLower())
				, new Field("stock_differe", stock_dif)
				, new Field("closed", closed) 
				, new Field("no_typecarte", no_typecarte) 
				, new Field("stock_method", stock_method) 
				, new Field("no_sequencephoto", no_sequencephoto)
				, new Field("newproducts_days", NbDaysForNewProducts)
				, new Field("mails_template", mails_template)
				, new Field("contact_mail", contact_mail)
				, new Field("payment_config", paymentArgs)
				, new Field("params", paramsArgs)
				});
			if ((idKey != null) && (idKey != ""))
				f.Add(new Field("auth_id", idKey));
				
			return new InstructionUpdate("si_site", f, no_si_site);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table societe.
		/// </summary>
		/// <param name="No_Pays">Le numéro du pays</param>
		/// <param name="Nom">Le nom</param> 
		/// <param name="Adresse1">L'adresse 1</param> 
		/// <param name="Adresse2">L'adresse 2</param> 
		/// <param name="Adresse3">L'adresse 3</param> 
		/// <param name="Code_Postal">Le code postal</param> 
		/// <param name="Ville">La ville</param> 
		/// <param name="Tel">Le téléphone</param> 
		/// <param name="Fax">Le fax</param> 
		/// <param name="Date_Exercice">Lade la date d'exercice</param> 
		/// <param name="Siret">Le siret</param> 
		/// <param name="OrdreCheque">L'ordre chèque</param> 
		/// <param name="Mail">Le courrier éléctronique</param> 
		/// <param name="Web">Le site Web</param> 
		/// <param name="NoDiaporama">Le numéro du diaporama</param>
		/// <param name="No_Societe">Le numéro de cet société</param> 
		public static InstructionUpdate Societe(string No_Pays
												, string Nom
												, string Adresse1
												, string Adresse2
												, string Adresse3
												, string Code_Postal
												, string Ville
												, string Tel
												, string Fax
												, DateTime Date_Exercice
												, string Siret
												, string OrdreCheque
												, string Mail
												, string Web
												, string NoDiaporama
												, string No_Societe)
		{
			if (NoDiaporama == "" || NoDiaporama == "0")
			{
				NoDiaporama = "%nil%";
			}
			return new InstructionUpdate("societe",
				new Field[]{
					new Field("no_pays", No_Pays)
					, new Field("nom", Nom.ToLower())
					, new Field("adresse1", Adresse1)
					, new Field("adresse2", Adresse2)
					, new Field("adresse3", Adresse3)
					, new Field("Code_Postal", Code_Postal.ToLower())
					, new Field("ville", Ville.ToLower())
					, new Field("tel1", Tel.ToLower())
					, new Field("fax", Fax.ToLower())
						, new Field("date_exercice", StringSQL.FormatSQLDate(Date_Exercice))
					, new Field("siret", Siret)
					, new Field("ordrecheque", OrdreCheque)
					, new Field("mail1", Mail)
					, new Field("web1", Web)
					, new Field("no_sequencephoto", NoDiaporama)
				}, No_Societe);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table tarification.
		/// </summary>
		/// <param name="libelle">Le libellé</param>
		/// <param name="date_debut">La date de début</param>
		/// <param name="date_fin">La date de fin</param>
		/// <param name="no_tarification">Le numéro de la tarification</param> 
		public static InstructionUpdate Tarification(string libelle, object date_debut, object date_fin, string no_tarification)
		{
			string d = "";
			string df = "";

			if (date_debut == null)
			{
				d = "%nil%";
			}
			else if (date_debut is DateTime)
			{
				d = StringSQL.FormatSQLDate((DateTime)date_debut);
			}
			else
			{
				throw new UEG_Exception(0x03000001);
			}

			if (date_fin == null)
			{
				df = "%nil%";
			}
			else if (date_fin is DateTime)
			{
				df = StringSQL.FormatSQLDate((DateTime)date_fin);
			}
			else
			{
				throw new UEG_Exception(0x03000001);
			}

			return new InstructionUpdate("tarification",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
					new Field("date_debut", d),
					new Field("date_fin", df),
				}, no_tarification);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table Taxe.
		/// </summary>
		/// <param name="No_Groupe_Taxe"></param>
		/// <param name="No_Pays"></param>
		/// <param name="PVHT"></param>
		/// <param name="Libelle"></param>
		/// <param name="No_Taxe"></param>
		/// <returns></returns>
		public static InstructionUpdate Taxe(string No_Groupe_Taxe, string No_Pays, bool PVHT, string Libelle, string No_Taxe)
		{
			string sOrdre = "1";
			if (PVHT)
				sOrdre = "10";
			return new InstructionUpdate("Taxe",
				new Field[] {
				new Field("no_groupe_taxe", No_Groupe_Taxe),
				new Field("no_pays", No_Pays),
				new Field("ordre", sOrdre),
				new Field("Libelle", Libelle.ToLower()),
				}, No_Taxe);
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table TauxTaxe.
		/// </summary>
		/// <param name="No_Taxe"></param>
		/// <param name="Taux"></param>
		/// <param name="Date"></param>
		/// <param name="No_TauxTaxe"></param>
		/// <returns></returns>
		public static InstructionUpdate TauxTaxe(string No_Taxe, decimal Taux, DateTime Date, string No_TauxTaxe)
		{
			return new InstructionUpdate("TauxTaxe",
				new Field[] {
				new Field("No_Taxe", No_Taxe),
				new Field("Taux", StringSQL.FormatSQLDecimal(Taux)),
				new Field("Date", StringSQL.FormatSQLDate(Date))
				}, No_TauxTaxe);
		}


		public static InstructionUpdate Template(
			string libelle
			, string domain
			, string path
			, string no_si_template)
		{
			return new InstructionUpdate("si_template",
				new Field[] {
				new Field("libelle", libelle) 
				, new Field("domain_name", domain.ToLower()) 
				, new Field("path", path.ToLower()) }
				, no_si_template);
		}


		public static Instruction Groupe_Magasins(
			string libelle
			, string No_GroupeMags
			, List<string> magasins)
		{
			InstructionUpdate Instruction = new InstructionUpdate("groupe_magasins",
				new Field[] {
				new Field("libelle", libelle) }
				, No_GroupeMags);

			Instruction.Instructions.Add(new InstructionDeleteWithCondition("magasin_groupe", "no_groupe_magasins ='" + (No_GroupeMags ?? "").Replace("'", "''") + "'", false));
			
			Fields f;
			foreach (string no_mag in magasins)
			{
				f = new Fields();
				f.Add(new Field("no_magasin", no_mag));
				f.Add(new Field("no_groupe_magasins", No_GroupeMags));
				Instruction.Instructions.Add(new InstructionInsert("magasin_groupe", f));
			}
			return Instruction;
		}

		// --------------------------------- TAXE

		public static InstructionUpdate Groupe_Taxe(
			string libelle
			, string no_groupe_taxe)
		{
			InstructionUpdate Instruction = new InstructionUpdate("Groupe_Taxe",
				new Field[] {
				new Field("libelle", libelle.ToLower()) }
				, no_groupe_taxe);
			return Instruction;
		}


		public static InstructionUpdate ThemesGroupe(string libelle, string no_groupetheme)
		{
			return new InstructionUpdate("groupetheme",
				new Field[]{
				new Field("libelle", libelle.ToLower()),
				}, no_groupetheme);
		}

		public static InstructionUpdate Themes(string no_groupetheme, string libelle, string no_theme)
		{
			return new InstructionUpdate("theme",
				new Field[]{
					new Field("no_groupetheme", no_groupetheme),
					new Field("libelle", libelle.ToLower()),
				}, no_theme);
		}

		public static InstructionUpdate TypeReglEcheancier(string libelle, string no_regech)
		{
			return new InstructionUpdate("regech",
				new Field[]{
					new Field("libelle", libelle.ToLower()),
				}, no_regech);
		}

		public static InstructionUpdate Vendeur(
			string no_pays
			, string no_magasin
			, Int32 code_vendeur
			, string nom
			, string prenom
			, string adresse1
			, string adresse2
			, string adresse3
			, string code_postal
			, string ville
			, string info
			, string tel1
			, string tel2
			, string mail1
			, string no_vendeur)
		{
			return new InstructionUpdate("vendeur",
				new Field[] {
					new Field("no_pays", no_pays)
					, new Field("no_magasin", no_magasin)
					, new Field("code_vendeur", code_vendeur.ToString())
					, new Field("nom", nom.ToLower())
					, new Field("prenom", prenom.ToLower())
					, new Field("adresse1", adresse1)
					, new Field("adresse2", adresse2)
					, new Field("adresse3", adresse3)
					, new Field("code_postal", code_postal.ToLower())
					, new Field("ville", ville.ToLower())
					, new Field("info", info)
					, new Field("tel1", tel1)
					, new Field("tel2", tel2)
					, new Field("mail1", mail1.ToLower()) 
				}, no_vendeur);
		}

		public static InstructionUpdate Photo(string no_photo, System.Drawing.Image Img, int PhotosSizeMax, out System.Drawing.Image Image_out)
		{
			System.Drawing.Image im = Img;

			System.IO.MemoryStream stream = null;
			try
			{
				if (PhotosSizeMax > 0)
				{
					im = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(Img, PhotosSizeMax);
				}
				else
				{
					im = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(Img, Parametre.CurrentUser.Params.Comportement.DiaporamaInsertPhotoMaxSize);
				}

				stream = new System.IO.MemoryStream();
				System.Drawing.Imaging.ImageFormat imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
				if (Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Gif.Guid
					|| Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Png.Guid
					|| Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Icon.Guid)
				{
					imgFormat = Img.RawFormat;
				}
				im.Save(stream, imgFormat);
				byte[] buffer = stream.ToArray();

				string md5 = Md5Hash.HexaHash(buffer);

				InstructionUpdate Instruction = new InstructionUpdate("photo",
					new Field[] { 
			        new Field("md5", md5), 
			        new Field("size", buffer.Length), 
			        new Field("last_modified", StringSQL.FormatSQLDateTime(DateTime.Now)), 
			        new Field("data", Convert.ToBase64String(buffer)) 
				}, no_photo); ;

				return Instruction;
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
				Image_out = im;
			}
		}

		/// <summary>
		/// Crée une instruction de mise à jour sur la table profil.
		/// </summary>
		/// <param name="utilisateur">L'utilisateur</param>
		/// <param name="no_magasin">Le numéro du magasin</param> 
		/// <param name="password">Le mot de passe</param> 
		/// <param name="StartProg">Le type de démarrage</param> 
		/// <param name="Rights">Les droits</param> 
		/// <param name="No_Profil">Le numéro de cet profil</param> 
		public static InstructionUpdate Profil(string utilisateur
												, string no_magasin
												, string password
												, string TypeProfil
												, Rights Rights
												, string StartProg
												, string flag
												, string Icone
												, string Work
												, string WorkStart
												, string WorkEnd
												, string WorkDays
												, string WorkMonths
												, string ForcedFilters
												, string Tel
												, string Poste
												, string Email
												, long no_sequencephoto
                                                , bool OutsideAllowed
												, string No_Profil)
		{
			Fields Flds = new Fields();
			Flds.Add(new Field[] {
				  new Field("no_magasin", no_magasin)
				, new Field("utilisateur", utilisateur.Trim().ToLower())
				, new Field("type_prog", TypeProfil)
				, new Field("startprog", StartProg)
				, new Field("rights", Rights.SaveToString())
				, new Field("flag", flag)
				, new Field("work", Work)
				, new Field("workhourstart", WorkStart)
				, new Field("workhourend", WorkEnd)
				, new Field("workstrdays", WorkDays)
				, new Field("workstrmonths", WorkMonths)
				, new RefXMLField("datafilters", ForcedFilters)
				, new Field("tel", Tel)
				, new Field("poste", Poste)
				, new Field("email", Email)
                    , new Field("outside_allowed", Convert.ToInt32(OutsideAllowed))
			});

			if (no_sequencephoto != 0)
			{
				Flds.Add(new Field("no_sequencephoto", no_sequencephoto.ToString()));
			}
			else
			{
				Flds.Add(new Field("no_sequencephoto", "%nil%"));
			}

			password = password.Trim();

			if (password.Length != 0)
			{
				Flds.Add(new Field("password", "_" + Md5Hash.HexaHash(Encoding.UTF8.GetBytes(password))));
			}

			if (Icone != "null")
			{
				Flds.Add(new Field("icon", Icone));
			}
			return new InstructionUpdate("profil", Flds, No_Profil);
		}

		public static InstructionUpdate ProfilChangePassword(string utilisateur
								, string new_password
								, string No_Profil)
		{
			Fields Flds = new Fields();
			Flds.Add(new Field("utilisateur", utilisateur.Trim().ToLower()));

			new_password = new_password.Trim();

			if (new_password.Length != 0)
			{
				Flds.Add(new Field("password", "_" + Md5Hash.HexaHash(Encoding.UTF8.GetBytes(new_password))));
			}

			return new InstructionUpdate("profil", Flds, No_Profil);
		}

		// --------------------------------- ENTETE VENTE


		public static InstructionUpdate EntVte(
			string No_EntVte
			, DateTime Date
			, string no_magasin
			, int caisse
			, string Libelle
			, List<ChampsFondCaisse> FondCaisse)
		{
			InstructionUpdate Instruction = new InstructionUpdate("entvte",
				new Field[] {
					new Field("date_vte", StringSQL.FormatSQLDate(Date)) 
					, new Field("no_magasin", no_magasin) 
					, new Field("caisse", caisse.ToString())
					, new Field("Libelle", Libelle.ToLower())
				}, No_EntVte);

			InstructionUpdate I;
			InstructionInsert InstF;

			foreach (ChampsFondCaisse r in FondCaisse)
			{
				if (r.No_GestionCaisse != null && r.No_GestionCaisse != "")
				{
					I = new InstructionUpdate("GestionCaisse",
						new Field[] {
							new Field("No_EntVte", No_EntVte) 
							, new Field("No_Monnaies", r.No_Monnaies) 
							, new Field("FondCaisse", StringSQL.FormatSQLDecimal(r.FondCaisse))
						}, r.No_GestionCaisse);

					Instruction.Instructions.Add(I);
				}
				else
				{
					InstF = new InstructionInsert("GestionCaisse",
						new Field[] {
							new Field("No_EntVte", No_EntVte)
							, new Field("No_Monnaies", r.No_Monnaies)
							, new Field("FondCaisse", StringSQL.FormatSQLDecimal(r.FondCaisse))
						});
					Instruction.Instructions.Add(InstF);
				}
			}
			return Instruction;
		}

		#region FILTRE

		public static InstructionUpdate Filtre(
			string no_Filtre
			, string no_profil
			, string nom
			, string XMLFilters
			, string CT)
		{

			return new InstructionUpdate("mr_filtre",
				new Field[] {
				new Field("no_profil", no_profil),
				new Field("nom", nom),
				new RefXMLField("xml_def", XMLFilters),
				new Field("concerned_tables",CT) }
				, no_Filtre);
		}
		#endregion


		#region Claviers Tactiles

		public static InstructionUpdate TypeClaviers(string No_TypeClaviers, string Libelle)
		{
			return new InstructionUpdate("TypeClaviers",
				new Field[] {
					new Field("No_TypeClaviers", No_TypeClaviers)
					, new Field("libelle", Libelle.ToLower())
				}, No_TypeClaviers);
		}

		public static InstructionUpdate ClaviersTactile(string No_ClaviersTactile, string Libelle, string Donnees)
		{
			return new InstructionUpdate("ClaviersTactile",
				new Field[] {
				new Field("libelle", Libelle.ToLower()),
				new Field("donnees", Donnees) }, No_ClaviersTactile);
		}

		#endregion


		/// <summary>
		/// Crée une instruction de mise à jour sur la table bon.
		/// </summary>
		/// <param name="Libelle">Le libelle</param>
		/// <param name="Date_Validite">La date validité</param>
		/// <param name="Type_Bon">Le type de bon</param>
		/// <param name="No_Membre">Le numéro du membre</param>
		/// <param name="No_Bon">Le numéro du bon</param>
		public static InstructionUpdate Bon(string Libelle, DateTime Date_Validite, TType_Bon Type_Bon, string No_Membre, string No_Bon)
		{
			InstructionUpdate oInst = new InstructionUpdate("bon",
				new Field[] {
				new Field("libelle", Libelle.ToLower()),
				new Field("Type_Bon", ((int)Type_Bon).ToString()),
				new Field("No_Membre", No_Membre)
				}, No_Bon);

			if (Date_Validite == DateTime.MinValue)
				oInst.Fields.Add(new Field("Date_Validite", "%nil%"));
			else
				oInst.Fields.Add(new Field("Date_Validite", StringSQL.FormatSQLDate(Date_Validite)));

			if (No_Membre == "")
				oInst.Fields.Add(new Field("No_Membre", "%nil%"));
			else
				oInst.Fields.Add(new Field("No_Membre", No_Membre));

			return oInst;
		}

		public static InstructionUpdate EntInvBar(string Libelle, string No_Invent, string No_Magasin, DateTime Date, string no_EntInvBar)
		{
			return new InstructionUpdate("entinvbar",
				new Field[] {
				new Field("libelle", Libelle.ToLower()),
				new Field("no_invent", No_Invent),
				new Field("no_magasin", No_Magasin),
				new Field("date", StringSQL.FormatSQLDate(Date))
				}, no_EntInvBar);
		}

		public static InstructionUpdate InvCode(string Code, int Qte, string No_EntInvBar, string No_InvCode)
		{
			return new InstructionUpdate("invcode",
				new Field[] {
				new Field("code", Code.ToLower()),
				new Field("qte_d", Qte.ToString()),
				new Field("no_entinvbar", No_EntInvBar)
				}, No_InvCode);
		}

		public static InstructionUpdate EntTraBar(string Libelle, string No_Collection, OpTra OpTra, DateTime Date, decimal Coef_PA, string no_EntTraBar)
		{
			return new InstructionUpdate("enttrabar",
				new Field[] {
				new Field("libelle", Libelle.ToLower()),
				new Field("no_collection", No_Collection),
				new Field("flag", ((int)OpTra).ToString()),
				new Field("date", StringSQL.FormatSQLDate(Date)),
				new Field("coef_pa", StringSQL.FormatSQLDecimal(Coef_PA))
				}, no_EntTraBar);
		}

		public static InstructionUpdate TraCode(string Code, int Qte, string No_MagasinEme, string No_MagasinRec, string No_EntTraBar, string No_TraCode)
		{
			return new InstructionUpdate("tracode",
				new Field[] {
				new Field("code", Code.ToLower()),
				new Field("qte_d", Qte.ToString()),
				new Field("no_magasinD", No_MagasinEme),
				new Field("no_magasinC", No_MagasinRec),
				new Field("no_enttrabar", No_EntTraBar)
				}, No_TraCode);
		}

		public static InstructionUpdate EntRecBar(string Libelle, string No_collection, OpRec OpRec, string No_Magasin, DateTime Date, decimal Coef_PA, List<string> CdesLiees, string no_EntRecBar)
		{
			InstructionUpdate Instruction = new InstructionUpdate("entrecbar", new Field[] {
				new Field("libelle", Libelle.ToLower()),
				new Field("no_collection", No_collection),
				new Field("flag", ((int)OpRec).ToString()),
				new Field("no_magasin", No_Magasin),
				new Field("date", StringSQL.FormatSQLDate(Date)),
				new Field("coef_pa", StringSQL.FormatSQLDecimal(Coef_PA))
				}, no_EntRecBar);

			Instruction.Instructions.Add(new InstDeleteLien("lienrecbar", no_EntRecBar, "no_entrecbar"));
			foreach (string no_entcde in CdesLiees)
			{
				Instruction.Instructions.Add(new InstInsLien("lienrecbar", new Field[] {
					new Field("no_entrecbar", no_EntRecBar),
					new Field("no_entcde", no_entcde)
				}));
			}
			return Instruction;
		}

		public static InstructionUpdate RecCode(string Code, int Qte, decimal PA, decimal PV, string No_EntRecBar, string No_RecCode)
		{
			return new InstructionUpdate("reccode",
				new Field[] {
				new Field("code", Code.ToLower()),
				new Field("qte_d", Qte.ToString()),
				new Field("pa", StringSQL.FormatSQLDecimal(PA)),
				new Field("pv", StringSQL.FormatSQLDecimal(PV)),
				new Field("no_entrecbar", No_EntRecBar)
				}, No_RecCode);
		}

		public static InstructionUpdate EntMvtBar(string Libelle, string No_Collection, OpMvt OpMvt, string No_Magasin, DateTime Date, string no_EntMvtBar)
		{
			return new InstructionUpdate("entmvtbar",
				new Field[] {
				new Field("libelle", Libelle.ToLower()),
				new Field("no_collection", No_Collection),
				new Field("flag", ((int)OpMvt).ToString()),
				new Field("no_magasin", No_Magasin),
				new Field("date", StringSQL.FormatSQLDate(Date))
				}, no_EntMvtBar);
		}

		public static InstructionUpdate MvtCode(string Code, int Qte, string No_EntMvtBar, string No_MvtCode)
		{
			return new InstructionUpdate("mvtcode",
				new Field[] {
				new Field("code", Code.ToLower()),
				new Field("qte_d", Qte.ToString()),
				new Field("no_entmvtbar", No_EntMvtBar)
				}, No_MvtCode);
		}

		public static InstructionUpdate EntPrixBar(string Libelle, string No_EntSol, string No_Magasin, string No_Collection, string No_Tarification, DateTime Date, string no_EntPrixBar)
		{
			return new InstructionUpdate("entprixbar",
				new Field[] {
				new Field("libelle", Libelle.ToLower()),
				new Field("no_entsol", No_EntSol),
				new Field("no_collection", No_Collection),
				new Field("no_magasin", No_Magasin),
				new Field("no_tarification", No_Tarification),
				new Field("date", StringSQL.FormatSQLDate(Date))
				}, no_EntPrixBar);
		}
		public static InstructionUpdate PrixCode(string Code, decimal PV, string No_EntPrixBar, string No_PrixCode)
		{
			return new InstructionUpdate("prixcode",
				new Field[] {
				new Field("code", Code.ToLower()),
				new Field("pv", StringSQL.FormatSQLDecimal(PV)),
				new Field("no_entprixbar", No_EntPrixBar)
				}, No_PrixCode);
		}
	}
}
