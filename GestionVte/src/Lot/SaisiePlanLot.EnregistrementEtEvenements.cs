/*
 * Saves a lot plan from this form and handles the form's other events. How it saves depends on the
 * entry tab. The quantity and model tabs give cloned entry data to a background job that builds
 * the lot plan's writes. The set tab sends the header write plus the promo group write. Each job
 * sends its instructions to the replicator and keeps the new internal number when a lot plan is
 * created. Completion handlers then filter both browse lists on that number. Shared state
 * (_LotPlan, _No_Interne, _DicEnt, _EntMvts, _Entmulti) is read and written by the jobs and the
 * header save. Other handlers pair the two tab controls, step through lot quantities and persist
 * user options.
 */
namespace GestionVte.Lot
{
	#region Usings

	using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using GestionVte.Lot.ClassWrites;
    using GestionVte.Lot.GestionPromo;
    using GestionVte.Properties;

    using RepClient;

    using RepGestionBase.Replication;


    using TemplateObjet;

    using static LectureCodeBarres.QueVeuxTu;


    #endregion

    internal sealed partial class SaisiePlanLot : TemplateRecord.BrowseForm
    {
        /// <summary>
        /// Enregistre la feuille
        /// </summary>
        /// <param name="Lecture">
        /// si True relussage de la feuille, si false saisie d'une autre feuille
        /// </param>
        private bool Enregistrement(bool Lecture)
        {
            // CheckData returning true means the entry is refused: the method returns true and
            // nothing is saved. Otherwise it returns false as soon as a job is launched, before
            // the send ends, so false does not mean the write succeeded.
            if (CheckData() == true)
            {
                return true;
            }

            // On the quantity tab the list and dictionary are cloned, so the job works on a
            // snapshot that later grid edits cannot change. ContextDatas starts at the date flag,
            // since the owner form is not among them, so index 8 is Lecture and index 9 is the
            // quantity-tab flag.
            if (vTabSaisie.SelectedTab == vTabLotQ)
            {
                DesignProgress.Traitment traiGT = new DesignProgress.Traitment();
                traiGT.TraitmentProc += this.Enregistrement_TraitmentProc;
                traiGT.TraitmentComplete += this.Enregistrement_TraitmentComplete;
                traiGT.BeginExecute(
                    this, 
                    avDateDeb.IsUsed, 
                    avDateDeb.Date, 
                    avDateFin.IsUsed, 
                    avDateFin.Date, 
                    avMultiMag1.GetListMags(), 
                    vLibelle.Text, 
                    AutoObject.StaticClone(vSaisieLotQuantite.Liste), 
                    AutoObject.StaticClone(vSaisieLotQuantite.DicSaisieLot), 
                    Lecture, 
                    vTabSaisie.SelectedTab == vTabLotQ);
            }
            else if (vTabSaisie.SelectedTab == vTabModele)
            {
                // Before a save from the model tab, every line of the quantity list gets the
                // header fields of the model control, so all lines carry the same model,
                // categories, levels and grid.
                foreach (DonneeSaisieQte li in vListeQuantiteLot.Liste)
                {
                    // The model code and both labels are lower-cased and trimmed, so " AB12 " is
                    // stored as "ab12".
                    li.Code_Modele = champModele1.avModele.Text.ToLower().Trim();
                    li.LibelleCrit = champModele1.vLibelleCritere.Text.ToLower().Trim();
                    li.LibelleModele = champModele1.vLibelleModele.Text.ToLower().Trim();

                    if (champModele1.avCat1.Choix != string.Empty)
                    {
                        li.No_Categorie1 = champModele1.avCat1.Choix;
                    }
                    else
                    {
                        // An empty category or level stays empty: the model's write links it to
                        // the row with no label, as the stock record does. An empty sub-family is
                        // written NULL (%nil%).
                        li.No_Categorie1 = "";
                    }

                    if (champModele1.avCat2.Choix != string.Empty)
                    {
                        li.No_Categorie2 = champModele1.avCat2.Choix;
                    }
                    else
                    {
                        li.No_Categorie2 = "";
                    }

                    if (champModele1.avCat3.Choix != string.Empty)
                    {
                        li.No_Categorie3 = champModele1.avCat3.Choix;
                    }
                    else
                    {
                        li.No_Categorie3 = "";
                    }

                    if (champModele1.avCat4.Choix != string.Empty)
                    {
                        li.No_Categorie4 = champModele1.avCat4.Choix;
                    }
                    else
                    {
                        li.No_Categorie4 = "";
                    }

                    // Collection, label, tax group, brand and season are copied as they are, empty
                    // or not; the grid comes from avGrille, not from the model control.
                    li.No_Collection = champModele1.avCollection.Choix;
                    li.No_Etiquette = champModele1.avEtiquette.Choix;

                    li.No_Grille_Taille = avGrille.Choix;

                    li.No_Groupe_Taxe = champModele1.avTaxes.Choix;

                    li.No_Marque = champModele1.avMarque.Choix;

                    if (champModele1.avNiveau1.Choix != string.Empty)
                    {
                        li.No_Niveau1 = champModele1.avNiveau1.Choix;
                    }
                    else
                    {
                        li.No_Niveau1 = "";
                    }

                    if (champModele1.avNiveau2.Choix != string.Empty)
                    {
                        li.No_Niveau2 = champModele1.avNiveau2.Choix;
                    }
                    else
                    {
                        li.No_Niveau2 = "";
                    }

                    if (champModele1.avNiveau3.Choix != string.Empty)
                    {
                        li.No_Niveau3 = champModele1.avNiveau3.Choix;
                    }
                    else
                    {
                        li.No_Niveau3 = "";
                    }

                    if (champModele1.avNiveau4.Choix != string.Empty)
                    {
                        li.No_Niveau4 = champModele1.avNiveau4.Choix;
                    }
                    else
                    {
                        li.No_Niveau4 = "";
                    }

                    li.No_Saison = champModele1.avSaison.Choix;

                    if (champModele1.avSousFamille.Choix != string.Empty)
                    {
                        li.No_Sous_famille = champModele1.avSousFamille.Choix;
                    }
                    else
                    {
                        li.No_Sous_famille = "%nil%";
                    }

                    // The tarification comes from the form's own field.
                    li.No_Tarification = this._No_Tarification;
                }

                // Same job and handlers as the quantity tab, fed here with a snapshot of the
                // model-tab list.
                DesignProgress.Traitment traiGT = new DesignProgress.Traitment();
                traiGT.TraitmentProc += this.Enregistrement_TraitmentProc;
                traiGT.TraitmentComplete += this.Enregistrement_TraitmentComplete;
                traiGT.BeginExecute(
                    this,
                    avDateDeb.IsUsed,
                    avDateDeb.Date,
                    avDateFin.IsUsed,
                    avDateFin.Date,
                    avMultiMag1.GetListMags(),
                    vLibelle.Text,
                    AutoObject.StaticClone(vListeQuantiteLot.Liste),
                    AutoObject.StaticClone(vListeQuantiteLot.DicSaisieLot),
                    Lecture,
                    vTabSaisie.SelectedTab == vTabLotQ);
            }
            else if (vTabSaisie.SelectedTab == vTabEnsemble)
            {
                // On the set tab the header is applied to _LotPlan on the calling thread, and only
                // the resulting instructions go to the job.
                bool IsDate = avDateDeb.IsUsed;
                DateTime dDebut = avDateDeb.Date;
                bool IsDFin = avDateFin.IsUsed;
                DateTime dFin = avDateFin.Date;
                List<string> ListeMag = avMultiMag1.GetListMags();
                string Libelle = vLibelle.Text;

                // An unchecked date field is stored as DateTime.MinValue rather than the date
                // shown in the control.
                if (IsDate)
                {
                    _LotPlan.DateDebut = dDebut;
                }
                else
                {
                    _LotPlan.DateDebut = DateTime.MinValue;
                }
                if (IsDFin)
                {
                    _LotPlan.DateFin = dFin;
                }
                else
                {
                    _LotPlan.DateFin = DateTime.MinValue;
                }

                // Magasins sélectionnés
                TLotPlanMagasins LotPlanMagasins = new TLotPlanMagasins();
                // Each selected store is linked with the lot plan's current internal number, which
                // is still empty while the lot plan is being created.
                foreach (string m in ListeMag)
                {
                    LotPlanMagasins.Add(new TLotPlanMagasin(_LotPlan.No_Interne, m));
                }

                // Affectation des magasins au lot
                _LotPlan.LotPlanMagasins.Implementation(LotPlanMagasins);

                _LotPlan.Libelle = Libelle;
                _LotPlan.No_Collection = _No_Collection;
                _LotPlan.Entmulti = _Entmulti;
                _LotPlan.Maj = RepCommon.OpMaj.Encours;

                // When the header produces instructions, the promo group write is added to the lot
                // plan's own instruction set. When it produces none, the promo group write becomes
                // the only entry of Write. Either way Write is what the job sends.
                Instructions Write = _LotPlan.InstructionWrite();
                if (Write.Count != 0)
                {
                    _LotPlan.Instruction.Instructions.Add(saisiePormo1.InstructionWrite((string)_No_Interne));
                }
                else
                {
                    Write.Add(saisiePormo1.InstructionWrite((string)_No_Interne));
                }

                // The job gets Write at ContextDatas[0] and Lecture at [1].
                DesignProgress.Traitment traiGT = new DesignProgress.Traitment();
                traiGT.TraitmentProc += this.EnregistrementEnsemble_TraitmentProc;
                traiGT.TraitmentComplete += this.EnregistrementEnsemble_TraitmentComplete;
                traiGT.BeginExecute(this, Write, Lecture);
            }

            // The quantity grid's modified flag is cleared as soon as a job starts, whatever tab
            // was saved and before the send completes.
            vSaisieLotQuantite.Modification = false;
            return (false);
        }

        /// <summary>
        /// Runs after the set-tab job; when it failed, nothing is refreshed.
        /// </summary>
        private void EnregistrementEnsemble_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Relecture de la feuille
                bModeleLot.SqlAddWhere = String.Format("lo.no_lotplan = '{0}'", _No_Interne);
                // Both lists are filtered on _No_Interne, which now holds the number received on
                // creation, and then the visible list is regenerated.
                bElement.SqlAddWhere = string.Format("pg.no_lotplan = '{0}'", _No_Interne);
                GeneListeLot();
                // The promo entry gets an empty promo group so the next one starts blank, and the
                // store picker is locked.
                saisiePormo1.PromoGroup = new GestionPromo.ClassWrites.TPromoGroup();
                saisiePormo1.Focus();
                avMultiMag1.Enabled = false;
            }
        }

        private void EnregistrementEnsemble_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            // When Write is empty, nothing is sent and _EngOk is left untouched.
            Instructions Write = (Instructions)Source.ContextDatas[0];
            if (Write.Count > 0)
            {
                RepMessage rep = LienSGBDM.SGBDM.SendToReplicateur(Source, Write);
                // Any answer other than OK is raised as a RepException, which reaches the
                // completion handler as Error.
                if (rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(rep);
                }
                // Récupération du numero interne
                NoReturns No_Retour = SerializableXml<NoReturns>.LoadFromXML(rep.StrErr);

                // Récupération du numero interne si creation
                if (_LotPlan.No_Interne == string.Empty)
                {
                    // Only a lot plan with no internal number is new. On success StrErr holds the
                    // XML of the numbers the replicator assigned, and a non-empty "lotplan" number
                    // is stored in the form field under a lock, set on _LotPlan, and followed by
                    // ForceNew. An empty number leaves everything as it was.
                    string s = No_Retour.ReturnNo_Interne("lotplan");
                    if (s.Length != 0)
                    {
                        lock (this) { _No_Interne = s; }
                        _LotPlan.SetNoInterne(s);
                        _LotPlan.ForceNew();
                    }
                }

                // _EngOk is set only after a successful send.
                _EngOk = true;
            }
        }

        /// <summary>
        /// Runs after the quantity or model job; when it failed, nothing is refreshed.
        /// </summary>
        private void Enregistrement_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Index 8 is the Lecture argument of Enregistrement. When it is set and the
                // quantity tab is still shown, the model's quantities are read back into the grid.
                bool LireFeuille = (bool)Source.ContextDatas[8];
                if (LireFeuille && vTabSaisie.SelectedTab == vTabLotQ)
                {
                    _LectureModeleQte(avListeRecherCriteres1.Choix);
                }

                // Relecture de la feuille
                bModeleLot.SqlAddWhere = String.Format("lo.no_lotplan = '{0}'", _No_Interne);
                bElement.SqlAddWhere = string.Format("pg.no_lotplan = '{0}'", _No_Interne);
                GeneListeLot();

                // On the model tab the entry is cleared and re-enabled after a save, ready for the
                // next model, with focus back on the model search.
                if (vTabSaisie.SelectedTab == vTabModele)
                {
                    _ClearLot();
                    _EnabledLot();
                    avCritModSelect1.Focus();
                }
                // The store picker is disabled after each successful save.
                avMultiMag1.Enabled = false;
            }
        }

        private void Enregistrement_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            // Values are read back by position, in the order Enregistrement passed them to
            // BeginExecute. A change there must be mirrored here and in
            // Enregistrement_TraitmentComplete.
            bool IsDate = (bool)Source.ContextDatas[0];
            DateTime dDebut = (DateTime)Source.ContextDatas[1];
            bool IsDFin = (bool)Source.ContextDatas[2];
            DateTime dFin = (DateTime)Source.ContextDatas[3];
            List<string> ListeMag = (List<string>)Source.ContextDatas[4];
            string Libelle = (string)Source.ContextDatas[5];
            List<DonneeSaisieQte> Liste = (List<DonneeSaisieQte>)Source.ContextDatas[6];
            Dictionary<string, DonneeSaisieLot> Dictionnaire = (Dictionary<string, DonneeSaisieLot>)Source.ContextDatas[7];
            bool LireFeuille = (bool)Source.ContextDatas[9];

            // Same header mapping as the set tab, but here it runs inside the job on the snapshot
            // values.
            if (IsDate)
            {
                _LotPlan.DateDebut = dDebut;
            }
            else
            {
                _LotPlan.DateDebut = DateTime.MinValue;
            }
            if (IsDFin)
            {
                _LotPlan.DateFin = dFin;
            }
            else
            {
                _LotPlan.DateFin = DateTime.MinValue;
            }

            // Magasins sélectionnés
            var LotPlanMagasins = new TLotPlanMagasins();
            foreach (string m in ListeMag)
            {
                LotPlanMagasins.Add(new TLotPlanMagasin(_LotPlan.No_Interne, m));
            }

            // Affectation des magasins au lot
            _LotPlan.LotPlanMagasins.Implementation(LotPlanMagasins);

            _LotPlan.Libelle = Libelle;
            _LotPlan.No_Collection = _No_Collection;
            _LotPlan.Entmulti = _Entmulti;
            _LotPlan.Maj = RepCommon.OpMaj.Encours;
            // GenerationInstruction builds the writes from the snapshot list and dictionary, the
            // movement headers held in _DicEnt and _EntMvts, and the flag read from index 9.
            Instructions write = _LotPlan.GenerationInstruction(Liste, Dictionnaire, this._DicEnt, this._EntMvts, LireFeuille);

            if (write.Count > 0)
            {
                RepMessage rep = LienSGBDM.SGBDM.SendToReplicateur(Source, write);
                if (rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(rep);
                }
                // Récupération du numero interne
                NoReturns No_Retour = SerializableXml<NoReturns>.LoadFromXML(rep.StrErr);

                // Récupération du numero interne si creation
                if (_LotPlan.No_Interne == string.Empty)
                {
                    // As in the set-tab job, a new lot plan takes its "lotplan" number from the
                    // answer, and only a non-empty one is kept.
                    string s = No_Retour.ReturnNo_Interne("lotplan");
                    if (s.Length != 0)
                    {
                        lock (this) { _No_Interne = s; }
                        _LotPlan.SetNoInterne(s);
                        _LotPlan.ForceNew();
                    }
                }

                // Récupération du numéro interne de l'entetembt
                string No_Internent = No_Retour.ReturnNo_Interne("entmvt");
                // When the answer also holds an "entmvt" number, its movement headers are read
                // back, so _DicEnt and _EntMvts match the database for the next save.
                if (No_Internent != null && No_Internent != string.Empty)
                {
                    // Lecture de l'entetemvt
                    RepGestionSQL.SQLDirectReader directsql = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                    // The reader calls readent_RawTraitement, which finds the number at
                    // ContextDatas[0].
                    directsql.RawTraitement += this.readent_RawTraitement;
                    directsql.Execute(Source, No_Internent);
                }

                _EngOk = true;
            }
        }

        /// <summary>
        /// Replaces _EntMvts with the movement headers of the given number and rebuilds _DicEnt
        /// keyed by store. A store that appears twice makes Dictionary.Add throw. _Entmulti ends
        /// with the value of the last header read and stays unchanged when none is found.
        /// </summary>
        private void readent_RawTraitement(RepGestionSQL.SQLDirectReader Reader)
        {
            string No_Interne = (string)Reader.ContextDatas[0];
            _EntMvts = PEntMvts.CreateOnNo_EntMvt(No_Interne, Reader);
            _DicEnt.Clear();
            foreach (PEntMvt li in _EntMvts)
            {
                _DicEnt.Add(li.No_Magasin, li);
                _Entmulti = li.Entmulti;
            }
        }

        /// <summary>
        /// Lorsque le champ numérique change de valeur
        /// </summary>
        /// <param name="sender">
        /// Source de l'événement
        /// </param>
        /// <param name="e">
        /// Event args
        /// </param>
        private void vNumericUpDown1_DataChanged(object sender, EventArgs e)
        {
            _ActiveQte();
        }

        private void vQtePre_Click(object sender, EventArgs e)
        {
            // Steps to the next lower quantity of the sorted _ListQte; the index moves only when
            // it is past the first entry.
            if (_IndexQte > 0)
            {
                _IndexQte--;
                // The bound check covers an index left beyond the list after the list shrank.
                if (_ListQte.Count > 0 && _IndexQte < _ListQte.Count)
                {
                    // _ActiveQte regenerates only when the quantity differs from the grid's, so
                    // calling it again after the value changes does no extra work.
                    vNumericQte.ValueInt = _ListQte[_IndexQte];
                    _ActiveQte();
                    _AfficheBoutonQte();
                }
            }
        }

        private void vQteSui_Click(object sender, EventArgs e)
        {
            // Steps to the next higher quantity; nothing happens at the last one.
            if (_IndexQte < _ListQte.Count - 1)
            {
                _IndexQte++;
                if (_ListQte.Count > 0 && _IndexQte < _ListQte.Count)
                {
                    vNumericQte.ValueInt = _ListQte[_IndexQte];
                    _ActiveQte();
                    _AfficheBoutonQte();
                }
            }
        }

        /// <summary>
        /// Builds the sorted list of distinct quantities from the current value plus every QteLot
        /// in the dictionary. Example: value 3 with QteLot 5, 2 and 3 gives [2, 3, 5] and index 1,
        /// so both buttons are enabled.
        /// </summary>
        private void _CalculListQte()
        {
            _ListQte.Clear();
            _ListQte.Add(vNumericQte.ValueInt);
            foreach (DonneeSaisieLot li in vSaisieLotQuantite.DicSaisieLot.Values)
            {
                // The IndexOf check keeps duplicate quantities out.
                if (_ListQte.IndexOf(li.QteLot) < 0)
                {
                    _ListQte.Add(li.QteLot);
                }
            }
            _ListQte.Sort();
            // The current value is always added first, so the index found here is never -1.
            _IndexQte = _ListQte.IndexOf(vNumericQte.ValueInt);
            _AfficheBoutonQte();
        }

        /// <summary>
        /// Switches the grid to the numeric value: it regenerates the grid synchronously and opens
        /// the first cell for editing.
        /// </summary>
        private void _ActiveQte()
        {
            if (vSaisieLotQuantite.QteLot != vNumericQte.ValueInt)
            {
                vSaisieLotQuantite.QteLot = vNumericQte.ValueInt;
                vSaisieLotQuantite.ActiveFocus = true;
                vSaisieLotQuantite.GeneListeNonThread();
                vSaisieLotQuantite.EditPremiereCase();
            }
        }

        private void _AfficheBoutonQte()
        {
            // Previous is enabled past the first entry. Next is enabled only for an index from 0
            // to Count-2, so with [2, 3, 5] and index 2 it is disabled.
            vQtePre.Enabled = (_IndexQte > 0);
            vQteSui.Enabled = (_IndexQte < 0 || _IndexQte >= _ListQte.Count - 1 ? false : true);
        }

        /// <summary>
        /// Each time the quantity grid is built, the quantity list and its buttons are recomputed.
        /// </summary>
        private void SaisieLotQuantite_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            _CalculListQte();
        }

        private void SaisiePlanLot_ApresLectureXml(object sender, EventArgs e)
        {
            // Options are kept per user in two groups, one for each grid, and default to false.
            // The saved entry tab index defaults to the first tab.
            vSaisieLotQuantite._AutoMag = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Lot, Promos", "AutoMag", false);
            vSaisieLotQuantite._AutoTaille = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Lot, Promos", "AutoTaille", false);
            vSaisieLotQuantite._AutoQteMax = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Lot, Promos", "AutoQteMax", false);

            vListeQuantiteLot._AutoMag = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Lot, Promos lot", "AutoMag", false);
            vListeQuantiteLot._AutoTaille = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Lot, Promos lot", "AutoTaille", false);
            vListeQuantiteLot._AutoQteMax = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Lot, Promos lot", "AutoQteMax", false);

            vTabSaisie.SelectedIndex = (int)Parametre.CurrentUser.ConfortParams.GetParam("Lot, Promos", "Saisie", 0);
            // The list tab is aligned on the restored entry tab.
            _ContoleTab();
        }

        private void SaisiePlanLot_AvantSauvegardXml(object sender, EventArgs e)
        {
            // Writes the same groups and keys that SaisiePlanLot_ApresLectureXml reads, so names
            // must match in both places.
            Parametre.CurrentUser.ConfortParams.SetParam("Lot, Promos", "AutoMag", vSaisieLotQuantite._AutoMag);
            Parametre.CurrentUser.ConfortParams.SetParam("Lot, Promos", "AutoTaille", vSaisieLotQuantite._AutoTaille);
            Parametre.CurrentUser.ConfortParams.SetParam("Lot, Promos", "AutoQteMax", vSaisieLotQuantite._AutoQteMax);

            Parametre.CurrentUser.ConfortParams.SetParam("Lot, Promos lot", "AutoMag", vListeQuantiteLot._AutoMag);
            Parametre.CurrentUser.ConfortParams.SetParam("Lot, Promos lot", "AutoTaille", vListeQuantiteLot._AutoTaille);
            Parametre.CurrentUser.ConfortParams.SetParam("Lot, Promos lot", "AutoQteMax", vListeQuantiteLot._AutoQteMax);

            Parametre.CurrentUser.ConfortParams.SetParam("Lot, Promos", "Saisie", vTabSaisie.SelectedIndex);
        }

        /// <summary>
        /// Génération de la liste
        /// </summary>
        private void GeneListeLot()
        {
            // Nothing is regenerated while the list panel is collapsed; otherwise only the list of
            // the shown tab is built.
            if (!vModeleLot.IsCollapsed)
            {
                if (vTabListe.SelectedTab == vTabMPlan)
                {
                    bModeleLot.GeneListe();
                }
                else
                {
                    bElement.GeneListe();
                }
            }
        }

        /// <summary>
        /// Click on key
        /// </summary>
        /// <param name="sender">
        /// Source de l'événement
        /// </param>
        /// <param name="e">
        /// Arguments de l'événement
        /// </param>
        private void SaisiePlanLot_KeyUp(object sender, KeyEventArgs e)
        {
            Keys k = e.KeyCode;
            switch (k)
            {
                // The numeric keypad plus key adds the model chosen in the search field, like the
                // add button.
                case Keys.Add:
                    _AddModeleLot(avCritModSelect1.Choix);
                    break;
            }
        }

        private void vListModeleLot_ValideChampSaisie(object sender, Listes.EventArgsEdit e)
        {
            // The entry list is rebuilt only when the edit changed the model list.
            if (vListModeleLot.Modif)
            {
                CreateListeSaisie();
            }
        }

        private void vAddModele_Click(object sender, EventArgs e)
        {
            _AddModeleLot(avCritModSelect1.Choix);
        }

        private void avCritModSelect1_ApresSelectionParBouton(object source, Listes.BrowseEventDataArgs e)
        {
            _AddModeleLot(avCritModSelect1.Choix);
        }

        private void vSupModele_Click(object sender, EventArgs e)
        {
            if (vListModeleLot.SelectValide())
            {
                // The default button is No, so pressing Enter keeps the model.
                if (MessageBox.Show(this, LoadResources.LoadPack.Translate("Voulez-vous réellement supprimer ce modèle du lot?"), LoadResources.LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The model is removed from both the data list and the displayed items. The
                    // selection is then clamped to the last item, which gives -1 once the list is
                    // empty.
                    ModeleAddLot m = (ModeleAddLot)vListModeleLot.ChampDeReference;
                    vListModeleLot.Liste.Remove(m);
                    vListModeleLot.Items.RemoveAt(vListModeleLot.Selected);
                    if (vListModeleLot.Selected >= vListModeleLot.Items.Count)
                    {
                        vListModeleLot.Selected = vListModeleLot.Items.Count - 1;
                    }
                    vListModeleLot.Invalidate();

                    avCritModSelect1.Focus();

                    // After a removal, the grid assignment, the model data and the entry list are
                    // regenerated from the remaining models, and the search field is reset.
                    AutoAffectationGT(true);
                    GenerationModele();
                    CreateListeSaisie();
                    avCritModSelect1.ResetObject();
                }
            }
        }
        /// <summary>
        /// Ecouteur de l'évènement EvRechercheTerminée
        /// </summary>
        /// <param name="sender">
        /// Source de l'évènement EvRechercheTerminée
        /// </param>
        /// <param name="e">
        /// EventArgsSelect
        /// </param>
        private void avCritModSelect1_EvRechercheTerminee(object sender, LectureCodeBarres.EventArgsSelect e)
        {
            // The barcode search returns an article, and that article's model number is added to
            // the lot.
            _AddModeleLot(((RetourArticle)e.Parametre).No_CritMod);
        }

        private void avRechGrille_DataValidated(object sender, EventArgs e)
        {
            // While _Modif is set, a grid change is ignored; otherwise a job processes the chosen
            // grid.
            if (_Modif)
            {
                return;
            }
            DesignProgress.Traitment traiGT = new DesignProgress.Traitment();
            traiGT.TraitmentProc += this.traiGt_TraitmentProc;
            traiGT.TraitmentComplete += this.traiGt_TraitmentComplete;
            traiGT.BeginExecute(this, avGrille.Choix);
        }

        private void bModeleLot_EventModification(object sender, Listes.BrowseEventDataArgs e)
        {
            if (bModeleLot.SelectValide())
            {
                // Custom data 0 holds the row's option. A value of 1 opens the model in the model
                // tab. Any other value is taken as the lot quantity and opens the quantity tab
                // with that value and the criteria held in custom data 1.
                int IdOption = (int)bModeleLot.GetCustomData(0);
                if (IdOption != 1)
                {
                    vTabSaisie.SelectedTab = vTabLotQ;
                    vNumericQte.Value = (int)IdOption;
                    avListeRecherCriteres1.SetForceSelection(Convert.ToString(bModeleLot.GetCustomData(1)));
                }
                else
                {
                    vTabSaisie.SelectedTab = vTabModele;
                    _ClearLot();
                    _LectureModeleLot((string)bModeleLot.ChampDeReference);
                }
            }
            // Cancelling keeps the browse's own edit from running, whatever row was chosen.
            e.Cancel = true;
        }

        /// <summary>
        /// Retourne <see langword="true" /> si la liste a été modifiée <br/>
        /// Doit pour certain type de feuille être surchargée
        /// </summary>
        protected override bool ContainHasBeenModified()
        {
            // Each tab answers differently: the quantity grid's flag, any model present in the
            // model list, or pending promo group instructions.
            if (vTabSaisie.SelectedTab == vTabLotQ)
            {
                return vSaisieLotQuantite.Modification;
            }
            if (vTabSaisie.SelectedTab == vTabModele)
            {
                return (!(vListModeleLot.Liste.Count == 0));
            }
            if (vTabSaisie.SelectedTab == vTabEnsemble)
            {
                return (saisiePormo1.InstructionWrite((string)_No_Interne).Count != 0);
            }

            return false;
        }

        /// <summary>
        /// Ecouteur de l'évènement EvSelectModele
        /// </summary>
        /// <param name="sender">
        /// Source de l'évènement EvSelectModele
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// </param>
        private void avListeRecherCriteres1_EvNewSelectModele(object sender, EventArgs e)
        {
            _LectureModeleQte(avListeRecherCriteres1.Choix);
        }

        /// <summary>
        /// Ecouteur de l'évènement EvAvantSelectModele
        /// </summary>
        /// <param name="sender">
        /// Source de l'évènement EvAvantSelectModele
        /// </param>
        /// <param name="e">
        /// EventArgs
        /// </param>
        private void avListeRecherCriteres1_EvAvantSelectModele(object sender, CancelEventArgs e)
        {
            if (vSaisieLotQuantite.Modification)
            {
                // Answering No keeps the unsaved entry and cancels the new selection; Yes, the
                // default, drops the entry.
                if (MessageBox.Show(this, LoadResources.LoadPack.Translate("La dernière saisie n'est pas enregistrée. Voulez-vous annuler les modifications?"), LoadResources.LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void avListeRecherCriteres1_EvSelectAutreControl(object sender, EventArgs e)
        {
            // Moves the user to the quantity, with its value selected for overwriting.
            vNumericQte.SelectAll();
            vNumericQte.Focus();
        }

        /// <summary>
        /// Pour configuration en fonction du contexte
        /// </summary>
        /// <param name="Data">Data d'initialisation du browse</param>
        public override void SetBrowseContext(object Data)
        {
            // Data is expected as an object array. When its first element is a FilterComponent, it
            // filters both model search controls.
            if (Data != null)
            {
                object[] xx = (object[])Data;
                if (xx[0] != null && xx[0] is Filters.FilterComponent)
                {
                    avListeRecherCriteres1.SetFilterComponent((Filters.FilterComponent)xx[0]);
                    avCritModSelect1.SetFilterComponent((Filters.FilterComponent)xx[0]);
                }
            }
        }

        #region vTabListe
        private void vTabListe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the list tab regenerates the list and moves the entry tab to match.
            GeneListeLot();
            _ContoleTab();
        }

        private void _ContoleTab()
        {
            // The promo list goes with the set entry tab, and every other list tab goes with the
            // quantity tab. Each check assigns only when the pair does not match, so the two tab
            // handlers stop switching each other once aligned.
            if ((vTabListe.SelectedTab == vTabPromo) && (vTabSaisie.SelectedTab != vTabEnsemble))
            {
                vTabSaisie.SelectedTab = vTabEnsemble;
            }
            else if ((vTabListe.SelectedTab != vTabPromo) && (vTabSaisie.SelectedTab == vTabEnsemble))
            {
                vTabSaisie.SelectedTab = vTabLotQ;
            }
        }
        #endregion

        #region vTabSaisie
        /// <summary>
        /// Mirror of _ContoleTab: the set entry tab shows the promo list, and any other entry tab
        /// shows the plan list.
        /// </summary>
        private void vTabSaisie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (vTabSaisie.SelectedTab == vTabEnsemble)
            {
                if (vTabListe.SelectedTab != vTabPromo)
                {
                    vTabListe.SelectedTab = vTabPromo;
                }
            }
            else
            {
                if (vTabListe.SelectedTab != vTabMPlan)
                {
                    vTabListe.SelectedTab = vTabMPlan;
                }
            }
            // Leaving a tab cancels its pending entry: the promo group outside the set tab, and
            // the model header outside the model tab, followed by a change notice on the grid
            // field.
            if (vTabSaisie.SelectedTab != vTabEnsemble)
            {
                saisiePormo1.Annulation();
            }
            if (vTabSaisie.SelectedTab != vTabModele)
            {
                champModele1.Annulation();
                avGrille.OnDataChanged();
            }
        }
        #endregion

        #region bElement
        private void bElement_EventModification(object sender, Listes.BrowseEventDataArgs e)
        {
            // Loads the selected promo group into the set-tab entry; cancelling stops the browse's
            // default edit.
            if (bElement.SelectValide())
            {
                saisiePormo1.LoadPromoGroup(Convert.ToString(bElement.ChampDeReference));
            }
            e.Cancel = true;
        }
        #endregion

        #region vPanelEntete
        private void vSauveEntete_Click(object sender, EventArgs e)
        {
            // Saves only the header; CheckDataEntete returning true stops here. The header mapping
            // is the same as in the other saves.
            if (CheckDataEntete() == true)
            {
                return;
            }

            bool IsDate = avDateDeb.IsUsed;
            DateTime dDebut = avDateDeb.Date;
            bool IsDFin = avDateFin.IsUsed;
            DateTime dFin = avDateFin.Date;
            List<string> ListeMag = avMultiMag1.GetListMags();
            string Libelle = vLibelle.Text;

            if (IsDate)
            {
                _LotPlan.DateDebut = dDebut;
            }
            else
            {
                _LotPlan.DateDebut = DateTime.MinValue;
            }
            if (IsDFin)
            {
                _LotPlan.DateFin = dFin;
            }
            else
            {
                _LotPlan.DateFin = DateTime.MinValue;
            }

            // Magasins sélectionnés
            TLotPlanMagasins LotPlanMagasins = new TLotPlanMagasins();
            foreach (string m in ListeMag)
            {
                LotPlanMagasins.Add(new TLotPlanMagasin(_LotPlan.No_Interne, m));
            }

            // Affectation des magasins au lot
            _LotPlan.LotPlanMagasins.Implementation(LotPlanMagasins);

            _LotPlan.Libelle = Libelle;
            _LotPlan.No_Collection = _No_Collection;
            _LotPlan.Entmulti = _Entmulti;
            _LotPlan.Maj = RepCommon.OpMaj.Encours;

            // The header instructions are handed to a job as its only context value.
            Instructions instruction = _LotPlan.InstructionWrite();
            if (true)
            {
                DesignProgress.Traitment traiGT = new DesignProgress.Traitment();
                traiGT.TraitmentProc += this.EnregistrementEntete_TraitmentProc;
                traiGT.TraitmentComplete += this.EnregistrementEntete_TraitmentComplete;
                traiGT.BeginExecute(this, instruction);
            }
        }

        /// <summary>
        /// After a header save, both lists are filtered on the current number but not regenerated
        /// here, and the store picker is locked.
        /// </summary>
        private void EnregistrementEntete_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                bModeleLot.SqlAddWhere = String.Format("lo.no_lotplan = '{0}'", _No_Interne);
                bElement.SqlAddWhere = string.Format("pg.no_lotplan = '{0}'", _No_Interne);
                avMultiMag1.Enabled = false;
            }
        }
        #endregion
    }
}
