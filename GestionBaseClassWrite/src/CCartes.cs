/*
 * Loads, edits and writes loyalty cards, their store links and dated tax rates through the
 * TClassWrite base. An LCartes factory turns a member, client family, card number or code into a
 * filter on carte and reads the matching cards through the caller's SQLDirectReader. It then runs
 * a second query on the same connection that copies a currency symbol onto each card from the
 * stores accepting its type. LCarte setters raise _Modifier only on a real change, and IsValide
 * tests a store and sale date against the type's options, renewing some expired cards.
 * TCarteMagasin writes itself as a link row keyed by card type and store.
 */
using System;
using System.Collections.Generic;


using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Tax rate that applies to a tax from a given date.
    /// </summary>
    public class LTauxTaxe : TClassWrite
    {
        internal string _I_No_TauxTaxe = "";
        internal string _C_No_Taxe;
        internal DateTime _C_Date = DateTime.MinValue;
        internal decimal _C_Taux;
        /// <summary>
        /// Stays MinValue until SetDate_Ref is called.
        /// </summary>
        internal DateTime _Date_Ref = DateTime.MinValue;
        /// <summary>
        /// Read-only here. SetDate_Ref is the only way to change it, and it rebuilds AddOn at the
        /// same time.
        /// </summary>
        public DateTime Date_Ref
        {
            get { return this._Date_Ref; }
        }

        /// <summary>
        /// AliasTaxe must be the alias of the tax table in the surrounding query, since the
        /// condition compares against its no_taxe column. Neither field set here raises _Modifier,
        /// so changing the reference date alone does not make the rate modified.
        /// </summary>
        public void SetDate_Ref(DateTime Date_Ref, string AliasTaxe)
        {
            this._Date_Ref = Date_Ref;
            // Restricts each tax to its non-quarantined rate with the latest date on or before
            // Date_Ref. Example: with rates dated day 1 and day 180 and a reference of day 75, the
            // day 1 rate is chosen.
            this.AddOn = string.Format("{1}.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{0}' AND tt.no_taxe = {2}.no_taxe AND tt.quarantaine = '{3}') AND {1}.no_taxe = {2}.no_taxe", StringSQL.FormatSQLDate(this._Date_Ref), this.GetAliasTable(), AliasTaxe, 0);
        }

        /// <summary>
        /// Each property setter in this file follows this rule: store the value and raise _Modifier
        /// only when it differs, so reassigning the current value leaves the object unmodified.
        /// </summary>
        public string No_Taxe
        {
            get { return this._C_No_Taxe; }
            set
            {
                if (this._C_No_Taxe != value)
                {
                    this._C_No_Taxe = value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime Date
        {
            get { return this._C_Date; }
            set
            {
                if (this._C_Date != value)
                {
                    this._C_Date = value;
                    this._Modifier = true;
                }
            }
        }

        /// <summary>
        /// Decimal equality ignores scale, so assigning 5.00 over a stored 5.0 is not a change.
        /// </summary>
        public decimal Taux
        {
            get { return this._C_Taux; }
            set
            {
                if (this._C_Taux != value)
                {
                    this._C_Taux = value;
                    this._Modifier = true;
                }
            }
        }
        
    }

    /// <summary>
    /// Each factory doubles single quotes in its string argument and treats null as empty before
    /// quoting it in the filter. Example: a'b in CreateOnMembre gives carte.no_membre = 'a''b', and
    /// null gives carte.no_membre = ''.
    /// </summary>
    public class LCartes : TClassWrites<LCarte>
    {
        /// <summary>
        /// Each factory loads the matching cards and then fills in their currency symbols.
        /// </summary>
        public static LCartes CreateOnMembre(string No_Membre, SQLDirectReader Source)
        {
            LCartes Ls = new LCartes();
            // AddSymbole reuses this same Source and takes its connection for the symbol query.
            Ls.Traitment = Source;
            Ls.Read("carte.no_membre = '" + (No_Membre ?? "").Replace("'", "''") + "'");
            AddSymbole(Ls, Source);
            return Ls;
        }
        public static LCartes CreateToFamilleClient(string No_FamilleClient, SQLDirectReader Source)
        {
            LCartes Ls = new LCartes();
            Ls.Traitment = Source;
            // Only the cards of members flagged as chef in the client family are loaded.
            Ls.Read(string.Format("carte.no_membre IN (SELECT m.no_membre FROM membre AS m WHERE m.no_familleclient = '{0}' AND m.chef = 'true')", (No_FamilleClient ?? "").Replace("'", "''")));
            AddSymbole(Ls, Source);
            return Ls;
        }

        public static LCartes CreateOnCarte(string No_Carte, SQLDirectReader Source)
        {
            LCartes Ls = new LCartes();
            Ls.Traitment = Source;
            Ls.Read("carte.no_carte = '" + (No_Carte ?? "").Replace("'", "''") + "'");
            AddSymbole(Ls, Source);
            return Ls;
        }

        /// <summary>
        /// Because of the LEFT JOIN, a code with no card link contributes a NULL no_carte, which IN
        /// never matches, so such a code loads no card.
        /// </summary>
        public static LCartes CreateOnCode(string Ean, SQLDirectReader Source)
        {
            LCartes Ls = new LCartes();
            Ls.Traitment = Source;
            // Loads the cards reached through a code row equal to Ean, limited by the client code
            // condition.
            Ls.Read(string.Format("carte.no_carte IN(SELECT cc.no_carte FROM code AS c LEFT JOIN codecarte AS cc ON(c.no_code = cc.no_code) WHERE c.code = '{0}' AND ({1}))", (Ean ?? "").Replace("'", "''"), RepCommon.ConditionCode.RetourWhereClient("c")));
            AddSymbole(Ls, Source);
            return Ls;
        }

        /// <summary>
        /// Fills Symbole from the currency of the stores that accept each card type. An empty list
        /// skips the query.
        /// </summary>
        private static void AddSymbole(LCartes Cartes, SQLDirectReader Source)
        {
            if (Cartes.Count > 0)
            {
                // L holds one entry per card, so a card type shared by several cards is listed
                // once for each of them.
                List<string> L = new List<string>();
                foreach (LCarte Carte in Cartes)
                    L.Add(Carte.No_TypeCarte);

                // The WHERE on ca.no_typecarte drops rows where the LEFT JOINs found no card store
                // link, so only currencies of stores tied to a listed type come back. Column 0 is
                // the symbol and column 1 the card type, the order in which read_DatasTraitment
                // reads them.
                SQLDirectReader Read = new SQLDirectReader(Source.SQLConnection, string.Format("SELECT DISTINCT mon.symbole, ca.no_typecarte FROM monnaies AS mon LEFT JOIN magasin AS m ON(m.no_monnaies = mon.no_monnaies) LEFT JOIN cartemagasin AS ca ON(ca.no_magasin = m.no_magasin) WHERE ca.no_typecarte IN({0})", StringSQL.GenerationIN(L)));
                // The handler is attached before Execute, and the cards travel as the first item
                // of the context array, which the handler casts back.
                Read.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(read_DatasTraitment);
                Read.Execute(Source, new object[] {Cartes});
            }
        }

        private static void read_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Index 0 of the context array passed to Execute is the LCartes being filled.
            LCartes Cartes = (LCartes)((object[])Reader.ContextDatas)[0];
            // Maps each card type to the first symbol read for it.
            Dictionary<string, string> Temp = new Dictionary<string, string>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // When one card type spans stores with different currencies, the first symbol read
                // wins.
                if (!Temp.ContainsKey(SqlDataResult.DataReader.GetString(1)))
                    Temp.Add(SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetString(0));
            }

            // The symbol is written to the field directly, so filling it does not raise _Modifier
            // on the card.
            foreach (LCarte Carte in Cartes)
            {
                // Cards whose type has no match keep an empty symbol.
                if (Temp.ContainsKey(Carte.No_TypeCarte))
                    Carte._Symbole = Temp[Carte.No_TypeCarte];
            }
        }

    }

    /// <summary>
    /// Loyalty card: counters, totals, validity and discount, plus its member, codes and type.
    /// </summary>
    public class LCarte :TClassWrite
    {
        internal string _I_No_Carte = "";
        internal string _C_No_Membre;
        internal string _C_No_TypeCarte;
        /// <summary>
        /// Defaults to MaxValue, so the card never expires until a date is set.
        /// </summary>
        internal DateTime _C_Date_Validite = DateTime.MaxValue;
        internal int _C_N_Article;
        internal decimal _C_Vente;
        internal int _C_N_Passage;
        internal decimal _C_Montant_Cadeaux;
        internal decimal _C_Total_Vente;
        internal decimal _C_Total_Article;
        internal decimal _C_Total_Passage;
        internal int _C_N_Point;
        internal DateTime _C_Date_Passage = DateTime.MinValue;
        internal DateTime _C_Date_Emit = DateTime.MinValue;
        internal decimal _C_P_Rem;
        internal int _C_Flag=0;

        /// <summary>
        /// Raised by _Reset when IsValide renews the card. Nothing in this class clears it.
        /// </summary>
        internal bool Reset=false;

        /// <summary>
        /// The related objects are created with the card, so the Membre, CodeCartes and TypeCarte
        /// getters return these instances rather than null.
        /// </summary>
        internal LMembre _Membre = new LMembre();
        internal TCodeCartes _CodeCartes = new TCodeCartes();
        [NonWrited]
        internal TTypeCarte _TypeCarte = new TTypeCarte();
        /// <summary>
        /// Set by LCartes.read_DatasTraitment after a factory read, and read-only through Symbole.
        /// </summary>
        internal string _Symbole="";
        
        public string Symbole
        {
            get { return this._Symbole; }
        }

        public TTypeCarte TypeCarte
        {
            get
            {
                return this._TypeCarte;
            }
        }

        public TCodeCartes CodeCartes
        {
            get
            {
                return this._CodeCartes;
            }
        }

        public LMembre Membre
        {
            get
            {
                return this._Membre;
            }
        }

        public string No_Membre
        {
            get { return this._C_No_Membre; }
            set {
                if (this._C_No_Membre != value) {
                    this._C_No_Membre = value;
                    this._Modifier = true;
                }
            }
        }

        public string No_TypeCarte
        {
            get { return this._C_No_TypeCarte; }
            set
            {
                if (this._C_No_TypeCarte != value)
                {
                    this._C_No_TypeCarte = value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime Date_Validite
        {
            get { return this._C_Date_Validite; }
            set
            {
                if (this._C_Date_Validite != value)
                {
                    this._C_Date_Validite = value;
                    this._Modifier = true;
                }
            }
        }

        public int N_Article
        {
            get { return this._C_N_Article; }
            set
            {
                if (this._C_N_Article != value)
                {
                    this._C_N_Article = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal Vente
        {
            get { return this._C_Vente; }
            set
            {
                if (this._C_Vente != value)
                {
                    this._C_Vente = value;
                    this._Modifier = true;
                }
            }
        }

        public int N_Passage
        {
            get { return this._C_N_Passage; }
            set
            {
                if (this._C_N_Passage != value)
                {
                    this._C_N_Passage = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal Montant_Cadeaux
        {
            get { return this._C_Montant_Cadeaux; }
            set
            {
                if (this._C_Montant_Cadeaux != value)
                {
                    this._C_Montant_Cadeaux = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal Total_Vente
        {
            get { return this._C_Total_Vente; }
            set
            {
                if (this._C_Total_Vente != value)
                {
                    this._C_Total_Vente = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal Total_Article
        {
            get { return this._C_Total_Article; }
            set
            {
                if (this._C_Total_Article != value)
                {
                    this._C_Total_Article = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal Total_Passage
        {
            get { return this._C_Total_Passage; }
            set
            {
                if (this._C_Total_Passage != value)
                {
                    this._C_Total_Passage = value;
                    this._Modifier = true;
                }
            }
        }

        public int N_Point
        {
            get { return this._C_N_Point; }
            set
            {
                if (this._C_N_Point != value)
                {
                    this._C_N_Point = value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime Date_Passage
        {
            get { return this._C_Date_Passage; }
            set
            {
                if (this._C_Date_Passage != value)
                {
                    this._C_Date_Passage = value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime Date_Emit
        {
            get { return this._C_Date_Emit; }
            set
            {
                if (this._C_Date_Emit != value)
                {
                    this._C_Date_Emit = value;
                    this._Modifier = true;
                }
            }
        }

        public decimal P_Rem
        {
            get
            {
                // A forced default percentage on the card type overrides the stored value. The
                // setter still stores and flags the value.
                GestionBase.Carte.TRemise Rem = this.TypeCarte.OptionCarte as GestionBase.Carte.TRemise;
                // An OptionCarte of another kind gives null from the as cast, so only a TRemise
                // that forces its percentage overrides the stored value. Example: stored 5 with a
                // forced default of 10 reads as 10, and with forcing off it reads 5.
                if (Rem != null && Rem.ForcerPourcentageDefaut)
                    return Rem.PourcentageDefaut;

                return this._C_P_Rem;
            }
            set
            {
                if (this._C_P_Rem != value)
                {
                    this._C_P_Rem = value;
                    this._Modifier = true;
                }
            }
        }

        public int Flag
        {
            get
            {
                return this._C_Flag;
            }
            set
            {
                if (this._C_Flag != value)
                {
                    this._C_Flag = value;
                    this._Modifier = true;
                }
            }
        }

        public LCarte()
        {
            // LEFT joins let a card load even without a type or accepting stores.
            this._TypeCarte.Jointure = "LEFT";
            this._TypeCarte._CarteMagasins.Jointure = "LEFT";
        }

        /// <summary>
        /// Returns false for a store that does not accept the card type. A card that is not
        /// expired, or has MinValue as its date, is valid. Otherwise some validity modes renew the
        /// card. Renewal changes Date_Validite and resets the counters, so the card becomes
        /// modified.
        /// </summary>
        public bool IsValide(string No_Magasin, DateTime DateVte) 
        {
            // A type with no store links also returns false here, since MagasinExist then finds no
            // match.
            if (this.TypeCarte.CarteMagasins.MagasinExist(No_Magasin))
            {
                // An equal date and time still counts as valid. The comparison includes the time
                // of day: a limit at midnight on the 10th is earlier than a sale at 14:00 that
                // day, so that sale goes on to the renewal checks.
                if (this.Date_Validite >= DateVte || this.Date_Validite == DateTime.MinValue)
                    return true;
                
                if (this.TypeCarte.OptionCarte.Validite == GestionBase.Carte.Validite.RelativeVente)
                {
                    // Example: with NbJour = 30, the card becomes valid until the sale date plus
                    // 30 days.
                    this.Date_Validite = DateVte.AddDays(Convert.ToDouble(this.TypeCarte.OptionCarte.NbJour));
                    // The new date and the counter resets all go through property setters, so
                    // renewal raises _Modifier.
                    this._Reset();
                    return true;
                }

                if (this.TypeCarte.OptionCarte.Validite == GestionBase.Carte.Validite.Fix && this.TypeCarte.OptionCarte.AutoModifValidite)
                {
                    this.Date_Validite = FormatDate.ScriptDate(DateVte, this.TypeCarte.OptionCarte.ScriptDate);
                    this._Reset();
                    return true;
                }
                // This renewal extends from the sale date exactly as RelativeVente does. In this
                // method the only difference is the AutoModifValidite requirement.
                if (this.TypeCarte.OptionCarte.Validite == GestionBase.Carte.Validite.RelativeCreation && this.TypeCarte.OptionCarte.AutoModifValidite)
                {
                    this.Date_Validite = DateVte.AddDays(Convert.ToDouble(this.TypeCarte.OptionCarte.NbJour));
                    this._Reset();
                    return true;
                }
            }
            // Reached for an unaccepted store, or for an expired card whose mode does not renew,
            // such as Aucune or Fix without AutoModifValidite.
            return false;
        }

        /// <summary>
        /// Zeroes the period counters but keeps the Total_ fields, then sets Reset.
        /// </summary>
        private void _Reset()
        {
            // Each counter goes through its setter, so only counters that were nonzero raise
            // _Modifier. Reset is a plain field and does not raise it.
            this.Vente = 0.0m;
            this.N_Article = 0;
            this.N_Passage = 0;
            this.N_Point = 0;
            this.Montant_Cadeaux = 0.0m;
            this.Reset = true;
        }
    }

    public class TCarteMagasins : TClassWrites<TCarteMagasin>
    {
        /// <summary>
        /// Linear scan over the loaded links. A null No_Magasin matches only a link whose
        /// No_Interne is also null.
        /// </summary>
        public bool MagasinExist(string No_Magasin)
        {
            foreach (TCarteMagasin Temp in this)
            {
                // Exact, case-sensitive match on the store's internal number.
                if (Temp.No_Interne == No_Magasin)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Link between a card type and a store. Both fields feed the link row built by
    /// InstructionWrite.
    /// </summary>
    public class TCarteMagasin : TClassWrite
    {
        internal string _C_No_TypeCarte;
        internal string _I_No_Magasin;

        public string No_TypeCarte
        {
            get {return this._C_No_TypeCarte;}
            set
            {
                if (this._C_No_TypeCarte != value)
                {
                    this._C_No_TypeCarte = value;
                    this._Modifier = true;
                }
            }
        }

        public string No_Magasin
        {
            get {return this._I_No_Magasin;}
            set
            {
                if (this._I_No_Magasin != value)
                {
                    this._I_No_Magasin = value;
                    this._Modifier = true;
                }
            }
        }

        /// <summary>
        /// RIGHT join by default. LCarte sets its type's collection of these links to LEFT.
        /// </summary>
        public TCarteMagasin():base()
        {
            this.Jointure = "RIGHT";
        }

        /// <summary>
        /// Every call returns exactly one InstInsLien, whether or not either field changed.
        /// </summary>
        public override Instructions InstructionWrite()
        {
        	AutoClean();
        	
        	Instructions Instructions = new Instructions();
        	
        	// Writes a link row keyed by both fields instead of the base write.
        	Instructions.Add(new InstInsLien( this.GetNameTable(), new Field[] { new Field("No_TypeCarte", this._C_No_TypeCarte), new Field("No_Magasin", this._I_No_Magasin) }));
        	
            return Instructions;
        }
    }
}
