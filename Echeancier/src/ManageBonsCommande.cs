/*
 * Loads supplier orders from the database so they can be checked against a supplier schedule.
 * GetTypesBon and GetConditionTypesBon limit the order kinds, GetBaseQuery wraps a caller's WHERE
 * predicate into a joined, grouped query, and GetCommandesForCondition runs it and folds its
 * per-line rows into one instance per order number. Each instance then answers AmIAvailable for
 * the schedule number it would join.
 */
using System;
using System.Data;
using System.Text;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using LienSGBDM;

namespace Echeancier
{
    public class ManageBonsCommande
    {
        public System.String NoFournisseur;
        public System.String CodeEntMvt;
        public System.String NoSociete;
        public System.String NoMagasin;
        public System.String NoEntech;
        public string NoPaysFournisseur;
        /// <summary>
        /// True only when the joined schedule's quarantaine column reads exactly 1.
        /// </summary>
        public System.Boolean bIsEcheancierInQuarantine;
        /// <summary>
        /// Header net amount, e.pa minus e.patheo_ann, taken once per order and never summed over
        /// lines.
        /// </summary>
        public decimal Montant;
        /// <summary>
        /// Sum of pattc over every row returned for the order, i.e. its taxed line amounts.
        /// </summary>
        public decimal MontantTTC;


        // fichiers analyses par l'echeancier
        private static System.Collections.Generic.List<TypeCde> GetTypesBon()
        {
            System.Collections.Generic.List<TypeCde> typesBon = new System.Collections.Generic.List<TypeCde>();
            // typesBon.Add(TypeCde.enteteAchatVente); -- not an order kind of this product
            typesBon.AddRange(new TypeCde[] { TypeCde.SCD, TypeCde.SCP, TypeCde.RCD, TypeCde.RCP }); // bonCommande: orders not yet received
            // typesBon.Add(TypeCde.bonRetours); -- not an order kind of this product
            // typesBon.Add(TypeCde.bonEchange); -- not an order kind of this product
            // typesBon.Add(TypeCde.bonEnlevement); -- not an order kind of this product
            // typesBon.Add(TypeCde.bonNote); -- not an order kind of this product
            // typesBon.Add(TypeCde.factureDirecte); -- not an order kind of this product
            typesBon.AddRange(new TypeCde[] { TypeCde.SCR, TypeCde.SRP, TypeCde.RCR, TypeCde.RRP }); // bonLivraison: orders received
            // typesBon.Add(TypeCde.avoir); -- not an order kind of this product
            // typesBon.Add(TypeCde.factureComptant); -- not an order kind of this product

            return typesBon;
        }

        public static string GetConditionTypesBon()
        {
            System.Collections.Generic.List<int> typesBon = new System.Collections.Generic.List<int>();
            foreach (TypeCde type in GetTypesBon())
                typesBon.Add((int)type);

            // The predicate uses alias e, so it only fits a query that names entcde as e, as
            // GetBaseQuery does.
            return string.Format("e.flag_type IN ({0})", StringSQL.GenerationIN(typesBon));
        }

        private static string GetBaseQuery( string condition)
        {
            StringBuilder strB = new StringBuilder();

            // pattc is per order line: the line net price (pa minus patheo_ann) times one plus the
            // tax rate, and COALESCE turns a missing rate into 0 so an untaxed line keeps its net
            // price. Example: pa 100, patheo_ann 10, taux 0.2 gives 90 * 1.2 = 108.
            strB.Append("SELECT " +
                            "e.no_entcde AS e_no_entcde, " +
                            "e.no_fournisseur AS e_no_fournisseur, " +
                            "e.code_ent AS e_code_ent, " +
                            "e.no_magasin AS e_no_magasin, " +
                            "m.no_societe AS m_no_societe, " +
                            "e.pa - e.patheo_ann AS e_pa, " +
                            "fourn.no_pays AS e_no_paysfourn, " +
                            "e.no_entech AS e_no_entech, ech.quarantaine AS ech_quarantaine, "+
                            "(lv.pa - lv.patheo_ann) * (COALESCE(tt.taux, 0) + 1) AS pattc "+ // Dans l'écheancier ca fait un bail du TTC, mais comme les tables c'est un peu n'importe quoi, en fait on retrouve le pa de l'article, + le coefficient por arriver au PI du fourni, + le pourcentage de taxe géographique..
                        "FROM entcde AS e ");

            strB.Append("LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) ");

            strB.Append("LEFT JOIN entech AS ech ON (ech.no_entech = e.no_entech) ");

            strB.Append("LEFT JOIN ligcde AS lv ON (e.no_entcde = lv.no_entcde) ");

            strB.Append("LEFT JOIN critmod AS cm ON (lv.no_critmod = cm.no_critmod) ");

            strB.Append("LEFT JOIN modele AS mod ON (cm.no_modele = mod.no_modele) ");

            strB.Append("LEFT JOIN fournisseur AS fourn ON (e.no_fournisseur = fourn.no_fournisseur) ");

            // The tax group comes from the line's model and the country from the supplier, so a
            // line with no model or supplier match finds no tax and counts at rate 0.
            strB.Append("LEFT JOIN taxe AS tax ON (mod.no_groupe_taxe = tax.no_groupe_taxe AND tax.no_pays = fourn.no_pays) ");

            // Only a rate whose date range contains the order date e.date_ent is joined.
            strB.Append("LEFT JOIN tauxtaxe AS tt ON (tt.no_taxe = tax.no_taxe AND date_debut <= e.date_ent AND date_fin >= e.date_ent) ");

            // pour toutes les sociétés !!!
            strB.AppendFormat("WHERE {0} AND {1} ", GetConditionTypesBon(), condition);

            // Grouping includes lv.no_ligcde, so the result has a row per order line rather than
            // per order; GetCommandesForCondition adds those rows back up.
            strB.AppendFormat("GROUP BY e.no_entcde, lv.no_ligcde, e.no_fournisseur, e.code_ent, e.no_magasin, e.pa, e.patheo_ann, m.no_societe, e.no_entech, ech.quarantaine, " +
                                      "lv.pa, lv.patheo_ann, tt.taux, fourn.no_pays ");

           return strB.ToString();
        }

        /// <summary>
        /// Condition is inserted as-is after the order-kind filter, so it must be a SQL predicate
        /// written against the query's aliases (e, m, ech, lv, fourn and so on).
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, ManageBonsCommande> GetCommandesForCondition(ProgressTraitment Source, string Condition)
        {
            // Obtention des commandes
            StringBuilder strB = new StringBuilder();
            strB.Append(GetBaseQuery(Condition));

            // Keyed by order number and filled only by the handler below, which is attached before
            // Execute runs the query.
            System.Collections.Generic.Dictionary<string, ManageBonsCommande> res = new System.Collections.Generic.Dictionary<string, ManageBonsCommande>();

            SQLDirectReader requete = new SQLDirectReader(SGBDM.ListeConnexions, strB.ToString());

            // Récupération des résultats
            requete.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    // Called on every row, so a cancel check happens between rows of a long
                    // result.
                    Reader.CancelCheck();

                    string sNoEntCde = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_entcde"));

                    // Later rows of an order add only their pattc; the header fields come from the
                    // first row. Example: lines worth 108 and 50 give MontantTTC 158.
                    if (res.ContainsKey(sNoEntCde))
                    {
                        res[sNoEntCde].MontantTTC += SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pattc"));
                    }
                    else
                    {
                      ManageBonsCommande newData = new ManageBonsCommande();
                      newData.NoFournisseur = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_fournisseur"));
                      newData.CodeEntMvt = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_code_ent"));
                      newData.NoEntech = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_entech"));
                      newData.NoPaysFournisseur = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_paysfourn"));
                      newData.NoMagasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_magasin"));
                      newData.NoSociete = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_societe"));
                      newData.Montant = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_pa"));
                      newData.bIsEcheancierInQuarantine = (SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("ech_quarantaine")) == 1);
                      newData.MontantTTC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pattc"));

                        res.Add(sNoEntCde, newData);
                    }
                }
            };

            requete.Execute(Source);

            return res;
        }

        /// <summary>
        /// An order with no schedule, or whose schedule is in quarantine, is always available;
        /// otherwise only its own schedule number matches. Example: NoEntech "E1", not quarantined,
        /// gives true for "E1" and false for "E2" or an empty string.
        /// </summary>
        public Boolean AmIAvailable(System.String noFuturEcheancier)
        {
            if ((NoEntech != null) && (NoEntech != ""))
            {
                if (bIsEcheancierInQuarantine)
                    return true;
                else
                {
                    // Le commande appartient déjà à un autre écheancier
                    if ((noFuturEcheancier == "") || (noFuturEcheancier != NoEntech))
                        return false;
                }
            }

            return true;
        }
    }
}
