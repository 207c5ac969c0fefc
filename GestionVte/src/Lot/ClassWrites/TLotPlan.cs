/*
 * Records a lot plan and turns entered quantities and prices into the instructions that build lots
 * for it. Property setters set _Modifier only when a value really changes. GenerationInstruction
 * groups the entries by lot quantity and builds one TLot for each quantity. For each stock change
 * it also builds a stock movement document per store, with debit lines for the component articles
 * and credit lines for the lot article. It then returns the instructions in this order: the
 * movement documents, the plan, then the lots. PModele writes a model row, and for each empty
 * category it first writes a category row linked to that insert.
 */
using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionBase.Replication;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionSQL;

namespace GestionVte.Lot.ClassWrites
{
    /// <summary>
    /// Writable lot plan whose properties store their values in the _C_ fields and flag _Modifier
    /// on change.
    /// </summary>
    public  class TLotPlan: TClassWrite
    {
        /// <summary>
        /// Internal number of the plan, set only through SetNoInterne. While it is empty,
        /// InstructionWrite skips the link delete, and GenerationInstruction puts the lot
        /// instructions on the base instruction instead of into the returned batch.
        /// </summary>
        internal string _I_No_LotPlan = "";
        internal int _C_Maj = 0;
        internal DateTime _C_DateDebut = DateTime.MinValue;
        internal DateTime _C_DateFin = DateTime.MinValue;
        internal string _C_Libelle = "";

        /// <summary>
        /// Copied onto every movement document that GenerationInstruction creates for a store.
        /// </summary>
        public string No_Collection = "";
        public string Entmulti = "";

        /// <summary>
        /// Store links of the plan; when they have something to write for a plan that already has a
        /// number, the old LotPlanMagasin rows are deleted first.
        /// </summary>
        TLotPlanMagasins _LotPlanMagasins = new TLotPlanMagasins();
        public TLotPlanMagasins LotPlanMagasins { get { return this._LotPlanMagasins; } }

        public TLotPlan()
        {
        }


        /// <summary>
        /// Stored as an int and cast to OpMaj. The setter flags _Modifier only when the int value
        /// differs, so assigning the current value leaves the record unmodified; DateDebut, DateFin
        /// and Libelle follow the same rule.
        /// </summary>
        public OpMaj Maj
        {
            get { return (OpMaj)this._C_Maj; }
            set
            {
                if (this._C_Maj != (int)value)
                {
                    this._C_Maj = (int)value;
                    this._Modifier = true;
                }
            }
        }

        public DateTime DateDebut
        {
            set
            {
                if (this._C_DateDebut != value)
                {
                    this._C_DateDebut = value;
                    this._Modifier = true;
                }
            }
            get { return this._C_DateDebut; }
        }

        public DateTime DateFin
        {
            set
            {
                if (this._C_DateFin != value)
                {
                    this._C_DateFin = value;
                    this._Modifier = true;
                }
            }

            get { return this._C_DateFin; }
        }

        public string Libelle
        {
            set
            {
                if (this._C_Libelle != value)
                {
                    this._C_Libelle = value;
                    this._Modifier = true;
                }
            }
            get { return this._C_Libelle; }
        }

        public override Instructions InstructionWrite()
        {
            // AutoClean runs before anything is built, so the instructions below reflect the
            // cleaned state.
            this.AutoClean();
            Instructions Retour = new Instructions();
            // Both conditions are needed: an unsaved plan has no rows to delete, and unchanged
            // links must not be wiped. The delete is added before the base instructions so it runs
            // ahead of them.
            if (this._I_No_LotPlan.Length != 0 && this._LotPlanMagasins.IsCreateInstruction())
            {
                Retour.Add(new InstDeleteLien("LotPlanMagasin", this._I_No_LotPlan, "No_LotPlan"));
            }
            Retour.Add(base.InstructionWrite());

            return Retour;
        }

        /// <summary>
        /// Traitment must be set before Read, which loads the plan matching the filter on
        /// lotplan.no_lotplan.
        /// </summary>
        public static TLotPlan CreateLotPlan(string No_LotPlan, SQLDirectReader Source)
        {
            TLotPlan Retour = new TLotPlan();
            Retour.Traitment = Source;
            Retour.Read("lotplan.no_lotplan = " + No_LotPlan); ;
            return Retour;
        }


        /// <summary>
        /// Sets the number without flagging _Modifier, so it does not by itself cause a write.
        /// </summary>
        public void SetNoInterne(string No_Interne)
        {
            this._I_No_LotPlan = No_Interne;
        }

        /// <summary>
        /// Génère les instructions d'insertion des document et des ligne
        /// lié à la documnet d'entrée. Les instructions de la requete de mise à jour son retournées.
        /// Cette appel n'effectue pas de begintrans, roolback et commit transaction
        /// c'est à la charge de l'appelant d'entrée
        /// </summary>
        /// <param name="ListSaisieQte"> Saisie sur quantité </param>
        public Instructions GenerationInstruction(List<DonneeSaisieQte> ListSaisieQte, Dictionary<string, DonneeSaisieLot> DicSaisieQte, Dictionary<string, PEntMvt> DicEnt, PEntMvts EntMvts, bool Quantitatif)
        {
            // Collects the lot instructions; depending on the plan number, it ends up inside the
            // returned batch or on the base instruction.
            Instructions Retour = new Instructions();

            // List_Qte keeps each distinct lot quantity once, in first-seen order. Dico_LotQte
            // maps each quantity to its lot, null until one is built. Dico_NomLot keeps the first
            // non-empty lot number seen for a quantity.
            List<int> List_Qte = new List<int>();
            Dictionary<int, TLot> Dico_LotQte = new Dictionary<int, TLot>();
            Dictionary<int, string> Dico_NomLot = new Dictionary<int, string>();
            // Example: entries with QteLot 1, 3, 3 and lot numbers "", "L7", "L9" give List_Qte
            // [1, 3] and Dico_NomLot {3: "L7"}.
            foreach (DonneeSaisieLot data in DicSaisieQte.Values)
            {
                if (Dico_LotQte.ContainsKey(data.QteLot) == false)
                {
                    Dico_LotQte.Add(data.QteLot, null);
                    List_Qte.Add(data.QteLot);
                }

                if (data.No_Lot != "" && Dico_NomLot.ContainsKey(data.QteLot) == false)
                {
                    Dico_NomLot.Add(data.QteLot, data.No_Lot);
                }
            }

            // Size of the modele.code_modele column, used below to cut the generated model code.
            InfoTable modele = LienSGBDM.SGBDM.ListeConnexions.BaseSchema.ReturnObject("modele");
            DescriptionChamp champsModele = modele.Champs.ReturnObject("code_modele");
            // Every entry is tried against every lot quantity. The key has the form
            // store-quantity-size, e.g. store M1, quantity 3, size T2 gives "M1-3-T2", and
            // combinations that were not entered are skipped.
            foreach (DonneeSaisieQte Data in ListSaisieQte)
            {
                foreach (int Qte in List_Qte)
                {
                    string Key = string.Format("{0}-{1}-{2}", Data.No_Magasin, Qte, Data.No_LibTaille);
                    if (DicSaisieQte.ContainsKey(Key) == false)
                        continue;

                    // In quantity mode, lots start at 2 units, so quantities 1 and below are
                    // skipped; otherwise only quantities below 1 are skipped.
                    if (Qte <= 1 && Quantitatif)
                        continue;

                    if (Qte < 1 && Quantitatif == false)
                        continue;

                    DonneeSaisieLot DataAl = DicSaisieQte[Key];
                    //on ignore tous ce qui n'a pas changé
                    if (DataAl.NewPv == DataAl.Pv && (DataAl.NewQte - DataAl.Qte) == 0)
                        continue;

                    //on ignore tout ce qui a un prix a zero
                    if (DataAl.NewPv == 0)
                        continue;


                    // Every line of one quantity takes the lot number found for that quantity, so
                    // a line entered without a number joins the existing lot.
                    if (Dico_NomLot.ContainsKey(Qte))
                        DataAl.No_Lot = Dico_NomLot[Qte];

                    // The price starts at the old price DataAl.Pv and is changed to NewPv at the
                    // end of the iteration.
                    TPrix_Tarification PrixTarification = new TPrix_Tarification();
                    PrixTarification.No_Tarification = DataAl.No_Tarification;
                    PrixTarification.No_Article = DataAl.No_Article;
                    PrixTarification.PV = DataAl.Pv;
                    PrixTarification.ForceNew();

                    RArticle PArticle = new RArticle();
                    PArticle.No_LibTaille = Data.No_LibTaille;
                    PArticle.No_Magasin = DataAl.No_Magasin;
                    PArticle.No_Critmod = DataAl.No_Critmod;
                    PArticle.PA_HC = DataAl.Pa_HC;
                    PArticle.PA = DataAl.Pamp;
                    PArticle.SetNoArticle(DataAl.No_Article);

                    PArticle.PrixTarifications.Add(PrixTarification);
                    PArticle.ForceNew();

                    // One component per article making up the entry. An existing component number
                    // is looked up by store-size and left empty when not found.
                    TLotPrix LotPrix = new TLotPrix();
                    foreach (DonneeArticle DatArt in Data.DonneeArticle)
                    {
                        TLotComposant LotComposant = new TLotComposant();
                        LotComposant.No_CritMod = DatArt.No_CritMod;
                        LotComposant.No_LibTaille = DatArt.No_LibTaille;
                        LotComposant.No_LotPrix = DataAl.No_LotPrix;
                        LotComposant.Qte = DatArt.Qte;
                        string Cle = string.Format("{0}-{1}", DatArt.No_Magasin, DatArt.No_LibTaille);
                        if (DataAl.DicNo_LotComposant.ContainsKey(Cle))
                            LotComposant.SetNoInterne(DataAl.DicNo_LotComposant[Cle]);
                        else
                            LotComposant.SetNoInterne("");

                        LotPrix.LotComposants.Add(LotComposant);
                    }
                    //Gestion lotprix et lot
                    LotPrix.No_Article = DataAl.No_Article;
                    LotPrix.No_Lot = DataAl.No_Lot;
                    LotPrix.No_Tarification = DataAl.No_Tarification;
                    LotPrix.Pv = DataAl.Pv;
                    LotPrix.SetNoInterne(DataAl.No_LotPrix);
                    LotPrix.Article = PArticle;

                    // The lot and its model are built only the first time a quantity is reached.
                    // Later entries with the same quantity add their prices, articles and
                    // movements to the same lot.
                    if (Dico_LotQte[Qte] == null)
                    {
                        TLot Lot = new TLot();
                        Lot.Modele.CritMod.No_Collection = Data.No_Collection;
                        Lot.Modele.CritMod.No_Modele = DataAl.No_Modele;
                        Lot.Modele.CritMod.No_Niveau1 = Data.No_Niveau1;
                        Lot.Modele.CritMod.No_Niveau2 = Data.No_Niveau2;
                        Lot.Modele.CritMod.No_Niveau3 = Data.No_Niveau3;
                        Lot.Modele.CritMod.No_Niveau4 = Data.No_Niveau4;
                        Lot.Modele.CritMod.No_Saison = Data.No_Saison;
                        Lot.Modele.CritMod.No_SequencePhoto = "%nil%";
                        Lot.Modele.CritMod.Pm = Data.Pm;
                        Lot.Modele.CritMod.Libelle = Data.LibelleCrit;
                        Lot.Modele.CritMod.SetNoInterne(DataAl.No_Critmod);


                        // Quantity mode appends "-x" plus the quantity to the model code, cut to
                        // the column size minus the suffix length, e.g. "ABC" with quantity 4 gives "abc-x4".
                        if (Quantitatif)
                            Lot.Modele.Code_Modele = string.Format("{0}-x{1}", Data.Code_Modele.Substring(0, Math.Min(Data.Code_Modele.Length, Convert.ToInt32(champsModele.Taille) - ("-x" + Qte).Length)).ToLower(), Qte);
                        else
                            Lot.Modele.Code_Modele = Data.Code_Modele.Trim().Substring(0, Math.Min(Data.Code_Modele.Trim().Length, Convert.ToInt32(champsModele.Taille))).ToLower();

                        Lot.Modele.Libelle = Data.LibelleModele;
                        Lot.Modele.No_Categorie1 = Data.No_Categorie1;
                        Lot.Modele.No_Categorie2 = Data.No_Categorie2;
                        Lot.Modele.No_Categorie3 = Data.No_Categorie3;
                        Lot.Modele.No_Categorie4 = Data.No_Categorie4;
                        Lot.Modele.No_Etiquette = Data.No_Etiquette;
                        Lot.Modele.No_Grille_Taille = Data.No_Grille_Taille;
                        Lot.Modele.No_Groupe_Taxe = Data.No_Groupe_Taxe;
                        Lot.Modele.No_Marque = Data.No_Marque;
                        Lot.Modele.No_Sous_Famille = Data.No_Sous_famille;
                        Lot.Modele.SetNoInterne(DataAl.No_Modele);
                        // Marks the model as a lot model.
                        Lot.Modele.TypeModeles = TypeModeles.Lot;
                        Lot.Modele.ForceNew();

                        Lot.No_CritMod = DataAl.No_Critmod;
                        // Links the lot to the plan number, which is still empty for a plan that
                        // has not been saved.
                        Lot.No_LotPlan = this._I_No_LotPlan;
                        Lot.Qte = Qte;
                        Lot.SetNoInterne(DataAl.No_Lot);
                        Lot.ForceNew();
                        Dico_LotQte[Qte] = Lot;
                    }

                    // Movement lines are built only when the stock quantity changed; a price-only
                    // change goes straight to the price update below.
                    if (DataAl.NewQte != DataAl.Qte)
                    {
                        //Solution avec document
                        if (DicEnt.ContainsKey(Data.No_Magasin) == false)
                        {
                            // One document per store, kept in DicEnt so that later calls sharing
                            // the dictionary reuse it. It is added to EntMvts so that it is
                            // written ahead of the plan and lots, and it is attached to the lot's
                            // EntMvts only in the iteration that creates it.
                            PEntMvt DocHauteComplete = new PEntMvt();
                            DocHauteComplete.No_Fournisseur = "%nil%";
                            DocHauteComplete.No_Collection = this.No_Collection;
                            DocHauteComplete.Coef_Pa = 1;
                            DocHauteComplete.Date_Ent = DateTime.Today.Date;
                            DocHauteComplete.Flag_Type = TypeMvt.LOT;
                            DocHauteComplete.Entmulti = this.Entmulti;
                            DocHauteComplete.MAJ = -1;
                            DocHauteComplete.No_Magasin = Data.No_Magasin;
                            DocHauteComplete.Libelle = LoadResources.LoadPack.Translate("Transfert du stock des modèles dans les lots");
                            EntMvts.Add(DocHauteComplete);
                            DicEnt.Add(Data.No_Magasin, DocHauteComplete);

                            Dico_LotQte[Qte].EntMvts.Add(Data.No_Magasin, DicEnt[Data.No_Magasin]);
                        }

                        // One credit line per store and lot, reused for every size and entry of
                        // that store.
                        if (Dico_LotQte[Qte]._DicMvtCredits.ContainsKey(Data.No_Magasin) == false)
                        {
                            //pour chaque taille on génère la ligne d'entrée pour l'article saisi
                            PLigMvt LigMvtCredit = new PLigMvt();
                            LigMvtCredit.No_Magasin = Data.No_Magasin;
                            LigMvtCredit.No_Critmod = DataAl.No_Critmod;
                            LigMvtCredit.No_Entmvt = DicEnt[Data.No_Magasin].No_Interne;

                            Dico_LotQte[Qte]._DicMvtCredits.Add(Data.No_Magasin, LigMvtCredit);
                            Dico_LotQte[Qte].LigMvtCredits.Add(LigMvtCredit);
                        }

                        foreach (DonneeArticle DatArt in Data.DonneeArticle)
                        {
                            // One debit line per store and component crit-mod within the lot; each
                            // call adds a detail line to it.
                            string Cle = string.Format("{0}-{1}", Data.No_Magasin, DatArt.No_CritMod);
                            if (Dico_LotQte[Qte]._DicMvtDebs.ContainsKey(Cle) == false)
                            {
                                PLigMvt LigMvtDebit = new PLigMvt();
                                LigMvtDebit.No_Magasin = Data.No_Magasin;
                                LigMvtDebit.No_Critmod = DatArt.No_CritMod;
                                LigMvtDebit.No_Entmvt = DicEnt[Data.No_Magasin].No_Interne;

                                Dico_LotQte[Qte]._DicMvtDebs.Add(Cle, LigMvtDebit);
                                Dico_LotQte[Qte].LigMvtDebs.Add(LigMvtDebit);
                            }
                            TDetMvt DetDeb = new TDetMvt();
                            DetDeb.No_Article = DatArt.No_Article;
                            DetDeb.No_LibTaille = DatArt.No_LibTaille;
                            DetDeb.PA = DatArt.Pa;
                            DetDeb.PA_HC = DatArt.Pa_HC;
                            // Components leave stock in proportion to the lots made. Example:
                            // quantity going from 2 to 5 (a change of 3), a component quantity of
                            // 2 and a lot quantity of 4 gives Qt_Liv = -(3) * 2 * 4 = -24.
                            DetDeb.Qt_Liv = -(DataAl.NewQte - DataAl.Qte) * DatArt.Qte * Qte;
                            DetDeb.PV = DatArt.Pv;
                            Dico_LotQte[Qte]._DicMvtDebs[Cle].DetMvts.Add(DetDeb);

                        }

                        //credit
                        TDetMvt DetCred = new TDetMvt();
                        // The credit adds the change in lots, +3 in the example above, priced with
                        // purchase prices computed for the lot quantity and mode.
                        DetCred.No_Article = DataAl.No_Article;
                        DetCred.No_LibTaille = Data.No_LibTaille;
                        DetCred.PA_HC = BrowseSaisieQte.CalculQtePa_HC(Data, Qte, Quantitatif);
                        DetCred.PA = BrowseSaisieQte.CalculQtePamp(Data, Qte, Quantitatif);
                        DetCred.Qt_Liv = DataAl.NewQte - DataAl.Qte;
                        DetCred.PV = DataAl.NewPv;
                        DetCred.SetArticle(PArticle);
                        Dico_LotQte[Qte]._DicMvtCredits[Data.No_Magasin].DetMvts.Add(DetCred);

                    }

                    // Price and article are attached to the lot even without a stock change. The
                    // lines after this then set the new selling price and recalculate the purchase
                    // prices.
                    Dico_LotQte[Qte].LotPrixs.Add(LotPrix);
                    Dico_LotQte[Qte].Modele.CritMod.Articles.Add(PArticle);
                    //Mise à jour des prix saisie
                    LotPrix.Pv = DataAl.NewPv;
                    PrixTarification.PV = DataAl.NewPv;
                    PArticle.PA_HC = BrowseSaisieQte.CalculQtePa_HC(Data, Qte, Quantitatif);
                    PArticle.PA = BrowseSaisieQte.CalculQtePamp(Data, Qte, Quantitatif);

                }
            }


            {

                // Movement documents go first, then the plan's own instructions.
                Instructions Instr = new Instructions();
                Instr.Add(EntMvts.InstructionWrite());
                Instr.Add(this.InstructionWrite());

                // IsData becomes true as soon as any lot yields at least one instruction;
                // quantities that got no lot stay null and are skipped.
                bool IsData = false;
                foreach (TLot Lot in Dico_LotQte.Values)
                {
                    if (Lot == null)
                        continue;

                    Instructions Ins = Lot.InstructionWrite();
                    IsData |= (Ins.Count > 0);

                    Retour.Add(Ins);
                }

                // A saved plan carries the lot instructions in the returned batch. For an unsaved
                // plan they are added under the base instruction filled by the InstructionWrite
                // call just above, which must therefore run first.
                if (this._I_No_LotPlan != "")
                    Instr.Add(Retour);
                else
                    base.Instruction.Instructions.Add(Retour);

                //Méthode permettant de dire qu'il n'y a rien à mettre à jour !
                if ((this._I_No_LotPlan == "" && IsData == false) || Instr.Count == 0)
                    return new Instructions();

                return Instr;

            }

        }
    }

    /// <summary>
    /// Model writer that also owns the crit-mod filled for each lot.
    /// </summary>
    public class PModele : AModele
    {
        PCritMod _CritMod = new PCritMod();
        public PCritMod CritMod { get { return this._CritMod; } }
        /// <summary>
        /// With pending changes and no internal number, it builds an insert-if-not-exists. Lines
        /// for empty categories are added before the insert and linked to it. In every other case
        /// it only runs the renderer and InsertList on the empty list it returns.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            this.AutoClean();
            Instructions Retour = new Instructions();

            if (this.IsCreateInstruction())
            {

                Fields Fld = new Fields();
                this.AutoFields(Fld);
                Instruction Inst = null;

                if (this.No_Interne.Length == 0)
                {
                    Inst = new InstInsNotExist(this.GetNameTable(), Fld, this._AutoCalCul);
                    // Kept in _Instruction so the insert can be reached after the call.
                    this._Instruction = Inst;
                    // Une catégorie vide est écrite comme la fiche modèle l'écrit : la catégorie sans libellé.
                    Retour.Add(SansLibelle(Inst, new string[] { No_Categorie1, No_Categorie2, No_Categorie3, No_Categorie4 }, new LCategorie1(), new LCategorie2(), new LCategorie3(), new LCategorie4()));
                    Retour.Add(Inst);
                    // The renderer and InsertList get the insert's own nested list, so anything
                    // they add hangs under the insert rather than at top level.
                    this.OnInstructionsRenderer(Inst.Instructions);
                    this.InsertList(Inst.Instructions);
                }
                else
                {
                    this.OnInstructionsRenderer(Retour);
                    this.InsertList(Retour);
                }
            }
            else
            {
                this.OnInstructionsRenderer(Retour);
                this.InsertList(Retour);
            }

            return Retour;
        }

        /// <summary>
        /// Les lignes sans libellé (LNiveau, LCategorie) des références vides, liées à l'instruction qui les porte.
        /// </summary>
        internal static Instructions SansLibelle(Instruction Inst, string[] Nos, params TClassWrite[] Lignes)
        {
            Instructions Retour = new Instructions();
            for (int i = 0; i < Nos.Length; i++)
            {
                if (Nos[i] != "")
                    continue;
                Instructions L = Lignes[i].InstructionWrite();
                L[0].Liens.Add(Inst.IdInsttruction);
                Retour.Add(L);
            }
            return Retour;
        }
    }

}
