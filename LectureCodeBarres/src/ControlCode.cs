/*
 * Provides a barcode text box that turns Tab or Enter into a search. Enter is resent as Tab. The
 * Tab handler cancels the move and calls RechercheParCode, which prefixes the text by search type
 * and hands it to a QueVeuxTu along with a completion callback. The callback then takes one of
 * three paths: it raises EvRechercheTerminee and moves focus on, it opens an Ambiguite picker for
 * several matches, or it shows an error hotspot when nothing matches. _Erreur links that callback
 * to Validating, which keeps focus on a failed code and otherwise clears the text unless
 * KeepDisplay is set.
 */
using System;
using System.Windows.Forms;
using LienSGBDM.UIs;
using TemplateObjet;
using DesignProgress;
using System.ComponentModel;

namespace LectureCodeBarres
{
    /// <summary>
    /// Type de recherche par defaut
    /// </summary>
    public enum TypeRecherche
    {
        /// <summary>
        /// Toute sends the text with no type prefix, while the other values prefix it in
        /// RechercheParCode.
        /// </summary>
        Toute,
        Article,
        Client,
        Bon
    }

    /// <summary>
    /// Control de recherche par code barres
    /// </summary>
    public class ControlCode : SchemaTextBox
    {
        /// <summary>
        /// Set only when a search returns no match; Validating reads it to hold focus, and both the
        /// Tab handler and Validating reset it.
        /// </summary>
        private bool _Erreur = false;

        private bool _KeepDisplay = false;
        /// <summary>
        /// Conserve le code barres affiché à la fin de la recherche
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Conserve le code barres à l'affichage dans le contrôle après validation"), System.ComponentModel.Category("Comportement")]
        public bool KeepDisplay
        {
            get { return _KeepDisplay; }
            set { _KeepDisplay = value; }
        }

        /// <summary>
        /// Se produit à la fin de la recherche
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("Se produit à la fin de la recherche"), System.ComponentModel.Category("Rensaren Event")]
        public event EventHandler<EventArgsSelect> EvRechercheTerminee;


        /// <summary>
        /// Holds the hint that the TypeRecherche setter replaces.
        /// </summary>
        private MelnoBex.VTooltip vTooltip1;
        /// <summary>
        /// Méthode native de spécification des composant
        /// </summary>
        private void InitializeComponent()
        {
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // this
            // 
            this.Champs = "code";
            this.vTooltip1.SetToolTip(this, "");
            this.Validating += new System.ComponentModel.CancelEventHandler(this.ControlCode_Validating);
            base.PressTabKey += new EventHandler<MelnoBex.VTextBox.EventArgTab>(ControlCode_PressTabKey);
            this.ResumeLayout(false);
        }

        private TypeRecherche _TypeRecherche = TypeRecherche.Toute;
        /// <summary>
        /// Type de recherche à effectuer
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(TypeRecherche), "Toute"), System.ComponentModel.Description("Type de recherche"), System.ComponentModel.Category("Type de recherche"), System.ComponentModel.Browsable(true)]
        public TypeRecherche TypeRecherche
        {
            get { return _TypeRecherche; }
            set
            {
                _TypeRecherche = value;
                // Each type gets its own translated hint; default covers Toute.
                switch (_TypeRecherche)
                {
                    case TypeRecherche.Article:
                        vTooltip1.SetToolTip(this, LoadResources.LoadPack.Translate("Taper dans ce champ le code barres ou le code modèle recherché"));
                        break;
                    case TypeRecherche.Client:
                        vTooltip1.SetToolTip(this, LoadResources.LoadPack.Translate("Taper dans ce champ le code barres ou le nom du client recherché"));
                        break;
                    case TypeRecherche.Bon:
                        vTooltip1.SetToolTip(this, LoadResources.LoadPack.Translate("Taper dans ce champ le code barres du bon recherché"));
                        break;
                    default:
                        vTooltip1.SetToolTip(this, LoadResources.LoadPack.Translate("Taper dans ce champ le code barres ou ce que vous rechercher recherché"));
                        break;
                }
            }
        }

        public ControlCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the search finishes. When Error is set, nothing is done and ExceptionHandled
        /// keeps the value it came with. Otherwise the number of results picks the branch: more
        /// than one opens the picker, exactly one raises the event and moves focus, and zero shows
        /// an error.
        /// </summary>
        private void _Traitment_TraitmentComplete_Add(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                QueVeuxTu Retour = (QueVeuxTu)((ProgressTraitment)Source).ContextReturnData;

                if (Retour.Informations.Count > 1)
                {
                    Ambiguite Ambiguite = new Ambiguite(Retour.Informations);
                    Ambiguite.EventSelect += new EventHandler<EventArgsSelect>(ambiguite_EventSelect);
                    Source.CloseProgressWindow();
                    Retour._Control.Focus();
                    Ambiguite.ShowOwned(this.FindForm());
                }
                else if (Retour.Informations.Count == 1)
                {
                    if (EvRechercheTerminee != null)
                    {
                        EvRechercheTerminee(this, new EventArgsSelect(Retour.Informations[0]));
                    }
                    ((ObnoTor.VForm)this.FindForm()).ProcessTabKey();
                }
                else
                {
                    // Keeps the part after the last '*', e.g. 'X*123' leaves '123'; a text without
                    // '*' stays whole.
                    String[] Temp = Retour.CEstMoiQueTuRecherche.Split(new char[] { '*' });
                    this.Text = Temp[Temp.Length - 1];

                    // Vérifier la clé du contôle
                    if (ParamCodeBarres.OptionCodeBarres.VerifeCle && TemplateObjet.API.FormatString.IsNumeric(this.Text))
                    {
                        // With key checking on and a numeric code, a wrong EAN-13 key shows an
                        // error carrying the key computed from all digits but the last; a right
                        // key means the code simply does not exist.
                        if ( ! TemplateObjet.API.Ean13.VerificationKey(this.Text))
                            new ObnoTor.VCtrlHotSpot(this, new logger.UEG_Error((int)logger.UserErrorIdentifier.ControlKeyCodeBarres, TemplateObjet.API.Ean13.CalCulKey(Text.Substring(0, Text.Length - 1)).ToString()));
                        else new ObnoTor.VCtrlHotSpot(this, (int)logger.UserErrorIdentifier.CodebarreInexistant);
                    }
                    else new ObnoTor.VCtrlHotSpot(this, (int)logger.UserErrorIdentifier.CodebarreInexistant);

                    // Makes the following Validating cancel, so the unmatched code stays in the
                    // field with focus.
                    _Erreur = true;
                    Retour._Control.Focus();
                }
            }
        }

        /// <summary>
        /// A picker selection ends the same way as a single match: the event fires, then focus
        /// moves on.
        /// </summary>
        private void ambiguite_EventSelect(object sender, EventArgsSelect e)
        {
            if (EvRechercheTerminee != null)
            {
                EvRechercheTerminee(this, new EventArgsSelect(e.Parametre));
            }
            ((ObnoTor.VForm)this.FindForm()).ProcessTabKey();
        }

        private void ControlCode_PressTabKey(object sender, MelnoBex.VTextBox.EventArgTab e)
        {
            // Cancelling stops the normal Tab move; focus moves only after a match, through
            // ProcessTabKey.
            e.Cancel = true;
            _Erreur = false;
            RechercheParCode(this.Text.Trim());
        }

        /// <summary>
        /// Effectue la recherche par code
        /// </summary>
        /// <param name="Code"></param>
        public void RechercheParCode(String Code)
        {
            String Recherche = Code.Trim();
            // A blank code starts no search, so no callback runs and _Erreur stays false.
            if (Recherche != "")
            {
                // A new QueVeuxTu is built for each search, bound to this control, its form and
                // the completion callback.
                QueVeuxTu QueVeuxTu = new QueVeuxTu(this, this.FindForm(), new Traitment.TraitmentCompleteEventHandler(_Traitment_TraitmentComplete_Add));
                switch (_TypeRecherche)
                {
                    case TypeRecherche.Article:
                        // E.g. Article with '123' sends ArticleModele, then Separateur, then
                        // '123'.
                        QueVeuxTu.Rechercher(QueVeuxTu.ArticleModele.ToString() + QueVeuxTu.Separateur.ToString() + Recherche);
                        break;
                    case TypeRecherche.Client:
                        QueVeuxTu.Rechercher(QueVeuxTu.Client.ToString() + QueVeuxTu.Separateur.ToString() + Recherche);
                        break;
                    case TypeRecherche.Bon:
                        QueVeuxTu.Rechercher(QueVeuxTu.Bon.ToString() + QueVeuxTu.Separateur.ToString() + Recherche);
                        break;
                    default:
                        QueVeuxTu.Rechercher(Recherche);
                        break;
                }
            }
        }

        private void ControlCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A non-empty field after a failed search cancels validation; otherwise focus leaves
            // and the text is cleared unless KeepDisplay is set.
            if (this.Text != "" && _Erreur)
                e.Cancel = true;
            else if (!_KeepDisplay)
                this.Text = "";
            // Reset in every case so that a later validation fails only after a new failed search.
            _Erreur = false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Evite le beep de la touche entrée
            if (keyData == Keys.Enter)
            {
                // Enter takes the same Tab path and so starts a search; returning true marks the
                // key as handled.
                SendKeys.Send("{TAB}");
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
