/*
 * Builds the full write plan of a stock movement: first the header's own instructions, then, for
 * each line, the price, PAMP and stock-plan instructions that follow from the movement type. Lines
 * whose _CritMod has Pm set are handled detail by detail. Other lines are aggregated into one
 * quantity per line. Three private predicates on Flag_Type decide which kinds of update apply.
 * ForcePA only matters for the AI type, where it replaces the weighted PAMP update with a direct
 * overwrite of the article's pamp. Generated instructions go into each line's Instruction and are
 * linked to the _CritMod insert instruction when there is one.
 */
using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Classe d'enregistrment d'un mouvement
    /// </summary>
    public class TEntMvt : AEntMvt
    {
        #region Variables

        [NonReaded]
        internal TLigMvts _LigMvts = new TLigMvts();
        /// <summary>
        /// _ForcePA is consulted only through _IsForcePamp.
        /// </summary>
        private bool _ForcePA;
        /// <summary>
        /// Defaults to the current user's tarification when the object is created; the
        /// prix_tarification updates and InstMajPrix use whatever value is held when
        /// InstructionWrite runs.
        /// </summary>
        private string _No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;

        #endregion
        #region Accés

        /// <summary>
        /// Force la MàJ du PAMP
        /// </summary>
        public bool ForcePA { get { return _ForcePA; } set { _ForcePA = value; } }
        /// <summary>
        /// No de tarification en cours
        /// </summary>
        public string No_Tarification { get { return _No_Tarification; } set { _No_Tarification = value; } }
        /// <summary>
        /// Liste des lignes de mouvement
        /// </summary>
        public TLigMvts LigMvts { get { return _LigMvts; } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Creer une classe ClassRGEntMvt à partir d'une Reader
        /// </summary>
        /// <returns></returns>
        public static TEntMvt CreateEntMvt(string No_Magasin, SQLDirectReader Source)
        {
            // Traitment is set through the initializer so the reader is available to Read; the
            // store number is embedded in a SQL literal with single quotes doubled, and null is
            // read as empty.
            var newClass = new TEntMvt() { Traitment = Source };
            newClass.Read("entmvt.no_magasin = '" + (No_Magasin ?? "").Replace("'", "''") + "'");
            return newClass;
        }

        #endregion

        #region Write

        /// <summary>
        /// Force le noInterne
        /// </summary>
        /// <param name="no_interne">Nouveau no interne</param>
        public void SetNoInterne(string no_interne)
        {
            // Sets the header's internal number directly, without raising _Modifier.
            _I_No_EntMvt = no_interne;
        }

        /// <summary>
        /// Instructions à executer pour sauver la classe
        /// </summary>
        /// <returns>Objet Instructions remplis</returns>
        public override Instructions InstructionWrite()
        {
            AutoClean();

            InstMajPAMP instMAJPAMP = null;
            InstMajPAMP_M instMAJPAMP_M = null;
            InstMajPrix instMAJPrix = null;
            InstMajPrix_M instMajPrix_M = null;

            // The header's own instructions come first in the returned collection; line-level
            // updates are added to each line's Instruction rather than to this collection.
            Instructions Inst = base.InstructionWrite();


            foreach (TLigMvt LigMvt in LigMvts)
            {
                // With Pm set, each detail gets its own price and PAMP updates keyed on its
                // article and size; otherwise the details are summed into a single update for the
                // line.
                if (LigMvt._CritMod.Pm)
                {

                    // Per-detail price updates depend only on the movement type, not on ForcePA.
                    if (_IsModifcationPrix())
                    {
                        foreach (TDetMvt DetMvt in LigMvt.DetMvts)
                        {
                            // Details without an article number are skipped for the per-article
                            // price and pamp updates.
                            if (DetMvt.No_Article != "")
                            {
                                // The update targets the prix_tarification row matching the
                                // article and the current No_Tarification, writing only pv.
                                InstructionUpdateWithCondition InstUpdatePrix = new InstructionUpdateWithCondition("prix_tarification", new Field[] { new Field("pv", DetMvt.PV) }, "no_article = '{0}' AND no_tarification = '{1}'", new[] { new Field("no_article", DetMvt.No_Article), new Field("no_tarification", _No_Tarification) });
                                InstUpdatePrix.Erreur = false;
                                LigMvt.Instruction.Instructions.Add(InstUpdatePrix);
                            }
                        }
                    }

                    if (_IsForcePamp())
                    {
                        foreach (TDetMvt DetMvt in LigMvt.DetMvts)
                        {
                            if (DetMvt.No_Article != "")
                            {
                                // Forced mode overwrites article.pamp with the detail's PA, and
                                // the currency row's pamp with its Pa_HC, instead of feeding a
                                // weighted update.
                                InstUpdateNoInterne InstUpdatePamp = new InstUpdateNoInterne("article", new Field[] { new Field("pamp", DetMvt.PA) }, DetMvt.No_Article);
                                LigMvt.Instruction.Instructions.Add(InstUpdatePamp);

                                if ((DetMvt.PaMonnaies != null) && (DetMvt.PaMonnaies.No_Interne != ""))
                                {
                                    InstUpdateNoInterne InstUpdatePamp_M = new InstUpdateNoInterne("pamonnaies", new Field[] { new Field("pamp", DetMvt.PaMonnaies.Pa_HC) }, DetMvt.PaMonnaies.No_Interne);
                                    LigMvt.Instruction.Instructions.Add(InstUpdatePamp_M);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In the Pm branch, weighted PAMP updates come only when not forced and
                        // when the type allows them.
                        if (_IsModifcationPamp())
                        {
                            foreach (TDetMvt DetMvt in LigMvt.DetMvts)
                            {

                                // Mise à jour du Pamp (Cas particulier de modif d'inventaire
                                // C'est nécessaire car on risque de modifier des pamp deux fois)
                                if ((DetMvt.QteModif != 0) && (LigMvt.No_Critmod != ""))
                                {
                                    // The earlier quantity is reversed first: with QteModif 4 and
                                    // PaModif 2.00 this adds an InstMajPAMP for -4 at 2.00, then
                                    // the update below applies Qt_Liv at PA.
                                    LigMvt.Instruction.Instructions.Add(
                                        new InstMajPAMP(LigMvt.No_Critmod, No_Magasin, DetMvt.No_LibTaille,
                                                        DetMvt.PaModif, -DetMvt.QteModif));
                                    if ((DetMvt.PaMonnaies != null) && (DetMvt.PaMonnaies.No_Interne != ""))
                                    {
                                        instMAJPAMP_M = new InstMajPAMP_M(LigMvt.No_Critmod, No_Magasin,
                                                                          DetMvt.PaMonnaies.No_Monnaies,
                                                                          DetMvt.No_LibTaille,
                                                                          DetMvt.PaMonnaies.PaModif,
                                                                          -DetMvt.QteModif);
                                        LigMvt.Instruction.Instructions.Add(instMAJPAMP_M);
                                    }
                                }

                                // No weighted PAMP update is issued for a line without a
                                // No_Critmod.
                                if (LigMvt.No_Critmod != "")
                                {
                                    // Mise à jour du Pamp
                                    instMAJPAMP = new InstMajPAMP(LigMvt.No_Critmod, No_Magasin, DetMvt.No_LibTaille,
                                                                  DetMvt.PA, DetMvt.Qt_Liv);
                                    LigMvt.Instruction.Instructions.Add(instMAJPAMP);

                                    // The currency PAMP uses the currency row's Pa_HC with the
                                    // same delivered quantity, and only when that row has an
                                    // internal number.
                                    if ((DetMvt.PaMonnaies != null) && (DetMvt.PaMonnaies.No_Interne != ""))
                                    {
                                        instMAJPAMP_M = new InstMajPAMP_M(LigMvt.No_Critmod, No_Magasin,
                                                                          DetMvt.PaMonnaies.No_Monnaies,
                                                                          DetMvt.No_LibTaille, DetMvt.PaMonnaies.Pa_HC,
                                                                          DetMvt.Qt_Liv);
                                        LigMvt.Instruction.Instructions.Add(instMAJPAMP_M);
                                    }
                                }
                                // Liens avec l'instructions de modif d'article
                                if ((LigMvt._CritMod.Instruction != null)
                                    && (LigMvt._CritMod.Instruction is InstructionInsert))
                                {
                                    if (instMAJPAMP != null)
                                        LigMvt._CritMod.Instruction.Liens.Add(instMAJPAMP.IdInsttruction);
                                    if (instMAJPAMP_M != null)
                                        LigMvt._CritMod.Instruction.Liens.Add(instMAJPAMP_M.IdInsttruction);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //Sinon c'est un ajout pur
                    // On recupere les qt dans la spread
                    Decimal PAModif = 0;
                    // Quantities are summed across details, while PA, PV, PA_HC and PAModif keep
                    // the last detail's values: details with Qt_Liv 3 and 5 give Qt_ModifMAJPrix 8
                    // at the second detail's PA.
                    int Qt_ModifMAJPAMP = 0;
                    Decimal PA = 0;
                    Decimal PA_HC = 0;
                    Decimal PV = 0;
                    int Qt_ModifMAJPrix = 0;
                    TPaMonnaies pam = null;

                    // Forced overwrites stay per detail even in this aggregated branch, keyed on
                    // each detail's own article.
                    foreach (TDetMvt DetMvt in LigMvt.DetMvts)
                    {
                        PA = DetMvt.PA;
                        PV = DetMvt.PV;
                        PA_HC = DetMvt.PA_HC;
                        Qt_ModifMAJPrix += DetMvt.Qt_Liv;
                        Qt_ModifMAJPAMP += DetMvt.QteModif;

                        PAModif = DetMvt.PaModif;

                        if (_IsForcePamp() && (DetMvt.No_Article != ""))
                        {
                            InstUpdateNoInterne InstUpdatePamp = new InstUpdateNoInterne("article", new Field[] { new Field("pamp", DetMvt.PA) }, DetMvt.No_Article);
                            LigMvt.Instruction.Instructions.Add(InstUpdatePamp);
                            if ((DetMvt.PaMonnaies != null) && (DetMvt.PaMonnaies.No_Interne != ""))
                            {
                                InstUpdateNoInterne InstUpdatePamp_M = new InstUpdateNoInterne("pamonnaies", new Field[] { new Field("pamp", DetMvt.PaMonnaies.Pa_HC) }, DetMvt.PaMonnaies.No_Interne);
                                LigMvt.Instruction.Instructions.Add(InstUpdatePamp_M);
                            }
                        }

                        if (DetMvt.PaMonnaies != null && DetMvt.PaMonnaies.No_Interne != "")
                        {
                            // pam keeps the last detail whose currency price has an internal
                            // number; it drives the currency variants below.
                            pam = DetMvt.PaMonnaies;
                        }
                    }

                    // In forced mode, the per-detail overwrite above takes the place of both the
                    // reversal and the weighted update.
                    if (!_IsForcePamp())
                    {
                        // Mise à jour du Pamp (Cas particulier de modif d'inventaire
                        // C'est nécessaire car on risque de modifier des pamp deux fois)
                        if (Qt_ModifMAJPAMP != 0 && LigMvt.No_Critmod != "")
                        {
                            // This is the same reversal as in the Pm branch, but on the summed
                            // QteModif: a total of 4 at PAModif 2.00 is posted as -4 at 2.00.
                            LigMvt.Instruction.Instructions.Add(new InstMajPAMP(LigMvt.No_Critmod, No_Magasin, PAModif, -Qt_ModifMAJPAMP));
                            if (pam != null)
                            {
                                LigMvt.Instruction.Instructions.Add(new InstMajPAMP_M(LigMvt.No_Critmod, No_Magasin, pam.No_Monnaies, pam.PaModif, -Qt_ModifMAJPAMP));
                            }
                        }

                        // The weighted update uses the summed delivered quantity at the last PA,
                        // for example 8 units at the second detail's PA in the case above.
                        if (_IsModifcationPamp() && LigMvt.No_Critmod != "")
                        {
                            // Mise à jour du Pamp
                            instMAJPAMP = new InstMajPAMP(LigMvt.No_Critmod, No_Magasin, PA, Qt_ModifMAJPrix);
                            LigMvt.Instruction.Instructions.Add(instMAJPAMP);
                            if (pam != null)
                            {
                                instMAJPAMP_M = new InstMajPAMP_M(LigMvt.No_Critmod, No_Magasin, pam.No_Monnaies, pam.Pa_HC, Qt_ModifMAJPrix);
                                LigMvt.Instruction.Instructions.Add(instMAJPAMP_M);
                            }
                        }

                    }

                    // Unlike the PAMP updates, the price update is not conditioned on No_Critmod.
                    if (_IsModifcationPrix())
                    {
                        // Mise à jour du Prix ea Pamp ea la date
                        instMAJPrix = new InstMajPrix(LigMvt.No_Critmod, No_Magasin, PA_HC, PA, PV, _No_Tarification);
                        LigMvt.Instruction.Instructions.Add(instMAJPrix);

                        if (pam != null)
                        {
                            instMajPrix_M = new InstMajPrix_M(LigMvt.No_Critmod, No_Magasin, pam.Pa_HC, pam.Pa_HC, pam.No_Monnaies);
                            LigMvt.Instruction.Instructions.Add(instMajPrix_M);
                        }
                    }

                    // Liens avec l'instructions de modif d'article
                    if ((LigMvt._CritMod.Instruction != null)
                        && (LigMvt._CritMod.Instruction is InstructionInsert))
                    {
                        // Each of the four instructions that is set has its id added to the
                        // insert's Liens, prices first.
                        if (instMAJPrix != null)
                            LigMvt._CritMod.Instruction.Liens.Add(instMAJPrix.IdInsttruction);
                        if (instMajPrix_M != null)
                            LigMvt._CritMod.Instruction.Liens.Add(instMajPrix_M.IdInsttruction);

                        if (instMAJPAMP != null)
                            LigMvt._CritMod.Instruction.Liens.Add(instMAJPAMP.IdInsttruction);
                        if (instMAJPAMP_M != null)
                            LigMvt._CritMod.Instruction.Liens.Add(instMAJPAMP_M.IdInsttruction);
                    }
                }

                // Mouvements de stock et encours
                if (this.Flag_Type <= TypeMvt.AV)
                {
                    // Stock-plan entries are built only for types ordered at or below AV in
                    // TypeMvt; each detail becomes a size level carrying its net quantity and net
                    // purchase value.
                    var niveautailles = new List<RepGestionBase.Replication.InstPlantAchat.NiveauTaille>();
                    foreach (TDetMvt detMvt in LigMvt.DetMvts)
                    {
                        RepGestionBase.Replication.InstPlantAchat.NiveauTaille niveauTaille = new RepGestionBase.Replication.InstPlantAchat.NiveauTaille();
                        niveauTaille.No_LibTaille = detMvt.No_LibTaille;
                        // Example: Qt_Liv 10, QteModif 4, PA 2.50 and PaModif 2.00 give Qte 6 and
                        // PA 10 × 2.50 − 4 × 2.00 = 17.00; levels where both values are zero are
                        // dropped.
                        niveauTaille.Qte = detMvt.Qt_Liv - detMvt.QteModif; // Remise à zero d'un mgt de stock
                        niveauTaille.PA = detMvt.Qt_Liv * detMvt.PA - detMvt.QteModif * detMvt.PaModif; // Remise à zero d'un mgt de stock

                        // Ajouter a la liste des niveaux de taille si la quantité n'est pas nulle
                        // ou le prix achat n'est pas nul
                        if (niveauTaille.Qte != 0 || niveauTaille.PA != 0) 
                            niveautailles.Add(niveauTaille);
                    }
                    // Si la collection n'est pas vide
                    if (niveautailles.Count != 0)
                    {
                        // Génération du plan achat
                        RepGestionBase.Replication.GenPlan instGenPlan = new GenPlan(
                            new[]
                                {
                                    new Field("no_magasin", this.No_Magasin),
                                    new Field("no_critmod", LigMvt.No_Critmod),
                                    new Field("no_collection", this.No_Collection),
                                    new Field("date", this.Date_Ent)
                                }, niveautailles, RepGestionBase.Replication.InstPlantAchat.TypeMouvement.Mvt);
                        // Ajout d'un lien sur la instruction d'ajout d'article
                        if (LigMvt._CritMod._Instruction is InstructionInsert)
                            ((LigMvt._CritMod._Instruction as InstructionInsert).Liens).Add(instGenPlan.IdInsttruction);

                        // Si un instruction est associée à la ligne, on l'ajoute dans la collection 
                        if (LigMvt.Instruction != null)
                            LigMvt.Instruction.Instructions.Add(instGenPlan);
                        else  // Sinon on l'ajout dans le mouvement
                            Inst.Add(instGenPlan);
                    }
                }

            }

            // The collection holds the header instructions plus any GenPlan added for lines that
            // have no Instruction of their own.
            return Inst;
        }
        
        /// <summary>
        /// PAMP updates are skipped for AV, ModifAchat, AI and AT; every other type, including a
        /// value outside these names, returns true.
        /// </summary>
        private bool _IsModifcationPamp()
        {
            switch (Flag_Type)
            {
                case TypeMvt.AV:
                case TypeMvt.ModifAchat:
                case TypeMvt.AI:
                case TypeMvt.AT:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Price updates are skipped for AV, ModifAchat, AchatTransforme and AT, so AI updates
        /// prices while AchatTransforme does not, the reverse of the PAMP rule for those two.
        /// </summary>
        private bool _IsModifcationPrix()
        {
            switch (Flag_Type)
            {
                case TypeMvt.AV:
                case TypeMvt.ModifAchat:
                case TypeMvt.AchatTransforme:
                case TypeMvt.AT:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// True only for AI with ForcePA set; ForcePA has no effect for any other type.
        /// </summary>
        private bool _IsForcePamp()
        {
            if ((Flag_Type == TypeMvt.AI) && ForcePA)
                return true;
            return false;
        }
       
        #endregion
    }
}
