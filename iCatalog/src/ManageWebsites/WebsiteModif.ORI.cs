/*
 * Declares, as one part of the partial WebsiteModif class derived from
 * TemplateRecord.RecordSQLObject, the private fields for the form's controls. These include text
 * boxes, labels, check boxes, combo boxes, numeric up-downs, group boxes, panels, tab controls and
 * pages, buttons, a context menu and several RenraLix.AvRechFile pickers. It also overrides
 * Dispose so that, on explicit disposal, the components container is released before the base
 * class cleans up. The fields hold no values by themselves and stay null until other code assigns
 * them. Every part of WebsiteModif shares them, because a partial class compiles to a single type.
 */
using System.Windows.Forms;
using TemplateRecord;
using MelnoBex;
using MelnoBex.Templates;
using Listes;
using Templates;
using LanveTo;
using LienSGBDM;
using System.ComponentModel;
using System.Runtime;
using LienSGBDM.UIs;

namespace iCatalog.ManageWebsites
{
    public partial class WebsiteModif : TemplateRecord.RecordSQLObject
    {
        #region Champs
        /// <summary>
        /// Container for components that are not controls; one Dispose call on it releases
        /// everything it holds, so items added to it need no disposal of their own. It is the only
        /// field this part disposes explicitly, and controls are left to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private VGroupBox vGroupBoxWebsite;
        private SchemaTextBox vTextBoxNomSite;
        private VLabel vLabelNomSite;
        private VPanel vPanelInfos;
        private VTextBox vTextBoxDesc;
        private VLabel vLabelDomainName;
        private VTextBox vTextBoxDomainName;
        private VTextBox vTextBoxKeywords;
        private VLabel vLabelKeywords;
        private VLabel vLabelDesc;
        private VLabel vLabelCodeISO;
        private AvComboBoxEnum avComboBoxEnumCodeIso;
        private VComboBox vComboBoxPresentationStock;
        private VLabel vLabelMethod;
        private VLabel vLabelMagRef;
        /// <summary>
        /// Being private, these picker fields and all the others here can be reached only from
        /// WebsiteModif's own code, in any of its partial parts, and not from derived or outside
        /// classes.
        /// </summary>
        private RenraLix.AvRechFile avRechFileVendeur;
        private RenraLix.AvRechFile avRechFileMagRef;
        private VLabel vLabelVendeur;
        private VLabel vLabelTemplate;
        private RenraLix.AvRechFile avRechFileTemplate;
        /// <summary>
        /// vTabPage1 is declared as the WinForms TabPage, while the other page fields below use
        /// VTabPage, so code that reaches pages through these fields sees two different declared
        /// types.
        /// </summary>
        private VTabControl vTabControl1;
        private TabPage vTabPage1;
        private VTabPage vTabPage2;
        private VPanel vPanelMails;
        private AvComboBoxEnum avComboBoxEnumTypeMail;
        private VTextBox vTextBoxCorps;
        private VButton vButtonHelp;
        private VTextBox vTextBoxSujet;
        private VLabel vLabelSujet;
        private VLabel vLabelType;
        private VLabel vLabelContent;
        private VButton vButtonApercu;
        private VLabel vLabel2;
        private RenraLix.AvRechFile avRechFileTCarte;
        private VTabPage vTabPage3;
        private VCheckBox vCheckBoxStockDiffere;
        private VCheckBox vCheckBoxPreparateur;
        private VCheckBox vCheckBoxClosed;
        private VGroupBox vGroupBox1;
        /// <summary>
        /// diaporamaSansPhoto is typed with the SqlPhotosCollection qualifier rather than through
        /// the using directives above, unlike the V-prefixed controls around it.
        /// </summary>
        private SqlPhotosCollection.Diaporama diaporamaSansPhoto;
        private VLabel vLabel1;
        private RenraLix.AvRechFile avRechFileProfil;
        private VNumericUpDown vNumericUpDownCaisse;
        private VLabel vLabel3;
        private VCheckBox vCheckBoxMails;
        private VCheckBox vCheckBoxPostMod;
        private VCheckBox vCheckBoxGiveAdvice;
        private VNumericUpDown vNumericUpDownNewP;
        private VLabel vLabel4;
        private VTabPage vTabPagePaiement;
        private VCheckBox vCheckBoxAvoir;
        private VExplainations vExplainations1;
        private VCheckBox vCheckBoxDNHResa;
        private VButton vButtonKey;
        private VButton vButtonResend;
        private SchemaTextBox schemaTextBoxTitreSite;
        private VLabel vLabel11;
        private VLabel vLabel12;
        private SchemaTextBox schemaTextBoxContactEmail;
        private VTextBox vTextBoxBCC;
        private VLabel vLabel13;
        private VTabControl vTabControlPaiements;
        private VTabPage vTabPagePayCheckSwift;
        private VCheckBox vCheckBoxVirementUse;
        private VGroupBox vGroupBoxVirement;
        private VTextBox vTextBoxVIRCompte;
        private VLabel vLabel16;
        private VGroupBox vGroupBoxCheque;
        private VTextBox vTextBoxCHQAdresse;
        private VTextBox vTextBoxCHQOrdre;
        private VLabel vLabel15;
        private VLabel vLabel14;
        private VCheckBox vCheckBoxChequeUse;
        private VTabPage vTabPagePayPaypal;
        private VCheckBox vCheckBoxUsePAYPAL;
        private VGroupBox vGroupBoxPayPal;
        private VCheckBox vCheckBox_PAYPAL_TESTMODE;
        private VLabel vLabel35;
        private VTextBox vCheckBox_PAYPAL_MAIL;
        private VLabel vLabel34;
        private VTextBox vCheckBox_PAYPAL_DEVISE;
        private VTabPage vTabPageSIPS;
        private VGroupBox vGroupBoxSIPS;
        private AvComboBoxEnum avComboBoxEnumSIPSKit;
        private VNumericUpDown vNumericUpDownSIPSCaptureDays;
        private VTextBox vTextBoxSIPSCountry;
        private VTextBox vTextBoxSIPSCurrency;
        private VTextBox vTextBoxSIPSMerchant;
        private VButton vButtonSIPSKey;
        private VLabel vLabel10;
        private VLabel vLabel9;
        private VLabel vLabel8;
        private VLabel vLabel7;
        private VLabel vLabel6;
        private VLabel vLabel5;
        private VCheckBox vCheckBoxSIPSUse;
        private VExplainations vExplainations2;
        private VTabPage vTabPagePAYBOX;
        private VGroupBox vGroupBoxPAYBOX;
        private VTextBox vTextBoxPAYBOX_DEVISE;
        private VTextBox vTextBoxPAYBOX_IDENTIFIANT;
        private VTextBox vTextBoxPAYBOX_RANG;
        private VTextBox vTextBoxPAYBOX_SITE;
        private VCheckBox vCheckBoxPAYBOX_TESTMODE;
        private VLabel vLabel24;
        private VLabel vLabel23;
        private VLabel vLabel22;
        private VLabel vLabel21;
        private VCheckBox vCheckBoxPAYBOX;
        private VTabPage vTabPageCYBERPLUS;
        private VGroupBox vGroupBoxCYBERPLUS;
        private VTextBox vTextBoxCYBERPLUS_DEVISE;
        private VTextBox vTextBoxCYBERPLUS_PK;
        private VTextBox vTextBoxCYBERPLUS_MERCHANT_ID;
        private VCheckBox vCheckBoxCYBERPLUS_TESTMODE;
        private VLabel vLabel28;
        private VLabel vLabel27;
        private VLabel vLabel25;
        private VCheckBox vCheckBoxCYBERPLUS;
        private VTabPage vTabPageCMCIC;
        private VGroupBox vGroupBoxCMCIC;
        private VLabel vLabel33;
        private VLabel vLabel26;
        private AvComboBoxEnum vCBEnum_CMCIC_Provider;
        private VTextBox vTextBoxCMCIC_MERCHANT_TPE;
        private VTextBox vTextBoxCMCIC_DEVISE;
        private VTextBox vTextBoxCMCIC_PAYS;
        private VTextBox vTextBoxCMCIC_PK;
        private VTextBox vTextBoxCMCIC_MERCHANT_ID;
        private VCheckBox vCheckBoxCMCIC_TESTMODE;
        private VLabel vLabel32;
        private VLabel vLabel31;
        private VLabel vLabel30;
        private VLabel vLabel29;
        private VCheckBox vCheckBoxUseCMCIC;
        private VExplainations vExplainations3;
        private VTextBox vCMCICURLRetour;
        /// <summary>
        /// The context menu and its three VMenuItem fields are declared apart from any tab page;
        /// whatever shows the menu or handles its items does so through these fields.
        /// </summary>
        private VContextMenu vSyncMenu;
        private VMenuItem vMenuItemSyncAll;
        private VMenuItem vMenuItemSep1;
        private VMenuItem vMenuItemSyncArts;
        private VLabel vLabel17;
        private VNumericUpDown vNumericUpDownOrdreCHQ;
        private VLabel vLabel36;
        private VNumericUpDown vNumericUpDownOrdreVIR;
        private VLabel vLabel18;
        private VNumericUpDown vNumericUpDownOrdrePAYPAL;
        private VLabel vLabel19;
        private VNumericUpDown vNumericUpDownOrdreSIPS;
        private VLabel vLabel20;
        private VNumericUpDown vNumericUpDownOrdrePAYBOX;
        private VLabel vLabel37;
        private VNumericUpDown vNumericUpDownOrdreCYBPLUS;
        private VLabel vLabel38;
        private VNumericUpDown vNumericUpDownOrdreCMCIC;
        private VTextBox vCYBPLUSURLRetour;
        private VExplainations vExplainations4;
        private VTabPage vTabPageFIANet;
        private VGroupBox vGroupBox2;
        private VTextBox vTextBoxFIAnetPassword;
        private VTextBox vTextBoxFIAnetSiteID;
        private VCheckBox vCheckBoxFIANetTestMode;
        private VLabel vLabel40;
        private VLabel vLabel39;
        private VExplainations vExplainations5;
        private VTextBox vTextBoxFIANetLogin;
        private VLabel vLabel41;
        private VTextBox vTextBoxGA;
        private VLabel vLabel42;
        private VLabel vLabel47;
        private VTextBox vTextBoxPAYPAL_TYPEREG;
        private VLabel vLabel46;
        private VTextBox vTextBoxSIPS_TYPEREG;
        private VLabel vLabel45;
        private VTextBox vTextBoxPAYBOX_TYPEREG;
        private VLabel vLabel44;
        private VTextBox vTextBoxCYBPLUS_TYPEREG;
        private VLabel vLabel43;
        private VTextBox vTextBoxCMCIC_TYPEREG;
        private VTabPage vTabPageRESA;
        private VGroupBox vGroupBoxRESA;
        private VLabel vLabel49;
        private VLabel vLabel48;
        private VNumericUpDown vNumericUpDown1;
        private VCheckBox vCheckBoxUseRESA;
        private VLabel vLabel50;
        private VNumericUpDown vNumericUpDownRESAValid;
        #endregion

        /// <summary>
        /// Standard disposal override: disposing is true when called through Dispose() and false
        /// when called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are touched only when disposing is true; on the finalizer path they
            // may already have been finalized, so the container is skipped.
            if (disposing)
            {
                // The null check covers a form whose container was never created; calling Dispose
                // on null would throw a NullReferenceException and stop the base cleanup from
                // running.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs on both paths and after the container, so the base class always gets to release
            // its own resources, even when disposing is false.
            base.Dispose(disposing);
        }
    }
}
