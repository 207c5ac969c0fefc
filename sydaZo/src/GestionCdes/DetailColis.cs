/*
 * Represents one line of a parcel: how many units of one customer order detail went into a Colis,
 * and which profile prepared them. It keeps the values as loaded in _OriginData and the working
 * values in _CurrentData; Sauvegarde compares the two to give an insert for a new record, an
 * update with only the changed columns, or null. ChangeQty is the checked way to change the
 * quantity and also moves the order detail's shipped quantity, while UnBug changes the quantity
 * with no checks and then locks the object against ChangeQty.
 */
using System;
using RepGestionBase.Replication;

namespace sydaZo.GestionCdes
{
    public class DetailColis
    {
        /// <summary>
        /// Stays empty for a detail that was never saved; Sauvegarde uses the empty value to choose
        /// an insert over an update.
        /// </summary>
        private string _NoSiColisDet = "";
        public string NoDetailColis { get { return this._NoSiColisDet; } }

        private Colis _ParentColis;
        private DetailLigneCommandeClient _DetailCdeClient;

        public DetailLigneCommandeClient DetailCdeClient
        {
            get
            {
                return this._DetailCdeClient;
            }
        }

        public Colis Colis
        {
            get
            {
                return this._ParentColis;
            }
        }

        /// <summary>
        /// Filled only by the internal constructor; for a new detail it keeps its defaults, which
        /// Sauvegarde never reads since it inserts.
        /// </summary>
        private readonly DetailColisData _OriginData = new DetailColisData();
        /// <summary>
        /// Set by UnBug; once true, every ChangeQty call throws.
        /// </summary>
        private bool _DoNotPermitModifyColis = false;
        private readonly DetailColisData _CurrentData = new DetailColisData();

        public InfosReaders.InfosProfil Preparateur
        {
            get
            {
                return this._CurrentData.Preparateur;
            }
            set
            {
                this._CurrentData.Preparateur = value;
            }
        }

        public int QteLiv
        {
            get
            {
                return this._CurrentData.QteLiv;
            }
        }

        public DateTime DateBeep
        {
            get
            {
                return this._CurrentData.DateBeep;
            }
        }

        /// <summary>
        /// A new, unsaved detail starts with QteLiv 0 and no preparer; ChangeQty sets the preparer,
        /// which Sauvegarde requires.
        /// </summary>
        public DetailColis(Colis Colis, DetailLigneCommandeClient DetailCdeClient)
        {
            this._ParentColis = Colis;
            this._DetailCdeClient = DetailCdeClient;
        }

        /// <summary>
        /// Both snapshots get the same values, so Sauvegarde finds nothing to update until a value
        /// changes.
        /// </summary>
        internal DetailColis(Colis Colis, string NoDetailColis, DetailLigneCommandeClient DetailCdeClient, InfosReaders.InfosProfil ProfilPreparateur, int QteLiv)
            : this(Colis, DetailCdeClient)
        {
            this._NoSiColisDet = NoDetailColis;
            this._CurrentData.QteLiv = QteLiv;
            this._OriginData.QteLiv = QteLiv;
            this._CurrentData.Preparateur = ProfilPreparateur;
            this._OriginData.Preparateur = ProfilPreparateur;
        }

        /// <summary>
        /// Builds the instruction without running it; the caller executes it.
        /// </summary>
        public Instruction Sauvegarde()
        {
            if (this._DetailCdeClient == null)
            {
                throw new ArgumentException(LoadResources.LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "DetailCdeClient");
            }
            if (this._CurrentData.Preparateur == null)
            {
                throw new ArgumentException(LoadResources.LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "ProfilPreparateur");
            }

            if (this._NoSiColisDet == "")
            {
                //FIRST SAVE !!!!!!
                return new InstructionInsert("si_colisdet",
                    new Field("no_si_colis", this._ParentColis.NoColis),
                    new Field("no_si_detcdecli", this._DetailCdeClient.NoDetail),
                    new Field("no_profil", this._CurrentData.Preparateur.NoProfil),
                    new Field("qte_liv", this._CurrentData.QteLiv)
                );
            }
            else
            {
                Fields Updates = new Fields();

                if (this._CurrentData.Preparateur.NoProfil != this._OriginData.Preparateur.NoProfil)
                {
                    Updates.Add(new Field("no_profil", this._CurrentData.Preparateur.NoProfil));
                }
                if (this._CurrentData.QteLiv != this._OriginData.QteLiv)
                {
                    Updates.Add(new Field("qte_liv", this._CurrentData.QteLiv));
                }
                if (Updates.Count > 0)
                {
                    return new InstructionUpdate("si_colisdet", Updates, this._NoSiColisDet);
                }
                // Null means nothing changed and there is nothing to run.
                return null;
            }
        }

        public void UnBug(int Qte)
        {
            // Adds Qte without the range checks of ChangeQty and without touching Qte_exp or
            // DateBeep.
            this._CurrentData.QteLiv += Qte;
            this._DoNotPermitModifyColis = true;
        }

        public void ChangeQty(int Qte)
        {
            if (this._DoNotPermitModifyColis)
            {
                throw new Exception(LoadResources.LoadPack.Translate("Vous ne pouvez pas modifier ce colis !"));
            }

            if (this._DetailCdeClient == null)
            {
                throw new ArgumentException(LoadResources.LoadPack.Translate("Une propriété obligatoire au changement du colis n'a pas été renseignée"), "DetailCdeClient");
            }
            // Set before the checks below, so a rejected change still leaves the order's current
            // profile as preparer.
            this.Preparateur = this._ParentColis.Commande.CurrentProfil;

            // For example with QteLiv 3, Qte -3 brings it to 0 and is allowed, while Qte -5 would
            // give -2 and is rejected.
            if (this._CurrentData.QteLiv + Qte < 0)
                throw new ArgumentException(LoadResources.LoadPack.Translate("Vous ne pouvez pas retirer plus d'articles du colis qu'il n'y en a déjà !"), "Qte");
            // Only the amount added is compared to what remains to ship; with Qte_restante 2, Qte
            // 3 is refused.
            if (Qte > this._DetailCdeClient.Qte_restante)
                throw new ArgumentException(LoadResources.LoadPack.Translate("Vous ne pouvez pas livrer plus d'articles que le client n'en a commandé !"), "Qte");

            this._CurrentData.QteLiv += Qte;
            // Keeps the order detail's shipped quantity in step with the parcel.
            this._DetailCdeClient.Qte_exp += Qte;
            this._CurrentData.DateBeep = DateTime.Now;
        }

        private class DetailColisData
        {
            public int QteLiv = 0;
            public InfosReaders.InfosProfil Preparateur = null;
            /// <summary>
            /// A fixed early date that stands until ChangeQty records the current time.
            /// </summary>
            public DateTime DateBeep = new DateTime(2001, 1, 1);
        }
    }
}
