/*
 * Edits the daily sales targets of one store or seller for a chosen month, next to the same period
 * one year earlier, and lets them be copied, spread and saved. LoadObjectifs reads the month and a
 * widened N-1 window in a background task into two ManageObjectifs sets, then lists the open days
 * and rebuilds the list control. Each rebuild resets the running totals in EventAvantGesliste,
 * fills every date through LigneManage, and ends in ApresConstructionListe, which fills the total
 * row and the graph. Edits go straight into _CurrentObjectifs, and Sauvegarde sends their changes
 * to the replication service before closing or reloading. Derived classes choose store or seller
 * mode, the entity number and the texts through the virtual methods, while the _Action flag stops
 * the column checkboxes and the column layout from driving each other during _CalculCheck.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;

using Browse;
using Listes;
using MelnoBex;
using LienSGBDM.UIs;
using ObnoTor;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;

using RepCommon;

using RepClient;
using Parametre;
using InfosReaders;
using JaldaNex;
using MelnoBex.Templates;
using RenraLix;

using TemplateObjet.API;
using TemplateObjet;
using LanveTo;
using DesignProgress;
using LienSGBDM;
using GraphStat;
using Objectif.Object;
using VReport;

using LoadResources;

namespace Objectif
{
	/// <summary>
	/// Saisie Des objectifs
	/// </summary>
    public class SaisieObjectifs : ObnoTor.VForm
    {
        /// <summary>
        /// Designer container; Dispose releases it together with the components registered in it,
        /// such as fileobjectif.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cancel button that closes the form without saving anything itself; as the form's
        /// CancelButton it also answers the Escape key.
        /// </summary>
        private VButtonTemplate vFermer;
        /// <summary>
        /// Valider button; as the form's AcceptButton, Enter also runs vOk_Click, which saves and
        /// then reloads the month.
        /// </summary>
        private VButtonTemplate vOk;
        private VSeparator vSeparator1;
        private VSeparator vSeparator2;
        /// <summary>
        /// Store picker, visible only in store mode; its DataChanged switches the entity first and
        /// then saves.
        /// </summary>
        protected AvMagasin avMagasin;
        /// <summary>
        /// Seller picker, visible only in seller mode; it is wired to avMagasin_DataChanged too, so
        /// both modes change entity through the same steps.
        /// </summary>
        protected AvVendeur avVendeur;
        private VLabel vLabel1;
        /// <summary>
        /// Month picker shown as "MMMM yyyy"; loads only use the first and last day of its month,
        /// so the day part does not matter.
        /// </summary>
        protected AvDate avDate;
        private BColumnHeader bColumnHeader1;
        /// <summary>
        /// Arrow button wired to vPlusMois_Click, which moves avDate one month back.
        /// </summary>
        private VButton vPlusMois;
        /// <summary>
        /// Arrow button wired to vMoinsMois_Click, which moves avDate one month forward.
        /// </summary>
        private VButton vMoinsMois;
        private VPanel vPanel1;
        /// <summary>
        /// Cell style for Saturdays; UpdateIU recolours its text and frame from the user theme.
        /// </summary>
        private BStyle bSamedi;
        /// <summary>
        /// Second style registered in the list's StyleCase with bSamedi; only its frame colour
        /// follows the theme.
        /// </summary>
        private BStyle bSeparateur;
        /// <summary>
        /// First of eighteen list columns: four current-month columns, four N-1 columns, the N/N-1
        /// ratio, then the same nine again as cumulative columns with the C suffix.
        /// </summary>
        private BColumnHeader bJour;
        /// <summary>
        /// The only column the designer marks as editable; typed values arrive in
        /// listeObjectif1_ValideChampSaisie.
        /// </summary>
        private BColumnHeader bObjectif;
        private BColumnHeader bRealiser;
        private BColumnHeader bVariation;
        private BColumnHeader bJour2;
        private BColumnHeader bOjectifAnn_1;
        private BColumnHeader bRaliserAnn_1;
        private BColumnHeader bVariationAnn_1;
        /// <summary>
        /// Ratio of the N-1 variation to the current variation; the checkbox handlers show it only
        /// while both plain groups are shown.
        /// </summary>
        private BColumnHeader bVariationAAnn_1;
        /// <summary>
        /// Start of the cumulative block; these columns carry Lieur 1 in the designer and receive
        /// running totals in LigneManage.
        /// </summary>
        private BColumnHeader bJourC;
        private BColumnHeader bObjectifC;
        private BColumnHeader bRealiserC;
        private BColumnHeader bVariationC;
        private BColumnHeader bJour2C;
        private BColumnHeader bOjectifAnn_1C;
        private BColumnHeader bRaliserAnn_1C;
        private BColumnHeader bVariationAnn_1C;
        private BColumnHeader bVariationAAnn_1C;
        /// <summary>
        /// Fast-sort combo box listing TrieRapide; the chosen value is used as an index into
        /// _Buffer.
        /// </summary>
        private AvComboBoxEnum vTrie;
        /// <summary>
        /// Collapsible help panel that holds vTabControl1; collapsing and expanding it move the
        /// splitter of vSplitContainer1.
        /// </summary>
        private VRetractGroup2 vRetractGroup21;
        private VGroupBox vGroupBoxNmoins1;
        private VLabel vLabel3;
        private VRadioButton vRObjectif;
        private VRadioButton vRCa;
        private VGroupBox vGroupBox1;
        /// <summary>
        /// Month of the copy source, enabled only while vRSelection is checked.
        /// </summary>
        private AvDate avDateObjCopieMag;
        private VLabel vLabel5;
        private VLabel vLabel4;
        /// <summary>
        /// Source entity picker for copying; the constructor points it at stores or sellers
        /// depending on the mode.
        /// </summary>
        private AvRechFile avRechFileObjCopie;
        /// <summary>
        /// Checking this radio enables the two source pickers through vRSelection_CheckedChanged.
        /// </summary>
        private VRadioButton vRSelection;
        private VRadioButton vRAnnee_1;
        private VSplitContainer vSplitContainer1;
        /// <summary>
        /// Help tools: carry-over, day entry, duplication to stores or sellers, and spreading; the
        /// constructor removes the pages that do not fit the mode.
        /// </summary>
        private VTabControl vTabControl1;
        private VTabPage vTabReport;
        private VTabPage vTabSJour;
        private VGroupBox vGroupBox2;
        private VLabel vLabel6;
        /// <summary>
        /// Runs vApRepoter_Click.
        /// </summary>
        private VButtonTemplate vApRepoter;
        /// <summary>
        /// Runs vApSJour_Click.
        /// </summary>
        private VButtonTemplate vApSJour;
        /// <summary>
        /// Schema bound to table "objectif"; vSaisieJObjectif uses it for the "ca_prev" field.
        /// </summary>
        private FileSchema fileobjectif;
        private SchemaNumericUpDown vSaisieJObjectif;
        /// <summary>
        /// Carry-over percentage from 1 to 100000 with two decimals, 100 by default;
        /// vApRepoter_Click divides it by 100 to get a factor.
        /// </summary>
        private VNumericUpDown vNmoins1;
        private VTabPage vTabMagasin;
        /// <summary>
        /// Runs vDupliquation_Click.
        /// </summary>
        private VButtonTemplate vDupliquation;
        /// <summary>
        /// Store multi-selector used as the targets of duplication in store mode.
        /// </summary>
        private AvMultiMag avMultiMag1;
        private VLabel vTagLabel;
        private VTabControl vTabControlObjectif;
        private VTabPage vTabObjectif;
        private VTabPage vTabGrapheMois;
        private VTabPage vTabGrapheAnnee;
        /// <summary>
        /// Shows or hides the cumulative N-1 group; vCheckO, vCheckOn and vCheckC drive the other
        /// three groups the same way.
        /// </summary>
        private VCheckBox vCheckCn;
        private VCheckBox vCheckC;
        private VCheckBox vCheckOn;
        private VCheckBox vCheckO;
        /// <summary>
        /// Relative mode for every variation: checked gives achieved over target minus one,
        /// unchecked gives achieved over target.
        /// </summary>
        private VCheckBox vCheckRelatif;
        /// <summary>
        /// Same-weekday mode for the N-1 date mapping, used alike by LigneManage, vApRepoter_Click
        /// and the month graph labels.
        /// </summary>
        private VCheckBox vCheckMJ;
        /// <summary>
        /// Daily list keyed by DateTime; its Liste holds the open days that LoadObjectifs built.
        /// </summary>
        protected NewListeObjectif listeObjectif1;

        // Essai adapteur
        protected string _NoEntite = "";
        /// <summary>
        /// Current month's targets.
        /// </summary>
        protected ManageObjectifs _CurrentObjectifs;
        /// <summary>
        /// Previous year's targets.
        /// </summary>
        protected ManageObjectifs _AN1Objectifs;
        /// <summary>
        /// Opening days, replaced on entity change.
        /// </summary>
        private FormatDate.JourBase _JoursOuverture = FormatDate.JourBase.Lundi | FormatDate.JourBase.Mardi | FormatDate.JourBase.Mercredi | FormatDate.JourBase.Jeudi | FormatDate.JourBase.Vendredi | FormatDate.JourBase.Samedi;
        /// <summary>
        /// Running totals for cumulative columns.
        /// </summary>
        private decimal _TotalCumulObjToDoA = 0;
        /// <summary>
        /// The A1 suffix marks the N-1 totals and Done marks achieved sales; all four restart in
        /// EventAvantGesliste and grow in LigneManage.
        /// </summary>
        private decimal _TotalCumulObjToDoA1 = 0;
        private decimal _TotalCumulObjDoneA = 0;
        private decimal _TotalCumulObjDoneA1 = 0;

        // Graphique
        protected string _SymboleMonetaire = "";

        /// <summary>
        /// One column order per fast-sort choice. Slot Year + 1 is the fourth order, so TrieRapide
        /// must keep its values aligned with these four indexes.
        /// </summary>
        private List<BColumnHeader>[] _Buffer = new List<BColumnHeader>[4];
        /// <summary>
        /// Builds the four column orders, hooks the row filler, applies rights and money formats,
        /// then sets up store or seller mode from the virtual methods.
        /// </summary>
        public SaisieObjectifs()
        {
            // Must run first: every column, picker and tab used below is created there and would
            // still be null before it.
            InitializeComponent();

            // Standard order.
            _Buffer[(int)TrieRapide.OOnCCn] = new List<BColumnHeader>();
            // Each order lists all eighteen columns exactly once; _CalculCheck compares them
            // position by position with the list's columns, so a missing or extra entry would stop
            // that order from ever matching.
            _Buffer[(int)TrieRapide.OOnCCn].Add(bJour);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bObjectif);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bRealiser);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bVariation);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bJour2);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bOjectifAnn_1);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bRaliserAnn_1);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bVariationAnn_1);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bVariationAAnn_1);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bJourC);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bObjectifC);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bRealiserC);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bVariationC);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bJour2C);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bOjectifAnn_1C);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bRaliserAnn_1C);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bVariationAnn_1C);
            _Buffer[(int)TrieRapide.OOnCCn].Add(bVariationAAnn_1C);

            // Normal order.
            _Buffer[(int)TrieRapide.OCOnCn] = new List<BColumnHeader>();
            // Current plain and cumulative groups first, then the N-1 plain and cumulative groups,
            // with the two N/N-1 ratio columns last.
            _Buffer[(int)TrieRapide.OCOnCn].Add(bJour);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bObjectif);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bRealiser);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bVariation);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bJourC);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bObjectifC);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bRealiserC);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bVariationC);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bJour2);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bOjectifAnn_1);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bRaliserAnn_1);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bVariationAnn_1);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bJour2C);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bOjectifAnn_1C);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bRaliserAnn_1C);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bVariationAnn_1C);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bVariationAAnn_1);
            _Buffer[(int)TrieRapide.OCOnCn].Add(bVariationAAnn_1C);

            // Year order.
            _Buffer[(int)TrieRapide.CCnOOn] = new List<BColumnHeader>();
            // Mirror of the standard order, with the whole cumulative block placed before the
            // plain one.
            _Buffer[(int)TrieRapide.CCnOOn].Add(bJourC);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bObjectifC);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bRealiserC);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bVariationC);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bJour2C);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bOjectifAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bRaliserAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bVariationAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bVariationAAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bJour);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bObjectif);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bRealiser);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bVariation);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bJour2);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bOjectifAnn_1);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bRaliserAnn_1);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bVariationAnn_1);
            _Buffer[(int)TrieRapide.CCnOOn].Add(bVariationAAnn_1);

            // Fourth order.
            _Buffer[(int)TrieRapide.CCnOOn + 1] = new List<BColumnHeader>();
            // Cumulative current, plain current, cumulative N-1, plain N-1, then the two ratio
            // columns with the cumulative one first.
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bJourC);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bObjectifC);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bRealiserC);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bVariationC);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bJour);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bObjectif);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bRealiser);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bVariation);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bJour2C);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bOjectifAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bRaliserAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bVariationAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bJour2);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bOjectifAnn_1);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bRaliserAnn_1);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bVariationAnn_1);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bVariationAAnn_1C);
            _Buffer[(int)TrieRapide.CCnOOn + 1].Add(bVariationAAnn_1);

            // LigneManage fills each row as the list builds it.
            listeObjectif1.AppelLigneParLigne += new Listes.BrowseMem<DateTime>.TAppelLigneParLigne(LigneManage);
            // Day columns show weekday and day number.
            bJour.procStyle = _Transform;
            // The same formatter serves all four day columns; the N-1 pair formats the mapped date
            // that LigneManage stores in them.
            bJour2.procStyle = _Transform;
            bJourC.procStyle = _Transform;
            bJour2C.procStyle = _Transform;

            // The combo box lists the TrieRapide values.
            vTrie.Enumeration = typeof(TrieRapide).FullName;

			// The help panel starts collapsed.
			vRetractGroup21.IsCollapsed = true;

            // Gestion des droits
            listeObjectif1.ControlSaisies.Add(new AvRControlMonetaire());
            // Without the entry right, the help tabs and the target column cannot be edited.
            if (!SGBDM.Replicateur.CurrentRights[CSTRights.Ventes_WriteObjectif])
            {
                // These tools write targets, so they follow the entry right;
                // vCheckTout_CheckedChanged applies the same right when it enables them again.
                vTabControl1.Enabled = false;
                // The target column is the only editable one, so without it the list takes no
                // typed values.
                bObjectif.ColonneEdit = false;
            }
            // Money columns use the monetary format.
            AutoFormat.ForceFormat(bObjectif, FormatHeaderType.MonnaieMag, new string[] { "" }); ;
            AutoFormat.ForceFormat(bOjectifAnn_1, FormatHeaderType.MonnaieMag, new string[] { "" }); ;
            AutoFormat.ForceFormat(bRaliserAnn_1, FormatHeaderType.MonnaieMag, new string[] { "" }); ;
            AutoFormat.ForceFormat(bRealiser, FormatHeaderType.MonnaieMag, new string[] { "" }); ;
            AutoFormat.ForceFormat(bObjectifC, FormatHeaderType.MonnaieMag, new string[] { "" }); ;
            AutoFormat.ForceFormat(bOjectifAnn_1C, FormatHeaderType.MonnaieMag, new string[] { "" }); ;
            AutoFormat.ForceFormat(bRaliserAnn_1C, FormatHeaderType.MonnaieMag, new string[] { "" }); ;
            AutoFormat.ForceFormat(bRealiserC, FormatHeaderType.MonnaieMag, new string[] { "" }); ;

            // Texts from derived classes.
            Text = Titre();
            // With the base versions these texts are empty.
            vTagLabel.Text = TagLabel();

            // vLabel5 names the copy source picker on the carry-over tab.
            vLabel5.Text = TagLabel5();

            // Seller mode shows the seller picker, copies between sellers, and drops the
            // store-copy tab. Store mode drops the spreading and seller-copy tabs.
            if (IsVendeur())
            {
                avMagasin.Visible = false;
                avVendeur.Visible = true;
                // Store duplication is removed; copies between sellers go through vTabVendeur
                // instead.
                vTabControl1.TabPages.Remove(vTabMagasin);

                // The copy source then searches sellers, matching the kind of entity being edited.
                avRechFileObjCopie.TableToUse = AvRechFile.table.Vendeur;
            }
            else
            {
                avMagasin.Visible = true;
                avVendeur.Visible = false;
                // The spreading page and the seller copy page are removed in store mode.
                vTabControl1.TabPages.Remove(vTabDispatchMags);
                vTabControl1.TabPages.Remove(vTabVendeur);

                // The copy source searches stores in store mode.
                avRechFileObjCopie.TableToUse = AvRechFile.table.Magasin;
            }
            
		}

       #region Partie Adapteur

        /// <summary>
        /// Window title.
        /// </summary>
        protected virtual string Titre()
        {
            // The base title is empty.
            return "";
        }

        /// <summary>
        /// Tag label text.
        /// </summary>
        protected virtual string TagLabel()
        {
            return "";
        }
        /// <summary>
        /// Label text.
        /// </summary>
        protected virtual string TagLabel5()
        {
            return "";
        }

        /// <summary>
        /// Derived classes return true for seller mode.
        /// </summary>
        protected virtual bool IsVendeur()
        {
            // False keeps the base form in store mode.
            return false;
        }

        /// <summary>
        /// Derived classes return the chosen entity number.
        /// </summary>
        protected virtual string Choix()
        {
            // An empty result means no entity; ApresLectureXml also treats "0" that way.
            return "";
        }

        /// <summary>
        /// Loads the month and its N-1 data in the background.
        /// </summary>
        public void LoadObjectifs(DateTime baseDate)
        {
            // "Tous" sums all groups.
            bool tous = vCheckTout.Checked;
		    // The current value of "Tous" is taken once here, before the background task starts.
		    Traitment trait = new Traitment(LoadPack.Translate("Chargement des objectifs..."));
            // Runs off the form's thread; baseDate and tous are captured, while _NoEntite and
            // _JoursOuverture are read when the task runs.
            trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // The displayed month's bounds.
                DateTime from = TemplateObjet.API.FormatDate.PremierJourDuMois(baseDate);
                // For example, any base date inside a 30-day month gives that month's 1st and
                // 30th.
                DateTime to = TemplateObjet.API.FormatDate.DernierJourDuMois(baseDate);

                // A fresh set, so a failed load leaves the old one.
                ManageObjectifs curObjectifs = new ManageObjectifs(_CurrentObjectifs.TypeObjectif);
                // The new set keeps the type of the current one, and the entity number is passed
                // as a one-element array.
                curObjectifs.LoadObjectifs(Source, SGBDM.ListeConnexions, from, to, tous, new string[] { _NoEntite });

                // Same weekday one year back.
                DateTime fromAn1 = TemplateObjet.API.FormatDate.MemeJourAnn_1(from);
                // These two dates follow only the weekday rule; the checks below may still widen
                // them.
                DateTime toAn1 = TemplateObjet.API.FormatDate.MemeJourAnn_1(to);

                // The previous-year window is widened to at least the exact calendar dates one
                // year back. The window then covers both the same-weekday mapping and the plain
                // AddYears mapping that LigneManage may use.
                if (fromAn1 > from.AddYears(-1))
                    fromAn1 = from.AddYears(-1);

                // Same widening for the end of the window, so the last displayed day still finds
                // its N-1 data under either mapping.
                if (toAn1 < to.AddYears(-1))
                    toAn1 = to.AddYears(-1);

                // A separate set for N-1.
                ManageObjectifs an1Objectifs = new ManageObjectifs(_CurrentObjectifs.TypeObjectif);
                // Same loader, entity and "Tous" flag as the current set, only over the widened
                // N-1 window.
                an1Objectifs.LoadObjectifs(Source, SGBDM.ListeConnexions, fromAn1, toAn1, tous, new string[] { _NoEntite });

                // The fields are replaced only after both loads have finished. The list never sees
                // a current set paired with an N-1 set from a different period.
                _CurrentObjectifs = curObjectifs;
                _AN1Objectifs = an1Objectifs;

                // Rows are listed in date order.
                List<DateTime> listeObjectif = new List<DateTime>();
                // Inclusive loop with one step per calendar day. For example, a 30-day month with
                // four Sundays and Sunday closed gives 26 rows.
                for (DateTime date = from; date <= to; date = date.AddDays(1))
                {
                    // Only days whose weekday is set in _JoursOuverture become rows. Closed days
                    // get no row and no target.
                    if (date.DayOfWeek == DayOfWeek.Monday && (_JoursOuverture & FormatDate.JourBase.Lundi) == FormatDate.JourBase.Lundi ||
                        date.DayOfWeek == DayOfWeek.Tuesday && (_JoursOuverture & FormatDate.JourBase.Mardi) == FormatDate.JourBase.Mardi ||
                        date.DayOfWeek == DayOfWeek.Wednesday && (_JoursOuverture & FormatDate.JourBase.Mercredi) == FormatDate.JourBase.Mercredi ||
                        date.DayOfWeek == DayOfWeek.Thursday && (_JoursOuverture & FormatDate.JourBase.Jeudi) == FormatDate.JourBase.Jeudi ||
                        date.DayOfWeek == DayOfWeek.Friday && (_JoursOuverture & FormatDate.JourBase.Vendredi) == FormatDate.JourBase.Vendredi ||
                        date.DayOfWeek == DayOfWeek.Saturday && (_JoursOuverture & FormatDate.JourBase.Samedi) == FormatDate.JourBase.Samedi ||
                        date.DayOfWeek == DayOfWeek.Sunday && (_JoursOuverture & FormatDate.JourBase.Dimanche) == FormatDate.JourBase.Dimanche)
                        listeObjectif.Add(date);
                }
                // Rows for the list.
                listeObjectif1.Liste = listeObjectif;

            };

            // Runs on the form after loading.
            trait.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                // Refresh only on success.
                if (Error == null)
		        {
                    // Caches are invalidated after the new sets are in place. Totals read while
                    // the list is rebuilt then come from the new data.
                    _CurrentObjectifs.InvalidateCaches();
                    _AN1Objectifs.InvalidateCaches();

                    // Affichage des nouvelles données
                    listeObjectif1.GeneListeNonThread();
		        }
            };

		    // Runs in the background with progress.
		    trait.BeginExecute(this);
        }

        /// <summary>
        /// Saves, then closes or reloads.
        /// </summary>
        public void Sauvegarde(bool closeAfterSave)
        {
            // Any cell edit in progress is closed before the data is read for saving.
            listeObjectif1.AnnuleSaisie();

            // Save in the background.
            Traitment trait = new Traitment(LoadPack.Translate("Sauvegarde des objectifs..."));
            // Runs off the form's thread; the set's own Sauvegarde returns the instructions for
            // its pending changes.
            trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // The changes to send.
                Instructions saveInstructions = _CurrentObjectifs.Sauvegarde(Source, SGBDM.ListeConnexions);

                // Nothing is sent to the replication service when there is no change.
                if (saveInstructions.Count > 0)
                {
                    // One message carries all the pending changes of the set.
                    RepMessage answer = SGBDM.SendToReplicateur(Source, saveInstructions);
                    // Throwing hands the failure to TraitmentComplete as Error, so the form
                    // neither closes nor reloads.
                    if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepException(answer);
                    }
                }
            };

            // After saving.
            trait.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
		        // On failure nothing is closed or reloaded, and the edits stay in
		        // _CurrentObjectifs; ExceptionHandled is left as received.
		        if (Error == null)
		        {
		            // Close, or reload to stay.
		            if (closeAfterSave)
		            {
		                // An empty set replaces the saved one before closing, so
		                // ContainHasBeenModified reports no change during Close.
		                _CurrentObjectifs = new ManageObjectifs(_CurrentObjectifs.TypeObjectif);
                        // Close runs after the replacement, so the modified check sees a set with
                        // no changes.
                        this.Close();
		            }
		            else
		            {
		                // Reloading after a save refreshes achieved figures and totals from the
		                // stored data.
		                LoadObjectifs(avDate.Date);
		            }
		        }
            };

		    // Start the save.
		    trait.BeginExecute(this);
        }

        /// <summary>
        /// Derived classes return the current store, or null.
        /// </summary>
        protected virtual InfosMagasin GetCurrentMagasin()
        {
            // A null result makes ChangeEntite clear the currency symbol and treat all seven days
            // as open.
            return null;
        }

        /// <summary>
        /// The entity changes first, then the pending targets are saved and reloaded. The reload
        /// after saving reads the new entity.
        /// </summary>
        private void avMagasin_DataChanged(object sender, EventArgs e)
        {
            // Choix gives the number from whichever picker the derived class reads; both pickers
            // raise this handler.
            ChangeEntite(Choix());
            // Save with the new entity.
            Sauvegarde(false);
        }

        /// <summary>
        /// Saving here also stores edits made to the previous month, because _CurrentObjectifs
        /// still holds them when the date has already moved on.
        /// </summary>
        private void avDate_DataChanged(object sender, EventArgs e)
        {
            // The date has already changed when this runs. The save is followed by a reload for
            // the new month.
            UpdateBrowseName();
            // Save and reload.
            Sauvegarde(false);
        }

        /// <summary>
        /// Moves one month back.
        /// </summary>
        private void vPlusMois_Click(object sender, EventArgs e)
        {
            // This button moves one month back, and vMoinsMois moves one month forward.
            avDate.Date = avDate.Date.AddMonths(-1);
        }

        /// <summary>
        /// Moves one month forward.
        /// </summary>
        private void vMoinsMois_Click(object sender, EventArgs e)
        {
            // AddMonths keeps the day where it can and clamps it otherwise, so the 31st becomes
            // the last day of a shorter month.
            avDate.Date = avDate.Date.AddMonths(1);
        }

        /// <summary>
        /// Day selector on the day entry tab; its DaysList starts as ",0,1,2,3,4,5,6,", so all
        /// seven weekdays begin selected.
        /// </summary>
        private RenraLix.AvSelectDays avSelectDays1;

        #endregion

        #region Partie Design

        /// <summary>
        /// Applies a fast sort.
        /// </summary>
        private void vTrie_DataChanged(object sender, EventArgs e)
        {
            // No choice, no change.
            if (vTrie.SelectedItem == null) return;

            // Batch column moves into one refresh.
            listeObjectif1.BeginUpdate();
            // EndUpdate sits in the finally block, so the batch is closed even if a column move
            // throws.
            try
            {
                // Example: with the year order chosen, bJourC gets position 0 and bVariationAAnn_1
                // gets position 17.
                int cpt = 0;
                // Positions are given in the order of the chosen list, so that list's order
                // becomes the displayed order.
                foreach (BColumnHeader col in _Buffer[(int)(TrieRapide)vTrie.SelectedItem])
                    col.PosIndex = cpt++;
                // Reapply the order.
                listeObjectif1.OrderList(null);
                // Refresh the headers.
                listeObjectif1.RefreshColumns();
            }
            finally
            {
                // Always ends the batch.
                listeObjectif1.EndUpdate();
            }
        }

        /// <summary>
        /// Fits the split to the collapsed help panel.
        /// </summary>
        private void vRetractGroup21_Collapsed(object sender, EventArgs e)
        {
            // The fixed panel is released while the distance changes, then set again. Panel1 then
            // keeps the new height when the form is resized.
            vSplitContainer1.FixedPanel = FixedPanel.None;
            // The collapsed height of the help group becomes the height of the top panel.
            vSplitContainer1.SplitterDistance = vRetractGroup21.CollapseSize.Height;
            vSplitContainer1.FixedPanel = FixedPanel.Panel1;
        }

        /// <summary>
        /// Fits the split to the expanded panel.
        /// </summary>
        private void vRetractGroup21_Expanded(object sender, EventArgs e)
        {
            // Same as collapse, with the expanded height.
            vSplitContainer1.FixedPanel = FixedPanel.None;
            vSplitContainer1.SplitterDistance = vRetractGroup21.ExpandSize.Height;
            vSplitContainer1.FixedPanel = FixedPanel.Panel1;
        }

        /// <summary>
        /// Closes without saving here.
        /// </summary>
        private void vFermer_Click(object sender, EventArgs e)
        {
            // Nothing is saved here; unsaved edits stay in _CurrentObjectifs.
            this.Close();
        }

        /// <summary>
        /// Returns the achieved share of the target, or that share minus one when relative. For
        /// example, 800 done for 1000 gives 0.8, or -0.2 in relative mode. A zero target always
        /// gives 0.
        /// </summary>
        private decimal Variation(decimal Objectif, decimal Realiser, bool Variation)
        {
            if (!Variation)
            {
                // Zero target guard, so a day without a target shows 0 instead of raising a
                // decimal division by zero.
                if (Objectif == 0)
                    return 0;

                return Realiser / Objectif;
            }
            else
            {
                // Relative examples: 1200 achieved for 1000 gives 0.2, and 0 achieved for 1000
                // gives -1.
                if (Objectif == 0)
                    return 0;

                return (Realiser / Objectif) - 1;
            }
        }

        /// <summary>
        /// Same rule as Variation, applied to the previous year's figures.
        /// </summary>
        private decimal VariationAnn_1(decimal ObjectifAnn_1, decimal RealiserAnn_1, bool Variation)
        {
            // Same rule as Variation under another name; the year graph calls Variation even for
            // its cumulative N-1 series.
            if (!Variation)
            {
                if (ObjectifAnn_1 == 0)
                    return 0;

                return RealiserAnn_1 / ObjectifAnn_1;
            }
            else
            {
                if (ObjectifAnn_1 == 0)
                    return 0;

                return (RealiserAnn_1 / ObjectifAnn_1) - 1;
            }
        }

        /// <summary>
        /// Recomputes a row's variations.
        /// </summary>
        private void _CalculSurLaLigne(BListViewItem Ligne)
        {
            // Current variation from the row's values.
            Ligne.data[bVariation.Index].donnee = Variation(Convert.ToDecimal(((object[])Ligne.data[bObjectif.Index].Donnees)[0]), Convert.ToDecimal(((object[])Ligne.data[bRealiser.Index].Donnees)[0]), vCheckRelatif.Checked);
            // Same for N-1.
            Ligne.data[bVariationAnn_1.Index].donnee = VariationAnn_1(Convert.ToDecimal(((object[])Ligne.data[bOjectifAnn_1.Index].Donnees)[0]), Convert.ToDecimal(((object[])Ligne.data[bRaliserAnn_1.Index].Donnees)[0]), vCheckRelatif.Checked);

            // Ratio of the N-1 variation to the current variation. It is zero when the current
            // variation is zero, to avoid a division by zero.
            if (Ligne.data[bVariation.Index].Decimal != 0)
                Ligne.data[bVariationAAnn_1.Index].donnee = Ligne.data[bVariationAnn_1.Index].Decimal / Ligne.data[bVariation.Index].Decimal;
            else
                Ligne.data[bVariationAAnn_1.Index].donnee = 0;

            // Cumulative variation from the running totals.
            Ligne.data[bVariationC.Index].donnee = Variation(Convert.ToDecimal(((object[])Ligne.data[bObjectifC.Index].Donnees)[0]), Convert.ToDecimal(((object[])Ligne.data[bRealiserC.Index].Donnees)[0]), vCheckRelatif.Checked);
            // Cumulative N-1 variation.
            Ligne.data[bVariationAnn_1C.Index].donnee = VariationAnn_1(Convert.ToDecimal(((object[])Ligne.data[bOjectifAnn_1C.Index].Donnees)[0]), Convert.ToDecimal(((object[])Ligne.data[bRaliserAnn_1C.Index].Donnees)[0]), vCheckRelatif.Checked);

            // Cumulative ratio, zero when the current cumulative variation is zero.
            if (Ligne.data[bVariationC.Index].Decimal != 0)
                Ligne.data[bVariationAAnn_1C.Index].donnee = Ligne.data[bVariationAnn_1C.Index].Decimal / Ligne.data[bVariationC.Index].Decimal;
            else
                Ligne.data[bVariationAAnn_1C.Index].donnee = 0;

            // Repaint after values change.
            listeObjectif1.Invalidate();
        }

        /// <summary>
        /// Fills the total row.
        /// </summary>
        private void listeObjectif1_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Resets the total row first.
            listeObjectif1.InitTotal();

            // Totals need an entity and both loaded sets. Otherwise only the empty total row from
            // InitTotal stays.
            if (_NoEntite == null || _NoEntite == "" || _CurrentObjectifs == null || _AN1Objectifs == null)
                return;
            
            // The totals come from the loaded sets, not from the rows.
            listeObjectif1.donneeTotal.data[bObjectif.Index].donnee = new object[] { _CurrentObjectifs.TotalObjectifsToDo, _SymboleMonetaire };
            // Money cells hold an object array of value and currency symbol; every reader takes
            // element 0 as the number.
            listeObjectif1.donneeTotal.data[bRealiser.Index].donnee = new object[] { _CurrentObjectifs.TotalObjectifsDone, _SymboleMonetaire };
            listeObjectif1.donneeTotal.data[bOjectifAnn_1.Index].donnee = new object[] { _AN1Objectifs.TotalObjectifsToDo, _SymboleMonetaire };
            listeObjectif1.donneeTotal.data[bRaliserAnn_1.Index].donnee = new object[] { _AN1Objectifs.TotalObjectifsDone, _SymboleMonetaire };

            // These columns get the same appearance on the total row as on the data rows, where 2
            // is used only for Saturdays.
            listeObjectif1.donneeTotal.data[bJour.Index].Apparence = 3;
            listeObjectif1.donneeTotal.data[bJour2.Index].Apparence = 3;
            listeObjectif1.donneeTotal.data[bVariation.Index].Apparence = 3;
            listeObjectif1.donneeTotal.data[bVariationAnn_1.Index].Apparence = 3;

            // The cumulative total equals the month total.
            listeObjectif1.donneeTotal.data[bObjectifC.Index].donnee = new object[] { _CurrentObjectifs.TotalObjectifsToDo, _SymboleMonetaire };
            listeObjectif1.donneeTotal.data[bRealiserC.Index].donnee = new object[] { _CurrentObjectifs.TotalObjectifsDone, _SymboleMonetaire };
            listeObjectif1.donneeTotal.data[bOjectifAnn_1C.Index].donnee = new object[] { _AN1Objectifs.TotalObjectifsToDo, _SymboleMonetaire };
            listeObjectif1.donneeTotal.data[bRaliserAnn_1C.Index].donnee = new object[] { _AN1Objectifs.TotalObjectifsDone, _SymboleMonetaire };

            listeObjectif1.donneeTotal.data[bJourC.Index].Apparence = 3;
            listeObjectif1.donneeTotal.data[bJour2C.Index].Apparence = 3;
            listeObjectif1.donneeTotal.data[bVariationC.Index].Apparence = 3;
            listeObjectif1.donneeTotal.data[bVariationAnn_1C.Index].Apparence = 3;

            // The total row's variations are worked from its own totals, not summed from the daily
            // variations.
            _CalculSurLaLigne(listeObjectif1.donneeTotal);

            // The graph follows the rebuilt list.
            CalculGraph(avDate.Date, vCheckTout.Checked, Choix());
        }

        /// <summary>
        /// Before building the list.
        /// </summary>
        private void listeObjectif1_EventAvantGesliste(object sender, EventArgs e)
        {
            // LigneManage adds onto these totals row after row, so they must restart at zero
            // before each rebuild.
            _TotalCumulObjToDoA = 0;
            _TotalCumulObjToDoA1 = 0;
            _TotalCumulObjDoneA = 0;
            _TotalCumulObjDoneA1 = 0;

            // When the store picker is checked, editing and the help panel are disabled. Only
            // unchecked single-entity data can be typed in.
            if (avMagasin.Checked)
            {
                listeObjectif1.SaisieBox = false;
                vRetractGroup21.vPanelContainer.Enabled = false;
            }
            else
            {
                listeObjectif1.SaisieBox = true;
                vRetractGroup21.vPanelContainer.Enabled = true;
            }
        }

        /// <summary>
        /// Day label.
        /// </summary>
        private string _Transform(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            // Weekday name from the user's formatting.
            string jour = RepCommon.ProcedureFormatage.PJourSemaine(UserParams, Reader);
            // The label is the weekday followed by the day of the month, taken from the date in
            // the first cell of the row.
            return string.Format("{0} {1}", jour, ((DateTime)Reader[0]).Day);
        }

        /// <summary>
        /// Applies the theme.
        /// </summary>
        public override void UpdateIU()
        {
            // Designer mode skips theme work.
            if (Parametre.Params.DesignMode) return;
            // The base update runs before the Saturday and separator styles are recoloured.
            base.UpdateIU();

            // Theme colours for Saturdays and separators.
            bSamedi.SelectForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
            // Saturday text uses the same theme colour whether the cell is selected or not.
            bSamedi.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
            bSamedi.CadreColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurGrille;
            // Both styles take the grid colour for their frame.
            bSeparateur.CadreColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurGrille;

            // The list is rebuilt with the new theme colours.
            listeObjectif1.GeneListeNonThread();
        }

        /// <summary>
        /// The designer also gives vOk the DialogResult OK.
        /// </summary>
        private void vOk_Click(object sender, EventArgs e)
        {
            // Valider saves without closing here; the reload follows.
            this.Sauvegarde(false);
        }

        /// <summary>
        /// Open edits are cancelled first so they do not count as a change.
        /// </summary>
        protected override bool ContainHasBeenModified()
        {
            // Cancelling is only tried while entry is on; with entry off there is no open edit to
            // drop.
            if (listeObjectif1.SaisieBox)
                listeObjectif1.AnnuleSaisie();

            // The set tracks changes itself.
            return _CurrentObjectifs.HasBeenModified;
        }

        #region Auto generated Design Code
		/// <summary>
		/// Suppresses handlers during sync.
		/// </summary>
		private bool _Action = false;
        /// <summary>
        /// Designer fields.
        /// </summary>
        private VTabPage vTabDispatchMags;
        private VNumericUpDown vVentilObjPerc;
        private VLabel vLabel14;
        private VLabel vLabel15;
        private VButtonTemplate vButtonVentilObj;
        private AvMultiVendeurs avMultiVendeurs1;
        private VLabel vLabel16;
        /// <summary>
        /// Month chart on the second result tab; CalculGraph fills it from the list rows.
        /// </summary>
        private Statistique statistiqueMois;
        /// <summary>
        /// Year chart on the third result tab; CalculGraph fills it from a twelve-month read in a
        /// background task.
        /// </summary>
        private Statistique statistiqueAnnee;
        /// <summary>
        /// "Tous" box: values become sums over every loaded group and editing is turned off; its
        /// handler reloads the month.
        /// </summary>
        private VCheckBox vCheckTout;
        private VTabPage vTabVendeur;
        private VButtonTemplate vButtonDVendeur;
        private AvMultiVendeurs avMultiVd1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components.
			if( disposing && components != null )
			{
				// The block is skipped when disposing is false, as in a finalizer call, so managed
				// components are released only on an explicit dispose.
				components.Dispose();
			}
			// Runs in every case so the base form releases its own resources.
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Creates all controls, sets their layout and subscribes the handlers of this form; the
		/// constructor relies on it having run before it touches any control.
		/// </summary>
		private void InitializeComponent()
		{
               System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieObjectifs));
               this.components = new System.ComponentModel.Container();
               this.vFermer = new MelnoBex.Templates.VButtonTemplate();
               this.vOk = new MelnoBex.Templates.VButtonTemplate();
               this.vSeparator1 = new MelnoBex.VSeparator();
               this.vSeparator2 = new MelnoBex.VSeparator();
               this.avMagasin = new RenraLix.AvMagasin();
               this.vLabel1 = new MelnoBex.VLabel();
               this.avDate = new ObnoTor.AvDate();
               this.bColumnHeader1 = new Listes.BColumnHeader();
               this.vPlusMois = new MelnoBex.VButton();
               this.vMoinsMois = new MelnoBex.VButton();
               this.vPanel1 = new MelnoBex.VPanel();
               this.bSamedi = new Listes.BStyle();
               this.bSeparateur = new Listes.BStyle();
               this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
               this.vTabControl1 = new MelnoBex.VTabControl();
               this.vTabReport = new MelnoBex.VTabPage();
               this.vApRepoter = new MelnoBex.Templates.VButtonTemplate();
               this.vGroupBoxNmoins1 = new MelnoBex.VGroupBox();
               this.vLabel3 = new MelnoBex.VLabel();
               this.vRObjectif = new MelnoBex.VRadioButton();
               this.vRCa = new MelnoBex.VRadioButton();
               this.vNmoins1 = new MelnoBex.VNumericUpDown();
               this.vGroupBox1 = new MelnoBex.VGroupBox();
               this.avDateObjCopieMag = new ObnoTor.AvDate();
               this.vLabel5 = new MelnoBex.VLabel();
               this.vLabel4 = new MelnoBex.VLabel();
               this.avRechFileObjCopie = new RenraLix.AvRechFile();
               this.vRSelection = new MelnoBex.VRadioButton();
               this.vRAnnee_1 = new MelnoBex.VRadioButton();
               this.vTabSJour = new MelnoBex.VTabPage();
               this.vApSJour = new MelnoBex.Templates.VButtonTemplate();
               this.vGroupBox2 = new MelnoBex.VGroupBox();
               this.vSaisieJObjectif = new LienSGBDM.UIs.SchemaNumericUpDown();
               this.fileobjectif = new LienSGBDM.UIs.FileSchema(this.components);
               this.vLabel6 = new MelnoBex.VLabel();
               this.avSelectDays1 = new RenraLix.AvSelectDays();
               this.vTabMagasin = new MelnoBex.VTabPage();
               this.vDupliquation = new MelnoBex.Templates.VButtonTemplate();
               this.avMultiMag1 = new LanveTo.AvMultiMag();
               this.vTabVendeur = new MelnoBex.VTabPage();
               this.vButtonDVendeur = new MelnoBex.Templates.VButtonTemplate();
               this.avMultiVd1 = new LanveTo.AvMultiVendeurs();
               this.vTabDispatchMags = new MelnoBex.VTabPage();
               this.vVentilObjPerc = new MelnoBex.VNumericUpDown();
               this.vLabel14 = new MelnoBex.VLabel();
               this.vLabel15 = new MelnoBex.VLabel();
               this.vButtonVentilObj = new MelnoBex.Templates.VButtonTemplate();
               this.avMultiVendeurs1 = new LanveTo.AvMultiVendeurs();
               this.vLabel16 = new MelnoBex.VLabel();
               this.vSplitContainer1 = new MelnoBex.VSplitContainer();
               this.vTabControlObjectif = new MelnoBex.VTabControl();
               this.vTabObjectif = new MelnoBex.VTabPage();
               this.vCheckMJ = new MelnoBex.VCheckBox();
               this.vCheckRelatif = new MelnoBex.VCheckBox();
               this.vCheckCn = new MelnoBex.VCheckBox();
               this.vCheckC = new MelnoBex.VCheckBox();
               this.vCheckOn = new MelnoBex.VCheckBox();
               this.vTrie = new MelnoBex.AvComboBoxEnum();
               this.vCheckO = new MelnoBex.VCheckBox();
               this.listeObjectif1 = new Objectif.Object.NewListeObjectif();
               this.bJour = new Listes.BColumnHeader();
               this.bObjectif = new Listes.BColumnHeader();
               this.bRealiser = new Listes.BColumnHeader();
               this.bVariation = new Listes.BColumnHeader();
               this.bJour2 = new Listes.BColumnHeader();
               this.bOjectifAnn_1 = new Listes.BColumnHeader();
               this.bRaliserAnn_1 = new Listes.BColumnHeader();
               this.bVariationAnn_1 = new Listes.BColumnHeader();
               this.bVariationAAnn_1 = new Listes.BColumnHeader();
               this.bJourC = new Listes.BColumnHeader();
               this.bObjectifC = new Listes.BColumnHeader();
               this.bRealiserC = new Listes.BColumnHeader();
               this.bVariationC = new Listes.BColumnHeader();
               this.bJour2C = new Listes.BColumnHeader();
               this.bOjectifAnn_1C = new Listes.BColumnHeader();
               this.bRaliserAnn_1C = new Listes.BColumnHeader();
               this.bVariationAnn_1C = new Listes.BColumnHeader();
               this.bVariationAAnn_1C = new Listes.BColumnHeader();
               this.vTabGrapheMois = new MelnoBex.VTabPage();
               this.statistiqueMois = new GraphStat.Statistique();
               this.vTabGrapheAnnee = new MelnoBex.VTabPage();
               this.statistiqueAnnee = new GraphStat.Statistique();
               this.vTagLabel = new MelnoBex.VLabel();
               this.avVendeur = new RenraLix.AvVendeur();
               this.vCheckTout = new MelnoBex.VCheckBox();
               this.vPanel1.SuspendLayout();
               this.vRetractGroup21.vPanelContainer.SuspendLayout();
               this.vRetractGroup21.SuspendLayout();
               this.vTabControl1.SuspendLayout();
               this.vTabReport.SuspendLayout();
               this.vGroupBoxNmoins1.SuspendLayout();
               this.vGroupBox1.SuspendLayout();
               this.vTabSJour.SuspendLayout();
               this.vGroupBox2.SuspendLayout();
               this.vTabMagasin.SuspendLayout();
               this.vTabVendeur.SuspendLayout();
               this.vTabDispatchMags.SuspendLayout();
               this.vSplitContainer1.Panel1.SuspendLayout();
               this.vSplitContainer1.Panel2.SuspendLayout();
               this.vSplitContainer1.SuspendLayout();
               this.vTabControlObjectif.SuspendLayout();
               this.vTabObjectif.SuspendLayout();
               this.vTabGrapheMois.SuspendLayout();
               this.vTabGrapheAnnee.SuspendLayout();
               this.SuspendLayout();
               // 
               // vFermer
               // 
               this.vFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
               this.vFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
               this.vFermer.IconSize = 32;
               this.vFermer.Image = null;
               this.vFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vFermer.ImageFromIconPack = "Fermer";
               this.vFermer.Location = new System.Drawing.Point(713, 418);
               this.vFermer.MultiLineLabel = true;
               this.vFermer.Name = "vFermer";
               this.vFermer.Size = new System.Drawing.Size(75, 23);
               this.vFermer.TabIndex = 8;
               this.vFermer.Text = "&Fermer";
               this.vToolTip.SetToolTip(this.vFermer, "Ferme la fenêtre");
               this.vFermer.UseVisualStyleBackColor = true;
               this.vFermer.Click += new System.EventHandler(this.vFermer_Click);
               // 
               // vOk
               // 
               this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
               this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
               this.vOk.IconSize = 32;
               this.vOk.Image = null;
               this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vOk.ImageFromIconPack = "Ok";
               this.vOk.Location = new System.Drawing.Point(632, 418);
               this.vOk.MultiLineLabel = true;
               this.vOk.Name = "vOk";
               this.vOk.Size = new System.Drawing.Size(75, 23);
               this.vOk.TabIndex = 7;
               this.vOk.Text = "&Valider";
               this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
               this.vOk.UseVisualStyleBackColor = true;
               this.vOk.Click += new System.EventHandler(this.vOk_Click);
               // 
               // vSeparator1
               // 
               this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
               this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
               this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
               this.vSeparator1.InverseColor = true;
               this.vSeparator1.Location = new System.Drawing.Point(12, 0);
               this.vSeparator1.Name = "vSeparator1";
               this.vSeparator1.Size = new System.Drawing.Size(776, 10);
               this.vSeparator1.TabIndex = 1;
               this.vSeparator1.TabStop = false;
               this.vToolTip.SetToolTip(this.vSeparator1, "");
               // 
               // vSeparator2
               // 
               this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
               this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
               this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
               this.vSeparator2.InverseColor = true;
               this.vSeparator2.Location = new System.Drawing.Point(12, 410);
               this.vSeparator2.Name = "vSeparator2";
               this.vSeparator2.Size = new System.Drawing.Size(776, 2);
               this.vSeparator2.TabIndex = 3;
               this.vSeparator2.TabStop = false;
               this.vToolTip.SetToolTip(this.vSeparator2, "");
               // 
               // avMagasin
               // 
               this.avMagasin.BackColor = System.Drawing.SystemColors.Control;
               this.avMagasin.HideCheckBox = true;
               this.avMagasin.Intitule = "&Magasin";
               this.avMagasin.Location = new System.Drawing.Point(70, 12);
               this.avMagasin.LongueurIntitule = 0;
               this.avMagasin.MinimumSize = new System.Drawing.Size(174, 0);
               this.avMagasin.Name = "avMagasin";
               this.avMagasin.Size = new System.Drawing.Size(240, 21);
               this.avMagasin.TabIndex = 0;
               this.avMagasin.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
               this.vToolTip.SetToolTip(this.avMagasin, "Sélectionner le magasin ou cocher la case pour prndre en compte l\'intégralité des" +
                       " magasins");
               this.avMagasin.DataChanged += new System.EventHandler(this.avMagasin_DataChanged);
               // 
               // vLabel1
               // 
               this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
               this.vLabel1.BackColor = System.Drawing.Color.Transparent;
               this.vLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel1.Location = new System.Drawing.Point(14, -1);
               this.vLabel1.Name = "vLabel1";
               this.vLabel1.Size = new System.Drawing.Size(83, 21);
               this.vLabel1.TabIndex = 0;
               this.vLabel1.Text = "Pério&de";
               this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vToolTip.SetToolTip(this.vLabel1, "");
               // 
               // avDate
               // 
               this.avDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
               this.avDate.BackColor = System.Drawing.SystemColors.Control;
               this.avDate.DateMin = null;
               this.avDate.FormatDate = "MMMM yyyy";
               this.avDate.Location = new System.Drawing.Point(103, 0);
               this.avDate.MoisAnnee = true;
               this.avDate.Name = "avDate";
               this.avDate.Size = new System.Drawing.Size(145, 21);
               this.avDate.TabIndex = 1;
               this.vToolTip.SetToolTip(this.avDate, "Période à prendre en compte");
               this.avDate.DataChanged += new System.EventHandler(this.avDate_DataChanged);
               // 
               // bColumnHeader1
               // 
               this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
               this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bColumnHeader1.IconPackImg = null;
               this.bColumnHeader1.ImageIndex = 1;
               this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bColumnHeader1.Width = 65;
               // 
               // vPlusMois
               // 
               this.vPlusMois.IconSize = 32;
               this.vPlusMois.ImageFromIconPack = "sqlpc_slow";
               this.vPlusMois.Location = new System.Drawing.Point(252, 0);
               this.vPlusMois.MultiLineLabel = true;
               this.vPlusMois.Name = "vPlusMois";
               this.vPlusMois.Size = new System.Drawing.Size(21, 21);
               this.vPlusMois.TabIndex = 2;
               this.vPlusMois.TabStop = false;
               this.vToolTip.SetToolTip(this.vPlusMois, "");
               this.vPlusMois.UseVisualStyleBackColor = true;
               this.vPlusMois.Click += new System.EventHandler(this.vPlusMois_Click);
               // 
               // vMoinsMois
               // 
               this.vMoinsMois.IconSize = 32;
               this.vMoinsMois.ImageFromIconPack = "sqlpc_fast";
               this.vMoinsMois.Location = new System.Drawing.Point(274, 0);
               this.vMoinsMois.MultiLineLabel = true;
               this.vMoinsMois.Name = "vMoinsMois";
               this.vMoinsMois.Size = new System.Drawing.Size(21, 21);
               this.vMoinsMois.TabIndex = 3;
               this.vMoinsMois.TabStop = false;
               this.vToolTip.SetToolTip(this.vMoinsMois, "");
               this.vMoinsMois.UseVisualStyleBackColor = true;
               this.vMoinsMois.Click += new System.EventHandler(this.vMoinsMois_Click);
               // 
               // vPanel1
               // 
               this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
               this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
               this.vPanel1.Controls.Add(this.vLabel1);
               this.vPanel1.Controls.Add(this.vPlusMois);
               this.vPanel1.Controls.Add(this.vMoinsMois);
               this.vPanel1.Controls.Add(this.avDate);
               this.vPanel1.Location = new System.Drawing.Point(494, 12);
               this.vPanel1.Name = "vPanel1";
               this.vPanel1.Size = new System.Drawing.Size(294, 20);
               this.vPanel1.TabIndex = 1;
               this.vToolTip.SetToolTip(this.vPanel1, "");
               // 
               // bSamedi
               // 
               this.bSamedi.BackColor = System.Drawing.Color.White;
               this.bSamedi.Bordure = System.Windows.Forms.AnchorStyles.Right;
               this.bSamedi.CadreColor = System.Drawing.Color.DimGray;
               this.bSamedi.EcritureStyleDefaut = false;
               this.bSamedi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bSamedi.ForeColor = System.Drawing.Color.Red;
               this.bSamedi.IconPackImg = null;
               this.bSamedi.IconSize = 32;
               this.bSamedi.SelectBackColor = System.Drawing.SystemColors.Highlight;
               this.bSamedi.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bSamedi.SelectForeColor = System.Drawing.SystemColors.ControlText;
               // 
               // bSeparateur
               // 
               this.bSeparateur.BackColor = System.Drawing.Color.White;
               this.bSeparateur.Bordure = System.Windows.Forms.AnchorStyles.Right;
               this.bSeparateur.CadreColor = System.Drawing.Color.DimGray;
               this.bSeparateur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bSeparateur.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bSeparateur.IconPackImg = null;
               this.bSeparateur.IconSize = 32;
               this.bSeparateur.SelectBackColor = System.Drawing.SystemColors.Highlight;
               this.bSeparateur.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bSeparateur.SelectForeColor = System.Drawing.SystemColors.ControlText;
               // 
               // vRetractGroup21
               // 
               this.vRetractGroup21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
               this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
               this.vRetractGroup21.Location = new System.Drawing.Point(12, 0);
               this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
               this.vRetractGroup21.Name = "vRetractGroup21";
               this.vRetractGroup21.Size = new System.Drawing.Size(778, 173);
               this.vRetractGroup21.TabIndex = 0;
               this.vRetractGroup21.Title = "Aide à la saisie";
               this.vToolTip.SetToolTip(this.vRetractGroup21, "");
               this.vRetractGroup21.UseLeftMargin = false;
               // 
               // vRetractGroup21.vPanelContainer
               // 
               this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
               this.vRetractGroup21.vPanelContainer.Controls.Add(this.vTabControl1);
               this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(0, 21);
               this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
               this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(778, 152);
               this.vRetractGroup21.vPanelContainer.TabIndex = 2;
               this.vToolTip.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
               this.vRetractGroup21.Expanded += new System.EventHandler(this.vRetractGroup21_Expanded);
               this.vRetractGroup21.Collapsed += new System.EventHandler(this.vRetractGroup21_Collapsed);
               // 
               // vTabControl1
               // 
               this.vTabControl1.Controls.Add(this.vTabReport);
               this.vTabControl1.Controls.Add(this.vTabSJour);
               this.vTabControl1.Controls.Add(this.vTabMagasin);
               this.vTabControl1.Controls.Add(this.vTabVendeur);
               this.vTabControl1.Controls.Add(this.vTabDispatchMags);
               this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
               this.vTabControl1.Location = new System.Drawing.Point(0, 0);
               this.vTabControl1.Name = "vTabControl1";
               this.vTabControl1.SelectedIndex = 0;
               this.vTabControl1.Size = new System.Drawing.Size(778, 152);
               this.vTabControl1.TabIndex = 0;
               this.vToolTip.SetToolTip(this.vTabControl1, "");
               // 
               // vTabReport
               // 
               this.vTabReport.Controls.Add(this.vApRepoter);
               this.vTabReport.Controls.Add(this.vGroupBoxNmoins1);
               this.vTabReport.Controls.Add(this.vGroupBox1);
               this.vTabReport.Location = new System.Drawing.Point(4, 22);
               this.vTabReport.Name = "vTabReport";
               this.vTabReport.Size = new System.Drawing.Size(770, 126);
               this.vTabReport.TabIndex = 0;
               this.vTabReport.Text = "Reporter";
               this.vToolTip.SetToolTip(this.vTabReport, "");
               // 
               // vApRepoter
               // 
               this.vApRepoter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vApRepoter.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
               this.vApRepoter.IconSize = 32;
               this.vApRepoter.Image = null;
               this.vApRepoter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vApRepoter.ImageFromIconPack = "Appliquer";
               this.vApRepoter.Location = new System.Drawing.Point(695, 103);
               this.vApRepoter.MultiLineLabel = true;
               this.vApRepoter.Name = "vApRepoter";
               this.vApRepoter.Size = new System.Drawing.Size(75, 23);
               this.vApRepoter.TabIndex = 2;
               this.vApRepoter.Text = "Appli&quer";
               this.vToolTip.SetToolTip(this.vApRepoter, "Applique toutes les modifications sans fermer la fenêtre");
               this.vApRepoter.UseVisualStyleBackColor = true;
               this.vApRepoter.Click += new System.EventHandler(this.vApRepoter_Click);
               // 
               // vGroupBoxNmoins1
               // 
               this.vGroupBoxNmoins1.BackColor = System.Drawing.Color.Transparent;
               this.vGroupBoxNmoins1.Controls.Add(this.vLabel3);
               this.vGroupBoxNmoins1.Controls.Add(this.vRObjectif);
               this.vGroupBoxNmoins1.Controls.Add(this.vRCa);
               this.vGroupBoxNmoins1.Controls.Add(this.vNmoins1);
               this.vGroupBoxNmoins1.Location = new System.Drawing.Point(3, 3);
               this.vGroupBoxNmoins1.Name = "vGroupBoxNmoins1";
               this.vGroupBoxNmoins1.Size = new System.Drawing.Size(219, 95);
               this.vGroupBoxNmoins1.TabIndex = 0;
               this.vGroupBoxNmoins1.TabStop = false;
               this.vGroupBoxNmoins1.Text = "Reporter X %";
               this.vToolTip.SetToolTip(this.vGroupBoxNmoins1, "");
               // 
               // vLabel3
               // 
               this.vLabel3.BackColor = System.Drawing.Color.Transparent;
               this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel3.Location = new System.Drawing.Point(10, 69);
               this.vLabel3.Name = "vLabel3";
               this.vLabel3.Size = new System.Drawing.Size(96, 21);
               this.vLabel3.TabIndex = 2;
               this.vLabel3.Text = "X %";
               this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vToolTip.SetToolTip(this.vLabel3, "");
               // 
               // vRObjectif
               // 
               this.vRObjectif.AutoSize = true;
               this.vRObjectif.BackColor = System.Drawing.Color.Transparent;
               this.vRObjectif.Checked = true;
               this.vRObjectif.Location = new System.Drawing.Point(10, 19);
               this.vRObjectif.Name = "vRObjectif";
               this.vRObjectif.Size = new System.Drawing.Size(125, 17);
               this.vRObjectif.TabIndex = 0;
               this.vRObjectif.TabStop = true;
               this.vRObjectif.Text = "de l\'objectif thé&orique";
               this.vToolTip.SetToolTip(this.vRObjectif, "Choisit le report d\'après l\'objectif théorique de N-1");
               this.vRObjectif.UseVisualStyleBackColor = false;
               // 
               // vRCa
               // 
               this.vRCa.AutoSize = true;
               this.vRCa.BackColor = System.Drawing.Color.Transparent;
               this.vRCa.Location = new System.Drawing.Point(10, 42);
               this.vRCa.Name = "vRCa";
               this.vRCa.Size = new System.Drawing.Size(87, 17);
               this.vRCa.TabIndex = 1;
               this.vRCa.Text = "du CA &réalisé";
               this.vToolTip.SetToolTip(this.vRCa, "Choisit le report d\'après le CA réalisé de N-1");
               this.vRCa.UseVisualStyleBackColor = false;
               // 
               // vNmoins1
               // 
               this.vNmoins1.BackColor = System.Drawing.SystemColors.Window;
               this.vNmoins1.DecimalPlaces = 2;
               this.vNmoins1.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vNmoins1.Location = new System.Drawing.Point(117, 69);
               this.vNmoins1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
               this.vNmoins1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
               this.vNmoins1.Name = "vNmoins1";
               this.vNmoins1.Size = new System.Drawing.Size(96, 20);
               this.vNmoins1.TabIndex = 3;
               this.vToolTip.SetToolTip(this.vNmoins1, "Pourcentage à appliquer sur l\'objectif ou CA de N-1");
               this.vNmoins1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
               // 
               // vGroupBox1
               // 
               this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
               this.vGroupBox1.Controls.Add(this.avDateObjCopieMag);
               this.vGroupBox1.Controls.Add(this.vLabel5);
               this.vGroupBox1.Controls.Add(this.vLabel4);
               this.vGroupBox1.Controls.Add(this.avRechFileObjCopie);
               this.vGroupBox1.Controls.Add(this.vRSelection);
               this.vGroupBox1.Controls.Add(this.vRAnnee_1);
               this.vGroupBox1.Location = new System.Drawing.Point(228, 3);
               this.vGroupBox1.Name = "vGroupBox1";
               this.vGroupBox1.Size = new System.Drawing.Size(534, 95);
               this.vGroupBox1.TabIndex = 1;
               this.vGroupBox1.TabStop = false;
               this.vGroupBox1.Text = "De ";
               this.vToolTip.SetToolTip(this.vGroupBox1, "");
               // 
               // avDateObjCopieMag
               // 
               this.avDateObjCopieMag.BackColor = System.Drawing.SystemColors.Control;
               this.avDateObjCopieMag.DateMin = null;
               this.avDateObjCopieMag.Enabled = false;
               this.avDateObjCopieMag.FormatDate = "MMMM yyyy";
               this.avDateObjCopieMag.Location = new System.Drawing.Point(211, 68);
               this.avDateObjCopieMag.MoisAnnee = true;
               this.avDateObjCopieMag.Name = "avDateObjCopieMag";
               this.avDateObjCopieMag.Size = new System.Drawing.Size(181, 21);
               this.avDateObjCopieMag.TabIndex = 5;
               this.vToolTip.SetToolTip(this.avDateObjCopieMag, "Choisit la période à prendre en compte pour la recopie");
               // 
               // vLabel5
               // 
               this.vLabel5.BackColor = System.Drawing.Color.Transparent;
               this.vLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel5.Location = new System.Drawing.Point(122, 42);
               this.vLabel5.Name = "vLabel5";
               this.vLabel5.Size = new System.Drawing.Size(79, 21);
               this.vLabel5.TabIndex = 2;
               this.vLabel5.Text = "&Magasin";
               this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vToolTip.SetToolTip(this.vLabel5, "");
               // 
               // vLabel4
               // 
               this.vLabel4.BackColor = System.Drawing.Color.Transparent;
               this.vLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel4.Location = new System.Drawing.Point(122, 68);
               this.vLabel4.Name = "vLabel4";
               this.vLabel4.Size = new System.Drawing.Size(82, 21);
               this.vLabel4.TabIndex = 4;
               this.vLabel4.Text = "Pour la périod&e";
               this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vToolTip.SetToolTip(this.vLabel4, "");
               // 
               // avRechFileObjCopie
               // 
               this.avRechFileObjCopie.BackColor = System.Drawing.SystemColors.Control;
               this.avRechFileObjCopie.Enabled = false;
               this.avRechFileObjCopie.FormSize = new System.Drawing.Size(0, 0);
               this.avRechFileObjCopie.IgnoreRef = "";
               this.avRechFileObjCopie.Location = new System.Drawing.Point(211, 42);
               this.avRechFileObjCopie.Name = "avRechFileObjCopie";
               this.avRechFileObjCopie.PreActiveRechereche = false;
               this.avRechFileObjCopie.Size = new System.Drawing.Size(181, 21);
               this.avRechFileObjCopie.TabIndex = 3;
               this.avRechFileObjCopie.TableToUse = RenraLix.AvRechFile.table.Magasin;
               this.avRechFileObjCopie.Titre = "";
               this.vToolTip.SetToolTip(this.avRechFileObjCopie, "Choisit le magasin");
               // 
               // vRSelection
               // 
               this.vRSelection.AutoSize = true;
               this.vRSelection.BackColor = System.Drawing.Color.Transparent;
               this.vRSelection.Location = new System.Drawing.Point(15, 42);
               this.vRSelection.Name = "vRSelection";
               this.vRSelection.Size = new System.Drawing.Size(82, 17);
               this.vRSelection.TabIndex = 1;
               this.vRSelection.Text = "&La sélection";
               this.vToolTip.SetToolTip(this.vRSelection, "");
               this.vRSelection.UseVisualStyleBackColor = true;
               this.vRSelection.CheckedChanged += new System.EventHandler(this.vRSelection_CheckedChanged);
               // 
               // vRAnnee_1
               // 
               this.vRAnnee_1.AutoSize = true;
               this.vRAnnee_1.BackColor = System.Drawing.Color.Transparent;
               this.vRAnnee_1.Checked = true;
               this.vRAnnee_1.Location = new System.Drawing.Point(15, 19);
               this.vRAnnee_1.Name = "vRAnnee_1";
               this.vRAnnee_1.Size = new System.Drawing.Size(75, 17);
               this.vRAnnee_1.TabIndex = 0;
               this.vRAnnee_1.TabStop = true;
               this.vRAnnee_1.Text = "L\'&année -1";
               this.vToolTip.SetToolTip(this.vRAnnee_1, "");
               this.vRAnnee_1.UseVisualStyleBackColor = true;
               // 
               // vTabSJour
               // 
               this.vTabSJour.Controls.Add(this.vApSJour);
               this.vTabSJour.Controls.Add(this.vGroupBox2);
               this.vTabSJour.Controls.Add(this.avSelectDays1);
               this.vTabSJour.Location = new System.Drawing.Point(4, 22);
               this.vTabSJour.Name = "vTabSJour";
               this.vTabSJour.Size = new System.Drawing.Size(770, 126);
               this.vTabSJour.TabIndex = 1;
               this.vTabSJour.Text = "Saisie journées";
               this.vToolTip.SetToolTip(this.vTabSJour, "");
               // 
               // vApSJour
               // 
               this.vApSJour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vApSJour.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
               this.vApSJour.IconSize = 32;
               this.vApSJour.Image = null;
               this.vApSJour.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vApSJour.ImageFromIconPack = "Appliquer";
               this.vApSJour.Location = new System.Drawing.Point(695, 103);
               this.vApSJour.MultiLineLabel = true;
               this.vApSJour.Name = "vApSJour";
               this.vApSJour.Size = new System.Drawing.Size(75, 23);
               this.vApSJour.TabIndex = 2;
               this.vApSJour.Text = "Appli&quer";
               this.vToolTip.SetToolTip(this.vApSJour, "Applique toutes les modifications sans fermer la fenêtre");
               this.vApSJour.UseVisualStyleBackColor = true;
               this.vApSJour.Click += new System.EventHandler(this.vApSJour_Click);
               // 
               // vGroupBox2
               // 
               this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
               this.vGroupBox2.Controls.Add(this.vSaisieJObjectif);
               this.vGroupBox2.Controls.Add(this.vLabel6);
               this.vGroupBox2.Location = new System.Drawing.Point(3, 6);
               this.vGroupBox2.Name = "vGroupBox2";
               this.vGroupBox2.Size = new System.Drawing.Size(272, 91);
               this.vGroupBox2.TabIndex = 0;
               this.vGroupBox2.TabStop = false;
               this.vGroupBox2.Text = "Objectif pour  les journées";
               this.vToolTip.SetToolTip(this.vGroupBox2, "");
               // 
               // vSaisieJObjectif
               // 
               this.vSaisieJObjectif.BackColor = System.Drawing.SystemColors.Window;
               this.vSaisieJObjectif.Champs = "ca_prev";
               this.vSaisieJObjectif.FileSchema = this.fileobjectif;
               this.vSaisieJObjectif.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vSaisieJObjectif.Location = new System.Drawing.Point(170, 34);
               this.vSaisieJObjectif.Name = "vSaisieJObjectif";
               this.vSaisieJObjectif.Size = new System.Drawing.Size(96, 20);
               this.vSaisieJObjectif.TabIndex = 9;
               this.vToolTip.SetToolTip(this.vSaisieJObjectif, "");
               // 
               // fileobjectif
               // 
               this.fileobjectif.Table = "objectif";
               // 
               // vLabel6
               // 
               this.vLabel6.BackColor = System.Drawing.Color.Transparent;
               this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel6.Location = new System.Drawing.Point(6, 34);
               this.vLabel6.Name = "vLabel6";
               this.vLabel6.Size = new System.Drawing.Size(96, 20);
               this.vLabel6.TabIndex = 0;
               this.vLabel6.Text = "L\'&objectif de ";
               this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vToolTip.SetToolTip(this.vLabel6, "");
               // 
               // avSelectDays1
               // 
               this.avSelectDays1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.avSelectDays1.BackColor = System.Drawing.SystemColors.Control;
               this.avSelectDays1.DaysList = ",0,1,2,3,4,5,6,";
               this.avSelectDays1.Libelle = "Reporter l\'objectif sur les jours...";
               this.avSelectDays1.Location = new System.Drawing.Point(281, 6);
               this.avSelectDays1.Name = "avSelectDays1";
               this.avSelectDays1.Size = new System.Drawing.Size(486, 91);
               this.avSelectDays1.TabIndex = 1;
               this.avSelectDays1.TitreGroupBox = "Reporter l\'objectif sur les jours...";
               this.vToolTip.SetToolTip(this.avSelectDays1, "");
               // 
               // vTabMagasin
               // 
               this.vTabMagasin.Controls.Add(this.vDupliquation);
               this.vTabMagasin.Controls.Add(this.avMultiMag1);
               this.vTabMagasin.Location = new System.Drawing.Point(4, 22);
               this.vTabMagasin.Name = "vTabMagasin";
               this.vTabMagasin.Size = new System.Drawing.Size(770, 126);
               this.vTabMagasin.TabIndex = 2;
               this.vTabMagasin.Text = "Dupliquer la saisie en cours";
               this.vToolTip.SetToolTip(this.vTabMagasin, "");
               // 
               // vDupliquation
               // 
               this.vDupliquation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vDupliquation.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
               this.vDupliquation.IconSize = 32;
               this.vDupliquation.Image = null;
               this.vDupliquation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vDupliquation.ImageFromIconPack = "Appliquer";
               this.vDupliquation.Location = new System.Drawing.Point(695, 103);
               this.vDupliquation.MultiLineLabel = true;
               this.vDupliquation.Name = "vDupliquation";
               this.vDupliquation.Size = new System.Drawing.Size(75, 23);
               this.vDupliquation.TabIndex = 3;
               this.vDupliquation.Text = "Appli&quer";
               this.vToolTip.SetToolTip(this.vDupliquation, "Applique toutes les modifications sans fermer la fenêtre");
               this.vDupliquation.UseVisualStyleBackColor = true;
               this.vDupliquation.Click += new System.EventHandler(this.vDupliquation_Click);
               // 
               // avMultiMag1
               // 
               this.avMultiMag1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.avMultiMag1.BackColor = System.Drawing.SystemColors.Control;
               this.avMultiMag1.Location = new System.Drawing.Point(-1, 0);
               this.avMultiMag1.Name = "avMultiMag1";
               this.avMultiMag1.Size = new System.Drawing.Size(771, 97);
               this.avMultiMag1.TabIndex = 9;
               this.vToolTip.SetToolTip(this.avMultiMag1, "");
               // 
               // vTabVendeur
               // 
               this.vTabVendeur.Controls.Add(this.vButtonDVendeur);
               this.vTabVendeur.Controls.Add(this.avMultiVd1);
               this.vTabVendeur.Location = new System.Drawing.Point(4, 22);
               this.vTabVendeur.Name = "vTabVendeur";
               this.vTabVendeur.Size = new System.Drawing.Size(770, 126);
               this.vTabVendeur.TabIndex = 4;
               this.vTabVendeur.Text = "Dupliquer la saisie en cours";
               this.vToolTip.SetToolTip(this.vTabVendeur, "");
               // 
               // vButtonDVendeur
               // 
               this.vButtonDVendeur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vButtonDVendeur.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
               this.vButtonDVendeur.IconSize = 32;
               this.vButtonDVendeur.Image = null;
               this.vButtonDVendeur.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vButtonDVendeur.ImageFromIconPack = "Appliquer";
               this.vButtonDVendeur.Location = new System.Drawing.Point(692, 103);
               this.vButtonDVendeur.MultiLineLabel = true;
               this.vButtonDVendeur.Name = "vButtonDVendeur";
               this.vButtonDVendeur.Size = new System.Drawing.Size(75, 23);
               this.vButtonDVendeur.TabIndex = 10;
               this.vButtonDVendeur.Text = "Appli&quer";
               this.vToolTip.SetToolTip(this.vButtonDVendeur, "Applique toutes les modifications sans fermer la fenêtre");
               this.vButtonDVendeur.UseVisualStyleBackColor = true;
               this.vButtonDVendeur.Click += new System.EventHandler(this.vButtonDVendeur_Click);
               // 
               // avMultiVd1
               // 
               this.avMultiVd1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.avMultiVd1.BackColor = System.Drawing.SystemColors.Control;
               this.avMultiVd1.Location = new System.Drawing.Point(4, 0);
               this.avMultiVd1.Name = "avMultiVd1";
               this.avMultiVd1.OnlyWithMagasin = false;
               this.avMultiVd1.Size = new System.Drawing.Size(763, 97);
               this.avMultiVd1.TabIndex = 11;
               this.vToolTip.SetToolTip(this.avMultiVd1, "");
               // 
               // vTabDispatchMags
               // 
               this.vTabDispatchMags.Controls.Add(this.vVentilObjPerc);
               this.vTabDispatchMags.Controls.Add(this.vLabel14);
               this.vTabDispatchMags.Controls.Add(this.vLabel15);
               this.vTabDispatchMags.Controls.Add(this.vButtonVentilObj);
               this.vTabDispatchMags.Controls.Add(this.avMultiVendeurs1);
               this.vTabDispatchMags.Controls.Add(this.vLabel16);
               this.vTabDispatchMags.Location = new System.Drawing.Point(4, 22);
               this.vTabDispatchMags.Name = "vTabDispatchMags";
               this.vTabDispatchMags.Size = new System.Drawing.Size(770, 126);
               this.vTabDispatchMags.TabIndex = 3;
               this.vTabDispatchMags.Text = "Ventilation de l\'obj. magasin";
               this.vToolTip.SetToolTip(this.vTabDispatchMags, "");
               // 
               // vVentilObjPerc
               // 
               this.vVentilObjPerc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vVentilObjPerc.BackColor = System.Drawing.SystemColors.Window;
               this.vVentilObjPerc.DecimalPlaces = 2;
               this.vVentilObjPerc.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vVentilObjPerc.Location = new System.Drawing.Point(692, 53);
               this.vVentilObjPerc.Name = "vVentilObjPerc";
               this.vVentilObjPerc.Size = new System.Drawing.Size(54, 21);
               this.vVentilObjPerc.TabIndex = 20;
               this.vToolTip.SetToolTip(this.vVentilObjPerc, "");
               this.vVentilObjPerc.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
               // 
               // vLabel14
               // 
               this.vLabel14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vLabel14.AutoSize = true;
               this.vLabel14.BackColor = System.Drawing.Color.Transparent;
               this.vLabel14.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel14.Location = new System.Drawing.Point(692, 78);
               this.vLabel14.Name = "vLabel14";
               this.vLabel14.Size = new System.Drawing.Size(69, 13);
               this.vLabel14.TabIndex = 19;
               this.vLabel14.Text = "des objectifs.";
               this.vToolTip.SetToolTip(this.vLabel14, "");
               // 
               // vLabel15
               // 
               this.vLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vLabel15.AutoSize = true;
               this.vLabel15.BackColor = System.Drawing.Color.Transparent;
               this.vLabel15.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel15.Location = new System.Drawing.Point(692, 35);
               this.vLabel15.Name = "vLabel15";
               this.vLabel15.Size = new System.Drawing.Size(48, 13);
               this.vLabel15.TabIndex = 18;
               this.vLabel15.Text = "Ventiler :";
               this.vToolTip.SetToolTip(this.vLabel15, "");
               // 
               // vButtonVentilObj
               // 
               this.vButtonVentilObj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
               this.vButtonVentilObj.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
               this.vButtonVentilObj.IconSize = 32;
               this.vButtonVentilObj.Image = null;
               this.vButtonVentilObj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vButtonVentilObj.ImageFromIconPack = "Appliquer";
               this.vButtonVentilObj.Location = new System.Drawing.Point(692, 101);
               this.vButtonVentilObj.MultiLineLabel = true;
               this.vButtonVentilObj.Name = "vButtonVentilObj";
               this.vButtonVentilObj.Size = new System.Drawing.Size(75, 23);
               this.vButtonVentilObj.TabIndex = 17;
               this.vButtonVentilObj.Text = "Appli&quer";
               this.vToolTip.SetToolTip(this.vButtonVentilObj, "Applique toutes les modifications sans fermer la fenêtre");
               this.vButtonVentilObj.UseVisualStyleBackColor = true;
               this.vButtonVentilObj.Click += new System.EventHandler(this.vButtonVentilObj_Click);
               // 
               // avMultiVendeurs1
               // 
               this.avMultiVendeurs1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.avMultiVendeurs1.BackColor = System.Drawing.SystemColors.Control;
               this.avMultiVendeurs1.Location = new System.Drawing.Point(2, 35);
               this.avMultiVendeurs1.Name = "avMultiVendeurs1";
               this.avMultiVendeurs1.OnlyWithMagasin = true;
               this.avMultiVendeurs1.Size = new System.Drawing.Size(684, 89);
               this.avMultiVendeurs1.TabIndex = 16;
               this.vToolTip.SetToolTip(this.avMultiVendeurs1, "");
               // 
               // vLabel16
               // 
               this.vLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vLabel16.BackColor = System.Drawing.Color.Transparent;
               this.vLabel16.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vLabel16.Location = new System.Drawing.Point(-1, 3);
               this.vLabel16.Name = "vLabel16";
               this.vLabel16.Size = new System.Drawing.Size(768, 29);
               this.vLabel16.TabIndex = 15;
               this.vLabel16.Text = resources.GetString("vLabel16.Text");
               this.vLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.vToolTip.SetToolTip(this.vLabel16, "");
               // 
               // vSplitContainer1
               // 
               this.vSplitContainer1.Action = false;
               this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
               this.vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
               this.vSplitContainer1.IsSplitterFixed = true;
               this.vSplitContainer1.Location = new System.Drawing.Point(0, 39);
               this.vSplitContainer1.Name = "vSplitContainer1";
               this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
               // 
               // vSplitContainer1.Panel1
               // 
               this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
               this.vSplitContainer1.Panel1.Controls.Add(this.vRetractGroup21);
               this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
               // 
               // vSplitContainer1.Panel2
               // 
               this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
               this.vSplitContainer1.Panel2.Controls.Add(this.vTabControlObjectif);
               this.vSplitContainer1.Panel2.Controls.Add(this.vSeparator1);
               this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
               this.vSplitContainer1.Size = new System.Drawing.Size(802, 365);
               this.vSplitContainer1.SplitterDistance = 175;
               this.vSplitContainer1.TabIndex = 2;
               this.vSplitContainer1.TabStop = false;
               this.vToolTip.SetToolTip(this.vSplitContainer1, "");
               // 
               // vTabControlObjectif
               // 
               this.vTabControlObjectif.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vTabControlObjectif.Controls.Add(this.vTabObjectif);
               this.vTabControlObjectif.Controls.Add(this.vTabGrapheMois);
               this.vTabControlObjectif.Controls.Add(this.vTabGrapheAnnee);
               this.vTabControlObjectif.Location = new System.Drawing.Point(12, 16);
               this.vTabControlObjectif.Name = "vTabControlObjectif";
               this.vTabControlObjectif.SelectedIndex = 0;
               this.vTabControlObjectif.Size = new System.Drawing.Size(778, 167);
               this.vTabControlObjectif.TabIndex = 2;
               this.vToolTip.SetToolTip(this.vTabControlObjectif, "");
               this.vTabControlObjectif.SelectedIndexChanged += new System.EventHandler(this.vTabControlObjectif_SelectedIndexChanged);
               // 
               // vTabObjectif
               // 
               this.vTabObjectif.Controls.Add(this.vCheckMJ);
               this.vTabObjectif.Controls.Add(this.vCheckRelatif);
               this.vTabObjectif.Controls.Add(this.vCheckCn);
               this.vTabObjectif.Controls.Add(this.vCheckC);
               this.vTabObjectif.Controls.Add(this.vCheckOn);
               this.vTabObjectif.Controls.Add(this.vTrie);
               this.vTabObjectif.Controls.Add(this.vCheckO);
               this.vTabObjectif.Controls.Add(this.listeObjectif1);
               this.vTabObjectif.Location = new System.Drawing.Point(4, 22);
               this.vTabObjectif.Name = "vTabObjectif";
               this.vTabObjectif.Size = new System.Drawing.Size(770, 141);
               this.vTabObjectif.TabIndex = 0;
               this.vTabObjectif.Text = "Objectifs";
               this.vToolTip.SetToolTip(this.vTabObjectif, "");
               // 
               // vCheckMJ
               // 
               this.vCheckMJ.BackColor = System.Drawing.Color.Transparent;
               this.vCheckMJ.ImageFromIconPack = null;
               this.vCheckMJ.Location = new System.Drawing.Point(572, 3);
               this.vCheckMJ.Name = "vCheckMJ";
               this.vCheckMJ.Size = new System.Drawing.Size(100, 17);
               this.vCheckMJ.TabIndex = 7;
               this.vCheckMJ.Text = "Même jour";
               this.vToolTip.SetToolTip(this.vCheckMJ, "Compare sur le même jour de la semaine les objectifs en cours et les objectifs de" +
                       " l\'année précédente");
               this.vCheckMJ.UseVisualStyleBackColor = true;
               this.vCheckMJ.CheckedChanged += new System.EventHandler(this.vCheckMJ_CheckedChanged);
               // 
               // vCheckRelatif
               // 
               this.vCheckRelatif.BackColor = System.Drawing.Color.Transparent;
               this.vCheckRelatif.ImageFromIconPack = null;
               this.vCheckRelatif.Location = new System.Drawing.Point(466, 3);
               this.vCheckRelatif.Name = "vCheckRelatif";
               this.vCheckRelatif.Size = new System.Drawing.Size(100, 17);
               this.vCheckRelatif.TabIndex = 6;
               this.vCheckRelatif.Text = "Relatif";
               this.vToolTip.SetToolTip(this.vCheckRelatif, "La variation est relative au lieu d\'être absolue");
               this.vCheckRelatif.UseVisualStyleBackColor = true;
               this.vCheckRelatif.CheckedChanged += new System.EventHandler(this.vCheckRelatif_CheckedChanged);
               // 
               // vCheckCn
               // 
               this.vCheckCn.BackColor = System.Drawing.Color.Transparent;
               this.vCheckCn.ImageFromIconPack = null;
               this.vCheckCn.Location = new System.Drawing.Point(328, 3);
               this.vCheckCn.Name = "vCheckCn";
               this.vCheckCn.Size = new System.Drawing.Size(132, 17);
               this.vCheckCn.TabIndex = 4;
               this.vCheckCn.Text = "Objectifs cumulés N-1";
               this.vToolTip.SetToolTip(this.vCheckCn, "Affiche les données sur les objectifs cumulés de l\'année précédente");
               this.vCheckCn.UseVisualStyleBackColor = true;
               this.vCheckCn.CheckedChanged += new System.EventHandler(this.vCheckCn_CheckedChanged);
               // 
               // vCheckC
               // 
               this.vCheckC.BackColor = System.Drawing.Color.Transparent;
               this.vCheckC.ImageFromIconPack = null;
               this.vCheckC.Location = new System.Drawing.Point(212, 3);
               this.vCheckC.Name = "vCheckC";
               this.vCheckC.Size = new System.Drawing.Size(110, 17);
               this.vCheckC.TabIndex = 3;
               this.vCheckC.Text = "Objectifs cumulés";
               this.vToolTip.SetToolTip(this.vCheckC, "Affiche les données sur les objectifs cumulés en cours");
               this.vCheckC.UseVisualStyleBackColor = true;
               this.vCheckC.CheckedChanged += new System.EventHandler(this.vCheckC_CheckedChanged);
               // 
               // vCheckOn
               // 
               this.vCheckOn.BackColor = System.Drawing.Color.Transparent;
               this.vCheckOn.ImageFromIconPack = null;
               this.vCheckOn.Location = new System.Drawing.Point(106, 3);
               this.vCheckOn.Name = "vCheckOn";
               this.vCheckOn.Size = new System.Drawing.Size(100, 17);
               this.vCheckOn.TabIndex = 2;
               this.vCheckOn.Text = "Objectifs N-1";
               this.vToolTip.SetToolTip(this.vCheckOn, "Affiche les données sur les objectifs de l\'année précédente");
               this.vCheckOn.UseVisualStyleBackColor = true;
               this.vCheckOn.CheckedChanged += new System.EventHandler(this.vCheckOn_CheckedChanged);
               // 
               // vTrie
               // 
               this.vTrie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.vTrie.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
               this.vTrie.BackColor_ligne2 = System.Drawing.SystemColors.Window;
               this.vTrie.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
               this.vTrie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.vTrie.DropDownWidth = 357;
               this.vTrie.Enumeration = "Objectif.TrieRapide";
               this.vTrie.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
               this.vTrie.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
               this.vTrie.FormattingEnabled = true;
               this.vTrie.Location = new System.Drawing.Point(0, 26);
               this.vTrie.Name = "vTrie";
               this.vTrie.Size = new System.Drawing.Size(767, 21);
               this.vTrie.TabIndex = 5;
               this.vToolTip.SetToolTip(this.vTrie, "Tri rapide des colonnes de la liste si dessous");
               this.vTrie.DataChanged += new System.EventHandler(this.vTrie_DataChanged);
               // 
               // vCheckO
               // 
               this.vCheckO.BackColor = System.Drawing.Color.Transparent;
               this.vCheckO.ImageFromIconPack = null;
               this.vCheckO.Location = new System.Drawing.Point(0, 3);
               this.vCheckO.Name = "vCheckO";
               this.vCheckO.Size = new System.Drawing.Size(100, 17);
               this.vCheckO.TabIndex = 1;
               this.vCheckO.Text = "Objectifs";
               this.vToolTip.SetToolTip(this.vCheckO, "Affiche les données sur les objectifs en cours");
               this.vCheckO.UseVisualStyleBackColor = true;
               this.vCheckO.CheckedChanged += new System.EventHandler(this.vCheckO_CheckedChanged);
               // 
               // listeObjectif1
               // 
               this.listeObjectif1.ActiveLecture = false;
               this.listeObjectif1.AllowDrop = true;
               this.listeObjectif1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
               this.listeObjectif1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
               this.listeObjectif1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
               this.listeObjectif1.BCreer = null;
               this.listeObjectif1.BModifier = null;
               this.listeObjectif1.BSelect = null;
               this.listeObjectif1.BSupprimer = null;
               this.listeObjectif1.ColorDisable = System.Drawing.SystemColors.GrayText;
               this.listeObjectif1.ColorFondTotal = System.Drawing.SystemColors.Window;
               this.listeObjectif1.ColorGrille = System.Drawing.Color.LightGray;
               this.listeObjectif1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
               this.listeObjectif1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
               this.listeObjectif1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
               this.listeObjectif1.ColorTotal = System.Drawing.SystemColors.WindowText;
               this.listeObjectif1.ColumnMove = false;
               this.listeObjectif1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bJour,
            this.bObjectif,
            this.bRealiser,
            this.bVariation,
            this.bJour2,
            this.bOjectifAnn_1,
            this.bRaliserAnn_1,
            this.bVariationAnn_1,
            this.bVariationAAnn_1,
            this.bJourC,
            this.bObjectifC,
            this.bRealiserC,
            this.bVariationC,
            this.bJour2C,
            this.bOjectifAnn_1C,
            this.bRaliserAnn_1C,
            this.bVariationAnn_1C,
            this.bVariationAAnn_1C});
               this.listeObjectif1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
               this.listeObjectif1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
               this.listeObjectif1.LigneTotal = true;
               this.listeObjectif1.Location = new System.Drawing.Point(0, 53);
               this.listeObjectif1.Name = "listeObjectif1";
               this.listeObjectif1.SaisieBox = true;
               this.listeObjectif1.SelectNiveauTree = 0;
               this.listeObjectif1.Size = new System.Drawing.Size(770, 88);
               this.listeObjectif1.StyleCase.AddRange(new Listes.BStyle[] {
            this.bSamedi,
            this.bSeparateur});
               this.listeObjectif1.SupHeaderVisible = true;
               this.listeObjectif1.TabIndex = 0;
               this.listeObjectif1.TailleHeader = 20;
               this.listeObjectif1.Tailleligne = 18;
               this.listeObjectif1.TailleSupHeader = 20;
               this.listeObjectif1.Text = "listeObjectif1";
               this.vToolTip.SetToolTip(this.listeObjectif1, "");
               this.listeObjectif1.TreeColumn = null;
               this.listeObjectif1.TypeFormSaisie = "";
               this.listeObjectif1.EventResizeColonne += new System.EventHandler(this.listeObjectif1_EventResizeColonne);
               this.listeObjectif1.ApresRestaureColonnes += new System.EventHandler(this.listeObjectif1_ApresRestaureColonnes);
               this.listeObjectif1.ApresDefautColonne += new System.EventHandler(this.listeObjectif1_ApresDefautColonne);
               this.listeObjectif1.ValideChampSaisie += new Listes.BListView.PEdit(this.listeObjectif1_ValideChampSaisie);
               this.listeObjectif1.ChangeColonneDePlace += new Listes.BListView.PChangeColonneDePlace(this.listeObjectif1_ChangeColonneDePlace);
               this.listeObjectif1.EventAvantGesliste += new System.EventHandler(this.listeObjectif1_EventAvantGesliste);
               this.listeObjectif1.ApresConstructionListe += new Listes.EventBrowse(this.listeObjectif1_ApresConstructionListe);
               // 
               // bJour
               // 
               this.bJour.AutoTrie = false;
               this.bJour.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour.ColForeColor = System.Drawing.Color.Black;
               this.bJour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bJour.FormatChamp = Listes.ColumnCasing.ProcString;
               this.bJour.IconPackImg = null;
               this.bJour.ListView = this.listeObjectif1;
               this.bJour.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bJour.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bJour.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour.Text = "Jour ";
               this.bJour.TitreSuperieur = "Standard";
               this.bJour.Width = 60;
               // 
               // bObjectif
               // 
               this.bObjectif.AutoTrie = false;
               this.bObjectif.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bObjectif.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bObjectif.ColForeColor = System.Drawing.Color.Black;
               this.bObjectif.ColonneEdit = true;
               this.bObjectif.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bObjectif.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bObjectif.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bObjectif.IconPackImg = null;
               this.bObjectif.ListView = this.listeObjectif1;
               this.bObjectif.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bObjectif.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bObjectif.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bObjectif.Text = "Objectif";
               this.bObjectif.TitreSuperieur = "Standard";
               this.bObjectif.TypeSaisie = 1;
               this.bObjectif.Width = 60;
               // 
               // bRealiser
               // 
               this.bRealiser.AutoTrie = false;
               this.bRealiser.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bRealiser.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRealiser.ColForeColor = System.Drawing.Color.Black;
               this.bRealiser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRealiser.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bRealiser.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bRealiser.IconPackImg = null;
               this.bRealiser.ListView = this.listeObjectif1;
               this.bRealiser.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bRealiser.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bRealiser.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRealiser.Text = "Réalisé";
               this.bRealiser.TitreSuperieur = "Standard";
               this.bRealiser.Width = 60;
               // 
               // bVariation
               // 
               this.bVariation.AutoTrie = false;
               this.bVariation.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bVariation.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariation.ColForeColor = System.Drawing.Color.Black;
               this.bVariation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariation.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bVariation.FormatChamp = Listes.ColumnCasing.Pourcentage;
               this.bVariation.IconPackImg = null;
               this.bVariation.ListView = this.listeObjectif1;
               this.bVariation.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bVariation.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bVariation.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariation.Text = "Variation";
               this.bVariation.TitreSuperieur = "Standard";
               this.bVariation.Width = 60;
               // 
               // bJour2
               // 
               this.bJour2.AutoTrie = false;
               this.bJour2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour2.ColForeColor = System.Drawing.Color.Black;
               this.bJour2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour2.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bJour2.FormatChamp = Listes.ColumnCasing.ProcString;
               this.bJour2.IconPackImg = null;
               this.bJour2.ListView = this.listeObjectif1;
               this.bJour2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bJour2.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bJour2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour2.Text = "Jour N-1";
               this.bJour2.TitreSuperieur = "Standard";
               this.bJour2.Width = 60;
               // 
               // bOjectifAnn_1
               // 
               this.bOjectifAnn_1.AutoTrie = false;
               this.bOjectifAnn_1.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bOjectifAnn_1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bOjectifAnn_1.ColForeColor = System.Drawing.Color.Black;
               this.bOjectifAnn_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bOjectifAnn_1.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bOjectifAnn_1.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bOjectifAnn_1.IconPackImg = null;
               this.bOjectifAnn_1.InfoToolTip = "La totalisation se fait sur le mois entier et non sur la sélection ci-dessus";
               this.bOjectifAnn_1.ListView = this.listeObjectif1;
               this.bOjectifAnn_1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bOjectifAnn_1.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bOjectifAnn_1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bOjectifAnn_1.Text = "Objectif N-1";
               this.bOjectifAnn_1.TitreSuperieur = "Standard";
               this.bOjectifAnn_1.Width = 80;
               // 
               // bRaliserAnn_1
               // 
               this.bRaliserAnn_1.AutoTrie = false;
               this.bRaliserAnn_1.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bRaliserAnn_1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRaliserAnn_1.ColForeColor = System.Drawing.Color.Black;
               this.bRaliserAnn_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRaliserAnn_1.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bRaliserAnn_1.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bRaliserAnn_1.IconPackImg = null;
               this.bRaliserAnn_1.InfoToolTip = "La totalisation des réalisations se fait sur le mois entier et non sur la sélecti" +
                   "on ci-dessus";
               this.bRaliserAnn_1.ListView = this.listeObjectif1;
               this.bRaliserAnn_1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bRaliserAnn_1.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bRaliserAnn_1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRaliserAnn_1.Text = "Réalisé N-1";
               this.bRaliserAnn_1.TitreSuperieur = "Standard";
               this.bRaliserAnn_1.Width = 80;
               // 
               // bVariationAnn_1
               // 
               this.bVariationAnn_1.AutoTrie = false;
               this.bVariationAnn_1.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bVariationAnn_1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAnn_1.ColForeColor = System.Drawing.Color.Black;
               this.bVariationAnn_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAnn_1.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bVariationAnn_1.FormatChamp = Listes.ColumnCasing.Pourcentage;
               this.bVariationAnn_1.IconPackImg = null;
               this.bVariationAnn_1.ListView = this.listeObjectif1;
               this.bVariationAnn_1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bVariationAnn_1.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bVariationAnn_1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAnn_1.Text = "Variation N-1";
               this.bVariationAnn_1.TitreSuperieur = "Standard";
               this.bVariationAnn_1.Width = 80;
               // 
               // bVariationAAnn_1
               // 
               this.bVariationAAnn_1.AutoTrie = false;
               this.bVariationAAnn_1.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bVariationAAnn_1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAAnn_1.ColForeColor = System.Drawing.Color.Black;
               this.bVariationAAnn_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAAnn_1.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bVariationAAnn_1.FormatChamp = Listes.ColumnCasing.Pourcentage;
               this.bVariationAAnn_1.IconPackImg = null;
               this.bVariationAAnn_1.ListView = this.listeObjectif1;
               this.bVariationAAnn_1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bVariationAAnn_1.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bVariationAAnn_1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAAnn_1.Text = "Variation N/N-1";
               this.bVariationAAnn_1.TitreSuperieur = "Standard";
               this.bVariationAAnn_1.Width = 90;
               // 
               // bJourC
               // 
               this.bJourC.AutoTrie = false;
               this.bJourC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJourC.ColForeColor = System.Drawing.Color.Black;
               this.bJourC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJourC.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bJourC.FormatChamp = Listes.ColumnCasing.ProcString;
               this.bJourC.IconPackImg = null;
               this.bJourC.Lieur = 1;
               this.bJourC.ListView = this.listeObjectif1;
               this.bJourC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bJourC.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bJourC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJourC.Text = "Jour ";
               this.bJourC.TitreSuperieur = "Cumulé";
               this.bJourC.Width = 60;
               // 
               // bObjectifC
               // 
               this.bObjectifC.AutoTrie = false;
               this.bObjectifC.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bObjectifC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bObjectifC.ColForeColor = System.Drawing.Color.Black;
               this.bObjectifC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bObjectifC.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bObjectifC.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bObjectifC.IconPackImg = null;
               this.bObjectifC.Lieur = 1;
               this.bObjectifC.ListView = this.listeObjectif1;
               this.bObjectifC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bObjectifC.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bObjectifC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bObjectifC.Text = "Objectif";
               this.bObjectifC.TitreSuperieur = "Cumulé";
               this.bObjectifC.Width = 60;
               // 
               // bRealiserC
               // 
               this.bRealiserC.AutoTrie = false;
               this.bRealiserC.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bRealiserC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRealiserC.ColForeColor = System.Drawing.Color.Black;
               this.bRealiserC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRealiserC.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bRealiserC.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bRealiserC.IconPackImg = null;
               this.bRealiserC.Lieur = 1;
               this.bRealiserC.ListView = this.listeObjectif1;
               this.bRealiserC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bRealiserC.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bRealiserC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRealiserC.Text = "Réalisé";
               this.bRealiserC.TitreSuperieur = "Cumulé";
               this.bRealiserC.Width = 60;
               // 
               // bVariationC
               // 
               this.bVariationC.AutoTrie = false;
               this.bVariationC.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bVariationC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationC.ColForeColor = System.Drawing.Color.Black;
               this.bVariationC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationC.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bVariationC.FormatChamp = Listes.ColumnCasing.Pourcentage;
               this.bVariationC.IconPackImg = null;
               this.bVariationC.Lieur = 1;
               this.bVariationC.ListView = this.listeObjectif1;
               this.bVariationC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bVariationC.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bVariationC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationC.Text = "Variation";
               this.bVariationC.TitreSuperieur = "Cumulé";
               this.bVariationC.Width = 60;
               // 
               // bJour2C
               // 
               this.bJour2C.AutoTrie = false;
               this.bJour2C.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour2C.ColForeColor = System.Drawing.Color.Black;
               this.bJour2C.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour2C.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bJour2C.FormatChamp = Listes.ColumnCasing.ProcString;
               this.bJour2C.IconPackImg = null;
               this.bJour2C.Lieur = 1;
               this.bJour2C.ListView = this.listeObjectif1;
               this.bJour2C.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bJour2C.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bJour2C.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bJour2C.Text = "Jour N-1";
               this.bJour2C.TitreSuperieur = "Cumulé";
               this.bJour2C.Width = 60;
               // 
               // bOjectifAnn_1C
               // 
               this.bOjectifAnn_1C.AutoTrie = false;
               this.bOjectifAnn_1C.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bOjectifAnn_1C.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bOjectifAnn_1C.ColForeColor = System.Drawing.Color.Black;
               this.bOjectifAnn_1C.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bOjectifAnn_1C.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bOjectifAnn_1C.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bOjectifAnn_1C.IconPackImg = null;
               this.bOjectifAnn_1C.InfoToolTip = "La totalisation se fait sur le mois entier et non sur la sélection ci-dessus";
               this.bOjectifAnn_1C.Lieur = 1;
               this.bOjectifAnn_1C.ListView = this.listeObjectif1;
               this.bOjectifAnn_1C.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bOjectifAnn_1C.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bOjectifAnn_1C.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bOjectifAnn_1C.Text = "Objectif N-1";
               this.bOjectifAnn_1C.TitreSuperieur = "Cumulé";
               this.bOjectifAnn_1C.Width = 80;
               // 
               // bRaliserAnn_1C
               // 
               this.bRaliserAnn_1C.AutoTrie = false;
               this.bRaliserAnn_1C.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bRaliserAnn_1C.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRaliserAnn_1C.ColForeColor = System.Drawing.Color.Black;
               this.bRaliserAnn_1C.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRaliserAnn_1C.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bRaliserAnn_1C.FormatChamp = Listes.ColumnCasing.Monetaire;
               this.bRaliserAnn_1C.IconPackImg = null;
               this.bRaliserAnn_1C.InfoToolTip = "La totalisation des réalisations se fait sur le mois entier et non sur la sélecti" +
                   "on ci-dessus";
               this.bRaliserAnn_1C.Lieur = 1;
               this.bRaliserAnn_1C.ListView = this.listeObjectif1;
               this.bRaliserAnn_1C.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bRaliserAnn_1C.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bRaliserAnn_1C.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bRaliserAnn_1C.Text = "Réalisé N-1";
               this.bRaliserAnn_1C.TitreSuperieur = "Cumulé";
               this.bRaliserAnn_1C.Width = 80;
               // 
               // bVariationAnn_1C
               // 
               this.bVariationAnn_1C.AutoTrie = false;
               this.bVariationAnn_1C.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bVariationAnn_1C.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAnn_1C.ColForeColor = System.Drawing.Color.Black;
               this.bVariationAnn_1C.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAnn_1C.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bVariationAnn_1C.FormatChamp = Listes.ColumnCasing.Pourcentage;
               this.bVariationAnn_1C.IconPackImg = null;
               this.bVariationAnn_1C.Lieur = 1;
               this.bVariationAnn_1C.ListView = this.listeObjectif1;
               this.bVariationAnn_1C.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bVariationAnn_1C.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bVariationAnn_1C.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAnn_1C.Text = "Variation N-1";
               this.bVariationAnn_1C.TitreSuperieur = "Cumulé";
               this.bVariationAnn_1C.Width = 80;
               // 
               // bVariationAAnn_1C
               // 
               this.bVariationAAnn_1C.AutoTrie = false;
               this.bVariationAAnn_1C.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.bVariationAAnn_1C.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAAnn_1C.ColForeColor = System.Drawing.Color.Black;
               this.bVariationAAnn_1C.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAAnn_1C.ForeColor = System.Drawing.SystemColors.ControlText;
               this.bVariationAAnn_1C.FormatChamp = Listes.ColumnCasing.Pourcentage;
               this.bVariationAAnn_1C.IconPackImg = null;
               this.bVariationAAnn_1C.Lieur = 1;
               this.bVariationAAnn_1C.ListView = this.listeObjectif1;
               this.bVariationAAnn_1C.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
               this.bVariationAAnn_1C.SAlign = System.Drawing.ContentAlignment.MiddleCenter;
               this.bVariationAAnn_1C.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
               this.bVariationAAnn_1C.Text = "Variation N/N-1";
               this.bVariationAAnn_1C.TitreSuperieur = "Cumulé";
               this.bVariationAAnn_1C.Width = 90;
               // 
               // vTabGrapheMois
               // 
               this.vTabGrapheMois.Controls.Add(this.statistiqueMois);
               this.vTabGrapheMois.Location = new System.Drawing.Point(4, 22);
               this.vTabGrapheMois.Name = "vTabGrapheMois";
               this.vTabGrapheMois.Size = new System.Drawing.Size(770, 141);
               this.vTabGrapheMois.TabIndex = 1;
               this.vTabGrapheMois.Text = "Graphique des objectifs";
               this.vToolTip.SetToolTip(this.vTabGrapheMois, "");
               // 
               // statistiqueMois
               // 
               this.statistiqueMois.BackColor = System.Drawing.SystemColors.Control;
               this.statistiqueMois.Dock = System.Windows.Forms.DockStyle.Fill;
               this.statistiqueMois.Location = new System.Drawing.Point(0, 0);
               this.statistiqueMois.Name = "statistiqueMois";
               this.statistiqueMois.Size = new System.Drawing.Size(770, 141);
               this.statistiqueMois.TabIndex = 0;
               this.vToolTip.SetToolTip(this.statistiqueMois, "");
               // 
               // vTabGrapheAnnee
               // 
               this.vTabGrapheAnnee.Controls.Add(this.statistiqueAnnee);
               this.vTabGrapheAnnee.Location = new System.Drawing.Point(4, 22);
               this.vTabGrapheAnnee.Name = "vTabGrapheAnnee";
               this.vTabGrapheAnnee.Size = new System.Drawing.Size(770, 141);
               this.vTabGrapheAnnee.TabIndex = 2;
               this.vTabGrapheAnnee.Text = "Graphique des objectifs sur l\'année";
               this.vToolTip.SetToolTip(this.vTabGrapheAnnee, "");
               // 
               // statistiqueAnnee
               // 
               this.statistiqueAnnee.BackColor = System.Drawing.SystemColors.Control;
               this.statistiqueAnnee.Dock = System.Windows.Forms.DockStyle.Fill;
               this.statistiqueAnnee.Location = new System.Drawing.Point(0, 0);
               this.statistiqueAnnee.Name = "statistiqueAnnee";
               this.statistiqueAnnee.Size = new System.Drawing.Size(770, 141);
               this.statistiqueAnnee.TabIndex = 1;
               this.vToolTip.SetToolTip(this.statistiqueAnnee, "");
               // 
               // vTagLabel
               // 
               this.vTagLabel.AutoSize = true;
               this.vTagLabel.BackColor = System.Drawing.Color.Transparent;
               this.vTagLabel.ForeColor = System.Drawing.SystemColors.WindowText;
               this.vTagLabel.Location = new System.Drawing.Point(11, 15);
               this.vTagLabel.Name = "vTagLabel";
               this.vTagLabel.Size = new System.Drawing.Size(53, 13);
               this.vTagLabel.TabIndex = 9;
               this.vTagLabel.Text = "Magasin :";
               this.vToolTip.SetToolTip(this.vTagLabel, "");
               // 
               // avVendeur
               // 
               this.avVendeur.BackColor = System.Drawing.SystemColors.Control;
               this.avVendeur.HideCheckBox = true;
               this.avVendeur.Intitule = "&Vendeur";
               this.avVendeur.Location = new System.Drawing.Point(70, 11);
               this.avVendeur.LongueurIntitule = 0;
               this.avVendeur.MinimumSize = new System.Drawing.Size(174, 0);
               this.avVendeur.Name = "avVendeur";
               this.avVendeur.Size = new System.Drawing.Size(240, 21);
               this.avVendeur.TabIndex = 10;
               this.vToolTip.SetToolTip(this.avVendeur, "Sélectionner le vendeur");
               this.avVendeur.DataChanged += new System.EventHandler(this.avMagasin_DataChanged);
               // 
               // vCheckTout
               // 
               this.vCheckTout.BackColor = System.Drawing.Color.Transparent;
               this.vCheckTout.ImageFromIconPack = null;
               this.vCheckTout.Location = new System.Drawing.Point(316, 14);
               this.vCheckTout.Name = "vCheckTout";
               this.vCheckTout.Size = new System.Drawing.Size(100, 17);
               this.vCheckTout.TabIndex = 11;
               this.vCheckTout.Text = "Tous";
               this.vToolTip.SetToolTip(this.vCheckTout, "La somme de tous les éléments");
               this.vCheckTout.UseVisualStyleBackColor = true;
               this.vCheckTout.CheckedChanged += new System.EventHandler(this.vCheckTout_CheckedChanged);
               // 
               // SaisieObjectifs
               // 
               this.AcceptButton = this.vOk;
               this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.CancelButton = this.vFermer;
               this.ClientSize = new System.Drawing.Size(800, 453);
               this.Controls.Add(this.vCheckTout);
               this.Controls.Add(this.avVendeur);
               this.Controls.Add(this.avMagasin);
               this.Controls.Add(this.vTagLabel);
               this.Controls.Add(this.vPanel1);
               this.Controls.Add(this.vSeparator2);
               this.Controls.Add(this.vOk);
               this.Controls.Add(this.vFermer);
               this.Controls.Add(this.vSplitContainer1);
               this.MinimumSize = new System.Drawing.Size(690, 383);
               this.Name = "SaisieObjectifs";
               this.Text = "Saisie des objectifs magasins";
               this.vToolTip.SetToolTip(this, "");
               this.ApresLectureXml += new System.EventHandler(this.SaisieObjectifs_ApresLectureXml);
               this.AvantSauvegardXml += new System.EventHandler(this.SaisieObjectifs_AvantSauvegardXml);
               this.vPanel1.ResumeLayout(false);
               this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
               this.vRetractGroup21.ResumeLayout(false);
               this.vRetractGroup21.PerformLayout();
               this.vTabControl1.ResumeLayout(false);
               this.vTabReport.ResumeLayout(false);
               this.vGroupBoxNmoins1.ResumeLayout(false);
               this.vGroupBoxNmoins1.PerformLayout();
               this.vGroupBox1.ResumeLayout(false);
               this.vGroupBox1.PerformLayout();
               this.vTabSJour.ResumeLayout(false);
               this.vGroupBox2.ResumeLayout(false);
               this.vTabMagasin.ResumeLayout(false);
               this.vTabVendeur.ResumeLayout(false);
               this.vTabDispatchMags.ResumeLayout(false);
               this.vTabDispatchMags.PerformLayout();
               this.vSplitContainer1.Panel1.ResumeLayout(false);
               this.vSplitContainer1.Panel2.ResumeLayout(false);
               this.vSplitContainer1.ResumeLayout(false);
               this.vTabControlObjectif.ResumeLayout(false);
               this.vTabObjectif.ResumeLayout(false);
               this.vTabGrapheMois.ResumeLayout(false);
               this.vTabGrapheAnnee.ResumeLayout(false);
               this.ResumeLayout(false);
               this.PerformLayout();

        }
		#endregion

        #endregion

        #endregion

        /// <summary>
        /// The source entity and period apply only when copying from a selection.
        /// </summary>
        private void vRSelection_CheckedChanged(object sender, EventArgs e)
        {
            // Selection mode needs a source entity and a source month; N-1 mode takes both from
            // the already loaded N-1 set.
            if (vRSelection.Checked)
            {
                // The source picker and period are used only for selection.
                avRechFileObjCopie.Enabled = true;
                // Both source controls switch together with the radio.
                avDateObjCopieMag.Enabled = true;
            }
            else
            {
                // Disabled when copying from N-1.
                avRechFileObjCopie.Enabled = false;
                avDateObjCopieMag.Enabled = false;
            }
        }

        /// <summary>
        /// Applies a typed target.
        /// </summary>
        private void listeObjectif1_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            // The row is found by its date key, and the value comes from the edit control.
            DateTime date = (DateTime)listeObjectif1.GetChampDeReference(e.Ligne);
            // The new value is written to the data first. The totals and cumulative values below
            // are read back from it.
            _CurrentObjectifs.ModifierObjectif(_NoEntite, date, Convert.ToDecimal(((object[])listeObjectif1.ControlSaisies[1].Donnee)[0]));
            ((object[])listeObjectif1.donneeTotal.data[bObjectif.Index].Donnees)[0] = _CurrentObjectifs[_NoEntite].TotalObjectifsToDo;
            ((object[])listeObjectif1.donneeTotal.data[bObjectifC.Index].Donnees)[0] = _CurrentObjectifs[_NoEntite].TotalObjectifsToDo;
            // The row shows the typed value.
            listeObjectif1.Items[e.Ligne].data[bObjectif.Index].donnee = listeObjectif1.ControlSaisies[1].Donnee;

            // Edits change one day, but every later cumulative target depends on it, so the whole
            // cumulative column is summed again in row order.
            _TotalCumulObjToDoA = 0;
            // Each row's date comes from its bJourC cell, which LigneManage set to the row's own
            // date.
            for (int cpt = 0; cpt < listeObjectif1.Items.Count; cpt++)
            {
                // Dates are read from the rows in order.
                DateTime dateC = (DateTime)((object[])listeObjectif1.Items[cpt].data[bJourC.Index].Donnees)[0];
                // Each date's target is read from the data, not from the cell text.
                _TotalCumulObjToDoA += _CurrentObjectifs[_NoEntite, dateC].ObjectifToDo;
                ((object[])listeObjectif1.Items[cpt].data[bObjectifC.Index].Donnees)[0] = _TotalCumulObjToDoA;
                // The cumulative variations of this row depend on the new cumulative target.
                _CalculSurLaLigne(listeObjectif1.Items[cpt]);
            }

            // The total row's variations are refreshed too.
            _CalculSurLaLigne(listeObjectif1.donneeTotal);
            // Repaint.
            listeObjectif1.Invalidate();
        }

        /// <summary>
        /// Sets the entity and its store settings.
        /// </summary>
        private void ChangeEntite(string NoEntite)
        {
            // The new entity number.
            _NoEntite = NoEntite;
            // Called after _NoEntite changes, so a derived class can look up the store that
            // matches the new entity.
            InfosMagasin info = GetCurrentMagasin();
            // Without store information there is no currency symbol, and all seven days are
            // treated as open.
            if (info != null)
            {
                // The symbol and opening days come from the chosen store.
                _SymboleMonetaire = info.Monnaie.Symbole;
                // These opening days decide which dates become rows at the next load.
                _JoursOuverture = info.JourOuvertures;
            }
            else
            {
                // With an empty symbol, money cells carry no currency text.
                _SymboleMonetaire = "";
                // All seven flags are set, so every day of the month becomes a row.
                _JoursOuverture = FormatDate.JourBase.Dimanche | FormatDate.JourBase.Lundi | FormatDate.JourBase.Mardi | FormatDate.JourBase.Mercredi | FormatDate.JourBase.Jeudi | FormatDate.JourBase.Vendredi | FormatDate.JourBase.Samedi;
            }
            // Derived classes update the list's save name here.
            UpdateBrowseName();
        }

        /// <summary>
        /// Overridden to rename the list.
        /// </summary>
        protected virtual void UpdateBrowseName()
        { }

        /// <summary>
        /// Sets one target on chosen weekdays.
        /// </summary>
        private void vApSJour_Click(object sender, EventArgs e)
        {
            // Close open edits first.
            listeObjectif1.AnnuleSaisie();

            // The value is read once on the form's thread before the loop.
            decimal Value = vSaisieJObjectif.Value;
            // Only days present in the list are changed.
            foreach (DateTime date in listeObjectif1.Liste)
            {
                // DaysList has the form ",0,1,2,", with commas around each DayOfWeek number.
                // Searching ",n" finds day n. For example, Saturday is 6 and is found as ",6".
                if (avSelectDays1.DaysList.IndexOf(String.Format(",{0}", (int)date.DayOfWeek)) >= 0)
                {
                    // Days left unselected keep their target, and nothing reaches the database
                    // until Sauvegarde.
                    _CurrentObjectifs.ModifierObjectif(_NoEntite, date, Value);
                }
            }
            // The list is rebuilt so the new targets and cumulative values show.
            listeObjectif1.GeneListeNonThread();
        }

        /// <summary>
        /// Copies the month to other stores.
        /// </summary>
        private void vDupliquation_Click(object sender, EventArgs e)
        {
            // Close open edits first.
            listeObjectif1.AnnuleSaisie();
            // GetListMags returns the selected stores.
            List<string> listEntites = avMultiMag1.GetListMags();
            // The entity being shown is taken out of the targets, so it is never copied onto
            // itself.
            listEntites.Remove(_NoEntite);
            // The period is the displayed month.
            DateTime dateDebut = FormatDate.PremierJourDuMois(avDate.Date);
            // Both dates are taken on the form's thread before the task starts.
            DateTime dateFin = FormatDate.DernierJourDuMois(avDate.Date);

            Traitment trait = new Traitment(LoadPack.Translate("Copier la sélection sur les autres objectifs..."));
            // Runs in the background; each target entity is loaded, overwritten and saved on its
            // own.
            trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // An empty selection, or one that held only the current entity, sends nothing.
                foreach (string noEnt in listEntites)
                {
                    // One set per target entity.
                    ManageObjectifs curObjectifs = new ManageObjectifs(_CurrentObjectifs.TypeObjectif);
                    // Each target entity's month is loaded before copying. The save then holds
                    // only the differences from what is stored.
                    curObjectifs.LoadObjectifs(Source, SGBDM.ListeConnexions, dateDebut, dateFin, false, new string[] { noEnt });
                    // Copies the current entity's in-memory targets, including edits not yet
                    // saved.
                    curObjectifs[noEnt].CopyFrom(_CurrentObjectifs[_NoEntite]);

                    // Only changes are sent.
                    Instructions saveInstructions = curObjectifs.Sauvegarde(Source, SGBDM.ListeConnexions);

                    // An entity that already stores the same values produces no instructions and
                    // no message.
                    if (saveInstructions.Count > 0)
                    {
                        // Send this entity's changes.
                        RepMessage answer = SGBDM.SendToReplicateur(Source, saveInstructions);
                        if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        {
                            // The first replication failure stops the loop. Entities already sent
                            // keep their copy.
                            throw new RepException(answer);
                        }
                    }
                }
            };

            // No completion handler is attached, so the displayed month is not reloaded after
            // copying.
            trait.BeginExecute(this);
        }

        /// <summary>
        /// Copies the month to other sellers.
        /// </summary>
        private void vButtonDVendeur_Click(object sender, EventArgs e)
        {
            // Close open edits first.
            listeObjectif1.AnnuleSaisie();
            // GetListVendeurs returns the selected sellers.
            List<string> listEntites = avMultiVd1.GetListVendeurs();
            // The current seller is not a target.
            listEntites.Remove(_NoEntite);
            // Same month for sellers.
            DateTime dateDebut = FormatDate.PremierJourDuMois(avDate.Date);
            DateTime dateFin = FormatDate.DernierJourDuMois(avDate.Date);

            Traitment trait = new Traitment(LoadPack.Translate("Copier la sélection sur les autres objectifs..."));
            // Same steps as vDupliquation_Click, with sellers as the targets.
            trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // An empty selection, or one that held only the current seller, sends nothing.
                foreach (string noEnt in listEntites)
                {
                    // One set per target seller.
                    ManageObjectifs curObjectifs = new ManageObjectifs(_CurrentObjectifs.TypeObjectif);
                    // Load the target seller's month.
                    curObjectifs.LoadObjectifs(Source, SGBDM.ListeConnexions, dateDebut, dateFin, false, new string[] { noEnt });
                    // Copies the current entity's in-memory targets.
                    curObjectifs[noEnt].CopyFrom(_CurrentObjectifs[_NoEntite]);

                    // Only changes are sent.
                    Instructions saveInstructions = curObjectifs.Sauvegarde(Source, SGBDM.ListeConnexions);

                    if (saveInstructions.Count > 0)
                    {
                        // Send this seller's changes.
                        RepMessage answer = SGBDM.SendToReplicateur(Source, saveInstructions);
                        if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        {
                            // Stops at the first failure.
                            throw new RepException(answer);
                        }
                    }
                }
            };

            // No reload follows; the current seller's own list is not touched by this copy.
            trait.BeginExecute(this);
        }

        /// <summary>
        /// Fills the month from N-1 or another entity.
        /// </summary>
        private void vApRepoter_Click(object sender, EventArgs e)
        {
            // Close open edits first.
            listeObjectif1.AnnuleSaisie();
            // The entry is a percentage. For example, 110 gives a factor of 1.1 and 100 keeps the
            // values unchanged.
            decimal pourcent = vNmoins1.Value / 100;

            // N-1 mode works from the loaded _AN1Objectifs on the form's thread, so no task is
            // needed.
            if (vRAnnee_1.Checked)
            {
                foreach (DateTime date in listeObjectif1.Liste)
                {
                    DateTime dateComp = date;
                    // Picks the N-1 source date the same way LigneManage picks the date it
                    // displays. What is copied therefore matches the N-1 column shown.
                    if (vCheckMJ.Checked)
                        dateComp = TemplateObjet.API.FormatDate.MemeJourAnn_1(date);
                    else
                        dateComp = date.AddYears(-1);
                    // Targets or achieved sales, scaled by the factor.
                    if (vRObjectif.Checked)
                        _CurrentObjectifs.ModifierObjectif(_NoEntite, date, _AN1Objectifs[_NoEntite][dateComp].ObjectifToDo * pourcent);
                    else
                        _CurrentObjectifs.ModifierObjectif(_NoEntite, date, _AN1Objectifs[_NoEntite][dateComp].ObjectifDone * pourcent);
                }
                // Copying from N-1 needs no database read, so it runs directly and returns.
                listeObjectif1.GeneListeNonThread();
                // Returning here keeps selection mode from running as well.
                return;
            }

            // With neither radio checked nothing happens.
            if (vRSelection.Checked)
            {
                // Stops without copying if the chosen source entity does not exist.
                if (!avRechFileObjCopie.CheckMustExist(true))
                    return;

                // The controls are read before starting the task, so the background code does not
                // touch them.
                string copyNoEntite = avRechFileObjCopie.Choix;
                // The source month starts on its first day.
                DateTime copyDate = FormatDate.PremierJourDuMois(avDateObjCopieMag.Date);
                // Chooses between copying targets or achieved sales.
                bool copyObjectif = vRObjectif.Checked;
                // The factor is captured for the task.
                decimal taux = pourcent;

                // Created without a progress message, unlike most tasks in this form.
                Traitment trait = new Traitment();
                trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    // With no displayed days there is no first weekday to align on, so nothing is
                    // copied.
                    if (listeObjectif1.Liste.Count == 0)
                        return;
                    // Moves the source date forward to the weekday of the first displayed day.
                    // Each copied day then keeps its weekday. For example, if the source month
                    // starts on a Wednesday and the list starts on a Monday, the copy starts on
                    // the following Monday, five days later.
                    while (copyDate.DayOfWeek != listeObjectif1.Liste[0].DayOfWeek)
                        copyDate = copyDate.AddDays(1);
                    // The loader keeps the current type.
                    ManageObjectifs copyObjectifs = new ManageObjectifs(_CurrentObjectifs.TypeObjectif);
                    // Thirty-eight days cover the weekday shift of up to six days plus a month of
                    // up to thirty-one days. So every source date reached in the loop below lies
                    // inside the loaded range.
                    copyObjectifs.LoadObjectifs(Source, SGBDM.ListeConnexions, copyDate, copyDate.AddDays(38), false, new string[] { copyNoEntite });

                    // Clears the current entity's targets before copying, so days with no source
                    // value end up empty rather than keeping their old target.
                    _CurrentObjectifs.Empty(_NoEntite);
                    // The first step adds zero days, so the first displayed day takes the aligned
                    // source date itself.
                    DateTime oldDate = listeObjectif1.Liste[0];
                    // Only days in the list receive a value; closed days stay empty after the
                    // Empty call above.
                    foreach (DateTime date in listeObjectif1.Liste)
                    {
                        // Advances the source date by the gap between two consecutive displayed
                        // days. Closed days that the list skips are skipped the same way in the
                        // source period. For example, a gap from Saturday to Monday moves the
                        // source date two days.
                        copyDate = copyDate.AddDays(((TimeSpan)(date - oldDate)).TotalDays);
                        // Copy targets or achieved sales, scaled.
                        if (copyObjectif)
                            _CurrentObjectifs.ModifierObjectif(_NoEntite, date, copyObjectifs[copyNoEntite, copyDate].ObjectifToDo * taux);
                        else
                            _CurrentObjectifs.ModifierObjectif(_NoEntite, date, copyObjectifs[copyNoEntite, copyDate].ObjectifDone * taux);
                        // The next gap starts from this day.
                        oldDate = date;
                    }
                };
                // The list is rebuilt only after a successful copy.
                trait.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // Rebuild on success only.
                    if (Error == null)
                    {
                        // The rebuild shows the copied targets with their new running totals.
                        listeObjectif1.GeneListeNonThread();
                    }
                };
                trait.BeginExecute(this);
            }
        }

        /// <summary>
        /// Spreads store targets over sellers.
        /// </summary>
        private void vButtonVentilObj_Click(object sender, EventArgs e)
        {
            // Close open edits first.
            listeObjectif1.AnnuleSaisie();
            // Sellers chosen on the spreading tab.
            List<string> listEntites = avMultiVendeurs1.GetListVendeurs();
            // The spread covers the displayed month.
            DateTime dateDebut = FormatDate.PremierJourDuMois(avDate.Date);
            DateTime dateFin = FormatDate.DernierJourDuMois(avDate.Date);
            // The percentage applies to every selected seller.
            decimal perc = vVentilObjPerc.Value;

            Traitment trait = new Traitment(LoadPack.Translate("Ventiler les objectifs magasins sur les vendeurs séléctionnés..."));
            // The task reads seller data, loads the stores' targets, then writes and saves each
            // seller's share in turn.
            trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // Seller information is read inside the task.
                InfosVendeurs _InfosVendeurs = InfosVendeur.CreateFromBase(Source, SGBDM.ListeConnexions, SGBDM.Magasins);
                // Vds and Mags grow in step, one entry each for every seller that has a store.
                List<InfosVendeur> Vds = new List<InfosVendeur>();
                List<string> Mags = new List<string>();
                foreach (string noEnt in listEntites)
                {
                    // A number with no matching seller gives no seller and is dropped by the check
                    // below.
                    InfosVendeur Vd = _InfosVendeurs.GetByNo(noEnt);
                    // Sellers without a store cannot receive a share and are left out of both
                    // lists.
                    if (Vd != null && Vd.Magasin != null)
                    {
                        Vds.Add(Vd);
                        // The store list may hold duplicates.
                        Mags.Add(Vd.Magasin.NoMagasin);
                    }
                }

                // Loaded as store targets, whatever the form's own type, because the values spread
                // are the stores' targets.
                ManageObjectifs curObjectifs = new ManageObjectifs(ManageObjectifs.TypesObjectif.Magasin);
                // Load the stores' targets for the month.
                curObjectifs.LoadObjectifs(Source, SGBDM.ListeConnexions, dateDebut, dateFin, false, Mags.ToArray());

                // The store set is loaded once and only read in this loop, while each seller gets
                // a set of its own.
                foreach (InfosVendeur Vd in Vds)
                {
                    // One set per seller, saved separately.
                    ManageObjectifs curObjectifsVend = new ManageObjectifs(_CurrentObjectifs.TypeObjectif);
                    // The seller's stored month is loaded first, so the save sends only
                    // differences.
                    curObjectifsVend.LoadObjectifs(Source, SGBDM.ListeConnexions, dateDebut, dateFin, false, new string[] { Vd.NoVendeur });

                    // Example: with three selected sellers, two on one store and one on another,
                    // nb is 2 for each seller of the first store and 1 for the other.
                    decimal nb = 0;
                    // Counts the selected sellers attached to the same store as Vd, Vd included.
                    // The store target is then split evenly among them.
                    foreach (InfosVendeur vd in Vds)
                    {
                        // Sellers without a store are not counted.
                        if (Vd.Magasin != null)
                            if (Vd.Magasin.IsSameEntity(vd.Magasin))
                                nb++;
                    }

                    // A seller is processed only when at least one seller shares its store.
                    if (nb != 0)
                    {
                        // The seller's month is cleared first, so days without a store target do
                        // not keep an old seller target.
                        curObjectifsVend.Empty(Vd.NoVendeur);

                        // The days used are those displayed, that is, the current entity's opening
                        // days.
                        foreach (DateTime date in listeObjectif1.Liste)
                        {
                            // Each day reads the store target for that date from the shared store
                            // set.
                            if (Vd.Magasin != null)
                            {
                                // The store's target for that day.
                                decimal obj = curObjectifs[Vd.Magasin.NoMagasin, date].ObjectifToDo;
                                // The store's daily target is scaled by the percentage and shared
                                // among the store's selected sellers. For example, a target of
                                // 1000 at 100 % with 4 sellers gives each seller 250. At 50 % each
                                // seller gets 125.
                                decimal newObj = obj * perc / nb / 100;
                                // Written as the seller's target.
                                curObjectifsVend.ModifierObjectif(Vd.NoVendeur, date, newObj);
                            }
                        }

                        // Only changes are sent.
                        Instructions saveInstructions = curObjectifsVend.Sauvegarde(Source, SGBDM.ListeConnexions);

                        // A seller whose share equals what is stored sends nothing.
                        if (saveInstructions.Count > 0)
                        {
                            // Send the seller's changes.
                            RepMessage answer = SGBDM.SendToReplicateur(Source, saveInstructions);
                            if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                            {
                                // Throwing stops the remaining sellers. Because of the Error check
                                // below, the form is then not reloaded.
                                throw new RepException(answer);
                            }
                        }
                    }
                }
            };

            trait.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                // On success the displayed month is read again from the database.
                if (Error == null)
                {
                    // Reload after spreading so the list shows what was written, in case the
                    // current entity was among the targets.
                    LoadObjectifs(avDate.Date);
                }
            };

            trait.BeginExecute(this);
        }

        /// <summary>
        /// The mapping moves every N-1 date, so the list is rebuilt rather than only repainted.
        /// </summary>
        private void vCheckMJ_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while _CalculCheck sets the boxes.
            if (_Action)
            {
                listeObjectif1.GeneListeNonThread();
            }
        }

        /// <summary>
        /// Variations depend on this box, so the list is rebuilt.
        /// </summary>
        private void vCheckRelatif_CheckedChanged(object sender, EventArgs e)
        {
            // The check only acts while _Action is true, so settings restored in ApresLectureXml
            // before _CalculCheck do not rebuild the list early.
            if (_Action)
            {
                listeObjectif1.GeneListeNonThread();
            }
        }

        /// <summary>
        /// Ignored while _CalculCheck sets the boxes.
        /// </summary>
        private void vCheckO_CheckedChanged(object sender, EventArgs e)
        {
            // Column changes are ignored until _CalculCheck has set _Action.
            if (!_Action)
                return;

            if (vCheckO.Checked)
            {
                // Montrer and Cacher act on one column each; the list is repainted once at the
                // end.
                bJour.Montrer();
                bObjectif.Montrer();
                bRealiser.Montrer();
                bVariation.Montrer();
            }
            else
            {
                bJour.Cacher();
                bObjectif.Cacher();
                bRealiser.Cacher();
                bVariation.Cacher();
            }

            // The N/N-1 column compares both groups, so it is shown only when both are shown.
            if (vCheckO.Checked && vCheckOn.Checked)
            {
                bVariationAAnn_1.Montrer();
            }
            else
            {
                bVariationAAnn_1.Cacher();
            }

            // Repaint after columns change.
            listeObjectif1.Invalidate();
        }

        /// <summary>
        /// Same for N-1 columns.
        /// </summary>
        private void vCheckOn_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the other column boxes.
            if (!_Action)
                return;

            if (vCheckOn.Checked)
            {
                bJour2.Montrer();
                bOjectifAnn_1.Montrer();
                bRaliserAnn_1.Montrer();
                bVariationAnn_1.Montrer();
            }
            else
            {
                bJour2.Cacher();
                bOjectifAnn_1.Cacher();
                bRaliserAnn_1.Cacher();
                bVariationAnn_1.Cacher();
            }

            if (vCheckO.Checked && vCheckOn.Checked)
            {
                bVariationAAnn_1.Montrer();
            }
            else
            {
                bVariationAAnn_1.Cacher();
            }

            // Repaint after columns change.
            listeObjectif1.Invalidate();
        }

        /// <summary>
        /// Same for cumulative columns.
        /// </summary>
        private void vCheckC_CheckedChanged(object sender, EventArgs e)
        {
            // Cumulative group handler, with the same guard.
            if (!_Action)
                return;

            if (vCheckC.Checked)
            {
                bJourC.Montrer();
                bObjectifC.Montrer();
                bRealiserC.Montrer();
                bVariationC.Montrer();
            }
            else
            {
                bJourC.Cacher();
                bObjectifC.Cacher();
                bRealiserC.Cacher();
                bVariationC.Cacher();
            }

            // Same rule for the cumulative N/N-1 column.
            if (vCheckC.Checked && vCheckCn.Checked)
            {
                bVariationAAnn_1C.Montrer();
            }
            else
            {
                bVariationAAnn_1C.Cacher();
            }

            // Repaint after columns change.
            listeObjectif1.Invalidate();
        }

        /// <summary>
        /// Same for cumulative N-1 columns.
        /// </summary>
        private void vCheckCn_CheckedChanged(object sender, EventArgs e)
        {
            // Cumulative N-1 group handler, with the same guard.
            if (!_Action)
                return;

            if (vCheckCn.Checked)
            {
                bJour2C.Montrer();
                bOjectifAnn_1C.Montrer();
                bRaliserAnn_1C.Montrer();
                bVariationAnn_1C.Montrer();
            }
            else
            {
                bJour2C.Cacher();
                bOjectifAnn_1C.Cacher();
                bRaliserAnn_1C.Cacher();
                bVariationAnn_1C.Cacher();
            }

            if (vCheckC.Checked && vCheckCn.Checked)
            {
                bVariationAAnn_1C.Montrer();
            }
            else
            {
                bVariationAAnn_1C.Cacher();
            }

            // Repaint after columns change.
            listeObjectif1.Invalidate();
        }

        /// <summary>
        /// Restores the user options after the layout is read.
        /// </summary>
        private void SaisieObjectifs_ApresLectureXml(object sender, EventArgs e)
        {
            // Default is true when no saved value exists.
            vCheckMJ.Checked = (bool)CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "CheckMJ", true);
            // Relative mode defaults to false, so variations start as plain ratios.
            vCheckRelatif.Checked = (bool)CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "CheckRelatif", false);

            // The boxes are set from the restored columns before the first load.
            _CalculCheck();

            // An empty or "0" choice means no entity is selected, so the entity is not changed.
            if (Choix() != "" && Choix() != "0") ChangeEntite(Choix());

            // Load the displayed month.
            LoadObjectifs(avDate.Date);
        }

        /// <summary>
        /// Example: three of the four columns shown gives Indeterminate.
        /// </summary>
        private void _CheckBoxState(VCheckBox CB, int cpt)
        {
            // Maps the shown-column count to a checkbox state.
            switch (cpt)
            {
                // Four columns per group. None shown unchecks the box, all four shown checks it,
                // and anything between is indeterminate.
                case 0:
                    CB.CheckState = CheckState.Unchecked;
                    break;
                case 4:
                    CB.CheckState = CheckState.Checked;
                    break;
                default:
                    CB.CheckState = CheckState.Indeterminate;
                    break;
            }
        }

        /// <summary>
        /// Syncs the boxes and sort choice with the columns.
        /// </summary>
        private void _CalculCheck()
        {
            // While _Action is false, the checkbox handlers return early. Setting the boxes here
            // then does not show or hide columns in turn.
            _Action = false;

            // Count shown columns per group.
            int cpt = 0;
            // A column counts as shown when IsCacher is false; the same four-step count repeats
            // for each group.
            if (!bJour.IsCacher()) cpt++;
            if (!bObjectif.IsCacher()) cpt++;
            if (!bRealiser.IsCacher()) cpt++;
            if (!bVariation.IsCacher()) cpt++;
            // vCheckO reflects the plain current group.
            _CheckBoxState(vCheckO, cpt);

            cpt = 0;
            if (!bJour2.IsCacher()) cpt++;
            if (!bOjectifAnn_1.IsCacher()) cpt++;
            if (!bRaliserAnn_1.IsCacher()) cpt++;
            if (!bVariationAnn_1.IsCacher()) cpt++;
            _CheckBoxState(vCheckOn, cpt);

            cpt = 0;
            if (!bJourC.IsCacher()) cpt++;
            if (!bObjectifC.IsCacher()) cpt++;
            if (!bRealiserC.IsCacher()) cpt++;
            if (!bVariationC.IsCacher()) cpt++;
            _CheckBoxState(vCheckC, cpt);

            cpt = 0;
            if (!bJour2C.IsCacher()) cpt++;
            if (!bOjectifAnn_1C.IsCacher()) cpt++;
            if (!bRaliserAnn_1C.IsCacher()) cpt++;
            if (!bVariationAnn_1C.IsCacher()) cpt++;
            _CheckBoxState(vCheckCn, cpt);

            Boolean TrieOk = true;
            // The current column order is compared with each fast-sort order to show the matching
            // choice in the combo box.
            foreach (TrieRapide tr in Enum.GetValues(typeof(TrieRapide)))
            {
                // Assume a match until a column differs.
                TrieOk = true;
                // Assumes each order holds as many entries as the list has columns, eighteen here.
                for (int cptcol = 0; cptcol < listeObjectif1.Columns.Count; cptcol++)
                {
                    // Position by position comparison.
                    if (listeObjectif1.Columns[cptcol] != _Buffer[(int)tr][cptcol])
                    {
                        // The first mismatch ends the comparison for this order.
                        TrieOk = false;
                        break;
                    }
                }
                // Select the matching order.
                if (TrieOk) vTrie.SelectedItem = tr;
            }

            if (!TrieOk) vTrie.SelectedItem = null;

            // The handlers are reactivated only once every box reflects the columns.
            _Action = true;
        }

        /// <summary>
        /// Stores the user options.
        /// </summary>
        private void SaisieObjectifs_AvantSauvegardXml(object sender, EventArgs e)
        {
            // These two options are stored per user under the form's save name and restored in
            // ApresLectureXml.
            CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "CheckMJ", vCheckMJ.Checked);
            CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "CheckRelatif", vCheckRelatif.Checked);
        }

        /// <summary>
        /// A restored layout can hide or reorder columns, so the boxes and the sort choice are
        /// computed again.
        /// </summary>
        private void listeObjectif1_ApresRestaureColonnes(object sender, EventArgs e)
        {
            // Column restore resyncs the boxes.
            _CalculCheck();
        }

        private void listeObjectif1_ApresDefautColonne(object sender, EventArgs e)
        {
            // Default columns resync the boxes.
            _CalculCheck();
        }

        private void listeObjectif1_EventResizeColonne(object sender, EventArgs e)
        {
            // Resize and move events during _CalculCheck itself are ignored.
            if (!_Action)
                return;

            // Hidden columns may change on resize.
            _CalculCheck();
        }

        private void listeObjectif1_ChangeColonneDePlace(object sender, EventArgsColonneChange e)
        {
            if (!_Action)
                return;

            // Moving columns may change the sort match.
            _CalculCheck();
        }

        /// <summary>
        /// Derived classes may return a request for the month.
        /// </summary>
        protected virtual string RequestMois()
        {
            // The base returns an empty string.
            return "";
        }

        /// <summary>
        /// Moving to the list tab does nothing, since CalculGraph only works when a graph tab is
        /// selected.
        /// </summary>
        private void vTabControlObjectif_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refresh the graph for the newly selected tab.
            CalculGraph(avDate.Date, vCheckTout.Checked, Choix());
        }

        /// <summary>
        /// Affiche les données
        /// </summary>
        private void LigneManage(List<DateTime> Liste, DateTime date, BListViewItem Ligne)
        {
            // No entity or no loaded data means the row is left as built, with no values filled
            // in.
            if (_NoEntite == null || _NoEntite == "" || _CurrentObjectifs == null || _AN1Objectifs == null) return;

            // Date N-1
            DateTime s_date = date;
            // "Même jour" maps to the matching weekday one year back. Otherwise the same calendar
            // date one year back is used.
            if (vCheckMJ.Checked)
                s_date = FormatDate.MemeJourAnn_1(date);
            else
                s_date = date.AddYears(-1);

            // Dates
            Ligne.data[bJour.Index].donnee = new object[] { date };
            // Both day columns hold the current date.
            Ligne.data[bJourC.Index].donnee = new object[] { date };
            // Both N-1 day columns hold the mapped date.
            Ligne.data[bJour2.Index].donnee = new object[] { s_date };
            Ligne.data[bJour2C.Index].donnee = new object[] { s_date };

            // Objectifs en cours et réalisés
            decimal Obj, Rel;

            // Objectifs en cours et réalisés N-1
            decimal ObjN_1, RelN_1;

            // With "Tous", each value is the sum over every loaded group rather than the single
            // entity.
            if (!vCheckTout.Checked)
            {
                // Objectifs en cours et réalisés
                Obj = _CurrentObjectifs[_NoEntite, date].ObjectifToDo;
                // Achieved sales for the date.
                Rel = _CurrentObjectifs[_NoEntite, date].ObjectifDone;

                // Objectifs en cours et réalisés N-1
                ObjN_1 = _AN1Objectifs[_NoEntite, s_date].ObjectifToDo;
                // N-1 achieved sales.
                RelN_1 = _AN1Objectifs[_NoEntite, s_date].ObjectifDone;
            }
            else
            {
                // Sums start at zero.
                Obj = 0; Rel = 0; ObjN_1 = 0; RelN_1 = 0;
                // Every group of the loaded set is added, whatever entity it belongs to.
                foreach (ManageObjectifsGroup objGroup in _CurrentObjectifs)
                {
                    // Current sums use the displayed date.
                    Obj += objGroup[date].ObjectifToDo;
                    Rel += objGroup[date].ObjectifDone;
                }

                foreach (ManageObjectifsGroup objGroup in _AN1Objectifs)
                {
                    // N-1 sums use the mapped date.
                    ObjN_1 += objGroup[s_date].ObjectifToDo;
                    RelN_1 += objGroup[s_date].ObjectifDone;
                }
            }

            // Prise en compte des totaux

            Ligne.data[bObjectif.Index].donnee = new object[] { Obj, _SymboleMonetaire };
            // Values carry the currency symbol.
            Ligne.data[bRealiser.Index].donnee = new object[] { Rel, _SymboleMonetaire };
            Ligne.data[bOjectifAnn_1.Index].donnee = new object[] { ObjN_1, _SymboleMonetaire };
            Ligne.data[bRaliserAnn_1.Index].donnee = new object[] { RelN_1, _SymboleMonetaire };

            // The running totals rely on LigneManage being called row by row in date order, after
            // EventAvantGesliste has set them back to zero.
            _TotalCumulObjToDoA += Obj;
            _TotalCumulObjToDoA1 += ObjN_1;
            _TotalCumulObjDoneA += Rel;
            // N-1 achieved running total.
            _TotalCumulObjDoneA1 += RelN_1;
            // Cumulative cells show the running totals so far.
            Ligne.data[bObjectifC.Index].donnee = new object[] { _TotalCumulObjToDoA, _SymboleMonetaire };
            Ligne.data[bRealiserC.Index].donnee = new object[] { _TotalCumulObjDoneA, _SymboleMonetaire };
            Ligne.data[bOjectifAnn_1C.Index].donnee = new object[] { _TotalCumulObjToDoA1, _SymboleMonetaire };
            Ligne.data[bRaliserAnn_1C.Index].donnee = new object[] { _TotalCumulObjDoneA1, _SymboleMonetaire };

            // Variations are computed after the row values are set.
            _CalculSurLaLigne(Ligne);

            // Formatage
            if (date.DayOfWeek == DayOfWeek.Saturday)
            {
                // Saturday rows get appearance 2, the other days 3.
                Ligne.data[bJour.Index].Apparence = 2;
                Ligne.data[bJourC.Index].Apparence = 2;
            }
            else
            {
                Ligne.data[bJour.Index].Apparence = 3;
                Ligne.data[bJourC.Index].Apparence = 3;
            }

            // The N-1 day can fall on a different weekday than the current day, so its Saturday
            // style is decided separately.
            if (s_date.DayOfWeek == DayOfWeek.Saturday)
            {
                Ligne.data[bJour2.Index].Apparence = 2;
                Ligne.data[bJour2C.Index].Apparence = 2;
            }
            else
            {
                Ligne.data[bJour2.Index].Apparence = 3;
                Ligne.data[bJour2C.Index].Apparence = 3;
            }

            // Variation cells always use appearance 3.
            Ligne.data[bVariation.Index].Apparence = 3;
            Ligne.data[bVariationAnn_1.Index].Apparence = 3;
            Ligne.data[bVariationC.Index].Apparence = 3;
            Ligne.data[bVariationAnn_1C.Index].Apparence = 3;
            Ligne.data[bVariationAAnn_1.Index].Apparence = 3;
            Ligne.data[bVariationAAnn_1C.Index].Apparence = 3;
        }

        /// <summary>
        /// Builds the month or year graph.
        /// </summary>
        private void CalculGraph(DateTime DateRef, bool Tous, string NoRef)
        {
            // Graphs are built only when a graph tab is shown. Changing tabs calls this again.
            if (vTabControlObjectif.SelectedTab == vTabGrapheMois || vTabControlObjectif.SelectedTab == vTabGrapheAnnee)
            {
                // One series per list column, built for either graph.
                VReport.Graphs.TypeDonnees.Serie Serie1 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Objectif"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                // Every series is created, although only one of the two graphs is filled per call.
                VReport.Graphs.TypeDonnees.Serie Serie2 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Réalisé"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                // N-1 series.
                VReport.Graphs.TypeDonnees.Serie Serie3 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Objectif N-1"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                VReport.Graphs.TypeDonnees.Serie Serie4 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Réalisé N-1"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                // Variation series use percent format.
                VReport.Graphs.TypeDonnees.Serie Serie5 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Variation"), "p", VReport.Graphs.TypeGraphSerie.Ligne, 0);
                // Only the percentage series pass the extra 0 argument.
                VReport.Graphs.TypeDonnees.Serie Serie11 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Variation N-1"), "p", VReport.Graphs.TypeGraphSerie.Ligne, 0);
                VReport.Graphs.TypeDonnees.Serie Serie12 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Variation A/AN-1"), "p", VReport.Graphs.TypeGraphSerie.Ligne, 0);
                // Cumulative series.
                VReport.Graphs.TypeDonnees.Serie Serie6 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Objectif cumulé"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                VReport.Graphs.TypeDonnees.Serie Serie7 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Réalisé cumulé"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                VReport.Graphs.TypeDonnees.Serie Serie8 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Objectif cumulé N-1"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                VReport.Graphs.TypeDonnees.Serie Serie9 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Réalisé cumulé N-1"), "#0.##", VReport.Graphs.TypeGraphSerie.Ligne);
                VReport.Graphs.TypeDonnees.Serie Serie10 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Variation cumulé"), "p", VReport.Graphs.TypeGraphSerie.Ligne, 0);
                VReport.Graphs.TypeDonnees.Serie Serie13 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Variation cumulé N-1"), "p", VReport.Graphs.TypeGraphSerie.Ligne, 0);
                VReport.Graphs.TypeDonnees.Serie Serie14 = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate("Variation cumulé A/AN-1"), "p", VReport.Graphs.TypeGraphSerie.Ligne, 0);

                // Month graph from the list rows.
                if (vTabControlObjectif.SelectedTab == vTabGrapheMois)
                {
                    // One point per displayed row.
                    for (int cpt = 0; cpt < listeObjectif1.Items.Count; cpt++)
                    {
                        // The row's date.
                        DateTime date = (DateTime)((object[])listeObjectif1.Items[cpt].data[bJour.Index].Donnees)[0];
                        // Point label, built from the row's own date.
                        string dateStr = "";
                        // Plain day number.
                        if (!vCheckMJ.Checked)
                        {
                            dateStr = date.Day.ToString();
                        }
                        else
                        {
                            // In "Même jour" mode the label also carries the weekday, because the
                            // day numbers of the two years no longer line up.
                            dateStr = _Transform(CurrentUser.Params, (object[])listeObjectif1.Items[cpt].data[bJour.Index].Donnees);
                        }
                        // Values come from the row cells, so the graph matches the list as last
                        // built.
                        Serie1.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bObjectif.Index].Donnees)[0]));
                        Serie2.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bRealiser.Index].Donnees)[0]));
                        Serie3.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bOjectifAnn_1.Index].Donnees)[0]));
                        Serie4.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bRaliserAnn_1.Index].Donnees)[0]));
                        // Variation cells hold plain values.
                        Serie5.Add(dateStr, Convert.ToDecimal(listeObjectif1.Items[cpt].data[bVariation.Index].donnee));
                        Serie11.Add(dateStr, Convert.ToDecimal(listeObjectif1.Items[cpt].data[bVariationAnn_1.Index].donnee));
                        Serie12.Add(dateStr, Convert.ToDecimal(listeObjectif1.Items[cpt].data[bVariationAAnn_1.Index].donnee));
                        Serie6.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bObjectifC.Index].Donnees)[0]));
                        Serie7.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bRealiserC.Index].Donnees)[0]));
                        Serie8.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bOjectifAnn_1C.Index].Donnees)[0]));
                        Serie9.Add(dateStr, Convert.ToDecimal(((object[])listeObjectif1.Items[cpt].data[bRaliserAnn_1C.Index].Donnees)[0]));
                        Serie10.Add(dateStr, Convert.ToDecimal(listeObjectif1.Items[cpt].data[bVariationC.Index].donnee));
                        Serie13.Add(dateStr, Convert.ToDecimal(listeObjectif1.Items[cpt].data[bVariationAnn_1C.Index].donnee));
                        Serie14.Add(dateStr, Convert.ToDecimal(listeObjectif1.Items[cpt].data[bVariationAAnn_1C.Index].donnee));
                    }
                    // The graph is filled between Begin and End so it redraws once.
                    statistiqueMois.BeginGraph();
                    // EndGraph in the finally block runs even if adding a series throws.
                    try
                    {
                        // Replaces the previous series.
                        statistiqueMois.Stat.Clear();
                        // Series are grouped by chart title.
                        statistiqueMois.Stat.Add("Objectif", Serie1);
                        // Four series share the "Objectif" chart: target and achieved for both
                        // years.
                        statistiqueMois.Stat.Add("Objectif", Serie2);
                        statistiqueMois.Stat.Add("Objectif", Serie3);
                        statistiqueMois.Stat.Add("Objectif", Serie4);
                        statistiqueMois.Stat.Add("Cumule", Serie6);
                        statistiqueMois.Stat.Add("Cumule", Serie7);
                        statistiqueMois.Stat.Add("Cumule", Serie8);
                        statistiqueMois.Stat.Add("Cumule", Serie9);
                        // Six variation series share one percentage chart.
                        statistiqueMois.Stat.Add("Variation\n(En pourcentage)", Serie5);
                        statistiqueMois.Stat.Add("Variation\n(En pourcentage)", Serie10);
                        statistiqueMois.Stat.Add("Variation\n(En pourcentage)", Serie11);
                        statistiqueMois.Stat.Add("Variation\n(En pourcentage)", Serie12);
                        statistiqueMois.Stat.Add("Variation\n(En pourcentage)", Serie13);
                        statistiqueMois.Stat.Add("Variation\n(En pourcentage)", Serie14);
                    }
                    finally
                    {
                        // Ends the batch.
                        statistiqueMois.EndGraph();
                    }
                }
                else if (vTabControlObjectif.SelectedTab == vTabGrapheAnnee)
                {
                    // The year graph needs twelve months, more than the loaded month, so it reads
                    // in a background task.
                    Traitment trait = new Traitment();
                    // The reads run in the background and leave both sets holding twelve months of
                    // data keyed by year-month strings.
                    trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                    {
                        // The year-long reads run in the background task. The chart is filled only
                        // in TraitmentComplete, on the form's thread.
                        _CurrentObjectifs.LectureSurUnAn(Source, SGBDM.ListeConnexions, DateRef, Tous, new string[] { NoRef });
                        // The N-1 set is read with a reference one year before DateRef; DateRefN2
                        // below walks the twelve months that end twelve months before DateRef.
                        _AN1Objectifs.LectureSurUnAn(Source, SGBDM.ListeConnexions, DateRef.AddYears(-1), Tous, new string[] { NoRef });
                    };
                    // Fills the series from the year data read in the task.
                    trait.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                    {
                        // Starts eleven months before the reference month, so the twelve points
                        // end on the reference month. For example, a reference of March 2024 gives
                        // April 2023 to March 2024.
                        DateTime DateRefN1 = DateRef.AddMonths(-11);
                        // The N-1 series runs exactly twelve months earlier than the current one.
                        // For example, April 2022 to March 2023 for the same March 2024 reference.
                        DateTime DateRefN2 = DateRef.AddMonths(-23);

                        // Running totals over the twelve months, for the cumulative series.
                        decimal tObj = 0;
                        decimal tRal = 0;
                        decimal tObjAn1 = 0;
                        decimal tRelN_1 = 0;
                        // Twelve points, one per month.
                        for (int cpt = 0; cpt < 12; cpt++)
                        {
                            // The month key is written as year-month without zero padding, for
                            // example "2024-3". The key must match the one GetObjectifsAn and
                            // GetRealiserAn look up.
                            string DateRefN1Str = String.Format("{0}-{1}", DateRefN1.Year, DateRefN1.Month);
                            // N-1 key for the month twelve months before DateRefN1.
                            string DateRefN2Str = String.Format("{0}-{1}", DateRefN2.Year, DateRefN2.Month);
                            // The label is the month name only, formatted in the current culture.
                            string DateRefN1Des = String.Format("{0:MMMM}", DateRefN1);
                            // Each total grows by the month's value before that month's points are
                            // added, so every cumulative point includes its own month.
                            tObj += _CurrentObjectifs.GetObjectifsAn(DateRefN1Str);
                            tRal += _CurrentObjectifs.GetRealiserAn(DateRefN1Str);
                            tObjAn1 += _AN1Objectifs.GetObjectifsAn(DateRefN2Str);
                            tRelN_1 += _AN1Objectifs.GetRealiserAn(DateRefN2Str);
                            // Monthly values by month name.
                            Serie1.Add(DateRefN1Des, _CurrentObjectifs.GetObjectifsAn(DateRefN1Str));
                            Serie2.Add(DateRefN1Des, _CurrentObjectifs.GetRealiserAn(DateRefN1Str));
                            Serie3.Add(DateRefN1Des, _AN1Objectifs.GetObjectifsAn(DateRefN2Str));
                            Serie4.Add(DateRefN1Des, _AN1Objectifs.GetRealiserAn(DateRefN2Str));
                            // The monthly variation uses the same ratio or relative rule as the
                            // list, following the Relatif box.
                            decimal var = Variation(_CurrentObjectifs.GetObjectifsAn(DateRefN1Str), _CurrentObjectifs.GetRealiserAn(DateRefN1Str), vCheckRelatif.Checked);

                            // Relative example: a target of 10000 with 9000 achieved gives -0.1.
                            decimal varN1 = VariationAnn_1(_AN1Objectifs.GetObjectifsAn(DateRefN2Str), _AN1Objectifs.GetRealiserAn(DateRefN2Str), vCheckRelatif.Checked);
                            // Both years' monthly variations are plotted under the same month
                            // label.
                            Serie5.Add(DateRefN1Des, var);
                            Serie11.Add(DateRefN1Des, varN1);
                            // The ratio of the N-1 variation to the current one falls back to zero
                            // when the current variation is zero, instead of dividing by zero.
                            Serie12.Add(DateRefN1Des, var != 0 ? varN1 / var : 0);
                            // Running totals feed the cumulative series.
                            Serie6.Add(DateRefN1Des, tObj);
                            // Running achieved total.
                            Serie7.Add(DateRefN1Des, tRal);
                            Serie8.Add(DateRefN1Des, tObjAn1);
                            Serie9.Add(DateRefN1Des, tRelN_1);

                            // The cumulative variations are worked from the running totals, not as
                            // a sum of the monthly variations.
                            var = Variation(tObj, tRal, vCheckRelatif.Checked);
                            // var and varN1 are reused here for the cumulative ratio below.
                            varN1 = Variation(tObjAn1, tRelN_1, vCheckRelatif.Checked);
                            // Cumulative variation.
                            Serie10.Add(DateRefN1Des, Variation(tObj, tRal, vCheckRelatif.Checked));
                            Serie13.Add(DateRefN1Des, Variation(tObjAn1, tRelN_1, vCheckRelatif.Checked));
                            // Cumulative N/N-1 ratio, zero when the current variation is zero.
                            Serie14.Add(DateRefN1Des, var != 0 ? varN1 / var : 0);

                            // Both dates move on together so each point pairs the same month of
                            // the two years.
                            DateRefN1 = DateRefN1.AddMonths(1);
                            DateRefN2 = DateRefN2.AddMonths(1);
                        }

                        // Same single redraw for the year graph.
                        statistiqueAnnee.BeginGraph();
                        try
                        {
                            // Replaces the previous series.
                            statistiqueAnnee.Stat.Clear();
                            // Same chart grouping as the month graph.
                            statistiqueAnnee.Stat.Add("Objectif", Serie1);
                            statistiqueAnnee.Stat.Add("Objectif", Serie2);
                            statistiqueAnnee.Stat.Add("Objectif", Serie3);
                            statistiqueAnnee.Stat.Add("Objectif", Serie4);
                            statistiqueAnnee.Stat.Add("Cumule", Serie6);
                            statistiqueAnnee.Stat.Add("Cumule", Serie7);
                            statistiqueAnnee.Stat.Add("Cumule", Serie8);
                            statistiqueAnnee.Stat.Add("Cumule", Serie9);
                            statistiqueAnnee.Stat.Add("Variation\n(En pourcentage)", Serie5);
                            statistiqueAnnee.Stat.Add("Variation\n(En pourcentage)", Serie10);
                            statistiqueAnnee.Stat.Add("Variation\n(En pourcentage)", Serie11);
                            statistiqueAnnee.Stat.Add("Variation\n(En pourcentage)", Serie12);
                            statistiqueAnnee.Stat.Add("Variation\n(En pourcentage)", Serie13);
                            statistiqueAnnee.Stat.Add("Variation\n(En pourcentage)", Serie14);
                        }
                        finally
                        {
                            // Ends the batch.
                            statistiqueAnnee.EndGraph();
                        }
                    };
                    // The year chart keeps its previous content until the background read
                    // completes.
                    trait.BeginExecute(this);
                }
            }
        }

        /// <summary>
        /// Changing "Tous" reloads the month.
        /// </summary>
        private void vCheckTout_CheckedChanged(object sender, EventArgs e)
        {
            // Close open edits first.
            listeObjectif1.AnnuleSaisie();
            // "Tous" shows read-only sums, so editing, the entity pickers and the help tabs are
            // turned off.
            if (vCheckTout.Checked)
            {
                // The target column was the only editable one, so the list becomes read-only.
                bObjectif.ColonneEdit = false;
                avMagasin.Enabled = false;
                avVendeur.Enabled = false;
                vTabControl1.Enabled = false;
            }
            else
            {
                // The entry right decides again whether the target column can be edited.
                bObjectif.ColonneEdit = SGBDM.Replicateur.CurrentRights[CSTRights.Ventes_WriteObjectif];
                // Only the picker visible for this form is enabled again.
                avMagasin.Enabled = avMagasin.Visible;
                avVendeur.Enabled = avVendeur.Visible;
                // The help tabs come back only with the entry right, as in the constructor.
                vTabControl1.Enabled = SGBDM.Replicateur.CurrentRights[CSTRights.Ventes_WriteObjectif];
            }
            // The reload is needed because the rows switch between the single entity and the sums
            // of every group.
            LoadObjectifs(avDate.Date);
        }
    }
}
