/*
 * A button that lets the user choose a grid of levels for one of four level types and loads that
 * grid's levels into Liste. Setting Grille picks the SQL templates and the type name of the form
 * used to browse every grid; until it is set, all three are empty. A click reads the user's recent
 * grid labels from stored parameters, looks up the matching grids and shows a popup listing them
 * plus an entry for choosing another grid. Either choice leads to _Lecture, whose background read
 * fills Liste, and when the grid came from the browse form, the label is added to the recent list
 * before EvChangement is raised.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using MelnoBex;
using Listes;
using Templates;
using TemplateObjet;
using Parametre;
using LienSGBDM;
using RepGestionSQL;
using LoadResources;
using RepGestionBase.Utilitaires;
using DesignProgress;
using RepCommon;
using utilitaires;

namespace LanveTo.GrilleNiveau
{
    public class AvGrilleNiveau : VButtonComboBox
    {
        public enum TypeGrilleNiveau { Niveau1, Niveau2, Niveau3, Niveau4 }
        private TypeGrilleNiveau _Grille;
        /// <summary>
        /// Cap on the number of labels kept in the per-user recent list written by
        /// readergrille_TraitmentComplete.
        /// </summary>
        private const int _MaxRecant = 5;
        private PopupWindowHelper popupWindowHelper = new PopupWindowHelper();
        /// <summary>
        /// {0} receives the quoted, comma-separated recent labels built in vButtonTree_Click.
        /// </summary>
        private string _QueryRecherche = "";
        /// <summary>
        /// Assembly-qualified type name given to Type.GetType to create the form for browsing every
        /// grid.
        /// </summary>
        private string _BaseModifier = "";
        /// <summary>
        /// {0} receives a grid number whose single quotes _Lecture doubles; rows come back in
        /// g.ordre order, with column 3 holding the grid's own label.
        /// </summary>
        private string _QuerySelectGrille = "";
        /// <summary>
        /// Liste des niveaux de la grille
        /// </summary>
        [Browsable(false)]
        public List<GNiveau> Liste { get { return _Liste; } }
        /// <summary>
        /// Replaced as a whole by each completed _Lecture, not changed in place.
        /// </summary>
        private List<GNiveau> _Liste = new List<GNiveau>();

        /// <summary>
        /// Ce produit quand le changement de la grille est termié
        /// </summary>
        [Browsable(true)]
        [Category("AvGrilleNiveau")]
        [Description("Ce produit quand le changement de la grille est termié")]
        public event EventHandler EvChangement;

        /// <summary>
        /// Ce produit Avant le clique
        /// </summary>
        [Browsable(true)]
        [Category("AvGrilleNiveau")]
        [Description("Ce produit Avant le clique")]
        public event EventHandler EvClick;

        public AvGrilleNiveau()
        {
            // Pour virer les effets de traits en points quand on selectionne le controle
            SetStyle(ControlStyles.Selectable, false);

            InitializeComponent();
            // Together with the non-selectable style, this keeps the control out of keyboard
            // focus.
            TabStop = false;
        }

        /// <summary>
        /// Type de grille de niveau
        /// </summary>
        [Browsable(true)]
        [Category("AvGrilleNiveau")]
        [Description("Type de grille de niveau")]
        public TypeGrilleNiveau Grille
        {
            get
            {
                return _Grille;
            }
            set
            {
                _Grille = value;
                // No default case, so an unlisted value would leave the previous templates in
                // place.
                switch (_Grille)
                {
                    case TypeGrilleNiveau.Niveau1:
                        _QueryRecherche = "SELECT no_grilleniveau1, libelle FROM grilleniveau1 WHERE libelle IN({0})";
                        _BaseModifier = "BaseSetup.AideSaisie.GrilleNiveau1, BaseSetup";
                        _QuerySelectGrille = "SELECT g.no_niveau1, n.libelle, g.ordre, gr.libelle  "
                                           + "FROM liengrilleniveau1 AS g LEFT JOIN niveau1 AS n ON(g.no_niveau1 = n.no_niveau1) "
                                           + "LEFT JOIN grilleniveau1 AS gr ON(g.no_grilleniveau1 = gr.no_grilleniveau1) "
                                           + "WHERE g.no_grilleniveau1 = '{0}' ORDER BY g.ordre";
                        break;
                    case TypeGrilleNiveau.Niveau2:
                        _QueryRecherche = "SELECT no_grilleniveau2, libelle FROM grilleniveau2 WHERE libelle IN({0})";
                        _BaseModifier = "BaseSetup.AideSaisie.GrilleNiveau2, BaseSetup";
                        _QuerySelectGrille = "SELECT g.no_niveau2, n.libelle, g.ordre, gr.libelle "
                                           + "FROM liengrilleniveau2 AS g LEFT JOIN niveau2 AS n ON(g.no_niveau2 = n.no_niveau2) "
                                           + "LEFT JOIN grilleniveau2 AS gr ON(g.no_grilleniveau2 = gr.no_grilleniveau2) "
                                           + "WHERE g.no_grilleniveau2 = '{0}' ORDER BY g.ordre";
                        break;
                    case TypeGrilleNiveau.Niveau3:
                        _QueryRecherche = "SELECT no_grilleniveau3, libelle FROM grilleniveau3 WHERE libelle IN({0})";
                        _BaseModifier = "BaseSetup.AideSaisie.GrilleNiveau3, BaseSetup";
                        _QuerySelectGrille = "SELECT g.no_niveau3, n.libelle, g.ordre, gr.libelle "
                                           + "FROM liengrilleniveau3 AS g LEFT JOIN niveau3 AS n ON(g.no_niveau3 = n.no_niveau3) "
                                           + "LEFT JOIN grilleniveau3 AS gr ON(g.no_grilleniveau3 = gr.no_grilleniveau3) "
                                           + "WHERE g.no_grilleniveau3 = '{0}' ORDER BY g.ordre";
                        break;
                    case TypeGrilleNiveau.Niveau4:
                        _QueryRecherche = "SELECT no_grilleniveau4, libelle FROM grilleniveau4 WHERE libelle IN({0})";
                        _BaseModifier = "BaseSetup.AideSaisie.GrilleNiveau4, BaseSetup";
                        _QuerySelectGrille = "SELECT g.no_niveau4, n.libelle, g.ordre, gr.libelle "
                                           + "FROM liengrilleniveau4 AS g LEFT JOIN niveau4 AS n ON(g.no_niveau4 = n.no_niveau4) "
                                           + "LEFT JOIN grilleniveau4 AS gr ON(g.no_grilleniveau4 = gr.no_grilleniveau4) "
                                           + "WHERE g.no_grilleniveau4 = '{0}' ORDER BY g.ordre";
                        break;
                }
            }
        }

        /// <summary>
        /// Bouton
        /// </summary>
        [Browsable(true)]
        [Category("AvGrilleNiveau")]
        [Description("Bouton")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VButton Button { get { return this; } }

        private void vButtonTree_Click(object sender, EventArgs e)
        {
            string ListRecants;
            SQLReader reader;
            if (EvClick != null)
            {
                EvClick(this, EventArgs.Empty);
            }
            // The section name is "GrilleNiveau" plus the enum's numeric value, which starts at 0:
            // Niveau3 gives "GrilleNiveau2".
            ListRecants = (string)Parametre.CurrentUser.ConfortParams.GetParam("GrilleNiveau" + ((int)_Grille).ToString(), "ListRecante", "");
            if (ListRecants != "")
            {
                List<string> Recants = ((ListRecante)SerializableXml<ListRecante>.LoadFromXML(ListRecants)).Liste;
                // Labels are lowercased, matching the lowercase form in which
                // readergrille_TraitmentComplete saves them.
                reader = new SQLReader(string.Format(_QueryRecherche,
                      StringSQL.GenerationINCote(Recants).ToLower()));
                reader.DatasReady += new SQLReader.DataReadyEventHandler(reader_DatasReady);
                reader.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(reader_TraitmentComplete);

                reader.BeginExecute(FindForm());
            }
            else
            {
                // With no stored recent list no query runs, and the popup shows only the entry for
                // choosing another grid.
                List<GrilleNiveau> Liste = new List<GrilleNiveau>();
                _AffichePopUp(Liste);
            }
        }

        private void reader_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // On error the popup is not shown at all.
                _AffichePopUp((List<GrilleNiveau>)((ProgressTraitment)Source).ContextReturnData);
            }
        }

        private void reader_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            List<GrilleNiveau> List = new List<GrilleNiveau>();

            while (SqlDataResult.DataReader.Read())
            {
                // Checked on each row so a cancelled read can stop partway through.
                Reader.CancelCheck();
                GrilleNiveau grille = new GrilleNiveau();
                grille.No_GrilleNiveau = SqlDataResult.DataReader.GetString(0);
                grille.Libelle = SqlDataResult.DataReader.GetString(1);
                List.Add(grille);
            }

            // Passed on to reader_TraitmentComplete, which reads it back through
            // ContextReturnData.
            Reader.ContextReturnData = List;
        }

        private void _AffichePopUp(List<GrilleNiveau> Liste)
        {
            GrilleNiveau grille = new GrilleNiveau();
            grille.Libelle = LoadPack.Translate("Sélectionner une autre grille");
            // Added after any recent grids, so this entry always sits at the bottom of the popup.
            Liste.Add(grille);

            PopGrilleNiveau PopGrilleNiveau = new PopGrilleNiveau();
            PopGrilleNiveau.Liste = Liste;
            PopGrilleNiveau.EvGrilleNiveau += new EventHandler<EventArgsGrilleNiveau>(popGrilleNiveau_EvGrilleNiveau);
            // The screen point of the control's bottom-left corner, so the popup opens just below
            // the button.
            Point point = PointToScreen(new Point(0, Height));

            popupWindowHelper.ShowPopup(FindForm(), PopGrilleNiveau, point);
        }

        private void popGrilleNiveau_EvGrilleNiveau(object sender, EventArgsGrilleNiveau e)
        {
            // An empty number opens the browse form built from _BaseModifier, and its selection
            // goes through myBox_OnSelect, which saves it to the recent list.
            if (e.GrilleNiveau.No_GrilleNiveau == "")
            {
                Type getGrilleNiveau = Type.GetType(_BaseModifier);
                ManagingParent vForm = (ManagingParent)Activator.CreateInstance(getGrilleNiveau);

                vForm.Owner = FindForm();
                vForm.OnSelect += new ManagingParent.SelectEventHandler(myBox_OnSelect);
                vForm.ShowOwned();
            }
            else
            {
                // A grid picked from the popup came from the recent list, so it is read without
                // saving.
                _Lecture(e.GrilleNiveau.No_GrilleNiveau, false);
            }
            ((Form)sender).Close();
        }

        private void myBox_OnSelect(object source, BrowseEventDataArgs e)
        {
            // Convert.ToString turns a null selection into an empty string.
            string selected = Convert.ToString(e.ChampDeSelection);
            _Lecture(selected, true);
        }

        private void _Lecture(string no_grilleniveau, bool Sauve)
        {
            // Doubling single quotes keeps the number inside the quoted '{0}'; a null number
            // becomes empty.
            SQLReader readergrille = new SQLReader(string.Format(_QuerySelectGrille, (no_grilleniveau ?? "").Replace("'", "''")));
            readergrille.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readergrille_DatasTraitment);
            readergrille.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(readergrille_TraitmentComplete);
            // Sauve travels as ContextDatas[0] and is read back when the read completes.
            readergrille.BeginExecute(FindForm(), new object[] { Sauve });
        }

        private void readergrille_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // ContextReturnDatas is the two-item array of list and label built at the end of
                // readergrille_DatasTraitment.
                _Liste = (List<GNiveau>)((object[])Source.ContextReturnDatas)[0];
                string libelle = (string)((object[])Source.ContextReturnDatas)[1];
                bool sauve = (bool)((object[])Source.ContextDatas)[0];
                if (sauve)
                {
                    string ListRecants = (string)Parametre.CurrentUser.ConfortParams.GetParam("GrilleNiveau" + ((int)_Grille).ToString(), "ListRecante", "");
                    List<string> Recants = null;
                    if (ListRecants != "")
                    {
                        Recants = ((ListRecante)SerializableXml<ListRecante>.LoadFromXML(ListRecants)).Liste;
                    }
                    else
                    {
                        Recants = new List<string>();
                    }
                    // The lowercase label is looked up first; one already present keeps its place
                    // and is not moved to the front.
                    libelle = libelle.ToLower();
                    if (Recants.IndexOf(libelle) < 0)
                    {
                        Recants.Insert(0, libelle);
                    }
                    int i;
                    // Trims entries past the cap: with six entries at indices 0 to 5, i = 5
                    // removes index 5, Count becomes 5 and the loop ends with five kept.
                    for (i = 0; i < Recants.Count; i++)
                    {
                        if (i >= AvGrilleNiveau._MaxRecant)
                        {
                            Recants.RemoveAt(i);
                        }
                    }
                    ListRecante Rec = new ListRecante();
                    Rec.Liste = Recants;
                    // Saved as XML under the same section and key that vButtonTree_Click reads.
                    Parametre.CurrentUser.ConfortParams.SetParam("GrilleNiveau" + ((int)_Grille).ToString(), "ListRecante", Rec.ToXml());
                }
                // Raised after every successful read, whether saved or not; a failed read raises
                // nothing.
                if (EvChangement != null)
                {
                    EvChangement(this, EventArgs.Empty);
                }
            }
        }

        private void readergrille_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            List<GNiveau> List = new List<GNiveau>();
            string libelle = "";

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                GNiveau Niveau = new GNiveau();
                Niveau.No_Niveau = SqlDataResult.DataReader.GetString(0);
                Niveau.Libelle = SqlDataResult.DataReader.GetString(1);
                List.Add(Niveau);
                // Every row shares the same grid label from the join, so the last row's value is
                // kept; it stays empty if the grid has no rows.
                libelle = SqlDataResult.DataReader.GetString(3);
            }

            Reader.ContextReturnData = new object[] { List, libelle };
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Click += new EventHandler(vButtonTree_Click);
            ResumeLayout(false);
        }

    }
}
