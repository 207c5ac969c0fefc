/*
 * Builds the price-entry tab. The constructor wires the list's row generator, the entry controls,
 * the column formats, the rights-gated checkboxes and the auto-assign menu. The host must call
 * SetInitialisationDatas to load a PrixModele, the tariffs and the size grid, and then
 * DisplayControls to enable the panels and fill the filters. AddCritere, UpdateCritere,
 * RemoveCritere and RestoreCritere keep the criterion filter in step with the list, and all but
 * UpdateCritere also change the model. Each of them rebuilds the list afterwards.
 * _GenererAffichage, the edit handlers and Enregistrer all work on the same _PrixModele.
 */
using ObnoTor;
using RenraLix;
using Browse;
using DesignProgress;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using InfosReaders;
using JaldaNex;
using LienSGBDM;
using LoadResources;
using Listes;
using logger;
using Parametre;
using Port;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepMetier;
using System.Collections.Generic;
using System.Windows.Forms;
using TemplateObjet;
using MelnoBex;
using quaveZa;

namespace FicheStock
{
    /// <summary>
    /// Onglet de saisie des prix
    /// En lecture: il charge la liste des prix pour les grilles prix sur les magasins affiches.
    ///
    /// La sauvegarde est indépendante : l'action est dependante de la liste en memoire.
    /// </summary>
    public partial class TabFormChangePrix : MelnoBex.VUserControl
    {
        /// <summary>
        /// Filter and button controls that InitializeComponent creates and places, declared
        /// alongside the hand-written fields.
        /// </summary>
        private VRetractGroup2 vRetractGroupFiltres;
        private AvMagasin avMagasinFiltre;
        private AvCritereManuel avCritereManuelFiltre;
        private MelnoBex.Templates.VButtonTemplate vButtonAnnuler;

        #region Propriétés
        /// <summary>
        /// Le modele des prix manipules dans cet onglet.
        /// </summary>
        public PrixModele PrixModele {
            // Null until SetInitialisationDatas has run.
            get { return this._PrixModele; }
        }

        /// <summary>
        /// Renvoi true si les prix ont ete modifie par l'utilisateur
        /// </summary>
        public bool BHasBeenModification {
            // Set to true by listeDesPrix_ValideEdit only when a price or multiplier really
            // changes, and reset to false by SetInitialisationDatas.
            get { return _BHasBeenModification; }
            set { _BHasBeenModification = value; }
        }
        #endregion


        #region Constructeur

        /// <summary>
        /// Constructeur de la page des prix
        /// </summary>
        public TabFormChangePrix()
        {
            InitializeComponent();

            // The list calls _GenererAffichage to build its rows, so every GeneListeNonThread call
            // rebuilds the rows from the model and the current filters.
            listeDesPrix.ThreadStart = _GenererAffichage;

            // The starting multiplier comes from the user's default; it feeds the PV computed when
            // a first PCF is entered.
            vNumericUpDownMultiplicateur.Value = Parametre.CurrentUser.Params.Comportement.MultFourDefaut;

            //Gestion des droits
            vCheckBoxModifPAMP.Enabled = SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.PAMP_Modification);
            // Each checkbox is enabled only when the current rights hold the matching modification
            // right. SetColumnsDisplay ties column visibility and editability to the checkbox
            // state, so without the right the PA or PAMP column stays hidden and read-only.
            vCheckBoxModifPR.Enabled = SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.PR_Modification);

            //Gestion des colonnes du browse
            SetColumnsDisplay();

            //Parametrage de la liste
            MelnoBex.VNumericUpDown dum = new VNumericUpDown();
            // The edit handlers fetch an entry control by the column's TypeSaisie and branch on
            // AvRControlMonetaire versus AvRControlNumerique, so the order of these additions must
            // stay in step with the TypeSaisie values the designer gives each column.
            listeDesPrix.ControlSaisies.Add(new RenraLix.AvRControlMonetaire(dum, ""));
            listeDesPrix.ControlSaisies.Add(new AvRControlNumerique(2));
            // Tariff search control with creation mode on, wrapped as a third entry control.
            AvRechFile rechFile = new AvRechFile();
            rechFile.TableToUse = AvRechFile.table.Tarification;
            rechFile.ModeCreation = true;
            listeDesPrix.ControlSaisies.Add(new AvRControlSaisie(rechFile));

            // The level and tariff headers get their fixed formats, and the four price columns
            // share the Prix format.
            AutoFormat.ForceFormat(bColNiveau1, FormatHeaderType.Niveau1, "");
            AutoFormat.ForceFormat(bColNiveau2, FormatHeaderType.Niveau2, "");
            AutoFormat.ForceFormat(bColNiveau3, FormatHeaderType.Niveau3, "");
            AutoFormat.ForceFormat(bColNiveau4, FormatHeaderType.Niveau4, "");
            AutoFormat.ForceFormat(bColTarification, FormatHeaderType.Tarification, "");
            AutoFormat.ForceFormat(bColPCF, FormatHeaderType.Prix, "");
            AutoFormat.ForceFormat(bColPV, FormatHeaderType.Prix, "");
            AutoFormat.ForceFormat(bColPAMP, FormatHeaderType.Prix, "");
            AutoFormat.ForceFormat(bColPA, FormatHeaderType.Prix, "");

            // These columns pass each cell through FormatColumns.
            this.bColNiveau1.procStyle = new ProcedureFormatage.PTransform(FormatColumns);
            this.bColNiveau2.procStyle = new ProcedureFormatage.PTransform(FormatColumns);
            this.bColNiveau3.procStyle = new ProcedureFormatage.PTransform(FormatColumns);
            this.bColNiveau4.procStyle = new ProcedureFormatage.PTransform(FormatColumns);
            this.bColTarification.procStyle = new ProcedureFormatage.PTransform(FormatColumns);

            // A level setting of -1 hides the matching level column.
            if (Parametre.CurrentUser.Params.Comportement.UNiveau1 == -1) {
                this.bColNiveau1.Cacher();
            }
            if (Parametre.CurrentUser.Params.Comportement.UNiveau2 == -1) {
                this.bColNiveau2.Cacher();
            }
            if (Parametre.CurrentUser.Params.Comportement.UNiveau3 == -1) {
                this.bColNiveau3.Cacher();
            }
            if (Parametre.CurrentUser.Params.Comportement.UNiveau4 == -1) {
                this.bColNiveau4.Cacher();
            }


            //Menu pour la liste
            _MenuBasePrix = new MelnoBex.VMenuItem((LoadResources.LoadPack.Translate ("Affectation automatique des prix pour ...")));
            _MenuApplyToAllCriteresInMagasin = new MelnoBex.VMenuItem((LoadResources.LoadPack.Translate ("Tous critères dans ce magasin (Ctrl + F10)")));
            _MenuApplyToAllMagasinsInCritere = new MelnoBex.VMenuItem((LoadResources.LoadPack.Translate ("Le critère dans tous les magasins (Ctrl + F11)")));
            _MenuApplyToAllCriteresAndMagasins = new MelnoBex.VMenuItem((LoadResources.LoadPack.Translate ("Tous critères dans tous magasins (Ctrl + F9)")));
            _MenuAllVidePrix = new MelnoBex.VMenuItem((LoadResources.LoadPack.Translate ("Toutes les zones vides (Ctrl + F12)")));

            // The four entries sit under one submenu inserted at position 3 of the list's context
            // menu. ProcessCmdKey fires the same items for the shortcuts shown in their captions.
            _MenuBasePrix.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
                _MenuApplyToAllCriteresInMagasin,
                _MenuApplyToAllMagasinsInCritere,
                _MenuApplyToAllCriteresAndMagasins,
                _MenuAllVidePrix
            });
            listeDesPrix.MBrowse.MenuItems.Add(3, _MenuBasePrix);

            _MenuApplyToAllCriteresInMagasin.Click += _MenuApplyToAllCriteresInMagasin_Click;
            _MenuApplyToAllMagasinsInCritere.Click += _MenuApplyToAllMagasinsInCritere_Click;
            _MenuApplyToAllCriteresAndMagasins.Click += _MenuApplyToAllCriteresAndMagasins_Click;
            _MenuAllVidePrix.Click += _MenuAllVidePrix_Click;
        }

        /// <summary>
        /// Cell formatter for the level and tariff columns. Reader[0] must be a string, or the cast
        /// throws InvalidCastException.
        /// </summary>
        private string FormatColumns(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            return TemplateObjet.API.FormatString.Style((string)Reader[0]);
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Affiche les controles du modele.
        /// </summary>
        public void DisplayControls()
        {
            // Must run after SetInitialisationDatas, because it reads _PrixModele.ListCrit and
            // _Tarifications. The filter group and the list panel start disabled in the designer
            // and are enabled here.
            vRetractGroupFiltres.Enabled = true;
            this.vPanelListe.Enabled = true;

            // The criterion filter is rebuilt from the model and reset to its "all" state.
            avCritereManuelFiltre.Clear();
            avCritereManuelFiltre.Checked = true;
            foreach (TagCritMod TagCritMod in this._PrixModele.ListCrit) {
                avCritereManuelFiltre.AddCritere(TagCritMod.CritMod);
            }

            // The Taille column is shown only if at least one criterion has Pm set, since only
            // those criteria get one row per size.
            bool Pm = false;
            foreach (TagCritMod TagCritMod in this._PrixModele.ListCrit) {
                if (TagCritMod.Pm) {
                    Pm = true;
                    break;
                }
            }
            bColTaille.NonVisible = !Pm;

            // Without a negoce user, the tariff filter is fixed to the user's default tariff, its
            // panel is removed and the Tarification column is hidden, so only rows for that tariff
            // are generated.
            if (!SGBDM.Replicateur.HaveUserNegoceAvailable ()) {
                _NoTarificationFiltered = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
                vFlowPanelResizeFilters.RemovePanelFlottant (vPanelFlowTarifications);
                bColTarification.NonVisible = true;
            } else {
                avTarifications.InitializeListTarifications (_Tarifications);
            }

            // The level order is synced with the column positions before the list is built
            // synchronously.
            InitFilterCriteres();
            listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Méthode pour initialiser le modele de donnees
        /// </summary>
        public void SetInitialisationDatas(SQLDirectReader Source, TModele modele, string noGrilleTaille)
        {
            // Resets the modified flag, builds a fresh PrixModele around modele and loads it from
            // Source.
            _BHasBeenModification = false;

            _PrixModele = new PrixModele(modele);
            this._PrixModele.Load(new ContexteFrontEnd(Source));

            // Tariffs are cleared first, so that a second call does not keep the entries from the
            // previous load.
            _Tarifications.Clear();
            _Tarifications.AddRange(InfosTarification.CreateFromBase(Source, Source.SQLConnection));

            // When noGrilleTaille is empty, _TGrille_Taille is left null.
            if (noGrilleTaille != "") {
                _TGrille_Taille = TGrille_Taille.CreateGrille_Taille(noGrilleTaille, Source);
            } else {
                _TGrille_Taille = null;
            }
        }

        /// <summary>
        /// Sets the multiplier that a first PCF entry uses to derive PV.
        /// </summary>
        public void SetMultiplicateur(int mult)
        {
            vNumericUpDownMultiplicateur.Value = mult;
        }

        /// <summary>
        /// Ajoute un tag critere dans le modele
        /// </summary>
        /// <param name="critere">Le nouveau tag</param>
        public void AddCritere(TCritMod critere)
        {
            // Throws UEG_Exception if called before SetInitialisationDatas.
            if (this._PrixModele == null) {
                throw new UEG_Exception(150995024);
            }
            GenerateCritKey(critere);

            // The criterion goes into both the filter and the model before the list is rebuilt, so
            // its rows appear at once.
            avCritereManuelFiltre.AddCritere(critere);
            this._PrixModele.AddTagCritMod(critere);
            this.listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Met a jour un critere.
        /// </summary>
        public void UpdateCritere(TCritMod critereApres)
        {
            // Refreshes the filter entry and rebuilds the list; the model itself is not touched
            // here.
            avCritereManuelFiltre.UpdateCritere(critereApres);
            this.listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Retire un tag critere dans le modele
        /// </summary>
        /// <param name="critere">Le tag a supprimer</param>
        public void RemoveCritere(TCritMod critere)
        {
            // Removed from the filter and the model, then the list is rebuilt without its rows.
            avCritereManuelFiltre.RemoveCritere(critere);
            this._PrixModele.SuppCritMod(critere);
            this.listeDesPrix.GeneListeNonThread();
        }

        /// <summary>
        /// Remet un critere sans toucher aux prix contenus dans le modele de données.
        /// </summary>
        public void RestoreCritere(TCritMod critere)
        {
            // Delegates to AddCritere, so it carries the same null check and list rebuild.
            this.AddCritere (critere);
        }
        #endregion
    }

}
