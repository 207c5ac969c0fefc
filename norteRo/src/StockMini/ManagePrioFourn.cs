/*
 * Keeps the per-profile priority order of suppliers for stock management: it loads the order from
 * the database, edits it in memory and turns it into save instructions. LoadAllFourns runs a query
 * whose rows readerLoad_DatasTraitment turns into Fournisseur objects. Each object is held both in
 * a list and in a dictionary keyed by supplier number; these are the same objects, so a priority
 * changed through the list is seen by lookups. After a load or a merge, ReInitPriorites renumbers
 * the list 1 to n in sort order, which UpdatePrioFournisseur's bounds rely on.
 * GetSavePrioriteFournsInstructions then emits a row for each supplier whose priority or active
 * flag changed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using RepGestionBase;
using RepGestionSQL;
using InfosReaders;
using LienSGBDM;
using RepGestionBase.Replication;
using TemplateObjet.ParamsControl;
using Filters;


namespace norteRo.StockMini
{
	/// <summary>
	/// Classe de gestion des priorités des fournisseurs pour la gestion de stock
	/// </summary>
	public class ManagePrioFourn
	{
		private List<Fournisseur> _Fournisseurs = new List<Fournisseur>();
		public List<Fournisseur> Fournisseurs
		{
			get { return _Fournisseurs; }
		}
        /// <summary>
        /// Indexes the same Fournisseur objects as _Fournisseurs by supplier number. Add throws if
        /// one supplier number is read twice.
        /// </summary>
        Dictionary<string, Fournisseur> _DicoFournisseur = new Dictionary<string, Fournisseur>();
		public ManagePrioFourn()
		{}

		public void LoadAllFourns(ProgressTraitment LoadingTraitment, ParamsValues UserParams, string XMLSessionFilters, ISqlConnectionsPool SqlPool)
		{
			// Both collections are cleared so that a reload replaces the previous content instead
			// of appending to it.
			_Fournisseurs.Clear();
            _DicoFournisseur.Clear();
            
            // A pooled connection is taken for the whole load and given back through Delock in
            // finally, even if building or running the query throws.
            System.Data.IDbConnection conn = SqlPool.GetConnection(LoadingTraitment);
            try
            {
                //SQL Construction
                StringBuilder SqlReqComplete = new StringBuilder();
                // The COALESCE calls give suppliers with no priority row for this profile a
                // priority of 0 and a flag of 0.
                SqlReqComplete.Append("SELECT DISTINCT f.no_fournisseur AS f_no_fournisseur, f.nom AS f_nom, p.no_priofournisseur AS p_no_priofournisseur, COALESCE(p.priorite, 0) AS p_priorite, COALESCE(p.flag, 0) As p_priorite_flag ");
			    SqlReqComplete.Append("FROM fournisseur AS f ");
                // Single quotes in the profile number are doubled before being inlined into the
                // SQL, and a null profile becomes an empty string.
                SqlReqComplete.AppendFormat("LEFT JOIN priofournisseur AS p ON (f.no_fournisseur = p.no_fournisseur AND p.no_profil = '{0}')", (UserParams.No_Profil ?? "").Replace("'", "''"));

                UserFilterComponent fourns = new UserFilterComponent(SqlPool, UserParams, XMLSessionFilters);

                // The filter component sees the query before the WHERE clause is added. Its
                // SQLFilter is appended afterwards as an extra AND condition.
                fourns.FilterQuery(SqlReqComplete.ToString());

                // Keeps only suppliers linked to more than one brand. A supplier with 2 rows in
                // lienfourmarque is kept, while one with a single row is left out.
                SqlReqComplete.Append(" WHERE (SELECT count(*) FROM lienfourmarque AS l1 WHERE f.no_fournisseur = l1.no_fournisseur) > 1");
                if (fourns.SQLFilter != "")
                {
                    SqlReqComplete.Append(" AND " + fourns.SQLFilter);
                }

                SQLDirectReader readerLoad = new SQLDirectReader(SqlPool, SqlReqComplete.ToString());
                readerLoad.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerLoad_DatasTraitment);
                readerLoad.Execute(LoadingTraitment);

            }
            finally
            {
                SqlPool.Delock(conn);
            }
		}

        private void readerLoad_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                // Checking for cancellation on every row lets the progress treatment stop a long
                // read.
                Reader.CancelCheck();
                string noFourn = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("f_no_fournisseur"));
                if (noFourn != null)
                {
                    Fournisseur fourn = new Fournisseur(noFourn
                                                        , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("f_nom"))
                                                        , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_no_priofournisseur"))
                                                        , SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_priorite"))
                                                        , (SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_priorite_flag"))) == 1);
                    _Fournisseurs.Add(fourn);
                    _DicoFournisseur.Add(noFourn, fourn);
                }
            }

            // Loaded priorities, including the 0 of suppliers with no stored row, are sorted and
            // renumbered 1 to n. Priorities are then unique and contiguous.
            ReInitPriorites();
            
        }

		/// <summary>
		/// Met à jour (dans la collection de fournisseurs) la priorité d'un fournisseur
		/// </summary>
		/// <param name="fournRef"></param>
		/// <param name="pos">+1 fournisseur+importants, -1 fournisseur- importants</param>
		public void UpdatePrioFournisseur(Fournisseur fournRef, int pos)
		{
			// With priorities 1 to n, a supplier cannot go below 1 or above the supplier count, so
			// these moves are ignored.
			if ((fournRef.Priorite == 1 && pos < 0) || (fournRef.Priorite == _Fournisseurs.Count && pos > 0))
			{
				return;
			}

			// Moving swaps with the neighbour. If A has 2 and B has 3, moving A by +1 sets A to 3;
			// B, the other holder of 3, then drops to 2.
			fournRef.Priorite += pos;

			if (pos > 0)
			{
				foreach (Fournisseur fourn in this._Fournisseurs)
				{
					if (fourn.Priorite == fournRef.Priorite && !object.ReferenceEquals(fourn, fournRef))
					{
						fourn.Priorite--;
						break;
					}
				}
			}
			else if (pos < 0)
			{
				foreach (Fournisseur fourn in this._Fournisseurs)
				{
					if (fourn.Priorite == fournRef.Priorite && !object.ReferenceEquals(fourn, fournRef))
					{
						fourn.Priorite++;
						break;
					}
				}
			}
            
            // Re-sorting keeps the list order in step with the new priorities.
            _Fournisseurs.Sort(Fournisseur.SortByPriorite);
		}

        public int GetPriorite(string no_fournisseur)
        {
            // A supplier that was not loaded gets priority 0.
            if(_DicoFournisseur.ContainsKey(no_fournisseur))
                return _DicoFournisseur[no_fournisseur].Priorite;
            return 0;
        }

        /// <summary>
        /// Returns the known supplier with the largest Priorite value; for priorities 2 and 5, the
        /// one with 5 wins, and on a tie the first one seen is kept. If no number is known, the
        /// result is a new Fournisseur built from the first number with priority 0, which is not
        /// added to the collections.
        /// </summary>
        public Fournisseur GetHighestPrio(List<string> nos_fourn)
        {
            Fournisseur resultFourn = null;
            int currentMaxPrio = 0;
            foreach (string noFourn in nos_fourn)
            {
                if (_DicoFournisseur.ContainsKey(noFourn))
                {
                    if (_DicoFournisseur[noFourn].Priorite > currentMaxPrio)
                    {
                        resultFourn = _DicoFournisseur[noFourn];
                        currentMaxPrio = resultFourn.Priorite;
                    }
                }
            }
            if (resultFourn == null)            
                return new Fournisseur(nos_fourn[0],"","",0,false);
            return resultFourn;
        }

        /// <summary>
        /// Remet les priorités si une priorité non enregistrée existe : 
        /// 1 à n
        /// </summary>
        public void ReInitPriorites()
        {
            _Fournisseurs.Sort(Fournisseur.SortByPriorite);

            int cpt = 1;
            foreach (Fournisseur fourn in _Fournisseurs)
            {
                fourn.Priorite = cpt;
                cpt++;
            }
        }

        /// <summary>
        /// Merge de la liste des fournisseurs avec une liste de fournisseurs:priorité
        /// </summary>
        /// <param name="OldPriorities">Liste de fournisseurs:priorité</param>
        public void MergePrio(ManagePrioFourn OldPriorities)
        {

            // Walks a copy of the list. Each current supplier that matches a supplier number in
            // OldPriorities takes that entry's priority and active flag.
            List<Fournisseur> fourns = new List<Fournisseur>(_Fournisseurs);
            foreach (Fournisseur fourn1 in fourns)
            {
                foreach (Fournisseur fourn2 in OldPriorities._Fournisseurs)
                {
                    if (fourn2.No_Fournisseur == fourn1.No_Fournisseur)
                    {
                        int intFournInList = _Fournisseurs.IndexOf(fourn1);
                        _Fournisseurs[intFournInList].Priorite = fourn2.Priorite;
                        _Fournisseurs[intFournInList].Actif = fourn2.Actif;
                        
                    }
                }
            }
            _Fournisseurs.Sort(Fournisseur.SortByPriorite);

            // Suppliers absent from OldPriorities keep their loaded priority. Renumbering then
            // restores the 1 to n sequence around the merged values.
            ReInitPriorites();
        }
        /// <summary>
        /// Retourne les instructions de sauvegarde des priorités fournisseurs
        /// </summary>
        public Instructions GetSavePrioriteFournsInstructions(ProgressTraitment LoadingTraitment, ParamsValues UserParams)
        {
            Instructions Instructions = new Instructions();
            foreach (Fournisseur fourn in this._Fournisseurs)
            {
                // Only suppliers whose priority or active flag differs from the original values
                // produce an instruction.
                if (fourn.Priorite_Orig != fourn.Priorite || fourn.Actif != fourn.Actif_Orig)
                {
                    Field[] Fields = new Field[] {
							new Field("no_profil", UserParams.No_Profil),
							new Field("no_fournisseur", fourn.No_Fournisseur),
							new Field("priorite", fourn.Priorite),
							new Field("flag", fourn.Actif?1:0)
					};
                    // A known priofournisseur row number means the row exists and is updated.
                    // Without it, a new row is inserted.
                    if (fourn.No_PrioFourn != null)
                    {
                        Instructions.Add(new InstructionUpdate("priofournisseur", Fields, fourn.No_PrioFourn));
                    }
                    else
                    {
                        Instructions.Add(new InstructionInsert("priofournisseur", Fields));
                    }
                }
            }
            return Instructions;
        }
	}
}
