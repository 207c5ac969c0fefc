/*
 * Models one dettra row: two article numbers (C and D), three quantities, four prices and four tax
 * factors, each setter setting _Modifier only on a change. The constructor joins article on
 * No_ArticleC, so the libtaille can be reached through that article and exposed as No_LibTaille.
 * SetArticle attaches an RArticle, and InstructionWrite places the article's instructions ahead of
 * the line's own and links them. SetTaxes turns two tax lists into the factor columns.
 */
using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionSQL;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TDetTra : TClassWrite
    {
        /// <summary>
        /// Neither read from nor written as a dettra column; it is set only through SetArticle and,
        /// when present, written as its own instructions by InstructionWrite.
        /// </summary>
        [NonReaded]
        [NonWrited]
        internal RArticle _Article;
        internal string _C_No_LigTra;
        internal string _C_No_ArticleC;
        internal string _C_No_ArticleD;
        internal int _C_Qt_T;
        internal int _C_Qt_D;
        internal int _C_Qt_A;
        internal decimal _C_PAD;
        internal decimal _C_PVD;
        internal decimal _C_PAC;
        internal decimal _C_PVC;
        internal decimal _C_TaxeD1;
        internal decimal _C_TaxeD2;
        internal decimal _C_TaxeC1;
        internal decimal _C_TaxeC2;

        internal string _I_No_DetTra = "";
        /// <summary>
        /// Plain state with no column prefix and no _Modifier handling, so changing PaModif or
        /// QteModif does not mark the row as modified.
        /// </summary>
        private decimal _PaModif;
        private int _QteModif;
        /// <summary>
        /// Linked through the AddOn condition set in the constructor and marked NonWrited, so
        /// setting No_LibTaille changes only this object.
        /// </summary>
        [NonWrited]
        private TLibTaille _LibTaille = new TLibTaille();

        public int QteModif
        {
            get
            {
                return this._QteModif;
            }
            set
            {
                this._QteModif = value;
            }
        }
        public decimal PaModif
        {
            get
            {
                return this._PaModif;
            }
            set
            {
                this._PaModif = value;
            }
        }
        public string No_LibTaille
        {
            get
            {
                return _LibTaille.No_LibTaille;
            }
            set
            {
                _LibTaille.No_LibTaille = value;
            }
        }
        public string No_LigTra
        {
            get
            {
                return this._C_No_LigTra;
            }
            set
            {
                // Line and article numbers are lower-cased before the compare and the store, so
                // "ABC" over a stored "abc" is not a change. A null value throws on ToLower.
                if (this._C_No_LigTra != value.ToLower())
                {
                    this._C_No_LigTra = value.ToLower();
                    this._Modifier = true;
                }
            }
        }
        public string No_ArticleC
        {
            get
            {
                return this._C_No_ArticleC;
            }
            set
            {
                if (this._C_No_ArticleC != value.ToLower())
                {
                    this._C_No_ArticleC = value.ToLower();
                    this._Modifier = true;
                }
            }
        }
        public string No_ArticleD
        {
            get
            {
                return this._C_No_ArticleD;
            }
            set
            {
                if (this._C_No_ArticleD != value.ToLower())
                {
                    this._C_No_ArticleD = value.ToLower();
                    this._Modifier = true;
                }
            }
        }
        /// <summary>
        /// Reflï¿½te la quantitï¿½ du produit mouvementï¿½
        /// </summary>
        public int Qt_T
        {
            get
            {
                return this._C_Qt_T;
            }
            set
            {
                if (this._C_Qt_T != value)
                {
                    this._C_Qt_T = value;
                    this._Modifier = true;
                }
            }
        }
        /// <summary>
        /// Reflï¿½te la quantitï¿½ debitï¿½e du produit (approvisionnement positif).
        /// </summary>
        public int Qt_D
        {
            get
            {
                return this._C_Qt_D;
            }
            set
            {
                if (this._C_Qt_D != value)
                {
                    this._C_Qt_D = value;
                    this._Modifier = true;
                }
            }
        }
        /// <summary>
        /// Reflï¿½te la quantitï¿½ approvisionnï¿½e du produit (approvisionnement positif).
        /// </summary>
        public int Qt_A
        {
            get
            {
                return this._C_Qt_A;
            }
            set
            {
                if (this._C_Qt_A != value)
                {
                    this._C_Qt_A = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal PAD
        {
            get
            {
                return this._C_PAD;
            }
            set
            {
                if (this._C_PAD != value)
                {
                    this._C_PAD = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal PVD
        {
            get
            {
                return this._C_PVD;
            }
            set
            {
                if (this._C_PVD != value)
                {
                    this._C_PVD = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal PAC
        {
            get
            {
                return this._C_PAC;
            }
            set
            {
                if (this._C_PAC != value)
                {
                    this._C_PAC = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal PVC
        {
            get
            {
                return this._C_PVC;
            }
            set
            {
                if (this._C_PVC != value)
                {
                    this._C_PVC = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal TaxeD1
        {
            get
            {
                return this._C_TaxeD1;
            }
            set
            {
                if (this._C_TaxeD1 != value)
                {
                    this._C_TaxeD1 = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal TaxeD2
        {
            get
            {
                return this._C_TaxeD2;
            }
            set
            {
                if (this._C_TaxeD2 != value)
                {
                    this._C_TaxeD2 = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal TaxeC1
        {
            get
            {
                return this._C_TaxeC1;
            }
            set
            {
                if (this._C_TaxeC1 != value)
                {
                    this._C_TaxeC1 = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal TaxeC2
        {
            get
            {
                return this._C_TaxeC2;
            }
            set
            {
                if (this._C_TaxeC2 != value)
                {
                    this._C_TaxeC2 = value;
                    this._Modifier = true;
                }
            }
        }
        public RArticle Article
        {
            get
            {
                return _Article;
            }
        }

        /// <summary>
        /// The libtaille condition refers to the article alias that AddJoin brings in through
        /// No_ArticleC, so the two strings must stay in step.
        /// </summary>
        public TDetTra()
        {
            AddJoin = "LEFT JOIN article ON(article.no_article = dettra.no_articlec)";
            _LibTaille.AddOn = "libtaille.no_libtaille = article.no_libtaille";
        }

        /// <summary>
        /// Writes the field directly: No_ArticleC takes the article's No_Interne without
        /// lower-casing and without setting _Modifier.
        /// </summary>
        public void SetArticle(RArticle article)
        {
            _Article = article;
        	_C_No_ArticleC = article.No_Interne;
        }

        /// <summary>
        /// Sets the row key directly; this does not mark the row as modified either.
        /// </summary>
        public void SetNoInterne(string no_interne)
        {
            _I_No_DetTra = no_interne;
        }

        /// <summary>
        /// Each factor starts at 1 (no tax) and becomes Taux + 1 for the last tax of its type in
        /// the list. A Taux of 0.2 marked Inclus in TaxesD gives TaxeD1 = 1.2, while TaxeD2 stays 1
        /// if TaxesD has no Exclus tax.
        /// </summary>
        public void SetTaxes(LTaxes TaxesD, LTaxes TaxesC)
        {
            TaxeD1 = 1;
            TaxeD2 = 1;
            TaxeC1 = 1;
            TaxeC2 = 1;
        	foreach(LTaxe taxe in TaxesD) {
                // Tax types other than Inclus and Exclus leave the factors unchanged.
                switch (taxe.TypeTaxe)
                {
        			case TypeTaxe.Inclus:
                        TaxeD1 = taxe.TauxTaxe.Taux + 1;
        				break;
                    case TypeTaxe.Exclus:
                        TaxeD2 = taxe.TauxTaxe.Taux + 1;
        				break;
        		}
            }

            foreach(LTaxe taxe in TaxesC) {
                switch (taxe.TypeTaxe)
                {
        			case TypeTaxe.Inclus:
                        TaxeC1 = taxe.TauxTaxe.Taux + 1;
        				break;
                    case TypeTaxe.Exclus:
                        TaxeC2 = taxe.TauxTaxe.Taux + 1;
        				break;
        		}
            }
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions List = new Instructions();
            // The line's own instructions are built first but added last, so the article's
            // instructions come before them in the returned list.
            Instructions sList = base.InstructionWrite();
            if(_Article != null) {
                _Article.Transfert = true;
                List.Add(_Article.InstructionWrite());
                // The link is made only when the article produced instructions and both sides have
                // an Instruction. The article's instruction then lists this line's IdInsttruction
                // in its Liens.
                if(List.Count > 0 && _Article.Instruction != null && Instruction != null) {
                    _Article.Instruction.Liens.Add(Instruction.IdInsttruction);
                }
            }
            List.Add(sList);
            return List;
        }
    }
}
