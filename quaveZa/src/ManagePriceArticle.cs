/*
 * Keeps the prices of one article, identified by shop and size under a parent criterion, and turns
 * edits into database instructions. Internal SetPrices and AddTarificationEtPV load the purchase,
 * average and cost prices and one sale price per tarification, each with its original. The public
 * setters then edit these prices and keep the multiplier in step. Enregistrer writes only what
 * differs into article and prix_tarification, and MiseAJourPAMP builds a separate average-price
 * update.
 */
using System.Collections.Generic;
using RepGestionBase.Replication;
using JaldaNex;
using TemplateObjet.ParamsControl.TypeParametre;

namespace quaveZa
{
    public class ManagePriceArticle
    {
        #region Declarations

        /// <summary>
        /// Gives access to user parameters and rights through Parent, and supplies NoCritere for
        /// the writes.
        /// </summary>
        private readonly ManagePriceCritere _Parent;
        private readonly string _NoArticle;
        private readonly string _NoMagasin;
        private readonly string _NoTaille;

        /// <summary>
        /// Each price keeps its loaded value beside the edited one; only internal SetPrices sets
        /// the originals, and the flags and Enregistrer compare the pairs.
        /// </summary>
        private decimal _PA_HC;
        private decimal _PA_HC_Origine;

        private decimal _PAMP;
        private decimal _PAMP_Origine;

        private decimal _PR;
        private decimal _PR_Origine;

        /// <summary>
        /// Ratio of sale price to purchase price; it has no original and is never written by
        /// Enregistrer.
        /// </summary>
        private decimal _Multiplicateur;

        /// <summary>
        /// Keyed by tarification number; an entry with an empty NoPrixTarification has no
        /// prix_tarification row yet and is inserted on save.
        /// </summary>
        private Dictionary<string, PrixVente> _PVParTarification = new Dictionary<string, PrixVente>();

        private Arrondi _Arrondi
        {
            get
            {
                return this._Parent.Parent.UserParams.Comportement.Arrondi;
            }
        }

        #endregion

        #region Propriétés

        public string NoArticle
        {
            get
            {
                return this._NoArticle;
            }
        }

        public string NoMagasin
        {
            get
            {
                return this._NoMagasin;
            }
        }

        public string NoTaille
        {
            get
            {
                return this._NoTaille;
            }
        }

        /// <summary>
        /// True when any of the three purchase-side prices differs from its loaded value; a change
        /// of multiplier alone does not count.
        /// </summary>
        public bool PAsHaveBeenModified
        {
            get
            {
                return this._PA_HC != this._PA_HC_Origine
                    || this._PAMP != this._PAMP_Origine
                    || this._PR != this._PR_Origine;
            }
        }

        /// <summary>
        /// Reads each entry's stored flag rather than comparing prices.
        /// </summary>
        public bool PVsHaveBeenModified
        {
            get
            {
                foreach (PrixVente pv in this._PVParTarification.Values)
                    if (pv.TarifHasBeenModified)
                        return true;

                return false;
            }
        }

        #endregion

        #region Constructeur

        internal ManagePriceArticle(ManagePriceCritere parent, string noArticle, string noMagasin, string noTaille)
        {
            this._Parent = parent;
            this._NoArticle = noArticle;
            this._NoMagasin = noMagasin;
            this._NoTaille = noTaille;
        }

        #endregion

        #region Prices

        /// <summary>
        /// Returns 0 for PVS, and for PV when the tarification is unknown; noTarification is read
        /// only for PV, where a null key makes the dictionary throw ArgumentNullException.
        /// </summary>
        public decimal GetPrice(TypePrix typePrix, string noTarification)
        {
            decimal price = 0;

            switch (typePrix)
            {
                case TypePrix.PAHC:
                    {
                        price = this._PA_HC;
                        break;
                    }
                case TypePrix.PAMP:
                    {
                        price = this._PAMP;
                        break;
                    }
                case TypePrix.PR:
                    {
                        price = this._PR;
                        break;
                    }
                case TypePrix.PV:
                    {
                        if (this._PVParTarification.ContainsKey(noTarification))
                            price = this._PVParTarification[noTarification].PV;

                        break;
                    }
                case TypePrix.Multiplicateur:
                    {
                        price = this._Multiplicateur;
                        break;
                    }
            }

            return price;

        }

        internal void SetPrices(decimal pahc, decimal pamp, decimal pr)
        {
            this._PA_HC = pahc;
            this._PA_HC_Origine = pahc;
            this._PAMP = pamp;
            this._PAMP_Origine = pamp;
            this._PR = pr;
            this._PR_Origine = pr;
        }

        /// <summary>
        /// Edits one price and keeps the multiplier consistent; prix is ignored for Multiplicateur,
        /// and multiplicateur is read only for PAHC and Multiplicateur.
        /// </summary>
        public void SetPrices(TypePrix typePrix, string noTarification, decimal multiplicateur, decimal prix)
        {
            switch (typePrix)
            {
                case TypePrix.PAHC:
                    {
                        this._PA_HC = prix;

                        // The sale price stays as it is and the multiplier follows: with PV 30 and
                        // a new PA 12 it becomes 2.5. With no PV, a nonzero PA takes the given
                        // multiplier only if none is set yet.
                        decimal pv = this.GetPrice(TypePrix.PV, noTarification);

                        if (pv != 0)
                        {
                            if (this._PA_HC != 0)
                                this._Multiplicateur = pv / this._PA_HC;
                        }
                        else if (prix != 0 && this._Multiplicateur == 0)
                            this._Multiplicateur = multiplicateur;

                        break;
                    }
                case TypePrix.PAMP:
                    {
                        this._PAMP = prix;
                        break;
                    }
                case TypePrix.PR:
                    {
                        this._PR = prix;
                        break;
                    }
                case TypePrix.PV:
                    {
                        this.SetPVForTarification(noTarification, prix);

                        // Dividing only when PA is nonzero avoids a division by zero: PV 25 over
                        // PA 10 gives 2.5, while PA 0 resets the multiplier to 0.
                        if (this._PA_HC != 0)
                            this._Multiplicateur = prix / this._PA_HC;
                        else
                            this._Multiplicateur = 0;

                        break;
                    }
                case TypePrix.Multiplicateur:
                    {
                        // The sale price is derived from PA and rounded to TailleDecimal places by
                        // the configured Arrondi, e.g. PA 12.34 times 2.2 is 27.148 before
                        // rounding; the multiplier is stored as given, not recomputed from the
                        // rounded price.
                        this.SetPVForTarification(noTarification, this._Arrondi.Round((this._PA_HC * multiplicateur), this._Parent.Parent.UserParams.Comportement.TailleDecimal));
                        this._Multiplicateur = multiplicateur;
                        break;
                    }
            }

        }

        /// <summary>
        /// An unknown tarification is added with no row number and an original of 0, so it counts
        /// as modified unless pv is 0. For a known one the flag is recomputed, so setting the
        /// original price back clears it.
        /// </summary>
        public void SetPVForTarification(string noTarification, decimal pv)
        {
            if (!this._PVParTarification.ContainsKey(noTarification))
            {
                this.AddTarificationEtPV(noTarification, "", pv, 0);
                
                return;
            }

            this._PVParTarification[noTarification].PV = pv;
            this._PVParTarification[noTarification].TarifHasBeenModified = (this._PVParTarification[noTarification].PV != this._PVParTarification[noTarification].PVorigine);
        }

        /// <summary>
        /// Does nothing when the tarification is already present, so the first loaded entry wins.
        /// </summary>
        public void AddTarificationEtPV(string noTarification, string no_prixTarification, decimal pv, decimal pvOrigine)
        {
            if (!this._PVParTarification.ContainsKey(noTarification))
            {
                PrixVente pvTarif = new PrixVente(no_prixTarification, pv, pvOrigine);
                this._PVParTarification.Add(noTarification, pvTarif);
            }
        }

        #endregion

        #region Updates

        /// <summary>
        /// Returns the top-level list; tarification instructions go into _InstructionArticle, which
        /// is the article instruction's own list, or the top-level list when no article instruction
        /// is built.
        /// </summary>
        public Instructions Enregistrer()
        {
            Instructions _Instructions = new Instructions();
            Instructions _InstructionArticle = null;

            List<Field> _Fields = new List<Field>();

            #region update article

            // Only changed prices become fields; the cost price _PR is stored in column pa.
            if (this._PA_HC != this._PA_HC_Origine)
                _Fields.Add(new Field("pa_hc", this._PA_HC));

            // Cost price is written only with the right on cost prices (PR_Modification), and
            // average price only with the right on average prices (PAMP_Modification); purchase
            // price needs no right.
            if (this._Parent.Parent.UserRights.ContainsAll(new CSTRights[] { CSTRights.PR_Modification }) && this._PR != this._PR_Origine)
                _Fields.Add(new Field("pa", this._PR));

            if (this._Parent.Parent.UserRights.ContainsAll(new CSTRights[] { CSTRights.PAMP_Modification }) && this._PAMP != this._PAMP_Origine)
                _Fields.Add(new Field("pamp", this._PAMP));

            if (_Fields.Count > 0)
            {
                Instruction insArticle = null;

                // An empty article number means there is no article row yet, so one is inserted
                // with the first purchase price and its criterion, shop and size.
                if (this._NoArticle != "")
                    insArticle =  new InstructionUpdate("article", _Fields.ToArray(), this._NoArticle);
                else
                {
                    _Fields.Add(new Field("premier_pa", this._PA_HC));
                    _Fields.Add(new Field("no_critmod", this._Parent.NoCritere));
                    _Fields.Add(new Field("no_magasin", this._NoMagasin));
                    _Fields.Add(new Field("no_libtaille", this._NoTaille));

                    insArticle = new InstArticle(_Fields.ToArray());
                }

                _Instructions.Add(insArticle);
                // Later tarification instructions are added to this instruction's own
                // Instructions, so they are nested under it.
                _InstructionArticle = insArticle.Instructions;
            }
            else if (this._NoArticle != "")
            {
                _Fields.Add(new Field("no_critmod", this._Parent.NoCritere));
                _Fields.Add(new Field("no_magasin", this._NoMagasin));
                _Fields.Add(new Field("no_libtaille", this._NoTaille));
                Instruction insArticle = new InstructionUpdate("article", _Fields.ToArray(), this._NoArticle);
                _Instructions.Add(insArticle);
                _InstructionArticle = insArticle.Instructions;
            }
            else
                _InstructionArticle = _Instructions;

            #endregion

            #region update prix_tarification

            foreach (KeyValuePair<string, PrixVente> pair in this._PVParTarification)
            {
                Instruction insTarif = null;

                // A tarification without a row number is always inserted; one with a row is
                // updated only when its price differs from the loaded one, otherwise it is
                // skipped.
                if(pair.Value.NoPrixTarification == "")
                {
                    insTarif = new InstructionInsert("prix_tarification", new Field[] { new Field("no_article", this._NoArticle), new Field("no_tarification", pair.Key),  new Field("pv", pair.Value.PV) });

                }
                else if (pair.Value.PV != pair.Value.PVorigine)
                    insTarif = new InstructionUpdate("prix_tarification", new Field[] { new Field("no_article", this._NoArticle), new Field("no_tarification", pair.Key),  new Field("pv", pair.Value.PV) }, pair.Value.NoPrixTarification);

                if (insTarif != null)
                    _InstructionArticle.Add(insTarif);
            }

            #endregion

            return _Instructions;
        }

        /// <summary>
        /// Returns null when the user lacks the average-price right or the price is unchanged;
        /// otherwise it updates pamp on every article row with this shop and criterion, so all
        /// sizes get the same value.
        /// </summary>
        public Instruction MiseAJourPAMP()
        {
            Instruction _Instructions = null;

            if (this._Parent.Parent.UserRights.ContainsAll(new CSTRights[] { CSTRights.PAMP_Modification }) && this._PAMP != this._PAMP_Origine)
            {
                string tableUpdate = "article";
                Field[] updateFields = new Field[] { new Field("pamp", this._PAMP) };
                // The two where fields are listed in the order of the {0} and {1} placeholders.
                string condition = "no_magasin = '{0}' AND no_critmod = '{1}'";
                Field[] where = new Field[] { new Field("no_magasin", this._NoMagasin), new Field("no_critmod", this._Parent.NoCritere) };

                _Instructions = new InstructionUpdateWithCondition(tableUpdate, updateFields, condition, where);

            }

            return _Instructions;
        }

        #endregion

        #region PrixVente

        /// <summary>
        /// Mutable holder for one tarification price; TarifHasBeenModified is set here and
        /// afterwards only by SetPVForTarification.
        /// </summary>
        private class PrixVente
        {
            public string NoPrixTarification;
            public decimal PV;
            public decimal PVorigine;
            public bool TarifHasBeenModified;

            public PrixVente(string noPrixTarif, decimal pv, decimal pvOrigine)
            {
                this.NoPrixTarification = noPrixTarif;
                this.PV = pv;
                this.PVorigine = pvOrigine;
                this.TarifHasBeenModified = pv != pvOrigine;
            }
        }
        #endregion
    }
}
