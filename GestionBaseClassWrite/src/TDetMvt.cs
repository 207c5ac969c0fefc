using TemplateObjet;
using RepCommon;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// liste des article d'un mouvements
    /// </summary>
    public class TDetMvts : TClassWrites<TDetMvt>
    {

    }
    /// <summary>
    /// Classe detmouvement 
    /// </summary>
    public class TDetMvt : TClassWrite
    {  
        #region Variables
        [NonWrited, NonReaded]
        internal RArticle _Article;

        [NonWrited, NonReaded]
        private TPaMonnaies _PaMonnaies;

        internal string _C_No_LigMvt;
        internal string _C_No_Article;
        internal int _C_Qt_Liv;
        internal decimal _C_PA_HC;
        internal decimal _C_PA;
        internal decimal _C_PV;

        internal decimal _C_PA_HC2;
        internal decimal _C_PA2;
        internal decimal _C_PV2;
        internal decimal _C_Taxe1;
        internal decimal _C_Taxe2;
        internal int _C_QteGratuite;


        internal string _I_No_DetMvt = "";

        private string _No_LibTaille;
        private decimal _PaModif = 0;
        private int _QteModif = 0;

        #endregion

        #region Acces

        /// <summary>
        /// Quantité de produit gratuit pour ce détails de produits
        /// </summary>
        public int QteGratuite { get { return _C_QteGratuite; } set { if (_C_QteGratuite != value) { _C_QteGratuite = value; _Modifier = true; } } }

        /// <summary>
        /// Prix d'achat monnaie
        /// </summary>
        public TPaMonnaies PaMonnaies { get { return _PaMonnaies; } set { _PaMonnaies = value; } }

        /// <summary>
        /// Qt a Modifier (en cas de contre Inventaire)
        /// </summary>
        public int QteModif { get { return _QteModif; } set { _QteModif = value; } }

        /// <summary>
        /// Pa a Modifier (en cas de contre Inventaire)
        /// </summary>
        public decimal PaModif { get { return _PaModif; } set { _PaModif = value; } }

        /// <summary>
        /// Libelle du niveau de taille
        /// </summary>
        public string No_LibTaille { get { return _No_LibTaille; } set { _No_LibTaille = value; } }
        /// <summary>
        /// Article en ce relatif
        /// </summary>
        public RArticle Article { get { return _Article; } }
        /// <summary>
        /// Numeo de la ligne de mouvement
        /// </summary>
        public string No_LigMvt { get { return _C_No_LigMvt; } set { if (_C_No_LigMvt != value.ToLower()) { _C_No_LigMvt = value.ToLower(); _Modifier = true; } } }
        /// <summary>
        /// Numéro de l'artcile
        /// </summary>
        public string No_Article { get { return _C_No_Article; } set { if (_C_No_Article != value.ToLower()) { _C_No_Article = value.ToLower(); _Modifier = true; } } }
        /// <summary>
        /// Quantité livrée
        /// </summary>
        public int Qt_Liv { get { return _C_Qt_Liv; } set { if (_C_Qt_Liv != value) { _C_Qt_Liv = value; _Modifier = true; } } }
        /// <summary>
        /// Prix achar HC
        /// </summary>
        public decimal PA_HC { get { return _C_PA_HC; } set { if (_C_PA_HC != value) { _C_PA_HC = value; _Modifier = true; } } }
        /// <summary>
        /// Prix d'achat
        /// </summary>
        public decimal PA { get { return _C_PA; } set { if (_C_PA != value) { _C_PA = value; _Modifier = true; } } }
        /// <summary>
        /// Prix de vente
        /// </summary>
        public decimal PV { get { return _C_PV; } set { if (_C_PV != value) { _C_PV = value; _Modifier = true; } } }
        /// <summary>
        /// Prix d'achat avant modification
        /// </summary>
        public decimal PA_HC2 { get { return _C_PA_HC2; } set { if (_C_PA_HC2 != value) { _C_PA_HC2 = value; _Modifier = true; } } }
        /// <summary>
        /// Prix d'achat avant modification
        /// </summary>
        public decimal PA2 { get { return _C_PA2; } set { if (_C_PA2 != value) { _C_PA2 = value; _Modifier = true; } } }
        /// <summary>
        /// Prix de vente avant modification
        /// </summary>
        public decimal PV2 { get { return _C_PV2; } set { if (_C_PV2 != value) { _C_PV2 = value; _Modifier = true; } } }
        /// <summary>
        /// Taxe sur le total du produit et ses frais
        /// </summary>
        public decimal Taxe1 { get { return _C_Taxe1; } set { if (_C_Taxe1 != value) { _C_Taxe1 = value; _Modifier = true; } } }
        /// <summary>
        /// Taxe sur le total du produit
        /// </summary>
        public decimal Taxe2 { get { return _C_Taxe2; } set { if (_C_Taxe2 != value) { _C_Taxe2 = value; _Modifier = true; } } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public TDetMvt()
        {

        }

        #endregion

        #region Write

        /// <summary>
        /// Force le noInterne
        /// </summary>
        /// <param name="no_interne">Nouveau no interne</param>
        public void SetNoInterne(string no_interne)
        {
            _I_No_DetMvt = no_interne;
        }

        /// <summary>
        /// Init l'article
        /// </summary>
        /// <param name="Article">Article</param>
        public void SetArticle(RArticle Article)
        {
            _Article = Article;
            if (_C_No_Article != _Article.No_Interne)
            {
                _C_No_Article = _Article.No_Interne;
                _Modifier = true;
            }
        }

        /// <summary>
        /// Indique les taxes à appliquer
        /// </summary>
        /// <param name="Taxes">Collection de taxe</param>
        public void SetTaxes(LTaxes Taxes)
        {
            Taxe1 = 1;
            Taxe2 = 1;
            foreach (LTaxe Taxe in Taxes)
            {
                switch (Taxe.TypeTaxe)
                {
                    // Sur la base du prix d'achat
                    case TypeTaxe.Inclus:
                        Taxe1 += Taxe.TauxTaxe.Taux;
                        break;
                    // Sur la base du prix HC
                    case TypeTaxe.Exclus:
                        Taxe2 += Taxe.TauxTaxe.Taux;
                        break;
                }
            }
        }

      
        /// <summary>
        /// Instructions à executer pour sauver la classe
        /// </summary>
        /// <returns>Objet Instructions remplis</returns>
        public override Instructions InstructionWrite()
        {
            Instructions Inst = new Instructions();
            Instructions MyInst = base.InstructionWrite();

            // Pour les articles
            if (_Article != null)
            {
                if ((_Article.Instruction != null) && (Instruction != null))
                    _Article.Instruction.Liens.Add(Instruction.IdInsttruction);
                else if ((_Article.Instruction == null) && (Instruction != null))
                {
                    // Creation de l'instruction de MAJ de l'article
                    Inst.Add(_Article.InstructionWrite());
                    _Article.Instruction.Liens.Add(Instruction.IdInsttruction);
                }

            }

            // Pour les prix en monnaie
            if (_PaMonnaies != null)
            {
                Inst.Add(_PaMonnaies.InstructionWrite());
                if (_Article != null)
                    if ((_Article.Instruction != null) && (_PaMonnaies.Instruction != null))
                        _Article.Instruction.Liens.Add(_PaMonnaies.Instruction.IdInsttruction);
            }

            Inst.Add(MyInst);
            return Inst;
        }

       
        #endregion

    }
}
