using RepGestionSQL;
using RepGestionBase;
using GestionBase;
using GestionBase.ClassWrite;
using InfosReaders;
using RepGestionBase.Replication;

namespace quaveZa
{
    /// <summary>
    /// Une ligne d'un prix de solde pour un article d'un magasin et d'une taille
    /// </summary>
    public class ManagePriceArticleSolde
    {
        // le parent
        private readonly ManagePriceCritereSolde _Parent;
        private readonly string _NoArticle;
        private readonly string _NoMagasin;
        private string _NoCritmod;
        private readonly string _NoTaille;
        /// <summary>
        /// _PVsOrigine keeps the loaded clearance price and is used to detect a change.
        /// </summary>
        private decimal _PR, _PV, _PVs, _PVsOrigine;

        /// <summary>
        /// Retourne la référence à l'objet géré
        /// </summary>
        public string NoArticle { get { return _NoArticle; } }
        /// <summary>
        /// Retourne la référence à l'objet géré
        /// </summary>
        public string NoMagasin { get { return _NoMagasin; } }
        /// <summary>
        /// Retourne la référence à l'objet géré
        /// </summary>
        public string NoCritmod{ get { return _NoCritmod; } }
        /// <summary>
        /// Retourne la référence à l'objet géré
        /// </summary>
        public string NoTaille { get { return _NoTaille; } }

        private readonly string _NoPrixSolde = "";

        internal ManagePriceArticleSolde(ManagePriceCritereSolde parent, string noPrixSolde, 
            string noArticle, string noMagasin, string noCritmod, string noTaille)
        {
            _Parent = parent;
            _NoPrixSolde = noPrixSolde;
            _NoArticle = noArticle;
            _NoCritmod = noCritmod;
            _NoMagasin = noMagasin;
            _NoTaille = noTaille;
        }

        /// <summary>
        /// Permet de récuperer un champ de la base de données
        /// </summary>
        /// <param name="typePrix">Le type de prix à modifier</param>
        /// <returns></returns>
        public decimal GetPrice(TypePrix typePrix)
        {
            switch(typePrix)
            {
                case TypePrix.PR:     return _PR;
                case TypePrix.PV:     return _PV;
                case TypePrix.PVS: return _PVs;
                // Any other price type reads as 0.
                default: return 0;
            }
        }

        /// <summary>
        /// Permet de définir un prix dans une table temporaire (génerée par le fournisseur en cours)

        /// </summary>
        internal void SetPrices(decimal pr, decimal pv, decimal pvs)
        {
            _PR = pr;
            _PV = pv;
            _PVs = pvs;
            // Resets the origin too. Calling this after an edit discards the pending change.
            _PVsOrigine = pvs;
        }

        /// <summary>
        /// Permet de définir un prix dans une table temporaire (génerée par le fournisseur en cours)

        /// </summary>
        /// <param name="typePrix">Le type de prix à modifier</param>
        /// <param name="prix">Le prix</param>
        public void SetPrices(TypePrix typePrix, decimal prix)
        {
            // Only the clearance price is editable. Other types are ignored.
            switch (typePrix)
            {
                case TypePrix.PVS:
                    {
                        _PVs = prix; 
                        break;
                    }
            }
        }

        internal void UpdateNoCritere(string newNoCritere)
        {
            _NoCritmod = newNoCritere;
        }

        // si 100% on retourne true, sinon false
        internal bool IAm100Pourcent()
        {
            // The discount rate is 1 minus PVS over PV. For example, PV 50 and PVS 50 give 0 and
            // return true, while PVS 40 gives 0.2 and returns false. A zero PV or PVS also returns
            // true.
            decimal pour100 = 0;
            if (_PV != 0 && _PVs != 0)
                pour100 = 1 - (_PVs / _PV);
            return (pour100 == 0);
        }

        /// <summary>
        /// Permet d'enregistrer la modification des prix au niveau du client 
        /// </summary>
        /// <returns>L'instruction à écrire dans la base de données</returns>
        public RepGestionBase.Replication.Instruction Enregistrer()
        {
            RepGestionBase.Replication.Instruction instruction = null;

            RepGestionBase.Replication.Field[] fields =
                new RepGestionBase.Replication.Field[]
                {
                new RepGestionBase.Replication.Field("no_entsol", _Parent.Parent.NoEntsol),
                new RepGestionBase.Replication.Field("no_article", _NoArticle),
                new RepGestionBase.Replication.Field("no_tarification", _Parent.Parent.UserParams.Comportement.TarificationDefaut),
                new RepGestionBase.Replication.Field("pvs", _PVs),
                };
                
            // Without a prix_solde number a row is inserted. Otherwise that row is updated.
            if (_NoPrixSolde == null || _NoPrixSolde == "")
                instruction = new RepGestionBase.Replication.InstructionInsert("prix_solde", fields);
            else
                instruction = new RepGestionBase.Replication.InstructionUpdate("prix_solde", fields, _NoPrixSolde);

            // The instruction is always built but only returned when the price moved. Decimal
            // equality ignores scale, so 2.0 and 2.00 count as unchanged.
            if (_PVs != _PVsOrigine)
                return instruction;
            else
                return null;
        }
    }
}
