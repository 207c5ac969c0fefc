/*
 * Lists purchase plans from the entplan table, joined to their collection and reference
 * collection, and lets the user set one of them as the profile's default plan. As the browse reads
 * each row, IconMaj picks a row appearance from the maj column and from whether the row is the
 * current default plan. The Défaut button, also reached through a context-menu item, writes the
 * selected plan to Params_Profil on a background Traitment. Only when that write succeeds are
 * InfoPlan, the user's options and the list refreshed. The Plan d'achat button opens SaisiePLan
 * for the selected plan, and both buttons are disabled whenever the list is empty.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MelnoBex;
using Templates;
using RepGestionBase.Replication;
using RepCommon.Constantes;
using RepClient;
using DesignProgress;
using RepGestionBase;
using LoadResources;

namespace PlanAchat
{
    public partial class PlanDAchat : ManagingWindow
    {
        private Browse.BrowseColumnHeader bLibelle;
        private Browse.BrowseColumnHeader bCollection;
        private Browse.BrowseColumnHeader bCollectionRef;
        private System.Windows.Forms.ImageList imageList1;
        private MelnoBex.VButton vDefaut;
        private TelleLio.ReActivation reActivation1;
        private MelnoBex.VButton vButton1;
        /// <summary>
        /// Ordinal of the maj column in the reader; -1 means not looked up yet, and after the first
        /// row it is reused for every later row.
        /// </summary>
        private int _Pos = -1;
        #region Propriétés


        /// <summary>
        /// Built in the constructor but only inserted into the browse popup menu in
        /// PlanDAchat_Shown.
        /// </summary>
        private VMenuItem _MenuDefaut = null;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Listes.BStyle bStyle3;
        private Listes.BStyle bStyle4;
        private Listes.BStyle bStyle5;
        private Listes.BStyle bStyle6;

        #endregion

        public PlanDAchat()
        {
            InitializeComponent();

            //libellé des colonnes
            Browse.AutoFormat.ForceFormat(this.bCollection, Browse.FormatHeaderType.Collection, "c");

            // pour tooltiptext des images en attente
            this.imageList1.Images.Add(LoadPack.Images("EnAttente"));
            // The order of these adds fixes image indices 0, 1 and 2, which the styles use through
            // ImageIndex: bStyle1 and bStyle4 use 0, bStyle2 and bStyle5 use 1, and bStyle3 and
            // bStyle6 use 2.
            this.imageList1.Images.Add(LoadPack.Images("MiseJourErr"));
            this.imageList1.Images.Add(LoadPack.Images("MiseJourOK"));

            this.bLibelle.InfoToolTip = LoadPack.Translate("?IMG<MiseJourOK> Plans d'achats Ok !" + "\n"
                + "?IMG<EnAttente> Brouillons" + "\n"
                + "?IMG<MiseJourErr> Plans d'achats indisponibles pour le moment");

            //les images à composer
            this.browse.procGT = new Browse.PTransformeGT(IconMaj);

            #region Menu option du browse

            // Modification
            _MenuDefaut = new MelnoBex.VMenuItem(
                LoadPack.Translate("Plan par défaut"));
            // Popup only toggles Enabled; the item is added to the menu later, when the form is
            // first shown.
            _MenuDefaut.Click += new System.EventHandler(this._MenuDefaut_Click);
            // Ajout au menu
            this.browse.MBrowse.Popup += new EventHandler(MBrowse_Popup);
            #endregion
        }

        #region Surcharges

        /// <summary>
        /// Returns early in design mode. Otherwise, after the base refresh, styles 4 to 6 (set to
        /// RoyalBlue in the designer) take the theme's ParamsCouleurImportant3, so they follow the
        /// user's theme.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
                return;

            base.UpdateIU();

            this.bStyle4.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;
            this.bStyle5.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;
            this.bStyle6.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;
        }

        #endregion


        #region méthodes propres

        /// <summary>
        /// An empty list has no row to make default, so the menu item is disabled; any non-empty
        /// list re-enables it.
        /// </summary>
        private void MBrowse_Popup(object sender, EventArgs e)
        {
            // si la liste est vide
            if (this.browse.Items.Count == 0)
            {
                // pas de liste = pas acces aux menus 
                this._MenuDefaut.Enabled = false;

                return;
            }

            // on rend actif les options du menu
            this._MenuDefaut.Enabled = true;
        }

        /// <summary>
        /// Delegates to the button, so the menu and the button go through the same selection and
        /// already-default checks in vDefaut_Click.
        /// </summary>
        private void _MenuDefaut_Click(object sender, System.EventArgs e)
        {
            this.vDefaut.PerformClick();
        }

        /// <summary>
        /// Row callback set as browse.procGT; items[items.Count - 1] is the row just added for the
        /// current reader position. For a plan other than the default: maj -1 gives Indisponible, 2
        /// gives Valide, and any other value gives Provisoire. The default plan gets the matching
        /// Def states. For example, maj 2 on the default plan gives ValideDef, while maj 0 on
        /// another plan gives Provisoire.
        /// </summary>
        private void IconMaj(System.Data.IDataReader Reader, int l,
            Browse.BrowseColumnHeader[] TmpTableColAdd, Listes.BListViewItemCollection items)
        {
            Listes.BListViewItem item = items[items.Count - 1];

            if (this._Pos == -1)
                this._Pos = Reader.GetOrdinal("maj");

            // maj must be readable as a 32-bit integer, since GetInt32 is used on it.
            int maj = Reader.GetInt32(this._Pos);

            // on vérifie si c'est le plan d'achat par défaut
            if (Convert.ToString(item.data[((this.browse.Columns.Count))].donnee)
                !=InfoPlan.PlanAchatDefaut)
                switch (maj)
                {
                    // PlanAchat Indisponible
                    case -1:
                        item.data[0].Apparence = ((int)EtatPlanAchat.Indisponible);
                        break;

                        // PlanAchat Validé
                    case +2:
                        item.data[0].Apparence = ((int)EtatPlanAchat.Valide);
                        break;
                    default:
                        item.data[0].Apparence = ((int)EtatPlanAchat.Provisoire);
                        break;
                }
            else
                switch (maj)
                {
                    // PlanAchat Indisponible
                    case -1:
                        item.data[0].Apparence = ((int)EtatPlanAchat.IndispoDef);
                        break;

                        // PlanAchat Validé
                    case +2:
                        item.data[0].Apparence = ((int)EtatPlanAchat.ValideDef);
                        break;
                    default:
                        item.data[0].Apparence = ((int)EtatPlanAchat.ProDef);
                        break;
                }

        }

        //Faire plan d'Achat
        private void vButton1_Click(object sender, System.EventArgs e)
        {
            // Nothing opens unless the browse reports a valid selection.
            if (this.browse.SelectValide())
            {
                // The selected row's reference value, cast to string, identifies the plan to edit.
                SaisiePLan frmPlan = new SaisiePLan((string)this.browse.ChampDeReference);

                // fixe cette fenetre comme mere de la nouvelle
                // ce qui évitera l'affichage de la fenetre derriere
                // et cela par dessus la barre de menu
                frmPlan.ShowOwned(this);
            }
        }

        /*
         * enregistrer le plan en tant que défaut pour l'utilisateur
         */

        private void vDefaut_Click(object sender, System.EventArgs e)
        {

            // Skips the save when there is no valid selection or when the selected plan is already
            // the default, which avoids a useless write.
            if (this.browse.SelectValide()
                && InfoPlan.PlanAchatDefaut != (string)this.browse.ChampDeReference)
            {

                string sqlTable = "Params_Profil";

                // One Params_Profil row keyed by the current profile number and
                // PlugInfos.PlanDefaut, with the selected plan as its value.
                InstInsToUpdate InsParam = new InstInsToUpdate(sqlTable,
                                new Field("no_profil", Parametre.CurrentUser.Params.No_Profil),
                                new Field("Params_Key", PlugInfos.PlanDefaut),
                                new Field("Params_Value", (string)this.browse.ChampDeReference)
                );

                // Both handlers are attached before BeginExecute. InsParam is handed over as
                // context data and read back in enregistredefaut_TraitmentProc.
                Traitment proc = new Traitment();

                proc.TraitmentProc += new Traitment.TraitmentEventHandler(enregistredefaut_TraitmentProc);
                proc.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(enregistredefaut_TraitmentComplete);

                proc.BeginExecute(this, InsParam);
            }
        }

        /// <summary>
        /// Does nothing when Error is set, so InfoPlan and the options keep their old value. The
        /// plan is read again from the browse selection at completion time.
        /// </summary>
        private void enregistredefaut_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // on modifie le plan d'Achat dans les infos 
                InfoPlan.PlanAchatDefaut = (string)this.browse.ChampDeReference;
                // mise a jour dans les options
                if (Parametre.CurrentUser.Params.Options.ContainsKey(PlugInfos.PlanDefaut))
                    Parametre.CurrentUser.Params.Options[PlugInfos.PlanDefaut] = (string)this.browse.ChampDeReference;
                else
                    Parametre.CurrentUser.Params.Options.Add(PlugInfos.PlanDefaut, (string)this.browse.ChampDeReference);


                // Raised only after InfoPlan and the options both hold the new value. GeneListe
                // then reruns IconMaj so the default-plan icons move to the new row.
                InfoPlan.OnEvChangeDefaut();

                // pour mettre a jour sur l'icone
                this.browse.GeneListe();
            }
        }

        private void enregistredefaut_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            RepMessage msg;

            // Sent at high priority; ContextDatas is an object array whose first element is the
            // InstInsToUpdate built in vDefaut_Click.
            msg = LienSGBDM.SGBDM.SendToReplicateur(Source, RepPriorities.High,
                (InstInsToUpdate)((object[])Source.ContextDatas)[0]);

            // Any answer other than OK is turned into a RepException carrying the reply message.
            if (msg.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                throw new RepException(msg);
        }

        #endregion

        /// <summary>
        /// Runs after each list build, so the buttons follow the current row count: both are
        /// disabled on an empty list and both are enabled otherwise.
        /// </summary>
        private void browse_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            if (this.browse.Items.Count == 0)
            {
                // donc pas de documents, on désactive les objets
                this.vDefaut.Enabled = false;
                this.vButton1.Enabled = false;

                return;
            }
            this.vDefaut.Enabled = true;
            this.vButton1.Enabled = true;
        }

        private void PlanDAchat_Shown(object sender, EventArgs e)
        {
            this.browse.MBrowse.MenuItems.Add(this._MenuDefaut);
            // Index 0 places the default-plan item first in the popup menu.
            this._MenuDefaut.Index = (0);
        }
    }
}
