/*
 * Edits one grid record: a label plus an ordered list of level entries, for one of four level
 * types picked through Grille. SetBrowseContext sets Grille, and its setter configures the search
 * box, captions, id column, select clause and link query. Until then _Querie and the table name
 * stay empty. ReceiptSQLData shows the stored label and starts an asynchronous read;
 * reader_DatasTraitment turns its rows into PNiveau objects and reader_DatasReady hands a copy to
 * the list. The user edits the list with +, -, the swap button or drag and drop. CheckData
 * validates it, and InstructionAdd or InstructionUpdate turns the list order into "ordre" values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using TemplateRecord;
using ObnoTor.VirtualForms;
using ObnoTor;
using MelnoBex;
using DesignProgress;
using Listes;
using Listes.DragDroppers;
using GestionBase;
using RepGestionSQL;
using RepGestionBase.Replication;
using System.Drawing;
using TemplateObjet;
using RenraLix;
using TypeGrille = BaseSetup.AideSaisie.GrilleNiveau.TypeGrille;

namespace BaseSetup.AideSaisie
{
    public partial class SaisieGrilleNiveau : RecordSQLObject
    {
        /// <summary>
        /// Liste starts as an empty list, so vPlus_Click and CheckData can work on a new record
        /// before any data has been read.
        /// </summary>
        public SaisieGrilleNiveau()
        {
            InitializeComponent();
            browseGrilleNiveau1.Liste = new List<PNiveau>();
        }

        /// <summary>
        /// Backing field for Grille; every switch below keys on it, and the four setups are written
        /// only through the setter.
        /// </summary>
        TypeGrille _Grille;
        /// <summary>
        /// *** on setbrowsecontext ***
        /// </summary>
        public TypeGrille Grille
        {
            get { return _Grille; }
            set
            {
                // The switch has no default branch, so a value outside the four cases keeps the
                // previous search table, captions and queries.
                _Grille = value;
                switch (_Grille)
                {
                    case TypeGrille.Niveau1:
                        avRechFile1.TableToUse = AvRechFile.table.Niveau1;
                        vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
                        browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
                        IdTable = "no_grilleniveau1";
                        SqlSelect = "libelle FROM grilleniveau1";
                        // Template for the link rows; {0} receives the quoted record reference in
                        // ReceiptSQLData. Column positions matter: reader_DatasTraitment reads 0
                        // as the link id, 1 as the label and 2 as the level id. ORDER BY g.ordre
                        // fixes the list order, and link rows with a nonzero quarantaine are left
                        // out.
                        _Querie = "SELECT g.no_liengrilleniveau1, n.libelle, n.no_niveau1, g.ordre " +
                                    "FROM liengrilleniveau1 AS g " +
                                    "LEFT JOIN niveau1 AS n ON(n.no_niveau1 = g.no_niveau1) " +
                                    "WHERE no_grilleniveau1 = '{0}' " +
                                    "AND g.quarantaine = 0 " +
                                    "ORDER BY g.ordre";
                        break;
                    case TypeGrille.Niveau2:
                        avRechFile1.TableToUse = AvRechFile.table.Niveau2;
                        vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
                        browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
                        IdTable = "no_grilleniveau2";
                        SqlSelect = "libelle FROM grilleniveau2";
                        _Querie = "SELECT g.no_liengrilleniveau2, n.libelle, n.no_niveau2, g.ordre " +
                                    "FROM liengrilleniveau2 AS g " +
                                    "LEFT JOIN niveau2 AS n ON(n.no_niveau2 = g.no_niveau2) " +
                                    "WHERE no_grilleniveau2 = '{0}' " +
                                    "AND g.quarantaine = 0 " +
                                    "ORDER BY g.ordre";
                        break;
                    case TypeGrille.Niveau3:
                        avRechFile1.TableToUse = AvRechFile.table.Niveau3;
                        vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
                        browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
                        IdTable = "no_grilleniveau3";
                        SqlSelect = "libelle FROM grilleniveau3";
                        _Querie = "SELECT g.no_liengrilleniveau3, n.libelle, n.no_niveau3, g.ordre " +
                                    "FROM liengrilleniveau3 AS g " +
                                    "LEFT JOIN niveau3 AS n ON(n.no_niveau3 = g.no_niveau3) " +
                                    "WHERE no_grilleniveau3 = '{0}' " +
                                    "AND g.quarantaine = 0 " +
                                    "ORDER BY g.ordre";
                        break;
                    case TypeGrille.Niveau4:
                        avRechFile1.TableToUse = AvRechFile.table.Niveau4;
                        vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
                        browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
                        IdTable = "no_grilleniveau4";
                        SqlSelect = "libelle FROM grilleniveau4";
                        _Querie = "SELECT g.no_liengrilleniveau4, n.libelle, n.no_niveau4, g.ordre " +
                                    "FROM liengrilleniveau4 AS g " +
                                    "LEFT JOIN niveau4 AS n ON(n.no_niveau4 = g.no_niveau4) " +
                                    "WHERE no_grilleniveau4 = '{0}' " +
                                    "AND g.quarantaine = 0 " +
                                    "ORDER BY g.ordre";
                        break;
                }
            }
        }

        /// <summary>
        /// Empty until Grille is set, so a read started before that formats an empty query.
        /// </summary>
        string _Querie = "";

        /// <summary>
        /// Table name for the current type, for example "grilleniveau3" for Niveau3; an empty
        /// string for any other value.
        /// </summary>
        protected override string GetSQLTableName()
        {
            switch (_Grille)
            {
                case TypeGrille.Niveau1:
                    return "grilleniveau1";
                case TypeGrille.Niveau2:
                    return "grilleniveau2";
                case TypeGrille.Niveau3:
                    return "grilleniveau3";
                case TypeGrille.Niveau4:
                    return "grilleniveau4";
            }
            return "";
        }

        /// <summary>
        /// Window title built from the level name set in the user's parameters; if Niveau1 is named
        /// "Zone", the text is Création d'une grille de "Zone", passed through
        /// LoadPack.StringFormat.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            switch (Grille)
            {
                case TypeGrille.Niveau1: return LoadResources.LoadPack.StringFormat("Création d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau1);
                case TypeGrille.Niveau2: return LoadResources.LoadPack.StringFormat("Création d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau2);
                case TypeGrille.Niveau3: return LoadResources.LoadPack.StringFormat("Création d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau3);
                case TypeGrille.Niveau4: return LoadResources.LoadPack.StringFormat("Création d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau4);
            }
            return "";
        }

        protected override string GetTitleOnUpdate()
        {
            switch (Grille)
            {
                case TypeGrille.Niveau1: return LoadResources.LoadPack.StringFormat("Modification d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau1);
                case TypeGrille.Niveau2: return LoadResources.LoadPack.StringFormat("Modification d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau2);
                case TypeGrille.Niveau3: return LoadResources.LoadPack.StringFormat("Modification d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau3);
                case TypeGrille.Niveau4: return LoadResources.LoadPack.StringFormat("Modification d'une grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau4);
            }
            return "";
        }

        /// <summary>
        /// Skipped in design mode. Otherwise it reapplies the captions from the user's parameters
        /// without touching the queries, so renamed levels show up without resetting Grille.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
                return;

            base.UpdateIU();
            switch (_Grille)
            {
                case TypeGrille.Niveau1:
                    vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
                    browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau1;
                    break;
                case TypeGrille.Niveau2:
                    vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
                    browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau2;
                    break;
                case TypeGrille.Niveau3:
                    vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
                    browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau3;
                    break;
                case TypeGrille.Niveau4:
                    vLNiveaux.Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
                    browseGrilleNiveau1.Columns[0].Text = Parametre.CurrentUser.Params.Comportement.Niveau4;
                    break;
            }
        }


        /// <summary>
        /// Keys.Add and Keys.Subtract are the numeric keypad keys; they click + or -, and returning
        /// true keeps the key from the focused control. A combination with a modifier gives a
        /// different keyData value and goes to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Subtract:
                    vMoins.PerformClick();
                    return true;
                case Keys.Add:
                    vPlus.PerformClick();
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }


        /// <summary>
        /// Data must be a boxed TypeGrille, or the cast throws; assigning through the property
        /// applies the whole per-type setup.
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            Grille = (TypeGrille)Data;
        }

        /// <summary>
        /// Entries as read from the database; the list on screen gets a clone, so user edits do not
        /// change this copy.
        /// </summary>
        List<PNiveau> _OrigineListe = new List<PNiveau>();
        string _OrigineLibelle = "";
        /// <summary>
        /// SqlDatas[0] is the label, the only column named by SqlSelect. The label fills the text
        /// box and is kept as _OrigineLibelle.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlDatas)
        {
            base.ReceiptSQLData(SqlDatas);
            schemaTextBox1.Text = SqlDatas[0];
            _OrigineLibelle = SqlDatas[0];

            // Quotes are doubled so the reference stays inside the '{0}' literal (ab'c becomes
            // ab''c); a null reference gives an empty string.
            string reference = _Reference == null ? "" : _Reference.ToString().Replace("'", "''");
            LienSGBDM.SQLReader Reader = new LienSGBDM.SQLReader(string.Format(_Querie, reference));
            // DatasTraitment builds the list into ContextReturnData, and DatasReady reads it from
            // there; the two handlers share data only through that property.
            Reader.DatasTraitment += new LienSGBDM.SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
            Reader.DatasReady += new LienSGBDM.SQLReader.DataReadyEventHandler(reader_DatasReady);

            // The read runs asynchronously with the parent form passed in, so the list fills after
            // this method returns.
            Reader.BeginExecute(FindForm());
        }

        void reader_DatasReady(LienSGBDM.SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // The grid receives a StaticClone of the loaded list, then GeneListeNonThread rebuilds
            // the display on the calling thread.
            _OrigineListe = (List<PNiveau>)Reader.ContextReturnData;
            browseGrilleNiveau1.Liste = (List<PNiveau>)TemplateObjet.AutoObject.StaticClone(_OrigineListe);
            browseGrilleNiveau1.GeneListeNonThread();

        }

        /// <summary>
        /// Each row becomes a PNiveau in query order. Column 3 (ordre) is not stored, because the
        /// position in the list carries the order. Reader.CancelCheck is called before each row is
        /// built.
        /// </summary>
        void reader_DatasTraitment(LienSGBDM.SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            List<PNiveau> ListNiveau = new List<PNiveau>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                PNiveau pNiveau = new PNiveau();
                pNiveau.No_LienGrilleNiveau = SqlDataResult.DataReader.GetString(0);
                pNiveau.Libelle = SqlDataResult.DataReader.GetString(1);
                pNiveau.No_Niveau = SqlDataResult.DataReader.GetString(2);
                ListNiveau.Add(pNiveau);
            }
            // The finished list goes back through ContextReturnData for reader_DatasReady.
            Reader.ContextReturnData = ListNiveau;
        }

        /// <summary>
        /// A marker left by an earlier check is closed first. An empty label is flagged, and every
        /// entry is still checked for a repeated level id.
        /// </summary>
        protected override bool CheckData()
        {
            if (_VCtrlHotSpot != null) _VCtrlHotSpot.Close();
            _VCtrlHotSpot = null;
            bool ok = true;

            if (schemaTextBox1.Text == "")
            {
                new VCtrlHotSpot(schemaTextBox1, 150994945);
                ok = false;
            }

            // The dictionary records each level id seen. For levels A, B, A, the third entry finds
            // A already there, flags the grid and stops the loop. Both checks can fail on the same
            // call, and the method then returns false.
            Dictionary<string, bool> Dico = new Dictionary<string, bool>();
            foreach (PNiveau niveau in browseGrilleNiveau1.Liste)
            {
                if (Dico.ContainsKey(niveau.No_Niveau))
                {
                    _VCtrlHotSpot = new VCtrlHotSpot(browseGrilleNiveau1, 150994991);
                    ok = false;
                    break;
                }
                Dico.Add(niveau.No_Niveau, true);
            }

            return ok;
        }

        /// <summary>
        /// Runs only when the search box holds a chosen id. The new entry has no link id and may
        /// repeat a level already in the list; CheckData catches repeats. The search text is
        /// cleared and focus returns for the next entry.
        /// </summary>
        private void vPlus_Click(object sender, EventArgs e)
        {
            if (avRechFile1.Choix != "")
            {
                PNiveau niveau = new PNiveau();
                niveau.Libelle = avRechFile1.Text;
                niveau.No_Niveau = avRechFile1.Choix;
            
                browseGrilleNiveau1.Liste.Add(niveau);
                browseGrilleNiveau1.GeneListeNonThread();
                avRechFile1.Text = "";
                avRechFile1.Focus();

            }
        }

        /// <summary>
        /// The selected entry is removed and the selection is pulled back inside the list. With 3
        /// entries and index 2 selected, removal leaves 2 entries and selection 1; removing the
        /// only entry sets Selected to -1.
        /// </summary>
        private void vMoins_Click(object sender, EventArgs e)
        {
            if (browseGrilleNiveau1.SelectValide())
            {
                browseGrilleNiveau1.Liste.RemoveAt(browseGrilleNiveau1.Selected);
                if (browseGrilleNiveau1.Selected >= browseGrilleNiveau1.Liste.Count)
                    browseGrilleNiveau1.Selected = browseGrilleNiveau1.Liste.Count - 1;
                browseGrilleNiveau1.GeneListeNonThread();
            }
        }

        /// <summary>
        /// Picks the parent table, link table and level column for the current type; other values
        /// leave them empty.
        /// </summary>
        protected override Instruction InstructionAdd()
        {
            string table = "";
            string tableLien = "";
            string colConcerneTableLien = "";

            switch (Grille)
            {
                case TypeGrille.Niveau1:
                    table = "grilleniveau1";
                    tableLien = "liengrilleniveau1";
                    colConcerneTableLien = "no_niveau1";
                    break;
                case TypeGrille.Niveau2:
                    table = "grilleniveau2";
                    tableLien = "liengrilleniveau2";
                    colConcerneTableLien = "no_niveau2";
                    break;
                case TypeGrille.Niveau3:
                    table = "grilleniveau3";
                    tableLien = "liengrilleniveau3";
                    colConcerneTableLien = "no_niveau3";
                    break;
                case TypeGrille.Niveau4:
                    table = "grilleniveau4";
                    tableLien = "liengrilleniveau4";
                    colConcerneTableLien = "no_niveau4";
                    break;
            }

            // The label is stored in lower case; the link inserts are nested under this parent
            // instruction.
            InstructionInsert Instruc = new InstructionInsert(table, new Field ("libelle", schemaTextBox1.Text.ToLower()));

            // ordre follows list position from 0, so the on-screen order after swaps or drags is
            // the order saved.
            int ordre = 0;
            foreach (PNiveau niveau in browseGrilleNiveau1.Liste)
            {
                InstructionInsert Ins = new InstructionInsert(tableLien,
                new Field (colConcerneTableLien, niveau.No_Niveau),
                new Field("ordre", ordre)
                );
                Instruc.Instructions.Add(Ins);
                ordre += 1;
            }
            return Instruc;
        }

        /// <summary>
        /// Sets up the same names as InstructionAdd, plus the filter and column tying link rows to
        /// this grid.
        /// </summary>
        protected override Instruction InstructionUpdate(string reference)
        {
            string table = "";
            string tableLien = "";
            string colConcerneTableLien = "";
            string whereclause = "";
            string refColNomTableLien = "";

            switch (Grille)
            {
                case TypeGrille.Niveau1:
                    table = "grilleniveau1";
                    tableLien = "liengrilleniveau1";
                    colConcerneTableLien = "no_niveau1";
                    whereclause = "no_grilleniveau1 = '{0}'";
                    refColNomTableLien = "no_grilleniveau1";
                    break;
                case TypeGrille.Niveau2:
                    table = "grilleniveau2";
                    tableLien = "liengrilleniveau2";
                    colConcerneTableLien = "no_niveau2";
                    whereclause = "no_grilleniveau2 = '{0}'";
                    refColNomTableLien = "no_grilleniveau2";
                    break;
                case TypeGrille.Niveau3:
                    table = "grilleniveau3";
                    tableLien = "liengrilleniveau3";
                    colConcerneTableLien = "no_niveau3";
                    whereclause = "no_grilleniveau3 = '{0}'";
                    refColNomTableLien = "no_grilleniveau3";
                    break;
                case TypeGrille.Niveau4:
                    table = "grilleniveau4";
                    tableLien = "liengrilleniveau4";
                    colConcerneTableLien = "no_niveau4";
                    whereclause = "no_grilleniveau4 = '{0}'";
                    refColNomTableLien = "no_grilleniveau4";
                    break;
            }

            // Updates the label, in lower case, on the record named by reference.
            InstructionUpdate Instruc = new InstructionUpdate(table, new Field[] { new Field ("libelle", schemaTextBox1.Text.ToLower()) }, reference);

            // Every link row of this grid is deleted before the current list is inserted again, so
            // removals, additions and reordering are all saved by replacing the whole set. With
            // list [B, A] the new rows are (B, 0) and (A, 1), each carrying the grid reference.
            InstructionDeleteWithCondition Sup = new InstructionDeleteWithCondition(tableLien,
                whereclause,
                new Field[] { new Field (refColNomTableLien, reference) }
                );
            Instruc.Instructions.Add(Sup);

            int ordre = 0;
            foreach (PNiveau niveau in browseGrilleNiveau1.Liste)
            {
                InstructionInsert Ins = new InstructionInsert(tableLien,
                new Field (colConcerneTableLien, niveau.No_Niveau),
                new Field ("ordre", ordre),
                new Field (refColNomTableLien, reference)
                );
                Instruc.Instructions.Add(Ins);
                ordre += 1;
            }
            return Instruc;
        }

        /// <summary>
        /// Deletion is handed to the Delete helper for the current type; any other value returns
        /// null.
        /// </summary>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            switch (Grille)
            {
                case TypeGrille.Niveau1: return Delete.GrilleNiveau1(reference, Quarantaine);
                case TypeGrille.Niveau2: return Delete.GrilleNiveau2(reference, Quarantaine);
                case TypeGrille.Niveau3: return Delete.GrilleNiveau3(reference, Quarantaine);
                case TypeGrille.Niveau4: return Delete.GrilleNiveau4(reference, Quarantaine);
            }
            return null;
        }

        /// <summary>
        /// The dragged PNiveau sits in the item's data[1].donnee. Removing it and inserting it at
        /// e.Index makes Liste match the new display order, which is the order InstructionAdd and
        /// InstructionUpdate save.
        /// </summary>
        private void boutonSwap1_EvAvantSwap(object sender, SwapEventArgs e)
        {
            PNiveau Rubrique = (PNiveau)e.Item.data[1].donnee;
            browseGrilleNiveau1.Liste.Remove(Rubrique);
            browseGrilleNiveau1.Liste.Insert(e.Index, Rubrique);
        }

        /// <summary>
        /// Same reordering as the swap button, for drag and drop inside the grid; the designer
        /// accepts drops only from this list.
        /// </summary>
        private void listDragDropper1_EvAvantSwap(object sender, SwapEventArgs e)
        {
            PNiveau Rubrique = (PNiveau)e.Item.data[1].donnee;
            browseGrilleNiveau1.Liste.Remove(Rubrique);
            browseGrilleNiveau1.Liste.Insert(e.Index, Rubrique);
        }

        /// <summary>
        /// Database operations from this control are given the Urgent priority.
        /// </summary>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Urgent;
        }
        /// <summary>
        /// Holds the duplicate-entry marker so the next CheckData or the closing of the form can
        /// close it.
        /// </summary>
        VCtrlHotSpot _VCtrlHotSpot;
        /// <summary>
        /// Needs a parent form at load time, since FindForm is used without a null check to hook
        /// FormClosed.
        /// </summary>
        private void SaisieGrilleNiveau_Load(object sender, EventArgs e)
        {
            FindForm().FormClosed+=new FormClosedEventHandler(SaisieGrilleNiveau_FormClosed);
        }

        /// <summary>
        /// Closes any marker still open when the form closes.
        /// </summary>
        void SaisieGrilleNiveau_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_VCtrlHotSpot != null) _VCtrlHotSpot.Close();
            _VCtrlHotSpot = null;
        }

    }
}
