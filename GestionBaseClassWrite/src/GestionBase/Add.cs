/*
 * Builds, without touching the database, the insert instructions that add rows to many tables: a
 * table name plus a list of Field name/value pairs, sometimes with child instructions nested in
 * Instructions for rows that belong to the parent row. Values are normalised while the fields are
 * built: many text columns are lowercased, dates go through StringSQL.FormatSQLDate or
 * FormatSQLDateTime, and decimals and doubles go through the matching StringSQL formatters. A null
 * date, an absent photo or an unset group becomes the "%nil%" marker. The caller runs or combines
 * the returned instructions. Photo and SequencePhoto also re-encode an image and return the
 * resized copy through an out parameter.
 */
using RepGestionBase.Replication;
using JaldaNex;
using logger;
using RepCommon;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using RepGestionBase.Utilitaire.IMessage;
using LoadResources;
using RepGestionBase.Utilitaire;
namespace GestionBase
{
	/// <summary>
	/// Stateless holder of static factories; no field is shared between calls, so the methods can
	/// be called in any order.
	/// </summary>
	public class Add
	{
		/// <summary>
		/// The token kind is stored as its integer value written as text, and the token itself is
		/// saved through its ToString output in xml_def.
		/// </summary>
		public static InstructionInsert Token(string no_replicateur, OriginalToken Token)
		{
			return new InstructionInsert("rep_token", new Field[] { new Field("no_rep_replicateur", no_replicateur), new Field("uid", Token.Uid), new Field("type", Convert.ToString((int)Token.Kind)), new Field("xml_def", Token.ToString()) });
		}
		/// <summary>
		/// The receiving replicator goes in no_rep_replicateur and the sending one in
		/// no_rep_replicateur_from, in the reverse order of the parameters. The date is the local
		/// time at which the instruction is built, not when it is run.
		/// </summary>
		public static InstructionInsert TokenTransfert(string NoReplicateurFrom, string NoReplicateurTo, TokenKind TokenKind)
		{
			return new InstructionInsert("rep_wanted_token", new Field[] { new Field("no_rep_replicateur", NoReplicateurTo), new Field("no_rep_replicateur_from", NoReplicateurFrom), new Field("date", StringSQL.FormatSQLDateTime(DateTime.Now)), new Field("type", Convert.ToString((int)TokenKind)) });
		}
		/// <summary>
		/// Returns the base Instruction type, although the value built is an InstructionInsert that
		/// may carry cron task children.
		/// </summary>
		public static Instruction Replicateur(string url, int Port, string no_profil, string no_magasin, string PEMCertif, string RepConfiguration, string no_rep_master, bool Propagate, string no_groupe_magasins)
		{
			// The field list is built in steps so the optional columns below can be appended after
			// the fixed ones.
			var Fields = new Fields();
			// The port is written as text and Propagate as 1 or 0.
			Fields.Add(new Field[] {new Field("url", url), new Field("port", Convert.ToString(Port)), new Field("no_magasin", no_magasin), new Field("propagate", Propagate ? 1 : 0), new Field("pem_certificate", PEMCertif), new Field("repconf", RepConfiguration)});
			// Only an empty string is turned into "%nil%" here; any other value, including a real
			// group number, is written as given.
			if (no_groupe_magasins == "")
			{
				Fields.Add(new Field("no_groupe_magasins", "%nil%"));
			}
			else
			{
				Fields.Add(new Field("no_groupe_magasins", no_groupe_magasins));
			}
			// Unlike the store group, an empty master number leaves the column out of the insert
			// entirely rather than writing "%nil%".
			if (no_rep_master != "")
			{
				Fields.Add(new Field("no_replicateur_maitre", no_rep_master));
			}
			Instruction Inst = new InstructionInsert("rep_replicateur", Fields);
			// The cron tasks for the new replicator's profile are attached as children only when
			// the helper returns a list; a null result leaves the replicator insert on its own.
			Instructions Tasks = RepGestionBase.Utilitaire.TacheCron.CronTache.CreateCronTaskForNewRep(no_profil, false);
			if (Tasks != null)
			{
				Inst.Instructions.Add(Tasks);
			}
			return Inst;
		}
		/// <summary>
		/// Records one purchase line: the sale date keeps its time part through FormatSQLDateTime,
		/// the quantity is written with ToString and both prices through FormatSQLDecimal.
		/// </summary>
		public static InstructionInsert Achats(string no_membre, string no_sous_famille, string no_marque, string no_magasin, string no_detvte, string no_modcrit, DateTime date_vte, string caisse, string n_debit, int qt_vte, decimal pv, decimal pvt, string libtaille, string no_libtaille)
		{
			return new InstructionInsert("achats", new Field[] { new Field("no_membre", no_membre), new Field("no_sous_famille", no_sous_famille), new Field("no_magasin", no_magasin), new Field("no_marque", no_marque), new Field("no_detvte", no_detvte), new Field("no_modcrit", no_modcrit), new Field("date_vte", StringSQL.FormatSQLDateTime(date_vte)), new Field("caisse", caisse), new Field("n_debit", n_debit), new Field("qt_vte", qt_vte.ToString()), new Field("pv", StringSQL.FormatSQLDecimal(pv)), new Field("pvt", StringSQL.FormatSQLDecimal(pvt)), new Field("libtaille", libtaille), new Field("no_libtaille", no_libtaille) });
		}
		public static InstructionInsert Alerte(string libelle, DateTime date, string filtre, int nbjours, int type_alerte, string valeur)
		{
			return new InstructionInsert("alerte", new Field[] { new Field("libelle", libelle), new Field("date", StringSQL.FormatSQLDateTime(date)), new Field("filtre", filtre), new Field("nb_jours", nbjours), new Field("type_alerte", type_alerte), new Field("valeur", valeur) });
		}
		/// <summary>
		/// Categorie1 to Categorie4 differ only by table name. The label is lowercased, so a null
		/// libelle throws before any instruction is built.
		/// </summary>
		public static InstructionInsert Categorie1(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille)
		{
			return new InstructionInsert("categorie1", new Field[] { new Field("libelle", (libelle).ToLower()), new Field("no_groupe_taxe", no_groupe_taxe), new Field("no_saison", no_saison), new Field("no_etiquette", no_etiquette), new Field("no_grille_taille", no_grille_taille) });
		}
		public static InstructionInsert Categorie2(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille)
		{
			return new InstructionInsert("categorie2", new Field[] { new Field("libelle", (libelle).ToLower()), new Field("no_groupe_taxe", no_groupe_taxe), new Field("no_saison", no_saison), new Field("no_etiquette", no_etiquette), new Field("no_grille_taille", no_grille_taille) });
		}
		public static InstructionInsert Categorie3(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille)
		{
			return new InstructionInsert("categorie3", new Field[] { new Field("libelle", (libelle).ToLower()), new Field("no_groupe_taxe", no_groupe_taxe), new Field("no_saison", no_saison), new Field("no_etiquette", no_etiquette), new Field("no_grille_taille", no_grille_taille) });
		}
		public static InstructionInsert Categorie4(string libelle, string no_groupe_taxe, string no_saison, string no_etiquette, string no_grille_taille)
		{
			return new InstructionInsert("categorie4", new Field[] { new Field("libelle", (libelle).ToLower()), new Field("no_groupe_taxe", no_groupe_taxe), new Field("no_saison", no_saison), new Field("no_etiquette", no_etiquette), new Field("no_grille_taille", no_grille_taille) });
		}
		/// <summary>
		/// The start date is written with FormatSQLDate, so its time part is not written.
		/// </summary>
		public static InstructionInsert Collection(string libelle, DateTime date_debut)
		{
			return new InstructionInsert("collection", new Field[] { new Field("libelle", (libelle).ToLower()), new Field("date_debut", StringSQL.FormatSQLDate(date_debut)) });
		}
		/// <summary>
		/// Unlike most methods here, the rating date is passed as a raw DateTime rather than a
		/// formatted string; the note is written as text and published as 0 or 1.
		/// </summary>
		public static InstructionInsert CommentUser(string no_si_site, string no_modele, string no_membre, DateTime date, int note, string libelle, string avis, bool published)
		{
			return new InstructionInsert("si_userrating", new Field[] { new Field("no_si_site", no_si_site), new Field("no_modele", no_modele), new Field("no_membre", no_membre), new Field("date_rating", date), new Field("rate", Convert.ToString(note)), new Field("libelle", libelle), new Field("avis", avis), new Field("published", Convert.ToInt32(published)) });
		}
		/// <summary>
		/// date_dif is typed object so that a caller can pass null for "no deferred date".
		/// </summary>
		public static InstructionInsert Compte(string no_membre, string no_magasin, string no_reglement, string no_modreg, DateTime date_vte, string caisse, string n_debit, string type_reg, decimal rg, object date_dif)
		{
			string DateSQL = "";
			// Three cases: null gives "%nil%", a DateTime gives a formatted date, and any other
			// type, such as a string holding a date, throws.
			if (date_dif == null)
			{
				DateSQL = "%nil%";
			}
			else if (date_dif is DateTime)
			{
				DateSQL = StringSQL.FormatSQLDate((DateTime)date_dif);
			}
			else
			{
				// Raised before any instruction exists, so the caller gets no partial insert.
				throw new UEG_Exception(50331649, new object[0]);
			}
			// type_reg is lowercased and the amount goes through FormatSQLDecimal; the sale date
			// keeps only its date part.
			return new InstructionInsert("compte", new Field[] { new Field("no_membre", no_membre), new Field("no_magasin", no_magasin), new Field("no_reglement", no_reglement), new Field("no_modreg", no_modreg), new Field("date_vte", StringSQL.FormatSQLDate(date_vte)), new Field("caisse", caisse.ToString()), new Field("n_debit", n_debit), new Field("type_reg", type_reg.ToLower()), new Field("rg", StringSQL.FormatSQLDecimal(rg)), new Field("date_dif", DateSQL) });
		}
		public static InstructionInsert ContactFournisseur(string no_fournisseur, string no_pays, string nom, string prenom, string adresse1, string adresse2, string adresse3, string code_postal, string ville, string tel1, string tel2, string tel3, string fax, string mail1, string mail2)
		{
			// The address lines keep their case while names, postal code, town, phones, fax and
			// mails are lowercased; every one of these strings must be non-null because ToLower is
			// called on it.
			return new InstructionInsert("contactfournisseur", new Field[] { new Field("no_fournisseur", no_fournisseur), new Field("no_pays", no_pays), new Field("nom", (nom).ToLower()), new Field("prenom", (prenom).ToLower()), new Field("adresse1", adresse1), new Field("adresse2", adresse2), new Field("adresse3", adresse3), new Field("code_postal", (code_postal).ToLower()), new Field("ville", (ville).ToLower()), new Field("tel1", (tel1).ToLower()), new Field("tel2", (tel2).ToLower()), new Field("tel3", (tel3).ToLower()), new Field("fax", (fax).ToLower()), new Field("mail1", (mail1).ToLower()), new Field("mail2", (mail2).ToLower()) });
		}
		public static InstructionInsert ContactMarque(string no_marque, string no_pays, string nom, string prenom, string adresse1, string adresse2, string adresse3, string code_postal, string ville, string tel1, string tel2, string tel3, string fax, string mail1, string mail2)
		{
			// Same column set and casing rules as ContactFournisseur, keyed on the brand instead
			// of the supplier.
			return new InstructionInsert("contactmarque", new Field[] { new Field("no_marque", no_marque), new Field("no_pays", no_pays), new Field("nom", (nom).ToLower()), new Field("prenom", (prenom).ToLower()), new Field("adresse1", adresse1), new Field("adresse2", adresse2), new Field("adresse3", adresse3), new Field("code_postal", (code_postal).ToLower()), new Field("ville", (ville).ToLower()), new Field("tel1", (tel1).ToLower()), new Field("tel2", (tel2).ToLower()), new Field("tel3", (tel3).ToLower()), new Field("fax", (fax).ToLower()), new Field("mail1", (mail1).ToLower()), new Field("mail2", (mail2).ToLower()) });
		}
		public static InstructionInsert Code_Postal(string code_poste, string ville, string bureau, string lieudit, string no_pays, string lat, string lng)
		{
			// Postal code and town are trimmed as well as lowercased, while bureau and lieudit are
			// only lowercased; lat and lng are stored as given.
			return new InstructionInsert("code_postal", new Field[] { new Field("code_poste", (code_poste).Trim()), new Field("ville", (ville).ToLower().Trim()), new Field("bureau", (bureau).ToLower()), new Field("lieudit", (lieudit).ToLower()), new Field("no_pays", no_pays), new Field("lat", lat), new Field("lng", lng) });
		}
		public static InstructionInsert Etiquette(string libelle, double reduction, double debut_edition, double decalage, TypeEtiquette EtiquetteType)
		{
			// This overload writes no xml_def column; the label type is stored as its integer
			// value in text.
			var i = new InstructionInsert("etiquette", new Field[] { new Field("libelle", (libelle).ToLower()), new Field("reduction", StringSQL.FormatSQLDouble(reduction)), new Field("debut_edition", StringSQL.FormatSQLDouble(debut_edition)), new Field("decalage", StringSQL.FormatSQLDouble(decalage)), new Field("typeetiquette", Convert.ToInt32(EtiquetteType).ToString()) });
			return i;
		}
		/// <summary>
		/// Same row as the overload above plus the xml_def column.
		/// </summary>
		public static InstructionInsert Etiquette(string libelle,double reduction,double debut_edition,double decalage,string xml_def, TypeEtiquette EtiquetteType)
		{
			var i = new InstructionInsert("etiquette", new Field[] { new Field("libelle", (libelle).ToLower()), new Field("reduction", StringSQL.FormatSQLDouble(reduction)), new Field("debut_edition", StringSQL.FormatSQLDouble(debut_edition)), new Field("decalage", StringSQL.FormatSQLDouble(decalage)), new Field("xml_def", xml_def), new Field("typeetiquette", Convert.ToInt32(EtiquetteType).ToString()) });
			return i;
		}
		public static InstructionInsert Fournisseurs(string No_Pays,string Nom,string Adresse1,string Adresse2,string Adresse3,string Code_Postal,string Ville,string Tel_Bureau,string Tel_Portable,string Fax,string Mail_SC,string Mail_SL,string Mail_SU, string code_compta, double mult,string code_client)
		{
			// Names, postal code, town, phones and mails are lowercased; the multiplier goes
			// through FormatSQLDouble and the client code keeps its case.
			return new InstructionInsert("fournisseur",new Field[] { new Field("No_Pays",No_Pays),new Field("Nom",(Nom).ToLower()),new Field("Adresse1",Adresse1),new Field("Adresse2",Adresse2),new Field("Adresse3",Adresse3),new Field("Code_Postal",(Code_Postal).ToLower()),new Field("Ville",(Ville).ToLower()),new Field("No_Pays",No_Pays),new Field("Tel1",(Tel_Bureau).ToLower()),new Field("Tel2",(Tel_Portable).ToLower()),new Field("Fax",(Fax).ToLower()),new Field("Mail_SC",(Mail_SC).ToLower()),new Field("Mail_SL",(Mail_SL).ToLower()),new Field("Mail_SU",(Mail_SU).ToLower()),new Field("code_compta",(code_compta).ToLower()),new Field("mult",StringSQL.FormatSQLDouble(mult)),new Field("code_client",code_client)});
		}
		public static InstructionInsert Groupe_Taille(string libelle)
		{
			return new InstructionInsert("groupe_taille",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert Invent(DateTime InventDate,string Libelle,string XMLFilter,string No_Monnaie,InventaireStates State)
		{
			// A new inventory starts with no movement header ("%nil%"), a preparation percentage
			// of 0 and a last-preparation time of now; the filter is stored through RefXMLField
			// rather than a plain Field.
			return new InstructionInsert("Invent",new Field[]{new Field("Date",StringSQL.FormatSQLDate(InventDate)),new Field("Libelle",(Libelle).ToLower()),new RefXMLField("Filtre",XMLFilter),new Field("no_monnaies",No_Monnaie),new Field("no_entmvt","%nil%"),new Field("date_derniere_prepa",StringSQL.FormatSQLDateTime(DateTime.Now)),new Field("percentprepa",0),new Field("State",Convert.ToString((int)State))});
		}
		public static InstructionInsert ListeDiffusion(string libelle,string Destinataires,bool Shared)
		{
			// The owner profile is read from the current user's parameters, so this must run with
			// a user logged in.
			return new InstructionInsert("listediffusion",new Field[] { new Field("libelle",(libelle).ToLower()), new Field("shared",Shared), new Field("no_profil",Parametre.CurrentUser.Params.No_Profil),new Field("destinataires",(Destinataires).ToLower()) });
		}
		public static InstructionInsert Magasin(int code_magasin, string no_societe, string No_Pays, string no_monnaies, string no_double_monnaie, string Nom, string Adresse1, string Adresse2, string Adresse3, string Code_Postal, string Ville, string Tel1, string Tel2, string Tel3, string Fax, string Mail1, string Web1, string code_depot, int JourOuverture,string LogoTicket,string LogoEtiquette,string LogoMagasin,MagasinAttributes Attrs,MagasinSituationsGeo Geo,MagasinTailles Taille)
		{
			// Built as InstInsertMagasin rather than a plain insert. The attribute, location and
			// size enums are stored as their integer values and code_magasin as text.
			var Inst = new InstInsertMagasin("magasin",new Field[] { new Field("code_magasin",code_magasin.ToString()),new Field("no_societe",no_societe),new Field("no_pays",No_Pays),new Field("no_monnaies",no_monnaies),new Field("no_double_monnaie",no_double_monnaie),new Field("nom",(Nom).ToLower()),new Field("adresse1",Adresse1),new Field("adresse2",Adresse2),new Field("adresse3",Adresse3),new Field("code_postal",(Code_Postal).ToLower()),new Field("ville",(Ville).ToLower()),new Field("Tel1",(Tel1).ToLower()),new Field("Tel2",(Tel2).ToLower()),new Field("Tel3",(Tel3).ToLower()),new Field("Fax",(Fax).ToLower()),new Field("Mail1",(Mail1).ToLower()),new Field("Web1",(Web1).ToLower()),new Field("code_depot",code_depot),new Field("JourOuverture",JourOuverture.ToString()),new Field("Attrs",Convert.ToInt32(Attrs)),new Field("SituationGeo",Convert.ToInt32(Geo)),new Field("Taille",Convert.ToInt32(Taille)) });
			// Each logo adds one magasinphoto child only when it is neither empty nor "%nil%"; for
			// example, with only LogoTicket set, the store gets a single child of type Ticket and
			// no rows for the other two logos.
			if (LogoTicket != "" && LogoTicket != "%nil%")
			{
				Inst.Instructions.Add(new InstructionInsert("magasinphoto",new Field[] { new Field("type",((int)RepCommon.LogoMagasin.Ticket).ToString()),new Field("No_SequencePhoto",LogoTicket) }));
			}
			if (LogoEtiquette != "" && LogoEtiquette != "%nil%")
			{
				Inst.Instructions.Add(new InstructionInsert("magasinphoto",new Field[] { new Field("type",((int)RepCommon.LogoMagasin.Etiquette).ToString()),new Field("No_SequencePhoto",LogoEtiquette) }));
			}
			if (LogoMagasin != "" && LogoMagasin != "%nil%")
			{
				Inst.Instructions.Add(new InstructionInsert("magasinphoto",new Field[] { new Field("type",((int)RepCommon.LogoMagasin.Magasin).ToString()),new Field("No_SequencePhoto",LogoMagasin) }));
			}
			return Inst;
		}
		public static InstructionInsert Marque(string No_Pays, string Nom, string Adresse1, string Adresse2, string Adresse3, string Code_Postal, string Ville, string Tel_Bureau, string Tel_Portable, string Fax, string Mail_SC, string Mail_SL, string Mail_SU)
		{
			// Same layout and lowercasing as Fournisseurs, without the accounting code, multiplier
			// and client code.
			return new InstructionInsert("marque", new Field[] { new Field("No_Pays",No_Pays),new Field("Nom",(Nom).ToLower()),new Field("Adresse1",Adresse1),new Field("Adresse2",Adresse2),new Field("Adresse3",Adresse3),new Field("Code_Postal",(Code_Postal).ToLower()),new Field("Ville",(Ville).ToLower()),new Field("Tel1",(Tel_Bureau).ToLower()),new Field("Tel2",(Tel_Portable).ToLower()),new Field("Fax",(Fax).ToLower()),new Field("Mail_SC",(Mail_SC).ToLower()),new Field("Mail_SL",(Mail_SL).ToLower()),new Field("Mail_SU",(Mail_SU).ToLower()) });
		}
		public static InstructionInsert ModeReglement(string libelle, string libellecourt, string typereg, string no_monnaies, ComportementReglement flag)
		{
			// The payment behaviour flag is stored as its integer value in text.
			return new InstructionInsert("reglement",new Field[]{new Field("libelle",(libelle).ToLower()),new Field("libellecourt",(libellecourt).ToLower()),new Field("type_reg",(typereg).ToLower()),new Field("no_monnaies",no_monnaies),new Field("flag",((int)flag).ToString())});
		}
		public static InstructionInsert Monnaies(string Nom, string Symbole, string Code_int)
		{
			// Every new currency gets a child parites row with parity 1 dated DateTime.MinValue,
			// the earliest date that can be written, and both rows carry flag 1.
			return new InstructionInsert("monnaies",new Field[]{new Field("nom",(Nom).ToLower()),new Field("symbole",(Symbole).ToLower()),new Field("code_int",(Code_int).ToLower()),new Field("flag",1.ToString())}){Instructions={new InstructionInsert("parites",new Field[]{new Field("date_validite",StringSQL.FormatSQLDate(DateTime.MinValue)),new Field("parite",StringSQL.FormatSQLDecimal(1)),new Field("flag",1.ToString())})}};
		}
		/// <summary>
		/// Niveau1 to Niveau4 differ only by table name and store the lowercased label alone.
		/// </summary>
		public static InstructionInsert Niveau1(string libelle)
		{
			return new InstructionInsert("niveau1",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert Niveau2(string libelle)
		{
			return new InstructionInsert("niveau2",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert Niveau3(string libelle)
		{
			return new InstructionInsert("niveau3",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert Niveau4(string libelle)
		{
			return new InstructionInsert("niveau4",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert Parites(string no_monnaies,DateTime date_validite,decimal parite)
		{
			// Adds one dated exchange rate for an existing currency, written with flag 1 like the
			// initial rate created by Monnaies.
			return new InstructionInsert("parites",new Field[]{new Field("no_monnaies",no_monnaies),new Field("date_validite",StringSQL.FormatSQLDate(date_validite)),new Field("parite",StringSQL.FormatSQLDecimal(parite)),new Field("flag",1.ToString())});
		}
		public static InstructionInsert Pays(string Pays, string Province, string Codeiso)
		{
			// Country and province are lowercased while the ISO code keeps its case.
			return new InstructionInsert("pays",new Field[]{new Field("pays",Pays.ToLower()),new Field("province",Province.ToLower()),new Field("codeiso",Codeiso)});
		}
		/// <summary>
		/// Resizes the image, encodes it, hashes the bytes and returns a photo insert with a link
		/// row as its only child; Image_out receives the image that was actually encoded.
		/// </summary>
		public static InstructionInsert Photo(long no_sequence_photo,int Index,Image Img,int PhotosSizeMax, out Image Image_out)
		{
			Image NewImg = Img;
			MemoryStream s = null;
			try
			{
				// A positive limit is used as given; zero or a negative value falls back to the
				// current user's slideshow insert size setting.
				if (PhotosSizeMax > 0)
				{
					NewImg = MetierMsgAttachement.RetailImg(Img,PhotosSizeMax);
				}
				else
				{
					NewImg = MetierMsgAttachement.RetailImg(Img,Parametre.CurrentUser.Params.Comportement.DiaporamaInsertPhotoMaxSize);
				}
				s = new MemoryStream();
				System.Drawing.Imaging.ImageFormat ImageFormatToUse = System.Drawing.Imaging.ImageFormat.Jpeg;
				// The format is chosen from the source image: GIF, PNG and icon sources keep their
				// format, anything else, such as a BMP or TIFF, is saved as JPEG.
				if (Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Gif.Guid || Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Png.Guid || Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Icon.Guid)
				{
					ImageFormatToUse = Img.RawFormat;
				}
				NewImg.Save(s, ImageFormatToUse);
				byte[] bData = s.ToArray();
				// The hash and the size are both taken from the encoded bytes, so two images that
				// encode to the same bytes get the same md5 value.
				string md5 = Md5Hash.HexaHash(bData);
				var ret = new InstInsToUpdate("photo",new Field[]{new Field("md5",md5),new Field("size",bData.Length),new Field("data",Convert.ToBase64String(bData))});
				// A sequence number of 0, as passed by SequencePhoto, leaves the link's
				// no_sequencephoto empty instead of writing "0".
				string SqlVal = "";
				if (no_sequence_photo != 0)
				{
					SqlVal = no_sequence_photo.ToString();
				}
				// This link is the first and only child of the photo insert; SequencePhoto relies
				// on reaching it at index 0.
				ret.Instructions.Add(new InstInsLien("listesequencephoto",new Field[]{new Field("no_sequencephoto",SqlVal),new Field("Index",Index)}));
				return ret;
			}
			finally
			{
				// Runs even when resizing or saving throws, so the stream is always closed and
				// Image_out is always assigned; if resizing itself failed, Image_out is the source
				// image.
				if (s != null)
				{
					s.Close();
				}
				Image_out = NewImg;
			}
		}
		/// <summary>
		/// Builds a user profile row; the photo column, the rights and the password receive special
		/// handling before the row is built.
		/// </summary>
		public static InstructionInsert Profil(string utilisateur, string no_magasin, string password, string TypeProfil,JaldaNex.Rights Rights, string StartProg, string flag, string Icone, string Work, string WorkStart, string WorkEnd, string WorkDays, string WorkMonths, string ForcedFilters, string Tel,string Poste,string Email, bool OutsideAllowed, long no_sequencephoto)
		{
			Field FldPhoto = null;
			// A photo sequence of 0 means no photo and is written as "%nil%".
			if (no_sequencephoto != 0)
			{
				FldPhoto = new Field("no_sequencephoto",no_sequencephoto.ToString());
			}
			else
			{
				FldPhoto = new Field("no_sequencephoto","%nil%");
			}
			// A null rights object is replaced by new Rights(true) before being saved as text.
			if (Rights == null)
			{
				Rights = new Rights(true);
			}
			// The user name is trimmed then lowercased. The password is stored as an underscore
			// followed by the MD5 hex of its UTF-8 bytes, and the forced filters go through
			// RefXMLField.
			return new InstructionInsert("profil",new Field[]{new Field("no_magasin",no_magasin),new Field("utilisateur",(utilisateur.Trim()).ToLower()),new Field("password",'_' + Md5Hash.HexaHash(System.Text.Encoding.UTF8.GetBytes(password))),new Field("type_prog",TypeProfil),new Field("startprog",StartProg),new Field("rights",Rights.SaveToString()),new Field("flag",flag),new Field("icon",Icone),new Field("work",Work),new Field("workhourstart",WorkStart),new Field("workhourend",WorkEnd),new Field("workstrdays",WorkDays),new Field("workstrmonths",WorkMonths),new RefXMLField("datafilters", ForcedFilters),new Field("tel",Tel),new Field("poste",Poste),new Field("email",Email),new Field("outside_allowed",Convert.ToInt32(OutsideAllowed)),FldPhoto});
		}
		public static InstructionInsert RFSRayon(string code_rayon, string libelle)
		{
			// Both the department code and its label are lowercased.
			return new InstructionInsert("rayon",new Field[]{new Field("code_rayon",(code_rayon).ToLower()),new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert RFSFamille(string no_rayon, string code_rf, string code_famille, string libelle)
		{
			// The reference and family codes are lowercased along with the label; the department
			// number is kept as given.
			return new InstructionInsert("famille",new Field[]{new Field("no_rayon",no_rayon),new Field("code_rf",(code_rf).ToLower()),new Field("code_famille",(code_famille).ToLower()),new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert RFSRFS(string no_famille, string no_grille_taille, string no_groupe_taxe, string no_etiquette, string no_gamme_prix, string code_rfs, string code_sous_famille, string libelle, string no_saison)
		{
			// Both codes and the label are lowercased; the linked numbers for size grid, tax
			// group, label, price range and season are stored as given.
			return new InstructionInsert("sous_famille",new Field[]{new Field("no_famille",no_famille),new Field("no_grille_taille",no_grille_taille),new Field("no_groupe_taxe",no_groupe_taxe),new Field("no_etiquette",no_etiquette),new Field("no_gamme_prix",no_gamme_prix),new Field("code_rfs",(code_rfs).ToLower()),new Field("code_sous_famille",(code_sous_famille).ToLower()),new Field("libelle",(libelle).ToLower()),new Field("no_saison",no_saison)});
		}
		public static InstructionInsert Saison(string libelle)
		{
			return new InstructionInsert("saison",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert SecteurCom(string libelle, string no_vendeur)
		{
			// The seller number is lowercased like the label, although it is a reference to
			// another row.
			return new InstructionInsert("secteurCom",new Field[]{new Field("libelle",(libelle).ToLower()),new Field("no_vendeur",(no_vendeur).ToLower())});
		}
		/// <summary>
		/// Returns two instructions, the sequence first and then the photo, with the sequence
		/// linked to the photo's link row.
		/// </summary>
		public static Instructions SequencePhoto(string Nom,int Index,Image Img,int PhotosSizeMax, out Image Image_out)
		{
			Instructions ret = new Instructions();
			var IPhoto = Photo(0,Index,Img,PhotosSizeMax, out Image_out);
			var Sequence = new InstructionInsert("SequencePhoto",new Field[]{new Field("nom",(Nom).ToLower())});
			// Instructions[0] is the listesequencephoto link that Photo adds, so the sequence row
			// is tied to that link through its instruction id.
			Sequence.Liens.Add(IPhoto.Instructions[0].IdInsttruction);
			ret.Add(Sequence);
			ret.Add(IPhoto);
			return ret;
		}
		public static InstructionInsert SiteInternet(string no_vendeur, int flags,string no_profil,int caisse,string no_magasin, string no_typecarte, string no_si_template, string lang_iso, string libelle, string contact_mail, string title, string description, string keywords, string main_domain_name, int stock_dif, int closed, int stock_method, string no_sequencephoto, string mails_template, int NbDaysForNewProducts,string paymentArgs,string paramsArgs, string idKey)
		{
			// A null authentication key is stored as an empty string rather than left null.
			if (idKey == null)
				idKey = "";

			// Only the domain name is lowercased, so it must not be null; the other text fields
			// keep their case.
			return new InstructionInsert("si_site",new Field[] { new Field("no_vendeur",no_vendeur),new Field("flags",flags),new Field("no_profil",no_profil),new Field("caisse",caisse),new Field("no_magasin",no_magasin),new Field("no_typecarte",no_typecarte),new Field("no_si_template",no_si_template),new Field("lang_iso",lang_iso),new Field("libelle",libelle),new Field("title",title),new Field("description",description),new Field("keywords",keywords),new Field("main_domain_name",main_domain_name.ToLower()),new Field("stock_differe",stock_dif),new Field("closed",closed),new Field("stock_method",stock_method),new Field("no_sequencephoto",no_sequencephoto),new Field("newproducts_days",NbDaysForNewProducts),new Field("mails_template",mails_template), new Field("auth_id",idKey),new Field("contact_mail",contact_mail),new Field("payment_config",paymentArgs),new Field("params",paramsArgs) });
		}
		public static InstructionInsert Si_Reglement(string no_si_entcdecli, string no_reglement, DateTime date, decimal montant)
		{
			// The payment date and amount are passed as raw DateTime and decimal values, not
			// formatted strings.
			return new InstructionInsert("si_reglement",new Field[]{new Field("no_si_entcdecli",no_si_entcdecli),new Field("no_reglement",no_reglement),new Field("date_regl",date),new Field("montant",montant)});
		}
		public static InstructionInsert Societe(string No_Pays,string Nom,string Adresse1,string Adresse2,string Adresse3,string Code_Postal,string Ville,string Tel,string Fax,DateTime Date_Exercice, string Siret,string OrdreCheque,string Mail,string Web,string NoDiaporama)
		{
			// Both an empty string and "0" mean no slideshow and become "%nil%".
			if (NoDiaporama == "" || NoDiaporama == "0")
			{
				NoDiaporama = "%nil%";
			}
			// The financial-year date goes through FormatSQLDate and most contact fields are
			// lowercased.
			return new InstructionInsert("societe",new Field[]{new Field("no_pays",No_Pays),new Field("nom",(Nom).ToLower()),new Field("adresse1",Adresse1),new Field("adresse2",Adresse2),new Field("adresse3",Adresse3),new Field("code_postal",(Code_Postal).ToLower()),new Field("ville",(Ville).ToLower()),new Field("tel1",(Tel).ToLower()),new Field("fax",(Fax).ToLower()),new Field("date_exercice",StringSQL.FormatSQLDate(Date_Exercice)),new Field("siret",(Siret).ToLower()),new Field("ordrecheque",OrdreCheque),new Field("mail1",(Mail).ToLower()),new Field("web1",(Web).ToLower()),new Field("no_sequencephoto",NoDiaporama)});
		}
		/// <summary>
		/// Both dates follow the same three cases as date_dif in Compte: null gives "%nil%", a
		/// DateTime is formatted, any other type throws.
		/// </summary>
		public static InstructionInsert Tarification(string libelle, object date_debut, object date_fin)
		{
			string sDateDebut = "";
			string sDateFin = "";
			if (date_debut == null)
			{
				sDateDebut = "%nil%";
			}
			else if (date_debut is DateTime)
			{
				sDateDebut = StringSQL.FormatSQLDate((DateTime)date_debut);
			}
			else
			{
				throw new UEG_Exception(50331649, new object[0]);
			}
			if (date_fin == null)
			{
				sDateFin = "%nil%";
			}
			else if (date_fin is DateTime)
			{
				sDateFin = StringSQL.FormatSQLDate((DateTime)date_fin);
			}
			else
			{
				throw new UEG_Exception(50331649, new object[0]);
			}
			
			
			return new InstructionInsert("tarification",new Field[]{new Field("libelle",(libelle).ToLower()),new Field("date_debut",sDateDebut),new Field("date_fin",sDateFin)});
		}
		/// <summary>
		/// A price-excluding-tax rule gets ordre "10" and any other rule gets "1".
		/// </summary>
		public static InstructionInsert Taxe(string No_Groupe_Taxe, string No_Pays, bool PVHT, string Libelle)
		{
			string LepourInt = "1";
			if (PVHT)
			{
				LepourInt = "10";
			}
			var Taxe = new InstructionInsert("Taxe",new Field[]{new Field("no_groupe_taxe",No_Groupe_Taxe),new Field("no_pays",No_Pays),new Field("ordre",LepourInt),new Field("Libelle",(Libelle).ToLower())});
			// Every new tax gets one child rate: empty tax number, rate 0, dated 1 January of year
			// 1.
			DateTime DateInit = new DateTime(1,1,1);
			Taxe.Instructions.Add(TauxTaxe("", 0, DateInit));
			return Taxe;
		}
		public static InstructionInsert TauxTaxe(string No_Taxe,decimal Taux,DateTime Date)
		{
			// The Date column takes the given date while Date_debut and Date_fin are both set to
			// the build day's date; ptr is always "0".
			return new InstructionInsert("TauxTaxe",new Field[]{new Field("No_Taxe",No_Taxe),new Field("Taux",StringSQL.FormatSQLDecimal(Taux)),new Field("Date",StringSQL.FormatSQLDate(Date)),new Field("Date_debut",StringSQL.FormatSQLDate(DateTime.Now)),new Field("Date_fin",StringSQL.FormatSQLDate(DateTime.Now)),new Field("ptr","0")});
		}
		public static InstructionInsert Template(string libelle, string domain, string path)
		{
			return new InstructionInsert("si_template",new Field[]{new Field("libelle",libelle),new Field("domain_name",domain.ToLower()),new Field("path",path.ToLower())});
		}
		public static InstructionInsert TypeReglEcheancier(string libelle)
		{
			return new InstructionInsert("regech",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		/// <summary>
		/// One magasin_groupe child is added per store number, in list order; an empty list yields
		/// the group row alone, and unlike most labels here this one is not lowercased.
		/// </summary>
		public static Instruction Groupe_Magasins(string libelle, List<string> magasins)
		{
			var retInst = new InstructionInsert("groupe_magasins",new Field[]{new Field("libelle",libelle)});

			foreach (string o in magasins)
			{
				retInst.Instructions.Add(new InstructionInsert("magasin_groupe",new Field[]{new Field("no_magasin",o)}));
			}
			return retInst;
		}
		public static InstructionInsert Groupe_Taxe(string libelle)
		{
			var returned = new InstructionInsert("Groupe_taxe",new Field[]{new Field("libelle",(libelle).ToLower())});
			// Each new tax group gets a default tax in the user's default country, not
			// price-excluding-tax, with a translated label built from the lowercased group name.
			returned.Instructions.Add(Taxe("", Parametre.CurrentUser.Params.Comportement.PaysDefaut, false, LoadPack.StringFormat("Taxe par défaut de {0}", new object[]{(libelle).ToLower()})));
			return returned;
		}
		public static InstructionInsert ThemesGroupe(string libelle)
		{
			return new InstructionInsert("groupetheme",new Field[]{new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert Themes(string no_groupetheme,string libelle)
		{
			return new InstructionInsert("theme",new Field[]{new Field("no_groupetheme",no_groupetheme),new Field("libelle",(libelle).ToLower())});
		}
		public static InstructionInsert Vendeur(string no_pays,string no_magasin,int code_vendeur,string nom, string prenom,string adresse1,string adresse2,string adresse3,string code_postal,string ville,string info,string tel1,string tel2,string mail1)
		{
			return new InstructionInsert("vendeur",new Field[]{new Field("no_pays",no_pays),new Field("no_magasin",no_magasin),new Field("code_vendeur",code_vendeur.ToString()),new Field("nom",(nom).ToLower()),new Field("prenom",(prenom).ToLower()),new Field("adresse1",adresse1),new Field("adresse2",adresse2),new Field("adresse3",adresse3),new Field("code_postal",(code_postal).ToLower()),new Field("ville",(ville).ToLower()),new Field("info",(info).ToLower()),new Field("tel1",(tel1).ToLower()),new Field("tel2",(tel2).ToLower()),new Field("mail1",(mail1).ToLower())});
		}
		public static InstructionInsert EntVte(DateTime Date,string no_magasin,int caisse,string Libelle,List<ChampsFondCaisse> FondCaisse)
		{
			// A sale header stores only the date part of the sale date and the till number as
			// text.
			var returned = new InstructionInsert("entvte",new Field[] { new Field("date_vte",StringSQL.FormatSQLDate(Date)),new Field("no_magasin",no_magasin),new Field("caisse",caisse.ToString()),new Field("Libelle",Libelle) });
			InstructionInsert Inst;
			// One GestionCaisse child is added per currency in the float list; an empty list gives
			// a header with no children.
			foreach (ChampsFondCaisse item in FondCaisse)
			{
				Inst = new InstructionInsert("GestionCaisse",new Field[] { new Field("No_Monnaies",item.No_Monnaies),new Field("FondCaisse",StringSQL.FormatSQLDecimal(item.FondCaisse)) });
				returned.Instructions.Add(Inst);
			}
			return returned;
		}
		public static InstructionInsert Filtre(string no_profil, string nom, string XMLFilters, string CT)
		{
			// Stores a saved filter for a profile; the filter definition goes through RefXMLField
			// and the list of concerned tables is stored as given.
			return new InstructionInsert("mr_filtre",new Field[]{new Field("no_profil",no_profil),new Field("nom",(nom).ToLower()),new RefXMLField("xml_def",XMLFilters),new Field("concerned_tables",CT)});
		}
		public static InstructionInsert TypeClaviers(string Libelle)
		{
			return new InstructionInsert("TypeClaviers",new Field[]{new Field("libelle",(Libelle).ToLower())});
		}
		public static InstructionInsert ClaviersTactile(string Libelle, string Donnees)
		{
			// Only the label is lowercased; the keyboard data is stored unchanged.
			return new InstructionInsert("ClaviersTactile",new Field[]{new Field("libelle",(Libelle).ToLower()),new Field("donnees",Donnees)});
		}
		public static InstructionInsert EntInvBar(string Libelle, string No_Invent, string No_Magasin, DateTime Date, string Code, int Qte)
		{
			// The header starts with maj -1.
			var ii = new InstructionInsert("entinvbar",new Field[]{new Field("libelle",(Libelle).ToLower()),new Field("no_invent",No_Invent),new Field("no_magasin",No_Magasin),new Field("maj",-1),new Field("date",StringSQL.FormatSQLDate(Date))});
			// A line is added only when a code is given, so an empty code creates the inventory
			// header alone.
			if (Code != "")
			{
				ii.Instructions.Add(new InstructionInsert("InvCode",new Field[]{new Field("code",(Code).ToLower()),new Field("qte_d",Qte.ToString())}));
			}
			return ii;
		}
		public static InstructionInsert InvCode(string Code, int Qte, string No_EntInvBar)
		{
			// Adds one counted code to an existing inventory header, with the code lowercased and
			// the quantity as text.
			return new InstructionInsert("invcode",new Field[]{new Field("code",Code.ToLower()),new Field("qte_d",Qte.ToString()),new Field("no_entinvbar",No_EntInvBar)});
		}
		public static InstructionInsert EntTraBar(string Libelle,string No_Collection,DateTime Date,decimal Coef_PA,OpTra OpTra,string Code,int Qte,string No_MagasinD,string No_MagasinC)
		{
			// Unlike EntInvBar, the tracode line is always added, even for an empty code; the
			// transfer operation is stored as its integer flag.
			return new InstructionInsert("enttrabar",new Field[]{new Field("libelle",(Libelle).ToLower()),new Field("no_collection",No_Collection),new Field("date",StringSQL.FormatSQLDate(Date)),new Field("coef_pa",StringSQL.FormatSQLDecimal(Coef_PA)),new Field("maj",-1),new Field("flag",((int)OpTra).ToString())}){Instructions={new InstructionInsert("tracode",new Field[]{new Field("code",(Code).ToLower()),new Field("qte_d",Qte.ToString()),new Field("no_magasinD",No_MagasinD),new Field("no_magasinC",No_MagasinC)})}};
		}
		public static InstructionInsert TraCode(string Code, int Qte, string No_MagasinEme, string No_MagasinRec, string No_EntTraBar)
		{
			return new InstructionInsert("tracode",new Field[]{new Field("code",Code.ToLower()),new Field("qte_d",Qte.ToString()),new Field("no_magasinD",No_MagasinEme),new Field("no_magasinC",No_MagasinRec),new Field("No_enttrabar",No_EntTraBar)});
		}
		public static InstructionInsert EntRecBar(string Libelle, string No_Collection, string No_Magasin, DateTime Date, decimal Coef_PA, OpRec OpRec, string Code, int Qte, decimal PA, decimal PV, List<string> CdesLiees)
		{
			// The receipt header starts with maj -1 and stores the receipt operation as its
			// integer flag.
			var returned = new InstructionInsert("entrecbar",new Field[]{new Field("libelle",(Libelle).ToLower()),new Field("no_collection",No_Collection),new Field("no_magasin",No_Magasin),new Field("date",StringSQL.FormatSQLDate(Date)),new Field("coef_pa",StringSQL.FormatSQLDecimal(Coef_PA)),new Field("maj",-1),new Field("flag",((int)OpRec).ToString())});
			// The single reccode line always starts with flag 0, with both prices formatted as
			// decimals.
			returned.Instructions.Add(new InstructionInsert("reccode",new Field[]{new Field("code",Code.ToLower()),new Field("qte_d",Qte.ToString()),new Field("pa",StringSQL.FormatSQLDecimal(PA)),new Field("pv",StringSQL.FormatSQLDecimal(PV)),new Field("flag",0.ToString())}));
			// Each linked order adds one lienrecbar link child after the code line; an empty list
			// adds none.
			foreach(string CdeLiee in CdesLiees)
			{
				returned.Instructions.Add(new InstInsLien("lienrecbar",new Field[]{new Field("no_entcde",CdeLiee)}));
			}
			return returned;
		}
		public static InstructionInsert RecCode(string Code, int Qte, decimal PA, decimal PV, string No_EntRecBar)
		{
			return new InstructionInsert("reccode",new Field[]{new Field("code",Code.ToLower()),new Field("qte_d",Qte.ToString()),new Field("pa",StringSQL.FormatSQLDecimal(PA)),new Field("pv",StringSQL.FormatSQLDecimal(PV)),new Field("flag",0.ToString()),new Field("no_entrecbar",No_EntRecBar)});
		}
		public static InstructionInsert EntMvtBar(string Libelle, string No_Collection, string No_Magasin, DateTime Date, OpMvt OpMvt, string Code, int Qte)
		{
			// Movement header with maj -1 and a single mvtcode child built from the given code and
			// quantity.
			return new InstructionInsert("entmvtbar",new Field[]{new Field("libelle",(Libelle).ToLower()),new Field("no_collection",No_Collection),new Field("no_magasin",No_Magasin),new Field("date",StringSQL.FormatSQLDate(Date)),new Field("maj",-1),new Field("flag",((int)OpMvt).ToString())}){Instructions={new InstructionInsert("mvtcode",new Field[]{new Field("code",(Code).ToLower()),new Field("qte_d",Qte.ToString())})}};
		}
		public static InstructionInsert MvtCode(string Code, int Qte, string No_EntMvtBar)
		{
			return new InstructionInsert("mvtcode",new Field[]{new Field("code",Code.ToLower()),new Field("qte_d",Qte.ToString()),new Field("no_entmvtbar",No_EntMvtBar)});
		}
		public static InstructionInsert EntPrixBar(string Libelle, string No_Collection, string No_Magasin, DateTime Date, string No_EntSol, string No_Tarif, string Code, decimal PV)
		{
			// The flag is computed by OpPrix.Flag from the store and sale numbers rather than
			// passed in; the header carries one prixcode child.
			return new InstructionInsert("entprixbar",new Field[]{new Field("libelle",(Libelle).ToLower()),new Field("no_collection",No_Collection),new Field("no_magasin",No_Magasin),new Field("date",StringSQL.FormatSQLDate(Date)),new Field("no_entsol",No_EntSol),new Field("no_tarification",No_Tarif),new Field("maj",-1),new Field("flag",OpPrix.Flag(No_Magasin, No_EntSol).ToString())}){Instructions={new InstructionInsert("prixcode",new Field[]{new Field("code",(Code).ToLower()),new Field("pv",StringSQL.FormatSQLDecimal(PV))})}};
		}
		public static InstructionInsert PrixCode(string Code, decimal PV, string No_EntPrixBar)
		{
			return new InstructionInsert("prixcode",new Field[]{new Field("code",Code.ToLower()),new Field("pv",StringSQL.FormatSQLDecimal(PV)),new Field("no_entprixbar",No_EntPrixBar)});
		}
		public static InstructionInsert EntMvt(string Libelle, string No_Invent, string No_Magasin, DateTime Date, string Code, int Qte)
		{
			// Unlike the other headers, MAJ is written as the text "-1", and the single InvCode
			// child starts with MAJ "0".
			return new InstructionInsert("EntMvt",new Field[]{new Field("Libelle",(Libelle).ToLower()),new Field("No_Invent",No_Invent),new Field("No_Magasin",No_Magasin),new Field("Date",StringSQL.FormatSQLDate(Date)),new Field("MAJ",(-1).ToString())}){Instructions={new InstructionInsert("InvCode",new Field[]{new Field("Code",(Code).ToLower()),new Field("QTE_D",Qte.ToString()),new Field("MAJ",0.ToString())})}};
		}
	}
}
