/*
 * Builds invoice-like documents (quotes, orders, returns, reservations) for the BillingLikeBuilder
 * base from client order headers and detail lines read directly with SQL. DBConstruct first reads
 * the requested headers into a dictionary of Facture keyed by header number. It then reads detail
 * lines only for the headers found, and adds each line to its Facture. The bills go into Bills,
 * and one contact lookup over the distinct client numbers replaces each client that has a contact.
 * Both readers use fixed column positions, so a SELECT list and its fieldCpt reads must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;

using LoadResources;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using RepGestionSQL;
using EditionsSpec.Facture;
using VReport.Configuration;
using VReport.Formaters;
using VReport.ReportDatas;
using VReport.Constantes;
using sydaZo.GestionCdes;
using System.Drawing;

namespace sydaZo.Bons
{
    public class SiFacturesLike : EditionsSpec.Facture.BillingLikeBuilder
    {
        /// <summary>
        /// Requested header numbers; they only feed the IN list of the first query.
        /// </summary>
        private string[] _NoSiEntCdeCli;

        public SiFacturesLike(ParamsValues UserParam, params string[] NoSiEntCdeCli)
            : base(UserParam)
        {
            this._NoSiEntCdeCli = NoSiEntCdeCli;
        }

        #region Accesseurs
        protected override string GetReportName()
        {
            return LoadResources.LoadPack.StringFormat("Impression de bons de commande, réservation, ou facture");
        }
        #endregion

        #region Construction des données
        /// <summary>
        /// Runs three passes that share the Factures dictionary: headers, then detail lines, then
        /// client contacts. The detail pass only attaches lines to headers the first pass stored.
        /// </summary>
        protected override void DBConstruct(ProgressTraitment BuildTraitment, CultureInfo RenderCulture, IDbConnection SqlConnection)
        {
            Dictionary<string, Facture> Factures = new Dictionary<string, Facture>();
            StringBuilder QueryEntCdeCli = new StringBuilder();
            QueryEntCdeCli.Append("SELECT e.typecommande, e.no_si_entcdecli, e.no_external, e.no_adresses, e.no_magasin, m.no_societe, e.date_cde, e.code_ent, m1.nom, m2.nom, p1.parite, p1.flag, p2.parite, p2.flag, e.date_annulation, e.texte ");
            QueryEntCdeCli.Append("FROM si_entcdecli AS e ");
            QueryEntCdeCli.Append("LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) ");
            QueryEntCdeCli.Append("LEFT JOIN monnaies AS m1 ON (m1.no_monnaies = m.no_monnaies) ");
            QueryEntCdeCli.Append("LEFT JOIN monnaies AS m2 ON (m2.no_monnaies = m.no_double_monnaie) ");
            // Picks the exchange rate whose period contains the order date (start inclusive, end
            // exclusive), for the shop's main currency and for its second currency.
            QueryEntCdeCli.Append("LEFT JOIN parites AS p1 ON (p1.no_monnaies = m1.no_monnaies AND p1.date_debut <= e.date_cde AND p1.date_fin > e.date_cde) ");
            QueryEntCdeCli.Append("LEFT JOIN parites AS p2 ON (p2.no_monnaies = m2.no_monnaies AND p2.date_debut <= e.date_cde AND p2.date_fin > e.date_cde) ");
            QueryEntCdeCli.Append("WHERE no_si_entcdecli IN (");
            QueryEntCdeCli.Append(StringSQL.GenerationIN(this._NoSiEntCdeCli));
            QueryEntCdeCli.Append(")");

            SQLDirectReader Reader = new SQLDirectReader(SqlConnection, QueryEntCdeCli.ToString());
            Reader.DatasTraitment += delegate(SQLDirectReader Sender, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Facture Fac = new Facture();

                    int fieldCpt = 0;
                    // Columns are read through a running index: 0 type, 1 header number, 2
                    // external number, 3 client address, 4 shop, 5 company, 6 order date, 7
                    // version, 8–9 currency names, 10–13 the two rate/flag pairs, 14 cancellation
                    // date, 15 text.
                    TypeCdeClient TypeCdeRemotage = (TypeCdeClient)SqlDataResult.DataReader.GetInt32(fieldCpt++);
                    string No_si_entcdecli = SqlDataResult.DataReader.GetString(fieldCpt++);
                    object RemotageCde_No = SqlDataResult.DataReader.GetValue(fieldCpt++);
                    // Sets the wording by order type. Negoce and Retour share the order wording
                    // and leave ExiDateTypeName unset, and a type not listed keeps the Facture
                    // defaults.
                    switch (TypeCdeRemotage)
                    {
                        case TypeCdeClient.Devis:
                            Fac.FactureTypeName = LoadResources.LoadPack.Translate("Devis n°{0}");
                            Fac.ExiDateTypeName = LoadResources.LoadPack.Translate("Le présent devis est valide jusqu'au {0}");
                            Fac.FactureMonnaieDescription = LoadResources.LoadPack.Translate("Ce devis est édité en {0}");
                            Fac.ExiDateShow = Facture.ExiDateVisibility.IfAmount;
                            break;

                        case TypeCdeClient.Negoce:
                        case TypeCdeClient.Retour:
                            Fac.FactureTypeName = LoadResources.LoadPack.Translate("Commande n°{0}");
                            Fac.FactureMonnaieDescription = LoadResources.LoadPack.Translate("Cette commande est éditée en {0})");
                            Fac.ExiDateShow = Facture.ExiDateVisibility.Always;
                            break;

                        case TypeCdeClient.Reservation:
                            Fac.FactureTypeName = LoadResources.LoadPack.Translate("Réservation n°{0}");
                            Fac.FactureMonnaieDescription = LoadResources.LoadPack.Translate("Cette réservation est éditée en {0}");
                            Fac.ExiDateTypeName = LoadResources.LoadPack.Translate("Vos articles sont réservés jusqu'au {0}. Après cette date, leur disponibilité n'est plus garantie.");
                            Fac.ExiDateShow = Facture.ExiDateVisibility.IfAmount;
                            break;
                    }

                    Fac.Client.No = SqlDataResult.DataReader.GetString(fieldCpt++);

                    // Each branch consumes exactly two positions so the later reads stay aligned.
                    // Magasin reads column 4 and skips 5, Societe skips 4 and reads 5, and any
                    // other method reads neither and leaves the supplier number empty.
                    switch (OptionsFactures.Emetteur)
                    {
                        case CronArgsFactures.FacturesAdrMethods.Magasin:
                            Fac.Fournisseur.No = SqlDataResult.DataReader.GetString(fieldCpt++);
                            fieldCpt++;
                            break;

                        case CronArgsFactures.FacturesAdrMethods.Societe:
                            fieldCpt++;
                            Fac.Fournisseur.No = SqlDataResult.DataReader.GetString(fieldCpt++);
                            break;

                        default:
                            Fac.Fournisseur.No = "";
                            fieldCpt++;
                            fieldCpt++;
                            break;
                    }

                    Fac.DateCreation = StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(fieldCpt++));
                    object IDVersion = SqlDataResult.DataReader.GetValue(fieldCpt++);
                    // A missing external number becomes "0" and a missing version becomes 0 before
                    // the number is formatted with the creation date and the order type.
                    Fac.NoFacture = CommandeClient.FormatNoCde(No_si_entcdecli, RemotageCde_No == null || RemotageCde_No == System.DBNull.Value ? "0" : RemotageCde_No.ToString(), IDVersion == null || IDVersion == System.DBNull.Value ? 0 : (long)IDVersion, Fac.DateCreation, TypeCdeRemotage);
                    Fac.MonnaieLibelle = SqlDataResult.DataReader.GetString(fieldCpt++);
                    Fac.Monnaie2ndLibelle = SqlDataResult.DataReader.GetString(fieldCpt++);

                    // The two rate/flag pairs in query order: the main currency first, then the
                    // second currency.
                    Fac.PariteMonnaie = new Parite(SqlDataResult.DataReader.GetDecimal(fieldCpt++), SqlDataResult.DataReader.GetInt32(fieldCpt++), SqlDataResult.DataReader.GetDecimal(fieldCpt++), SqlDataResult.DataReader.GetInt32(fieldCpt++));

                    // The cancellation date serves as the due date. When it is empty, the due-date
                    // line is shown Always, which overrides an IfAmount set by the type switch.
                    string ExiDateStr = SqlDataResult.DataReader.GetString(fieldCpt++);
                    if (ExiDateStr != null && ExiDateStr != "")
                        Fac.DateExigible = StringSQL.FromSQLDateTime(ExiDateStr);
                    else
                        Fac.ExiDateShow = Facture.ExiDateVisibility.Always;
                    Fac.InformationsSupplementaires = SqlDataResult.DataReader.GetString(fieldCpt++);
					Fac.MonnaieDeviseLibelle = Fac.MonnaieLibelle;
					// Add throws if the same header number is read twice.
					Factures.Add(No_si_entcdecli, Fac);
                }
            };
            Reader.Execute(BuildTraitment);

            StringBuilder QueryDetCdeCli = new StringBuilder();
            QueryDetCdeCli.Append("SELECT l.no_si_entcdecli, code.code, m.no_sous_famille, ");
            QueryDetCdeCli.Append(ProcedureFormatage.ChampModele("m", "c", "n1", "n2", "n3", "n4"));
            // qte_cde minus qte_annul gives the quantity net of cancellations; taxe2 is selected
            // but skipped when read.
            QueryDetCdeCli.Append(", lt.libelle, d.pvuttc, d.pvuttc_normal, d.qte_cde - d.qte_annul, d.taxe1, d.taxe2, c.no_sequencephoto ");
            QueryDetCdeCli.Append("FROM si_detcdecli AS d ");
            QueryDetCdeCli.Append("LEFT JOIN si_ligcdecli AS l ON (l.no_si_ligcdecli = d.no_si_ligcdecli) ");
            QueryDetCdeCli.Append("LEFT JOIN article AS a ON (a.no_article = d.no_article) ");
            QueryDetCdeCli.Append("LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
            QueryDetCdeCli.Append("LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
            QueryDetCdeCli.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
            QueryDetCdeCli.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) ");
            QueryDetCdeCli.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) ");
            QueryDetCdeCli.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) ");
            QueryDetCdeCli.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) ");
            QueryDetCdeCli.Append("LEFT JOIN _view_artcode AS code ON (code.no_article = a.no_article) ");
            QueryDetCdeCli.Append("WHERE no_si_entcdecli IN (");
            // Uses the header numbers the first query actually returned, so no details are fetched
            // for requested numbers that had no header.
            QueryDetCdeCli.Append(StringSQL.GenerationIN(Factures.Keys));
            QueryDetCdeCli.Append(")");
            Reader = new SQLDirectReader(SqlConnection, QueryDetCdeCli.ToString());
            Reader.DatasTraitment += delegate(SQLDirectReader Sender, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    int fieldCpt = 0;
                    // Detail layout: 0 header number, 1 code.code (read into noFam), 2 sub-family,
                    // then NbSqlField_Modele model fields from ChampModele, then the size label,
                    // both prices, the quantity, the two taxes and the photo sequence.
                    string No_si_entcdecli = SqlDataResult.DataReader.GetString(fieldCpt++);

                    Facture Fac = null;
                    // Rows whose header is not in the dictionary are skipped without reading their
                    // other columns.
                    if (Factures.ContainsKey(No_si_entcdecli))
                    {
                        Fac = Factures[No_si_entcdecli];

                        string noFam = SqlDataResult.DataReader.GetString(fieldCpt++);
                        string noSousFam = SqlDataResult.DataReader.GetString(fieldCpt++);

                        // ExtractObjects takes the model fields starting at the current index. The
                        // counter then advances by the same NbSqlField_Modele, so the next read is
                        // the size label.
                        string Libelle = ProcedureFormatage.FormatModele(OptionsFactures.DesignationModele, true, ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, fieldCpt, ProcedureFormatage.NbSqlField_Modele));
                        fieldCpt += ProcedureFormatage.NbSqlField_Modele;

                        Libelle += Environment.NewLine + LoadResources.LoadPack.Translate(this.GetCulture(Fac), "Taille") + " " + SqlDataResult.DataReader.GetString(fieldCpt++);
                        decimal theoPuTtc = SqlDataResult.DataReader.GetDecimal(fieldCpt++);
                        decimal realPuTtc = SqlDataResult.DataReader.GetDecimal(fieldCpt++);
                        // When the current price differs from the normal price, the discount is
                        // appended as a percentage. For example, pvuttc 80 and pvuttc_normal 100
                        // give 1 - 80/100 = 0.2, shown as 20 percent by format p0. A normal price
                        // of 0 is excluded, which also avoids dividing by zero.
                        if (theoPuTtc != realPuTtc && realPuTtc != 0)
                            Libelle += ", " + LoadResources.LoadPack.StringLangFormat(this.GetCulture(Fac), "promotion/solde de {0:p0} (déjà déduite)", 1 - (theoPuTtc / realPuTtc));

                        int Qte = SqlDataResult.DataReader.GetInt32(fieldCpt++);

                        decimal PuTaxe = SqlDataResult.DataReader.GetDecimal(fieldCpt++);
                        // The line is built from the current price pvuttc and from taxe1.
                        Facture.DetFacture Det = Facture.DetFacture.CreateFromPUTTC(noFam, noSousFam, Libelle, theoPuTtc, PuTaxe, Qte);

                        // Skips taxe2.
                        fieldCpt++;

                        Det.NoSequencePhoto = SqlDataResult.DataReader.GetString(fieldCpt++);

                        Fac.Details.Add(Det);
                    }
                }
            };
            Reader.Execute(BuildTraitment);

            Bills.AddRange(Factures.Values);

            // Used as a set, so each client number goes to the contact lookup only once.
            Dictionary<string, bool> NoAddrSearch = new Dictionary<string, bool>();
            foreach (Facture fac in Bills)
            {
                if (!NoAddrSearch.ContainsKey(fac.Client.No))
                    NoAddrSearch.Add(fac.Client.No, true);
            }

            // One lookup for all clients. A bill whose client number has no contact keeps the
            // Client object that holds only that number.
            Dictionary<string, Facture.ContactFacture> Contacts = this.GetContactClientsByNoAddr(BuildTraitment, SqlConnection, NoAddrSearch.Keys);
            foreach (Facture fac in Bills)
            {
                if (Contacts.ContainsKey(fac.Client.No))
                    fac.Client = Contacts[fac.Client.No];
            }
        }
        #endregion
    }
}
