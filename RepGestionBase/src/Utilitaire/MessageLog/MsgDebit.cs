/*
 * Holds one sale record (customer name, card code, cashier, store code, profile, number and status
 * flags) plus four lists: sold item lines, settlement lines, item lines deleted during entry and
 * settlements deleted during entry. It renders this either as an HTML fragment or as a list of
 * semicolon-separated lines. Both renderers use the same flag precedence to pick the status, treat
 * "" and "%nil%" as an absent code, and only tag a line's profile when it differs from the header
 * profile. Bracketed tokens such as [(VEN n)] or [(SYM n-1)] are written as literal text; nothing
 * here replaces them. Callers fill the public fields and lists before rendering, and neither
 * method changes the object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace RepGestionBase.Utilitaire.MessageLog
{
    /// <summary>
    /// Overrides both renderers of MsgHtml; each one reads only the public fields and the four
    /// lists of the current instance.
    /// </summary>
    public class MsgDebit : MsgHtml
    {
        /// <summary>
        /// Nom and Prenom are only printed when at least one of them is non-empty; both are then
        /// passed together to PMembre.
        /// </summary>
        public string Nom = "";
        public string Prenom = "";
        /// <summary>
        /// Loyalty card code; "" and the "%nil%" marker both mean no card, so no card line is
        /// printed and the CSV field stays empty.
        /// </summary>
        public string Code = "";
        
        /// <summary>
        /// Printed as [(VEN n)] whatever its value, so an unset cashier shows as [(VEN -1)].
        /// </summary>
        public int Caissier = -1;
        /// <summary>
        /// Goes into every currency and settlement token; left at -1, the local currency token
        /// becomes "[(SYM -1-1)]".
        /// </summary>
        public int Code_Magasin = -1;
        
        /// <summary>
        /// Header profile; item and settlement lines compare their own No_Profil with it and only
        /// mention theirs when it differs.
        /// </summary>
        public string No_Profil = "";

        /// <summary>
        /// Written both through PCode (HTML and first CSV field) and as the raw number (second CSV
        /// field).
        /// </summary>
        public long N_Debit;
        /// <summary>
        /// Getter-only: callers add lines to this same list instance, which cannot be swapped for
        /// another list.
        /// </summary>
        public List<MsgReg> MsgRegs
        {
            get { return _MsgRegs; }
        }

        private List<MsgReg> _MsgRegs = new List<MsgReg>();

        public List<MsgDetVte> MsgDetVtes
        {
            get { return _MsgDetVtes; }
        }

        private List<MsgDetVte> _MsgDetVtes = new List<MsgDetVte>();

        /// <summary>
        /// The four status flags are not exclusive; both renderers test them in the fixed order
        /// ModificationDebit, Annulation, DebitEnAttente, AT, and the first one set decides the
        /// status.
        /// </summary>
        public bool DebitEnAttente;
        public bool Annulation;
        public bool ModificationDebit;
        public bool AT;

        /// <summary>
        /// Settlements removed during entry; they are rendered after the sold items and
        /// settlements, under their own heading.
        /// </summary>
        public List<MsgReg> SupMsgRegs
        {
            get { return _SupMsgRegs; }
        }

        private List<MsgReg> _SupMsgRegs = new List<MsgReg>();

        /// <summary>
        /// Item lines removed during entry; rendered with the same line layout as MsgDetVtes.
        /// </summary>
        public List<MsgDetVte> SupMsgDetVtes
        {
            get { return _SupMsgDetVtes; }
        }

        private List<MsgDetVte> _SupMsgDetVtes = new List<MsgDetVte>();

        /// <summary>
        /// Builds the HTML in this order: status heading, a blockquote of header details, then one
        /// section each for sold items, settlements, deleted items and deleted settlements; a
        /// section whose list is empty writes nothing at all.
        /// </summary>
        public override string ToStringForHtml(TemplateObjet.ParamsControl.ParamsValues UserParam)
        {
            var sb = new StringBuilder();
            // A modified record prints its number once, then at most one extra line without a
            // number: cancellation wins over pending, and AT is not checked on this path.
            if (ModificationDebit)
            {
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<b>Modification du débit</b> : {0}<br/>",
                                                                  RepCommon.ProcedureFormatage.PCode(UserParam, N_Debit)));
                if (Annulation)
                {
                    sb.AppendLine(LoadResources.LoadPack.StringFormat("<b>Annulation du débit</b><br/>"));
                }
                else if (DebitEnAttente)
                {
                    sb.AppendLine(LoadResources.LoadPack.StringFormat("<b>Débit en attente numéro</b><br/>"));
                }
            }
            else if(Annulation)
            {
                // Outside a modification, cancellation and pending each print the number; the AT
                // branch below prints none.
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<b>Annulation du débit</b> : {0}<br/>",
                                                                  RepCommon.ProcedureFormatage.PCode(UserParam, N_Debit)));
            }
            else if (DebitEnAttente)
            {
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<b>Débit en attente numéro</b> : {0}<br/>",
                                                                  RepCommon.ProcedureFormatage.PCode(UserParam, N_Debit)));
            }
            else if(AT)
            {
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<b>Annulation du débit avant l'enregistrement(AT)</b><br/>"));
            }
            else
            {
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<b>Débit numéro</b> : {0}<br/>",
                                                                  RepCommon.ProcedureFormatage.PCode(UserParam, N_Debit)));
            }

            // The header details sit inside one blockquote that is always written, even when only
            // the cashier line appears.
            sb.AppendLine("<blockquote>");

            if (No_Profil != "")
            {
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<i>Profil courant</i> : [(PROFIL {0})]<br/>", No_Profil));
            }

            // The cashier line is unconditional, unlike the profile, card and client lines around
            // it.
            sb.AppendLine(LoadResources.LoadPack.StringFormat("<i>Caissier</i> : [(VEN {0})]<br/>", Caissier));

            // The card number goes through FormatageCodeBarre before display; the raw Code is
            // never printed.
            if (Code != "" && Code != "%nil%")
            {
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<i>Carte de fidélisation Numéro</i> : {0}<br/>",
                                                                  TemplateObjet.API.FormatString.FormatageCodeBarre(Code)));
            }

            // One non-empty part is enough to print the client line.
            if (Nom != "" || Prenom != "")
            {
                sb.AppendLine(LoadResources.LoadPack.StringFormat("<i>Client</i> : {0}<br/>", RepCommon.ProcedureFormatage.PMembre(UserParam, Nom, Prenom)));
            }
            sb.AppendLine("</blockquote>");

            // NumberFormat is cloned so the symbol, separator and digit changes below apply to a
            // private copy and leave the culture's own format untouched.
            var _Format = (NumberFormatInfo) LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
            // The culture's currency pattern still decides where this token goes; for Code_Magasin
            // 12 the symbol is the text "[(SYM 12-1)]".
            _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
            // With no group separator and TailleDecimal 2, 1234.5 formats as 1234 then the
            // culture's decimal separator then 50, with no thousands mark.
            _Format.CurrencyGroupSeparator = "";
            _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

            // Start makes the heading and opening blockquote appear only when the first item comes
            // up, and the closing tag after the loop appears only if that happened, so tags stay
            // balanced.
            var Start = false;
            foreach (MsgDetVte t in _MsgDetVtes)
            {
                if (!Start)
                {
                    sb.AppendLine(LoadResources.LoadPack.Translate("<b>Articles vendus</b> :<br/>"));
                    Start = true;
                    sb.AppendLine("<blockquote>");

                }

                var Profil = "";
                // A line with no profile, or the same profile as the header, gets an empty suffix;
                // only a differing profile is shown.
                if (t.No_Profil != "" && t.No_Profil != No_Profil)
                {
                    Profil = LoadResources.LoadPack.StringFormat(" (<i>Profil utilisé</i> : [(PROFIL {0})])", t.No_Profil);
                }

                // Without a usable barcode the line falls back to the RFS token; placeholder {4}
                // puts the seller first, {1} * {2:c} => {3:c} shows quantity, unit amount and line
                // total.
                if (t.Code == "" || t.Code == "%nil%")
                {
                    sb.AppendLine(String.Format(_Format, "<i>[(VEN {4})]</i> [(RFS {0})] : {1} * {2:c} => {3:c}{5}<br/>",
                                                t.RFS, t.Qte, t.PVU, t.PVT, t.CodeVendeur, Profil));
                }
                else
                {
                    
                    // Same layout as above, with the formatted barcode in brackets instead of the
                    // RFS token.
                    sb.AppendLine(String.Format(_Format, "<i>[(VEN {4})]</i> [{0}] : {1} * {2:c} => {3:c}{5}<br/>",
                                                TemplateObjet.API.FormatString.FormatageCodeBarre(t.Code), t.Qte, t.PVU, t.PVT, t.CodeVendeur, Profil));
                }
            }
            // Closes the items section only if it was opened.
            if (Start) sb.AppendLine("</blockquote>");


            Start = false;
            // Each settlement is rendered as one summary line, optionally followed by a nested
            // blockquote for an issued voucher and another for a returned voucher.
            foreach (MsgReg reg in _MsgRegs)
            {
                // The local-currency format is rebuilt at the start of every settlement so each
                // row begins from the same settings.
                _Format = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
                _Format.CurrencyGroupSeparator = "";
                _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                if (!Start)
                {
                    sb.AppendLine(LoadResources.LoadPack.Translate("<b>Règlements</b> :<br/>"));
                    sb.AppendLine("<blockquote>");
                    Start = true;
                }

                var ProfilR = "";
                // Same profile rule as for items: only a non-empty profile different from the
                // header's is shown.
                if (reg.No_Profil != "" && reg.No_Profil != No_Profil)
                {
                    ProfilR = LoadResources.LoadPack.StringFormat(" (<i>Profil utilisé</i> : [(PROFIL {0})])", reg.No_Profil);
                }

                string TypeR = "";
                // When the SDMonnaies flag is set, the store code is added to the type token, e.g.
                // type "esp" with store 12 gives "[(REG ESP-12)]".
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    TypeR = string.Format("[(REG {0}-{1})]", reg.Type_Reg.ToUpper(), Code_Magasin);
                }
                else
                {
                    TypeR = string.Format("[(REG {0})]", reg.Type_Reg.ToUpper());
                }

                // DiffOuDevise holds the optional second amount and date; it stays empty when
                // neither SDMonnaies nor Devise nor Date applies.
                string DiffOuDevise = "";
                // SDMonnaies takes priority over Devise; its amount uses the "-2" symbol token and
                // keeps the culture's own decimal digit count, since TailleDecimal is not applied
                // to this copy.
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    var _FormatMTR = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _FormatMTR.CurrencySymbol = String.Format("[(SYM {0}-2)]", Code_Magasin); ;
                    _FormatMTR.CurrencyGroupSeparator = "";

                    DiffOuDevise = string.Format(_FormatMTR, "{0:c}", reg.ValeurDevise);
                }
                else if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Devise) != 0)
                {
                    // For a Devise settlement the symbol token is built from the upper-cased
                    // Monnaies code and the amount is ValeurDevise.
                    var _FormatMTR = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _FormatMTR.CurrencySymbol = String.Format("[(SYM {0})]", reg.Monnaies.ToUpper());
                    _FormatMTR.CurrencyGroupSeparator = "";

                    DiffOuDevise = string.Format(_FormatMTR, "{0:c}", reg.ValeurDevise); 
                }
                    
                // The Date flag is tested separately, so a date can follow a converted amount or
                // stand alone; it uses the short date pattern of the current culture.
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Date) != 0)
                {
                    DiffOuDevise += string.Format(" {0:d}", reg.Date_Dif);
                }

                // Placeholders are ordered type {0}, settled amount {2:c}, extra {1}, profile {3};
                // e.g. a plain "CB" settlement of 20 with two decimals gives "[(REG CB)] 20.00
                // [(SYM 12-1)] " with no extra part.
                sb.AppendLine(String.Format(_Format, "{0} {2:c} {1}{3}<br/>", TypeR, DiffOuDevise, reg.Rg, ProfilR));

                // An issued voucher is shown inside its own blockquote under the settlement line.
                if (reg.MsgBonEmit != null)
                {
                    sb.AppendLine("<blockquote>");

                    // The format is rebuilt here before the voucher amount is written.
                    _Format = (NumberFormatInfo) LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
                    _Format.CurrencyGroupSeparator = "";
                    _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                    // DateTime.MinValue marks a voucher without a validity date; the shorter
                    // template is used and the date argument passed to it is not referenced.
                    if (reg.MsgBonEmit.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.
                                                        Translate(
                                                            "Création du bon <b>[{0}]</b> de {1:c} valable jusqu'au {2:d}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonEmit.Code.Trim()), reg.MsgBonEmit.Montant,
                                                    reg.MsgBonEmit.Date_Validite));
                    }
                    else
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.
                                                        Translate("Création du  <b>[{0}]</b> de {1:c}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonEmit.Code.Trim()), reg.MsgBonEmit.Montant,
                                                    reg.MsgBonEmit.Date_Validite));
                    }
                    sb.AppendLine("</blockquote>");
                }
                // Checked independently of MsgBonEmit, so a settlement carrying both prints both
                // blocks, issued first.
                if (reg.MsgBonRetour != null)
                {
                    sb.AppendLine("<blockquote>");

                    _Format = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
                    _Format.CurrencyGroupSeparator = "";
                    _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                    if (reg.MsgBonRetour.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.
                                                        Translate(
                                                            "Retour du bon <b>[{0}]</b> de {1:c} valable jusqu'au {2:d}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonRetour.Code.Trim()), reg.MsgBonRetour.Montant,
                                                    reg.MsgBonRetour.Date_Validite));
                    }
                    else
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.Translate("Retour du bon <b>[{0}]</b> de {1:c}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonRetour.Code.Trim()), reg.MsgBonRetour.Montant,
                                                    reg.MsgBonRetour.Date_Validite));
                    }
                    sb.AppendLine("</blockquote>");
                }
            }

            // Closes the settlements section only if at least one settlement was written.
            if (Start) sb.AppendLine("</blockquote>");

            // Deleted items use a fresh local-currency format with the same settings as the sold
            // items section.
            _Format = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
            _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
            _Format.CurrencyGroupSeparator = "";
            _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

            // Same layout and Start logic as the sold items, under the heading for items deleted
            // during entry.
            Start = false;
            foreach (MsgDetVte t in _SupMsgDetVtes)
            {
                if (!Start)
                {
                    sb.AppendLine(LoadResources.LoadPack.Translate("<b>Articles supprimés pendant la saisie</b> :<br/>"));
                    Start = true;
                    sb.AppendLine("<blockquote>");
                }

                var Profil = "";
                if (t.No_Profil != "" && t.No_Profil != No_Profil)
                {
                    Profil = LoadResources.LoadPack.StringFormat(" (<i>Profil utilisé</i> : [(PROFIL {0})])", t.No_Profil);
                }
                if (t.Code == "" || t.Code == "%nil%")
                {
                    sb.AppendLine(String.Format(_Format, "<i>[(VEN {4})]</i> [(RFS {0})] : {1} * {2:c} => {3:c}{5}<br/>",
                                                t.RFS, t.Qte, t.PVU, t.PVT, t.CodeVendeur, Profil));
                }
                else
                {
                    sb.AppendLine(String.Format(_Format, "<i>[(VEN {4})]</i> [{0}] : {1} * {2:c} => {3:c}{5}<br/>",
                                                TemplateObjet.API.FormatString.FormatageCodeBarre(t.Code), t.Qte, t.PVU, t.PVT, t.CodeVendeur, Profil));
                }
            }
            if (Start) sb.AppendLine("</blockquote>");

            
            // Deleted settlements mirror the settlement section: same type token, extra amount,
            // date, profile and voucher blocks.
            Start = false;
            foreach (MsgReg reg in SupMsgRegs)
            {
                _Format = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
                _Format.CurrencyGroupSeparator = "";
                _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                if (!Start)
                {
                    sb.AppendLine(LoadResources.LoadPack.Translate("<b>Règlements supprimés pendant la saisie</b> :<br/>"));
                    sb.AppendLine("<blockquote>");
                    Start = true;
                }

                var ProfilR = "";
                if (reg.No_Profil != "" && reg.No_Profil != No_Profil)
                {
                    ProfilR = LoadResources.LoadPack.StringFormat(" (<i>Profil utilisé</i> : [(PROFIL {0})])", reg.No_Profil);
                }

                string TypeR = "";
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    TypeR = string.Format("[(REG {0}-{1})]", reg.Type_Reg.ToUpper(), Code_Magasin); 
                }
                else
                {
                    TypeR = string.Format("[(REG {0})]", reg.Type_Reg.ToUpper()); 
                }

                // SDMonnaies again takes priority over Devise; the digit count set on _Format in
                // these branches does not reach the _FormatMTR copy used for the extra amount.
                string DiffOuDevise = "";
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    var _FormatMTR = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _FormatMTR.CurrencySymbol = String.Format("[(SYM {0}-2)]", Code_Magasin); ;
                    _FormatMTR.CurrencyGroupSeparator = "";
                    _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                    DiffOuDevise = string.Format(_FormatMTR, "{0:c}", reg.ValeurDevise);
                }
                else if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Devise) != 0)
                {
                    var _FormatMTR = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _FormatMTR.CurrencySymbol = String.Format("[(SYM {0})]", reg.Monnaies.ToUpper());
                    _FormatMTR.CurrencyGroupSeparator = "";
                    _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                    DiffOuDevise = string.Format(_FormatMTR, "{0:c}", reg.ValeurDevise);
                }
                    
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Date) != 0)
                {
                    DiffOuDevise += string.Format(" {0:d}", reg.Date_Dif);
                }

                // Same placeholder order as the settlement line: type, settled amount, extra part,
                // profile.
                sb.AppendLine(String.Format(_Format, "{0} {2:c} {1}{3}<br/>", TypeR, DiffOuDevise, reg.Rg, ProfilR));

                if (reg.MsgBonEmit != null)
                {
                    sb.AppendLine("<blockquote>");

                    _Format = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
                    _Format.CurrencyGroupSeparator = "";
                    _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                    if (reg.MsgBonEmit.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.
                                                        Translate(
                                                            "Création du bon <b>[{0}]</b> de {1:c} valable jusqu'au {2:d}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonEmit.Code.Trim()), reg.MsgBonEmit.Montant,
                                                    reg.MsgBonEmit.Date_Validite));
                    }
                    else
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.
                                                        Translate("Création du  <b>[{0}]</b> de {1:c}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonEmit.Code.Trim()), reg.MsgBonEmit.Montant,
                                                    reg.MsgBonEmit.Date_Validite));
                    }
                    sb.AppendLine("</blockquote>");
                }
                if (reg.MsgBonRetour != null)
                {
                    sb.AppendLine("<blockquote>");

                    _Format = (NumberFormatInfo) LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                    _Format.CurrencySymbol = String.Format("[(SYM {0}-1)]", Code_Magasin);
                    _Format.CurrencyGroupSeparator = "";
                    _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

                    if (reg.MsgBonRetour.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.
                                                        Translate(
                                                            "Retour du bon <b>[{0}]</b> de {1:c} valable jusqu'au {2:d}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonRetour.Code.Trim()), reg.MsgBonRetour.Montant,
                                                    reg.MsgBonRetour.Date_Validite));
                    }
                    else
                    {
                        sb.AppendLine(String.Format(_Format,
                                                    LoadResources.LoadPack.Translate("Retour du bon <b>[{0}]</b> de {1:c}<br/>"),
                                                    TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonRetour.Code.Trim()), reg.MsgBonRetour.Montant,
                                                    reg.MsgBonRetour.Date_Validite));
                    }
                    sb.AppendLine("</blockquote>");
                }
            }

            // Closes the deleted settlements section only if it was opened.
            if (Start) sb.AppendLine("</blockquote>");
                
            // Returns "" never; at least the status heading and header blockquote are always
            // present.
            return sb.ToString();
        }

        /// <summary>
        /// Produces one header line ("V") then one line per sold item ("D"), settlement ("R"),
        /// deleted item ("SD") and deleted settlement ("SR"), in that order; each line is built in
        /// its own StringBuilder and added to the returned list.
        /// </summary>
        public override List<string> ToStringForCSV(TemplateObjet.ParamsControl.ParamsValues UserParam, DateTime datetime, Typeligne typeligne, string entete)
        {
            var result = new List<string>();
            var sb = new StringBuilder();
            // Header layout: V; timestamp; line-type letter; entete; formatted number; raw number;
            // modification flag; status letter; profile token; profile; cashier token; cashier;
            // card; client; currency token.
            sb.Append("V;");
            // The timestamp is converted to local time and written as yyyyMMdd followed by the
            // culture's long time; only the first character of the Typeligne name is kept.
            sb.AppendFormat("{0:yyyyMMdd} {0:T};{1};{2};", datetime.ToLocalTime(), typeligne.ToString()[0], entete);
            sb.Append(RepCommon.ProcedureFormatage.PCode(UserParam, N_Debit));
            sb.Append(";");
            sb.Append(N_Debit);
            sb.Append(";");
            // Status mapping: modified gives 1 with A (cancelled), N (pending) or C; otherwise 0
            // with F (cancelled), D (pending), E (AT) or C, the same precedence as the HTML
            // heading.
            if (ModificationDebit)
            {
                if (Annulation)
                {
                    sb.Append("1;A;");
                }
                else if (DebitEnAttente)
                {
                    sb.Append("1;N;");
                }
                else
                {
                    sb.Append("1;C;");
                }
            }
            else if (Annulation)
            {
                sb.Append("0;F;");
            }
            else if (DebitEnAttente)
            {
                sb.Append("0;D;");
            }
            else if (AT)
            {
                sb.Append("0;E;");
            }
            else
            {
                sb.Append("0;C;");
            }

            // Profile always takes two fields: "[(PROFIL x)];x" plus the semicolon below, or two
            // empty fields.
            if (No_Profil != "")
            {
                sb.AppendFormat("[(PROFIL {0})];{0}", No_Profil);
            }
            else sb.Append(";");

            sb.Append(";");

            // Cashier is written as token then raw value, two fields, unconditionally.
            sb.AppendFormat("[(VEN {0})];{0};", Caissier);

            // Empty field when there is no card, so the column count does not change.
            if (Code != "" && Code != "%nil%")
            {
                sb.Append(TemplateObjet.API.FormatString.FormatageCodeBarre(Code));
            }
            sb.Append(";");

            // Empty field when both name parts are empty.
            if (Nom != "" || Prenom != "")
            {
                sb.Append(RepCommon.ProcedureFormatage.PMembre(UserParam, Nom, Prenom));
            }
            sb.Append(";");

            // The local currency token closes the header so readers of the amount lines can tell
            // which symbol applies.
            sb.AppendFormat("[(SYM {0}-1)];", Code_Magasin);
            result.Add(sb.ToString());

            // Amounts on item lines use the currency format with an empty symbol, no group
            // separator and TailleDecimal digits, so e.g. 7.5 with two digits becomes 7.50 with
            // the culture's decimal separator; some culture patterns keep a space where the symbol
            // stood.
            var _Format = (NumberFormatInfo) LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
            _Format.CurrencySymbol = "";
            _Format.CurrencyGroupSeparator = "";
            _Format.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;

            // Item line layout: D; barcode or empty; seller token; seller; RFS token; RFS;
            // quantity; unit amount; total amount; profile token; profile.
            foreach (MsgDetVte t in _MsgDetVtes)
            {
                sb = new StringBuilder();
                sb.Append("D;");

                // "" and "%nil%" give an empty barcode field instead of being formatted.
                if (t.Code == "" || t.Code == "%nil%")
                {
                    sb.Append(";");
                }
                else
                {
                    sb.Append(TemplateObjet.API.FormatString.FormatageCodeBarre(t.Code));
                    sb.Append(";");
                }
                
                sb.AppendFormat("[(VEN {0})];{0};", t.CodeVendeur);
                sb.AppendFormat("[(RFS {0})];{0};", t.RFS);
                
                // Only this call takes _Format; e.g. Qte 3, PVU 2.5, PVT 7.5 with two digits gives
                // "3;2.50;7.50;" using the culture's separator.
                sb.AppendFormat(_Format, "{0};{1:c};{2:c};", t.Qte, t.PVU, t.PVT);
                
                // Same two-field profile rule as the header, but only a profile differing from the
                // header is written.
                if (t.No_Profil != "" && t.No_Profil != No_Profil)
                {
                    sb.AppendFormat("[(PROFIL {0})];{0}", t.No_Profil);
                }
                else sb.Append(";");
                sb.Append(";");

                result.Add(sb.ToString());
            }

            // Settlement line layout: R; type token; symbol token; amount; date; settled amount;
            // profile token; profile; voucher kind; voucher code; voucher amount; validity date.
            foreach (MsgReg reg in _MsgRegs)
            {
                sb = new StringBuilder();
                sb.Append("R;");

                // As in the HTML, SDMonnaies adds the store code to the type token.
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    sb.AppendFormat("[(REG {0}-{1})]",  reg.Type_Reg.ToUpper(), Code_Magasin);
                }
                else
                {
                    sb.AppendFormat("[(REG {0})]", reg.Type_Reg.ToUpper());
                }
                
                sb.Append(";");

                
                // The symbol and amount pair follows the flags: "-2" token with ValeurDevise, the
                // Monnaies token with ValeurDevise, or the "-1" token with Rg; these amounts use
                // plain decimal formatting, not _Format.
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    sb.AppendFormat("[(SYM {0}-2)];{1};",Code_Magasin, reg.ValeurDevise);
                }
                else if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Devise) != 0)
                {
                    sb.AppendFormat("[(SYM {0})];{1};" , reg.Monnaies.ToUpper(), reg.ValeurDevise);
                }
                else
                {
                    sb.AppendFormat("[(SYM {0}-1)];{1};",Code_Magasin, reg.Rg);
                }

                // Date_Dif is written as yyyyMMdd only when the Date flag is set; otherwise the
                // field is empty.
                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Date) != 0)
                {
                    sb.AppendFormat("{0:yyyyMMdd};", reg.Date_Dif);
                }
                else sb.Append(";");
                // Rg is written again here, so in the plain case it appears both after the "-1"
                // token and in this field.
                sb.Append(reg.Rg.ToString());
                sb.Append(";");

                if (reg.No_Profil != "" && reg.No_Profil != No_Profil)
                {
                    sb.AppendFormat("[(PROFIL {0})];{0}", reg.No_Profil);
                }
                else sb.Append(";");
                sb.Append(";");

                // Only one voucher fits on a line: an issued voucher is written as C and wins over
                // a returned one, which is written as R.
                if (reg.MsgBonEmit != null)
                {
                    sb.Append("C;");
                    sb.Append(TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonEmit.Code.Trim()));
                    sb.Append(";");
                    sb.Append(reg.MsgBonEmit.Montant.ToString());
                    sb.Append(";");
                    if (reg.MsgBonEmit.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendFormat("{0:yyyyMMdd}", reg.MsgBonEmit.Date_Validite);
                    }
                    sb.Append(";");
                }
                else if (reg.MsgBonRetour != null)
                {
                    sb.Append("R;");
                    sb.Append(TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonRetour.Code.Trim()));
                    sb.Append(";");
                    sb.Append(reg.MsgBonRetour.Montant.ToString());
                    sb.Append(";");
                    if (reg.MsgBonRetour.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendFormat("{0:yyyyMMdd}", reg.MsgBonRetour.Date_Validite);
                    }
                    sb.Append(";");
                }
                else
                {
                    // No voucher still yields four empty fields so every settlement line has the
                    // same column count.
                    sb.Append(";;;;");
                }

                result.Add(sb.ToString());
            }

            // Deleted item lines use the SD prefix and otherwise match the D layout exactly.
            foreach (MsgDetVte t in _SupMsgDetVtes)
            {
                sb = new StringBuilder();
                sb.Append("SD;");

                if (t.Code == "" || t.Code == "%nil%")
                {
                    sb.Append(";");
                }
                else
                {
                    sb.Append(TemplateObjet.API.FormatString.FormatageCodeBarre(t.Code));
                    sb.Append(";");
                }

                sb.AppendFormat("[(VEN {0})];{0};", t.CodeVendeur);
                sb.AppendFormat("[(RFS {0})];{0};", t.RFS);

                sb.AppendFormat(_Format, "{0};{1:c};{2:c};", t.Qte, t.PVU, t.PVT);

                if (t.No_Profil != "" && t.No_Profil != No_Profil)
                {
                    sb.AppendFormat("[(PROFIL {0})];{0}", t.No_Profil);
                }
                else sb.Append(";");
                sb.Append(";");

                result.Add(sb.ToString());
            }

            // Deleted settlement lines use the SR prefix and otherwise match the R layout,
            // including the voucher precedence.
            foreach (MsgReg reg in SupMsgRegs)
            {
                sb = new StringBuilder();
                sb.Append("SR;");

                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    sb.AppendFormat("[(REG {0}-{1})]", reg.Type_Reg.ToUpper(), Code_Magasin);
                }
                else
                {
                    sb.AppendFormat("[(REG {0})]", reg.Type_Reg.ToUpper());
                }
                
                sb.Append(";");


                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.SDMonnaies) != 0)
                {
                    sb.AppendFormat("[(SYM {0}-2)];{1};", Code_Magasin, reg.ValeurDevise);
                }
                else if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Devise) != 0)
                {
                    sb.AppendFormat("[(SYM {0})];{1};", reg.Monnaies.ToUpper(), reg.ValeurDevise);
                }
                else
                {
                    sb.AppendFormat("[(SYM {0}-1)];{1};", Code_Magasin, reg.Rg);
                }

                if ((reg.GetComportementReglement() & RepCommon.ComportementReglement.Date) != 0)
                {
                    sb.AppendFormat("{0:yyyyMMdd};", reg.Date_Dif);
                }
                else sb.Append(";");

                sb.Append(reg.Rg.ToString());
                sb.Append(";");

                if (reg.No_Profil != "" && reg.No_Profil != No_Profil)
                {
                    sb.AppendFormat("[(PROFIL {0})];{0}", reg.No_Profil);
                }
                else sb.Append(";");
                sb.Append(";");

                if (reg.MsgBonEmit != null)
                {
                    sb.Append("C;");
                    sb.Append(TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonEmit.Code.Trim()));
                    sb.Append(";");
                    sb.Append(reg.MsgBonEmit.Montant.ToString());
                    sb.Append(";");
                    if (reg.MsgBonEmit.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendFormat("{0:yyyyMMdd}", reg.MsgBonEmit.Date_Validite);
                    }
                    sb.Append(";");
                }
                else if (reg.MsgBonRetour != null)
                {
                    sb.Append("R;");
                    sb.Append(TemplateObjet.API.FormatString.FormatageCodeBarre(reg.MsgBonRetour.Code.Trim()));
                    sb.Append(";");
                    sb.Append(reg.MsgBonRetour.Montant.ToString());
                    sb.Append(";");
                    if (reg.MsgBonRetour.Date_Validite != DateTime.MinValue)
                    {
                        sb.AppendFormat("{0:yyyyMMdd}", reg.MsgBonRetour.Date_Validite);
                    }
                    sb.Append(";");
                }
                else
                {
                    sb.Append(";;;;");
                }

                result.Add(sb.ToString());
            }
            // The first element is always the header line; the rest follow list order within each
            // of the four groups.
            return result;
        }

        /// <summary>
        /// One item line; Code and No_Profil default to "", which both renderers treat as absent,
        /// and CodeVendeur defaults to -1.
        /// </summary>
        public class MsgDetVte
        {
            public string Code = "";
            public string RFS = "";
            public int Qte;
            public decimal PVU;
            public decimal PVT;
            public int CodeVendeur = -1;
            public string No_Profil = "";
        }

        /// <summary>
        /// One settlement line with its flags, amounts, optional date and at most two voucher
        /// references.
        /// </summary>
        public class MsgReg
        {
            /// <summary>
            /// Only read by GetComportementReglement when CReglement is 0.
            /// </summary>
            [Obsolete]
            public RepCommon.ComportementReglement ComportementReglement;
            public int CReglement;
            /// <summary>
            /// Returns CReglement cast to the flags enum when it is non-zero, otherwise the older
            /// ComportementReglement field; e.g. CReglement 0 with that field set to Devise yields
            /// Devise.
            /// </summary>
            public RepCommon.ComportementReglement GetComportementReglement()
            {
                if (CReglement == 0)
                    return ComportementReglement;
                else
                    return (RepCommon.ComportementReglement)CReglement;
            }

            public string Type_Reg = "";
            public decimal Rg;
            public decimal ValeurDevise;

            /// <summary>
            /// MinValue is the default, but it is only printed when the Date flag is set, whatever
            /// its value.
            /// </summary>
            public DateTime Date_Dif = DateTime.MinValue;

            public string Code = "";
            public string Monnaies = "";
            public string No_Profil = "";

            /// <summary>
            /// Either voucher may be null; the HTML prints each one present, the CSV at most one.
            /// </summary>
            public MsgBonEmit MsgBonEmit;
            public MsgBonRetour MsgBonRetour;
        }

        /// <summary>
        /// Issued voucher; Date_Validite left at MinValue selects the template and CSV field
        /// without a validity date.
        /// </summary>
        public class MsgBonEmit
        {
            public string Code = "";
            public decimal Montant;
            public DateTime Date_Validite = DateTime.MinValue;
            public uint IdInstruction;
        }

        /// <summary>
        /// Returned voucher with the same MinValue rule for the validity date.
        /// </summary>
        public class MsgBonRetour
        {
            public string Code = "";
            public decimal Montant;
            public DateTime Date_Validite = DateTime.MinValue;
        }
    }
}
