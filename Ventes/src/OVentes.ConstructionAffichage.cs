/*
 * Builds the sales window's display for the current debit and keeps the running totals that go
 * with it. The detail and payment lists call back here for each row: quarantined rows are hidden,
 * the other rows get their columns filled, and their amounts are added into TotalDetVte or
 * TotalReg. Both setters recompute TotalDebit under a shared mutex, and the after-list handlers
 * turn that value into the displayed total string. InformationHtml collects the sale's context
 * from InfoVente into one HTML panel. When the keyboard changes, a background treatment reads the
 * touch-keyboard layouts, and panels that are switched off are collapsed through the main window's
 * BeginInvoke.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using logger;
using Listes;
using Ventes.HtmlFormat;
using System.Threading;
using System.Drawing;
using GestionVte.Tactile;
using ImpressionDirect;
using RepCommon;
using RepGestionBase;
using GestionBase;
using GestionBase.ClassWrite;
using GestionVte;
using RepGestionBase.Utilitaire.MessageLog;
using TemplateObjet.API;
using RepGestionSQL;
using LienSGBDM;
using Parametre;
using TelleLio;
using ObnoTor;
using TemplateRecord;
using RenraLix;
using LanveTo;
using TemplateObjet;
using DesignProgress;
using Port;
using LoadResources;
using CronDesigner;
using ExtractionWindow;
using VReport;
using InfosReaders;
using quaveZa;

namespace Ventes
{
    /// <summary>Business class of rensaren sales.</summary>
    public partial class OVentes
    {
        #region Constant
        /// <summary> End flag of transaction</summary>
        public string FinTransaction="FT";
        /// <summary> Masque du type de règlement</summary>
        private const ComportementReglement _MasqueTypeReglement = (ComportementReglement)0x7F80000;
        #endregion

        #region Variable 

        #region private
        /// <summary>
        /// Type name followed by assembly name. The value can be read and replaced through
        /// PluginVente.
        /// </summary>
        private string _PluginVente = "Ventes.StandardVentes,Ventes";

        #region PhaseDeVente

        private long _MaxNDebit = 1;

        #endregion PhaseDeVente

        /// <summary>
        /// The reference never changes, but its members are read throughout this class. Vendeur,
        /// Membre, Carte, OComptes, OBons, SDMonnaie and Monnaie feed both the HTML panel and the
        /// row building.
        /// </summary>
        public readonly InfoVente InfoVente = new InfoVente();

        /// <summary>
        /// The HTML generators are created once and reused on every InformationHtml call. Each one
        /// returns body fragments, and some of them also add their styles to the writer's CSS.
        /// </summary>
        private Ventes.HtmlFormat.HTMLVendeur _HTMLVendeur = new Ventes.HtmlFormat.HTMLVendeur();
        private Ventes.HtmlFormat.HTMLClient _HTMLClient = new Ventes.HtmlFormat.HTMLClient();
        private Ventes.HtmlFormat.HTMLCodeDebit _HTMLCodeDebit = new HTMLCodeDebit();
        private Ventes.HtmlFormat.HTMLCarte _HTMLCarte = new HTMLCarte();
        private Ventes.HtmlFormat.HTMLAlerte _HTMLAlerte = new HTMLAlerte();
        private Ventes.HtmlFormat.HTMLReglement _HTMLReglement = new HTMLReglement();
        private Ventes.HtmlFormat.HTMLBons _HTMLBons = new HTMLBons();
        /// <summary>
        /// Serialises the total setters, so that _TotalDebit is computed from a matching pair of
        /// _TotalDetVte and _TotalReg.
        /// </summary>
        private Mutex _Mutex = new Mutex();
        private MsgLogin _MsgJournee = new MsgLogin();
        /// <summary>
        /// A non-null, non-empty value means an existing debit is being edited (see EnModif).
        /// </summary>
        private String _No_LigVte = "";
        /// <summary>
        /// Images are added in a fixed order: index 0 is the OK icon and index 1 is the error icon.
        /// The ImageIndex values set on _bOk and _bErr rely on this order.
        /// </summary>
        private ImageList _ImageList = new ImageList();
        /// <summary>
        /// Cell styles for the description column: _bErr marks detail rows flagged for deletion,
        /// _bOk marks all other rows.
        /// </summary>
        private BStyle _bErr = new BStyle();
        private BStyle _bOk = new BStyle();

        #endregion

        #region Protected

        /// <summary>Stock des détails de vente pour ne pas les mélanger avec le stock réel si modification</summary>
        private Dictionary<string, int> _DicStock = new Dictionary<string, int>();

        //Classe métier (par opposition à la classe d'affichage : [BWindow = Ventes ])
        /// <summary>true si on effectue une action de modification</summary>
        public bool ActionModification=true;

        #endregion

        #endregion

        #region Propriétés
        public bool Validation
        {
            get { return _Validation; }
            set { _Validation = value; }
        }
        public bool Correction
        {
            get { return _Correction; }
            set { _Correction = value; }
        }
        /// <summary>Indiquer si le client a été choisi ou modifier par le caissier </summary>
        public bool ModificationClient
        {
            get { return _ModificationClient; }
            set { _ModificationClient = value; }
        }
        /// <summary>true si un débit existant est en cours de modification</summary>
        public bool EnModif
        {
            // A null value and an empty string both count as not editing.
            get { return _No_LigVte != "" && _No_LigVte != null; }
        }
        /// <summary>Pour le caissier E/S</summary>
        private String _No_Vendeur = "";
        /// <summary>Pour le caissier E/S</summary>
        private String _VendeurName = "";
        /// <summary> Total du règlement</summary>
        public decimal TotalReg
        {
            get { return _TotalReg; }
            set
            {
                // The lock covers both the assignment and the recomputation. Example: with
                // TotalDetVte at 100, setting TotalReg to 30 makes TotalDebit 70.
                _Mutex.WaitOne();
                _TotalReg = value;
                _TotalDebit = _TotalDetVte - _TotalReg;
                _Mutex.ReleaseMutex();
            }
        }
        /// <summary> Montant total du detail</summary>
        public decimal TotalDetVte
        {
            get { return _TotalDetVte; }
            set
            {
                // Each detail row adds to this total through the setter, so TotalDebit follows
                // along. Example: rows of 40 and 60 with TotalReg at 30 give 100 and then 70.
                _Mutex.WaitOne();
                _TotalDetVte = value;
                _TotalDebit = _TotalDetVte - _TotalReg;
                _Mutex.ReleaseMutex();
            }

        }
        /// <summary> Total du debit</summary>
        public decimal TotalDebit
        {
            // Read without taking the mutex. There is no setter; the value only changes through
            // the two setters above.
            get {return _TotalDebit;}
        }
        #endregion Propriétés


        #region Methode public
        /// <summary>Plugin de la fenêtre de vente</summary>
        public string PluginVente
        {
            get { return _PluginVente; }
            set { _PluginVente = value; }
        }

        /// <summary>
        /// Fails at construction with a missing-field UEG_Exception when either the default tariff
        /// or the default sales tax is empty. Only after both checks pass does it set up the row
        /// icons and cell styles.
        /// </summary>
        public OVentes()
        {
            if(Parametre.CurrentUser.Params.Comportement.TarificationDefaut == "")
            {
                throw new UEG_Exception((int)ErrCommon.TypeInfo.ChampManquant, LoadResources.LoadPack.Translate("la tarification"));                        
            }
            if (ParamVente.OptionVente.TaxeVenteDefaut == "")
            {
                throw new UEG_Exception((int)ErrCommon.TypeInfo.ChampManquant, LoadResources.LoadPack.Translate("la taxe par défaut"));
            }
           // ImageList
            _ImageList.ColorDepth = ColorDepth.Depth32Bit;
            // 32x32 images, matching the IconSize of 32 given to both styles below.
            _ImageList.ImageSize = new Size(32, 32);
            _ImageList.TransparentColor = Color.Transparent;
            // The order of these two Add calls fixes image indices 0 and 1.
            _ImageList.Images.Add(LoadPack.Images("MiseJourOK"));
            _ImageList.Images.Add(LoadPack.Images("MiseJourErr"));
            // Bearstyle err
            _bErr.BackColor = Color.White;
            _bErr.CadreColor = Color.Black;
            _bErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _bErr.ForeColor = System.Drawing.SystemColors.ControlText;
            _bErr.IconPackImg = null;
            _bErr.IconSize = 32;
            // Index 1 is the MiseJourErr image added second.
            _bErr.ImageIndex = 1;
            _bErr.SelectBackColor = System.Drawing.SystemColors.Highlight;
            _bErr.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _bErr.SelectForeColor = System.Drawing.SystemColors.ControlText;
             // Bearstyle ok
            _bOk.BackColor = Color.White;
            _bOk.CadreColor = Color.Black;
            _bOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _bOk.ForeColor = System.Drawing.SystemColors.ControlText;
            _bOk.IconPackImg = null;
            _bOk.IconSize = 32;
            // Index 0 is the MiseJourOK image added first.
            _bOk.ImageIndex = 0;
            _bOk.SelectBackColor = System.Drawing.SystemColors.Highlight;
            _bOk.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _bOk.SelectForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>Evènement OnClosing de la fenêtre</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OVentes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Acts only when a sale is in progress and no earlier handler has already cancelled
            // the close. AnnulationDebit(true) decides whether the open debit can be dropped; if
            // it cannot, the close is refused.
            if(_PhaseDeVente != PhaseDeVente.EnAttente && !e.Cancel)
            {
                if (AnnulationDebit(true))
                {
                    // Back to waiting, so that a later close attempt does not try to cancel the
                    // debit again.
                    _PhaseDeVente = PhaseDeVente.EnAttente;
                }
                else
                {
                    e.Cancel = true;
                    // The window stays open: Fermer's Cancel result no longer holds.
                    _FenetreVente.GetForm().DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary> Evènement OnClosed de la fenêtre</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OVentes_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Takes the customer display out of sales mode before the rest of the cleanup.
                ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.ModeVente = false;
                // The keyboard process is closed only if it was started and is still running.
                // CloseMainWindow asks it to close rather than killing it.
                if (_ProcessClaviers != null && !_ProcessClaviers.HasExited)
                {
                    _ProcessClaviers.CloseMainWindow();
                }
                // Detaches the handler added for keyboard changes. Without this, the event source
                // would keep this object alive and keep calling into a closed window.
                ParamVente.ChangementDeClavier -= new EventHandler(this.ParamVente_ChangementDeClavier);
            }
            catch (System.Exception Ex)
            {
                // Cleanup errors are logged as warnings and not rethrown, so the window still
                // finishes closing.
                RensarenLogs.logs.AddWarning(new UEG_Exception(Ex, (UInt32)ErrCommon.TypeInfo.AnnulOperation));
            }
        }

        /// <summary> Retourne si le débit en cours est modifié</summary>
        /// <returns>Résultat de la comparaison</returns>
        public bool Modif()
        {               
            // False when there is no current debit; otherwise the result comes from the debit's
            // own modification check.
            return _DebitEncours != null && _DebitEncours.IsGetModif();
        }

        /// <summary> Montre le clavier tactile
        /// </summary>
        public void OpenClavierTactile()
        {
            try
            {
                // The first call creates and starts the Windows on-screen keyboard. Later calls
                // start it again only if it has exited, so at most one tracked process exists.
                if (_ProcessClaviers == null)
                {
                    _ProcessClaviers = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                    startInfo.FileName = "osk.exe";
                    startInfo.WorkingDirectory = @"%HOMEDRIVE%%HOMEPATH%";
                    _ProcessClaviers.StartInfo = startInfo;
                    _ProcessClaviers.Start();
                }
                else
                {
                    if (_ProcessClaviers.HasExited)
                    {
                        _ProcessClaviers.Start();
                    }
                }
            }
            catch (System.Exception Ex)
            {
                // Start failures are only logged as warnings; the sale continues without the
                // keyboard.
                RensarenLogs.logs.AddWarning(new UEG_Exception(Ex, (UInt32)ErrCommon.TypeInfo.AnnulOperation));
            }
        }

        /// <summary> Remplir les contrôles de la fenêtre avec toutes les informations d'un débit</summary> 
        /// <param name="LigVte">Le débit à afficher</param>
        public void AfficheDebit(TLigVte LigVte)
        {

            TModReg ModReg;
            // A credit payment line with the positive behaviour gets the computed detax amount. It
            // is recomputed every time, unless floating detax is on and the line already has a
            // non-zero value. Example: with DetaxeFlottant on and Rg at 12, the 12 is kept; with
            // Rg at 0, it is recomputed.
            ModReg = _DebitEncours.ModRegs.RechercherReg(ComportementReglement.Avoir,ComportementReglement.Positif);
            if (ModReg != null)
            {
                if ( ! ParamVente.OptionVente.DetaxeFlottant || ModReg.Rg== 0)
                {
                    ModReg.Rg = _CalCulDetaxe();
                    ModReg.Quarantaine = TypeQuarantaine.Disable;// MAJ de la quarantaine sinon ModReg.Reg n'est pas modifié dans le détail de mod reg 
                }
            }
            // Same rule for the negative credit line, which receives the opposite sign of the
            // computed detax.
            ModReg = _DebitEncours.ModRegs.RechercherReg(ComportementReglement.Avoir, ComportementReglement.Negatif);
            if (ModReg != null)
            {
                if (!ParamVente.OptionVente.DetaxeFlottant || ModReg.Rg == 0)
                {
                    ModReg.Rg = - _CalCulDetaxe();
                    ModReg.Quarantaine = TypeQuarantaine.Disable;// MAJ de la quarantaine sinon ModReg.Reg n'est pas modifié dans le détail de mod reg 
                }
            }
            // The detax lines above are searched on _DebitEncours, while everything from here on
            // is taken from LigVte.
            _FenetreVente.ControlCaissier.FixeValeur(LigVte.No_Vendeur, RepCommon.ProcedureFormatage.NomVendeur(Parametre.CurrentUser.Params, LigVte.Vendeur.Code_Vendeur.ToString(), LigVte.Vendeur.Nom, LigVte.Vendeur.Prenom));
            // The collections are attached first. The two synchronous GeneListeNonThread calls at
            // the end rebuild the lists after the card controls, the HTML panel and the note have
            // been updated.
            _FenetreVente.ListDetvte.ClassWrites = LigVte.DetVtes;
            _FenetreVente.ListReglement.ClassWrites = LigVte.ModRegs;
            _ListeControleCarte();
            InformationHtml();
            _FenetreVente.Note = LigVte.Libelle;

            _FenetreVente.ListDetvte.GeneListeNonThread();
            _FenetreVente.ListReglement.GeneListeNonThread();
        }

        /// <summary> Lire ou arrêter une photo</summary>
        public void LecturePhoto()
        {
            // Does nothing while photo display is off.
            if ((_FenetreVente.Photo))
            {
                // Ne pas changer le test sur l'affichage de la photo bug sur l'affichage la fiche est diffuser avant la photo
                if (_FenetreVente.ListDetvte.SelectValide())
                {
                    // Reads the detail behind the selected row of the detail list.
                    TDetVte DetVte = (TDetVte)_FenetreVente.ListDetvte.ChampDeReference;
                    if(DetVte.Critmod != null && DetVte.Critmod.ReadOk() && DetVte.Critmod.No_SequencePhoto != null && DetVte.Critmod.No_SequencePhoto != "")
                    {
                        try
                        {
                            // Convert.ToInt64 throws on a non-numeric sequence, and the catch
                            // below then resets the slideshow to 0. Example: "12" gives slideshow
                            // 12.
                            Int64 No = Convert.ToInt64(DetVte.Critmod.No_SequencePhoto);
                            // The number is assigned only when it differs, so reselecting a row of
                            // the same model does not reset the slideshow.
                            if (_FenetreVente.Diaporama != null && No != _FenetreVente.Diaporama.NoDiaporama)
                            {
                                _FenetreVente.Diaporama.NoDiaporama = No;
                            }
                            else
                            {
                                if (_FenetreVente.Diaporama != null && No != _FenetreVente.Diaporama.NoDiaporama)
                                {
                                    _FenetreVente.Diaporama.NoDiaporama = 0;
                                }
                            }
                        }
                        catch
                        {
                            if (_FenetreVente.Diaporama != null)
                            {
                                _FenetreVente.Diaporama.NoDiaporama = 0;
                            }
                        }
                    }
                    else
                    {
                        // When the model cannot be read or has no photo sequence, the slideshow is
                        // set to 0.
                        if(_FenetreVente.Diaporama != null)
                        {
                            _FenetreVente.Diaporama.NoDiaporama = 0;
                        }
                    }
                }
                else
                {
                    // With no valid selection, the slideshow is set to 0.
                    if (_FenetreVente.Diaporama != null)
                    {
                        _FenetreVente.Diaporama.NoDiaporama = 0;
                    }
                }
            }
        }
        #endregion Methode public

        #region Methode protected
        /// <summary> Formate le descriptif d'un détail de vente selon le type d'affichage</summary>
        /// <param name="DetVte">Détail de vente</param>
        /// <param name="Type">true pour ajouter le code barre</param>
        /// <returns>Descriptif formaté</returns>
        private string _FormatDescriptif(TDetVte DetVte, bool Type)
        {
            // A null code or "%nil%" means the line has no article. In that case the sub-family
            // code and label are shown instead.
            if (DetVte.Code != null && DetVte.Code.Trim() != "%nil%")
            {
                // A code whose model data cannot be read is shown as its formatted barcode with an
                // "Article inexistant" message.
                if (DetVte.Critmod.ReadOk())
                {
                    List<string> Elements = new List<string>();
                    // When Type is true, the description starts with the formatted barcode in
                    // square brackets.
                    if (Type)
                    {
                        Elements.Add(string.Format("[{0}]", FormatString.FormatageCodeBarre(DetVte.Code)));
                    }
                    // TypeAffichageVte is a set of bit flags: 1 is the model code, 8 the model
                    // label, 2 the four level labels, 16 the critmod label and 4 the size in
                    // parentheses. The output order is fixed by these checks, not by the bit
                    // values. Example: a value of 5 gives the model code followed by "(SIZE)".
                    if (((int)ParamVente.OptionVente.TypeAffichageVte & 1) != 0)
                    {
                        Elements.Add(DetVte.Critmod.Modele.Code_Modele.ToUpper());
                    }
                    if (((int)ParamVente.OptionVente.TypeAffichageVte & 8) != 0)
                    {
                        Elements.Add(FormatString.Style(DetVte.Critmod.Modele.Libelle));
                    }
                    if (((int)ParamVente.OptionVente.TypeAffichageVte & 2) != 0)
                    {
                        Elements.Add(FormatString.SansChaineVide(new string[] { FormatString.Style(DetVte.Critmod.Niveau1.Libelle), FormatString.Style(DetVte.Critmod.Niveau2.Libelle), FormatString.Style(DetVte.Critmod.Niveau3.Libelle), FormatString.Style(DetVte.Critmod.Niveau4.Libelle) }));
                    }
                    if (((int)ParamVente.OptionVente.TypeAffichageVte & 16) != 0)
                    {
                        Elements.Add(FormatString.Style(DetVte.Critmod.Libelle));
                    }
                    if (((int)ParamVente.OptionVente.TypeAffichageVte & 4) != 0)
                    {
                        Elements.Add(string.Format("({0})", DetVte.Article.LibTaille.Libelle.ToUpper()));
                    }
                    // The collected parts go to FormatString.SansChaineVide in the order they were
                    // added.
                    return FormatString.SansChaineVide(Elements);
                }
                return LoadPack.StringFormat("[{0}] Article inexistant", FormatString.FormatageCodeBarre(DetVte.Code));
            }
            return RepCommon.ProcedureFormatage.PSousFamille(Parametre.CurrentUser.Params, DetVte.Sous_Famille.Code_Rfs, DetVte.Sous_Famille.Libelle);
        }

        /// <summary> Génère la page HTML d'information de la vente en cours
        /// </summary>
        internal void InformationHtml()
        {
            // Without a sales window, no HTML is built.
            if (_FenetreVente != null)
            {
                Ventes.HtmlFormat.MiniHtmlWriter Writer = new Ventes.HtmlFormat.MiniHtmlWriter();
                Writer.Titre = "Information";

                #region code debit
                if (_DebitEncours != null)
                {
                    // The debit code block appears only once the debit is no longer a pending
                    // creation, or while an existing debit is being edited.
                    if (!_DebitEncours.IsCreateInstruction() || EnModif)
                    {
                        Writer.Body.AddRange(_HTMLCodeDebit.Generation(Convert.ToInt64(_DebitEncours.N_Debit), _DebitEncours.DebitEnAttente));
                    }
                }
                #endregion

                # region vendeur

                if (InfoVente.Vendeur != null && InfoVente.Vendeur.ReadOk())
                {
                    Writer.Body.AddRange(_HTMLVendeur.Generation(InfoVente.Vendeur));
                }
                #endregion vendeur
                #region Alert

                // The alert section is always generated, whatever the state of the card, accounts
                // or debit; the current detail total is passed along.
                _HTMLAlerte.AddCSS(Writer.CSS);
                Writer.Body.AddRange(_HTMLAlerte.Generation(InfoVente.Carte, InfoVente.OComptes, InfoVente, _DebitEncours, _TotalDetVte));

                #endregion

                #region Bons-Remise
                if (InfoVente.OBons != null && InfoVente.OBons.Count > 0)
                {
                    _HTMLBons.AddCSS(Writer.CSS);
                    Writer.Body.AddRange(_HTMLBons.Generation(InfoVente.OBons, InfoVente));
                }
                #endregion
                #region client

                // Invoicing in the window is allowed only when a member has been read
                // successfully.
                if (InfoVente.Membre != null && InfoVente.Membre.ReadOk())
                {
                    _FenetreVente.CanFacture = true;
                    Writer.Body.AddRange(_HTMLClient.Generation(InfoVente.Membre));
                }
                else
                {
                    _FenetreVente.CanFacture = false;
                }

                #endregion
                #region Carte

                if (InfoVente.Carte != null && InfoVente.Carte.ReadOk())
                {
                    _HTMLCarte.AddCSS(Writer.CSS);
                    // The card section adds both the card and the client styles to the writer's
                    // CSS.
                    _HTMLClient.AddCSS(Writer.CSS);
                    Writer.Body.AddRange(_HTMLCarte.Generation(InfoVente.Carte, InfoVente, _DebitEncours));
              
                }
                #endregion

                #region Reglement

                if (InfoVente.OComptes != null && InfoVente.OComptes.Count > 0)
                {
                    _HTMLReglement.AddCSS(Writer.CSS);
                    Writer.Body.AddRange(_HTMLReglement.Generation(InfoVente.OComptes, InfoVente));
                }

                #endregion

                // Sections appear in this order: debit code, seller, alerts, vouchers, client,
                // card, accounts. The finished page replaces the window's information panel.
                string s = Writer.GenerationHtml();
                _FenetreVente.InfoHtml = s;
            }
        }

        /// <summary> Génère la chaine de la zone totale</summary> 
        public string StringTotal()
        {
            // The number of decimals comes from the user settings. Example: with TailleDecimal 2,
            // TotalDebit 1234.5 and symbol €, the format is "{0:n2} {1}", which gives 1,234.50 €
            // in a culture that uses commas for grouping.
            return string.Format("{0:n" + Parametre.CurrentUser.Params.Comportement.TailleDecimal + "} {1}", TotalDebit, InfoVente.SymboleMonetaire);
        }

        /// <summary> Gère les quantités déjà saisie pour gérer le stock</summary> 
        /// <param name="ClassWrites">Collection des détails</param>
        private void _Action(TClassWrites ClassWrites)
        {
            // Rebuilt from scratch on each call. For each article number, it sums QT_Vte minus
            // QteSauv over the detail lines that are not marked for deletion and whose article can
            // be read. Example: lines of 3 (1 saved) and 2 (0 saved) give 4.
            _DicStock.Clear();
            foreach (TClassWrite ClassWrite in ClassWrites)
            {
                TDetVte DetVte = ClassWrite as TDetVte;
                if (DetVte.Article.ReadOk() && DetVte.MAJ != OpMaj.Delete)
                {
                    if (_DicStock.ContainsKey(DetVte.Article.No_Interne))
                    {
                        _DicStock[DetVte.Article.No_Interne] += (DetVte.QT_Vte - DetVte.QteSauv);
                    }
                    else
                    {
                        _DicStock.Add(DetVte.Article.No_Interne, DetVte.QT_Vte - DetVte.QteSauv);
                    }
                }
            }
        }

        /// <summary> BListeDetail detecte la construction des lignes.
        /// Evenement. <see cref="BListView.CreationCollectionFinale"/></summary>
        /// <param name="ClassWrites">Collection des détails</param>
        /// <param name="ClassWrite">Element de la collection. A valider avec le 2nd Parametre</param>
        /// <param name="AfficherLigne">Indique si il faut afficher cette ligne</param>
        private void _ControleLigneDetvte(TClassWrites ClassWrites, TClassWrite ClassWrite, ref bool AfficherLigne)
        {
            TDetVte DetVte = ClassWrite as TDetVte;
            // Quarantined detail lines are left out of the list.
            if (DetVte.Quarantaine == TypeQuarantaine.Enable)
            {
                AfficherLigne = false; // Sur mis en quarantaine :  ligne on cherche pas à l'afficher.
            }
        }

        /// <summary> Construction de la ligne portant sur les details.
        /// Evenement <see cref="BListView.ApresConstructionLigne"/></summary>
        /// <param name="ClassWrites">Collection </param>
        /// <param name="ClassWrite">Element de la collectiion</param>
        /// <param name="Ligne">Ligne à construire</param>
        private void _ConstructionDetvte(TClassWrites ClassWrites, TClassWrite ClassWrite, BListViewItem Ligne)
        {
            TDetVte DetVte = ClassWrite as TDetVte;
            // Stays 0 when no reference currency is set.
            decimal PVTrefPays = 0;
            if (this.InfoVente.SDMonnaie != null)
            {
                PVTrefPays = this.InfoVente.SDMonnaie.ToConvert(DetVte.PVT, this.InfoVente.Monnaie, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
            }
            // Column 0 receives the seller's code, last name, first name and internal number
            // together.
            Ligne.data[0].donnee = new object[] { DetVte.Vendeur.Code_Vendeur, DetVte.Vendeur.Nom, DetVte.Vendeur.Prenom, DetVte.Vendeur.No_Interne };
            Ligne.data[1].donnee = _FormatDescriptif(DetVte); //descriptif_nom_colonne
            Ligne.data[2].donnee = DetVte.QT_Vte;
            Ligne.data[3].donnee = DetVte.PV;
            Ligne.data[4].donnee = DetVte.P100Solde;
            Ligne.data[5].donnee = DetVte.PVT;
            Ligne.data[6].donnee = DetVte.PVHS;

            // Displayed stock is the article stock minus the quantities gathered by _Action for
            // that article. Example: stock 10 with 4 pending shows 6.
            int Stock=0;
            if (_DicStock.ContainsKey(DetVte.Article.No_Interne))
            {
                Stock = DetVte.Article.Stock - _DicStock[DetVte.Article.No_Interne];
            }
            else
            {
                Stock = DetVte.Article.Stock;
            }
            Ligne.data[7].donnee = Stock;
            // The line status is shown only when quantity times unit price is larger in absolute
            // value than the line total, meaning a reduction was applied. Example: 2 x 50 = 100
            // against 80 shows DetVte.Statut; otherwise the status is Normal.
            if (Math.Abs(DetVte.QT_Vte * DetVte.PV) > Math.Abs(DetVte.PVT))
            {
                Ligne.data[8].donnee = new object[]{DetVte.Statut};
            }
            else
            {
                Ligne.data[8].donnee = new object[] { StatutVte.Normal };
            }

            if (DetVte.Defectueux)
            {
                Ligne.data[9].donnee = new object[]{CarteDefaut.Oui};
            }
            else
            {
                Ligne.data[9].donnee = new object[] { CarteDefaut.Non};
            }
           
            Ligne.data[10].donnee = DetVte.PVTTC_Theo;            
            Ligne.data[11].donnee = PVTrefPays;

            // Every built row adds its PVT through the setter, including rows flagged for
            // deletion, so TotalDebit is updated row by row.
            TotalDetVte += DetVte.PVT;
            if (DetVte.MAJ == OpMaj.Delete)
            {
                // The style's position in the list's StyleCase is used as the cell appearance.
                Ligne.data[1].Apparence = _FenetreVente.ListDetvte.StyleCase.IndexOf(_bErr);
            }
            else
            {
                Ligne.data[1].Apparence = _FenetreVente.ListDetvte.StyleCase.IndexOf(_bOk);
            }

        }
        private void ListDetvte_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Reads the pre-tax total and the total with tax from the list's total row, by column
            // index.
            decimal PVTHS = _FenetreVente.ListDetvte.donneeTotal.data[_FenetreVente.PVTHS.Index].Decimal;
            decimal PVTTTC = _FenetreVente.ListDetvte.donneeTotal.data[_FenetreVente.PVT.Index].Decimal;
            if (PVTHS != 0)
            {

                // Overall reduction ratio. Example: 200 before reduction and 150 after gives 1 -
                // 150/200 = 0.25. A zero pre-tax total gives 0 and avoids a division by zero.
                _FenetreVente.ListDetvte.donneeTotal.data[_FenetreVente.RemSolde.Index].donnee = 1 - (PVTTTC / PVTHS);
            }
            else
            {
                _FenetreVente.ListDetvte.donneeTotal.data[_FenetreVente.RemSolde.Index].donnee = 0M;
            }
            // Refreshes the displayed total once every detail row has been added into TotalDetVte.
            _FenetreVente.TotalDebit = StringTotal();
            _ModifDetail = false;
            // Pour éviter qquand on douuble click de mettre le focus au mauvais endroit.
            if (_FocusGeneDetail)
            {
                _FenetreVente.ControlRecherche.Focus();
            }
            // The focus request is used only once; it is cleared after each list build.
            _FocusGeneDetail = false;
        }
        /// <summary>
        /// Quarantined payment lines are hidden in the same way as detail lines.
        /// </summary>
        private void _ControleLigneModreg(TClassWrites ClassWrites, TClassWrite ClassWrite, ref bool AfficherLigne)
        {
            TModReg ModReg = ClassWrite as TModReg;
            if (ModReg.Quarantaine == TypeQuarantaine.Enable)
            {
                AfficherLigne = false; // Sur mis en quarantaine :  ligne on cherche pas à l'afficher.
            }
        }
        /// <summary> Construction de la ligne portant sur les mods de règlements.
        /// Evenement <see cref="BListView.ApresConstructionLigne"/></summary>
        /// <param name="LigneReglement">Collection </param>
        /// <param name="ClassWrite">Element de la collectiion</param>
        /// <param name="Ligne">Ligne à construire</param>
        private void _ConstructionModreg(TClassWrites LigneReglement, TClassWrite ClassWrite, BListViewItem Ligne)
        {
            TModReg ModReg = ClassWrite as TModReg;
            // Fills the row's columns from the current detail total, then adds the payment amount,
            // which recomputes TotalDebit.
            _ConstLigneReglement(LigneReglement, ClassWrite, Ligne, this.InfoVente.SDMonnaie, _DebitEncours, TotalDetVte);
            TotalReg += ModReg.Rg;

        }

        /// <summary>
        /// Column 0 is the payment type and label. Column 1 is a reference chosen by the first
        /// behaviour that matches: currency amount, deferred date, cheque, voucher code, account
        /// card barcode, discount percentage, or otherwise empty. Column 2 is the amount.
        /// </summary>
        private void _ConstLigneReglement(TClassWrites ClassWrites, TClassWrite ClassWrite, BListViewItem Ligne, LMonnaies SDMonnaie, TLigVte DebitEncours, decimal TotalDetVte)
        {
           
            TModReg ModReg = ClassWrite as TModReg;
            ComportementReglement CompRegMod = ModReg.Reglement.ComportementReglement;

            // The payment label is used as a format string, with the currency name filling {0}.
            // Without a readable currency, the translated "Inconnue" is used instead.
            if (SDMonnaie != null && SDMonnaie.ReadOk())
            {
                //Nom cadre
                Ligne.data[0].donnee = ModReg.Reglement.Type_Reg.ToUpper() + "-" + FormatString.Style(string.Format(ModReg.Reglement.Libelle, SDMonnaie.Nom));
            }
            else
            {                
                Ligne.data[0].donnee = ModReg.Reglement.Type_Reg.ToUpper() + "-" + FormatString.Style(string.Format(ModReg.Reglement.Libelle, LoadPack.Translate("Inconnue")));
            }
            //ref libelle /Montant brut
            if ((CompRegMod & (ComportementReglement.Devise | ComportementReglement.SDMonnaies)) != (ComportementReglement) 0)
            {
                Ligne.data[1].donnee = new object[] { ModReg.ValeurDevise, CompRegMod };
            }
            else
            {
                if ((CompRegMod & ComportementReglement.Date) != (ComportementReglement) 0)
                {
                    Ligne.data[1].donnee = new object[] { ModReg.Date_Dif, CompRegMod }; //ref_libelle_nom_colonne
                }
                else
                {
                    // From here on, the masked behaviour must equal one payment type exactly; this
                    // is not a test of a single flag.
                    if ((CompRegMod & _MasqueTypeReglement) == ComportementReglement.Cheque)
                    {
                        // A cheque shows the debit's label as its reference.
                        Ligne.data[1].donnee = new object[] { DebitEncours.Libelle, ModReg.Reglement.ComportementReglement };
                    }
                    else
                    {
                        if (((CompRegMod & _MasqueTypeReglement) == (ComportementReglement.Bon_Reduction)) ||
                            ((CompRegMod & _MasqueTypeReglement) == (ComportementReglement.BonCadeaux)) ||
                            ((CompRegMod & _MasqueTypeReglement) == (ComportementReglement.Bon_Revalorisation)) ||
                            ((CompRegMod & _MasqueTypeReglement) == (ComportementReglement.BonRetour)) ||
                            ((CompRegMod & _MasqueTypeReglement) == (ComportementReglement.BonResto))
                            )
                        {
                            // A voucher shows its code only when the voucher record can be read;
                            // otherwise the reference is left empty.
                            if (ModReg.BonRetour.ReadOk())
                            {
                                Ligne.data[1].donnee = new object[] { ModReg.BonRetour.Code.Code, ModReg.Reglement.ComportementReglement };
                            }
                            else
                            {
                                Ligne.data[1].donnee = new object[] { "", ModReg.Reglement.ComportementReglement };	
                            }
                        }
                        else
                        {
                            if (((CompRegMod & _MasqueTypeReglement) == (ComportementReglement.Cpte_Prestation)) ||
                                ((CompRegMod & _MasqueTypeReglement) == (ComportementReglement.Cpte_Porte_Monnaie)))
                            {
                                // Prestation and wallet accounts show the barcode of the account's
                                // card.
                                Ligne.data[1].donnee = new object[] { ModReg.CP_Carte.CodeBarre.Code, ModReg.Reglement.ComportementReglement };	
                            }
                            else
                            {
                                if ((CompRegMod & _MasqueTypeReglement) == ComportementReglement.Remise)
                                {
                                    // A discount shows its share of the detail total instead of a
                                    // text reference.
                                    _CalculP100Remise(Ligne, ModReg, TotalDetVte);
                                }
                                else
                                {
                                    Ligne.data[1].donnee = new object[] { "", ModReg.Reglement.ComportementReglement };
                                }
                            }
                        }
                    }
                }
            }
            // The amount column is filled for every behaviour.
            Ligne.data[2].donnee = ModReg.Rg;
        }

        /// <summary> Calcule de la remise sur pourcentage</summary>
        /// <param name="ModReg"></param>
        /// <param name="Ligne">Lignese Browse  à alimenter</param>
        /// <param name="TotalDetVte">Total  pour calcul et affiocharge dans la colonne</param>

        private void _CalculP100Remise(BListViewItem Ligne, TModReg ModReg, decimal TotalDetVte)
        {
            // The absolute ratio of the discount to the detail total. Example: -15 against 150
            // gives 0.1. A zero total gives 0.0 and avoids a division by zero.
            if(TotalDetVte != 0)
            {
                Ligne.data[1].donnee = new object[] { Math.Abs(ModReg.Rg / TotalDetVte), ModReg.Reglement.ComportementReglement }; //ref_libelle_nom_colonne
            }
            else
            {
                Ligne.data[1].donnee = new object[] { 0.0, ModReg.Reglement.ComportementReglement }; //ref_libelle_nom_colonne
            }
            
        }

        private void ListReglement_ApresConstructionListe(object sender, EventBrowseArgs e)
        {           
            // Refreshes the displayed total after every payment row has been added into TotalReg.
            _FenetreVente.TotalDebit = StringTotal();
            
        }
        #region Tactile

        /// <summary> Protège une valeur insérée entre quotes dans une requête</summary>
        /// <param name="Valeur">Valeur à protéger</param>
        /// <returns>Valeur avec les quotes doublées</returns>
        private static string _ProtegeSql(object Valeur)
        {
            // Doubles single quotes so that the value stays inside the quoted SQL literal.
            // Example: O'Neil becomes O''Neil. A null value converts to an empty string.
            return Convert.ToString(Valeur).Replace("'", "''");
        }

        /// <summary> Lire les blobs des touches manquates
        /// </summary>
        /// <param name="Source">RepGestionSQL.SQLDirectReader ouverte</param>
        private void Tactile(SQLDirectReader Source)
        {
            #region Bas
            // When the bottom keyboard is enabled, its layout XML is read from clavierstactile by
            // number. Otherwise, the bottom panel is collapsed.
            if (ParamVente.OptionVente.TactileBas)
            {
                SQLDirectReader SQLDRTactileBas = new SQLDirectReader(Source.SQLConnection, string.Format("SELECT donnees FROM clavierstactile WHERE no_clavierstactile = '{0}'", _ProtegeSql(ParamVente.OptionVente.No_TactileBas)));
                SQLDRTactileBas.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    //Init && maj
                    if (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        // The first row's XML gives both the list of keys and the keyboard size.
                        ToucheTactilesXML ClavierTactile = SerializableXml<ToucheTactilesXML>.LoadFromXML(SqlDataResult.DataReader.GetString(0));
                        _TactileDeBas = ClavierTactile.GetToucheTactiles();
                        _TailleTactileDeBas = ClavierTactile.Taille;
                    }
                }
                        );
                // Runs on the connection of the reader that was passed in.
                SQLDRTactileBas.Execute(Source);
            }
            else
            {
                // Called from the reader callback started by ParamVente_ChangementDeClavier, so
                // the collapse is queued onto the main window's thread.
                ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke((ThreadStart)this._CacheBas);
            }
            #endregion
            #region Droite
            // Same logic for the right-hand keyboard and its panel.
            if (ParamVente.OptionVente.TactileDroite)
            {
                SQLDirectReader SQLDRTactileDroite = new SQLDirectReader(Source.SQLConnection, string.Format("SELECT donnees FROM clavierstactile WHERE no_clavierstactile = '{0}'", _ProtegeSql(ParamVente.OptionVente.No_TactileDroite)));
                SQLDRTactileDroite.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    //Init && maj
                    if (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        ToucheTactilesXML ClavierTactile = SerializableXml<ToucheTactilesXML>.LoadFromXML(SqlDataResult.DataReader.GetString(0));
                        _TactileDeDroite = ClavierTactile.GetToucheTactiles();
                        _TailleTactileDeDroite = ClavierTactile.Taille;
                    }
                }
                        );
                SQLDRTactileDroite.Execute(Source);
            }
            else
            {
                ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke((ThreadStart)this._CacheDroite);
            }
            #endregion
        }

        /// <summary> Tactile Bas caché</summary> 
        private void _CacheBas()
        {
            // If the window has no bottom split container, nothing happens.
            if (_FenetreVente.SplitContainerBas != null)
            {
                _FenetreVente.SplitContainerBas.Panel2Collapsed = true;
            }
        }
        /// <summary> Tactile Droite caché</summary> 
        private void _CacheDroite()
        {
            // If the window has no right-hand split container, nothing happens.
            if (_FenetreVente.SplitContainerDroite != null)
            {
                _FenetreVente.SplitContainerDroite.Panel2Collapsed = true;
            }
        }
        #endregion Tactile

        #region GestEv Proce
        private void ParamVente_ChangementDeClavier(object sender, EventArgs e)
        {
            // A keyboard change reloads both layouts in a Traitment: its procedure opens a reader
            // on the connection list, hands that reader to Tactile, and returns the reader's
            // context data.
            Traitment Filling = new Traitment();
            Filling.TraitmentProc += new Traitment.TraitmentEventHandler(
                delegate(Traitment Source, ProgressStats Stats)
                {
                    SQLDirectReader TacTactile = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                    // Context data is passed into the reader, and its return data is copied back
                    // to the treatment below.
                    TacTactile.ContextData = Source.ContextData;
                    TacTactile.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(
                        delegate(SQLDirectReader Reader)
                        {
                            Tactile(Reader);
                        }
                        );
                    TacTactile.Execute(Source);
                    Source.ContextReturnData = TacTactile.ContextReturnData;
                }
                );
            // Continue runs when the treatment completes.
            Filling.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Continue);

            // Starts the treatment, with the sales form as its owner window.
            Filling.BeginExecute(_FenetreVente.GetForm());
        }
        #endregion
        #endregion Methode protected
    }
}
