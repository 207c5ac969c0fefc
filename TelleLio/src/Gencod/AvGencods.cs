/*
 * Edits the gencods of a product per size as numbered pages, where each page is a list holding one
 * TypeGencod per size label, so the n-th page carries the n-th code of every size. The list
 * control always shows _PageEnCours, one page of _PageGencod. In criteria mode (CritereVisible),
 * _DicPageCrit keeps a page list per criterion and selecting a criterion in avCritere1 points
 * _PageGencod at that criterion's list. Data arrives in one of two ways: LectureCritMod(string)
 * loads one criterion on a background Traitment and applies it in lecture_TraitmentComplete, while
 * LectureCritMod(SCritMods, ...) fills a Communication that AffectLectureCritMod then installs.
 * ControleUniqueCode checks for duplicate codes before the pages are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.API;
using logger;
using Listes;
using RepGestionSQL;
using LienSGBDM;
using GestionBase.ClassWrite;
using RepCommon;
using DesignProgress;
using LoadResources;
using RenraLix;

namespace TelleLio.Gencod
{
    public partial class AvGencods : VUserControl
    {        
        /// <summary>
        /// Display text of the loaded model; only lecture_TraitmentComplete assigns it, after which
        /// EvModificationLibelle is raised.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Libelle { get { return _Libelle; } }
        private string _Libelle = "";

        [Description("Ce produit parès la modification de libellé")]
        public event EventHandler EvModificationLibelle;

        /// <summary>
        /// Pages of the current set; each inner list is one page with one entry per size. In
        /// criteria mode this is the same list object that is stored in _DicPageCrit, so adding
        /// pages here also adds them to the dictionary entry.
        /// </summary>
        private List<List<TypeGencod>> _PageGencod = new List<List<TypeGencod>>();
        private string _No_CritMod = "";
        /// <summary>
        /// Pages per criterion, used when CritereVisible is true; filled by AffectLectureCritMod or
        /// created on demand in avCritere1_DataChanged.
        /// </summary>
        private Dictionary<SCritMod, List<List<TypeGencod>>> _DicPageCrit = new Dictionary<SCritMod, List<List<TypeGencod>>>();

        /// <summary>
        /// Also selects the mode: when true, duplicate checks cover every criterion and criterion
        /// changes swap the shown pages.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool CritereVisible
        {
            get { return _Visible; }
            set
            {
                avCritere1.Visible = value;
                _Visible = value;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string No_CritMod
        {
            get { return _No_CritMod; }
            set { _No_CritMod = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<List<TypeGencod>> PageGencod
        {
            get { return _PageGencod; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<SCritMod, List<List<TypeGencod>>> DicPageCrit
        {
            get { return _DicPageCrit; }
        }
        private bool _Visible = true;

        /// <summary>
        /// Adds translated tooltips to the selector's own next and previous buttons, and sets the
        /// formatting procedure used to draw the size column.
        /// </summary>
        public AvGencods()
        {
            InitializeComponent();
            vTooltip1.SetToolTip(avCritere1.Suivant, LoadPack.Translate("Critère suivant (Ctrl + Pg Up)"));
            vTooltip1.SetToolTip(avCritere1.Precedent, LoadPack.Translate("Critère précédente (Ctrl + Pg Down)"));
            
            //Procédure de formatage pour la taille
            bTaille.procStyle = RepCommon.ProcedureFormatage.PTaille;
        }
        /// <summary>
        /// Runs when an edit is validated. The TypeGencod behind the row is stored in the item's
        /// data just past the last column (index Columns.Count), and the trimmed code is written
        /// into it, so the page data changes in place. On the last page, the next button is enabled
        /// as soon as the page holds at least one code, allowing a new page to be created; if
        /// validation fails the edit is refused with e.Valide.
        /// </summary>
        private void listeGencods1_ValideEdit(object sender, EventArgsEdit e)
        {
            if (listeGencods1.ControlSaisies[bGencod.TypeSaisie].OnValidating())
            {
                string Gencod = (string)listeGencods1.ControlSaisies[bGencod.TypeSaisie].Donnee;
                TypeGencod Typage = (TypeGencod)listeGencods1.Items[e.Ligne].data[listeGencods1.Columns.Count].donnee;
                
                Typage.Gencod = Gencod.Trim();
                int Index = _PageGencod.IndexOf(_PageEnCours);
                if (Index == _PageGencod.Count - 1)
                {
                    if (!_ControlCreationPage())
                    {
                        vSuivant.Enabled = false;
                        return;
                    }
                    else
                    {
                        vSuivant.Enabled = true;
                    }
                }
            }
            else
                e.Valide = false;
        }
        /// <summary>
        /// Page currently shown; it has to be an element of _PageGencod because navigation finds
        /// its position with IndexOf.
        /// </summary>
        List<TypeGencod> _PageEnCours;
        /// <summary>
        /// Clears every page and starts again with one blank page. Clearing works on the list in
        /// place, so when _PageGencod is a value of _DicPageCrit that criterion's pages are emptied
        /// as well. _LibTailles must already be set. Locks are reentrant on the same thread, so the
        /// nested lock in _NewPage is fine.
        /// </summary>
        public void InitNew()
        {
            lock (listeGencods1)
            {
                _PageGencod.Clear();
                _NewPage();
            }
        }
        /// <summary>
        /// Size grid used to build blank pages; set by the loaders, ListCriteres and AddCritere.
        /// </summary>
        GestionBase.ClassWrite.TLibTailles _LibTailles;
        /// <summary>
        /// Appends one blank page to _PageGencod, with an entry for each size whose label is not
        /// blank, and shows it as the last page.
        /// </summary>
        private void _NewPage()
        {
            TypeGencod Typage;
            lock (listeGencods1)
            {
                _PageEnCours = new List<TypeGencod>();
                _PageGencod.Add(_PageEnCours);
                foreach (TLibTaille LibTaille in _LibTailles)
                {
                    if (LibTaille.Libelle.Trim() != "")
                    {
                        Typage = new TypeGencod();
                        Typage.LibTaille = LibTaille.Libelle;
                        Typage.No_LibTaille = LibTaille.No_LibTaille;
                        Typage.Ordre = LibTaille.Ordre;
                        _PageEnCours.Add(Typage);
                    }
                }
                _AffichePage(_PageGencod.Count - 1);
            }
        }

        /// <summary>
        /// Moves back one page when not on the first. The next button is always enabled afterwards,
        /// since a later page exists once the user has moved back.
        /// </summary>
        private void vPrecedent_Click(object sender, EventArgs e)
        {
            int Index;
            lock (listeGencods1)
            {
                Index = _PageGencod.IndexOf(_PageEnCours);
                if (Index>0)
                {
                    Index--;
                    listeGencods1.ActiveFocus = true;
                    _AffichePage(Index);
                }
                this.vSuivant.Enabled = true;
            }
        }

        /// <summary>
        /// Moves forward when a later page exists. On the last page a new blank page is added, but
        /// only if the current page holds a code; the new page is empty, so next stays disabled
        /// until a code is entered.
        /// </summary>
        private void vSuivant_Click(object sender, EventArgs e)
        {
            int Index;
            lock (listeGencods1)
            {                
                Index = _PageGencod.IndexOf(_PageEnCours);
                if (Index < _PageGencod.Count - 1)
                {
                    Index++;
                    listeGencods1.ActiveFocus = true;
                    _AffichePage(Index);
                }
                else if (_ControlCreationPage())
                {
                    listeGencods1.ActiveFocus = true;
                    _NewPage();
                    this.vSuivant.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Shows page Index (0-based) and refreshes the navigation buttons. SaisieBox is switched
        /// off while the list is rebuilt and turned back on in
        /// listeGencods1_ApresConstructionListe. The label counts from 1, so Index 2 shows page 3.
        /// On the last page, next is enabled only when that page has a code, because pressing it
        /// then creates a page.
        /// </summary>
        private void _AffichePage(int Index)
        {
            _PageEnCours = _PageGencod[Index];
            listeGencods1.Liste = _PageEnCours;
            listeGencods1.AnnuleSaisie();
            listeGencods1.Items.Clear();
            listeGencods1.SaisieBox = false;
            listeGencods1.GeneListeNonThread();
            vLabel1.Text = LoadPack.StringFormat("Pages de gencods : {0}", Index + 1);
            if (Index == 0)
                vPrecedent.Enabled = false;
            else
                vPrecedent.Enabled = true;
            if (Index == _PageGencod.Count - 1)
            {
                if (!_ControlCreationPage())
                {
                    vSuivant.Enabled = false;
                    return;
                }
                else
                {
                    vSuivant.Enabled = true;
                }
            }
            else if(_PageGencod.Count>1)
                vSuivant.Enabled = true;
            else
                vSuivant.Enabled = false;
        }
        /// <summary>
        /// True as soon as one entry of the current page has a non-blank code; a page of blanks
        /// cannot be followed by a new page.
        /// </summary>
        private bool _ControlCreationPage()
        {
            bool Ok = false;
            foreach (TypeGencod Typage in _PageEnCours)
            {
                if (Typage.Gencod.Trim() != "")
                {
                    Ok = true;
                    break;
                }
            }
            return Ok;
        }
        
        /// <summary>
        /// Alt+PageUp/PageDown move between pages and Ctrl+PageUp/PageDown move between criteria,
        /// matching the tooltips; these keys are consumed, and all others go to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.PageUp | Keys.Alt:
                    vSuivant.PerformClick();
                    return true;
                case Keys.PageDown | Keys.Alt:
                    vPrecedent.PerformClick();
                    return true;
                case Keys.PageUp | Keys.Control:
                    avCritere1.OnSuivant();
                    return true;
                case Keys.PageDown | Keys.Control:
                    avCritere1.OnPrecedent();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Starts a background load of one criterion's gencods. The handlers are attached before
        /// BeginExecute so that the work and the completion both reach this control; the criterion
        /// number is passed as the single context item.
        /// </summary>
        public void LectureCritMod(string No_CritMod)
        {
            _No_CritMod = No_CritMod;
            Traitment traitment = new Traitment();
            traitment.TraitmentProc += new Traitment.TraitmentEventHandler(lecture_TraitmentProc);
            traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(lecture_TraitmentComplete);
            traitment.BeginExecute(this.FindForm(), new object[] { No_CritMod });
        }

        /// <summary>
        /// Applies the result of readall_RawTraitement when the load succeeds; on error nothing is
        /// changed here. The returned array holds the size grid at 0, the pages at 1 and the model
        /// fields at 2 to 8, and these build Libelle. If no page came back, a blank one is made so
        /// that page 0 can always be shown and editing starts on the first cell.
        /// </summary>
        private void lecture_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                TypeGencod Typage;
                lock (listeGencods1)
                {
                    _LibTailles = (GestionBase.ClassWrite.TLibTailles)((Object[])Source.ContextReturnDatas)[0];
                    _PageGencod = (List<List<TypeGencod>>)((Object[])Source.ContextReturnDatas)[1];
                    _Libelle = LoadPack.StringFormat("Modele : {0}",
                        FormatString.SansChaineVide(((string)((Object[])Source.ContextReturnDatas)[2]).ToUpper(),
                                                            FormatString.Style((string)((Object[])Source.ContextReturnDatas)[3]),
                                                            FormatString.Style((string)((Object[])Source.ContextReturnDatas)[4]),
                                                            FormatString.Style((string)((Object[])Source.ContextReturnDatas)[5]),
                                                            FormatString.Style((string)((Object[])Source.ContextReturnDatas)[6]),
                                                            FormatString.Style((string)((Object[])Source.ContextReturnDatas)[7]),
                                                            FormatString.Style((string)((Object[])Source.ContextReturnDatas)[8])));
                    if (EvModificationLibelle != null)
                        EvModificationLibelle(this, EventArgs.Empty);
                    if (_PageGencod.Count == 0)
                    {
                        _PageEnCours = new List<TypeGencod>();
                        _PageGencod.Add(_PageEnCours);
                        foreach (TLibTaille LibTaille in _LibTailles)
                        {
                            if (LibTaille.Libelle.Trim() != "")
                            {
                                Typage = new TypeGencod();
                                Typage.LibTaille = LibTaille.Libelle;
                                Typage.No_LibTaille = LibTaille.No_LibTaille;
                                Typage.Ordre = LibTaille.Ordre;
                                _PageEnCours.Add(Typage);
                            }
                        }
                    }
                    _AffichePage(0);
                    this.listeGencods1.EditPremiereCase();                    
                }
            }
        }
        /// <summary>
        /// Loads the gencods of several criteria with a single query and groups them by criterion.
        /// Criterion numbers are quoted with doubled apostrophes and joined, so "12" and "O'K" give
        /// "'12', 'O''K'" after the leading ", " is removed. Sizes in quarantine are left out. The
        /// returned Communication holds the same dictionary that the reader callback fills, and it
        /// is meant to be passed to AffectLectureCritMod.
        /// </summary>
        public Communication LectureCritMod(SCritMods SCritmods, GestionBase.ClassWrite.TLibTailles LibTailles, SQLDirectReader Source)
        {
            string CritMod = "";
            foreach (SCritMod Critmod in SCritmods)
            {
                if (Critmod.No_Critmod != "")
                    CritMod += ", '" + (Critmod.No_Critmod ?? "").Replace("'", "''") + "'";
            }
            if (CritMod.Length != 0)
                CritMod = CritMod.Substring(2);
            string Table;
            Table = String.Format("SELECT m.no_grille_taille, co.code, cc.no_libtaille, lt.libelle, co.no_code, "
                           + "c.no_critmod, lt.ordre "
                           + "FROM critmod AS c LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) "
                           + "LEFT JOIN critcode AS cc ON(cc.no_critmod = c.no_critmod) "
                           + "LEFT JOIN code AS co ON(co.no_code = cc.no_code AND co.type = '{1}') "
                           + "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = cc.no_libtaille) "
                           + "WHERE c.no_critmod IN ({0}) AND lt.quarantaine = 0 "
                           + "ORDER BY c.no_critmod, cc.no_libtaille, co.code"
                          , CritMod, (int)TTypeDeCode.Gencod);
            Dictionary<SCritMod, List<List<TypeGencod>>> DicPageCrit = new Dictionary<SCritMod, List<List<TypeGencod>>>();
            Communication Comm = new Communication();
            Comm.DicPageCrit = DicPageCrit;
            Comm.LibTailles = LibTailles;
            Comm.SCritmods = SCritmods;
            SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, Table);
            // Rows come sorted by criterion, so a change in column 5 closes the previous group and
            // stores its pages. Reusing ListeGencods after Clear is fine because _ReturnMultiList
            // copies its values into new objects. When no row had a criterion, the first criterion
            // gets a single blank page.
            reader.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
            {
                string Critmod = "";
                List<TypeGencod> ListeGencods = new List<TypeGencod>();
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    if (Critmod != SqlDataResult.DataReader.GetString(5))
                    {
                        if (Critmod != "")
                        {
                            DicPageCrit.Add(SCritmods.RetClassWrite(Critmod),
                                            _ReturnMultiList(ListeGencods, LibTailles));
                        }
                        Critmod = SqlDataResult.DataReader.GetString(5);
                        ListeGencods.Clear();
                    }
                    string No_GrilleTaille = SqlDataResult.DataReader.GetString(0);
                    // A row with a null code is a size that has no gencod and is skipped. Leading
                    // zeros are removed, so "0012345" becomes "12345", and RefGencod keeps the
                    // loaded value.
                    if (!SqlDataResult.DataReader.IsDBNull(1))
                    {
                        TypeGencod Gencod = new TypeGencod();
                        Gencod.Gencod = SqlDataResult.DataReader.GetString(1).Trim().TrimStart(new char[] { '0' });
                        Gencod.RefGencod = Gencod.Gencod;
                        Gencod.No_LibTaille = SqlDataResult.DataReader.GetString(2);
                        Gencod.LibTaille = SqlDataResult.DataReader.GetString(3);
                        Gencod.No_Code = SqlDataResult.DataReader.GetString(4);
                        Gencod.Ordre = (int)SqlDataResult.DataReader.GetInt32(6);
                        ListeGencods.Add(Gencod);
                    }
                }
                if (Critmod != "")
                    DicPageCrit.Add(SCritmods.RetClassWrite(Critmod), _ReturnMultiList(ListeGencods, LibTailles));
                else
                    DicPageCrit.Add(SCritmods[0], _ReturnMultiList(ListeGencods, LibTailles));
                Reader.ContextReturnData = new Object[] { DicPageCrit };
            });
            reader.Execute(Source);
            return Comm;
        }
        /// <summary>
        /// Carries the results of the multi-criteria LectureCritMod to AffectLectureCritMod.
        /// </summary>
        public class Communication
        {
            internal SCritMods SCritmods;
            internal GestionBase.ClassWrite.TLibTailles LibTailles;
            internal Dictionary<SCritMod, List<List<TypeGencod>>> DicPageCrit;
        }
        /// <summary>
        /// Installs a prepared Communication: its page dictionary and size grid replace the current
        /// ones, the selector receives the criteria, and Home moves it back to the start.
        /// </summary>
        public void AffectLectureCritMod(Communication Communication)
        {
            _DicPageCrit = Communication.DicPageCrit;
            _LibTailles = Communication.LibTailles;
            avCritere1.ListCriteres(Communication.SCritmods);
            this.Home();
        }
        /// <summary>
        /// Background step of the single-criterion load: passes the context to a raw reader and
        /// copies back the reader's result so that lecture_TraitmentComplete receives it.
        /// </summary>
        private void lecture_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions);
            reader.RawTraitement += new RepGestionSQL.SQLDirectReader.RawTraitementEventHandler(readall_RawTraitement);
            reader.ContextData = Source.ContextData;
            reader.Execute(Source);
            Source.ContextReturnData = reader.ContextReturnData;
        }

        /// <summary>
        /// Runs three reads on the same connection, in order: the criterion's gencods along with
        /// its size grid number, the size grid built from that number, and the model description
        /// row. The pages are then built against that grid. The returned nine-item array matches
        /// the indexes read in lecture_TraitmentComplete.
        /// </summary>
        private void readall_RawTraitement(SQLDirectReader Reader)
        {
            string No_CritMod = (string)((Object[])Reader.ContextDatas)[0];
            string No_CritModSql = (No_CritMod ?? "").Replace("'", "''");

            string Table;
            Table = String.Format("SELECT m.no_grille_taille, co.code, cc.no_libtaille, lt.libelle, co.no_code, "
                          + "lt.ordre "
                          + "FROM critmod AS c LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) "
                          + "LEFT JOIN critcode AS cc ON(cc.no_critmod = c.no_critmod) "
                          + "LEFT JOIN code AS co ON(co.no_code = cc.no_code AND co.type = '{1}') "
                          + "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = cc.no_libtaille) "
                          + "WHERE c.no_critmod = '{0}' "
                          + "ORDER BY cc.no_libtaille, co.code"
                         , No_CritModSql, (int)TTypeDeCode.Gencod);
            SQLDirectReader reader = new SQLDirectReader(Reader.SQLConnection, Table);
            reader.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.Execute(Reader);
            string No_GrilleTaille = (string)((Object[])reader.ContextReturnDatas)[0];
            GestionBase.ClassWrite.TLibTailles LibTailles = TGrille_Taille.CreateGrille_Taille(No_GrilleTaille, Reader).LibTailles;
            Table = String.Format("SELECT code_modele, niveau1, niveau2, niveau3, niveau4, mod_libelle, crit_libelle "
                        + "FROM _view_critere WHERE no_critmod = '{0}'", No_CritModSql);
            SQLDirectReader readermodele = new SQLDirectReader(Reader.SQLConnection, Table);
            readermodele.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(readermodele_DatasTraitment);
            readermodele.Execute(Reader);

            List<List<TypeGencod>> list = _ReturnMultiList((List<TypeGencod>)((Object[])reader.ContextReturnDatas)[1], LibTailles);
            Reader.ContextReturnData = new Object[] { LibTailles, list, ((Object[])readermodele.ContextReturnDatas)[0],
                                                                        ((Object[])readermodele.ContextReturnDatas)[1],
                                                                        ((Object[])readermodele.ContextReturnDatas)[2],
                                                                        ((Object[])readermodele.ContextReturnDatas)[3],
                                                                        ((Object[])readermodele.ContextReturnDatas)[4],
                                                                        ((Object[])readermodele.ContextReturnDatas)[5],
                                                                        ((Object[])readermodele.ContextReturnDatas)[6]};
        }

        /// <summary>
        /// Spreads codes, sorted by size and then by code, over pages: the n-th code of a size goes
        /// to page n, and a page is created the first time a counter reaches the page count.
        /// Example: size A with a1 and a2 and size B with b1 give page 0 holding a1 and b1, and
        /// page 1 holding a2. A blank page is always added at the end, so the result is never
        /// empty. Each row's No_LibTaille must be in LibTailles, since its slot is looked up
        /// directly by key.
        /// </summary>
        private List<List<TypeGencod>> _ReturnMultiList(List<TypeGencod> Liste, GestionBase.ClassWrite.TLibTailles LibTailles)
        {
            int Cpt = 0;
            string LibTaille = "";
            List<List<TypeGencod>> Liste1 = new List<List<TypeGencod>>();
            Dictionary<string, TypeGencod> dicGencod = new Dictionary<string, TypeGencod>();
            foreach (TypeGencod Gencod in Liste)
            {
                if (LibTaille != Gencod.No_LibTaille)
                {
                    Cpt = 0;
                    LibTaille = Gencod.No_LibTaille;
                }
                string key = String.Format("{0}-{1}", Gencod.No_LibTaille, Cpt);
                if (Cpt >= Liste1.Count)
                    _CreePage(dicGencod, Liste1, LibTailles, Cpt);
                dicGencod[key].RefGencod = Gencod.RefGencod;
                dicGencod[key].Gencod = Gencod.Gencod;
                dicGencod[key].No_Code = Gencod.No_Code;
                Cpt++;
            }
            _CreePage(dicGencod, Liste1, LibTailles, Liste1.Count);
            return Liste1;
        }

        /// <summary>
        /// Reads the single model row; when the criterion has no row, a UEG_Exception is thrown,
        /// which ends the background load with an error.
        /// </summary>
        private void readermodele_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (!SqlDataResult.DataReader.Read())
            {
                throw new UEG_Exception(16777303);
            }
            Reader.ContextReturnData = new Object[] { SqlDataResult.DataReader.GetString(0),
                                                      SqlDataResult.DataReader.GetString(1),
                                                      SqlDataResult.DataReader.GetString(2),
                                                      SqlDataResult.DataReader.GetString(3),
                                                      SqlDataResult.DataReader.GetString(4),
                                                      SqlDataResult.DataReader.GetString(5),
                                                      SqlDataResult.DataReader.GetString(6)};
        }
        /// <summary>
        /// Adds a page with one entry for every size of the grid, and registers each entry under
        /// "No_LibTaille-cpt" so that _ReturnMultiList can fill the slot of a size on page cpt.
        /// </summary>
        private void _CreePage(Dictionary<string, TypeGencod> dicGencod, List<List<TypeGencod>> list, GestionBase.ClassWrite.TLibTailles libtailles, int cpt)
        {
            List<TypeGencod> liste = new List<TypeGencod>();
            list.Add(liste);
            foreach (TLibTaille LibTaille in libtailles)
            {
                TypeGencod Gencod = new TypeGencod();
                Gencod.LibTaille = LibTaille.Libelle;
                Gencod.No_LibTaille = LibTaille.No_LibTaille;
                Gencod.Ordre = LibTaille.Ordre;
                liste.Add(Gencod);
                dicGencod.Add(String.Format("{0}-{1}", LibTaille.No_LibTaille, cpt), Gencod);
            }
        }

        /// <summary>
        /// Collects the gencods of one criterion. Column 0 is kept from the last row read, even
        /// when that row has no code, and it is returned as the size grid number used by
        /// readall_RawTraitement.
        /// </summary>
        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string No_Modele = "";
            List<TypeGencod> ListeGencods = new List<TypeGencod>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                No_Modele = SqlDataResult.DataReader.GetString(0);
                if (!SqlDataResult.DataReader.IsDBNull(1))
                {
                    TypeGencod Gencod = new TypeGencod();
                    Gencod.Gencod = SqlDataResult.DataReader.GetString(1).Trim().TrimStart(new char[] { '0' });
                    Gencod.RefGencod = Gencod.Gencod;
                    Gencod.No_LibTaille = SqlDataResult.DataReader.GetString(2);
                    Gencod.LibTaille = SqlDataResult.DataReader.GetString(3);
                    Gencod.No_Code = SqlDataResult.DataReader.GetString(4);
                    Gencod.Ordre = (int)SqlDataResult.DataReader.GetInt32(5);
                    ListeGencods.Add(Gencod);
                }
            }
            Reader.ContextReturnData = new Object[] { No_Modele, ListeGencods };
        }
        ObnoTor.VCtrlHotSpot _VCtrlHotSpot;
        /// <summary>
        /// Returns false at the first code that appears twice, using exact string comparison, and
        /// marks the list with a hotspot message; any earlier hotspot is closed first. Blank codes
        /// are ignored. In criteria mode all criteria are checked together, otherwise only the
        /// current pages.
        /// </summary>
        public bool ControleUniqueCode()
        {
            if (_VCtrlHotSpot != null)
                _VCtrlHotSpot.Close();

            List<List<TypeGencod>> PageGencod;
            Dictionary<string, string> Dic = new Dictionary<string, string>();
            if (CritereVisible)
            {
                foreach (List<List<TypeGencod>> page in _DicPageCrit.Values)
                {
                    foreach (List<TypeGencod> Taille in page)
                    {
                        foreach (TypeGencod Line in Taille)
                        {
                            if (Line.Gencod != "")
                            {
                                if (Dic.ContainsKey(Line.Gencod))
                                {
                                    _VCtrlHotSpot = new ObnoTor.VCtrlHotSpot(listeGencods1, 150994983);
                                    return false;
                                }
                                Dic.Add(Line.Gencod, "");
                            }
                        }
                    }
                }
            }
            else
            {
                PageGencod = _PageGencod;
                foreach (List<TypeGencod> Taille in PageGencod)
                {
                    foreach (TypeGencod Line in Taille)
                    {
                        if (Line.Gencod != "")
                        {
                            if (Dic.ContainsKey(Line.Gencod))
                            {
                                _VCtrlHotSpot = new ObnoTor.VCtrlHotSpot(listeGencods1, 150994983);
                                return false;
                            }
                            Dic.Add(Line.Gencod, "");
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// After the list is rebuilt, input is switched back on and the selected row's code is
        /// loaded into the entry control before editing starts.
        /// </summary>
        private void listeGencods1_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            listeGencods1.SaisieBox = true;
            if (listeGencods1.SelectValide())
            {
                listeGencods1.SaisieGencod.Donnee = _PageEnCours[listeGencods1.Selected].Gencod;
                listeGencods1.EditPremiereCase();
            }
        }
        /// <summary>
        /// Swaps the shown pages to the selected criterion. An unknown criterion gets a new list
        /// stored in the dictionary, and _NewPage then gives it its first blank page; a known one
        /// is shown from page 0.
        /// </summary>
        private void avCritere1_DataChanged(object sender, EventArgs e)
        {
            if (CritereVisible)
            {
                lock (listeGencods1)
                {
                    if (!_DicPageCrit.ContainsKey(avCritere1.SCritModSelected))
                    {
                        _DicPageCrit.Add(avCritere1.SCritModSelected, new List<List<TypeGencod>>());
                        _PageGencod = _DicPageCrit[avCritere1.SCritModSelected];
                        _NewPage();
                    }
                    else
                    {
                        _PageGencod = _DicPageCrit[avCritere1.SCritModSelected];
                        _AffichePage(0);
                    }
                }
            }
        }
        
        /// <summary>
        /// A different size grid, checked by reference, remaps the existing pages before the
        /// selector receives the criteria.
        /// </summary>
        public void ListCriteres(GestionBase.ClassWrite.TLibTailles LibTaille, GestionBase.ClassWrite.SCritMods CritMods)
        {
            if (_LibTailles != LibTaille)
            {
                _LibTailles = LibTaille;
                CalculPageTaille();
            }
            avCritere1.ListCriteres(CritMods);
        }
        public void AddCritere(GestionBase.ClassWrite.TLibTailles LibTaille, GestionBase.ClassWrite.SCritMod CritMod)
        {
            if (_LibTailles != LibTaille)
            {
                _LibTailles = LibTaille;
                CalculPageTaille();
            }
            avCritere1.AddCritere(CritMod);
        }
        /// <summary>
        /// Relabels every stored entry with the new grid's size that has the same Ordre, so codes
        /// stay at their positions when the grid changes. Ordre values must be unique in the new
        /// grid, and each stored Ordre must exist in it, otherwise the dictionary operations throw.
        /// </summary>
        private void CalculPageTaille()
        {
            Dictionary<int, TLibTaille> LibTailles = new Dictionary<int, TLibTaille>();
            foreach (TLibTaille LibTaille in _LibTailles)
            {
                LibTailles.Add(LibTaille.Ordre, LibTaille);
            }
            foreach (List<List<TypeGencod>> PageGencod in _DicPageCrit.Values)
            {
                foreach (List<TypeGencod> Liste in PageGencod)
                {
                    foreach (TypeGencod Typage in Liste)
                    {
                        Typage.LibTaille = LibTailles[Typage.Ordre].Libelle;
                        Typage.No_LibTaille = LibTailles[Typage.Ordre].No_Interne;
                    }
                }
            }
            listeGencods1.GeneListeNonThread();
        }
        /// <summary>
        /// Removes the criterion from the selector and drops its pages.
        /// </summary>
        public void RemoveCritere(GestionBase.ClassWrite.SCritMod CritMod)
        {
            avCritere1.RemoveCritere(CritMod);
            if (_DicPageCrit.ContainsKey(CritMod))
                _DicPageCrit.Remove(CritMod);
        }
        public void UpdateCritere(GestionBase.ClassWrite.SCritMod CritMod)
        {
            avCritere1.UpdateCritere(CritMod);
        }
        public void SetOrder(List<int> Ordre)
        {
            avCritere1.SetOrder(Ordre);
        }
        public void Home()
        {
            avCritere1.Home();
        }
        /// <summary>
        /// Returns focus to the list after a selector click, unless avCritere1.ControlKeys is set.
        /// </summary>
        private void avCritere1_EvClickPrecedant(object sender, EventArgs e)
        {
            if (!avCritere1.ControlKeys)
                listeGencods1.ActiveFocus = true;
        }

        private void avCritere1_EvClickSuivant(object sender, EventArgs e)
        {
            if (!avCritere1.ControlKeys)
                listeGencods1.ActiveFocus = true;
        }
    }
}
