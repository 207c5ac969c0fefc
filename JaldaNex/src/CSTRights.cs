/*
 * Defines the fixed numeric identifiers of user rights as one enum with the default int underlying
 * type. Each member carries a DescriptionAttribute holding a French label, some of them empty.
 * Most also carry a CategoryAttribute whose path uses backslashes, and a few carry the custom
 * PluginName attribute. The members hold no logic and share no state. Labels and paths exist only
 * as attribute metadata that other code reads by reflection on each member's field, so editing
 * them never changes a number. Declaration order, #region blocks and numeric order are three
 * separate orderings, and many rights form read/write or allow/no-password pairs whose partner
 * numbers follow local patterns rather than one rule.
 */
using System.ComponentModel;

namespace JaldaNex
{
	/// <summary>
	/// Enumeration des droits utilisables par CSTUser
	/// </summary>
	public enum CSTRights
	{
        //-- Interdiction d'accès au module; 1 -> connexion à la session
		[System.ComponentModel.Description("")]NoRightsNeeded						= 0,
		/// <summary>
		/// Connected and NeverAccess have no Category, so they carry no screen group;
		/// NoRightsNeeded (0) and Connected (1) sit below every named right.
		/// </summary>
		[System.ComponentModel.Description("")]Connected                            = 1,
		/// <summary>
		/// Every value in this enum is written out except one, because the numbers are the fixed
		/// identifiers of the rights. C# accepts two members with the same value without complaint,
		/// so check that a new number is not already used. The highest number shown here is 412.
		/// </summary>
		[System.ComponentModel.Description("")]NeverAccess							= 2,

		#region Administration

		/// <summary>
		/// Category strings use a backslash as a path separator, so "Administration\\Réplication"
		/// nests under "Administration". Members with the same path are grouped together, whatever
		/// their place in this file.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir changer les droits des autres utilisateurs (ne peut pas donner plus de droits qu'à lui-même)")]
		[System.ComponentModel.Category("Administration")]
		Admin_ChangeOtherRigths						= 3,

		/// <summary>
		/// Values 3 to 6 run consecutively and share plain Administration. Renaming a member keeps
		/// its number, but the text produced by ToString and accepted by Enum.Parse changes with
		/// the name.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir modifier les profils des utilisateurs")]
		[System.ComponentModel.Category("Administration")]
		Admin_ChangeProfils							= 4,

		/// <summary>
		/// Descriptions are ordinary string literals, so accents and apostrophes are stored exactly
		/// as typed. Editing the text changes metadata only, never the member's number.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir rechercher et mettre à jour le logiciel")]
		[System.ComponentModel.Category("Administration")]
		Admin_SearchUpdates							= 5,

		/// <summary>
		/// The label covers both administering and moderating connected users, which is broader
		/// than the member name suggests. Read the attribute text to know what the right grants.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir administrer et modérer les utilisateurs connectés")]
		[System.ComponentModel.Category("Administration")]
		Admin_KillUsers								= 6,

		/// <summary>
		/// Rights are grouped by region and Category, not by number. Here 312, 213, 163, 164 and
		/// 258 sit between 10 and 165, so look up a value before assuming it is free.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir tuer le service de réplication")]
		[System.ComponentModel.Category("Administration\\Réplication")]
        Admin_StopService							= 7,
		
        /// <summary>
        /// Values 7 to 10 form one consecutive run inside the replication sub-path. A new right can
        /// join that path with any free number, because the Category string alone places it there.
        /// </summary>
        [System.ComponentModel.Description("Pouvoir configurer le schéma de réplication")]
		[System.ComponentModel.Category("Administration\\Réplication")]
        Admin_ConfigRep                             = 8,	
		
        /// <summary>
        /// PauseSend (9) and PauseReceive (10) are distinct members. The enum itself makes neither
        /// one imply the other.
        /// </summary>
        [System.ComponentModel.Description("Pouvoir mettre en pause l'envoi des données au service supérieur")]
		[System.ComponentModel.Category("Administration\\Réplication")]
        Admin_PauseSend								= 9,
		
        /// <summary>
        /// Two category paths that differ only by an accent, a space or a backslash are different
        /// strings. Copy the exact path when adding a member to an existing group.
        /// </summary>
        [System.ComponentModel.Description("Pouvoir mettre en pause la réception des données du service supérieur")]
		[System.ComponentModel.Category("Administration\\Réplication")]
        Admin_PauseReceive							= 10,

		/// <summary>
		/// This right is in the replication group, although its number (312) is next to
		/// GroupeDroits (313), which is filed under plain Administration.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir créer et modifier les groupes de magasins")]
		[System.ComponentModel.Category("Administration\\Réplication")]
		Admin_ConfigGroupesMag						= 312,

		/// <summary>
		/// Viewing the replication state (213) and configuring it (8) are separate numbers, so read
		/// access and control of replication can be granted independently.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir consulter l'état de la réplication")]
		[System.ComponentModel.Category("Administration\\Réplication")]
        Admin_ViewRep                               = 213,        

		/// <summary>
		/// 163 and 164 are adjacent both in value and in the file. That is unusual among the
		/// replication entries, which are otherwise scattered across the number range.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir regénérer les jetons (en cas de perte)")]
		[System.ComponentModel.Category("Administration\\Réplication")]
		Admin_RegenerateToken						= 163,

		/// <summary>
		/// A general resynchronisation (164) and a local one (Admin_LocalResync, 258) are two
		/// distinct rights with unrelated numbers.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir déclencher une resynchronisation générale de la base")]
		[System.ComponentModel.Category("Administration\\Réplication")]
		Admin_Resync								= 164,

		/// <summary>
		/// Numerically, 258 falls between Specifique (252) and Autorisation_Indice (261), far from
		/// its own group. A neighbouring number says nothing about a right's meaning in this enum.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir déclencher une synchronisation locale du service de réplication")]
		[System.ComponentModel.Category("Administration\\Réplication")]
		Admin_LocalResync							= 258,

		/// <summary>
		/// Admin_ChangePassword, Admin_SaveBDD, Admin_RestoreBDD, Admin_ControlIsolation and
		/// Admin_SayMsg are filed under plain "Administration", not under a sub-path.
		/// </summary>
		[System.ComponentModel.Description("Autorisation de changer les mots de passe des utilisateurs")]
		[System.ComponentModel.Category("Administration")]
        Admin_ChangePassword						= 165,

		/// <summary>
		/// Saving the database (176) and restoring it (217) are separate rights, so a user can hold
		/// one without the other.
		/// </summary>
		[System.ComponentModel.Description("Autorisation d'effectuer une sauvegarde de la base de données")]
		[System.ComponentModel.Category("Administration")]
		Admin_SaveBDD								= 176,
		
        /// <summary>
        /// 217 sits numerically between PLanAchat_write (215) and PLanAchat_Create (218). No member
        /// takes 216.
        /// </summary>
        [System.ComponentModel.Description("Autorisation de restaurer la base de données")]
		[System.ComponentModel.Category("Administration")]
        Admin_RestoreBDD                            = 217,

		/// <summary>
		/// The label speaks of the replication service, yet the category is plain Administration.
		/// This right therefore stands apart from the Administration\\Réplication members.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir contrôler l'isolation du service de réplication")]
		[System.ComponentModel.Category("Administration")]
		Admin_ControlIsolation						= 238,

		/// <summary>
		/// 177 directly follows Admin_SaveBDD (176) in value, although it is declared after 217 and
		/// 238.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir diffuser des messages instantanés")]
		[System.ComponentModel.Category("Administration")]
		Admin_SayMsg								= 177,

		/// <summary>
		/// 182, 183 and 184 cover machine, site and global settings, in that order. Nothing in the
		/// enum makes the wider scope imply the narrower ones.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir changer les paramétrages d'une machine")]
		[System.ComponentModel.Category("Administration\\Paramétrage")]
		Admin_ParamChange_Machine					= 182,

		/// <summary>
		/// The site-level label adds the word "systèmes", which the machine-level label at 182 does
		/// not have. Only the label distinguishes these two scopes.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir changer les paramétrages systèmes d'un site")]
		[System.ComponentModel.Category("Administration\\Paramétrage")]
		Admin_ParamChange_Site						= 183,

		/// <summary>
		/// 184 closes the consecutive settings run that starts at 182. The next value, 185, belongs
		/// to Mailing_read.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir changer les paramétrages systèmes globaux")]
		[System.ComponentModel.Category("Administration\\Paramétrage")]
		Admin_ParamChange_Bdd						= 184,

		/// <summary>
		/// Reading (205) and changing (206) the scheduled tasks are consecutive values, with the
		/// read value first.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir consulter les tâches automatisées")]
		[System.ComponentModel.Category("Administration\\Paramétrage")]
		Admin_TacheCron_Read						= 205,

		/// <summary>
		/// 206 is followed in value by Params_ReadPays? No: 207 is Utilitaire_Read and 208 is
		/// Params_ReadGrilleNiveau. The values near 206 belong to unrelated groups.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir changer les tâches automatisées")]
		[System.ComponentModel.Category("Administration\\Paramétrage")]
		Admin_TacheCron_Write						= 206,

		/// <summary>
		/// 212 concerns so-called ghost records, according to the label. It stands alone, with no
		/// read/write partner.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir modifier les enregistrements fantômes")]
		[System.ComponentModel.Category("Administration\\Paramétrage")]
		Admin_Fantome								= 212,

		/// <summary>
		/// This member has no Admin_ prefix but shares the Administration\\Paramétrage category.
		/// Name prefixes carry no grouping here.
		/// </summary>
		[System.ComponentModel.Description("Pouvoir importer ou exporter son thème graphique")]
		[System.ComponentModel.Category("Administration\\Paramétrage")]
        ImportExport_Themes							= 219,

		/// <summary>
		/// From here on the short attribute names Description and Category are used, which resolve
		/// through the using System.ComponentModel directive. They are the same attributes as the
		/// fully qualified ones above.
		/// </summary>
		[Description("Droits sur la gestion des spécifiques")]
		[Category("Administration\\Paramétrage")]
		Specifique									= 252,

		/// <summary>
		/// Administering user groups (313) is a different right from Admin_ChangeOtherRigths (3)
		/// and Admin_ChangeProfils (4). Holding one of them grants nothing toward the others
		/// through this enum.
		/// </summary>
		[Description("Pouvoir administrer les groupes d'utilisateurs")]
		[Category("Administration")]
		GroupeDroits								= 313,

		/// <summary>
		/// The description is empty, so this right shows no text on screen, only its category.
		/// </summary>
		[Description("")]
		[Category("Administration")]
		Admin_Update_SGBD							= 334,

        #endregion

		#region Messagerie interne

		/// <summary>
		/// The name reads like the absence of a restriction, but it is an ordinary granted right.
		/// Its label says the holder may send a message to everyone.
		/// </summary>
		[Description("Pouvoir envoyer un message à tout le monde")]
		[Category("Messagerie interne")]
		NoIMailRestrictions							= 310,

		/// <summary>
		/// 310 and 311 are consecutive and are the only two members in the internal messaging
		/// category.
		/// </summary>
		[Description("Pouvoir créer et administrer des listes de diffusions publiques")]
		[Category("Messagerie interne")]
		CreerListeDiffusionPublique					= 311,

		#endregion

		#region Gestionnaire d'éditions

		/// <summary>
		/// 11 to 13 continue the run that ends with Admin_PauseReceive (10). The reporting group
		/// then jumps to 197–199.
		/// </summary>
		[Description("Pouvoir créer, modifier ou supprimer des analyses publiques")]
		[Category("Gestionnaire d'éditions")]
		ManagedReport_Manage						= 11, 
		
        /// <summary>
        /// Adding data to a report (12) is separate from managing public analyses (11), so each can
        /// be granted alone.
        /// </summary>
        [Description("Pouvoir ajouter des données à une édition")]
		[Category("Gestionnaire d'éditions")]
        ManagedReport_AddData                       = 12, 
		
        /// <summary>
        /// 13 ends the first reporting run. 14 belongs to PermitBrowseDataExportation, which
        /// carries no category.
        /// </summary>
        [Description("Pouvoir créer, modifier ou supprimer des éléments d'analyses")]
		[Category("Gestionnaire d'éditions")]
        ManagedReport_ManageReportElements          = 13,

		/// <summary>
		/// 197 to 199 are consecutive. Their labels are short tool names rather than action
		/// sentences.
		/// </summary>
		[Description("Exécuteur de requête")]
		[Category("Gestionnaire d'éditions")]
		ManagedReport_RequeteSQL					= 197,

		/// <summary>
		/// Label and category hold the same text here.
		/// </summary>
		[Description("Gestionnaire d'éditions")]
		[Category("Gestionnaire d'éditions")]
		ManagedReport_GestionEdition				= 198,

		/// <summary>
		/// 199 is followed in value by Inventaire? No: 200 is SaisieParCodeBarre_Inventaire. The
		/// barcode group therefore starts right after the reporting run.
		/// </summary>
		[Description("Statistique par graphiques")]
		[Category("Gestionnaire d'éditions")]
		ManagedReport_Graphique						= 199,

		#endregion

		/// <summary>
		/// This right has no Category attribute, so it is not placed in any named group.
		/// </summary>
		[Description("Pouvoir exporter les données des listes au format CSV ou XML")]
        PermitBrowseDataExportation                 = 14, 

        #region Consultation des données
		/// <summary>
		/// The region is titled "Consultation des données", but the first four entries belong to
		/// the category "Etiquettes et bons". The Category attribute decides the grouping, not the
		/// region.
		/// </summary>
		[Description("Pouvoir sortir les étiquettes")]
		[Category("Etiquettes et bons")]
		AllowEtiquette								= 159, 

		/// <summary>
		/// 159 to 162 are consecutive. The first one uses the prefix AllowEtiquette and the others
		/// AllowEditBon, yet all four share one category.
		/// </summary>
		[Description("Pouvoir sortir les bons de commandes")]
		[Category("Etiquettes et bons")]
		AllowEditBonCde								= 160, 

		/// <summary>
		/// The member name ends in Liv, while the label speaks of movement slips. The label is what
		/// tells it apart from the transfer-slip right (162).
		/// </summary>
		[Description("Pouvoir sortir les bons de mouvements")]
		[Category("Etiquettes et bons")]
		AllowEditBonLiv								= 161, 

		/// <summary>
		/// 162 is followed in value by Admin_RegenerateToken (163). The next slip-related rights,
		/// PrepaImpression_Gestion and PrepaImpression_Impression, are 308 and 309.
		/// </summary>
		[Description("Pouvoir sortir les bons de transferts")]
		[Category("Etiquettes et bons")]
		AllowEditBonTra								= 162,

		/// <summary>
		/// Read rights in this block pair with write rights in the "Paramétrage de la base" block
		/// that follows. Most pairs differ by a fixed offset, for example 15 and 36 or 16 and 37.
		/// The newer pairs use their own numbers, for example 288 and 289 or 281 and 282.
		/// </summary>
		[Description("Consultation des réservations, devis ou commande client")]
		[Category("Consultation des données")]
		Params_ReadReservation						= 288, 

		/// <summary>
		/// Its write partner, Params_WriteCartePaie, is 282, one above. Prepaid cards also have
		/// sales-side rights: Autorisation_RPP (284) and Autorisation_CPP (286).
		/// </summary>
		[Description("Consultation des cartes pré-payées")]
		[Category("Consultation des données")]
		Params_ReadCartePaie						= 281, 

		/// <summary>
		/// Its write partner, Params_WriteCompta, is 278, one above.
		/// </summary>
		[Description("Consultation des comptes de comptabilité")]
		[Category("Consultation des données")]
		Params_ReadCompta							= 277,

		/// <summary>
		/// Here the write partner, Params_WriteListRemiseBanque, is 274, one below. Its name also
		/// drops the e of Liste, so a search on the read name will not find it.
		/// </summary>
		[Description("Consultation des listes de remise en banque")]
		[Category("Consultation des données")]
		Params_ReadListeRemiseBanque				= 275, 

		/// <summary>
		/// The write partner, Params_WriteCptBanque, is 272, again one below the read value.
		/// </summary>
		[Description("Consultation des comptes bancaires")]
		[Category("Consultation des données")]
		Params_ReadCptBanque						= 273,

		/// <summary>
		/// Params_WriteBanque is 271, one above. Across these four banking and accounting pairs the
		/// offset is +1 or −1, so no formula finds the partner; look it up.
		/// </summary>
		[Description("Consultation des banques")]
		[Category("Consultation des données")]
		Params_ReadBanque							= 270,

		/// <summary>
		/// The original read rights run from 15 to 35. Their write counterparts are 36 to 56,
		/// always the read value plus 21: for example Params_ReadTaxe 15 gives Params_WriteTaxe 36.
		/// </summary>
		[Description("Consultation des taxes")]
		[Category("Consultation des données")]
        Params_ReadTaxe                             = 15,

		[Description("Consultation des saisons")]
		[Category("Consultation des données")]
		Params_ReadSaison							= 16, 

		/// <summary>
		/// Grid sizes: read 17 plus 21 gives Params_WriteGT at 38.
		/// </summary>
		[Description("Consultation des grilles de tailles")]
		[Category("Consultation des données")]
        Params_ReadGT                               = 17,

		/// <summary>
		/// Read 18 pairs with write 39. This concerns product themes and is unrelated to
		/// ImportExport_Themes (219), which concerns the graphic theme.
		/// </summary>
		[Description("Consultation des thèmes produits")]
		[Category("Consultation des données")]
        Params_ReadTheme                            = 18, 

		/// <summary>
		/// Read 19 plus 21 gives Params_WriteCategorie at 40.
		/// </summary>
		[Description("Consultation des catégories")]
		[Category("Consultation des données")]
        Params_ReadCategorie                        = 19, 

		/// <summary>
		/// Read 20 pairs with write 41. These variant levels are separate from the level grids,
		/// Params_ReadGrilleNiveau (208).
		/// </summary>
		[Description("Consultation des niveaux de déclinaisons")]
		[Category("Consultation des données")]
        Params_ReadNiveau                           = 20, 

		/// <summary>
		/// Read 21 plus 21 gives Params_WriteSociete at 42.
		/// </summary>
		[Description("Consultation des sociétés")]
		[Category("Consultation des données")]
        Params_ReadSociete                          = 21, 

		/// <summary>
		/// Read 22 plus 21 gives Params_WriteMagasin at 43. Store groups are a different right,
		/// Admin_ConfigGroupesMag (312).
		/// </summary>
		[Description("Consultation des magasins/boutiques")]
		[Category("Consultation des données")]
        Params_ReadMagasin                          = 22, 

		/// <summary>
		/// The label calls these sub-families. Read 23 pairs with Params_WriteRFS at 44, and the
		/// sales-side right Autorisation_VteRFS is 321.
		/// </summary>
		[Description("Consultation des sous-familles")]
		[Category("Consultation des données")]
        Params_ReadRFS                              = 23, 

		/// <summary>
		/// Worked example: Params_ReadFournisseur 24 + 21 = 45, which is Params_WriteFournisseur,
		/// declared further down.
		/// </summary>
		[Description("Consultation des fournisseurs")]
		[Category("Consultation des données")]
        Params_ReadFournisseur                      = 24, 

		/// <summary>
		/// Read 25 plus 21 gives Params_WriteContactFournisseur at 46.
		/// </summary>
		[Description("Consultation des contacts fournisseurs")]
		[Category("Consultation des données")]
        Params_ReadContactFournisseur               = 25, 

		/// <summary>
		/// Read 26 plus 21 gives Params_WriteMarque at 47.
		/// </summary>
		[Description("Consultation des marques")]
		[Category("Consultation des données")]
        Params_ReadMarque                           = 26,

		/// <summary>
		/// Read 27 plus 21 gives Params_WriteContactMarque at 48. The two labels are worded
		/// slightly differently.
		/// </summary>
		[Description("Consultation des contacts marques")]
		[Category("Consultation des données")]
        Params_ReadContactMarque                    = 27, 

		/// <summary>
		/// Read 28 plus 21 gives Params_WriteVendeur at 49.
		/// </summary>
		[Description("Consultation des vendeurs")]
		[Category("Consultation des données")]
        Params_ReadVendeur                          = 28, 

		/// <summary>
		/// Read 29 plus 21 gives Params_WritePays at 50.
		/// </summary>
		[Description("Consultation des pays")]
		[Category("Consultation des données")]
        Params_ReadPays                             = 29, 

		/// <summary>
		/// The plural Monnaies carries over to the partner, Params_WriteMonnaies at 51 (30 + 21).
		/// </summary>
		[Description("Consultation des monnaies")]
		[Category("Consultation des données")]
        Params_ReadMonnaies                         = 30,

		/// <summary>
		/// Read 31 plus 21 gives Params_WriteCollection at 52.
		/// </summary>
		[Description("Consultation des collections")]
		[Category("Consultation des données")]
        Params_ReadCollection                       = 31, 

		/// <summary>
		/// Read 32 plus 21 gives Params_WriteParite at 53.
		/// </summary>
		[Description("Consultation des parités")]
		[Category("Consultation des données")]
        Params_ReadParite                           = 32,

		/// <summary>
		/// Read 33 pairs with write 54. Label formats are separate from AllowEtiquette (159), which
		/// covers printing labels, and from Designer_Etiquettes (69), which creates new formats.
		/// </summary>
		[Description("Consultation des formats d'étiquettes")]
		[Category("Consultation des données")]
        Params_ReadEtiquette                        = 33, 

		/// <summary>
		/// Read 34 plus 21 gives Params_WriteCP at 55.
		/// </summary>
		[Description("Consultation des codes postaux")]
		[Category("Consultation des données")]
        Params_ReadCP                               = 34,

		/// <summary>
		/// 35 is the last value of the +21 run: 35 + 21 = 56, which is Params_WriteSecteurCom, the
		/// last write value of that block.
		/// </summary>
		[Description("Consultation des secteurs commerciaux")]
		[Category("Consultation des données")]
        Params_ReadSecteurCom                       = 35,

		/// <summary>
		/// Tarifications, quantity grids and payments take consecutive read/write numbers: 188/189,
		/// 190/191 and 192/193.
		/// </summary>
		[Description("Consultation des tarifications")]
		[Category("Consultation des données")]
		Params_ReadTarifications					= 188,

		/// <summary>
		/// Read 190 pairs with Params_WriteGtQte at 191.
		/// </summary>
		[Description("Consultation des grilles quantitatives")]
		[Category("Consultation des données")]
		Params_ReadGtQte							= 190,

		/// <summary>
		/// Read 192 pairs with Params_WriteReglement at 193. No member takes 194.
		/// </summary>
		[Description("Consultation des règlements")]
		[Category("Consultation des données")]
		Params_ReadReglement						= 192,

		/// <summary>
		/// 208 pairs with Params_WriteGrilleNiveau at 209, read first, as with the tarification
		/// pairs.
		/// </summary>
		[Description("Consultation des gilles de niveaux")]
		[Category("Consultation des données")]
		Params_ReadGrilleNiveau						= 208,

		/// <summary>
		/// 210 pairs with Params_WriteFicheStock at 211. Seeing the purchase price in grids is a
		/// separate right, PaFicheST (244).
		/// </summary>
		[Description("Consultation de la fiche stock")]
		[Category("Consultation des données")]
		Params_ReadFicheStock						= 210,

		// Droits d'écriture concernant les paramètrage de la base
		[Description("Ajout, modification, suppression des réservations, devis ou commande client")]
		[Category("Paramétrage de la base")]
		Params_WriteReservation						= 289,

		/// <summary>
		/// Write rights are filed under "Paramétrage de la base", not "Consultation des données",
		/// so read and write for the same data appear in different screen groups.
		/// </summary>
		[Description("Ajout, modification, suppression des cartes pré-payées")]
		[Category("Paramétrage de la base")]
		Params_WriteCartePaie						= 282,

		/// <summary>
		/// Within this enum, each write right is independent of its read right. Nothing here makes
		/// write imply read, so granting only a write number leaves the read number unset.
		/// </summary>
		[Description("Ajout, modification, suppression des comptes de comptabilité")]
		[Category("Paramétrage de la base")]
		Params_WriteCompta							= 278,

		/// <summary>
		/// The label says "remises en banques" in the plural, while the read label at 275 says
		/// "remise en banque". Labels of a pair are written separately, not derived from each
		/// other.
		/// </summary>
		[Description("Ajout, modification, suppression des listes de remises en banques")]
		[Category("Paramétrage de la base")]
		Params_WriteListRemiseBanque				= 274,

		/// <summary>
		/// 272 is one below its read partner, Params_ReadCptBanque (273).
		/// </summary>
		[Description("Ajout, modification, suppression des comptes bancaires")]
		[Category("Paramétrage de la base")]
		Params_WriteCptBanque						= 272,

		/// <summary>
		/// 271 is one above its read partner, Params_ReadBanque (270).
		/// </summary>
		[Description("Ajout, modification, suppression des banques")]
		[Category("Paramétrage de la base")]
		Params_WriteBanque							= 271,

		/// <summary>
		/// Each write value is the read value plus 21, as with Params_ReadTaxe (15).
		/// </summary>
		[Description("Ajout, modification, suppression des taxes")]
		[Category("Paramétrage de la base")]
        Params_WriteTaxe                            = 36,

		[Description("Ajout, modification, suppression des saisons")]
		[Category("Paramétrage de la base")]
		Params_WriteSaison							= 37, 

		/// <summary>
		/// 38 − 21 = 17, which is Params_ReadGT.
		/// </summary>
		[Description("Ajout, modification, suppression des grilles de tailles")]
		[Category("Paramétrage de la base")]
        Params_WriteGT                              = 38,

		/// <summary>
		/// This label reads "thèmes de produits", whereas the read label says "thèmes produits".
		/// Keep that in mind when matching rights by text.
		/// </summary>
		[Description("Ajout, modification, suppression des thèmes de produits")]
		[Category("Paramétrage de la base")]
        Params_WriteTheme                           = 39, 

		[Description("Ajout, modification, suppression des catégories")]
		[Category("Paramétrage de la base")]
        Params_WriteCategorie                       = 40, 

		[Description("Ajout, modification, suppression des niveaux de déclinaisons")]
		[Category("Paramétrage de la base")]
        Params_WriteNiveau                          = 41, 

		/// <summary>
		/// 42 − 21 = 21, which is Params_ReadSociete.
		/// </summary>
		[Description("Ajout, modification, suppression des sociétés")]
		[Category("Paramétrage de la base")]
        Params_WriteSociete                         = 42, 

		/// <summary>
		/// 43 − 21 = 22, which is Params_ReadMagasin.
		/// </summary>
		[Description("Ajout, modification, suppression des magasins/boutiques")]
		[Category("Paramétrage de la base")]
        Params_WriteMagasin                         = 43, 

		[Description("Ajout, modification, suppression des sous-familles")]
		[Category("Paramétrage de la base")]
        Params_WriteRFS                             = 44, 

		[Description("Ajout, modification, suppression des fournisseurs")]
		[Category("Paramétrage de la base")]
        Params_WriteFournisseur                     = 45, 

		/// <summary>
		/// 46 − 21 = 25, which is Params_ReadContactFournisseur.
		/// </summary>
		[Description("Ajout, modification, suppression des contacts fournisseurs")]
		[Category("Paramétrage de la base")]
        Params_WriteContactFournisseur              = 46,

		[Description("Ajout, modification, suppression des marques")]
		[Category("Paramétrage de la base")]
        Params_WriteMarque                          = 47, 

		/// <summary>
		/// The label says "contacts de marques" where the read label says "contacts marques". The
		/// numbers 48 and 27 are what pair them.
		/// </summary>
		[Description("Ajout, modification, suppression des contacts de marques")]
		[Category("Paramétrage de la base")]
        Params_WriteContactMarque                   = 48, 

		[Description("Ajout, modification, suppression des vendeurs")]
		[Category("Paramétrage de la base")]
        Params_WriteVendeur                         = 49,

		[Description("Ajout, modification, suppression des pays")]
		[Category("Paramétrage de la base")]
        Params_WritePays                            = 50,

		/// <summary>
		/// 51 − 21 = 30, which is Params_ReadMonnaies.
		/// </summary>
		[Description("Ajout, modification, suppression des monnaies")]
		[Category("Paramétrage de la base")]
        Params_WriteMonnaies                        = 51, 

		[Description("Ajout, modification, suppression des collections")]
		[Category("Paramétrage de la base")]
        Params_WriteCollection                      = 52,

		[Description("Ajout, modification, suppression des parités")]
		[Category("Paramétrage de la base")]
        Params_WriteParite                          = 53, 

		[Description("Ajout, modification, suppression des formats d'étiquettes")]
		[Category("Paramétrage de la base")]
        Params_WriteEtiquette                       = 54,

		[Description("Ajout, modification, suppression des codes postaux")]
		[Category("Paramétrage de la base")]
        Params_WriteCP                              = 55, 

		/// <summary>
		/// 56 is the top of the write block. The next value, 57, starts the customer file rights
		/// with Client_ReadAchats.
		/// </summary>
		[Description("Ajout, modification, suppression des secteurs commerciaux")]
		[Category("Paramétrage de la base")]
        Params_WriteSecteurCom                      = 56, 

		/// <summary>
		/// 189 = 188 + 1, its read partner Params_ReadTarifications. Unlike the block above, this
		/// pair does not use the +21 offset.
		/// </summary>
		[Description("Ajout, modification, suppression des tarifications")]
		[Category("Paramétrage de la base")]
        Params_WriteTarifications                   = 189,

		/// <summary>
		/// 191 follows its read partner Params_ReadGtQte (190).
		/// </summary>
		[Description("Ajout, modification, suppression des grilles quantitatives")]
		[Category("Paramétrage de la base")]
		Params_WriteGtQte							= 191,

		/// <summary>
		/// 193 follows its read partner Params_ReadReglement (192).
		/// </summary>
		[Description("Ajout, modification, suppression des règlements")]
		[Category("Paramétrage de la base")]
		Params_WriteReglement						= 193,

		/// <summary>
		/// 209 follows its read partner Params_ReadGrilleNiveau (208).
		/// </summary>
		[Description("Ajout, modification, suppression des grilles de niveaux")]
		[Category("Paramétrage de la base")]
		Params_WriteGrilleNiveau					= 209,

		/// <summary>
		/// The write label narrows to models within the stock sheet, while the read label (210)
		/// covers the whole stock sheet.
		/// </summary>
		[Description("Ajout, modification, suppression des modèles dans la fiche stock")]
		[Category("Paramétrage de la base")]
		Params_WriteFicheStock						= 211,

		// Droits sur Fichiers

		[Description("Consultation des cartes clients")]
		[Category("Fichier client")]
		Client_ReadCarte							= 262, 

		/// <summary>
		/// Client_WriteCarte (263) directly follows Client_ReadCarte (262).
		/// </summary>
		[Description("Modification des cartes clients")]
		[Category("Fichier client")]
		Client_WriteCarte							= 263, 

		/// <summary>
		/// Customer purchases: read 57, write 187, as the note above Client_WriteAchats records.
		/// </summary>
		[Description("Consultation des achats clients")]
		[Category("Fichier client")]
        Client_ReadAchats                           = 57,

		/// <summary>
		/// Read 58 and write 59 are consecutive, read first.
		/// </summary>
		[Description("Consultation des comptes clients")]
		[Category("Fichier client")]
        Client_ReadCompte                           = 58, 

		/// <summary>
		/// Editing a customer account (59) is separate from editing the customer cards (263).
		/// </summary>
		[Description("Modification des comptes clients")]
		[Category("Fichier client")]
        Client_WriteCompte                          = 59, 

		/// <summary>
		/// Client_WriteAchats is 187, not the next number after Client_ReadAchats (57).
		/// </summary>
		[Description("Modification des achats clients")]
		[Category("Fichier client")]
		Client_WriteAchats							= 187,

		/// <summary>
		/// Members: read 60 and write 61, consecutive, read first.
		/// </summary>
		[Description("Consultation des membres clients")]
		[Category("Fichier client")]
        Client_ReadMembres                          = 60,

		[Description("Saisie des membres clients")]
		[Category("Fichier client")]
        Client_WriteMembres                         = 61, 

		/// <summary>
		/// Memos: read 62 and write 63. The next value, 64, begins the sales rights with
		/// Ventes_Read.
		/// </summary>
		[Description("Consultation des mémos sur les clients")]
		[Category("Fichier client")]
        Client_ReadMemo                             = 62,

		[Description("Saisie et modification des mémos sur les clients")]
		[Category("Fichier client")]
        Client_WriteMemo                            = 63,

		/// <summary>
		/// 157 and 158 are adjacent in value but declared apart. Printing invoices and changing
		/// their issuer are separate rights.
		/// </summary>
		[Description("Edition de factures clients")]
		[Category("Fichier client")]
		Client_Factures								= 157, 

		/// <summary>
		/// Balance (268) and statement (269) are consecutive. Neither has a read/write split.
		/// </summary>
		[Description("Edition de la balance clients")]
		[Category("Fichier client")]
		Client_Balance								= 268, 

		/// <summary>
		/// 269 is followed in value by Params_ReadBanque (270).
		/// </summary>
		[Description("Edition des relevés de compte clients")]
		[Category("Fichier client")]
		Client_Releve								= 269, 

		[Description("Autorisation de modifier l'émetteur des factures")]
		[Category("Fichier client")]
		Client_FacturesModifEmetteur				= 158,

		/// <summary>
		/// 195 and 196 are consecutive. The card-type settings right is distinct from reading or
		/// writing the cards themselves (262 and 263).
		/// </summary>
		[Description("Manipulation des types cartes et de leurs paramètrages")]
		[Category("Fichier client")]
		Client_ParametrageCarte						= 195,

		/// <summary>
		/// Automatic gift cheques (196) are distinct from the sales-side gift cheque pairs
		/// Autorisation_EH (149) and Autorisation_RH (153).
		/// </summary>
		[Description("Gestion des chèques cadeaux en automatique")]
		[Category("Fichier client")]
		Client_ChequeAuto							= 196,

		#endregion

		#region Module de vente

		#region Autorisations
		
		/// <summary>
		/// In the sales module, rights come in pairs. An Autorisation_ member allows the action,
		/// and the matching Question_ member skips the password prompt for it. The Question_ member
		/// is filed under "Demande de confirmation" rather than "Autorisation".
		/// </summary>
		[Description("Autoriser la saisie de remise sans justificatif")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_ReSansjustificatif				= 335,

		/// <summary>
		/// Pairs in this block use consecutive numbers, with the Autorisation_ value first, as in
		/// 315 and 316.
		/// </summary>
		[Description("Autoriser les ventes d'articles inexistants")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_VteInexistant					= 315,
		
		[Description("Ne demander aucun mot de passe pour autoriser les ventes d'articles Inexistants")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_VteInexistant						= 316,

		/// <summary>
		/// The lowercase spelling is part of the identifier. C# names are case-sensitive, so code
		/// must write Autorisation_vtequarantaine exactly.
		/// </summary>
		[Description("Autoriser les ventes d'articles en quarantaine")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_vtequarantaine					= 317,

		[Description("Ne demander aucun mot de passe pour autoriser les ventes d'articles en quarantaine")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_vtequarantaine						= 318,

		[Description("Autoriser les ventes d'articles sans stock")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_VteSansStock					= 319,

		/// <summary>
		/// 319 and 320 cover sales without stock.
		/// </summary>
		[Description("Ne demander aucun mot de passe pour autoriser les ventes d'articles sans stock")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_VteSansStock						= 320,

		/// <summary>
		/// 315 to 322 form four consecutive pairs: unknown items, items in quarantine, no stock and
		/// sub-family sales.
		/// </summary>
		[Description("Autoriser les ventes sous-famille")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_VteRFS							= 321,

		[Description("Ne demander aucun mot de passe pour autoriser les ventes sous-famille")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_VteRFS								= 322,

		/// <summary>
		/// Here the Question_ value is again the Autorisation_ value plus one: 306 and 307.
		/// </summary>
		[Description("Autoriser les remboursements")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_Remboursement					= 306,

		[Description("Ne demander aucun mot de passe pour autoriser les remboursements")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_Remboursement						= 307,

		/// <summary>
		/// 304 and 305 come before 306 and 307 numerically, although they are declared after them.
		/// This right concerns creating the cash float; modifying it is Modif_Fond_Caisse (73).
		/// </summary>
		[Description("Autoriser la création du fond de caisse")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_CreatFondC						= 304, 

		[Description("Ne demander aucun mot de passe pour autoriser la création du fond de caisse")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_CreatFondC							= 305,

		/// <summary>
		/// Both prepaid-card pairs, 284/285 and 286/287, use a deeper path ending in Règlements,
		/// one under Autorisation and one under Demande de confirmation.
		/// </summary>
		[Description("Autoriser la recharge des cartes pré-payées")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		Autorisation_RPP							= 284,

		[Description("Ne demander aucun mot de passe pour autoriser la recharge des cartes pré-payées")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		Question_RPP								= 285,

		/// <summary>
		/// 286 is payment by prepaid card, and 284 is recharging a card. Each has its own
		/// no-password partner, one above.
		/// </summary>
		[Description("Autoriser le paiement par cartes pré-payées")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		Autorisation_CPP							= 286, 

		[Description("Ne demander aucun mot de passe pour autoriser le paiement par cartes pré-payées")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		Question_CPP								= 287,

		/// <summary>
		/// 279 has no Question_ partner. The next value, 280, is Echeanciers.
		/// </summary>
		[Description("Edition des modèles vendus sur imprimante ticket")]
		[Category("Module de vente\\Autorisation")]
		EditionModeles								= 279,

		/// <summary>
		/// These bank deposit rights, 266 and 267, are distinct from Modif_RemiseBanque (83) and
		/// from Params_ReadListeRemiseBanque (275).
		/// </summary>
		[Description("Lecture des remises en banques")]
		[Category("Module de vente\\Autorisation")]
		RemiseBanque_Read							= 266,

		/// <summary>
		/// 267 follows RemiseBanque_Read (266), read first.
		/// </summary>
		[Description("Modification des remises en banques")]
		[Category("Module de vente\\Autorisation")]
		RemiseBanque_Write							= 267,

		/// <summary>
		/// 261 has no no-password partner. 262 begins the customer card pair.
		/// </summary>
		[Description("Autoriser l'affichage de l'indice")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_Indice							= 261,

		/// <summary>
		/// This pair is the other way round. The Question_ member (256) has the lower number and
		/// comes before ForceTPE (257).
		/// </summary>
		[Description("Ne demander aucun mot de passe pour forcer la validation sur les TPE")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_ForceTPE							= 256,

		[Description("Forcer la validation sur les TPE")]
		[Category("Module de vente\\Autorisation")]
		ForceTPE									= 257,

		/// <summary>
		/// 253 and 254 are filed directly under Module de vente, not under any Autorisation
		/// sub-path.
		/// </summary>
		[Description("Consultation des lots, ventes quantitatives et promotions")]
		[Category("Module de vente")]
		Lot_Read									= 253,

		[Description("Saisie des lots, ventes quantitatives et promotions")]
		[Category("Module de vente")]
		Lot_Write									= 254,

		/// <summary>
		/// 64 to 67 are two read/write pairs: sales (64/65), then objectives (66/67).
		/// </summary>
		[Description("Consultation des ventes")]
		[Category("Module de vente")]
		Ventes_Read									= 64,

		[Description("Saisie des ventes")]
		[Category("Module de vente")]
		Ventes_Write								= 65,

		/// <summary>
		/// Objectives, read 66, sit between sales entry (65) and Modif_Ventes (68).
		/// </summary>
		[Description("Consultation des objectifs")]
		[Category("Module de vente")]
		Ventes_ReadObjectif							= 66,

		[Description("Saisie des objectifs")]
		[Category("Module de vente")]
		Ventes_WriteObjectif						= 67,
		
		/// <summary>
		/// 245 and 246 are consecutive. EditBrouillard (246) is separate from BrouillardCaisse
		/// (85), which belongs to the Brouillard de caisse sub-path.
		/// </summary>
		[Description("Edition du Z")]
		[Category("Module de vente")]
		EditZ										= 245, 
		
		[Description("Edition du brouillard")]
		[Category("Module de vente")]
		EditBrouillard								= 246,

		/// <summary>
		/// 314 lies between GroupeDroits (313) and Autorisation_VteInexistant (315) in value.
		/// </summary>
		[Description("Edition de la feuille de journée")]
		[Category("Module de vente")]
		EditFeuilleJournee							= 314,

		/// <summary>
		/// 247 precedes the turnover run 248 to 251.
		/// </summary>
		[Description("Mise à jour des ventes")]
		[Category("Module de vente")]
		MiseAJourVente								= 247,

		/// <summary>
		/// 248 to 251 form one run of turnover rights. Read_CA_Vente (79) is a separate right about
		/// the turnover of sales days.
		/// </summary>
		[Description("C.A. Par Rayon/Famille/Sous-famille et vendeur")]
		[Category("Module de vente")]
		CaRFSV										= 248,

		[Description("C.A. Général")]
		[Category("Module de vente")]
		CaGeneral									= 249,

		[Description("C.A. Par tranche horaires")]
		[Category("Module de vente")]
		CaTrancheHoraire							= 250,

		/// <summary>
		/// #region and #endregion only fold text in the editor. The Modification region that opens
		/// after this member changes neither values nor attributes.
		/// </summary>
		[Description("Analyse C.A.")]
		[Category("Module de vente")]
		Ventes_CA									= 251,
		#region Modification
		/// <summary>
		/// The description completes the category "Autorisation de modification": the screen shows
		/// it as modifying a sales day other than today.
		/// </summary>
		[Description("D'une journée de vente autre qu'aujourd'hui")]
		[Category("Module de vente\\Autorisation\\Autorisation de modification")]
		Modif_Ventes								= 68,
		
        /// <summary>
        /// Question_Ventes is 82, not 69: it does not follow Modif_Ventes (68).
        /// </summary>
        [Description("Ne demander aucun mot de passe pour modifier une journée de vente autre qu'aujourd'hui")]
		[Category("Module de vente\\Demande de confirmation")]
        Question_Ventes                             = 82,		

		/// <summary>
		/// PaFicheST sits inside the "Modification" region, but its Category places it under
		/// "Consultation des données".
		/// </summary>
		[Description("Voir le prix d'achat dans les grilles de données")]
		[Category("Consultation des données\\Données sensibles de la fiche stock")]
		PaFicheST									= 244,

		/// <summary>
		/// Correction rights use 178 and 180. No member of this enum has the value 179.
		/// </summary>
		[Description("Correction d'un débit")]
		[Category("Module de vente\\Autorisation\\Autorisation de modification")]
        Modif_CorrectionVentes                      = 178,

        /// <summary>
        /// This Question_ value is 180, two above Modif_CorrectionVentes (178), not one above.
        /// </summary>
        [Description("Ne demander aucun mot de passe pour la correction d'un débit")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_CorrectionVentes					= 180,

		/// <summary>
		/// Modifying the cash float (73) is distinct from creating it (Autorisation_CreatFondC,
		/// 304).
		/// </summary>
		[Description("Du fond de caisse")]
		[Category("Module de vente\\Autorisation\\Autorisation de modification")]
		Modif_Fond_Caisse							= 73,

		[Description("Ne demander aucun mot de passe pour modifier le fond de caisse")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_Fond_Caisse						= 74,

		/// <summary>
		/// 75 and 76 continue the pattern of allow right followed by its no-password partner one
		/// above.
		/// </summary>
		[Description("De la date de vente")]
		[Category("Module de vente\\Autorisation\\Autorisation de modification")]
		Modif_Date_Vente							= 75,

		[Description("Ne demander aucun mot de passe pour modifier la date de vente")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_Date_Vente							= 76,

		/// <summary>
		/// The description has no verb, but the category is plain "Autorisation", not "Autorisation
		/// de modification".
		/// </summary>
		[Description("Ouverture du tiroir")]
		[Category("Module de vente\\Autorisation")]
		Modif_Ouverture_Tiroir						= 77,

		/// <summary>
		/// Its partner is Modif_Ouverture_Tiroir (77), one below.
		/// </summary>
		[Description("Ne demander aucun mot de passe pour l'ouverture du tiroir")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_Ouverture_Tiroir					= 78,

		/// <summary>
		/// 79 has no Question_ partner. 80 already belongs to Modif_OrdreCheque.
		/// </summary>
		[Description("Voir le C.A. des journées de vente")]
		[Category("Module de vente\\Autorisation")]
		Read_CA_Vente								= 79,

		/// <summary>
		/// Cheque order pair: 80 and 81.
		/// </summary>
		[Description("L'ordre des chèques")]
		[Category("Module de vente\\Autorisation\\Autorisation de modification")]
		Modif_OrdreCheque							= 80,

		[Description("Ne demander aucun mot de passe pour modifier l'ordre des chèques")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_OrdreCheque						= 81,

		/// <summary>
		/// 82 is held by Question_Ventes, so this pair starts at 83, with its partner at 84.
		/// </summary>
		[Description("Remise en banque")]
		[Category("Module de vente\\Autorisation\\Autorisation de modification")]
		Modif_RemiseBanque							= 83,

		[Description("Ne demander aucun mot de passe pour effectuer la remise en banque")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_RemiseBanque						= 84,
		#endregion

		#region Question
		//Brouillard de caisse
		[Description("Edition du brouillard de caisse")]
		[Category("Module de vente\\Brouillard de caisse")]
        BrouillardCaisse                            = 85,

        /// <summary>
        /// 85 to 87 share the Brouillard de caisse sub-path. Each one covers a different printout.
        /// </summary>
        [Description("Edition du détail vendeur")]
		[Category("Module de vente\\Brouillard de caisse")]
        BrouillardVendeur                           = 86, 

		/// <summary>
		/// 87 is the last of the three. 88 and 89 go to the voucher rights below.
		/// </summary>
		[Description("Edition du document comptable")]
		[Category("Module de vente\\Brouillard de caisse")]
        BrouillardDocComptable                      = 87,

		/// <summary>
		/// Like Photo_Write (71) and Solde_Write (155), this write right has the lower number of
		/// its pair.
		/// </summary>
		[Description("Saisie des bons")]
		[Category("Module de vente")]
        Bons_Write                                  = 88,

		[Description("Consultation des bons")]
		[Category("Module de vente")]
        Bons_Read                                   = 89,
		
		/// <summary>
		/// From Autorisation_BonPerime (91) to Question_RH (154), each Autorisation_ member takes
		/// an odd number and its Question_ partner the next even number.
		/// </summary>
		[Description("Autoriser la saisie de bons périmés")]
		[Category("Module de vente\\Autorisation")]
        Autorisation_BonPerime                      = 91,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie de bons périmés")]
		[Category("Module de vente\\Demande de confirmation")]
        Question_BonPerime                          = 92,


		/// <summary>
		/// From here to Question_RE (102), each pair sits under the Règlements sub-path in both its
		/// Autorisation and its confirmation category.
		/// </summary>
		[Description("Autoriser la saisie des retours d'avoirs sans bon")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RA                             = 93,

		/// <summary>
		/// Question_RA has no explicit value. C# gives it the previous value plus one, 94, so
		/// moving or deleting Autorisation_RA would change its number. Adding an explicit "= 94"
		/// keeps its number fixed wherever it sits.
		/// </summary>
		[Description("Ne demander aucun mot de passe pour autoriser la saisie des retours d'avoirs sans bon")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RA,



		/// <summary>
		/// The explicit 95 here follows the implicit 94 of Question_RA. If Question_RA's number
		/// ever shifted to 95, the two members would share a value without any compile error.
		/// </summary>
		[Description("Autoriser la saisie des retours de bons cadeaux sans bon")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RB                             = 95,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des retours de bons cadeaux sans bon")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RB                                 = 96,


		/// <summary>
		/// Returns of deposits (97) mirror issuing them (Autorisation_ER, 143).
		/// </summary>
		[Description("Autoriser la saisie des retours d'arrhes sans bon")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RR                             = 97,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des retours d'arrhes sans bon")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RR                                 = 98,


		/// <summary>
		/// Returns of advance payments (99) mirror issuing them (Autorisation_EP, 145).
		/// </summary>
		[Description("Autoriser la saisie des retours d'acomptes sans bon")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RP                             = 99,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des retours d'acomptes sans bon")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RP                                 = 100,


		/// <summary>
		/// 101 concerns entering a discount. A discount without supporting document is a separate
		/// right, Autorisation_ReSansjustificatif (335).
		/// </summary>
		[Description("Autoriser la saisie d'une remise")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RE                             = 101,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie d'une remise")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RE                                 = 102,


		/// <summary>
		/// Unlike its neighbours, this pair uses plain Autorisation and Demande de confirmation,
		/// without Règlements.
		/// </summary>
		[Description("Autoriser la saisie d'un article soldé")]
		[Category("Module de vente\\Autorisation")]
        Autorisation_S                              = 103,
		
		[Description("Ne demander aucun mot de passe pour autoriser la saisie d'un article soldé")]
		[Category("Module de vente\\Demande de confirmation")]
        Question_S                                  = 104,



		/// <summary>
		/// This is the price check at the end of a sale. Autorisation_ModifPVU (242) controls the
		/// price check at line entry.
		/// </summary>
		[Description("Prix de vente unitaire (Contrôle fin de débit)")]
		[Category("Module de vente\\Autorisation\\Autorisation de modification")]
        Autorisation_PU                             = 105,

		[Description("Ne demander aucun mot de passe pour modifier le prix de vente unitaire (Contrôle fin de débit)")]
		[Category("Module de vente\\Demande de confirmation")]
        Question_PU                                 = 106,



		/// <summary>
		/// 107 returns to the Règlements sub-path, which holds from here through Question_RG (130).
		/// </summary>
		[Description("Autoriser la saisie des frais de caisse")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_FC                             = 107,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des frais de caisse")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_FC                                 = 108,



		[Description("Autoriser la saisie des émissions d'avoirs")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_EA                             = 109,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des émissions d'avoirs")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_EA                                 = 110,



		/// <summary>
		/// Issuing credits (111/112) and returning credits (113/114) are separate pairs.
		/// </summary>
		[Description("Autoriser la saisie des émissions de crédits")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_EC                             = 111,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des émissions de crédits")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_EC                                 = 112,



		[Description("Autoriser la saisie des retours de crédits")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RC                             = 113,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des retours de crédits")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RC                                 = 114,



		/// <summary>
		/// 115 to 118 cover cash and credit cards. Their second-currency counterparts are 135 and
		/// 137.
		/// </summary>
		[Description("Autoriser la saisie des espèces")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_ES                             = 115,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des espèces")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_ES                                 = 116,



		[Description("Autoriser la saisie des cartes de crédit")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_CC                             = 117,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des cartes de crédit")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_CC                                 = 118,



		/// <summary>
		/// Tax refunds (119/120) and their returns (121/122) are separate pairs.
		/// </summary>
		[Description("Autoriser la saisie des détaxes")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_DE                             = 119,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des détaxes")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_DE                                 = 120,



		[Description("Autoriser la saisie des retours détaxes")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RD                             = 121,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des retours détaxes")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RD                                 = 122,



		/// <summary>
		/// 123 and 124 cover cheques. Deferred cheques are 127 and 128, and no member takes 125 or
		/// 126.
		/// </summary>
		[Description("Autoriser la saisie des chèques")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_CH                             = 123,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des chèques")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_CH                                 = 124,


		/// <summary>
		/// The numbers jump from 124 to 127 between the cheque pair and the deferred-cheque pair.
		/// Any new member placed there needs an explicit value.
		/// </summary>
		[Description("Autoriser la saisie des chèques différés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_CD                             = 127,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des chèques différés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_CD                                 = 128,


		/// <summary>
		/// 129 and 130 cover general payments.
		/// </summary>
		[Description("Autoriser la saisie des règlements généraux")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RG                             = 129,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des règlements généraux")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RG                                 = 130,


		/// <summary>
		/// AT (131/132) and DA (133/134) are the only pairs under the Commandes sub-path.
		/// </summary>
		[Description("Autoriser la saisie de l'annulation de transaction")]
		[Category("Module de vente\\Autorisation\\Commandes")]
        Autorisation_AT                             = 131,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie de l'annulation de transaction")]
		[Category("Module de vente\\Demande de confirmation\\Commandes")]
        Question_AT                                 = 132,


		[Description("Autoriser la saisie d'un débit en attente")]
		[Category("Module de vente\\Autorisation\\Commandes")]
        Autorisation_DA                             = 133,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie d'un débit en attente")]
		[Category("Module de vente\\Demande de confirmation\\Commandes")]
        Question_DA                                 = 134,


		/// <summary>
		/// 135 to 142 cover the second currency in cash, card, cheque and deferred cheque,
		/// mirroring ES 115, CC 117, CH 123 and CD 127 for the first currency.
		/// </summary>
		[Description("Autoriser la saisie de la seconde monnaie en espèces")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_EE                             = 135,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie de la seconde monnaie en espèces")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_EE                                 = 136,


		[Description("Autoriser la saisie de la seconde monnaie en carte de crédit")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_CE                             = 137,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie de la seconde monnaie en carte de crédit")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_CE                                 = 138,


		[Description("Autoriser la saisie de la seconde monnaie en chèque")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_HE                             = 139,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie de la seconde monnaie en chèque")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_HE                                 = 140,


		[Description("Autoriser la saisie de la seconde monnaie en chèque différé")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_UE                             = 141,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie de la seconde monnaie en chèque différé")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_UE                                 = 142,


		/// <summary>
		/// Issuing deposits (143) and advances (145) pair with their returns, RR (97) and RP (99).
		/// </summary>
		[Description("Autoriser la saisie des émissions d'arrhes")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_ER                             = 143,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des émissions d'arrhes")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_ER                                 = 144,


		[Description("Autoriser la saisie des émissions d'acomptes")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_EP                             = 145,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des émissions d'acomptes")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_EP                                 = 146,


		/// <summary>
		/// The doubled quote is shown as two apostrophes in the description text. In a C# string it
		/// is not an escape.
		/// </summary>
		[Description("Autoriser la saisie des émissions des bons d''achats")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_EB                             = 147,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des émissions des bons d''achats")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_EB                                 = 148,


		/// <summary>
		/// Issuing gift cheques (149) pairs with returning them (Autorisation_RH, 153). Gift
		/// vouchers use Autorisation_RB (95).
		/// </summary>
		[Description("Autoriser la saisie des émissions des chèques cadeaux")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_EH                             = 149,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des émissions des chèques cadeaux")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_EH                                 = 150,


		/// <summary>
		/// 151 and 152 cover entering a foreign currency.
		/// </summary>
		[Description("Autoriser la saisie d'une devise")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_DS                             = 151,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie d'une devise")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_DS                                 = 152,


		[Description("Autoriser la saisie des retours des chèques cadeaux")]
		[Category("Module de vente\\Autorisation\\Règlements")]
        Autorisation_RH                             = 153,

		[Description("Ne demander aucun mot de passe pour autoriser la saisie des retours des chèques cadeaux")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
        Question_RH                                 = 154,



		/// <summary>
		/// Solde_Write (155) has a lower number than Solde_Read (156), the opposite of most
		/// read/write pairs.
		/// </summary>
		[Description("Saisie des soldes")]
		[Category("Module de vente")]
		Solde_Write									= 155, 

		[Description("Consultation des soldes")]
		[Category("Module de vente")]
		Solde_Read									= 156, 

		/// <summary>
		/// This is the price check at line entry. Autorisation_PU (105) is the check at the end of
		/// a sale.
		/// </summary>
		[Description("Autoriser la modification du prix de vente unitaire (Contrôle saisie de ligne)")]
		[Category("Module de vente\\Autorisation")]
		Autorisation_ModifPVU						= 242,

		[Description("Ne demander aucun mot de passe pour autoriser la modification du prix de vente unitaire (Contrôle saisie de ligne)")]
		[Category("Module de vente\\Demande de confirmation")]
		Question_ModifPVU							= 243,

		/// <summary>
		/// These designer rights sit inside the sales module regions, but their Category files them
		/// under "Paramétrage de la base".
		/// </summary>
		[Description("Création de nouveaux formats d'étiquettes")]
		[Category("Paramétrage de la base")]
        Designer_Etiquettes                         = 69,

		/// <summary>
		/// 90 fills the slot between Bons_Read (89) and Autorisation_BonPerime (91).
		/// </summary>
		[Description("Création de nouveaux claviers tactiles")]
		[Category("Paramétrage de la base")]
        Designer_ClavierTactil                      = 90,
		
		/// <summary>
		/// Inventory rights 166 and 167 are filed under Inventaires, even though they are declared
		/// inside the sales module region.
		/// </summary>
		[Description("Consultation des données d'inventaire")]
		[Category("Inventaires")]
        Inventaire_read                             = 166,

		[Description("Création et modification d'inventaire")]
		[Category("Inventaires")]
        Inventaire_write                            = 167,

        /// <summary>
        /// The value is 169, so it does not follow Inventaire_write (167). The number 168 is used
        /// by PluginAntares.
        /// </summary>
        [Description("Pouvoir saisir dans un inventaire existant et préparé")]
    	[Category("Inventaires")]
        Inventaire_saisie                           = 169,

		/// <summary>
		/// The mailing rights 185 and 186 join the Fichier client category, although they are
		/// declared far from the other customer file rights.
		/// </summary>
		[Description("Consultation des données de Mailing")]
		[Category("Fichier client")]
		Mailing_read								= 185,

		[Description("Création et modification de Mailing")]
		[Category("Fichier client")]
		Mailing_write								= 186,

		/// <summary>
		/// "Utilitaires" appears as a category only on this member.
		/// </summary>
		[Description("Utilisation de SolveRio")]
		[Category("Utilitaires")]
        SolveRio_Use                             = 220,

		/// <summary>
		/// PluginName is a custom attribute that ties the right to the named plugin. It is set only
		/// on DataExport, the "Sites Internet" rights and PluginAntares.
		/// </summary>
		[Description("Exportation automatique de données")]
		[Category("Exportation")]
		[PluginName("DataExport")]
        DataExport                                  = 239,

        #region Sites internet

		/// <summary>
		/// Every web-shop right carries both the "Sites Internet" category and the iCatalog
		/// PluginName.
		/// </summary>
		[Description("Consultation des paramétrages de sites Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SITemplate_read                             = 224,

		/// <summary>
		/// 224 and 225 pair read then write. The web values then jump to 231, because 226 to 230
		/// are the barcode update rights.
		/// </summary>
		[Description("Modification des paramétrages de sites Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SITemplate_write                            = 225,

		/// <summary>
		/// Catalogue rights: read 231 and write 232.
		/// </summary>
		[Description("Consultation du catalogue Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SICatalogue_read                            = 231,

		[Description("Edition du catalogue Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SICatalogue_write                           = 232,

		/// <summary>
		/// 233 resets the visit counter, according to the label. It has no read/write partner.
		/// </summary>
		[Description("Réinitialisation du compteur de visite")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SIResetCritmodVisit                         = 233,

		/// <summary>
		/// 234 and 235 let the holder list web orders and parcels. Taking charge of an order (236)
		/// and preparing parcels (237) are separate rights.
		/// </summary>
		[Description("Consulter la liste des commandes Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SIListeCommandesClient                      = 234,

		[Description("Consulter la liste des colis Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SIListeColisClient							= 235,
		
		[Description("Prendre en charge une commande Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SIPrepareCommandesClient                    = 236,

		/// <summary>
		/// SIChangeCdeOwner (240) comes before SIPreparationColis (237) in this file. Order in the
		/// file does not follow numeric order.
		/// </summary>
		[Description("Réaffecter les commandes Internet")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SIChangeCdeOwner                            = 240,

		/// <summary>
		/// 238 and 239 belong to Admin_ControlIsolation and DataExport, so the web-shop values
		/// 224–237 and 240 are not contiguous.
		/// </summary>
		[Description("Préparation des colis")]
		[Category("Sites Internet")]
		[PluginName("iCatalog")]
        SIPreparationColis                          = 237,

		#endregion

		/// <summary>
		/// The member name, its description and its PluginName all differ. Code refers to the
		/// member name, PluginAntares.
		/// </summary>
		[Description("Pouvoir utiliser le module de gestion commerciale")]
		[Category("Gestion commerciale")]
		[PluginName("HDeskHelp")]
		PluginAntares								= 168,

		/// <summary>
		/// Admin_TFS and Admin_Historique are filed under "Administration" although they are
		/// declared in the sales module region.
		/// </summary>
		[Description("Travaux de fin de saison")]
		[Category("Administration")]
		Admin_TFS									= 264,

		/// <summary>
		/// 276 lies between Params_ReadListeRemiseBanque (275) and Params_ReadCompta (277) in
		/// value.
		/// </summary>
		[Description("Récolte des données d'historique")]
		[Category("Administration")]
        Admin_Historique                            = 276,

		/// <summary>
		/// Entries 338 and 339 are among the highest numbers in use, yet they are declared before
		/// the movement rights 170 to 175.
		/// </summary>
		[Description("Calcul de remises arrières")]
		[Category("Mouvements")]
		Mouvement_Calculderemisesarrieres			= 338,

		/// <summary>
		/// 338 and 339 are consecutive. No Question_ partner exists for either.
		/// </summary>
		[Description("Correction des négatifs")]
		[Category("Mouvements")]
		Mouvement_Correctiondesnegatifs				= 339,

		/// <summary>
		/// 170 to 172 cover creating and modifying orders, receptions and transfers.
		/// </summary>
		[Description("Création et modification des commandes")]
		[Category("Mouvements")]
		Mouvement_Commande							= 170,

		[Description("Création et modification des réceptions")]
		[Category("Mouvements")]
		Mouvement_Reception							= 171,

		[Description("Création et modification des transferts")]
		[Category("Mouvements")]
        Mouvement_Tra								= 172,

		/// <summary>
		/// Each automation right is its base right plus 3: 170 gives 173, 171 gives 174 and 172
		/// gives 175.
		/// </summary>
		[Description("Annulation, Changement de collection...  des commandes")]
		[Category("Mouvements\\Automates")]
        Mouvement_Modif_Cde                         = 173,

		[Description("Annulation, Changement de collection...  des réceptions")]
		[Category("Mouvements\\Automates")]
		Mouvement_Modif_Rec							= 174,

		[Description("Annulation, Changement de collection...  des transferts")]
		[Category("Mouvements\\Automates")]
		Mouvement_Modif_Tra							= 175,

		/// <summary>
		/// The code in parentheses in each description matches the suffix of the member name, for
		/// example RCD and Mouvement_Modif_Cde_RCD.
		/// </summary>
		[Description("Création ou modification des commandes de réassort (RCD)")]
		[Category("Mouvements\\Mouvement de commandes")]
        Mouvement_Modif_Cde_RCD						= 290,

		/// <summary>
		/// Season orders (291) follow replenishment orders (290). The transfer sub-path starts at
		/// 293.
		/// </summary>
		[Description("Création ou modification des commandes de saison (SCD)")]
		[Category("Mouvements\\Mouvement de commandes")]
        Mouvement_Modif_Cde_SCD						= 291,

        /// <summary>
        /// There is no 292 between 291 and 293.
        /// </summary>
        [Description("Création ou modification des transferts directs (TD)")]
		[Category("Mouvements\\Mouvement de transfert")]
        Mouvement_Modif_Tra_TD						= 293,

		/// <summary>
		/// 293 to 295 cover direct transfers, transfer requests and internal orders. Their
		/// barcode-entry counterparts are 327 to 329, in the same order.
		/// </summary>
		[Description("Création ou modification des demandes de transferts (DT)")]
		[Category("Mouvements\\Mouvement de transfert")]
        Mouvement_Modif_Tra_DT						= 294,

		[Description("Création ou modification des commandes internes (CI)")]
		[Category("Mouvements\\Mouvement de transfert")]
        Mouvement_Modif_Tra_CI						= 295, 

		/// <summary>
		/// 296 to 303 form the stock movement sub-path, one code per value.
		/// </summary>
		[Description("Création ou modification des réceptions sur commandes (LC)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_LC						= 296, 

		[Description("Création ou modification des réceptions directs (LD)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_LD						= 297,

		[Description("Création ou modification des ajustements sur erreurs (AE)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_AE						= 298,

		[Description("Création ou modification des changements de prix (CP)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_CP						= 299, 

		[Description("Création ou modification des créations de tarifications (CT)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_CT						= 300,

		/// <summary>
		/// Requesting labels as a stock movement (301) is distinct from AllowEtiquette (159) and
		/// Params_WriteEtiquette (54).
		/// </summary>
		[Description("Création ou modification des demandes d'étiquettes (ET)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_ET						= 301,

		/// <summary>
		/// Supplier returns appear three times: here (302), in barcode entry (203) and as the
		/// automatic return of defective items (283).
		/// </summary>
		[Description("Création ou modification des retours fournisseurs (RF)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_RF						= 302, 

		/// <summary>
		/// 303 ends the run, and the next value, 304, is Autorisation_CreatFondC.
		/// </summary>
		[Description("Création ou modification des reprises de stocks (RS)")]
		[Category("Mouvements\\Mouvement de stock")]
        Mouvement_Modif_Mvt_RS						= 303,

		/// <summary>
		/// Purchase plan rights are 214, 215 and 218. No member has the value 216, and 217 is
		/// Admin_RestoreBDD.
		/// </summary>
		[Description("Consultation des données du plan d'achats")]
		[Category("Mouvements")]
		PLanAchat_read								= 214,

		[Description("Saisie des montants du plan d'achat")]
		[Category("Mouvements")]
		PLanAchat_write								= 215,

		/// <summary>
		/// Creating a plan (218) is separate from entering its amounts (215).
		/// </summary>
		[Description("Création et modification d'un plan d'achats")]
		[Category("Mouvements")]
		PLanAchat_Create							= 218,

		[Description("Retour fournisseur automatique des défectueux")]
		[Category("Mouvements")]
		Mouvement_RetourDefectueux					= 283,

		/// <summary>
		/// 333 lets the holder create transfers whose sender is another store.
		/// </summary>
		[Description("Pouvoir créer des transferts avec comme émetteur un autre magasin")]
		[Category("Mouvements")]
		Mouvement_TraOtherEmet						= 333,

		/// <summary>
		/// 336 and 337 cover the purchase and sale price during reception on order. PA_Modification
		/// (323) and PV_Modification (324) cover the same prices during barcode entry.
		/// </summary>
		[Description("Pouvoir modifier le prix d'achat en réception sur commande")]
		[Category("Mouvements")]
		Mouvement_RepCde_Modif_PCF					= 336,

		[Description("Pouvoir modifier le prix de vente en réception sur commande")]
		[Category("Mouvements")]
		Mouvement_RepCde_Modif_PV					= 337,

		/// <summary>
		/// The member name and the label differ: the label speaks of alert stock levels.
		/// </summary>
		[Description("Création et modification des stocks d'alerte")]
		[Category("Mouvements")]
		StockIdeal									= 241,
		
		[Description("Création et modification des plans de gueltes")]
		[Category("Mouvements")]
		Gueltes										= 255,

		[Description("Création et modification des échéanciers fournisseurs")]
		[Category("Mouvements")]
		Echeanciers									= 280,

		/// <summary>
		/// 259 and 260 are consecutive and share the plain Mouvements category.
		/// </summary>
		[Description("Autorisation de modification des prix d'achat moyens pondérés")]
		[Category("Mouvements")]
		PAMP_Modification							= 259,

		[Description("Autorisation de modification des prix de revient")]
		[Category("Mouvements")]
		PR_Modification								= 260,

		/// <summary>
		/// 323 and 324 sit under the barcode entry sub-path, next to the transfer codes that start
		/// at 327.
		/// </summary>
		[Description("Autorisation de modification du prix d'achat en saisie par code barre")]
		[Category("Mouvements\\Saisie par codes barres")]
		PA_Modification								= 323,

		[Description("Autorisation de modification du prix de vente en saisie par code barre")]
		[Category("Mouvements\\Saisie par codes barres")]
		PV_Modification								= 324,

		/// <summary>
		/// The description says "Ne pas demander un mot de passe" instead of "Ne demander aucun mot
		/// de passe", and the category ends in "\\Question" rather than "Demande de confirmation".
		/// These pairs are grouped separately from the sales module confirmations.
		/// </summary>
		[Description("Ne pas demander un mot de passe lors de la modification du prix d'achat en saisie par code barre")]
		[Category("Mouvements\\Saisie par codes barres\\Question")]
		Question_PA_Modification					= 325,

		/// <summary>
		/// Each no-password value is its right plus 2: PA 323 gives 325, and PV 324 gives 326.
		/// </summary>
		[Description("Ne pas demander un mot de passe lors de la modification du prix de vente en saisie par code barre")]
		[Category("Mouvements\\Saisie par codes barres\\Question")]
		Question_PV_Modification					= 326,

		[Description("Autorisation de modification des prix d'un modèle")]
		[Category("Mouvements")]
		PrixModele_Modification						= 265,

		/// <summary>
		/// 308 and 309 share Etiquettes et bons with 159–162, although they are declared among the
		/// movement rights.
		/// </summary>
		[Description("Autorisation de gestion des préparations d'impressions")]
		[Category("Etiquettes et bons")]
		PrepaImpression_Gestion						= 308,

		[Description("Autorisation d'impression des préparations d'impressions")]
		[Category("Etiquettes et bons")]
		PrepaImpression_Impression						= 309,

		/// <summary>
		/// Reading the log (70) and deleting it (181) are separate, so a holder of 70 alone cannot
		/// clear the log through this enum.
		/// </summary>
		[Description("Accès au journal de l'application")]
		[Category("Administration")]
        LogApplicatif_Read							= 70,

		[Description("Pouvoir effacer le journal de l'application")]
		[Category("Administration")]
        LogApplicatif_Delete						= 181,

		/// <summary>
		/// Photo_Write and Photo_Read have no Category, and the write right (71) comes before the
		/// read right (72).
		/// </summary>
		[Description("Modification des photos")]
        Photo_Write             = 71,

		/// <summary>
		/// 72 directly follows Photo_Write (71). Neither one has a category.
		/// </summary>
		[Description("Consultation des photos")]
        Photo_Read		        = 72,

		/// <summary>
		/// Values 200 to 204 and 226 to 230 each run in one parallel order: inventory, reception,
		/// transfer, supplier return, price change. The update rights follow the order inventory,
		/// transfer, price change, return, reception.
		/// </summary>
		[Description("Saisie de l'inventaire")]
		[Category("Mouvements\\Saisie par codes barres")]
		SaisieParCodeBarre_Inventaire               = 200,

		/// <summary>
		/// Reception entry 201 pairs with its update right SaisieParCodeBarre_MiseAJourRec at 230.
		/// </summary>
		[Description("Saisie des réceptions")]
		[Category("Mouvements\\Saisie par codes barres")]
		SaisieParCodeBarre_Reception                = 201,

		/// <summary>
		/// Transfer entry 202 pairs with SaisieParCodeBarre_MiseAJourTra at 227.
		/// </summary>
		[Description("Saisie des transferts")]
		[Category("Mouvements\\Saisie par codes barres")]
		SaisieParCodeBarre_Transfert                = 202,

		/// <summary>
		/// Supplier return entry 203 pairs with SaisieParCodeBarre_MiseAJourRet at 229.
		/// </summary>
		[Description("Saisie des retours fournisseurs")]
		[Category("Mouvements\\Saisie par codes barres")]
		SaisieParCodeBarre_RetourFournisseur         = 203,

		/// <summary>
		/// Price change entry 204 pairs with SaisieParCodeBarre_MiseAJourChgPrix at 228.
		/// </summary>
		[Description("Saisie des changements de prix")]
		[Category("Mouvements\\Saisie par codes barres")]
		SaisieParCodeBarre_ChangementPrix           = 204,

		/// <summary>
		/// Inventory entry 200 pairs with this update right, 226. That is the only one of the five
		/// pairs with an offset of 26 from entry to update matching the first position.
		/// </summary>
		[Description("Pouvoir mettre à jour les inventaires")]
		[Category("Mouvements\\Saisie par codes barres")]
		SaisieParCodeBarre_MiseAJourInv             = 226,

		[Description("Pouvoir mettre à jour les transferts")]
		[Category("Mouvements\\Saisie par codes barres")]
        SaisieParCodeBarre_MiseAJourTra				= 227,

		[Description("Pouvoir mettre à jour les changements de prix")]
		[Category("Mouvements\\Saisie par codes barres")]
        SaisieParCodeBarre_MiseAJourChgPrix			= 228,

		[Description("Pouvoir mettre à jour les retours fournisseur")]
		[Category("Mouvements\\Saisie par codes barres")]
        SaisieParCodeBarre_MiseAJourRet				= 229,

		[Description("Pouvoir mettre à jour les réceptions")]
		[Category("Mouvements\\Saisie par codes barres")]
		SaisieParCodeBarre_MiseAJourRec				= 230, 

		/// <summary>
		/// 327 to 329 parallel Mouvement_Modif_Tra_TD (293), DT (294) and CI (295), but under the
		/// barcode transfer sub-path.
		/// </summary>
		[Description("Création ou modification de transfert direct")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		SaisieParCodeBarre_TraTD					= 327,

		[Description("Création ou modification de demande de transfert")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		SaisieParCodeBarre_TraDT					= 328,

		[Description("Création ou modification de commande interne")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		SaisieParCodeBarre_TraCI					= 329,

		/// <summary>
		/// The suffix is the letter C followed by the digit zero, not the letter O.
		/// </summary>
		[Description("Création ou modification de comparaison")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		SaisieParCodeBarre_TraC0					= 330,

		/// <summary>
		/// VV and VD differ by one letter. The labels show that 331 is verification and 332 is
		/// validation of a transfer request.
		/// </summary>
		[Description("Création ou modification de vérification de demande de transfert")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		SaisieParCodeBarre_TraVV					= 331,

		[Description("Création ou modification de validation de demande de transfert")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		SaisieParCodeBarre_TraVD					= 332, 

		/// <summary>
		/// This right has no Category.
		/// </summary>
		[Description("Utilitaire de base")]
		Utilitaire_Read								= 207, 

		/// <summary>
		/// The three référencier rights are filed under "Consultation des données" even though two
		/// of them import or write data.
		/// </summary>
		[Description("Importation d'un référencier")]
		[Category("Consultation des données")]
		Ref_Importation								= 221,

		/// <summary>
		/// 222 and ParamReferencier (412) carry nearly identical labels under different categories.
		/// They are still two distinct rights.
		/// </summary>
		[Description("Parametrage des référenciers")]
		[Category("Consultation des données")]
		Ref_Write									= 222,

		/// <summary>
		/// 221 to 223 are consecutive: import, then settings, then read.
		/// </summary>
		[Description("Consultation des référenciers")]
		[Category("Consultation des données")]
		Ref_Read									= 223,

		#endregion

        #endregion

        #endregion

		#region Module de vente\Règlements

		/// <summary>
		/// From 340 to 401 every value is used. Each allow right takes an even number and its
		/// no-password partner the next odd number, named with Question inside or at the end rather
		/// than as a prefix.
		/// </summary>
		[Description("Autoriser le rendu sur un échange, silence facultatif, avec le prix de vente total")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		RenduEchangeSilenceFacultatifAvecPVT      = 340,

		/// <summary>
		/// The word Question sits in the middle of this name, before _AvecPVT, so a search for
		/// names ending in Question misses this member.
		/// </summary>
		[Description("Ne demander aucun mot de passe pour autoriser le rendu sur un échange, silence facultatif, avec le prix de vente total")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		RenduEchangeSilenceFacultatifQuestion_AvecPVT = 341,

		[Description("Autoriser le rendu sur un échange, silence facultatif")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		RenduEchangeSilenceFacultatif             = 342,

		[Description("Ne demander aucun mot de passe pour autoriser le rendu sur un échange, silence facultatif")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		RenduEchangeSilenceFacultatifQuestion     = 343,

		/// <summary>
		/// Its partner at 345 is named RenduEchangeSilenceQuestion, without the word Obligatoire.
		/// </summary>
		[Description("Autoriser le rendu sur un échange, silence obligatoire")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		RenduEchangeSilenceObligatoire            = 344,

		[Description("Ne demander aucun mot de passe pour autoriser le rendu sur un échange, silence obligatoire")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		RenduEchangeSilenceQuestion               = 345,

		/// <summary>
		/// 346 and 347 are the plain exchange-refund pair. The three variants above, 340 to 345,
		/// each qualify it.
		/// </summary>
		[Description("Autoriser le rendu sur un échange")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		RenduEchange                              = 346,

		[Description("Ne demander aucun mot de passe pour autoriser le rendu sur un échange")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		RenduEchangeQuestion                      = 347,

		[Description("Autoriser le retour de bon des tickets restaurant")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonTRRetour                               = 348,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des tickets restaurant")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonTRRetourQuestion                       = 349,

		/// <summary>
		/// 350 covers returning a voucher without payment.
		/// </summary>
		[Description("Autoriser le retour de bon sans règlement")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonRetour                                 = 350,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon sans règlement")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonRetourQuestion                         = 351,

		[Description("Autoriser le retour de bon des chèques")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonChequeRetour                           = 352,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des chèques")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonChequeRetourQuestion                   = 353,

		/// <summary>
		/// Returning credit-note vouchers (354) is distinct from the already-used variants at 388
		/// and 390.
		/// </summary>
		[Description("Autoriser le retour de bon des avoirs")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonAvoirRetour                            = 354,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des avoirs")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonAvoirRetourQuestion                    = 355,

		/// <summary>
		/// The name speaks of mandatory silence, but the label speaks of deposits already used in a
		/// sale. Go by the label.
		/// </summary>
		[Description("Autoriser le retour de bon des arrhes déjà utilisées en vente")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonArrhesRenduEchangeSilenceObligatoire   = 356,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des arrhes déjà utilisées en vente")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonArrhesRenduEchangeSilenceQuestion      = 357,

		[Description("Autoriser le retour de bon des arrhes déjà utilisées")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonArrhesRetour                           = 358,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des arrhes déjà utilisées")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonArrhesRetourQuestion                   = 359,

		/// <summary>
		/// Throughout this block, the variant limited to use in a sale takes the lower number, and
		/// the general variant sits two above. Examples are 356 and 358, 360 and 362, and 388 and
		/// 390.
		/// </summary>
		[Description("Autoriser le retour de bon d'un avoir compatible en vente")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonRetourAvoirCompatibleVente             = 360,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon d'un avoir compatible en vente")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonRetourAvoirCompatibleVenteQuestion     = 361,

		[Description("Autoriser le retour de bon d'un avoir compatible")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonRetourAvoirCompatible                  = 362,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon d'un avoir compatible")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonRetourAvoirCompatibleQuestion          = 363,

		/// <summary>
		/// 364 and 365 cover returning a voucher for a remainder kept on site.
		/// </summary>
		[Description("Autoriser le retour de bon d'un reste sur place")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonResteSurPlaceRetour                    = 364,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon d'un reste sur place")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonResteSurPlaceRetourQuestion            = 365,

		/// <summary>
		/// 366 is the in-sale variant of ModeDejaUtiliseArrhes (368).
		/// </summary>
		[Description("Autoriser les arrhes déjà utilisées en vente")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseArrhesRenduEchangeSilenceFacultatif = 366,

		[Description("Ne demander aucun mot de passe pour autoriser les arrhes déjà utilisées en vente")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseArrhesRenduEchangeSilenceFacultatifQuestion = 367,

		[Description("Autoriser les arrhes déjà utilisées")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseArrhes                     = 368,

		[Description("Ne demander aucun mot de passe pour autoriser les arrhes déjà utilisées")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseArrhesQuestion             = 369,

		/// <summary>
		/// The label speaks of mandatory price including tax, although the name says
		/// SilenceFacultatif. The label describes the right.
		/// </summary>
		[Description("Autoriser les avoirs déjà utilisés, coût TTC obligatoire")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseAvoirRenduEchangeSilenceFacultatif = 370,

		[Description("Ne demander aucun mot de passe pour autoriser les avoirs déjà utilisés, coût TTC obligatoire")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseAvoirRenduEchangeSilenceFacultatifQuestion = 371,

		[Description("Autoriser les avoirs déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseAvoir                      = 372,

		[Description("Ne demander aucun mot de passe pour autoriser les avoirs déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseAvoirQuestion              = 373,

		/// <summary>
		/// 374 covers moved cheques already used. Plain cheques already used are 376.
		/// </summary>
		[Description("Autoriser les chèques déplacés déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseChequeDeplace              = 374,

		[Description("Ne demander aucun mot de passe pour autoriser les chèques déplacés déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseChequeDeplaceQuestion      = 375,

		/// <summary>
		/// The name says Abandon, while the label says only cheques already used.
		/// </summary>
		[Description("Autoriser les chèques déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseChequeAbandon              = 376,

		[Description("Ne demander aucun mot de passe pour autoriser les chèques déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseChequeAbandonQuestion      = 377,

		[Description("Autoriser les restes sur place déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseResteSurPlace              = 378,

		[Description("Ne demander aucun mot de passe pour autoriser les restes sur place déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseResteSurPlaceQuestion      = 379,

		/// <summary>
		/// 380 is the in-sale variant of the voucher return for used cheques, and
		/// BonChequeModeDejaUtilise (382) is the general one.
		/// </summary>
		[Description("Autoriser le retour de bon des chèques déjà utilisés en vente")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseChequeAbandonRenduEchangeSilenceFacultatif = 380,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des chèques déjà utilisés en vente")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseChequeAbandonRenduEchangeSilenceFacultatifQuestion = 381,

		[Description("Autoriser le retour de bon des chèques déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonChequeModeDejaUtilise                  = 382,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des chèques déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonChequeModeDejaUtiliseQuestion          = 383,

		/// <summary>
		/// 384 is the in-sale variant, and BonRenduModeDejaUtilise (386) is the general one, two
		/// above.
		/// </summary>
		[Description("Autoriser le retour de bon des rendus déjà utilisés en vente")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseRendu                      = 384,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des rendus déjà utilisés en vente")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseRenduQuestion              = 385,

		[Description("Autoriser le retour de bon des rendus déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonRenduModeDejaUtilise                   = 386,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des rendus déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonRenduModeDejaUtiliseQuestion           = 387,

		/// <summary>
		/// 388 is the in-sale variant of BonAvoirModeDejaUtilise (390).
		/// </summary>
		[Description("Autoriser le retour de bon des avoirs déjà utilisés en vente")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonAvoirModeDejaUtiliseVente              = 388,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des avoirs déjà utilisés en vente")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonAvoirModeDejaUtiliseVenteQuestion      = 389,

		[Description("Autoriser le retour de bon des avoirs déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		BonAvoirModeDejaUtilise                   = 390,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des avoirs déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		BonAvoirModeDejaUtiliseQuestion           = 391,

		/// <summary>
		/// 392 is the in-sale variant of ModeDejaUtiliseTicketRestaurant (394).
		/// </summary>
		[Description("Autoriser le retour de bon des tickets restaurant déjà utilisés en vente")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseTicketRestaurantRenduEchangeSilenceFacultatif = 392,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des tickets restaurant déjà utilisés en vente")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseTicketRestaurantRenduEchangeSilenceFacultatifQuestion = 393,

		[Description("Autoriser le retour de bon des tickets restaurant déjà utilisés")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModeDejaUtiliseTicketRestaurant           = 394,

		[Description("Ne demander aucun mot de passe pour autoriser le retour de bon des tickets restaurant déjà utilisés")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModeDejaUtiliseTicketRestaurantQuestion   = 395,

		/// <summary>
		/// 396 allows wallet payment with change given, and 398 allows wallet payment alone.
		/// </summary>
		[Description("Autoriser le règlement en porte-monnaie avec rendu de monnaie")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModePortMonnaieRenduEchangeSilenceFacultatif = 396,

		[Description("Ne demander aucun mot de passe pour autoriser le règlement en porte-monnaie avec rendu de monnaie")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModePortMonnaieRenduEchangeSilenceFacultatifQuestion = 397,

		[Description("Autoriser le règlement en porte-monnaie")]
		[Category("Module de vente\\Autorisation\\Règlements")]
		ModePortMonnaie                           = 398,

		[Description("Ne demander aucun mot de passe pour autoriser le règlement en porte-monnaie")]
		[Category("Module de vente\\Demande de confirmation\\Règlements")]
		ModePortMonnaieQuestion                   = 399,

		/// <summary>
		/// The suffixes _Prof and _Param mark the two roles here: 400 allows closing the sale, and
		/// 401 skips the password for it.
		/// </summary>
		[Description("Autoriser la clôture d'un débit dont le solde est incorrect")]
		[Category("Module de vente\\Autorisation")]
		FL_Ventes_ClotureVenteSoldeIncorrect_Prof = 400,

		[Description("Ne demander aucun mot de passe pour autoriser la clôture d'un débit dont le solde est incorrect")]
		[Category("Module de vente\\Demande de confirmation")]
		FL_Ventes_ClotureVenteSoldeIncorrect_Param = 401,

		#endregion

		#region Mouvements\Saisie par codes barres\Transferts

		/// <summary>
		/// This all-caps name differs from its neighbours. The category groups it with barcode
		/// transfers, while the label concerns customer takebacks.
		/// </summary>
		[Description("Saisie des reprises clients")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		PLUGIN_SAISIE_BARRES_TRANSFERTS_REPRISE_CLIENT_CONSULTATION = 402,

		[Description("Saisie des non-conformités")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		NonConformite                             = 403,

		[Description("Saisie de la casse")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		Casse                                     = 404,

		/// <summary>
		/// 402 to 406 are consecutive, and none of them has a no-password partner.
		/// </summary>
		[Description("Saisie des vols et pertes")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		Vol                                       = 405,

		/// <summary>
		/// 406 is the last member of this region, and 407 follows directly.
		/// </summary>
		[Description("Saisie des articles à consommer")]
		[Category("Mouvements\\Saisie par codes barres\\Transferts")]
		Saconsommer                               = 406,

		#endregion

		// Added for 080 zenbeVex: the right its update routine MAJTransfert asks for.
		[Description("Importation brute de données (mise à jour des transferts)")]
		[Category("Utilitaires")]
		RawImport                                 = 407,

		// Added for 076 norteRo: the right its cron task "Localisation de villes" asks for.
		[Description("Localisation des villes (coordonnées des codes postaux)")]
		[Category("Utilitaires")]
		GeoLocalisation                           = 408,

		// Added for 042 Referencier: its menu entries accept any of the three mapping rights;
		// ParamReferencier is the write right of the catalogue settings list.
		[Description("Référenciers : mappages et importation")]
		[Category("Utilitaires")]
		RightReferencierMappageEcritue1           = 409,

		/// <summary>
		/// 409 to 411 are consecutive and share the Utilitaires category with 407 and 408.
		/// </summary>
		[Description("Référenciers : mappages")]
		[Category("Utilitaires")]
		RightReferencierMappageEcritue2           = 410,

		/// <summary>
		/// 411 concerns the settings of the mappings, while 410 concerns the mappings themselves.
		/// </summary>
		[Description("Référenciers : paramétrage des mappages")]
		[Category("Utilitaires")]
		RightReferencierMappageEcritue3           = 411,

		/// <summary>
		/// 412 is the highest value. Ref_Write (222) carries nearly the same label under
		/// Consultation des données, and it remains a separate number.
		/// </summary>
		[Description("Paramétrage des référenciers")]
		[Category("Utilitaires")]
		ParamReferencier                          = 412,
   	}
}
