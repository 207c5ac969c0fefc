/*
 * Holds one shipping-cost grid for a carrier and a country. The grid is a set of tiers, each
 * mapping a threshold to a fee, kept both in a dictionary keyed by threshold and in a list sorted
 * by threshold. Grids load in two passes: first the grid rows, then their non-quarantined tier
 * rows. They are edited in memory through ConfigurationPalier, ChangePalier and DropPalier, and
 * GetInstructionSave turns them into replication instructions. Dropping a tier read from the
 * database only flags it Zombie so saving can quarantine it, while an unsaved tier is removed
 * outright. CalculFrais measures an order by value, bulk or quantity according to
 * MethodeGestionPanier and looks up the fee through GetPalier.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using sydaZo.GestionCdes;

namespace sydaZo.GestionFP
{
    public class FraisDePort : IEnumerable<FraisDePort.Palier>
    {
        private string _NoTransporteur = "";
        /// <summary>
        /// Empty for a grid made by CreateNew and filled from no_si_grille_fports on load;
        /// GetInstructionSave emits an insert of the grid row when it is empty and an update of
        /// that row otherwise.
        /// </summary>
        private string _No_Grille = "";
        private string _NoPays = "";
        private TypePalier _MethodeGestionPanier;
        public TypePalier MethodeGestionPanier
        {
            get { return this._MethodeGestionPanier; }
            set { this._MethodeGestionPanier = value; }
        }
        public string NoPays { get { return this._NoPays; } }
        public string NoTransporteur { get { return this._NoTransporteur; } }
        /// <summary>
        /// Keyed by threshold, so a grid holds at most one tier per threshold; the lock on
        /// _PaliersTries guards this dictionary as well.
        /// </summary>
        private Dictionary<int, Palier> _Paliers = new Dictionary<int, Palier>();
        /// <summary>
        /// Kept sorted ascending by MontantPalier, which GetPalier depends on; each edit that adds
        /// or renumbers a tier re-sorts it.
        /// </summary>
        private List<Palier> _PaliersTries = new List<Palier>();


        private FraisDePort() { }

        /// <summary>
        /// Builds a grid with no tiers, the default TypePalier and an empty grid number, so saving
        /// it produces an insert.
        /// </summary>
        public static FraisDePort CreateNew(string NoTransporteur, string NoPays)
        {
            FraisDePort fp = new FraisDePort();

            fp._NoTransporteur = NoTransporteur;
            fp._NoPays = NoPays;

            return fp;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
        /// empty string.
        /// </summary>
        private static string _EscapeSQL(string Value)
        {
            if (Value == null)
                return "";

            return Value.Replace("'", "''");
        }

        public static FraisDePort[] LoadFromBase(ProgressTraitment LoadTraitment, ISqlConnectionsPool SqlPool, string NoTransporteur)
        {
            return _LoadFromBaseWithCondition(LoadTraitment, SqlPool, "no_si_transporteur = '" + _EscapeSQL(NoTransporteur) + "'");
        }

        /// <summary>
        /// Returns the first grid built for this carrier and country, or null when none matches.
        /// </summary>
        public static FraisDePort LoadFromBase(ProgressTraitment LoadTraitment, ISqlConnectionsPool SqlPool, string NoTransporteur, string NoPays)
        {
            FraisDePort[] fps = _LoadFromBaseWithCondition(LoadTraitment, SqlPool, "no_si_transporteur = '" + _EscapeSQL(NoTransporteur) + "' AND no_pays = '" + _EscapeSQL(NoPays) + "'");

            if (fps.Length > 0)
                return fps[0];
            return null;
        }
        /// <summary>
        /// Queries tiers only when some grid matched, limiting them to those grid numbers through
        /// an IN list and skipping quarantined rows. Both readers share the same dictionary through
        /// ContextReturnData, so the second handler can attach each tier to its grid. Each grid's
        /// tiers are sorted before the array is returned; the array is empty when nothing matches.
        /// </summary>
        private static FraisDePort[] _LoadFromBaseWithCondition(ProgressTraitment LoadTraitment, ISqlConnectionsPool SqlPool, string WhereCondition)
        {
            Dictionary<string, FraisDePort> fps = new Dictionary<string, FraisDePort>();

            // Chargement de la table de garde
            SQLDirectReader GestionsFP_Reader = new SQLDirectReader(SqlPool, "SELECT no_si_grille_fports, no_pays, no_si_transporteur, typepalier FROM si_grille_fports WHERE " + WhereCondition);
            GestionsFP_Reader.ContextReturnData = fps;
            GestionsFP_Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readFromBase_DatasTraitment);
            GestionsFP_Reader.Execute(LoadTraitment);

            // Chargement du détail des paliers
            if (fps.Count > 0)
            {
                // Chargement de la table de détail
                SQLDirectReader FraisDePort_Reader = new SQLDirectReader(SqlPool, "SELECT no_si_grille_fports, no_si_det_fports, valeurpalier, montantfrais FROM si_det_fports WHERE quarantaine = 0 AND no_si_grille_fports IN (" + StringSQL.GenerationIN(fps.Keys) + ")");
                FraisDePort_Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readGrilleFromBase_DatasTraitment);
                FraisDePort_Reader.ContextReturnData = fps;
                FraisDePort_Reader.Execute(LoadTraitment);
            }
            
            // Tri des paliers
            FraisDePort[] fpresult = new FraisDePort[fps.Count];
            int index = 0;

            foreach (FraisDePort fp in fps.Values)
            {
                fp._OrderPaliers();
                fpresult[index++] = fp;
            }

            // Retour
            return fpresult;
        }

        /// <summary>
        /// Rows for a grid not in the dictionary are ignored. valeurpalier becomes the int
        /// threshold and montantfrais the decimal fee, both copied into the Original fields so
        /// GetInstructionSave can detect later edits; a second row with the same threshold in one
        /// grid is discarded by _AddPalier.
        /// </summary>
        private static void readGrilleFromBase_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, FraisDePort> fps = (Dictionary<string, FraisDePort>)Reader.ContextReturnData;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                
                string NoGrille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_si_grille_fports"));

                if (fps.ContainsKey(NoGrille))
                {
                    FraisDePort fp = fps[NoGrille];
                    Palier pal = new Palier();

                    pal.NoPalier = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_si_det_fports"));
                    pal.MontantPalier = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("valeurpalier"));
                    pal.MontantPalierOriginal = pal.MontantPalier;
                    pal.Valeur = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("montantfrais"));
                    pal.ValeurOriginal = pal.Valeur;

                    fp._AddPalier(pal);
                }
            }
        }
        /// <summary>
        /// Creates one grid per row; when a grid number repeats, the first row is kept.
        /// </summary>
        private static void readFromBase_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, FraisDePort> fps = (Dictionary<string, FraisDePort>)Reader.ContextReturnData;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                FraisDePort fp = new FraisDePort();
                fp._No_Grille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_si_grille_fports"));
                fp._MethodeGestionPanier = (TypePalier)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("typepalier"));
                fp._NoPays = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_pays"));
                fp._NoTransporteur = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_si_transporteur"));

                if (!fps.ContainsKey(fp._No_Grille))
                    fps.Add(fp._No_Grille, fp);
            }
        }

        /// <summary>
        /// Copies Other's calculation method and makes this grid's live tiers match Other's. Tiers
        /// are copied into Supprs first because DropPalier removes unsaved tiers from
        /// _PaliersTries, which cannot change while being enumerated. Example: this grid has saved
        /// tiers 0 and 50, Other has 0 and 100; tier 0 is revived with Other's fee, 50 stays a
        /// zombie to be quarantined, and 100 is added as new.
        /// </summary>
        public void ReplaceWithGrid(FraisDePort Other)
        {
            lock(this._PaliersTries)
            lock(Other._PaliersTries)
            {
                this._MethodeGestionPanier = Other._MethodeGestionPanier;

                List<Palier> Supprs = new List<Palier>();
                foreach(Palier palier in this._PaliersTries)
                {
                    Supprs.Add(palier);
                }

                foreach(Palier palier in Supprs)
                {
                    this.DropPalier(palier.MontantPalier);
                }
                
                foreach(Palier palier in Other._PaliersTries)
                {
                    // Tiers dropped from Other are not copied. Revives a zombie tier with the
                    // same threshold rather than adding a duplicate.
                    if (!palier.Zombie)
                        this.ConfigurationPalier(palier.MontantPalier, palier.Valeur);
                }
            }
        }

        private void _OrderPaliers()
        {
            lock (this._PaliersTries)
                this._PaliersTries.Sort(Palier.CompareParMontant);
        }

        /// <summary>
        /// Ignores a tier whose threshold is already present; callers call _OrderPaliers afterwards
        /// to restore the order.
        /// </summary>
        private void _AddPalier(Palier palier)
        {
            lock (this._PaliersTries)
            {
                if (!this._Paliers.ContainsKey(palier.MontantPalier))
                {
                    this._Paliers.Add(palier.MontantPalier, palier);
                    this._PaliersTries.Add(palier);
                }
            }
        }

        /// <summary>
        /// A tier with a NoPalier exists in the database, so it is only flagged Zombie and stays in
        /// both collections for GetInstructionSave to quarantine; an unsaved tier leaves both. An
        /// unknown threshold is ignored.
        /// </summary>
        public void DropPalier(int MontantPalier)
        {
            lock (this._PaliersTries)
            {
                if (this._Paliers.ContainsKey(MontantPalier))
                {
                    Palier palier = this._Paliers[MontantPalier];

                    if (palier.NoPalier != "")
                    {
                        palier.Zombie = true;
                    }
                    else
                    {
                        this._Paliers.Remove(MontantPalier);
                        this._PaliersTries.Remove(palier);
                    }
                }
            }
        }

        /// <summary>
        /// Zombie tiers count as missing.
        /// </summary>
        public bool IsPalierExists(int MontantPalier)
        {
            lock (this._PaliersTries)
            {
                if (this._Paliers.ContainsKey(MontantPalier) && !this._Paliers[MontantPalier].Zombie)
                    return true;
            }

            return false;
        }

        public void ChangePalier(int MontantPalier, int NewMontantPalier)
        {
            // Does nothing if the tier is missing or dropped, or if a live tier has the new
            // threshold.
            if (!this.IsPalierExists(MontantPalier) || this.IsPalierExists(NewMontantPalier))
                return;

            lock (this._PaliersTries)
            {
                Palier palier = this._Paliers[MontantPalier];

                // Removed and re-added because the dictionary key is the threshold. A dropped
                // tier with the new threshold leaves the dictionary only, so saving still
                // quarantines it.
                this._Paliers.Remove(MontantPalier);
                this._PaliersTries.Remove(palier);
                this._Paliers.Remove(NewMontantPalier);
                palier.Zombie = false;
                // MontantPalierOriginal keeps the old threshold, so a saved tier renumbered here
                // yields an update when saved.
                palier.MontantPalier = NewMontantPalier;
                this._AddPalier(palier);
                this._OrderPaliers();
            }
        }

        /// <summary>
        /// Sets the fee for a threshold: an existing tier, even a zombie, is revived and updated;
        /// otherwise a new tier with an empty NoPalier is added, which saving will insert.
        /// </summary>
        public void ConfigurationPalier(int MontantPalier, decimal Valeur)
        {
            lock (this._PaliersTries)
            {
                Palier palier = null;
                if (this._Paliers.ContainsKey(MontantPalier))
                {
                    palier = this._Paliers[MontantPalier];
                }
                else
                {
                    palier = new Palier();
                    palier.MontantPalier = MontantPalier;
                    this._AddPalier(palier);
                }
                
                palier.Zombie = false;
                palier.Valeur = Valeur;

                this._OrderPaliers();
            }
        }

        /// <summary>
        /// The grid row instruction carries the tier instructions in its Instructions list: live
        /// unsaved tiers become inserts, saved zombies become quarantines, and saved tiers whose
        /// threshold or fee differs from the loaded values become updates. Unchanged saved tiers
        /// add nothing.
        /// </summary>
        public Instruction GetInstructionSave()
        {
            Instruction Result;

            if (this._No_Grille == "")
                Result = new InstructionInsert("si_grille_fports", new RepGestionBase.Replication.Field("no_pays", this._NoPays), new RepGestionBase.Replication.Field("no_si_transporteur", this._NoTransporteur), new RepGestionBase.Replication.Field("typepalier", Convert.ToInt32(this._MethodeGestionPanier)));
            else
                Result = new InstructionUpdate("si_grille_fports", new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("no_pays", this._NoPays), new RepGestionBase.Replication.Field("no_si_transporteur", this._NoTransporteur), new RepGestionBase.Replication.Field("typepalier", Convert.ToInt32(this._MethodeGestionPanier)) }, this._No_Grille);

            lock (this._PaliersTries)
            {
                foreach (Palier palier in this._PaliersTries)
                {
                    if (palier.NoPalier == "")
                    {
                        if (!palier.Zombie)
                            Result.Instructions.Add(new InstructionInsert("si_det_fports", new RepGestionBase.Replication.Field("no_si_grille_fports", this._No_Grille), new RepGestionBase.Replication.Field("valeurpalier", palier.MontantPalier), new RepGestionBase.Replication.Field("montantfrais", palier.Valeur)));
                    }
                    else
                    {
                        if (palier.Zombie)
                            Result.Instructions.Add(new InstructionQuarantaine("si_det_fports", palier.NoPalier, TypeQuarantaine.Enable));
                        else if ((palier.ValeurOriginal != palier.Valeur) || (palier.MontantPalier != palier.MontantPalierOriginal))
                            Result.Instructions.Add(new InstructionUpdate("si_det_fports", new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("no_si_grille_fports", this._No_Grille), new RepGestionBase.Replication.Field("valeurpalier", palier.MontantPalier), new RepGestionBase.Replication.Field("montantfrais", palier.Valeur) }, palier.NoPalier));
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Retourne le montant du palier correspondant à la valeur en entrée.
        /// </summary>
        /// <param name="Nombre">Valeur du montant du panier, du poids ou du nombre de produit selon la méthode de calcul des frais de port</param>
        /// <returns>Le montant du palier correspondant</returns>
        public decimal GetPalier(int Nombre)
        {
            // Walks the sorted tiers, skipping zombies, and keeps the last one whose threshold is
            // at or below Nombre. With live tiers 0→5.00, 50→3.00 and 100→0.00, Nombre 70 passes 0
            // and 50 and stops at 100, returning 3.00, while 150 returns 0.00 from tier 100. If
            // the first threshold is 10, Nombre 5 returns 0, as does a grid with no live tiers.
            lock (this._PaliersTries)
            {
                Palier pal = null;
                foreach (Palier palier in this._PaliersTries)
                {
                    if (palier.Zombie)
                        continue;

                    if (Nombre < palier.MontantPalier)
                    {
                        if (pal == null)
                            return 0;
                        else
                            return pal.Valeur;
                    }

                    pal = palier;
                }

                if (pal == null)
                    return 0;

                return pal.Valeur;
            }
        }
        /// <summary>
        /// Feeds GetPalier the order total including tax converted to int, the summed bulk or the
        /// summed quantity, according to MethodeGestionPanier; any other TypePalier value throws
        /// NotSupportedException.
        /// </summary>
        public decimal CalculFrais(CommandeClient Cde)
        {
            switch (this._MethodeGestionPanier)
            {
                case TypePalier.Valeur:
                    return this.GetPalier(Convert.ToInt32(Cde.TotalTTC));

                case TypePalier.Encombrement:
                    int Encombrement = 0;

                    foreach (LigneCommandeClient lcc in Cde)
                    {
                        foreach (DetailLigneCommandeClient dlcc in lcc)
                            Encombrement += dlcc.Qte_restante * dlcc.LigneCdeClient.Produit.Encombrement;
                    }

                    return this.GetPalier(Encombrement);

                case TypePalier.Qte:
                    int Qte = 0;

                    foreach (LigneCommandeClient lcc in Cde)
                    {
                        foreach (DetailLigneCommandeClient dlcc in lcc)
                            Qte += dlcc.Qte_restante;
                    }

                    return this.GetPalier(Qte);
            }

            throw new NotSupportedException(LoadResources.LoadPack.Translate("La méthode de calcul des paliers choisie est inconnue de la méthode CalculFrais(CommandeClient)"));
        }

        /// <summary>
        /// Yields tiers in threshold order, dropped ones included.
        /// </summary>
        public IEnumerator<Palier> GetEnumerator()
        {
            return this._PaliersTries.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._PaliersTries.GetEnumerator();
        }

        /// <summary>
        /// A threshold (MontantPalier) and the fee (Valeur) that applies from it upward. NoPalier
        /// is the database key and stays empty for tiers not loaded from the database; the Original
        /// fields hold the loaded values for change detection.
        /// </summary>
        public class Palier
        {
            public string NoPalier = "";
            public int MontantPalier;
            internal int MontantPalierOriginal;
            internal decimal ValeurOriginal;
            public decimal Valeur;
            public bool Zombie;

            public static int CompareParMontant(Palier x, Palier y)
            {
                if (x.MontantPalier < y.MontantPalier)
                    return -1;

                if (x.MontantPalier > y.MontantPalier)
                    return 1;

                return 0;
            }
        }
    }
}
