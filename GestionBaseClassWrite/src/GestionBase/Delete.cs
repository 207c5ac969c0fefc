using GestionBase;
using System.Data.SqlClient;
using RepGestionBase.Replication;
using TemplateObjet;

namespace GestionBase
{
	/// <summary>
	/// Description résumée de Delete.
	/// </summary>
	public class Delete {
		#region delete Inventaire
		
		/// <summary>
		/// Fonction permettant de supprimer un entete d'inventaire : param
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntInvBar(string numero, string Quarantaine) {
			
			// The default puts the row in quarantine (Enable); the check below can only switch it to RAF, never
			// back.
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			// Only the exact string "0" (a live row) is put in quarantine. Any other value, including
			// "1", an empty string or null, sets the record aside (RAF) for later processing. The
			// same rule holds in every builder below that takes the flag.
			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;
			
			// The header and its lines are separate instructions (see InvCode). Callers must
			// request both to remove a whole inventory.
			return new InstructionQuarantaine("entinvbar", numero, Q);
		}
		
		/// <summary>
		/// Fonction permettant de supprimer les lignes d'inventaire : param
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete InvCode(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The inventory lines table gets the same mode as the header only if the caller passes
			// the same flag to both.
			return new InstructionQuarantaine("invcode", numero, Q);
		}
		#endregion delete Inventaire
		#region Delete
		/// <summary>
		/// Fonction permettant de supprimer un entete de transformation
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntTraBar(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The transformation header is removed on its own; its lines need TraCode, or
			// SuppLigTra for line-level removal.
			return new InstructionQuarantaine("enttrabar", numero, Q);
		}
		/// <summary>
		/// Fonction permettant de supprimer les lignes de transformation
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete TraCode(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The flag rule is the same as for the header: any value other than "0" sets the lines
			// aside.
			return new InstructionQuarantaine("tracode", numero, Q);
		}
		#endregion Delete
		#region Delete Reception
		/// <summary>
		/// Fonction permettant de supprimer un entete de Reception
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntRecBar(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The reception header and its lines (RecCode) are independent instructions built from
			// the same number.
			return new InstructionQuarantaine("entrecbar", numero, Q);

		}
		/// <summary>
		/// Fonction permettant de supprimer les lignes de Reception
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete RecCode(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("reccode", numero, Q);
		}

		#endregion Delete Reception
		#region Delete Mouvement
		/// <summary>
		/// Fonction permettant de supprimer un entete de Mouvement
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntMvtBar(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The movement header only; its lines come from MvtCode, or from SuppLigMvt, which
			// ignores the flag.
			return new InstructionQuarantaine("entmvtbar", numero, Q);
		}
		/// <summary>
		/// Fonction permettant de supprimer les lignes de Mouvement
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete MvtCode(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Movement lines keyed by the same number as the header.
			return new InstructionQuarantaine("mvtcode", numero, Q);
		}

		#endregion Delete Mouvement
		#region Delete Prix

		/// <summary>
		/// Fonction permettant de supprimer un entete de Prix
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntPrixBar(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Price header; the price lines are handled by PrixCode.
			return new InstructionQuarantaine("entprixbar", numero, Q);
		}/// <summary>
		/// Fonction permettant de supprimer les lignes de Prix
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete PrixCode(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("prixcode", numero, Q);
		}
		#endregion Delete Prix

		#region Delete Commande Client
		/// <summary>
		/// Fonction permettant de supprimer unne commande client
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Si_EntCdeCli(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Client orders live in the si_entcdecli table. Removing single order lines goes
			// through SuppLigCde instead.
			return new InstructionQuarantaine("si_entcdecli", numero, Q);
		}
		#endregion Delete Commande Client
		#region Delete Entete Bon de retour
		/// <summary>
		/// Fonction purge des achats
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Achats(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The region name mentions return slips, but the table targeted is achats.
			return new InstructionQuarantaine("achats", numero, Q);
		}

		#endregion Delete Entete Bon de retour
		#region Delete_Alerte
		/// <summary>
		/// Fonction purge des alertes
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Alerte(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("alerte", numero, Q);
		}
		#endregion Delete_Alerte
		#region Delete Adresses
		/// <summary>
		/// Fonction de suppression des adresses
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Adresse(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The table name is plural (adresses) while the method name is singular.
			return new InstructionQuarantaine("adresses", numero, Q);
		}
		#endregion Delete Adresses
		#region Delete Banque
		/// <summary>
		/// Fonction permettant la suppression d'une Banque
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Banque(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("banque", numero, Q);
		}
		#endregion Delete Banque
		#region Delete CompteBanque
		/// <summary>
		/// Fonction permettant de supprimer un compte banque
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete CompteBanque(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("comptebanque", numero, Q);
		}
		#endregion Delete CompteBanque

		#region Delete Cpt_Compte
		/// <summary>
		/// Fonction permettant de supprimer un compte comptable
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Cpt_Compte(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The accounting account table cpt_compte is separate from compte, which Compte
			// handles.
			return new InstructionQuarantaine("cpt_compte", numero, Q);
		}
		#endregion Delete Cpt_Compte
		#region Delete Cpt_Journal
		/// <summary>
		/// Fonction permettant de supprimer un journal comptable
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Cpt_Journal(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("cpt_journal", numero, Q);
		}
		#endregion Delete Cpt_Journal

		#region Delete CP_Param
		/// <summary>
		/// Fonction permettant de supprimer un paramétrage de carte
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete CP_Param(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Card settings (cp_param) and cards (cp_carte) are separate instructions; deleting
			// one does not touch the other.
			return new InstructionQuarantaine("cp_param", numero, Q);
		}
		#endregion Delete CP_Param
		#region Delete CP_Carte
		/// <summary>
		/// Fonction permettant de supprimer une carte
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete CP_Carte(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("cp_carte", numero, Q);
		}
		#endregion Delete CP_Carte
		#region delete EntRemiseBanque
		/// <summary>
		/// Fonction permettant de supprimer un entete de remise en banque
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntRemiseBanque(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Only the bank deposit header is covered; no lines are attached.
			return new InstructionQuarantaine("entremisebanque", numero, Q);
		}
		#endregion delete EntRemiseBanque
		#region Delete Categorie1
		/// <summary>
		/// Fonction permettant de supprimer la categorie 1
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Categorie1(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("categorie1", numero, Q);
		}
		#endregion
		#region Delete Categorie2
		/// <summary>
		/// Fonction permettant de supprimer la categorie 2
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Categorie2(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("categorie2", numero, Q);
		}
		#endregion
		#region Delete Categorie3
		/// <summary>
		/// Fonction permettant de supprimer la categorie 3
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Categorie3(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("categorie3", numero, Q);
		}
		#endregion
		#region Delete Categorie4
		/// <summary>
		/// Fonction permettant de supprimer la categorie 4
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Categorie4(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("categorie4", numero, Q);
		}
		#endregion
		#region Delete Collection
		/// <summary>
		/// Fonction de suppression des collections
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Collection(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("collection", numero, Q);
		}
		#endregion 
		#region Delete CommentUser

		/// <summary>
		/// Suppression des commentaires utilisateur
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete CommentUser(string numero, string Quarantaine)
		{
            RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

            if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The method name says comments, but the table targeted is si_userrating.
			return new InstructionQuarantaine("si_userrating", numero, Q);
		} 
		#endregion
		#region Compte
		/// <summary>
		/// Fonction permettant de supprimer un compte
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Compte(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("compte", numero, Q);
		}
		#endregion Compte
		#region Delete Contact Fournisseur
		/// <summary>
		/// Suppression des contact fournisseurs
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete ContactFournisseur(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("contactfournisseur", numero, Q);
		}
		#endregion Contact Fournisseur
		#region Delete Contact Marque
		/// <summary>
		/// Suppression des contact Marque
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete ContactMarque(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("contactmarque", numero, Q);
		}
		#endregion Contact Marque

		#region Delete_CodePostal

		/// <summary>
		/// Fonction purge des Code Postaux
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Code_Postal(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("code_postal", numero, Q);
		}


		#endregion Delete_CodePostal
		#region Delete Etiquette
		/// <summary>
		/// Fonction permettant de supprimer une Etiquette
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Etiquette(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("etiquette", numero, Q);
		}
		#endregion

		#region Delete Fournisseur
		/// <summary>
		/// Fonction permettant de supprimer un fournisseur
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Fournisseur(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("fournisseur", numero, Q);
		}
		#endregion Fournisseur

		#region Delete_Groupe_Taille

		/// <summary>
		/// Fonction permettant de supprimer un Groupe_Taille
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Groupe_Taille(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Size groups (groupe_taille) are separate from the size grid entries handled by
			// Grille_Taille.
			return new InstructionQuarantaine("groupe_taille", numero, Q);
		}
		#endregion Delete_Groupe_Taille

		#region Delete Invent
		/// <summary>
		/// Fonction permettant de supprimer un inventaire
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Invent(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("invent", numero, Q);
		}
		#endregion 
		#region Delete ListeDiffusion
		/// <summary>
		/// Suppression d'une liste de diffusion
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete ListeDiffusion(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("listediffusion", numero, Q);
		}
		#endregion

		#region Delete Magasin
		/// <summary>
		/// Fonction permettant de supprimer un magasin
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Magasin(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The main store record is built first, and its dependent instructions are attached to
			// it, so they travel together as one unit.
			InstructionDelete instrQuarMagasin = new InstructionQuarantaine("magasin", numero, Q);

			// The store's settings rows are matched by no_magasin, not by their own key, so every
			// Params_Magasin row of this store follows the same mode as the store itself.
			instrQuarMagasin.Instructions.Add(new InstQuanrantaineWithCondition("Params_Magasin", "no_magasin = {0}", Q, new Field("no_magasin", numero)));
			// Rows linking this store to profiles are removed or set aside with the store, using
			// the same mode Q, so both sides of the link stay consistent.
			instrQuarMagasin.Instructions.Add(new InstQuanrantaineWithCondition("Params_Magasin_profil", "no_magasin = {0}", Q, new Field("no_magasin", numero)));

			return instrQuarMagasin;
		}
		#endregion Magasin

		#region Delete Marque
		/// <summary>
		/// Fonction permettant de supprimer une marque
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Marque(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("marque", numero, Q);
		}
		#endregion Marque
		#region Delete Membre
		/// <summary>
		/// Fonction permettant de supprimer un membre
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Membre(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("membre", numero, Q);
		}
		#endregion Membre

		#region Delete_ModeReglement
		/// <summary>
		/// Fonction permettant de supprimer un mode de règlement
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete ModeReglement(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The mode of payment table is named reglement, not modereglement.
			return new InstructionQuarantaine("reglement", numero, Q);
		}
		#endregion Delete_ModeReglement
		#region Delete_Monnaies
		/// <summary>
		/// Fonction permettant de supprimer une devise
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Monnaies(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("monnaies", numero, Q);
		}
		#endregion Delete_Monnaies
		#region Delete Niveau1
		/// <summary>
		/// Fonction permettant de supprimer le niveau1
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Niveau1(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Each level builder targets its own table only, with no cascade to lower levels here.
			return new InstructionQuarantaine("niveau1", numero, Q);
		}
		#endregion Delete Niveau1
		#region Delete Niveau2
		/// <summary>
		/// Fonction permettant de supprimer le niveau2
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Niveau2(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("niveau2", numero, Q);
		}
		#endregion Delete Niveau2
		#region Delete Niveau3
		/// <summary>
		/// Fonction permettant de supprimer le Niveau3
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Niveau3(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("niveau3", numero, Q);
		}
		#endregion Delete Niveau3
		#region Delete Niveau4
		/// <summary>
		/// Fonction permettant de supprimer le Niveau4
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Niveau4(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("niveau4", numero, Q);
		}
		#endregion Delete Niveau4
		#region Delete Parites
		/// <summary>
		/// Fonction permettant de supprimer une parité
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Parites(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("parites", numero, Q);
		}
		#endregion Delete Parites
		#region Delete Pays
		/// <summary>
		/// Fonction permettant de supprimer un pays
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Pays(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("pays", numero, Q);
		}

		#endregion Pays

		#region Delete Photo
		/// <summary>
		/// Fonction permettant de supprimer une photo
		/// </summary>
		/// <param name="no_photo"></param>
		/// <returns></returns>
		public static InstructionDelete Photo(string no_photo)
		{
			// A photo is always deleted outright: there is no flag, so it cannot be set aside for
			// later processing.
			return new InstructionDelete("photo", no_photo);

		}
		#endregion Photo

		#region Delete Profil
		/// <summary>
		/// Fonction permettant de supprimer un profil
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Profil(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The dependent rows hang off this instruction's Instructions list rather than being
			// returned separately, so they follow the profile record.
			InstructionDelete instrQuarProfil = new InstructionQuarantaine("profil", numero, Q);

			// Profile settings are matched by no_profil and share the profile's mode Q.
			instrQuarProfil.Instructions.Add(new InstQuanrantaineWithCondition("Params_Profil", "no_profil = {0}", Q, new Field("no_profil", numero)));
			// Params_Magasin_profil is also touched by Magasin, matched on no_magasin there.
			// Deleting either a store or a profile clears the rows that link the two.
			instrQuarProfil.Instructions.Add(new InstQuanrantaineWithCondition("Params_Magasin_profil", "no_profil = {0}", Q, new Field("no_profil", numero)));

			return instrQuarProfil;
		}
		#endregion Profil
		#region Delete RFS
		/// <summary>
		/// Fonction permettant de supprimer un rayon
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete RFSRayon(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The rayon, famille and sous_famille builders each act on one level only; removing a
			// level does not touch the others here.
			return new InstructionQuarantaine("rayon", numero, Q);
		}
		
		/// <summary>
		/// Fonction permettant de supprimer une famille
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete RFSFamille(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("famille", numero, Q);
		}
		
		/// <summary>
		/// Fonction permettant de supprimer une sous famille
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete RFSRFS(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// RFSRFS targets the sous_famille table.
			return new InstructionQuarantaine("sous_famille", numero, Q);
		}

		#endregion RFS
		#region Delete Saison
		/// <summary>
		/// Fonction permettant de supprimer une saison
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Saison(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("saison", numero, Q);
		}
		#endregion 
		#region Delete SecteurCom
		/// <summary>
		/// Fonction permettant de supprimer un secteur commercial
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete SecteurCom(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("secteurcom", numero, Q);
		}
		#endregion Delete

		#region Delete SequencePhoto
		/// <summary>
		/// Fonction permettant de supprimer une séquence photo
		/// </summary>
		/// <param name="no_sequence_photo"></param>
		/// <returns></returns>
		public static Instructions SequencePhoto(string no_sequence_photo) {
			
			// The result is a list of separate instructions rather than a single
			// InstructionDelete, so callers expecting the single type cannot take it directly.
			Instructions instructions = new Instructions();

			// The sequence row is removed outright; this method takes no Quarantaine flag, so the
			// sequence can never be set aside.
			instructions.Add(new InstructionDelete("sequencephoto", no_sequence_photo));
			// This condition has no filter on the sequence number, so every photo in the table
			// that no listesequencephoto row references is removed, not only those of this
			// sequence. It also always deletes outright, since no flag is passed.
			instructions.Add(new InstructionDeleteWithCondition("photo", "no_photo NOT IN (SELECT no_photo FROM listesequencephoto)", false));

			return instructions;
		}
		#endregion SequencePhoto

		#region Delete SequencePhoto
		/// <summary>
		/// Fonction permettant de supprimer les photos d'une séquence photo
		/// </summary>
		/// <param name="no_sequence_photo"></param>
		/// <returns></returns>
		public static Instructions ListeSequencePhoto(string no_sequence_photo) {
			// Both steps delete outright, because this method has no Quarantaine argument.
			Instructions instructions = new Instructions();

			// The sequence number is put inside quotes in the condition, unlike the unquoted {0}
			// used in the store and profile conditions, so the value is compared as text.
			instructions.Add(new InstructionDeleteWithCondition("listesequencephoto", "no_sequencephoto = '{0}'", new Field[] { new Field("no_sequencephoto", no_sequence_photo) }, false));
			// The order matters: the list rows for this sequence are removed first, so their
			// photos no longer appear in listesequencephoto and the next statement can remove
			// them. Swapping the two would leave those photos behind.
			instructions.Add(new InstructionDeleteWithCondition("photo", "no_photo NOT IN (SELECT no_photo FROM listesequencephoto)", false));

			return instructions;
		}
		#endregion SequencePhoto

		#region Delete SiteInternet
		/// <summary>
		/// Fonction permettant de supprimer un site internet
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete SiteInternet(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Internet sites are stored in si_site.
			return new InstructionQuarantaine("si_site", numero, Q);
		}
		#endregion SiteInternet

		#region Delete Société
		/// <summary>
		/// Fonction permettant de supprimer une société
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Societe(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("societe", numero, Q);
		}
		#endregion

		#region Delete Tarification
		/// <summary>
		/// Fonction permettant de supprimer une tarification
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Tarification(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("tarification", numero, Q);
		}
		#endregion

		#region Delete Taxe
		/// <summary>
		/// Fonction permettant de supprimer une taxe
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Taxe(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The table name is passed with this capitalisation, as are several others below
			// (TauxTaxe, Groupe_Taxe, Grille_Taille, Modele). It is sent as written.
			return new InstructionQuarantaine("Taxe", numero, Q);
		}
		#endregion Taxe
		#region Delete TauxTaxe
		/// <summary>
		/// Fonction permettant de supprimer un taux taxe
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete TauxTaxe(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("TauxTaxe", numero, Q);
		}
		#endregion TauxTaxe

		#region Delete Template
		/// <summary>
		/// Fonction permettant de supprimer un paramétrage
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Template(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The template builder targets si_template, while EntMail below targets entmail.
			return new InstructionQuarantaine("si_template", numero, Q);
		}
		#endregion

		#region Delete_Groupe_Magasins

		/// <summary>
		/// Fonction permettant de supprimer un Groupe_Magasins
		/// </summary>
		/// <param name="No_GroupeMags"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static Instruction Groupe_Magasins(string No_GroupeMags, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The declared return type is the more general Instruction, unlike the other builders,
			// although the object built is the same kind of quarantine instruction.
			return new InstructionQuarantaine("groupe_magasins", No_GroupeMags, Q);
		}
		#endregion Delete_Groupe_Magasins

		#region Delete Groupe_Taxe
		/// <summary>
		/// Fonction permettant de supprimer les groupes de taxes
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Groupe_Taxe(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("Groupe_Taxe", numero, Q);
		}
		#endregion Groupe_Taxe
		#region Delete ThèmesGroupe
		/// <summary>
		/// Fonction permettant de supprimer un groupe de theme
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete ThemesGroupe(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The theme group table is groupetheme; the single theme table is theme.
			return new InstructionQuarantaine("groupetheme", numero, Q);
		}
		#endregion ThemesGroupe
		#region Delete Theme
		/// <summary>
		/// Fonction permettant de supprimer un theme
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Themes(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("theme", numero, Q);
		}
		#endregion Themes
		#region Delete TypeReglEcheancier
		/// <summary>
		/// Fonction permettant de supprimer un type de règlement d'échéancier
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete TypeReglEcheancier(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The schedule payment type table is named regech.
			return new InstructionQuarantaine("regech", numero, Q);
		}
		#endregion 
		#region Delete Vendeur
		/// <summary>
		/// Fonction permettant de supprimer un vendeur
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Vendeur(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("vendeur", numero, Q);
		}
		#endregion
		#region Delete Grille_Taille
		/// <summary>
		/// Fonction permettant de supprimer une taille dans une grille de taille
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Grille_Taille(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("Grille_Taille", numero, Q);
		}
		#endregion
		#region Delete Grille_QTE
		/// <summary>
		/// Fonction permettant de supprimer une quantité dans une grille de taille
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Grille_QTE(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("Grille_QTE", numero, Q);
		}
		#endregion
		#region Delete Modele
		/// <summary>
		/// Fonction permettant de supprimer un modele
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Modele(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("Modele", numero, Q);
		}
		#endregion
		#region Delete Carte
		/// <summary>
		/// Fonction permettant de supprimer une carte
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Carte(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// Carte targets the carte table, which is distinct from cp_carte handled by CP_Carte.
			return new InstructionQuarantaine("carte", numero, Q);
		}
		#endregion Carte
		#region Delete Critmod
		/// <summary>
		/// Fonction permettant de supprimer un Critmod
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Critmod(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("Critmod", numero, Q);
		}
		#endregion Critmod
		
		
		#region Delete EntVte
		/// <summary>
		/// Fonction permettant de supprimer une vente
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntVte(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// A sale header only. Nothing here removes the sale lines.
			return new InstructionQuarantaine("EntVte", numero, Q);
		}
		#endregion
		#region Delete Filtre
		/// <summary>
		/// Fonction permettant de supprimer un filtre
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Filtre(string numero, string Quarantaine)
        {
            // The Quarantaine argument is ignored here, so a mr_filtre row is always deleted
            // outright and never set aside. Callers that need the flag honoured go through
            // Mr_Filtre.
            return new InstructionDelete("mr_filtre", numero);
        }
		#endregion
		#region Delete TypeClaviers
		/// <summary>
		/// Fonction permettant de supprimer un type de clavier
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete TypeClaviers(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("TypeClaviers", numero, Q);
		}
		#endregion
		#region Delete TypeCarte
		/// <summary>
		/// Fonction permettant de supprimer un type de carte
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete TypeCarte(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("TypeCarte", numero, Q);
		}
		#endregion
		#region Delete ParamChAuto
		/// <summary>
		/// Fonction permettant de supprimer un paramètre ParamChAuto
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete ParamChAuto(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("ParamChAuto", numero, Q);
		}
		#endregion
		#region Delete Touches
		/// <summary>
		/// Fonction permettant de supprimer une touche
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Touches(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("Touches", numero, Q);
		}
		#endregion
		#region Delete ClaviersTactile
		/// <summary>
		/// Fonction permettant de supprimer un clavier tactile
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete ClaviersTactile(string numero, string Quarantaine) {
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("ClaviersTactile", numero, Q);
		}
		#endregion
		#region Delete Mr_Filtre
		/// <summary>
		/// Fonction permettant de supprimer un log applicatif
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete LogApplicatif(string numero, string Quarantaine)
		{
			
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The region name says Mr_Filtre, but this builds a LogApplicatif instruction.
			return new InstructionQuarantaine("LogApplicatif", numero, Q);
		}
		#endregion
		#region Bon
		/// <summary>
		/// Same flag rule as the other builders: only "0" deletes outright.
		/// </summary>
		public static InstructionDelete Bon(string numero, string Quarantaine)
        {
            
            RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

            if(Quarantaine != "0")
                Q=RepCommon.TypeQuarantaine.RAF;

            return new InstructionQuarantaine("Bon", numero, Q);
        }

		#endregion

		#region EntSol
		/// <summary>
		/// Fonction permettant de supprimer un entete de solde
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntSol(string numero, string Quarantaine) {

			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// A balance header only; any lines are not covered by this instruction.
			return new InstructionQuarantaine("EntSol", numero, Q);
		}
		#endregion
		#region Mr_Filtre
		/// <summary>
		/// This overload honours the flag for mr_filtre, whereas Filtre with the same arguments
		/// always deletes outright. Pick between the two on purpose.
		/// </summary>
		public static InstructionDelete Mr_Filtre(string numero, string Quarantaine)
		{
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("mr_filtre", numero, Q);
		}
		#endregion
		#region Lot Plan
		/// <summary>
		/// Fonction permettant de supprimer un disponible fournisseur
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete LotPlan(string numero, string Quarantaine) 
		{
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// LotPlan, EntPlan and Lot share the same summary but target three different tables:
			// lotplan, entplan and lot.
			return new InstructionQuarantaine("lotplan", numero, Q);
		}
		#endregion
		#region RechModele
		/// <summary>
		/// Fonction permettant de supprimer une recherche de modèle
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete RechModele(string numero, string Quarantaine) {
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("rechmodele", numero, Q);
		}
		#endregion
		#region GrilleNiveau1
		/// <summary>
		/// The four grid levels map one to one onto tables grilleniveau1 to grilleniveau4.
		/// </summary>
		public static InstructionDelete GrilleNiveau1(string numero, string Quarantaine) {
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("grilleniveau1", numero, Q);
		}
		#endregion
		#region GrilleNiveau2
		public static InstructionDelete GrilleNiveau2(string numero, string Quarantaine) {
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("grilleniveau2", numero, Q);
		}
		#endregion
		#region GrilleNiveau3
		public static InstructionDelete GrilleNiveau3(string numero, string Quarantaine) {
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("grilleniveau3", numero, Q);
		}
		#endregion
		#region GrilleNiveau4
		public static InstructionDelete GrilleNiveau4(string numero, string Quarantaine) {
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("grilleniveau4", numero, Q);
		}
		#endregion
		
		#region EntMail
		/// <summary>
		/// Fonction permettant de supprimer un Template
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntMail(string numero, string Quarantaine)
		{
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			// The summary speaks of a template, but the table targeted is entmail.
			return new InstructionQuarantaine("entmail", numero, Q);
		}
		#endregion
		#region EntPlan
		/// <summary>
		/// Fonction permettant de supprimer un disponible fournisseur
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete EntPlan(string numero, string Quarantaine) 
		{
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if(Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("entplan", numero, Q);
		}
		#endregion
		#region Lot
		/// <summary>
		/// Fonction permettant de supprimer un disponible fournisseur
		/// </summary>
		/// <param name="numero"></param>
		/// <param name="Quarantaine"></param>
		/// <returns></returns>
		public static InstructionDelete Lot(string numero, string Quarantaine)
		{
			RepCommon.TypeQuarantaine Q = RepCommon.TypeQuarantaine.Enable;

			if (Quarantaine != "0")
				Q = RepCommon.TypeQuarantaine.RAF;

			return new InstructionQuarantaine("lot", numero, Q);
		}

		#endregion
		#region Suppression ligne mouvement
		/// <summary>
		/// The return type is InstSuppMouvement rather than InstructionDelete, so these three
		/// methods cannot be swapped with the quarantine builders above.
		/// </summary>
		public static InstSuppMouvement SuppLigMvt(string numero, string Quarantaine)
		{
			// The Quarantaine argument is not used. A movement line goes through InstSuppMouvement
			// with the Reception (ligmvt) line type, whatever the flag says.
			return new InstSuppMouvement(InstSuppMouvement.TTypeLigne.Reception, numero);
		}
		#endregion
		#region Suppression ligne commande
		public static InstSuppMouvement SuppLigCde(string numero, string Quarantaine)
		{
			// The Quarantaine argument is not used. The line type Commande picks which kind of
			// line is removed for this number.
			return new InstSuppMouvement(InstSuppMouvement.TTypeLigne.Commande, numero);
		}
		#endregion
		#region Suppression ligne transformation
		public static InstSuppMouvement SuppLigTra(string numero, string Quarantaine)
		{
			// The Quarantaine argument is not used. The line type Transfert (ligtra) picks which kind
			// of line is removed for this number.
			return new InstSuppMouvement(InstSuppMouvement.TTypeLigne.Transfert, numero);
		}
		#endregion
	}
}
