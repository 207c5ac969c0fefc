/*
 * Represents an order detail line with ordered, delivered, cancelled and free quantities, two sets
 * of purchase and sale prices, and two tax factors; each setter flags _Modifier on change. It also
 * caches the RArticle and TPaMonnaies it refers to, which InstructionWrite writes together with
 * the line and ties to it through instruction links. SetTaxes turns a tax list into multiplicative
 * factors. QteModif, PaModif and No_LibTaille are scratch values that never mark the line
 * modified.
 */
using RepCommon;
using RepGestionBase.Replication;
using System;


namespace GestionBase.ClassWrite
{
    public class TDetCde:TClassWrite
    {
        //Cache
        [NonWrited]
        [NonReaded]
        internal RArticle _Article;

        [NonWrited]
        [NonReaded]
        private TPaMonnaies _PaMonnaies;

        internal string _C_No_LigCde;
        internal string _C_No_Article;
        internal int _C_Qt_Cde;
        internal int _C_Qt_Liv;
        internal int _C_Qt_Ann;
        internal decimal _C_PA_HC;
        internal decimal _C_PA;
        internal decimal _C_PV;
        internal decimal _C_PA_HC2;
        internal decimal _C_PA2;
        internal decimal _C_PV2;
        internal decimal _C_Taxe1;
        internal decimal _C_Taxe2;
        internal int _C_QteGratuite;

        private string _No_LibTaille;
        private decimal _PaModif;
        private int _QteModif;

        public int QteGratuite
        {
            get { return _C_QteGratuite; }
            set
            {
                if (_C_QteGratuite != value)
                {
                    _C_QteGratuite = value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// A plain reference: setting it does not mark the line modified, yet InstructionWrite
        /// writes it whenever it is set.
        /// </summary>
        public TPaMonnaies PaMonnaies
        {
            get { return _PaMonnaies; }
            set { _PaMonnaies = value; }
        }

        //variable temporaire de traitement des articles
        public int QteModif { get { return _QteModif; } set { _QteModif = value; } }
        public decimal PaModif { get { return _PaModif; } set { _PaModif = value; } }
        public string No_LibTaille { get { return _No_LibTaille; } set { _No_LibTaille = value; } }
        public RArticle Article { get { return _Article; } }

        public string No_LigCde
        {
            get { return _C_No_LigCde; }
            set
            {
                // The number is stored lowercased, and comparing against the lowercased value
                // means a case-only change is not flagged; null throws from ToLower.
                if (_C_No_LigCde != value.ToLower())
                {
                    _C_No_LigCde = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public string No_Article
        {
            get { return _C_No_Article; }
            set
            {
                if (_C_No_Article != value.ToLower())
                {
                    _C_No_Article = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public int Qt_Cde
        {
            get { return _C_Qt_Cde; }
            set
            {
                if (_C_Qt_Cde != value)
                {
                    _C_Qt_Cde = value;
                    _Modifier = true;
                }
            }
        }

        public int Qt_Liv
        {
            get { return _C_Qt_Liv; }
            set
            {
                if (_C_Qt_Liv != value)
                {
                    _C_Qt_Liv = value;
                    _Modifier = true;
                }
            }
        }

        public int Qt_Ann
        {
            get { return _C_Qt_Ann; }
            set
            {
                if (_C_Qt_Ann != value)
                {
                    _C_Qt_Ann = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PA_HC
        {
            get { return _C_PA_HC; }
            set
            {
                if (_C_PA_HC != value)
                {
                    _C_PA_HC = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PA
        {
            get { return _C_PA; }
            set
            {
                if (_C_PA != value)
                {
                    _C_PA = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PV
        {
            get { return _C_PV; }
            set
            {
                if (_C_PV != value)
                {
                    _C_PV = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PA_HC2
        {
            get { return _C_PA_HC2; }
            set
            {
                if (_C_PA_HC2 != value)
                {
                    _C_PA_HC2 = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PA2
        {
            get { return _C_PA2; }
            set
            {
                if (_C_PA2 != value)
                {
                    _C_PA2 = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PV2
        {
            get { return _C_PV2; }
            set
            {
                if (_C_PV2 != value)
                {
                    _C_PV2 = value;
                    _Modifier = true;
                }
            }
        }

        public decimal Taxe1
        {
            get { return _C_Taxe1; }
            set
            {
                if (_C_Taxe1 != value)
                {
                    _C_Taxe1 = value;
                    _Modifier = true;
                }
            }
        }

        public decimal Taxe2
        {
            get { return _C_Taxe2; }
            set
            {
                if (_C_Taxe2 != value)
                {
                    _C_Taxe2 = value;
                    _Modifier = true;
                }
            }
        }

        internal string _I_No_DetCde = "";

        public TDetCde()
        {
        }

        /// <summary>
        /// Sets the internal number without touching _Modifier, so the assignment is not itself
        /// counted as a change.
        /// </summary>
        public void SetNoInterne(string no_interne)
        {
            _I_No_DetCde = no_interne;
        }

        public void SetArticle(RArticle Article)
        {
            _Article = Article;

            // The article's No_Interne is copied straight into the field, bypassing the No_Article
            // setter and its lowercasing; a null Article throws here.
            if (_C_No_Article != _Article.No_Interne)
            {
                _C_No_Article = _Article.No_Interne;
                _Modifier = true;
            }
        }

        public void SetTaxes(LTaxes Taxes)
        {
            // Both factors restart at 1, so a type absent from the list leaves a neutral
            // multiplier; an empty list gives 1 and 1.
            Taxe1 = 1;
            Taxe2 = 1;
            foreach (LTaxe item in Taxes)
            {
                switch (item.TypeTaxe)
                {
                    case TypeTaxe.Inclus:
                        // Taxe1 takes the included tax and Taxe2 the excluded one as 1 + rate, so
                        // a Taux of 0.2 gives 1.2. With several entries of the same type the last
                        // one wins, and other types are ignored.
                        Taxe1 = item.TauxTaxe.Taux + 1;
                        break;
                    case TypeTaxe.Exclus:
                        Taxe2 = item.TauxTaxe.Taux + 1;
                        break;
                    default:
                        break;
                }
            }
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions result = new Instructions();
            // The base write runs first so that this line's Instruction exists for the link ids
            // below, but its instructions are added to the result last.
            Instructions res = base.InstructionWrite();
            if (_Article != null)
            {
                // If the article already has an instruction, only this line's id is added to its
                // links. If not, the article is written now and its instructions are placed ahead
                // of the line's. When this line produced no Instruction, the article is neither
                // written nor linked.
                if (_Article.Instruction != null && Instruction != null)
                {
                    _Article.Instruction.Liens.Add(Instruction.IdInsttruction);
                }
                else if (_Article.Instruction == null && Instruction != null)
                {
                    result.Add(_Article.InstructionWrite());
                    _Article.Instruction.Liens.Add(Instruction.IdInsttruction);
                }
            }

            if (_PaMonnaies != null)
            {
                // InstructionWrite is called on the currency prices whenever they are set; their
                // id is linked to the article only if both have instructions.
                result.Add(_PaMonnaies.InstructionWrite());
                if (_Article != null && _Article.Instruction != null && _PaMonnaies.Instruction != null)
                {
                    _Article.Instruction.Liens.Add(_PaMonnaies.Instruction.IdInsttruction);
                }
            }

            // Resulting order: article instructions, then currency-price instructions, then this
            // line's own.
            result.Add(res);
            return result;
        }
    }
}
