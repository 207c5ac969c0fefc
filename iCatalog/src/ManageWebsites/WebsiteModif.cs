/*
 * Edits one row of the si_site table. It copies a stored record's column array into the form's
 * controls, checks the required fields, and builds replication instructions to add, update or
 * delete the row. Three settings objects are held as fields: mail settings, payment settings and
 * extra site settings. Each is rebuilt from its XML column in ReceiptSQLData, edited through
 * controls and event handlers, and turned back into XML with ToXml when an add or update
 * instruction is built. Collect must run before that serialization, and both instruction builders
 * call it first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RepGestionBase;
using VReport;
using ObnoTor;
using LanveTo;
using GestionBase;

using TemplateRecord ;
using LoadResources ;
using System.Text.RegularExpressions;

namespace iCatalog.ManageWebsites
{
	public partial class WebsiteModif : RecordSQLObject
	{
        private Regex _RegExDomain = new Regex("^([\\w\\-\\.]+)$");

        /// <summary>
        /// Subject, template and BCC for each mail type. It starts as a default instance so the
        /// constructor and a new record have something to show, and ReceiptSQLData replaces it with
        /// the object read from column 12.
        /// </summary>
        private sydaZo.Parametrage.ParametrageMails _ParamMails = new sydaZo.Parametrage.ParametrageMails();
        /// <summary>
        /// Payment settings with one block per provider (SIPS, CHQ, VIR, PAYBOX, CMCIC, CYBERPLUS,
        /// PAYPAL, RESA). They are loaded from column 23, partly kept in step by the SIPS handlers
        /// below, and saved as XML.
        /// </summary>
        private sydaZo.Parametrage.PaymentsConfig.IPSPaymentConfig _PayConfig = new sydaZo.Parametrage.PaymentsConfig.IPSPaymentConfig();
        /// <summary>
        /// Extra site settings read from column 24; Collect copies the matching text boxes into it
        /// just before it is serialized.
        /// </summary>
        private sydaZo.GestionCdes.ConfigSite _SiteExtendedConfig = new sydaZo.GestionCdes.ConfigSite();

        /// <summary>
        /// Raw content of the key file chosen with vButtonKey. It stays empty unless a file is
        /// picked and is passed unchanged to both add and update.
        /// </summary>
        private string _AuthID="";

        public WebsiteModif()
        {
			InitializeComponent();
			// Gives the stock presentation combo a defined value for a new record, since
			// InstructionAdd sends its SelectedIndex as is.
			vComboBoxPresentationStock.SelectedIndex=0;

            // Fills the mail editors from the default _ParamMails for the mail type selected at
            // start, before any record is loaded.
            LoadDataTypeMail((sydaZo.Parametrage.TypeMailSiteInternet)avComboBoxEnumTypeMail.SelectedItem);
		}

        protected override string GetSQLTableName()
        {
            return "si_site";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un site Internet");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise à jour d'un site Internet");
        }


        /// <summary>
        /// Receives one record as strings indexed by column position, so every index here must stay
        /// aligned with the column order of SqlDatas. Some columns are parsed with Convert or
        /// Enum.Parse, and a malformed value there throws and stops the load.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlDatas)
        {
            base.ReceiptSQLData(SqlDatas);

            avRechFileVendeur.Choix = SqlDatas[0];
            avRechFileMagRef.Choix = SqlDatas[1];
            avRechFileTemplate.Choix = SqlDatas[2];

            // Enum.Parse expects the stored text to be a CodeISO member name; any other text
            // throws ArgumentException.
            avComboBoxEnumCodeIso.SelectedItem = Enum.Parse(typeof(CodeISO), SqlDatas[3]);

            vTextBoxNomSite.Text = SqlDatas[4];
            vTextBoxDesc.Text = SqlDatas[5];
            vTextBoxKeywords.Text = SqlDatas[6];
            
            vTextBoxDomainName.Text = SqlDatas[7];

            // Stored as integer text: "0" gives false and any other integer gives true, mirroring
            // the 0 or 1 written by Convert.ToInt32 of these boxes at save time.
            vCheckBoxStockDiffere.Checked = Convert.ToBoolean(Convert.ToInt32(SqlDatas[8]));
            vCheckBoxClosed.Checked = Convert.ToBoolean(Convert.ToInt32(SqlDatas[9]));
            vComboBoxPresentationStock.SelectedIndex = Convert.ToInt32(SqlDatas[10]);

            // If the XML does not load, the null result is replaced by a default instance two
            // lines below, so LoadDataTypeMail never reads a null object.
            _ParamMails = TemplateObjet.SerializableXml<sydaZo.Parametrage.ParametrageMails>.LoadFromXML(SqlDatas[12]);
            vNumericUpDownCaisse.ValueInt = Convert.ToInt32(SqlDatas[18]);
            if (_ParamMails == null) _ParamMails = new sydaZo.Parametrage.ParametrageMails();
            
            avRechFileTCarte.Choix = SqlDatas[13];
            // Column 15 holds the bits built by GetFlags. Each box is ticked only when its own bit
            // is set, so a value with just MailEnabled and RatingEnabled ticks those two boxes and
            // clears the other four.
            sydaZo.GestionCdes.Enums.FlagsConfigSite tmpFlags = (sydaZo.GestionCdes.Enums.FlagsConfigSite)Convert.ToInt32(SqlDatas[15]);
            vCheckBoxMails.Checked = (tmpFlags & sydaZo.GestionCdes.Enums.FlagsConfigSite.MailEnabled) == sydaZo.GestionCdes.Enums.FlagsConfigSite.MailEnabled;
            vCheckBoxGiveAdvice.Checked = (tmpFlags & sydaZo.GestionCdes.Enums.FlagsConfigSite.RatingEnabled) == sydaZo.GestionCdes.Enums.FlagsConfigSite.RatingEnabled;
            vCheckBoxPostMod.Checked = (tmpFlags & sydaZo.GestionCdes.Enums.FlagsConfigSite.RatingPostModeration) == sydaZo.GestionCdes.Enums.FlagsConfigSite.RatingPostModeration;
            vCheckBoxPreparateur.Checked =( tmpFlags & sydaZo.GestionCdes.Enums.FlagsConfigSite.PreparateurIsVendeur )== sydaZo.GestionCdes.Enums.FlagsConfigSite.PreparateurIsVendeur;
            vCheckBoxAvoir.Checked=( tmpFlags & sydaZo.GestionCdes.Enums.FlagsConfigSite.PaiementBons )== sydaZo.GestionCdes.Enums.FlagsConfigSite.PaiementBons;
            vCheckBoxDNHResa.Checked=( tmpFlags & sydaZo.GestionCdes.Enums.FlagsConfigSite.DoNotBlockReservation )== sydaZo.GestionCdes.Enums.FlagsConfigSite.DoNotBlockReservation;
            
            // An empty or null column means no slideshow; 0 is the value that InstructionAdd and
            // InstructionUpdate turn back into "%nil%".
            if(SqlDatas[16]!=null && SqlDatas[16]!="")
            {
                diaporamaSansPhoto.NoDiaporama=Convert.ToInt64(SqlDatas[16]);
            }
            else
            {
                diaporamaSansPhoto.NoDiaporama=0;
            }

            // An empty or null profile column clears the picker, and GetPreparateur later sends
            // that empty choice as "%nil%".
            if( SqlDatas[17]!="" && SqlDatas[17]!=null )
            {
                avRechFileProfil.Choix=SqlDatas[17];
            }
            else
            {
                avRechFileProfil.Choix="";
            }

            vNumericUpDownNewP.ValueInt=Convert.ToInt32(SqlDatas[19]);

            // parametrage Paiemnent
            {
                // Empty payment XML gives a default configuration, and so does XML that
                // LoadFromXMLWithError returns as null, so _PayConfig is never null when it is
                // read below.
                string str=SqlDatas[23] ;
                if( str != "" )
                    {
                    _PayConfig = TemplateObjet.SerializableXml<sydaZo.Parametrage.PaymentsConfig.IPSPaymentConfig>.LoadFromXMLWithError(str);
                    if( _PayConfig == null )
                        _PayConfig = new sydaZo.Parametrage.PaymentsConfig.IPSPaymentConfig();
                    }
                else
                    _PayConfig = new sydaZo.Parametrage.PaymentsConfig.IPSPaymentConfig();

                // Same fallback for the extra site settings in column 24.
                str=SqlDatas[24] ;
                if( str != "" )
                    {
                    _SiteExtendedConfig = TemplateObjet.SerializableXml<sydaZo.GestionCdes.ConfigSite>.LoadFromXMLWithError(str);
                    if( _SiteExtendedConfig == null )
                        _SiteExtendedConfig = new sydaZo.GestionCdes.ConfigSite();
                    }
                else
                    _SiteExtendedConfig = new sydaZo.GestionCdes.ConfigSite();

                schemaTextBoxTitreSite.Text=SqlDatas[25] ;
                schemaTextBoxContactEmail.Text=SqlDatas[26] ;

                // The test-mode box shows the negation of the stored production flag; Collect
                // writes the inverse back.
                vCheckBoxFIANetTestMode.Checked = !_SiteExtendedConfig.FIAnet_Production ;
                vTextBoxFIAnetSiteID.Text=_SiteExtendedConfig.FIAnet_Id ;
                vTextBoxFIANetLogin.Text=_SiteExtendedConfig.FIAnet_Login  ;
                vTextBoxFIAnetPassword.Text=_SiteExtendedConfig.FIAnet_Password  ;
                vTextBoxGA.Text =_SiteExtendedConfig.GoogleAnalytics ;

                // Each provider block follows one pattern: the Use check box and the enabled state
                // of its group box both mirror the Use flag, then the fields are filled in.
                vCheckBoxSIPSUse.Checked = _PayConfig.SIPS.Use ;
                vGroupBoxSIPS.Enabled = _PayConfig.SIPS.Use ;
                vNumericUpDownOrdreSIPS.Value = _PayConfig.SIPS.OrdreAffichage ;
                vNumericUpDownSIPSCaptureDays.ValueInt=_PayConfig.SIPS.CaptureDays ;
                vTextBoxSIPSCountry.Text=_PayConfig.SIPS.MerchantCountry ;
                vTextBoxSIPSCurrency.Text =_PayConfig.SIPS.MerchantCurrency ;
                vTextBoxSIPSMerchant.Text =_PayConfig.SIPS.MerchantID ;
                vTextBoxSIPS_TYPEREG.Text=_PayConfig.SIPS.TypeReg ;
                avComboBoxEnumSIPSKit.SelectedItem = _PayConfig.SIPS.Publisher ;

                vCheckBoxChequeUse.Checked = _PayConfig.CHQ.Use ;
                vGroupBoxCheque.Enabled = _PayConfig.CHQ.Use  ;
                vNumericUpDownOrdreCHQ.Value = _PayConfig.CHQ.OrdreAffichage ;
                vTextBoxCHQOrdre.Text=_PayConfig.CHQ.Ordre ;
                vTextBoxCHQAdresse.Lines=TemplateObjet.API.FormatString.TransformIntoLines( _PayConfig.CHQ.Adresse ) ;

                vCheckBoxVirementUse.Checked = _PayConfig.VIR.Use ;
                vGroupBoxVirement.Enabled = _PayConfig.VIR.Use  ;
                vNumericUpDownOrdreVIR.Value = _PayConfig.VIR.OrdreAffichage ;
                vTextBoxVIRCompte.Text=_PayConfig.VIR.NumeroCompte ;

                vCheckBoxPAYBOX.Checked = _PayConfig.PAYBOX.Use ;
                vGroupBoxPAYBOX.Enabled = _PayConfig.PAYBOX.Use  ;
                vCheckBoxPAYBOX_TESTMODE.Checked = !_PayConfig.PAYBOX.InProduction ;
                vNumericUpDownOrdrePAYBOX.Value = (int)_PayConfig.PAYBOX.OrdreAffichage ;
                vTextBoxPAYBOX_DEVISE.Text=_PayConfig.PAYBOX.MerchantCurrency ;
                vTextBoxPAYBOX_IDENTIFIANT.Text=_PayConfig.PAYBOX.Identifiant ;
                vTextBoxPAYBOX_RANG.Text=_PayConfig.PAYBOX.Rang ;
                vTextBoxPAYBOX_SITE.Text=_PayConfig.PAYBOX.Site ;
                vTextBoxPAYBOX_TYPEREG.Text=_PayConfig.PAYBOX.TypeReg ;

                vCheckBoxUseCMCIC.Checked = _PayConfig.CMCIC.Use ;
                vGroupBoxCMCIC.Enabled = _PayConfig.CMCIC.Use  ;
                vCheckBoxCMCIC_TESTMODE.Checked = !_PayConfig.CMCIC.InProduction ;
                vNumericUpDownOrdreCMCIC.Value = (int)_PayConfig.CMCIC.OrdreAffichage ;
                vTextBoxCMCIC_DEVISE.Text=_PayConfig.CMCIC.MerchantCurrency ;
                vTextBoxCMCIC_MERCHANT_ID.Text=_PayConfig.CMCIC.MerchantID ;
                vTextBoxCMCIC_PAYS.Text=_PayConfig.CMCIC.MerchantCountry ;
                vTextBoxCMCIC_PK.Text=_PayConfig.CMCIC.MerchantPK ;
                vTextBoxCMCIC_MERCHANT_TPE.Text=_PayConfig.CMCIC.MerchantTPE ;
                vTextBoxCMCIC_TYPEREG.Text=_PayConfig.CMCIC.TypeReg ;
                vCBEnum_CMCIC_Provider.SelectedItem = _PayConfig.CMCIC.Publisher ;

                vCheckBoxCYBERPLUS.Checked = _PayConfig.CYBERPLUS.Use  ;
                vGroupBoxCYBERPLUS.Enabled = _PayConfig.CYBERPLUS.Use  ;
                vNumericUpDownOrdreCYBPLUS.Value = (int)_PayConfig.CYBERPLUS.OrdreAffichage ;
                vCheckBoxCYBERPLUS_TESTMODE.Checked = !_PayConfig.CYBERPLUS.InProduction ;
                vTextBoxCYBERPLUS_DEVISE.Text=_PayConfig.CYBERPLUS.MerchantCurrency ;
                vTextBoxCYBERPLUS_MERCHANT_ID.Text=_PayConfig.CYBERPLUS.MerchantID ;
                vTextBoxCYBPLUS_TYPEREG.Text=_PayConfig.CYBERPLUS.TypeReg ;
                vTextBoxCYBERPLUS_PK.Text=_PayConfig.CYBERPLUS.MerchantPK ;

                vCheckBox_PAYPAL_TESTMODE.Checked = !_PayConfig.PAYPAL.InProduction ;
                vCheckBox_PAYPAL_MAIL.Text=_PayConfig.PAYPAL.MerchantId  ;
                vNumericUpDownOrdrePAYPAL.Value = (int)_PayConfig.PAYPAL.OrdreAffichage ;
                vCheckBox_PAYPAL_DEVISE.Text=_PayConfig.PAYPAL.MerchantCurrency  ;
                vTextBoxPAYPAL_TYPEREG.Text=_PayConfig.PAYPAL.TypeReg ;
                vCheckBoxUsePAYPAL.Checked = _PayConfig.PAYPAL.Use ;
                vGroupBoxPayPal.Enabled = _PayConfig.PAYPAL.Use  ;

                vCheckBoxUseRESA.Checked = _PayConfig.RESA.Use ;
                vGroupBoxRESA.Enabled = _PayConfig.RESA.Use  ;
                vNumericUpDownRESAValid.ValueInt = _PayConfig.RESA.Validity ;
                vNumericUpDown1.ValueInt = (int)_PayConfig.RESA.OrdreAffichage ;

                // Enabled only after a stored record has been loaded into the form.
                vButtonResend.Enabled = true ;

                // _ParamMails was replaced above, so the mail editors are refreshed for the
                // selected type; without this they would still show the defaults set in the
                // constructor.
                LoadDataTypeMail((sydaZo.Parametrage.TypeMailSiteInternet)avComboBoxEnumTypeMail.SelectedItem);
		    }
        }

        /// <summary>
        /// Ticking the box clears the vendor picker and locks it. Unticking only unlocks it and
        /// does not restore the earlier choice.
        /// </summary>
        private void vCheckBoxPreparateur_CheckedChanged(object sender, System.EventArgs e)
        {
            if(vCheckBoxPreparateur.Checked)
            {
                avRechFileVendeur.ResetObject();
            }

            avRechFileVendeur.Enabled=!vCheckBoxPreparateur.Checked;
        }

        /// <summary>
        /// Fills the subject, body and BCC editors from _ParamMails for one mail type; the body
        /// goes through TransformIntoLines and is assigned to Lines.
        /// </summary>
        private void LoadDataTypeMail(sydaZo.Parametrage.TypeMailSiteInternet typeMail)
        {
            this.vTextBoxSujet.Text = _ParamMails.GetSubject(typeMail);
            this.vTextBoxCorps.Lines = TemplateObjet.API.FormatString.TransformIntoLines(_ParamMails.GetTemplate(typeMail));
            this.vTextBoxBCC.Text = _ParamMails.GetBCC(typeMail);
        }

        /// <summary>
        /// Switching the mail type only reloads the editors; edits reach _ParamMails through the
        /// Validated handlers, not here.
        /// </summary>
        private void avComboBoxEnumTypeMail_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDataTypeMail((sydaZo.Parametrage.TypeMailSiteInternet)avComboBoxEnumTypeMail.SelectedItem);
        }

        private void vButtonHelp_Click(object sender, System.EventArgs e)
        {
            // The Help window opens without an owner; the Closing subscription on the hosting form
            // makes closing that form close Help windows as well.
            ObnoTor.WindowsManager.Manager.Open((Form)null, typeof(Help), false);
            this.FindForm().Closing += new System.ComponentModel.CancelEventHandler(WebsiteModif_Closing);
        
        }

        private void WebsiteModif_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closes every window of type Help that the manager finds, not only one opened from
            // this editor.
            foreach(Form frm in ObnoTor.WindowsManager.Manager.Search(typeof(Help)))
            {
                frm.Close();
            }
        }

        /// <summary>
        /// Stores the subject under whichever mail type is selected at the moment validation runs;
        /// the body is handled the same way in vTextBoxCorps_Validated.
        /// </summary>
        private void vTextBoxSujet_Validated(object sender, EventArgs e)
        {
            var typeMail = (sydaZo.Parametrage.TypeMailSiteInternet)avComboBoxEnumTypeMail.SelectedItem;

            _ParamMails.SetSubject(typeMail, vTextBoxSujet.Text);
        }

        private void vTextBoxCorps_Validated(object sender, EventArgs e)
        {
            var typeMail = (sydaZo.Parametrage.TypeMailSiteInternet)avComboBoxEnumTypeMail.SelectedItem;

            _ParamMails.SetTemplate(typeMail, vTextBoxCorps.Text);
        }

        /// <summary>
        /// Builds the preview from the editor text rather than from _ParamMails, so edits that have
        /// not been validated yet still appear.
        /// </summary>
        private void vButtonApercu_Click(object sender, EventArgs e)
        {
            Apercu frm = new Apercu();

            // The %RESUME_CDE% placeholder is replaced by what GetResumeCde(null) returns before
            // the text is shown in the preview.
            string cdesStr = vTextBoxCorps.Text.Replace("%RESUME_CDE%", sydaZo.GestionCdes.CommandeClient.GetResumeCde(null));

            frm.SetContent(cdesStr);
            frm.ShowOwned(this.FindForm());
        }
        protected override bool  CheckData()
        {
            // Runs every check instead of stopping at the first failure, so all empty required
            // fields get a VCtrlHotSpot marker at once; text made only of spaces counts as empty
            // because of Trim.
            bool OK = true;

            if (vTextBoxNomSite.Text.Trim().Length < 1)
            {
                new VCtrlHotSpot(vTextBoxNomSite, 150994945);
                OK = false;
            }
            if (schemaTextBoxTitreSite.Text.Trim().Length < 1)
            {
                new VCtrlHotSpot(schemaTextBoxTitreSite, 150994945);
                OK = false;
            }
            if (schemaTextBoxContactEmail.Text.Trim().Length < 1)
            {
                new VCtrlHotSpot(schemaTextBoxContactEmail, 150994945);
                OK = false;
            }
            if (vTextBoxKeywords.Text.Trim().Length < 1)
            {
                new VCtrlHotSpot(vTextBoxKeywords, 150994945);
                OK = false;
            }
            if (vTextBoxDesc.Text.Trim().Length < 1)
            {
                new VCtrlHotSpot(vTextBoxDesc, 150994945);
                OK = false;
            }
            // The four pickers go through CheckMustExist(true); no marker is created here for
            // them, and a failure only clears OK.
            if (!avRechFileTemplate.CheckMustExist(true)) 
            {
                OK = false;
            }
            if (!avRechFileMagRef.CheckMustExist(true)) 
            {
                OK = false;
            }
            if (!avRechFileTCarte.CheckMustExist(true)) 
            {
                OK = false;
            }
            if (!avRechFileVendeur.CheckMustExist(true)) 
            {
                OK = false;
            }

            return OK;
        }

        /// <summary>
        /// Inverse of the decoding in ReceiptSQLData. It starts from no bits and ORs in one flag
        /// per ticked box, so with only vCheckBoxMails and vCheckBoxAvoir ticked it returns
        /// MailEnabled | PaiementBons as an int.
        /// </summary>
        private int GetFlags()
		{
			sydaZo.GestionCdes.Enums.FlagsConfigSite tmpFlags = 0;

			if (this.vCheckBoxMails.Checked)
			{
				tmpFlags|= sydaZo.GestionCdes.Enums.FlagsConfigSite.MailEnabled;
			}
			if (this.vCheckBoxGiveAdvice.Checked)
			{
				tmpFlags|= sydaZo.GestionCdes.Enums.FlagsConfigSite.RatingEnabled;
			}
			if (this.vCheckBoxPostMod.Checked)
			{
				tmpFlags|= sydaZo.GestionCdes.Enums.FlagsConfigSite.RatingPostModeration;
			}
			if (this.vCheckBoxPreparateur.Checked)
			{
				tmpFlags|= sydaZo.GestionCdes.Enums.FlagsConfigSite.PreparateurIsVendeur;
			}
            if (this.vCheckBoxAvoir.Checked)
            {
                tmpFlags |= sydaZo.GestionCdes.Enums.FlagsConfigSite.PaiementBons;
            }
            if (vCheckBoxDNHResa.Checked)
            {
                tmpFlags |= sydaZo.GestionCdes.Enums.FlagsConfigSite.DoNotBlockReservation;
            }
			return (int)tmpFlags;
		}
		
		private string GetPreparateur()
		{
			// An empty profile choice is sent as the literal "%nil%", the same marker used for an
			// empty slideshow number; any other choice is sent unchanged.
			if (this.avRechFileProfil.Choix == "")
			{
				return "%nil%";
			}
			else
			{
				return this.avRechFileProfil.Choix;
			}
		}

        private void CheckURL()
        {
            string url = vTextBoxDomainName.Text;
            if (url.StartsWith("https://"))
            {
                url = url.Substring("https://".Length);
            }
            else if (url.StartsWith("http://"))
            {
                url = url.Substring("http://".Length);
            }
            vTextBoxDomainName.Text = url.Trim();
        }

        private void Collect()
        {
            // Normalizing the box here means the domain that InstructionAdd and InstructionUpdate
            // lowercase and send has no scheme.
            CheckURL();

            _SiteExtendedConfig.GoogleAnalytics = vTextBoxGA.Text;
            _SiteExtendedConfig.FIAnet_Id = vTextBoxFIAnetSiteID.Text;
            _SiteExtendedConfig.FIAnet_Login = vTextBoxFIANetLogin.Text;
            _SiteExtendedConfig.FIAnet_Password = vTextBoxFIAnetPassword.Text;
            // The stored production flag is the inverse of the test-mode box, matching how
            // ReceiptSQLData displays it.
            _SiteExtendedConfig.FIAnet_Production = !vCheckBoxFIANetTestMode.Checked;
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
            // Collect runs first so _SiteExtendedConfig holds the current text boxes before its
            // ToXml call below.
            Collect();

            string noDiaporama=diaporamaSansPhoto.NoDiaporama.ToString();
            // A slideshow number of 0 becomes "%nil%": 0 gives "0", which is replaced, while 12 is
            // sent as "12".
            if( noDiaporama=="0" || noDiaporama=="")
            {
                noDiaporama="%nil%";
            }

            // Name, description, keywords and domain are lowercased, while the contact e-mail and
            // title keep their case; check boxes become 0 or 1.
            return GestionBase.Add.SiteInternet(avRechFileVendeur.Choix,
    				GetFlags(),GetPreparateur(),vNumericUpDownCaisse.ValueInt,
    				avRechFileMagRef.Choix,avRechFileTCarte.Choix,avRechFileTemplate.Choix,
    				System.Convert.ToString((CodeISO)avComboBoxEnumCodeIso.SelectedItem),
    				vTextBoxNomSite.Text.ToLower(),this.schemaTextBoxContactEmail.Text,this.schemaTextBoxTitreSite.Text,vTextBoxDesc.Text.ToLower(),vTextBoxKeywords.Text.ToLower(),
    				vTextBoxDomainName.Text.ToLower(),
                    System.Convert.ToInt32(vCheckBoxStockDiffere.Checked),
                    System.Convert.ToInt32(this.vCheckBoxClosed.Checked),
    				(int)this.vComboBoxPresentationStock.SelectedIndex ,
    				noDiaporama,
                    _ParamMails.ToXml(),
                    vNumericUpDownNewP.ValueInt,
                    _PayConfig.ToXml(),
                    _SiteExtendedConfig.ToXml(),
                    _AuthID
                    );
        }

		/// <summary>
		/// Argument order differs from InstructionAdd: vNumericUpDownCaisse comes before
		/// GetPreparateur and the mail XML comes before the slideshow number. Copying one argument
		/// list into the other would misplace values; reference identifies the row.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
            Collect();

            string noDiaporama=diaporamaSansPhoto.NoDiaporama.ToString();
            if( noDiaporama=="0" || noDiaporama=="")
            {
                noDiaporama="%nil%";
            }


            return GestionBase.Update.SiteInternet(avRechFileVendeur.Choix,
    				GetFlags(),vNumericUpDownCaisse.ValueInt,
    				GetPreparateur(),avRechFileMagRef.Choix,avRechFileTCarte.Choix,avRechFileTemplate.Choix,
					System.Convert.ToString((CodeISO)this.avComboBoxEnumCodeIso.SelectedItem),
    				vTextBoxNomSite.Text.ToLower(), this.schemaTextBoxContactEmail.Text, this.schemaTextBoxTitreSite.Text, vTextBoxDesc.Text.ToLower(), vTextBoxKeywords.Text.ToLower(),
    				vTextBoxDomainName.Text.ToLower(),
                    System.Convert.ToInt32(vCheckBoxStockDiffere.Checked),
                    System.Convert.ToInt32(vCheckBoxClosed.Checked),
    				(int)this.vComboBoxPresentationStock.SelectedIndex,
                    _ParamMails.ToXml(),noDiaporama,vNumericUpDownNewP.ValueInt,
                    _PayConfig.ToXml(),
                    _SiteExtendedConfig.ToXml(),
                    _AuthID,
                    reference
                );
		}

        protected override RepGestionBase.Replication.Instruction   InstructionDelete( string reference , string Quarantaine )
        {
            // Starts from the base delete instruction; only when Quarantaine is "0" is a
            // conditional update added to it. Any other value, such as "1", leaves si_critmod
            // untouched.
            RepGestionBase.Replication.Instruction SuperInstruction=GestionBase.Delete.SiteInternet(reference, Quarantaine );

            // En cas de purge, dépublier les critères de modèles rattachés au site supprimé
            if( Quarantaine=="0" )
            {
                // Sets published to 0 only on si_critmod rows of this site that are currently
                // published; the {0} in the condition is filled from the no_si_site field that
                // holds reference.
                SuperInstruction.Instructions.Add( new RepGestionBase.Replication.InstructionUpdateWithCondition
                    (
                    "si_critmod" ,
                    new RepGestionBase.Replication.Field[] {
                        new RepGestionBase.Replication.Field("published",0 )
                        } ,
                    "published <> 0 AND no_si_site = {0}" ,
                    new RepGestionBase.Replication.Field[] {
                        new RepGestionBase.Replication.Field("no_si_site", reference ) 
                        } ,
                    false
                    )
                    );
            }

            return SuperInstruction ;
        }
        #region Events

        private void vButtonKey_Click(object sender, System.EventArgs e)
        {
            // The whole file content, not its path, becomes _AuthID; cancelling the dialog keeps
            // the earlier value.
            ChooseFileContent(LoadPack.Translate("Clé d'identification"), ".key", ref this._AuthID);
        }

        /// <summary>
        /// Shows an open dialog for one existing file with extension Ext; for ".key" the filter is
        /// the translated label followed by " (*.key)|*.key". Contents is assigned only when the
        /// user confirms.
        /// </summary>
        private void ChooseFileContent(string Title, string Ext, ref string Contents)
        {
            OpenFileDialog FileDialog = new OpenFileDialog();

            FileDialog.Title = LoadPack.StringFormat("Choisir le fichier contenant «{0}»", Title);
            FileDialog.Multiselect = false;
            FileDialog.RestoreDirectory = true;

            FileDialog.AddExtension = true;
            FileDialog.CheckFileExists = true;

            FileDialog.DefaultExt = Ext;
            FileDialog.Filter = LoadPack.StringFormat("Fichier {0}", Title) + " (*" + Ext + ")|*" + Ext;

            if (FileDialog.ShowDialog() == DialogResult.OK)
            {
                // The reader is closed in finally, so the file is released even if reading throws;
                // the exception itself still propagates.
                StreamReader Reader = new StreamReader(FileDialog.FileName);
                try
                {
                    Contents = Reader.ReadToEnd();
                }
                finally
                {
                    Reader.Close();
                }
            }
        }

        /// <summary>
        /// Keeps _PayConfig.SIPS.Use and the enabled state of the SIPS group in step with the box.
        /// It also runs when ReceiptSQLData changes Checked, writing back the same value.
        /// </summary>
        private void vCheckBoxSIPSUse_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.SIPS.Use = this.vCheckBoxSIPSUse.Checked ;
            this.vGroupBoxSIPS.Enabled = _PayConfig.SIPS.Use ;
        }

        private void avComboBoxEnumSIPSKit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast assumes the combo's items are SIPSSuppliers values.
            _PayConfig.SIPS.Publisher = (sydaZo.Parametrage.PaymentsConfig.SIPSSuppliers) avComboBoxEnumSIPSKit.SelectedItem ;
        }

        private void vTextBoxSIPSMerchant_TextChanged(object sender, EventArgs e)
        {
            // Updates the merchant id on every text change, so _PayConfig holds the latest text
            // whenever it is serialized.
            _PayConfig.SIPS.MerchantID = vTextBoxSIPSMerchant.Text;
        }
        #endregion
    }
}
