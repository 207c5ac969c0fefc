/*
 * A button that sets the current season from a popup of recently used seasons. A click raises
 * EvClick, reads the recent labels saved as XML in the user's ConfortParams, queries the saison
 * table for them and shows the results below the button, followed by an entry for choosing another
 * season. Picking a listed season reads it again by number; picking the extra entry opens a
 * management window created by reflection, whose selection is read and then added to the recent
 * list. Each finished read stores the season in GrilleSaison and raises EvChangement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RepCommon;
using RepGestionSQL;
using System.ComponentModel;
using Listes;
using LienSGBDM;
using Templates;
using Filters;
using RepClient;
using TemplateObjet;
using ObnoTor;
using DesignProgress;
using MelnoBex;
using MelnoBex.Templates;
using utilitaires;

namespace LanveTo.Saison
{
    public class AvSaison : VButtonComboBox
    {

        /// <summary>
        /// Index from which the loop in _Selection removes entries of the saved recent list.
        /// </summary>
        private const int _MaxRecant = 5;

        [Browsable(false)]
        public GrilleSaison GrilleSaison
        {
            get { return _GrilleSaison; }
        } private GrilleSaison _GrilleSaison = new GrilleSaison();

        private PopupWindowHelper popupWindowHelper = new PopupWindowHelper();

        /// <summary>
        /// {0} receives the recent labels as an IN list, lowercased like the labels saved by
        /// _Selection.
        /// </summary>
        string _QueryRecherche = "SELECT no_saison, libelle FROM saison WHERE libelle IN({0})";
        /// <summary>
        /// Assembly-qualified type name of the window opened to pick another season; it is created
        /// through Activator and cast to ManagingParent.
        /// </summary>
        string _BaseModifier = "BaseSetup.ParamSaisons, BaseSetup";

        [Description("Ce produit quand le changement de la Saison est termié"), Browsable(true), Category("AvSaison")]
        public event EventHandler EvChangement;

        [Browsable(true), Description("Ce produit Avant le clique"), Category("AvSaison")]
        public event EventHandler EvClick;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Bouton"), Browsable(true), Category("AvSaison")]
        public VButton Button
        {
            get { return this; }
        }


        public AvSaison()
        {
            // The button is made non-selectable and dropped from the tab order, so it does not
            // take keyboard focus.
            base.SetStyle(ControlStyles.Selectable, false);
            InitializeComponent();
            TabStop = false;

        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Click += new System.EventHandler(this.vButtonTree_Click);
            this.ResumeLayout(false);
        }


        private void vButtonTree_Click(object sender, EventArgs e)
        {
            if (EvClick != null) EvClick(this, EventArgs.Empty);

            // lit les 5 derniers sauvegardés
            string xml = (string)Parametre.CurrentUser.ConfortParams.GetParam("GrilleSaison", "ListRecante", "");

            List<string> liste;
            if (xml != "")
            {
                ListRecante ListRecante1 = ListRecante.LoadFromXML(xml);
                liste = ListRecante1.Liste;

                // The read runs through SQLReader: reader_DatasReady builds the list of seasons
                // and reader_TraitmentComplete shows the popup with it.
                string query = string.Format(_QueryRecherche, RepCommon.StringSQL.GenerationINCote(liste).ToLower());
                SQLReader reader = new SQLReader(query);
                reader.DatasReady += reader_DatasReady;
                reader.TraitmentComplete += reader_TraitmentComplete;
                reader.BeginExecute(FindForm());
            }
            // pas d'enregistrement, je ne connais pas le nombre de maximum recante
            else
            {
                // With no saved recents the popup still opens, holding only the entry for choosing
                // another season.
                List<GrilleSaison> LstGrilleSaison = new List<GrilleSaison>();
                _AffichePopUp(LstGrilleSaison);
            }
        }

        private void reader_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On error no popup is shown; the list comes from the ContextReturnData set in
            // reader_DatasReady.
            if (Error == null)
            {
                ProgressTraitment prog = (ProgressTraitment)Source;
                List<GrilleSaison> ListSaison = (List<GrilleSaison>)prog.ContextReturnData;
                _AffichePopUp(ListSaison);
            }
        }

        void reader_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            List<GrilleSaison> _ListSaison = new List<GrilleSaison>();
            // Each row becomes a season with its number and label, and the list is handed back
            // through ContextReturnData.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                GrilleSaison GrilleSaison = new GrilleSaison();
                GrilleSaison.No_Saison = SqlDataResult.DataReader.GetString(0);
                GrilleSaison.Libelle = SqlDataResult.DataReader.GetString(1);
                _ListSaison.Add(GrilleSaison);
            }
            Reader.ContextReturnData = _ListSaison;




        }

        void _AffichePopUp(List<GrilleSaison> Liste)
        {
            GrilleSaison GrilleSaison;

            // The extra entry gets only a translated label and no season number here;
            // popSaison_EvGrilleSaison tells it apart by its No_Saison.
            GrilleSaison = new GrilleSaison();
            GrilleSaison.Libelle = LoadResources.LoadPack.Translate("Sélectionner une autre saison");
            Liste.Add(GrilleSaison);

            PopSaison pop = new PopSaison();
            pop.Liste = Liste;
            pop.EvGrilleSaison += popSaison_EvGrilleSaison;
            // The popup opens at the button's lower-left corner, in screen coordinates.
            Point pt = PointToScreen(new Point(0, 0 + Height));
            popupWindowHelper.ShowPopup(this.FindForm(), pop, pt);
        }

        void popSaison_EvGrilleSaison(object sender, EventArgsSaison e)
        {
            // Either branch ends by closing the popup form that raised the event.
            if(e.GrilleSaison.No_Saison == "")
            {
                Type T = Type.GetType(_BaseModifier);

                // ajoute
                ManagingParent fg = (ManagingParent)Activator.CreateInstance(T);
                fg.Owner = FindForm();
                fg.OnSelect += myBox_OnSelect;
                fg.ShowOwned();
            }
            else
            {
                // A season picked from the recents is read with saving off, so the recent list
                // keeps its order.
                _Lecture(e.GrilleSaison.No_Saison, false);
            }

            ((Form)sender).Close();
        }



        // -------------------------- compléter le créer
        private void myBox_OnSelect(object source, BrowseEventDataArgs e)
        {
            // ecriture du nouveau
            string typebon = Convert.ToString(e.ChampDeSelection);


            // A season chosen in the management window is read with saving on, which puts it into
            // the recent list.
            _Lecture(typebon, true);
        }

        private void _Lecture(string No_Saison, bool Sauve)
        {
            // Single quotes are doubled and null becomes an empty number, keeping the value inside
            // the SQL string literal.
            string query = string.Format("SELECT no_saison, libelle FROM saison WHERE no_saison = '{0}'", (No_Saison ?? "").Replace("'", "''"));
            SQLReader _ReaderSaison = new SQLReader(query);
            _ReaderSaison.DatasTraitment += readerSaison_DatasTraitment;
            _ReaderSaison.TraitmentComplete += readerSaison_TraitmentComplete;
            // Sauve travels as the read's context data and comes back as ContextDatas[0] in
            // readerSaison_TraitmentComplete.
            _ReaderSaison.BeginExecute(FindForm(), Sauve);
        }

        private void readerSaison_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // The season comes back as the first element of ContextReturnDatas, set by
                // readerSaison_DatasTraitment.
                GrilleSaison GrilleSaison = (GrilleSaison)((object[])Source.ContextReturnDatas)[0];
                _Selection(GrilleSaison, (bool)((object[])Source.ContextDatas)[0]);
            }
        }



        void _Selection(GrilleSaison GrilleSaison, bool Sauve)
        {
            _GrilleSaison = GrilleSaison;
            string id = GrilleSaison.Libelle;


            if (Sauve)
            {
                // lit les 5 derniers sauvegardés
                string xml = (string)Parametre.CurrentUser.ConfortParams.GetParam("GrilleSaison", "ListRecante", "");

                List<string> liste = null;
                if (xml != "")
                {
                    ListRecante ListRecante1 = ListRecante.LoadFromXML(xml);
                    liste = ListRecante1.Liste;
                }
                else
                {
                    liste = new List<string>();
                }
                // Labels are saved lowercased and inserted at the front only when absent; for
                // example with ete,hiver saved, choosing Printemps gives printemps,ete,hiver,
                // while choosing Hiver leaves the list as it was.
                id = id.ToLower();
                if (liste.IndexOf(id) < 0)
                    liste.Insert(0, id);

                for (int i = 0; i < liste.Count; i++)
                {
                    if (i >= _MaxRecant)
                    {
                        liste.RemoveAt(i);
                    }
                }

                // sauvegarde
                ListRecante ListRecant2 = new ListRecante();
                ListRecant2.Liste = liste;
                // The list is written back as XML under the same GrilleSaison and ListRecante keys
                // that the click handler reads.
                Parametre.CurrentUser.ConfortParams.SetParam("GrilleSaison", "ListRecante", ListRecant2.ToXml());
            }

            if (EvChangement != null) EvChangement(this, EventArgs.Empty);
        }

        void readerSaison_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // A single object is filled by every row, so with several rows the last one wins and
            // with none the season keeps its default fields.
            GrilleSaison GrilleSaison = new GrilleSaison();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                GrilleSaison.No_Saison = SqlDataResult.DataReader.GetString(0);
                GrilleSaison.Libelle = SqlDataResult.DataReader.GetString(1);
            }
            Reader.ContextReturnData = new object[] { GrilleSaison };
        }
    }
}
