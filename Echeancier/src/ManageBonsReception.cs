/*
 * Loads goods-receipt and supplier-return movements from the database, one object per movement
 * number, and decides whether each can be attached to a given schedule. GetReceptionsWithCondition
 * combines a fixed movement-type filter with a condition supplied by the caller. It reads the
 * query result row by row through a reader callback and sums tax-inclusive line prices per
 * movement. The caller's condition is inserted as raw SQL text, so it must use the query's table
 * aliases (e, m, ech, lm, fourn and the others). AmIAvailable then checks one loaded movement
 * against a prospective schedule number.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LienSGBDM;
using TemplateObjet;

namespace Echeancier
{
    public class ManageBonsReception
    {
        #region Attributs

        public String NoFournisseur;
        public String CodeEntMvt;
        public String NoSociete;
        public String NoMagasin;
        public string NoEntech;
        public string NoPaysFournisseur;
        /// <summary>
        /// Set to true only when the linked schedule's quarantaine column equals 1.
        /// </summary>
        public bool bIsEcheancierInQuarantine = false;

        /// <summary>
        /// Header price of the movement, taken once from its first row.
        /// </summary>
        public Decimal Montant = 0;
        /// <summary>
        /// Sum of pa * (1 + rate) over the movement's lines. For example, lines with pa 10 and 20
        /// at rate 0.2 give 12 + 24 = 36.
        /// </summary>
        public Decimal MontantTTC = 0;
        public Decimal Frais = 0;

        #endregion
        

        #region Méthodes
        /// <summary>
        /// Only used to build an IN filter, so the order of the list does not matter.
        /// </summary>
        private static List<RepCommon.TypeMvt> GetTypesBon()
        {
            return new List<RepCommon.TypeMvt>(){
                RepCommon.TypeMvt.LD, RepCommon.TypeMvt.LC, RepCommon.TypeMvt.LB, RepCommon.TypeMvt.LBD, RepCommon.TypeMvt.LBC, RepCommon.TypeMvt.RLC, RepCommon.TypeMvt.RLD, RepCommon.TypeMvt.RLB, RepCommon.TypeMvt.RBD, RepCommon.TypeMvt.RBC, RepCommon.TypeMvt.BonReception, // Reception: every kind of goods receipt
                RepCommon.TypeMvt.RF, RepCommon.TypeMvt.RB, // RetourFournisseur: supplier returns
                // RepCommon.TypeMvt.Facturation, -- not a movement kind of this product
                // RepCommon.TypeMvt.FactureFournisseurComptable, -- not a movement kind of this product
                // RepCommon.TypeMvt.VersementAFacturer, -- not a movement kind of this product
                // RepCommon.TypeMvt.BonSortieConsignationFrns -- not a movement kind of this product
            };    
        }
        
        /// <summary>
        /// Each enum value is cast to its int value, giving a fragment such as e.flag_type IN
        /// (...), which relies on the alias e from the base query.
        /// </summary>
        public static string GetConditionTypesBon()
        {
            List<int> typesMvt = new List<int>();
            foreach (RepCommon.TypeMvt typeMvt in GetTypesBon())
            {
                typesMvt.Add((int)typeMvt);
            }

            return String.Format("e.flag_type IN ({0})",
                RepCommon.StringSQL.GenerationIN(typesMvt)
                );
        }
        
        
        private static string GetBaseQuery(String condition)
        {
            StringBuilder qry = new StringBuilder();
            qry.Append("SELECT e.no_entmvt AS e_no_entmvt, e.no_fournisseur AS e_no_fournisseur, e.code_ent AS e_code_ent, e.no_magasin AS e_no_magasin, ");
            qry.Append("m.no_societe AS m_no_societe, e.pa AS e_pa, e.frais AS e_frais, fourn.no_pays AS e_no_paysfourn, ");
            // COALESCE counts a missing tax rate as 0, so a line with no matching rate keeps its
            // plain pa.
            qry.Append("e.no_entech AS e_no_entech, ech.quarantaine AS ech_quarantaine, lm.pa * (COALESCE(tt.taux, 0) + 1) AS pattc ");
            qry.Append("FROM entmvt AS e ");
            qry.Append("LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) ");
            qry.Append("LEFT JOIN entech AS ech ON (ech.no_entech = e.no_entech) ");
            qry.Append("LEFT JOIN ligmvt AS lm ON (e.no_entmvt = lm.no_entmvt) ");
            qry.Append("LEFT JOIN critmod AS cm ON (lm.no_critmod = cm.no_critmod) ");
            qry.Append("LEFT JOIN modele AS mod ON (cm.no_modele = mod.no_modele) ");
            qry.Append("LEFT JOIN fournisseur AS fourn ON (e.no_fournisseur = fourn.no_fournisseur) ");
            qry.Append("LEFT JOIN taxe AS tax ON (mod.no_groupe_taxe = tax.no_groupe_taxe AND tax.no_pays = fourn.no_pays) ");
            // A rate applies only if the movement date lies within date_debut and date_fin, both
            // ends inclusive.
            qry.Append("LEFT JOIN tauxtaxe AS tt ON (tt.no_taxe = tax.no_taxe AND date_debut <= e.date_ent AND date_fin >= e.date_ent) ");
            qry.AppendFormat("WHERE {0} AND {1} ", GetConditionTypesBon(), condition);
            // Grouping includes the line number, so the result has one row per movement line, and
            // the header columns repeat on every row.
            qry.Append("GROUP BY e.no_entmvt, lm.no_ligmvt, e.no_fournisseur, e.code_ent, e.no_magasin, e.pa, e.frais, m.no_societe, e.no_entech, ech.quarantaine, lm.pa, tt.taux, fourn.no_pays ");
            return qry.ToString();
        }
        
        // Source correspond à la progressbar et au SqlConnection
        public static Dictionary<string, ManageBonsReception> GetReceptionsWithCondition(ProgressTraitment Source, string Condition)
        {
            StringBuilder qry = new StringBuilder();
            qry.Append(GetBaseQuery(Condition));

            // Keyed by movement number, so each movement appears only once however many line rows
            // it has.
            Dictionary<string, ManageBonsReception> res = new Dictionary<string, ManageBonsReception>();

            RepGestionSQL.SQLDirectReader reader = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, qry.ToString());
			
			// The callback fills res through the closure, reading rows until the reader is
			// exhausted.
			reader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) {
			 	
				while (SqlDataResult.DataReader.Read())
				{
					// Checked on every row so that a cancel request from the progress source can
					// stop long reads.
					Reader.CancelCheck();

					String NoEntmvt = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_entmvt"));

					// The first row of a movement creates the object from the header columns.
					// Later rows only add their pattc to MontantTTC.
					if (res.ContainsKey(NoEntmvt))
					{
						res[NoEntmvt].MontantTTC += SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pattc"));
					}
					else
					{
					    Reader.CancelCheck();

						ManageBonsReception br = new ManageBonsReception();
						br.NoFournisseur = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_fournisseur"));
						br.CodeEntMvt = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_code_ent"));
						br.NoEntech = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_entech"));
						br.NoPaysFournisseur = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_paysfourn"));
						br.NoMagasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_magasin"));
						br.NoSociete = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_societe"));
                        br.Montant = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_pa"));
                        br.Frais = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_frais"));
                        // Read as an integer, then compared with 1.
                        br.bIsEcheancierInQuarantine = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("ech_quarantaine")) == 1;
                        br.MontantTTC += SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pattc"));

						res.Add(NoEntmvt, br);
					}

				}
				
			};
			
            reader.Execute(Source);

            return res;
        }

        /// <summary>
        /// A movement with no schedule is available to any schedule. A linked movement is available
        /// if its schedule is quarantined, or otherwise only to its own schedule.
        /// </summary>
        public bool AmIAvailable(string noFuturEcheancier)
        {
            if (this.NoEntech != null && this.NoEntech != "")
            {
                if (this.bIsEcheancierInQuarantine)
                    return true;

                // With NoEntech "E1" and no quarantine, "E1" returns true, while "E2" or ""
                // returns false.
                if (noFuturEcheancier == "" || noFuturEcheancier != this.NoEntech) 
                    return false;
            }
            return true;
        }
        #endregion
	}
}
