/*
 * Drives a navigation strip for sales statistics. It turns the ParameCaisse selection (date range,
 * till range, store list) and the user's front-end filter into a SQL query that returns sale
 * header numbers, and Lecture hands that query to listeners through EvActionCommande. The previous
 * and next buttons run a background Traitment that finds the sale next to the current selection in
 * date, store code and till order. It narrows ParameCaisse to that sale's single day, store and
 * till, and on completion calls Lecture again. The descriptive label is rebuilt asynchronously
 * after each Lecture and whenever ModeSemaine changes, and ParameCaisse must be set before
 * Commande, Lecture or navigation is used.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ExtractionWindow;
using RepCommon;
using LibCommon = RepCommon;
using RepGestionSQL;
using TemplateObjet;
using DesignProgress;
using MelnoBex;

namespace Ventes.Statistiques
{
    /// <summary>
    /// Classe de gestion du block de passage des statistiques de vente
    /// </summary>
    public partial class BlockDePassage: VUserControl
    {
        /// <summary>
        /// Permet d'obtenir le filtre SQL courant
        /// </summary>
        public string FilteSQL
        {
            // Holds the filter condition produced by the last call to Commande or to a navigation
            // procedure, and stays empty until one of them runs.
            get { return this._FilteSQL; }
        }
        /// <summary>
        /// Variable contenant le FilterSQL
        /// </summary>
        String _FilteSQL = "";
        /// <summary>
        /// Filtre de recherche
        /// </summary>
        private FrontEndFilterComponent _Filtre = new FrontEndFilterComponent();
        /// <summary>
        /// Évènement de notification qu'il y a une demande de lecture
        /// </summary>
        [Description("Ce produit lors d'une demande de lecture"), Category("BlockDePassage"), Browsable(true)]
        public event System.EventHandler<CommandeEventArgs> EvActionCommande;
        /// <summary>
        /// Permet d'obtenir ou de définir les paramètres caisses
        /// </summary>
        public ParameCaisse ParameCaisse
        {
            get { return this._ParameCaisse; }
            // Taking the control's lock stops the selection from being replaced while Commande or
            // a navigation procedure, which lock the same object, is reading or rewriting it.
            set { lock(this){ this._ParameCaisse = value; } }
        }
        ParameCaisse _ParameCaisse = null;
        /// <summary>
        /// Permet d'obtenir ou de définir le mode semaine
        /// </summary>
        public bool ModeSemaine
        {
            get { return this._ModeSemaine; }
            set 
            { 
                // The label depends on the week widening, so it is refreshed as soon as the mode
                // changes; nothing is shown until ParameCaisse is set.
                this._ModeSemaine = value;
                this._AfficheLabel();
            }
        }
        bool _ModeSemaine = false;
        public BlockDePassage()
        {
            this.InitializeComponent();

            // Désactive le redimensionnement auto
            this.SetStyle(ControlStyles.FixedHeight, true);
        }
        /// <summary>
        /// Modifie le label des paramétres
        /// </summary>
        private void _AfficheLabel()
        {
            // Without a selection there is nothing to describe, so the label keeps its current
            // text.
            if (this._ParameCaisse == null)
                return;

            // The store lookup runs as a background Traitment: TraitmentProc queries the stores
            // and TraitmentComplete writes the label, so the new text appears only after the query
            // finishes.
            Traitment actions = new Traitment();
            actions.TraitmentProc += new Traitment.TraitmentEventHandler(traitement_TraitmentProc);
            actions.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitement_TraitmentComplete);
            lock (this._ParameCaisse)
            {
                // The store list is turned into an IN list string under the selection's lock, and
                // it reaches traitement_TraitmentProc as ContextDatas[0].
                actions.BeginExecute(this.FindForm(), StringSQL.GenerationIN(this._ParameCaisse.ListMagasin));
            }
        }
        /// <summary>
        /// fin du traitement qui récupère des informations sur des magasins selectionné
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        void traitement_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // If the lookup failed, the label keeps its previous text.
            if (Error == null)
            {
                lock (this._ParameCaisse)
                {
                    DateTime dateDeb = this.ParameCaisse.DateDeb;
                    DateTime dateFin = this.ParameCaisse.DateFin;
                    if (this.ModeSemaine)
                    {
                        // Week mode widens the range to whole weeks from Sunday to Saturday, since
                        // DayOfWeek counts from Sunday = 0. A Wednesday start (3) moves back 3
                        // days to Sunday, and a Wednesday end moves forward 6 - 3 = 3 days to
                        // Saturday. Commande applies the same widening, so the label matches the
                        // query.
                        dateDeb = dateDeb.AddDays(-(int)dateDeb.DayOfWeek);
                        dateFin = dateFin.AddDays(6 - (int)dateFin.DayOfWeek);
                    }

                    // ContextReturnDatas is the array built by reader_DatasTraitment: the store
                    // list comes first, followed by the single-store values at indexes 1 to 4.
                    List<string> list_no_magasin = (List<string>)Source.ContextReturnDatas[0];

                    string periode = "";
                    // A range that starts and ends on the same day is shown as one date.
                    if (dateDeb == dateFin)
                        periode = LoadResources.LoadPack.StringFormat("De la date du {0:d}", dateDeb);
                    else
                        periode = LoadResources.LoadPack.StringFormat("De la date du {0:d} au {1:d}", dateDeb, dateFin);

                    string magasin = "";
                    // With several stores only their list is shown. With one store, or with none
                    // found (where the values stay 0 and empty), the detailed store text is built
                    // from indexes 1 to 4.
                    if (list_no_magasin.Count > 1)
                        magasin = LoadResources.LoadPack.StringFormat("des magasins : {0}", StringSQL.GenerationIN(list_no_magasin));
                    else
                        magasin = LoadResources.LoadPack.StringFormat("du magasin : {0}", ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params, Source.ContextReturnDatas[1], Source.ContextReturnDatas[2], Source.ContextReturnDatas[3], Source.ContextReturnDatas[4]));

                    string caisse = "";
                    // AllCaisse takes priority over the till bounds; otherwise the text describes
                    // either one till or an inclusive range of tills.
                    if (this._ParameCaisse.AllCaisse == true)
                        caisse = LoadResources.LoadPack.Translate("de toutes les caisses");
                    else if (this._ParameCaisse.CaisseDeb == this._ParameCaisse.CaisseFin)
                        caisse = LoadResources.LoadPack.StringFormat("de la caisse {0}", this._ParameCaisse.CaisseDeb);
                    else
                        caisse = LoadResources.LoadPack.StringFormat("de la caisse {0} à la caisse {1}", this._ParameCaisse.CaisseDeb, this._ParameCaisse.CaisseFin);

                    this.vLabel1.Text = String.Format("{0} {1} {2}", periode, magasin, caisse);
                    // The tooltip repeats the full text because the label cuts long text with an
                    // ellipsis.
                    this.vTooltip1.SetToolTip(this.vLabel1, this.vLabel1.Text);
                }
            }
        }
        /// <summary>
        /// Recherche des informations sur le no magasin passé en paramètre
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        void traitement_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // Runs inside the Traitment. ContextDatas[0] is the IN list prepared by _AfficheLabel,
            // and the rows come back ordered by store code.
            SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions,
                String.Format("SELECT m.code_magasin, m.nom, m.ville, s.nom " +
                " FROM magasin AS m" +
                " LEFT JOIN societe AS s ON(s.no_societe = m.no_societe)" +
                " WHERE no_magasin IN({0}) ORDER BY m.code_magasin", Source.ContextDatas[0]));
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.Execute(Source);

            // Copies the reader's result onto the Traitment so that traitement_TraitmentComplete
            // can read it.
            Source.ContextReturnData = reader.ContextReturnData;
        }
        /// <summary>
        /// Lecture des données
        /// </summary>
        /// <param name="Reader"></param>
        /// <param name="SqlDataResult"></param>
        void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            int no_magasin = 0;
            string codeMagasin = "";
            string ville = "";
            string societe = "";
            // One list entry is added per row, while the scalar variables keep the values of the
            // last row read, which is the only row when one store is selected.
            List<string> list_no_magasin = new List<string>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                list_no_magasin.Add(SqlDataResult.DataReader.GetString(0));
                no_magasin = SqlDataResult.DataReader.GetInt32(0);
                codeMagasin = SqlDataResult.DataReader.GetString(1);
                ville = SqlDataResult.DataReader.GetString(2);
                societe = SqlDataResult.DataReader.GetString(3);
            }
            // traitement_TraitmentComplete relies on this array order. When no rows come back, the
            // array holds an empty list, 0 and empty strings.
            Reader.ContextReturnData = new Object[] { list_no_magasin, no_magasin, codeMagasin, ville, societe };
        }
        /// <summary>
        /// Permet d'obtenir la commande complete
        /// </summary>
        /// <returns></returns>
        public String Commande()
        {
            // Locks the control so the selection cannot change while the query is built. The
            // navigation procedures call this method while already holding the same lock, which a
            // C# lock allows on the same thread.
            lock (this)
            {
                String filterCaisse = "";
                // The till bounds are inclusive: CaisseDeb 2 and CaisseFin 5 give AND e.caisse >=
                // 2 AND e.caisse <= 5. When AllCaisse is true, no till condition is added.
                if (this.ParameCaisse.AllCaisse == false)
                    filterCaisse = String.Format(" AND e.caisse >= {0} AND e.caisse <= {1}", this.ParameCaisse.CaisseDeb, this.ParameCaisse.CaisseFin);
                DateTime dateDeb = ParameCaisse.DateDeb;
                DateTime dateFin = ParameCaisse.DateFin;
                // Applies the same Sunday-to-Saturday widening as the label, so the query covers
                // whole weeks around the selected days.
                if (this.ModeSemaine)
                {
                    dateDeb = dateDeb.AddDays(-(int)dateDeb.DayOfWeek);
                    dateFin = dateFin.AddDays(6 - (int)dateFin.DayOfWeek);
                }

                String filter = String.Format("SELECT e.no_entvte FROM entvte AS e WHERE e.no_magasin IN({0}) AND e.date_vte >= '{1}' AND e.date_vte <= '{2}'{3}",
                    RepCommon.StringSQL.GenerationIN(ParameCaisse.ListMagasin),
                    LibCommon.StringSQL.FormatSQLDate(dateDeb), LibCommon.StringSQL.FormatSQLDate(dateFin),
                    filterCaisse);

                // The filter component receives the base query and returns its own condition in
                // SQLFilter. That condition is stored for FilteSQL and appended with AND when it
                // is not empty.
                this._Filtre.FilterQuery(filter);
                this._FilteSQL = this._Filtre.SQLFilter;

                if (this._FilteSQL != "")
                    filter += String.Format(" AND {0}", this._FilteSQL);

                // The result selects only sale header numbers, so the navigation procedures can
                // use it as an IN subquery.
                return filter;
            }
        }
        /// <summary>
        /// Méthode de notification qu'il y a une demande de lecture
        /// </summary>
        public void Lecture()
        {
            // Listeners receive the command before the label refresh starts; with no subscribers,
            // only the label is refreshed.
            if (this.EvActionCommande != null)
                this.EvActionCommande.Invoke(this, new CommandeEventArgs(this.Commande()));
            this._AfficheLabel();
        }
        /// <summary>
        /// Boutton de clique sur precedant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vPrecedant_Click(object sender, EventArgs e)
        {
            // In week mode the search anchor moves by 7 days, so the sale found lies about a week
            // before the current position instead of just before it.
            int sumDay = 0;
            if (this._ModeSemaine)
                sumDay = 7;

            Traitment actions = new Traitment();
            actions.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Lecture_TraitmentComplete);
            actions.TraitmentProc += new Traitment.TraitmentEventHandler(tPrecedant_TraitmentProc);
            // sumDay reaches tPrecedant_TraitmentProc as ContextDatas[0], and
            // Lecture_TraitmentComplete reloads only when a sale was found.
            actions.BeginExecute(this.FindForm(), sumDay);
        }

        void tPrecedant_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            int sumDay = (int)Source.ContextDatas[0];
            // Cleared first so that every early return leaves null, which tells
            // Lecture_TraitmentComplete not to reload.
            Source.ContextReturnData = null;

            lock (this)
            {
                // The navigation queries use LIMIT, so only a PostgreSQL connection (the base this suite speaks) is accepted.
                if (LienSGBDM.SGBDM.ListeConnexions.TypeBase != StringSQL.BaseType.PostgreSQL8)
                    throw new TypeBaseNonSupporter();

                // Construit le filtre
                string filterAnd = "";
                // The filter is built against the same entvte and magasin join used below, so its
                // condition can refer to the aliases e and m.
                this._Filtre.FilterQuery(" FROM entvte AS e LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)");
                this._FilteSQL = this._Filtre.SQLFilter;
                if (this._FilteSQL != "")
                    filterAnd = String.Format(" AND {0}", this._FilteSQL);

                Object[] saveDatas = null;

                // Finds the earliest sale of the current selection in date, store code and till
                // order; this is the position from which the previous sale is searched.
                string pcmd = String.Format("SELECT e.no_entvte, e.date_vte, e.no_magasin, e.caisse, m.code_magasin" +
                " FROM entvte AS e" +
                " LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)" +
                " WHERE e.no_entvte IN({0})" +
                "{1}" +
                " ORDER BY e.date_vte , m.code_magasin , e.caisse LIMIT 1",
                this.Commande(), filterAnd);
                SQLDirectReader pread = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, pcmd);
                pread.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LectureDonnee_DatasTraitment);
                pread.Execute(Source);

                // When a current position exists, the previous sale is the last one strictly
                // before it in the same three-key order. The comparison uses the anchor date moved
                // back sumDay days, so with sumDay 7 a sale is compared against the date seven
                // days earlier.
                if (pread.ContextReturnData != null)
                {
                    // Continue sur la date précédante
                    string cmd = String.Format("SELECT e.no_entvte, e.date_vte, e.no_magasin, e.caisse, m.code_magasin" +
                     " FROM entvte AS e" +
                     " LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)" +
                     " WHERE (e.date_vte < '{0}' OR (e.date_vte = '{0}' AND m.code_magasin < '{1}') OR (e.date_vte = '{0}' AND m.code_magasin = '{1}' AND caisse < '{2}'))" +
                     "{3}" +
                     " ORDER BY e.date_vte DESC , m.code_magasin DESC , e.caisse DESC LIMIT 1",
                     LibCommon.StringSQL.FormatSQLDate(((DateTime)pread.ContextReturnDatas[1]).AddDays(-sumDay)), pread.ContextReturnDatas[4], pread.ContextReturnDatas[3],
                     filterAnd);
                    SQLDirectReader read = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, cmd);
                    read.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LectureDonnee_DatasTraitment);
                    read.Execute(Source);
                    // If no earlier sale exists, the selection is left as it is and no reload
                    // follows.
                    if (read.ContextReturnData == null)
                        return;
                    saveDatas = read.ContextReturnDatas;
                }
                else
                {
                    // Continue  sur la date précédante
                    string cmd = String.Format("SELECT e.no_entvte, e.date_vte, e.no_magasin, e.caisse, m.code_magasin" +
                     " FROM entvte AS e" +
                     " LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)" +
                     " WHERE e.date_vte < '{0}'" +
                     "{1}" +
                     " ORDER BY e.date_vte DESC, m.code_magasin DESC , e.caisse DESC LIMIT 1",
                     LibCommon.StringSQL.FormatSQLDate(this.ParameCaisse.DateDeb.AddDays(-sumDay)),
                     filterAnd);
                    // When the current selection has no sales, the search falls back to the last
                    // sale before DateDeb minus sumDay.
                    SQLDirectReader read = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, cmd);
                    read.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LectureDonnee_DatasTraitment);
                    read.Execute(Source);
                    if (read.ContextReturnData == null)
                        return;
                    saveDatas = read.ContextReturnDatas;
                }
                // Narrows the selection to the found sale's single day, till and store, using the
                // indexes set by LectureDonnee_DatasTraitment: 1 is the date, 3 the till and 2 the
                // store number. In week mode, Commande widens that day back to its whole week.
                this._ParameCaisse.DateDeb = this._ParameCaisse.DateFin = (DateTime)saveDatas[1];
                this._ParameCaisse.CaisseDeb = this._ParameCaisse.CaisseFin = (int)saveDatas[3];
                this._ParameCaisse.AllCaisse = false;                
                this._ParameCaisse.ListMagasin.Clear();
                this._ParameCaisse.ListMagasin.Add((string)saveDatas[2]);

                // A non-null result is what makes Lecture_TraitmentComplete call Lecture with the
                // new selection.
                Source.ContextReturnData = saveDatas;
            }
        }
        /// <summary>
        /// Boutton de clique sur suivant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vSuivant_Click(object sender, EventArgs e)
        {
            int sumDay = 0;
            if (this._ModeSemaine)
                sumDay = 7;

            Traitment actions = new Traitment();
            actions.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Lecture_TraitmentComplete);
            actions.TraitmentProc += new Traitment.TraitmentEventHandler(tsuivant_TraitmentProc);
            actions.BeginExecute(this.FindForm(), sumDay);
        }

        void tsuivant_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // Mirrors tPrecedant_TraitmentProc in the opposite direction: it starts from the
            // latest sale of the selection and looks for the first one after it, adding sumDay
            // instead of subtracting it.
            int sumDay = (int)Source.ContextDatas[0];
            Source.ContextReturnData = null;

            lock (this)
            {
                // The same database-type guard as in the previous-sale search, checked before
                // anything is read or changed.
                if (LienSGBDM.SGBDM.ListeConnexions.TypeBase != StringSQL.BaseType.PostgreSQL8)
                    throw new TypeBaseNonSupporter();

                // Construit le filtre
                string filterAnd = "";
                this._Filtre.FilterQuery(" FROM entvte AS e LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)");
                this._FilteSQL = this._Filtre.SQLFilter;
                if (this._FilteSQL != "")
                    filterAnd = String.Format(" AND {0}", this._FilteSQL);

                Object[] saveDatas = null;

                string pcmd = String.Format("SELECT e.no_entvte, e.date_vte, e.no_magasin, e.caisse, m.code_magasin" +
                " FROM entvte AS e" +
                " LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)" +
                " WHERE e.no_entvte IN({0})" +
                "{1}" +
                " ORDER BY e.date_vte DESC , m.code_magasin DESC , e.caisse DESC LIMIT 1",
                this.Commande(), filterAnd);
                SQLDirectReader pread = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, pcmd);
                pread.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LectureDonnee_DatasTraitment);
                pread.Execute(Source);

                // The next sale is the first one strictly after the current position in date,
                // store code and till order, compared against the anchor date moved forward sumDay
                // days.
                if (pread.ContextReturnData != null)
                {
                    // Continue sur la date suivante
                    string cmd = String.Format("SELECT e.no_entvte, e.date_vte, e.no_magasin, e.caisse, m.code_magasin" +
                     " FROM entvte AS e" +
                     " LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)" +
                     " WHERE (e.date_vte > '{0}' OR (e.date_vte = '{0}' AND m.code_magasin > '{1}') OR (e.date_vte = '{0}' AND m.code_magasin = '{1}' AND caisse > '{2}'))" +
                     "{3}" +
                     " ORDER BY e.date_vte , m.code_magasin , e.caisse LIMIT 1",
                     LibCommon.StringSQL.FormatSQLDate(((DateTime)pread.ContextReturnDatas[1]).AddDays(sumDay)), pread.ContextReturnDatas[4], pread.ContextReturnDatas[3],
                     filterAnd);
                    SQLDirectReader read = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, cmd);
                    read.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LectureDonnee_DatasTraitment);
                    read.Execute(Source);

                    if (read.ContextReturnData == null)
                        return;
                    saveDatas = read.ContextReturnDatas;
                }
                else
                {
                    // Continue sur la date suivante
                    string cmd = String.Format("SELECT e.no_entvte, e.date_vte, e.no_magasin, e.caisse, m.code_magasin" +
                     " FROM entvte AS e" +
                     " LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin)" +
                     " WHERE e.date_vte > '{0}'" +
                     "{1}" +
                     " ORDER BY e.date_vte , m.code_magasin , e.caisse LIMIT 1",
                     LibCommon.StringSQL.FormatSQLDate(this._ParameCaisse.DateFin.AddDays(sumDay)),
                     filterAnd);
                    // When the selection has no current position, the search starts after DateFin
                    // plus sumDay.
                    SQLDirectReader read = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, cmd);
                    read.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LectureDonnee_DatasTraitment);
                    read.Execute(Source);

                    if (read.ContextReturnData == null)
                        return;
                    saveDatas = read.ContextReturnDatas;
                }

                // Narrows the selection in the same way as the previous-sale search.
                this._ParameCaisse.DateDeb = this._ParameCaisse.DateFin = (DateTime)saveDatas[1];
                this._ParameCaisse.CaisseDeb = this._ParameCaisse.CaisseFin = (int)saveDatas[3];
                this._ParameCaisse.AllCaisse = false;
                this._ParameCaisse.ListMagasin.Clear();
                this._ParameCaisse.ListMagasin.Add((string)saveDatas[2]);

                Source.ContextReturnData = saveDatas;
            }
        }
        /// <summary>
        /// Lecture de la base de donnée
        /// </summary>
        /// <param name="Reader"></param>
        /// <param name="SqlDataResult"></param>
        void LectureDonnee_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Reset first so that an empty result leaves null for the callers' found-or-not
            // checks.
            Reader.ContextReturnData = null;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                // Only the first row is kept, matching the LIMIT 1 queries; the navigation
                // procedures index into this array order.
                Reader.ContextReturnData = new Object[] { 
                    SqlDataResult.DataReader.GetString(0), // no_entvte
                    SqlDataResult.DataReader.GetDateTime(1), // date_vte
                    SqlDataResult.DataReader.GetString(2), // no_magasin
                    SqlDataResult.DataReader.GetInt32(3), // caisse
                    SqlDataResult.DataReader.GetInt32(4) }; // code_magasin
                return;
            }
        }
        /// <summary>
        /// Fin du traitement de lecture d'un document
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        void Lecture_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // When an error occurred or the search found nothing, no reload happens and the
            // display stays as it was.
            if ((Error == null) && (Source.ContextReturnData != null))
                this.Lecture();
        }
    }
}
