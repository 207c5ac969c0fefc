namespace EditionsSpec.Tests
{
	/// <summary>
	/// The rows the tests put in: a store and its company, currency and country, a model with one
	/// size, a supplier, a till day and an order.
	/// </summary>
	public static class Donnees
	{
		/// <summary>
		/// Store 1 "Centre" (code 1) of company 1, in euros; payment 98304 "Espèces" (cash, as the base ships it); seller 7.
		/// </summary>
		public static void Magasin(ServiceEditions S)
		{
			S.Sql("INSERT INTO pays (no_pays, pays, province) VALUES (1, 'France', '')");
			S.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (1, 'Euro', '€', 'EUR')");
			S.Sql("INSERT INTO societe (no_societe, nom, no_pays, ville) VALUES (1, 'Société test', 1, 'Lyon')");
			S.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays) VALUES (1, 1, 1, 1, 'Centre', 'Lyon', 1)");
			S.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (1, 7, 'Martin', 'Paul', 1)");
		}

		/// <summary>
		/// Model TS01 "T-shirt" (sub-family A1, brand of supplier 1 "Nord"), criterion 1, article 1
		/// in size M of store 1.
		/// </summary>
		public static void Modele(ServiceEditions S)
		{
			S.Sql("INSERT INTO fournisseur (no_fournisseur, nom, no_pays, ville) VALUES (1, 'Nord', 1, 'Lille')");
			S.Sql("INSERT INTO marque (no_marque, no_fournisseur, nom) VALUES (1, 1, 'Nordique')");
			S.Sql("INSERT INTO sous_famille (no_sous_famille, code_rfs, libelle) VALUES (1, 'A1', 'Hauts')");
			S.Sql("INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, 'Blanc')");
			S.Sql("INSERT INTO modele (no_modele, no_sous_famille, no_marque, code_modele, libelle) VALUES (1, 1, 1, 'TS01', 'T-shirt')");
			S.Sql("INSERT INTO critmod (no_critmod, no_modele, no_niveau1, libelle) VALUES (1, 1, 1, 'Blanc')");
			S.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (1, 'M', 2, 1)");
			S.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pamp, std) VALUES (1, 1, 1, 1, 5, 5, 4)");
		}

		/// <summary>
		/// 5 March 2024 at till 1: receipt 1001 of 2 articles at 15.00 (VAT 20 %, seller 7), paid 30.00 in
		/// cash.
		/// </summary>
		public static void JourneeDeCaisse(ServiceEditions S)
		{
			S.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, '2024-03-05')");
			S.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, no_vendeur, n_debit, vente, flag, libelle) VALUES (1, 1, 1, 1001, 30, 0, '')");
			S.Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_vendeur, qt_vte, pv, pvt, remise, taxe1, code, defectueux, no_article, no_critmod) VALUES (1, 1, 1, 2, 15, 30, 0, 1.2, '3000000000017', false, 1, 1)");
			S.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, date_reg) VALUES (1, 1, 98304, 30, '2024-03-05')");
		}

		/// <summary>
		/// Order 1-000001 (code 16385) of store 1 to supplier 1, collection 1: 10 of article 1 at
		/// 5.00 (sold 12.00), 2 cancelled.
		/// </summary>
		public static void Commande(ServiceEditions S)
		{
			S.Sql("INSERT INTO collection (no_collection, libelle) VALUES (1, 'Été')");
			S.Sql("INSERT INTO entcde (no_entcde, no_collection, no_magasin, no_fournisseur, code_ent, libelle, date_ent, flag_type, maj) VALUES (1, 1, 1, 1, 16385, 'Réassort', '2024-03-01', 0, 0)");
			S.Sql("INSERT INTO ligcde (no_ligcde, no_entcde, no_critmod, code_ligne, date_liv) VALUES (1, 1, 1, 16385, '2024-03-20')");
			S.Sql("INSERT INTO detcde (no_detcde, no_ligcde, no_article, qt_cde, qt_liv, qt_ann, pa, pv, pa2, pv2) VALUES (1, 1, 1, 10, 0, 2, 5, 12, 5, 12)");
		}
	
		/// <summary>
		/// Store 2 "Sud" (code 2), and transfer 1-000001 (code 16385, coefficient 1.2) of 3 articles
		/// 1 from store 1 to store 2 at a purchase price of 10.00 (so a cession price of 12.00).
		/// </summary>
		public static void Transfert(ServiceEditions S)
		{
			S.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville, no_pays) VALUES (2, 2, 1, 1, 'Sud', 'Nice', 1)");
			S.Sql("INSERT INTO enttra (no_enttra, no_collection, code_ent, date_ent, libelle, coef_pa, flag, maj) VALUES (1, 1, 16385, '2024-03-04', '', 1.2, 0, 0)");
			S.Sql("INSERT INTO ligtra (no_ligtra, no_magasinc, no_magasind, no_enttra, no_critmod, code_ligne, date_tra) VALUES (1, 2, 1, 1, 1, 16385, '2024-03-04')");
			S.Sql("INSERT INTO dettra (no_dettra, no_ligtra, no_articlec, no_articled, qt_t, qt_d, qt_a, pad, pvd, pac, pvc, taxed1, taxec1) VALUES (1, 1, 1, 1, 3, 3, 0, 10, 25, 10, 25, 20, 20)");
		}

		/// <summary>
		/// Customer 1 DUPONT Marie: bought 100.00 on account on 2 March 2024 and paid 40.00 on 10
		/// March ("ec", an accounting payment); customer 2 MOREAU Jean: 30.00 on account in 2023.
		/// </summary>
		public static void ComptesClients(ServiceEditions S)
		{
			S.Sql("INSERT INTO membre (no_membre, nom, prenom) VALUES (1, 'Dupont', 'marie'), (2, 'Moreau', 'jean')");
			S.Sql("INSERT INTO compte (no_compte, no_membre, no_magasin, date_vte, rg, type_reg) VALUES (1, 1, 1, '2024-03-02', 100, 'cr'), (2, 1, 1, '2024-03-10', 40, 'ec'), (3, 2, 1, '2023-06-01', 30, 'cr')");
		}
	
		/// <summary>
		/// A brick of the managed reports (mr_element, as 029 MReportDesigner writes it) with its
		/// label query, and the right of profile "1" on it.
		/// </summary>
		public static void Brique(ServiceEditions S, int No, string Uid, string Champ, VReport.Constantes.ElementFieldType Type, string UidLibelles, string Libelles)
		{
			ManagedReports.Elements.EMSQLElement E = new ManagedReports.Elements.EMSQLElement();
			E.UID = Uid;
			E.Name[EditionsTests.Fr] = E.Title[EditionsTests.Fr] = Uid;
			E.SQLField.SQLField = Champ;
			E.Type = Type;
			if (Libelles != null)
				E.AddLibQuery(new ManagedReports.Elements.EMSQLQuery() { UID = UidLibelles, SQLQuery = Libelles });
			S.Sql(string.Format("INSERT INTO mr_element (no_mr_element, uid, type_element, xml_def) VALUES ({0}, '{1}', 0, '{2}')", No, Uid, E.ExportToXml().Replace("'", "''")));
			S.Sql(string.Format("INSERT INTO mr_element_right (no_mr_element_right, no_mr_element, no_profil, can) VALUES ({0}, {0}, 1, 1)", No));
		}

		/// <summary>
		/// The report bricks that ship (db/mr_element.sql, beside db/schema.sql).
		/// </summary>
		public static void Briques(ServiceEditions S)
		{
			S.Sql(System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(RepGestionBase.Tests.BaseServeur.SchemaFile()), "mr_element.sql")));
		}
	}
}
