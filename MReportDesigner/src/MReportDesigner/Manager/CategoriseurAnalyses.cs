/*
 * Shows the analyses stored in table mr_report as a categorised list and loads the chosen one for
 * editing. LoadAnalyses runs a query on a background Traitment for rows that are not in quarantine
 * and that either belong to the user's profile or carry the Public option. Each row becomes an
 * Edition with an icon and an edit-rights flag; the items are then replaced and LoadListDone is
 * raised. Selecting or double-clicking an item, or clicking a menu built by
 * ConstructItemMenusForCategoryPath, reads that row's xml_def on another Traitment and raises
 * SelectedReport with a deserialised FEManagedReport. OnModify writes renamed or moved items back
 * through the replicator and raises SelectedReport again for the item that is still selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using LienSGBDM;
using JaldaNex;
using RepGestionSQL;
using DesignProgress;
using LoadResources;
using RepCommon;
using ManagedReports;
using ManagedReports.Constantes;
using ManagedReports.Params;
using TemplateObjet;
using TemplateObjet.Interfaces;
using RepGestionBase;
using RepGestionBase.Replication;
using LanveTo;
using RepClient;

namespace MReportDesigner.Manager
{
    public partial class CategoriseurAnalyses : Categoriseur
    {
        #region Evenement

        /// <summary>
        /// Raised from a Traitment completion handler, and only when that job ended without an
        /// exception.
        /// </summary>
        public delegate void SelectedReportEventHandler(CategoriseurAnalyses Source, SelectedReportEventArgs Args);
        /// <summary>
        /// Raised by OnLoadDone once the items have been cleared and filled again.
        /// </summary>
        public delegate void LoadListDoneEventHandler(CategoriseurAnalyses Source, LoadListDoneEventArgs Args);

        #region Arguments

        /// <summary>
        /// SelectedReport is an empty FEManagedReport for the "new" item. It is null when the
        /// selection was null or when no row matched the id.
        /// </summary>
        public class SelectedReportEventArgs
        {
            public ManagedReport SelectedReport;
            public bool DoubleClick;

            public SelectedReportEventArgs() { }
        }

        /// <summary>
        /// Handlers can read and change RefreshList before OnLoadDone decides whether to redraw.
        /// </summary>
        public class LoadListDoneEventArgs
        {
            /// <summary>
            /// Set it to false in a LoadListDone handler to skip the GenListe call that follows.
            /// </summary>
            public bool RefreshList = true;

            public LoadListDoneEventArgs() { }
        }

        #endregion

        #endregion

        #region Propriétés

        /// <summary>
        /// When false, LoadAnalyses leaves out the "Nouvelle analyse" item. The value is read again
        /// on each load.
        /// </summary>
        private bool _CanCreate = true;

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur simple
        /// </summary>
        public CategoriseurAnalyses()
        {
            InitializeComponent();
            // Used for directory menu entries whose CategoryPath has an empty Image.
            ImgDefaultDossier = "EditionDossier48";
            // Both handlers go through OnReportSelected and differ only in the DoubleClick flag
            // passed on to SelectedReport.
            this.SelectedChange += new EventHandler(CategoriseurAnalyses_SelectedChange);
            this.DoubleClic += new EventHandler(CategoriseurAnalyses_DoubleClic);
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// GenListe redraws from the items already present. OnLoadDone calls GenListe again once
        /// the Traitment started by LoadAnalyses has replaced the items, unless a handler clears
        /// RefreshList.
        /// </summary>
        protected override void RefreshListe()
        {
            LoadAnalyses();
            GenListe(); // Rafraichis l'affichage de l'arbre
        }

        /// <summary>
        /// The local selectedReport is shared by the two delegates: the job procedure fills it and
        /// the completion handler publishes it.
        /// </summary>
        private void OnReportSelected(Edition Selection, bool DoubleClick)
        {
            Traitment t;

            ManagedReport selectedReport = null;

            // Création d'un traitement de fond pour récupéerer l'analyse séléctionée et l'envoyer
            // à l'évènement SelectedReport

            t = new Traitment(LoadPack.Translate("Chargement de l'analyse"));
            t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // selectedReport stays null here, but the completion handler still raises
                // SelectedReport, with a null report.
                if (Selection == null)
                    return;

                // Edition d'un nouvelle analyse
                if (Selection.Id == "new")
                {
                    selectedReport = new FEManagedReport();
                    return;
                }

                // Récupération des informations complètes de l'analyse

                SQLDirectReader sqlReader = new SQLDirectReader(SGBDM.ListeConnexions,
                    string.Format("SELECT no_mr_report, xml_def FROM mr_report WHERE no_mr_report = '{0}'",
                    (Selection.Id ?? "").Replace("'", "''")));

                // Only the first row is read. If no row exists, selectedReport keeps its null
                // value.
                sqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    if (SqlDataResult.DataReader.Read())
                    {
                        selectedReport = new FEManagedReport();
                        // The id is set from column 0 after deserialisation, so the row key wins
                        // over any value held in the XML.
                        selectedReport.Parametres = SerializableXml<EMEdition>.LoadFromXMLWithError(SqlDataResult.DataReader.GetString(1));
                        selectedReport.Parametres.No_Interne = SqlDataResult.DataReader.GetString(0);
                    }
                };

                sqlReader.Execute();
            };
            // When Error is not null, nothing is raised and ExceptionHandled is left as it is.
            t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                {
                    if (SelectedReport != null)
                    {
                        SelectedReportEventArgs e = new SelectedReportEventArgs();
                        e.SelectedReport = selectedReport;
                        e.DoubleClick = DoubleClick;
                        SelectedReport(this, e);
                    }
                }
            };
            // The form holding the control is passed to the job as its owner.
            t.BeginExecute(FindForm());
        }

        private void CategoriseurAnalyses_SelectedChange(object sender, EventArgs e)
        {
            // SelectedItem must be an Edition or null; any other item type makes this cast throw.
            OnReportSelected((Edition)SelectedItem, false);
        }

        private void CategoriseurAnalyses_DoubleClic(object sender, EventArgs e)
        {
            OnReportSelected((Edition)SelectedItem, true);
        }

        #region Mise à jour arborescence

        /// <summary>
        /// Rewrites title and category path of the modified items in mr_report. If the selected
        /// item is among them, its updated definition is raised again through SelectedReport.
        /// </summary>
        protected override void OnModify(ICategorizableItem[] ModifiedItems)
        {
            Traitment t;

            // The selected id is captured before the job starts, so a selection change during the
            // job does not affect which report is raised afterwards.
            string selectedNoRep = "";
            if (SelectedItem != null)
            {
                selectedNoRep = SelectedItem.Id;
            }
            string xmlDefCurrentlySelected = "";

            t = new Traitment(LoadPack.Translate("Modification de l'analyse"));
            t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // Keyed by Id, so two modified items with the same id make Add throw. "new" is
                // skipped because it has no row.
                Dictionary<string, ICategorizableItem> reports = new Dictionary<string, ICategorizableItem>();
                foreach (ICategorizableItem rep in ModifiedItems)
                {
                    if (rep.Id != "new")
                    {
                        reports.Add(rep.Id, rep);
                    }
                }

                Instructions instr = new Instructions();

                SQLDirectReader sqlReader = new SQLDirectReader(SGBDM.ListeConnexions,
                    "SELECT no_mr_report, xml_def FROM mr_report WHERE no_mr_report IN(" + StringSQL.GenerationIN(reports.Keys) + ")");
                sqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    // Each returned id must match a dictionary key exactly, or reports[noRep]
                    // throws KeyNotFoundException.
                    while (SqlDataResult.DataReader.Read())
                    {
                        string noRep = SqlDataResult.DataReader.GetString(0);

                        EMEdition param = SerializableXml<EMEdition>.LoadFromXML(SqlDataResult.DataReader.GetString(1));
                        // Only the current culture's title and path are overwritten; values for
                        // other cultures in the XML are kept.
                        param.Title[LoadPack.CurrentCulture] = reports[noRep].Titre;
                        param.Path[LoadPack.CurrentCulture] = reports[noRep].CategoryPath;
                        string xmlDef = param.ToXml();

                        if (noRep == selectedNoRep)
                        {
                            xmlDefCurrentlySelected = xmlDef;
                        }

                        // Updates are gathered first and sent in one batch after the reader has
                        // finished.
                        instr.Add(new InstructionUpdate("mr_report",
                            new Field[] {
                                new Field("loc_path", param.Path[LoadPack.CurrentCulture]),
                                new Field("libelle", param.Title[LoadPack.CurrentCulture]),
                                new Field("xml_def", xmlDef) },
                            noRep));
                    }
                };
                sqlReader.Execute(Source);

                // When no row matched, nothing is sent to the replicator.
                if (instr.Count > 0)
                {
                    // A non-OK answer is thrown as a RepException. It reaches the completion
                    // handler as Error, so no SelectedReport is raised.
                    RepMessage reponse = SGBDM.SendToReplicateur(Source, instr);
                    if (reponse.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        throw new RepException(reponse);
                }
            };
            t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                {
                    // An empty string means the selected item was not among the updated rows.
                    // DoubleClick is left false in this case.
                    if (SelectedReport != null && xmlDefCurrentlySelected != "")
                    {
                        SelectedReportEventArgs e = new SelectedReportEventArgs();

                        ManagedReport rep = new FEManagedReport();
                        rep.Parametres = SerializableXml<EMEdition>.LoadFromXMLWithError(xmlDefCurrentlySelected);
                        rep.Parametres.No_Interne = selectedNoRep;

                        e.SelectedReport = rep;
                        SelectedReport(this, e);
                    }
                }
            };
            t.BeginExecute(FindForm());
        }

        #endregion

        #region Chargement de la liste des analyses

        public void LoadAnalyses()
        {
            // Rights and profile are read once, on the calling thread, and captured by the
            // delegates below.
            JaldaNex.Rights CurrentRights = SGBDM.Replicateur.CurrentRights;
            string CurrentUserNoProfil = SGBDM.Replicateur.CurrentUser.No_Profil;

            StringBuilder sbQuery = new StringBuilder();
            sbQuery.Append("SELECT no_mr_report, options, no_profil, ");
            sbQuery.Append(StringSQL.LangTransformField(LoadPack.CurrentCulture, "libelle"));
            sbQuery.Append(", ");
            sbQuery.Append(StringSQL.LangTransformField(LoadPack.CurrentCulture, "loc_path"));
            sbQuery.Append(", uid_export ");
            // For example, a row of another profile is kept only if its options share a bit with
            // EMEditionOptions.Public.
            sbQuery.Append("FROM mr_report WHERE quarantaine = '0' AND (no_profil = '");
            sbQuery.Append((CurrentUserNoProfil ?? "").Replace("'", "''"));
            sbQuery.Append("' OR (options&");
            sbQuery.Append(Convert.ToInt16(EMEditionOptions.Public));
            sbQuery.Append(">0)) ORDER BY ");
            sbQuery.Append(StringSQL.LangTransformField(LoadPack.CurrentCulture, "libelle"));

            SQLQuery[] Queries = new SQLQuery[] { new SQLQuery(
                0, TypeQuery.Query,
                sbQuery.ToString(),
                LoadPack.Translate("Chargement de la liste des analyses"),
                LoadPack.Translate("Le programme recherche les analyses installées sur votre système, et vos analyses personnelles...")) };

            // Items holds the creation entry, if any, before the rows are appended in the job.
            List<ICategorizableItem> Items = new List<ICategorizableItem>();

            // Nouvelle analyse
            bool wUseLite = SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNexOptions.Version_LITE);
            // The creation item needs all three: GestionEdition rights, the LITE licence option
            // and _CanCreate. Its rights argument therefore always evaluates to true.
            if (CurrentRights.ContainsAll(CSTRights.ManagedReport_GestionEdition))
            {
                if (wUseLite && _CanCreate)
                    Items.Add(new Edition("", "EditionType48", "new", LoadPack.Translate("Nouvelle analyse"), CurrentRights.ContainsAll(CSTRights.ManagedReport_GestionEdition) ? wUseLite : false, "", EMEditionOptions.Original));
            }

            // Chargement de la requête & Constitution de la liste des analyses
            Traitment t = new Traitment(LoadPack.Translate("Chargement des analyses..."));
            t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // Columns come back by position: 0 no_mr_report, 1 options, 2 no_profil, 3
                // translated libelle, 4 translated loc_path, 5 uid_export.
                SQLDirectReader sqlReader = new SQLDirectReader(SGBDM.ListeConnexions, Queries);
                sqlReader.DatasTraitment += delegate(SQLDirectReader SourceReader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        // Checked on every row so the user can stop a long load.
                        Source.CancelCheck();

                        string noProfil = SqlDataResult.DataReader.GetString(2);
                        string title = SqlDataResult.DataReader.GetString(4);
                        string Cat = SqlDataResult.DataReader.GetString(5);
                        EMEditionOptions Options = (EMEditionOptions)SqlDataResult.DataReader.GetInt32(1);
                        string rep = SqlDataResult.DataReader.GetString(0);
                        string uidExport = SqlDataResult.DataReader.GetString(3);

                        string image = "";
                        bool rights = false;
                        // Original takes precedence over Public. A row carrying both flags gets
                        // the original icon and no rights.
                        if ((Options & EMEditionOptions.Original) > 0)
                        {
                            image = "EditionOriginale48";
                        }
                        else if ((Options & EMEditionOptions.Public) > 0)
                        {
                            image = "EditionPublique48";
                            // A public analysis is editable only by the profile that owns it.
                            rights = noProfil == CurrentUserNoProfil;
                        }
                        else
                        {
                            image = "EditionPrivee48";
                            // Private rows only come back for the user's own profile, so they are
                            // always editable.
                            rights = true;
                        }

                        Edition edition = new Edition(title, image, rep, uidExport, rights, Cat, Options);

                        Items.Add(edition);
                    }
                };
                sqlReader.Execute();
            };
            // Runs even when Error is set, so the list is replaced with whatever rows were read,
            // possibly only the creation item.
            t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                ClearItems();
                AddItems(CurrentRights, Items);
                OnLoadDone();
            };
            t.BeginExecute(FindForm());
        }

        /// <summary>
        /// Lets subscribers veto the redraw through LoadListDoneEventArgs.RefreshList, which
        /// defaults to true.
        /// </summary>
        private void OnLoadDone()
        {
            LoadListDoneEventArgs e = new LoadListDoneEventArgs();
            if (LoadListDone != null)
            {
                LoadListDone(this, e);
            }

            if (e.RefreshList)
            {
                GenListe();
            }
        }

        #endregion

        #region Menu dynamique

        /// <summary>
        /// Construit les VMenuItem demandés à partir des sous-catégories du chemin donné en paramètres
        /// </summary>
        /// <param name="Cat"></param>
        /// <returns></returns>
        public VMenuItem[] ConstructItemMenusForCategoryPath(CategoryPath Cat)
        {
            // Builds one menu item per child of Cat and calls itself for each child to fill the
            // submenus. It returns an empty array when Cat has no children.
            List<VMenuItem> menus = new List<VMenuItem>();
            VMenuItem wItem;

            if (Cat.HaveChilds())
            {
                foreach (CategoryPath catPath in Cat)
                {
                    // Définition de l'item de menu
                    wItem = new VMenuItem(catPath.Nom);
                    wItem.ImageFromIconPack = catPath.Image;
                    if (catPath.Image == "" && catPath.IsDirectory)
                        wItem.ImageFromIconPack = ImgDefaultDossier;

                    // Stockage de l'adresse pour la gestion de l'évènement
                    wItem.Tag = catPath.Object;

                    // Gestion de l'évènement
                    wItem.Click += delegate(object sender, EventArgs e)
                    {
                        VMenuItem wmItem = (VMenuItem)sender;

                        // Récupération de l'analyse choisie
                        OnReportSelected((Edition)wmItem.Tag, true);
                    };

                    // Récupération des sous-menus
                    VMenuItem[] menusToAdd = ConstructItemMenusForCategoryPath(catPath);
                    // Leaves return an empty array and get no submenu.
                    if (menusToAdd.Length > 0)
                        wItem.MenuItems.AddRange(menusToAdd);

                    // Ajout à la liste des menus principaux
                    menus.Add(wItem);
                }
            }

            return menus.ToArray();
        }

        #endregion

        /// <summary>
        /// Takes effect on the next LoadAnalyses, not on the list already shown.
        /// </summary>
        public void CanCreate(bool canCreate)
        {
            _CanCreate = canCreate;
        }

        #endregion

        #region Evenement

        /// <summary>
        /// Raised from the job completion handlers of OnReportSelected and OnModify.
        /// </summary>
        public event SelectedReportEventHandler SelectedReport;
        public event LoadListDoneEventHandler LoadListDone;

        #endregion
    }
}
