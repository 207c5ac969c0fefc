/*
 * Provides an options editor as a user control. Chargement records the store and profile, filters
 * the parameter set by location and hands loading to a Traitment: its TraitmentProc loads
 * reference values and clones them into a working copy, and its TraitmentComplete fills the
 * main-category list with top-level categories that hold parameters. Selecting a main category
 * regenerates the group list through fillListGroupeParams. Selecting a group rebuilds the options
 * page through GetControls and ConstructControl, which register each CParam in ObjetsGraphiques so
 * dependency handlers can enable or disable related controls. SaveParams turns the difference
 * between _RefParamsValues and _Options into Instructions, sends them, resets the reference and
 * may apply the values live. Chargement must run before any page is built, because _Set and
 * _Options are filled there.
 */
#region Imports

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

using MelnoBex;
using ObnoTor;
using Parametrage.Controls;
using TemplateObjet.ParamsControl;
using JaldaNex;
using RepGestionBase;

using Listes;
using RepGestionSQL;
using LoadResources;
using LienSGBDM;
using Parametre;
using DesignProgress;
using RepGestionBase.Replication;

using RepClient;
using RepCommon;
using TemplateObjet;

#endregion


namespace Parametrage
{
    /// <summary>
    /// UserControl permettant la gestion des paramètres de l'application
    /// </summary>
    public class ParamsUsers : VUserControl
    {
        #region Variables

        /// <summary>
        /// Serialises page rebuilds in listeGroupeParams_SelectedIndexChanged, which takes it with
        /// WaitOne and releases it in a finally block.
        /// </summary>
        Mutex _Mutex = new Mutex();
        /// <summary>
        /// Store and profile numbers given to Chargement. ChangeTemplateButton treats an empty
        /// value as matching any store or profile when it decides whether the edited scope is the
        /// current user's.
        /// </summary>
        string _No_Magasin = "";
        string _NoProfil = "";

        /// <summary>
        /// Main category picked in listViewMainCategory. fillListGroupeParams reads it when the
        /// group list regenerates, and null gives an empty list.
        /// </summary>
        private CategoryTreeItem _CurrentMainCategory;

        ParamLocation _ParamLocation = ParamLocation.AllParam;
        /// <summary>
        /// Values as loaded, or as of the last successful SaveParams. They are the baseline that
        /// InstSave compares against _Options.
        /// </summary>
        ParamsValues _RefParamsValues;

        private System.Collections.ArrayList _NotAffected = new System.Collections.ArrayList();

        /// <summary>
        /// Enabled by FormParametrage_Modified on any edit and disabled by ChangeTemplateButton
        /// after a save; null is tolerated in both places.
        /// </summary>
        VButton _ButtonTemplateApply;

        /// <summary>
        /// Working copy cloned from _RefParamsValues after loading. Controls are created over it,
        /// and saving diffs it against the reference.
        /// </summary>
        ParamsValues _Options;
        /// <summary>
        /// Parameter definitions filtered by location in Chargement; TraitmentProc also adds the
        /// orphan category named "default" to it.
        /// </summary>
        ParamsSet _Set;

        //Liste des controles des options
        Dictionary<string, Controls.CParam> ObjetsGraphiques = new Dictionary<string, CParam>();
        private BColumnHeader bColumnHeader1;
        private VTooltip vToolTip;

        /// <summary>
        /// Set by FormParametrage_Modified, cleared at the end of SaveParams, and exposed through
        /// ContainHasBeenModified.
        /// </summary>
        bool _bhasBeenModified = false;
        /// <summary>
        /// Snapshot of the replicator link state taken only in Chargement. It decides whether
        /// licence and connections are passed to loading and saving, and whether controls needing
        /// SQL are built; later link changes are not seen until the next Chargement.
        /// </summary>
        bool bConnected = false;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la fenêtre des paramètres
        /// </summary>
        public ParamsUsers()
        {
            // listeGroupeParams gets fillListGroupeParams as its fill callback, so every GeneListe
            // call refills the group list from _CurrentMainCategory.
            InitializeComponent();
            listeGroupeParams.ThreadStart = new ListeAvecBouton.ListDelegateOrder(fillListGroupeParams);

            // resize auto des colonnes de la liste
            listeGroupeParams.Resize += BrowseDynamique_Resize;
            listeGroupeParams.ChangeVisibleVScrollbar += BrowseDynamique_Resize;
            // Called once by hand so the column fits before any resize event fires.
            BrowseDynamique_Resize(listeGroupeParams, EventArgs.Empty);
        }

        /// <summary>
        /// resize auto des colonnes de la liste
        /// </summary>
        private void BrowseDynamique_Resize(object sender, EventArgs e)
        {
            int width = 0;

            // si le scroll est visible, largeur de la colonne est la largeur total de la liste moins la largeur du scroll
            if (listeGroupeParams.IsVScrollVisible())
            {
                width = listeGroupeParams.Width - 5 - listeGroupeParams.HauteurScrollBarV;
            }
            // sinon c'est la largeur total de la liste moins 5 (pour conserver l'affichage de la ligne de gauche en sélection)
            else
            {
                width = listeGroupeParams.Width - 5;
            }
            // With the designer width of 283, the column becomes 278 without a scroll bar, or 283
            // - 5 - 17 = 261 if HauteurScrollBarV is 17.
            bColumnHeader2.Width = width;
        }

        /// <summary>
        /// Permet de charger les paramètres pour les manipuler ou les modifier
        /// </summary>
        /// <param name="No_Magasin">No_Magasin des paramètres à charger</param>
        /// <param name="NoProfil">No du profil dont les paramètres sont à charger</param>
        /// <param name="ParamLocation">Où sont sauvegardé les options à récupérer</param>
        public void Chargement(string No_Magasin, string NoProfil, ParamLocation ParamLocation)
        {
            // LinkState is tested as a flag set, so any state that includes the Connected bit
            // counts as connected.
            if ((SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Connected) != 0)
                bConnected = true;
            else
                bConnected = false;

            _No_Magasin = No_Magasin;
            _NoProfil = NoProfil;
            _ParamLocation = ParamLocation;

            //Chargement de la structure d'options depuis l'extérieur
            _Set = Params.Set.FiltreSet(ParamLocation);

            // The Traitment carries one progress step; TraitmentProc does the loading and
            // TraitmentComplete receives its error, if any, before the interface is built.
            Traitment LoadParams = new Traitment();

            LoadParams.Title = LoadPack.Translate("Chargement des paramètres");
            LoadParams.Stats.AddStep(new ProgressStep(LoadPack.Translate("Interrogation serveur..."), LoadPack.Translate("Le programme collecte vos paramètres et les met en forme"), false));
            LoadParams.TraitmentProc += LoadParams_TraitmentProc;
            LoadParams.TraitmentComplete += LoadParams_TraitmentComplete;

            LoadParams.BeginExecute(this.FindForm());
        }

        #endregion

        #region Récupération et sauvegarde des options

        /// <summary>
        /// Fills _RefParamsValues and _Options for the store and profile stored by Chargement; when
        /// offline, null is passed for licence and connection list.
        /// </summary>
        private void LoadParams_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            //Récupération des valeurs des options
            ParamStock objParamStock = new ParamStock(_Set);
            if (bConnected)
                _RefParamsValues = objParamStock.Load(Source, SGBDM.Replicateur.CurrentLicence, SGBDM.ListeConnexions, _No_Magasin, _NoProfil);
            else
                _RefParamsValues = objParamStock.Load(Source, null, null, _No_Magasin, _NoProfil);
            // Editing works on a clone so the loaded values stay available as the comparison base
            // for saving.
            _Options = (ParamsValues)_RefParamsValues.Clone();
            // The category name "default" is the same one BuildCategoryTree uses as root in
            // LoadParams_TraitmentComplete, so orphan options get a visible entry titled by the
            // translated text.
            _Set.AddCategory(new ParamCategory("", "default", LoadPack.Translate("Options orphelines"), ""));
        }

        /// <summary>
        /// Walks depth-first through every child and sets IsCollapsed on each VRetractGroup2 found,
        /// nested ones included, so a freshly built page opens with all blocks folded.
        /// </summary>
        private void Retract(Control Group)
        {
            foreach (Control C in Group.Controls)
            {
                Retract(C);
            }
            if (Group is VRetractGroup2)
                (Group as VRetractGroup2).IsCollapsed = true;
        }

        /// <summary>
        /// On a load error nothing is built and the category list keeps its previous content;
        /// ExceptionHandled is left as received.
        /// </summary>
        private void LoadParams_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error != null)
            {
                return;
            }

            try
            {
                //Lance la construction de l'interface
                CategoryTreeItem[] Root = _Set.BuildCategoryTree("default");

                // The list and its image list are cleared together so that ImageIndex = Count - 1
                // points at the icon just appended for the same item.
                this.listViewMainCategory.Clear();
                this.imageMainCategoryList.Images.Clear();

                _NotAffected.Clear();
                ListViewItem Item;

                foreach (CategoryTreeItem Cat in Root)
                {
                    // Categories with no parameter anywhere beneath them get no entry; a category
                    // with an empty IconName gets an entry without an image.
                    if (Cat.AllParams.Length > 0)
                    {
                        Item = new ListViewItem(Cat.Category.Title);
                        Item.Tag = Cat;
                        if (Cat.Category.IconName != "")
                        {
                            imageMainCategoryList.Images.Add(LoadPack.Images(Cat.Category.IconName, 48));
                            Item.ImageIndex = imageMainCategoryList.Images.Count - 1;
                        }

                        this.listViewMainCategory.Items.Add(Item);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part way through is logged, and the items already added stay in the
                // list.
                logger.RensarenLogs.logs.AddError(new Exception(LoadPack.Translate("Erreur lors de la construction des paramètres !"), ex));
            }
        }

        /// <summary>
        /// Modifie les options graphiques avec les valeurs par défauts pour les options dont le paramètre a été modifié.
        /// </summary>
        /// <param name="Source">Le contrôle graphique de l'option modifiée</param>
        private void WinParams_ValueChanged(Controls.CParam Source, Param Param, ref object NewValue)
        {
            // A fresh Done dictionary per change lets each dependent control be recursed into at
            // most once for this change, which stops loops between mutually dependent options.
            RecursiveActiveDependency(Source, Param, ref NewValue, _Set.GetDependencies(), new Dictionary<string, bool>());
        }

        /// <summary>
        /// Cascades enable states down the dependency graph. For each dependency whose ParamRef is
        /// the changed parameter and whose dependent has a control on the current page, it sets the
        /// dependent's Enable and then repeats the process from that dependent, using the
        /// dependent's own current value.
        /// </summary>
        private void RecursiveActiveDependency(Controls.CParam Source, Param Param, ref object NewValue, System.Collections.IEnumerable Dependencies, Dictionary<string, bool> Done)
        {
            Controls.CParam ControlDepend;
            bool Value;
            object DependValue;

            foreach (ParamDependency Dependency in Dependencies)
            {
                if (Dependency.ParamRef == Param.Name && ObjetsGraphiques.ContainsKey(Dependency.ParamDepend))
                {
                    ControlDepend = ObjetsGraphiques[Dependency.ParamDepend];

                    // With ValueToActive true and Exclude false, a new value of true enables the
                    // dependent and false disables it; with Exclude true the result is inverted.
                    if (Dependency.ValueToActive.Equals(NewValue))
                    {
                        Value = !(Dependency.Exclude);
                    }
                    else
                    {
                        Value = (Dependency.Exclude);
                    }
                    // A disabled source always disables its dependents, so disabling propagates
                    // through the whole chain whatever the values are.
                    if (!Source.Enable)
                        Value = false;

                    ControlDepend.Enable = Value;

                    // Enable is still set on controls already in Done, so a control reached
                    // through several parents keeps the state from the last one visited.
                    if (!Done.ContainsKey(ControlDepend.Definition.Name))
                    {
                        Done.Add(ControlDepend.Definition.Name, true);
                        DependValue = ControlDepend.ParamValue;
                        RecursiveActiveDependency(ControlDepend, ControlDepend.Definition, ref DependValue, Dependencies, Done);
                    }

                }
            }
        }
        #endregion

        #region Droits de récupération et d'enregistrement
        /// <summary>
        /// Maps where a parameter is saved to the right required to edit it. GetControls and
        /// ConstructControl pass the result to each control's ConstructControl.
        /// </summary>
        public bool HasRight(Param Param)
        {
            CSTRights Right = CSTRights.NoRightsNeeded;

            switch (Param.SaveMethod)
            {
                case ParamLocation.CurrentBase:
                    Right = CSTRights.Admin_ParamChange_Bdd;
                    break;

                // The machine parameters listed below return true before any rights check; every
                // other machine parameter needs Admin_ParamChange_Machine.
                case ParamLocation.CurrentMachine:
                    //Certains paramètres doivent toujours être accessible
                    switch (Param.Name)
                    {
                        case "paramsreplinkhost":
                        case "paramsreplinkport":
                        case "paramsreplinkactivatezip":
                        case "paramsautoconnect":
                        case "paramsautoconnectprofil":
                        case "paramsautoconnectpassword":
                        case "paramsrepautoreconnect":
                        case "paramsrepautoreconnectaskpassword":
                        case "paramsvegalogswin":
                            return true;

                        default:
                            Right = CSTRights.Admin_ParamChange_Machine;
                            break;
                    }
                    break;

                case ParamLocation.CurrentProfil:
                    Right = CSTRights.Connected;
                    break;

                case ParamLocation.CurrentSite:
                case ParamLocation.CurrentProfilForThisSite:
                    // Site-level parameters are editable when the user holds
                    // Admin_ParamChange_Site, or when the current user's profile does not carry
                    // the LocalProfil attribute.
                    return SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Admin_ParamChange_Site) | (SGBDM.Replicateur.CurrentUser.Properties & RepClient.RepMessaging.RepProfilAttribute.LocalProfil) == 0;

                default:
                    // Locations not listed need no right at all.
                    return true;
            }

            return SGBDM.Replicateur.CurrentRights.ContainsAll(Right);
        }
        #endregion

        #region Construction das contrôles
        /// <summary>
        /// Construit les contrôles sur une page d'option de l'interface
        /// </summary>
        /// <param name="Root">Root d'une branche d'options dont les enfants sont à mettre sur la page</param>
        public VPanel GetControls(CategoryTreeItem Root)
        {
            // Builds a new panel on each call; a single tooltip is shared by every control on this
            // page.
            VPanel Panel = new VPanel();
            VTooltip tooltip = new VTooltip();

            //Panel Principal
            Panel.BackColor = vPanelMain.BackColor;
            Panel.Location = new Point(1, 1);
            Panel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            Panel.AutoScroll = true;

            //Position de placement des groupes d'option
            int Position = 0;

            //Numéro de tabulation final de la page
            int NumTab = 0;

            try
            {
                //Sous-panel contenant les directement les options
                VPanel OptionProper = new VPanel();
                OptionProper.BackColor = vPanelMain.BackColor;
                OptionProper.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                OptionProper.Width = Panel.Width - 24;
                OptionProper.Dock = DockStyle.Top;
                
                //On construit les contrôles lié directement aux options
                {
                    // First places Root's own parameters in ParamOrdered order. Position
                    // accumulates the height returned by each control so the next one lands below
                    // it.
                    foreach (Param P in Root.ParamOrdered)
                    {
                        try
                        {
                            Controls.CParam c = CParam.GetCParam(P, _Options, ObjetsGraphiques);
                            if (c != null)
                            {
                                // Controls that need SQL are skipped when offline and are not
                                // registered in ObjetsGraphiques, so dependencies that target them
                                // are ignored.
                                if (!c.NeedSQLConnection || (c.NeedSQLConnection && bConnected))
                                {
                                    // A parameter name already in ObjetsGraphiques makes Add
                                    // throw; the inner catch logs it and moves to the next option.
                                    ObjetsGraphiques.Add(P.Name, c);
                                    Position += c.ConstructControl(OptionProper, tooltip, ref NumTab, Position, new EventHandler(FormParametrage_Modified), HasRight(P));
                                }
                            }
                        }
                        catch (Exception optionConstructionEx)
                        {
                            logger.RensarenLogs.logs.AddError(new Exception(LoadPack.StringFormat("Erreur à la construction du paramétrage «{0}»", P.Name), optionConstructionEx));
                        }
                    }
                }
                // For example, three controls returning 25 each give a height of 75.
                OptionProper.Height = Position;//On fixe la hauteur iniale du panel d'options

                //Récupération des sous-catégories
                CategoryTreeItem[] Sons = Root.IOrdered;

                VRetractGroup2 Bloc;
                int Height;

                //Construction des sous-blocs
                foreach (CategoryTreeItem Item in Sons)
                {
                    //Nouveau bloc d'options
                    Bloc = new VRetractGroup2();
                    Bloc.IsCollapsed = false;
                    Bloc.Title = Item.Category.Title;
                    Bloc.Location = new Point(Panel.Left + 30, Position + 8);
                    Bloc.Width = Panel.Width - 30;
                    Bloc.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                    // NumTab counts up as blocks are created; it is reversed later when the final
                    // tab order is computed.
                    Bloc.TabIndex = NumTab++;

                    //On contruit les contrôles pour le bloc
                    Height = ConstructControl(Bloc.vPanelContainer, Item, 0, tooltip);

                    //Ajout du bloc si il n'est pas destiné a être vide
                    if (Height > 0)
                    {
                        // A block only appears when ConstructControl placed something. For
                        // example, content of 120 gives a block of 144 and advances Position by
                        // 148.
                        Bloc.Height = Height + 24;
                        // The block is collapsed only after its height is fixed from the content.
                        Bloc.IsCollapsed = true;
                        Bloc.Padding = new Padding(7, 0, 0, 0);
                        Bloc.Dock = DockStyle.Top;

                        Panel.Controls.Add(Bloc);
                        Position += Bloc.Height + 4;
                    }
                }

                // Options that belong directly to Root are added only when at least one control
                // was built for them.
                if (OptionProper.Controls.Count > 0)
                {
                    Panel.Controls.Add(OptionProper);
                }
                //Calcul de l'ordre des tabulations
                foreach (Control C in Panel.Controls)
                {
                    // Reverses the tab order. With NumTab 5, an index of 0 becomes 5 and an index
                    // of 3 becomes 2; OptionProper was never given a TabIndex, so its default of 0
                    // becomes the highest value.
                    C.TabIndex = NumTab - C.TabIndex;
                }
            }
            catch (Exception ex)
            {
                // On an error, the panel is still returned with whatever was built before the
                // failure.
                logger.RensarenLogs.logs.AddError(new Exception(LoadPack.Translate("Erreur à la construction des paramétrages d'une catégorie de paramètres"), ex));
            }
            return Panel;
        }

        /// <summary>
        /// Met sur une panel les options d'un niveau d'une struture d'option
        /// </summary>
        /// <param name="Block">Panel sur lequel les contrôles seront mises</param>
        /// <param name="Root">Structure</param>
        /// <param name="At">Position vertical des options</param>
        /// <returns>La position verticale où s'arrettent les controles d'options</returns>
        public int ConstructControl(Control Block, CategoryTreeItem Root, int At, VTooltip tooltip)
        {
            // Recursive. At is the vertical start inside Block, and the return value is the
            // vertical position reached. GetControls passes 0 and reads a result of 0 as an empty
            // block.
            int Position = At;
            // Tab numbering continues right after Block's own TabIndex.
            int NumTab = Block.TabIndex + 1;

            {
                // Scans the whole ordered set and keeps only parameters whose Category equals this
                // level's category name, so only direct members are placed here, in set order.
                foreach (Param P in _Set.Ordered)
                {
                    if (P.Category == Root.Category.Name)
                    {
                        Controls.CParam c = CParam.GetCParam(P, _Options, ObjetsGraphiques);
                        if (c != null)
                        {
                            if (!c.NeedSQLConnection || (c.NeedSQLConnection && bConnected))
                            {
                                ObjetsGraphiques.Add(P.Name, c);
                                Position += c.ConstructControl(Block, tooltip, ref NumTab, Position, new EventHandler(FormParametrage_Modified), HasRight(P));
                            }
                        }
                    }
                }
            }

            //Construction des sous groupes d'options
            const int LeftMargin = 8;

            int PositionB = 0;

            // Each subcategory becomes a group box filled by a recursive call that starts at
            // LeftMargin, so its children begin 8 pixels from the top of the box.
            foreach (CategoryTreeItem Item in Root.Ordered)
            {
                VGroupBox Bloc = new VGroupBox();
                Bloc.Text = Item.Category.Title;

                Bloc.Location = new Point(LeftMargin, Position + 8);
                Bloc.Width = Block.Width - 16;
                Bloc.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

                PositionB = ConstructControl(Bloc, Item, LeftMargin, tooltip);
                // For example, two children of 25 give PositionB = 8 + 50 = 58, a box height of
                // 62, and Position advances by 70.
                Bloc.Height = PositionB + 4; ;
                Bloc.TabIndex = NumTab++;

                // A box with no controls is dropped, but NumTab has already advanced for it.
                if (Bloc.Controls.Count > 0)
                {
                    Block.Controls.Add(Bloc);
                    Position += Bloc.Height + 8;
                }
            }

            return Position;
        }
        #endregion

        #region Enregistrement
        /// <summary>
        /// Sauvegarde les paramètres d'options
        /// </summary>
        /// <param name="SaveTraitment">Permet de savoir le changement d'étape dans le traitement d'enregistrement des paramètres d'options.</param>
        public void SaveParams(Traitment SaveTraitment)
        {
            //Sauvegarde des paramètres graphiques
            ParamStock objParamStock = new ParamStock(Params.Set);
            // The ParamStock here is built over the full Params.Set, not the filtered _Set that
            // InstSave uses.
            Instructions I = null;
            if (bConnected)
            {
                I = objParamStock.InstSave(SGBDM.ListeConnexions, _No_Magasin, _NoProfil, _RefParamsValues, _Options);
            }
            else
            {
                I = objParamStock.InstSave(null, _No_Magasin, _NoProfil, _RefParamsValues, _Options);
            }
            // A null or empty instruction list means there is nothing to send; the reference is
            // still reset below.
            if (I != null && I.Count > 0)
            {

                RepMessage RM = null;

                // Sent with urgent priority. Any answer other than OK throws RepException,
                // skipping the reset, so the modified flag stays true and the baseline is
                // unchanged.
                RM = SGBDM.SendToReplicateur(SaveTraitment, RepCommon.Constantes.RepPriorities.Urgent, I);

                if (RM.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepException(RM);
                }
            }

            // The saved values become the new comparison base, so the next save sends only later
            // edits.
            _RefParamsValues = (ParamsValues)_Options.Clone();

            // BeginInvoke on the main window runs ChangeTemplateButton on that window's UI thread,
            // since it touches controls and forms.
            WindowsManager.Manager.MainWindow.BeginInvoke(new ThreadStart(ChangeTemplateButton));
            _bhasBeenModified = false;
        }

        /// <summary>
        /// Builds the save instructions without sending them. It returns an empty Instructions when
        /// loading has not filled _Set and both value sets, and always passes the connection list,
        /// whatever the value of bConnected.
        /// </summary>
        public Instructions InstSave()
        {
            Instructions I = null;
            if (_Set != null && _RefParamsValues != null & _Options != null)
            {
                //Sauvegarde des paramètres graphiques
                ParamStock objParamStock = new RepGestionBase.ParamStock(_Set);
                I = objParamStock.InstSave(SGBDM.ListeConnexions, _No_Magasin, _NoProfil, _RefParamsValues, _Options);
            }
            else
            {
                I = new Instructions();
            }
            return I;
        }

        private void ChangeTemplateButton()
        {
            if (_ButtonTemplateApply != null)
                _ButtonTemplateApply.Enabled = false;

            // Application direct des paramètres graufique si l'utilisateur se les change à lui-même
            if (bConnected)
            {
                // Values are applied live only when the edited scope is the current user's: same
                // store and profile, same store with no profile, or no store with the same
                // profile.
                if ((_No_Magasin == SGBDM.Replicateur.CurrentService.NoMagasin && _NoProfil == SGBDM.Replicateur.CurrentUser.No_Profil) ||
                    (_No_Magasin == SGBDM.Replicateur.CurrentService.NoMagasin && _NoProfil == "") ||
                    (_No_Magasin == "" && _NoProfil == SGBDM.Replicateur.CurrentUser.No_Profil))
                {
                    // The user's live values are merged with the saved reference, then a clone of
                    // the result becomes the live values; when connected, they are pushed to the
                    // plugin manager and the theme is applied.
                    _RefParamsValues.Merge(Parametre.CurrentUser.Params);
                    Parametre.CurrentUser.Params = (ParamsValues)_RefParamsValues.Clone();

                    VForm F = (VForm)this.FindForm();
                    F.PluginEntry.ParentPlugin.Manager.ApplyOptions(Parametre.CurrentUser.Params);
                    Parametre.Params.AppliquerTheme();
                }
            }
            else
            {
                // When offline, the live values are replaced whatever the store and profile.
                _RefParamsValues.Merge(Parametre.CurrentUser.Params);
                Parametre.CurrentUser.Params = (ParamsValues)_RefParamsValues.Clone();
            }
        }
        #endregion

        #region Evenements
        /// <summary>
        /// Lance l'interface des options en fonction de l'item sélectionné dans la list view.
        /// </summary>
        private void listViewMainCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, the group list is regenerated empty.
            if (this.listViewMainCategory.SelectedItems != null && this.listViewMainCategory.SelectedItems.Count > 0)
            {
                ListViewItem itemSelected = this.listViewMainCategory.SelectedItems[0];
                ChangeParamGroupList((CategoryTreeItem)itemSelected.Tag);
            }
            else
            {
                ChangeParamGroupList(null);
            }
        }

        /// <summary>
        /// Fonction de remplissage de la liste des groupes de paramètres en fonction du type de paramètres
        ///  ENTREE:  ref BListViewItem SelectedItem, BListViewItemCollection Items
        ///  RETURN:  void
        ///  </summary>
        private void fillListGroupeParams(ref BListViewItem SelectedItem, BListViewItemCollection Items)
        {
            CategoryTreeItem Root = _CurrentMainCategory;
            if (Root != null)
            {
                // A category's own parameters appear as a first entry. CloneWithoutSubCategories
                // gives that entry a tree holding only those parameters, so the page shows them
                // without subgroups.
                Param[] Params = Root.Params;
                if (Params.Length > 0)
                {
                    BListViewItem it = new BListViewItem(1);
                    it.data[0].Donnee = LoadPack.Translate("Paramètres divers");
                    it.Tag = Root.CloneWithoutSubCategories();
                    Items.Add(it);
                }
                // Each subcategory is listed only if some parameter exists anywhere beneath it.
                foreach (CategoryTreeItem Item in Root)
                {
                    if (Item.AllParams.Length > 0)
                    {
                        BListViewItem item = new BListViewItem(1);
                        item.data[0].Donnee = Item.Category.Title;
                        item.Tag = Item;
                        Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Change le type de paramètres à afficher et vide la liste des sous-groupe de paramètres
        ///  ENTREE:  CategoryTreeItem Category
        ///  RETURN:  void
        ///  </summary>
        private void ChangeParamGroupList(CategoryTreeItem Category)
        {

            // Must be set before GeneListe, because the fill callback reads it.
            this._CurrentMainCategory = Category;
            this.listeGroupeParams.GeneListe();
        }

        /// <summary>
        /// Changement d'un sous-groupe de paramètres à afficher.
        /// </summary>
        private void listeGroupeParams_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Mutex.WaitOne();
            try
            {
                // The old page is removed first; an invalid selection leaves the area empty and
                // the tab title "-".
                this.vPanelMain.Controls.Clear();
                if (this.listeGroupeParams.SelectValide())
                {
                    BListViewItem Item = this.listeGroupeParams.Items[this.listeGroupeParams.Selected];
                    this.tabPage1.Text = Convert.ToString(Item.data[0].Donnee);

                    CategoryTreeItem Root = (CategoryTreeItem)Item.Tag;

                    // Cleared before rebuilding because GetControls adds by parameter name, and
                    // names from the previous page would make Add throw.
                    ObjetsGraphiques.Clear();

                    this.SuspendLayout();
                    try
                    {
                        Panel Page = GetControls(Root);

                        // A page with no controls is not shown. Otherwise every retract block is
                        // collapsed and the page fills the main panel.
                        if (Page.Controls.Count > 0)
                        {
                            Retract(Page);
                            Page.Dock = DockStyle.Fill;
                            this.vPanelMain.Controls.Add(Page);

                            // A copy of the registry is used so each ParamRef gets one
                            // ValueChanged handler, even when it appears in several dependencies;
                            // removing the key after subscribing blocks a second subscription.
                            Dictionary<string, Controls.CParam> AllIni = new Dictionary<string, CParam>();
                            foreach (KeyValuePair<string, CParam> I in ObjetsGraphiques)
                            {
                                AllIni.Add(I.Key, I.Value);
                            }

                            foreach (ParamDependency Depend in _Set.GetDependencies())
                            {
                                if (AllIni.ContainsKey(Depend.ParamRef))
                                {
                                    AllIni[Depend.ParamRef].ValueChanged += new CParam.ParamValueChangedEventHandler(WinParams_ValueChanged);
                                    AllIni.Remove(Depend.ParamRef);
                                }
                            }

                            // Gives every control its initial enabled state before the user
                            // changes anything.
                            foreach (CParam Ctrl in ObjetsGraphiques.Values)
                            {
                                Ctrl.ApplyDependencies();
                            }

                        }
                    }
                    finally
                    {
                        this.ResumeLayout();
                    }

                }
                else
                {
                    this.tabPage1.Text = "-";
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Handed to every control at construction; any edit enables the apply button and marks the
        /// page as modified.
        /// </summary>
        private void FormParametrage_Modified(object sender, EventArgs e)
        {
            if (_ButtonTemplateApply != null)
                _ButtonTemplateApply.Enabled = true;
            _bhasBeenModified = true;
        }

        /// <summary>
        /// Indique si des options ont été modifiées depuis le dernier enregistrement
        /// </summary>
        protected virtual bool ContainHasBeenModified()
        {
            return _bhasBeenModified;
        }

        /// <summary>
        /// Accès aux valeurs des options qui viennent d'ête chargées
        /// </summary>
        public ParamsValues RefParamsValues
        {
            get
            {
                return _RefParamsValues;
            }
        }

        /// <summary>
        /// Accès aux options graphiques pour la récupération des valeurs
        /// </summary>
        public ParamsValues Options
        {
            get
            {
                return _Options;
            }
        }

        /// <summary>
        /// Bouton servant à appliquer les options graphiques.
        /// </summary>
        public VButton ButtonTemplateApply
        {
            get
            {
                return _ButtonTemplateApply;
            }
            set
            {
                this._ButtonTemplateApply = value;
            }
        }

        /// <summary>
        /// Disposes the designer component container, which owns imageMainCategoryList, before the
        /// base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        // REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        // Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        // Ne la modifiez pas en utilisant l'éditeur de code.


        private System.ComponentModel.IContainer components;


        private ImageList imageMainCategoryList;
        /// <summary>
        /// Group list on the left; its fill callback and selection handler drive the page rebuild.
        /// </summary>
        private ListeAvecBouton listeGroupeParams;
        private BColumnHeader bColumnHeader2;
        private VSplitContainer vSplitContainer1;
        private VSplitContainer vSplitContainer2;
        /// <summary>
        /// Top list of main categories, with 48-pixel icons from imageMainCategoryList.
        /// </summary>
        private ListView listViewMainCategory;
        private VTabControl vTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Host of the generated options page; its controls are replaced on each group selection.
        /// </summary>
        private VPanel vPanelMain;

        /// <summary>
        /// Lays out a horizontal split: the category list in the top 86 pixels, and below it a
        /// vertical split with the group list at 283 pixels and a tab page holding vPanelMain.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ORecherche oRecherche1 = new ORecherche();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vToolTip = new MelnoBex.VTooltip();
            this.listViewMainCategory = new ListView();
            this.imageMainCategoryList = new ImageList(this.components);
            this.listeGroupeParams = new Listes.ListeAvecBouton();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.vPanelMain = new VPanel();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bColumnHeader1.ColAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bColumnHeader1.Width = 130;
            // 
            // listViewMainCategory
            // 
            this.listViewMainCategory.Dock = DockStyle.Fill;
            this.listViewMainCategory.FullRowSelect = true;
            this.listViewMainCategory.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewMainCategory.HideSelection = false;
            this.listViewMainCategory.LargeImageList = this.imageMainCategoryList;
            this.listViewMainCategory.Location = new System.Drawing.Point(0, 0);
            this.listViewMainCategory.MultiSelect = false;
            this.listViewMainCategory.Name = "listViewMainCategory";
            this.listViewMainCategory.ShowGroups = false;
            this.listViewMainCategory.Size = new System.Drawing.Size(666, 86);
            this.listViewMainCategory.Sorting = SortOrder.Ascending;
            this.listViewMainCategory.TabIndex = 1;
            this.vToolTip.SetToolTip(this.listViewMainCategory, "");
            this.listViewMainCategory.UseCompatibleStateImageBehavior = false;
            this.listViewMainCategory.SelectedIndexChanged += new EventHandler(this.listViewMainCategory_SelectedIndexChanged);
            // 
            // imageMainCategoryList
            // 
            this.imageMainCategoryList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageMainCategoryList.ImageSize = new System.Drawing.Size(48, 48);
            this.imageMainCategoryList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listeGroupeParams
            // 
            this.listeGroupeParams.AllowDrop = true;
            this.listeGroupeParams.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.listeGroupeParams.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeGroupeParams.BCreer = null;
            this.listeGroupeParams.BModifier = null;
            this.listeGroupeParams.BSelect = null;
            this.listeGroupeParams.BSupprimer = null;
            oRecherche1.ColonneRecherche = this.bColumnHeader2;
            oRecherche1.OrdreCroissant = false;
            this.listeGroupeParams.ColonnesRecherche.Add(oRecherche1);
            this.listeGroupeParams.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeGroupeParams.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeGroupeParams.ColorGrille = System.Drawing.Color.LightGray;
            this.listeGroupeParams.ColorPreSelectFond = System.Drawing.Color.FromArgb(231, 237, 245);
            this.listeGroupeParams.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeGroupeParams.ColorSelectFond = System.Drawing.Color.FromArgb(185, 203, 231);
            this.listeGroupeParams.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeGroupeParams.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader2});
            this.listeGroupeParams.Dock = DockStyle.Fill;
            this.listeGroupeParams.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeGroupeParams.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeGroupeParams.Location = new System.Drawing.Point(0, 0);
            this.listeGroupeParams.Name = "listeGroupeParams";
            this.listeGroupeParams.SelectNiveauTree = 0;
            this.listeGroupeParams.Size = new System.Drawing.Size(283, 269);
            this.listeGroupeParams.TabIndex = 2;
            this.listeGroupeParams.TailleHeader = 20;
            this.listeGroupeParams.Tailleligne = 18;
            this.listeGroupeParams.TailleSupHeader = 20;
            this.listeGroupeParams.Text = "Liste des paramètres";
            this.vToolTip.SetToolTip(this.listeGroupeParams, "");
            this.listeGroupeParams.TreeColumn = null;
            this.listeGroupeParams.TypeFormSaisie = "";
            this.listeGroupeParams.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listeGroupeParams_SelectedIndexChanged);
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.FormatChamp = Listes.ColumnCasing.Style;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ImageIndex = 0;
            this.bColumnHeader2.ListView = this.listeGroupeParams;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Groupes de paramètres";
            this.bColumnHeader2.Width = 210;
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Dock = DockStyle.Fill;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.listeGroupeParams);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vTabControl1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(666, 269);
            this.vSplitContainer1.SplitterDistance = 283;
            this.vSplitContainer1.TabIndex = 3;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Dock = DockStyle.Fill;
            this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer2.Name = "vSplitContainer2";
            this.vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer2.Panel1
            // 
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.listViewMainCategory);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            // 
            // vSplitContainer2.Panel2
            // 
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.vSplitContainer1);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.Size = new System.Drawing.Size(666, 359);
            this.vSplitContainer2.SplitterDistance = 86;
            this.vSplitContainer2.TabIndex = 4;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vPanelMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(371, 243);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "-";
            this.vToolTip.SetToolTip(this.tabPage1, "");
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // vPanelMain
            // 
            this.vPanelMain.AutoScroll = true;
            this.vPanelMain.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMain.Dock = DockStyle.Fill;
            this.vPanelMain.Location = new System.Drawing.Point(3, 3);
            this.vPanelMain.Name = "vPanelMain";
            this.vPanelMain.Size = new System.Drawing.Size(365, 237);
            this.vPanelMain.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelMain, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.tabPage1);
            this.vTabControl1.Dock = DockStyle.Fill;
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(379, 269);
            this.vTabControl1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // ParamsUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vSplitContainer2);
            this.Name = "ParamsUsers";
            this.Size = new System.Drawing.Size(666, 359);
            this.vToolTip.SetToolTip(this, "");
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.vTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            
        }
        #endregion
        #endregion
    }
}
