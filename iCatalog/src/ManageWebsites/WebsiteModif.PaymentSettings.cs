/*
 * Event handlers for the payment and synchronisation part of the website editor. Each control
 * copies its value straight into the matching section of the shared _PayConfig object (SIPS, CHQ,
 * VIR, PAYBOX, CYBERPLUS, CMCIC, PAYPAL, RESA) as soon as it changes, so _PayConfig always mirrors
 * the screen. Each "Use" checkbox also enables or disables its group box. Each test-mode box is
 * stored inverted into InProduction. The domain name drives two bank return URLs. The sync menu
 * sends an update of si_site.ips_sync for the current record to the replicator and closes the form
 * when the reply arrives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TemplateRecord;
using MelnoBex;
using LienSGBDM;
using iCatalog.ExtensionInternet;
using RepCommon;
using RepClient;
using RepGestionBase.Replication;
using sydaZo;
using sydaZo.Parametrage;
using sydaZo.Parametrage.PaymentsConfig;
using LoadResources;

namespace iCatalog.ManageWebsites
{
    public partial class WebsiteModif : RecordSQLObject
    {
        #region SIPS
        /// <summary>
        /// Currency and country are copied as raw text with no check; whatever is typed ends up in
        /// the configuration.
        /// </summary>
        private void vTextBoxSIPSCurrency_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.SIPS.MerchantCurrency = vTextBoxSIPSCurrency.Text;
        }

        private void vTextBoxSIPSCountry_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.SIPS.MerchantCountry = vTextBoxSIPSCountry.Text;
        }

        private void vNumericUpDownSIPSCaptureDays_ValueChanged(object sender, EventArgs e)
        {
            // ValueInt gives the spinner's value as an integer, so the capture delay is stored as
            // a whole number of days.
            _PayConfig.SIPS.CaptureDays = vNumericUpDownSIPSCaptureDays.ValueInt;
        }
        #endregion SIPS
        #region gestion du bouton pour choisir le type d'envoi
        private void vButtonSIPSKey_Click(object sender, EventArgs e)
        {
            // The SIPS merchant key field is passed by reference, so ChooseFileContent can
            // overwrite it directly with the content of the chosen file; ".*" is passed as the
            // file pattern and the translated text as the title.
            ChooseFileContent(LoadPack.Translate("Clé marchand SIPS"), ".*", ref _PayConfig.SIPS.MerchantPK);
        }

        private void vButtonResend_Click(object sender, EventArgs e)
        {
            // The Point is relative to the button, so the sync menu opens with its corner on the
            // button's top-left corner.
            vSyncMenu.Show(vButtonResend, new Point(0, 0));
        }

        private void schemaTextBoxTitreSite_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        private void vTextBoxBCC_Validated(object sender, EventArgs e)
        {
            // Runs on Validated, when focus leaves the box, not on every keystroke. The text is
            // filed under whichever mail type is selected in the combo at that moment, so each
            // mail type keeps its own BCC list.
            TypeMailSiteInternet TypeMail = (TypeMailSiteInternet)avComboBoxEnumTypeMail.SelectedItem;
            _ParamMails.SetBCC(TypeMail, vTextBoxBCC.Text);
        }

        private void vTextBoxDomainName_Validated(object sender, EventArgs e)
        {
            // The domain is checked only once editing is finished. The TextChanged handler below
            // rebuilds the return URLs on every keystroke.
            CheckURL();
        }

        private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The group box follows the stored flag, so the method's settings stay greyed out
            // while the method is unused. The same pattern repeats for VIR, PAYBOX, CYBERPLUS,
            // CMCIC, PAYPAL and RESA.
            _PayConfig.CHQ.Use = vCheckBoxChequeUse.Checked;
            vGroupBoxCheque.Enabled = _PayConfig.CHQ.Use;
        }

        private void vCheckBoxVirementUse_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.VIR.Use = vCheckBoxVirementUse.Checked;
            vGroupBoxVirement.Enabled = _PayConfig.VIR.Use;
        }

        private void vTextBoxCHQOrdre_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CHQ.Ordre = vTextBoxCHQOrdre.Text;
        }

        private void vTextBoxCHQAdresse_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CHQ.Adresse = vTextBoxCHQAdresse.Text;
        }

        private void vTextBoxVIRCompte_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.VIR.NumeroCompte = vTextBoxVIRCompte.Text;
        }

        private void vCheckBoxPAYBOX_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYBOX.Use = vCheckBoxPAYBOX.Checked;
            vGroupBoxPAYBOX.Enabled = _PayConfig.PAYBOX.Use;
        }

        private void vCheckBoxCYBERPLUS_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.CYBERPLUS.Use = vCheckBoxCYBERPLUS.Checked;
            vGroupBoxCYBERPLUS.Enabled = _PayConfig.CYBERPLUS.Use;
        }

        private void vCheckBoxUseCMCIC_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.Use = vCheckBoxUseCMCIC.Checked;
            vGroupBoxCMCIC.Enabled = _PayConfig.CMCIC.Use;
        }

        private void vCheckBoxPAYBOX_TESTMODE_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox means test mode, so its inverse is stored: ticked gives InProduction
            // false, unticked gives true. CYBERPLUS, CMCIC and PAYPAL use the same inversion.
            _PayConfig.PAYBOX.InProduction = !vCheckBoxPAYBOX_TESTMODE.Checked;
        }

        private void vTextBoxPAYBOX_SITE_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYBOX.Site = vTextBoxPAYBOX_SITE.Text;
        }

        private void vTextBoxPAYBOX_RANG_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYBOX.Rang = vTextBoxPAYBOX_RANG.Text;
        }

        private void vTextBoxPAYBOX_IDENTIFIANT_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYBOX.Identifiant = vTextBoxPAYBOX_IDENTIFIANT.Text;
        }

        private void vTextBoxPAYBOX_DEVISE_TextChanged(object sender, EventArgs e)
        {
            // Like the other PAYBOX fields, the currency is stored as free text exactly as typed.
            _PayConfig.PAYBOX.MerchantCurrency=vTextBoxPAYBOX_DEVISE.Text;
        }

        private void vCheckBoxCYBERPLUS_TESTMODE_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.CYBERPLUS.InProduction = !vCheckBoxCYBERPLUS_TESTMODE.Checked;
        }

        private void vTextBoxCYBERPLUS_MERCHANT_ID_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CYBERPLUS.MerchantID = vTextBoxCYBERPLUS_MERCHANT_ID.Text;
        }

        private void vTextBoxCYBERPLUS_PK_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CYBERPLUS.MerchantPK = vTextBoxCYBERPLUS_PK.Text;
        }

        private void vTextBoxCYBERPLUS_DEVISE_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CYBERPLUS.MerchantCurrency = vTextBoxCYBERPLUS_DEVISE.Text;
        }

        private void vCheckBoxCMCIC_TESTMODE_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.InProduction = !vCheckBoxCMCIC_TESTMODE.Checked;
        }

        private void vTextBoxCMCIC_MERCHANT_ID_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.MerchantID = vTextBoxCMCIC_MERCHANT_ID.Text;
        }

        private void vTextBoxCMCIC_PK_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.MerchantPK = vTextBoxCMCIC_PK.Text;
        }

        private void vTextBoxCMCIC_PAYS_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.MerchantCountry = vTextBoxCMCIC_PAYS.Text;
        }

        private void vTextBoxCMCIC_DEVISE_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.MerchantCurrency = vTextBoxCMCIC_DEVISE.Text;
        }

        private void vTextBoxCMCIC_MERCHANT_TPE_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.MerchantTPE = vTextBoxCMCIC_MERCHANT_TPE.Text;
        }

        private void vCBEnum_CMCIC_Provider_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is cast straight to CMCICSuppliers, so the combo must be filled with
            // values of that enum.
            _PayConfig.CMCIC.Publisher = (CMCICSuppliers)vCBEnum_CMCIC_Provider.SelectedItem;
        }

        private void vCheckBox_PAYPAL_TESTMODE_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYPAL.InProduction = !vCheckBox_PAYPAL_TESTMODE.Checked;
        }

        private void vCheckBox_PAYPAL_MAIL_TextChanged(object sender, EventArgs e)
        {
            // The PayPal merchant id comes from the Text of vCheckBox_PAYPAL_MAIL.
            _PayConfig.PAYPAL.MerchantId = vCheckBox_PAYPAL_MAIL.Text;
        }

        private void vCheckBox_PAYPAL_DEVISE_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYPAL.MerchantCurrency = vCheckBox_PAYPAL_DEVISE.Text;
        }

        private void vCheckBoxUsePAYPAL_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYPAL.Use = vCheckBoxUsePAYPAL.Checked;
            vGroupBoxPayPal.Enabled = _PayConfig.PAYPAL.Use;
        }

        #region Détermination automatique des URL de retour
        private void vTextBoxDomainName_TextChanged(object sender, EventArgs e)
        {
            vCMCICURLRetour.Text = "http://" + vTextBoxDomainName.Text + "/bank/CMCIC";
            vCYBPLUSURLRetour.Text = "http://" + vTextBoxDomainName.Text + "/bank/CYBPLUS";
        }

        #endregion

        #region Envoi au replicateur
        private void vMenuItemSyncAll_Click(object sender, EventArgs e)
        {
            // Sends one InstructionUpdate to the replicator that sets ips_sync to 10 on the
            // si_site row keyed by _Reference. The callback looks the form up again and closes it
            // only if the control is still on a form when the reply comes back.
            SGBDM.SendToReplicateur(FindForm(),
                                    LoadPack.Translate("Demande de synchronisation"),
                                    delegate(RepMessage msg) { Form f = FindForm(); if (f != null) f.Close(); },
                                    new InstructionUpdate("si_site", new Field[] { new Field("ips_sync", 10) }, _Reference.ToString()));
        }

        private void vMenuItemSyncArts_Click(object sender, EventArgs e)
        {
            // Same request as the sync-all item, except that ips_sync is set to 11; the two menu
            // items differ only in that value.
            SGBDM.SendToReplicateur(FindForm(),
                                    LoadPack.Translate("Demande de synchronisation"),
                                    delegate(RepMessage msg) { Form f = FindForm(); if (f != null) f.Close(); },
                                    new InstructionUpdate("si_site", new Field[] { new Field("ips_sync", 11) }, _Reference.ToString()));

        }
        #endregion

        private void vNumericUpDownOrdreCHQ_DataChanged(object sender, EventArgs e)
        {
            // OrdreAffichage holds each method's display position. Every method has its own
            // spinner, and nothing here stops two methods from getting the same number.
            _PayConfig.CHQ.OrdreAffichage = vNumericUpDownOrdreCHQ.ValueInt;
        }

        private void vNumericUpDownOrdreVIR_DataChanged(object sender, EventArgs e)
        {
            _PayConfig.VIR.OrdreAffichage = vNumericUpDownOrdreVIR.ValueInt;
        }

        private void vNumericUpDownOrdrePAYPAL_DataChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYPAL.OrdreAffichage = vNumericUpDownOrdrePAYPAL.ValueInt;
        }

        private void vNumericUpDownOrdreSIPS_DataChanged(object sender, EventArgs e)
        {
            _PayConfig.SIPS.OrdreAffichage = vNumericUpDownOrdreSIPS.ValueInt;
        }

        private void vNumericUpDownOrdrePAYBOX_DataChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYBOX.OrdreAffichage = vNumericUpDownOrdrePAYBOX.ValueInt;
        }

        private void vNumericUpDownOrdreCYBPLUS_DataChanged(object sender, EventArgs e)
        {
            _PayConfig.CYBERPLUS.OrdreAffichage = vNumericUpDownOrdreCYBPLUS.ValueInt;
        }

        private void vNumericUpDownOrdreCMCIC_DataChanged(object sender, EventArgs e)
        {
            _PayConfig.CMCIC.OrdreAffichage = vNumericUpDownOrdreCMCIC.ValueInt;
        }

        private void vTextBoxCMCIC_TYPEREG_TextChanged(object sender, EventArgs e)
        {
            // The TypeReg text is stored per payment method and copied unchanged, as for
            // CYBERPLUS, PAYBOX, SIPS and PAYPAL below.
            _PayConfig.CMCIC.TypeReg = vTextBoxCMCIC_TYPEREG.Text;
        }

        private void vTextBoxCYBPLUS_TYPEREG_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.CYBERPLUS.TypeReg = vTextBoxCYBPLUS_TYPEREG.Text;
        }

        private void vTextBoxPAYBOX_TYPEREG_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYBOX.TypeReg = vTextBoxPAYBOX_TYPEREG.Text;
        }

        private void vTextBoxSIPS_TYPEREG_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.SIPS.TypeReg = vTextBoxSIPS_TYPEREG.Text;
        }

        private void vTextBoxPAYPAL_TYPEREG_TextChanged(object sender, EventArgs e)
        {
            _PayConfig.PAYPAL.TypeReg = vTextBoxPAYPAL_TYPEREG.Text;
        }

        private void vCheckBoxUseRESA_CheckedChanged(object sender, EventArgs e)
        {
            _PayConfig.RESA.Use = vCheckBoxUseRESA.Checked;
            vGroupBoxRESA.Enabled = _PayConfig.RESA.Use;
        }

        private void vNumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the other order spinners, which react to DataChanged, the RESA spinners use
            // ValueChanged.
            _PayConfig.RESA.OrdreAffichage = vNumericUpDown1.ValueInt;
        }

        private void vNumericUpDownRESAValid_ValueChanged(object sender, EventArgs e)
        {
            // The RESA validity is stored as the spinner's integer value; its range is whatever
            // limits the spinner allows.
            _PayConfig.RESA.Validity = vNumericUpDownRESAValid.ValueInt;
        }
    }
}
