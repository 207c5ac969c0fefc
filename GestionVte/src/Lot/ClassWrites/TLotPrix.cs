/*
 * Holds the price of one article in a lot for a tariff, with setters that raise _Modifier only on
 * a real change. Its write step first adds the base class instructions. Then, when an attached
 * article already has an instruction, it records this row's instruction id among that article's
 * links.
 */
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionVte.Lot.ClassWrites
{
    public class TLotPrix: TClassWrite
    {
        internal string _C_No_Lot;
        internal string _C_No_Article;
        internal string _C_No_Tarification;
        internal decimal _C_Pv;
        internal string _I_No_LotPrix = "";

        [NonWrited]
        private RArticle _Article;

        private readonly TLotComposants _LotComposants = new TLotComposants();

        public RArticle Article
        {
            get { return _Article; }
            set { _Article = value; }
        }

        public TLotComposants LotComposants
        {
            get { return _LotComposants; }
        }

        public string No_Lot
        {
            get { return _C_No_Lot; }
            set
            {
                if (_C_No_Lot != value)
                {
                    _Modifier = true;
                    _C_No_Lot = value;
                }
            }
        }

        public string No_Article
        {
            get { return _C_No_Article; }
            set
            {
                if (_C_No_Article != value)
                {
                    _Modifier = true;
                    _C_No_Article = value;
                }
            }
        }

        public string No_Tarification
        {
            get { return _C_No_Tarification; }
            set
            {
                if (_C_No_Tarification != value)
                {
                    _Modifier = true;
                    _C_No_Tarification = value;
                }
            }
        }

        /// <summary>
        /// The comparison is by decimal value, so setting 10.00 over 10.0 counts as equal and
        /// leaves _Modifier untouched.
        /// </summary>
        public decimal Pv
        {
            get { return _C_Pv; }
            set
            {
                if (_C_Pv != value)
                {
                    _Modifier = true;
                    _C_Pv = value;
                }
            }
        }


        /// <summary>
        /// Sets the internal number without raising _Modifier.
        /// </summary>
        public void SetNoInterne(string No_Interne)
        {
            _I_No_LotPrix = No_Interne;
        }


        public override Instructions InstructionWrite()
        {
            Instructions ShemaInstructions = new Instructions();
            ShemaInstructions.Add(base.InstructionWrite());

            // The link reads base.Instruction only after the base write above has run; with no
            // article, or no article instruction, the link is skipped and only the base
            // instructions are returned.
            if(_Article != null && _Article.Instruction != null)
                _Article.Instruction.Liens.Add(base.Instruction.IdInsttruction);

            
            return ShemaInstructions;
        }

  
    }
}
