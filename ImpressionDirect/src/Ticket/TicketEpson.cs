/*
 * Builds and prints a sales receipt as a stream of printer bytes: store header, sale lines,
 * discounts, total, payments, tax summary and closing messages, then cuts the paper. _Print drives
 * the whole ticket between Open and Close, and calls DebutTicket first and FinTicket last. Those
 * two share the static _InfoTicket cache and a small file that holds a store number. In
 * "Economique" mode they split the store header between the foot of one ticket and the head of the
 * next. CalculBufferEntete turns the store row and logo into a list of Ligne byte blocks, each
 * with a height, and both ends of the ticket slice that list by cumulative height. Database reads
 * go through SQLDirectReader callbacks that fill local variables or the static cache before the
 * printing continues.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GestionBase.ClassWrite;
using logger;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;

namespace ImpressionDirect.Ticket
{
    /// <summary>
    /// Implements the IEditPort print entry point on top of TEpson, whose Write, WriteLn, Command,
    /// CutTicket, Open and Close calls send the bytes built here.
    /// </summary>
    public class TicketEpson : TEpson, Port.IEditPort
    {
        /// <summary>
        /// Cache of the store row and logo that the header is built from; it is shared by all
        /// instances because it hangs off a static field.
        /// </summary>
        internal class InfoTicket
        {
            public ImpressionDirect.PrintImage.LogoEpson LogoEpson;
            /// <summary>
            /// Set to true by DebutTicket after a ticket start; while false, CalculBufferEntete
            /// reloads the store row and logo.
            /// </summary>
            public bool Lecture;
            /// <summary>
            /// Store number the cache was last filled for; a differing store in OptionVente makes
            /// CalculBufferEntete read again.
            /// </summary>
            public string No_Magasin = "";
            public string Nom = "";
            public string Adresss1 = "";
            public string Adresss2 = "";
            public string Adresss3 = "";
            public string Code_Postal = "";
            public string Ville = "";
            public string Tel = "";
            public string Fax = "";
            public string Mail = "";
            public string Web = "";
            public string Pays = "";
            public string Province = "";
        }
        /// <summary>
        /// Static, so the cached store data outlives a single TicketEpson and is seen by the static
        /// DebutTicket, FinTicket and CalculBufferEntete.
        /// </summary>
        internal static InfoTicket _InfoTicket = new InfoTicket();

        /// <summary>
        /// One header block: the bytes to send and the height they take, so callers can sum heights
        /// and cut the header at a fixed paper length.
        /// </summary>
        private class Ligne
        {
            /// <summary>
            /// Height of the block in the same unit as HauteurLigneNormal and HauteurLigneLogo;
            /// DebutTicket and FinTicket add these up and compare against SautFin times
            /// HauteurLigneNormal.
            /// </summary>
            public int Taille;
            /// <summary>
            /// Raw bytes written as-is by CodePos.Write, including any font or feed commands added
            /// before the text.
            /// </summary>
            public List<byte> Donnee = new List<byte>();

            public Ligne()
            {
            }
            public Ligne(int taille)
            {
                Taille = taille;
            }
            public Ligne(string donnee)
            {
                // Text-only blocks default to one normal line height.
                Taille = ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal;
                Add(donnee);
            }
            public Ligne(int taille, string donnee)
            {
                Taille = taille;
                Add(donnee);
            }

            public void Add(byte Byte)
            {
                Donnee.Add(Byte);
            }
            public void Add(byte[] Byte)
            {
                foreach (byte b in Byte)
                    Donnee.Add(b);
            }
            /// <summary>
            /// Strings in the array are expanded through Add(string); every other element goes
            /// through Convert.ToByte, which throws if the value is outside 0 to 255 or not
            /// convertible.
            /// </summary>
            public void Add(object[] Byte)
            {
                foreach (object o in Byte)
                {
                    if (o is string)
                        Add(o as string);
                    else
                        Donnee.Add(Convert.ToByte(o));
                }
            }
            /// <summary>
            /// Each character is mapped by CodePos.ConvertChar to one or more codes, and each code
            /// becomes one byte; Convert.ToByte throws OverflowException for any code above 255.
            /// </summary>
            public void Add(string donnees)
            {
                foreach (char car in donnees)
                {
                    foreach (char code in CodePos.ConvertChar(car))
                        Donnee.Add(Convert.ToByte(code));
                }
            }
        }

        /// <summary>
        /// Relative path, so the file is looked up and written in the process's current working
        /// directory; it holds one line, the store number of a header still owed, or "0".
        /// </summary>
        private const string NameFile = "Buffer Ticket.INT";
        /// <summary>
        /// Progress object passed on to every database read and to order loading during a print.
        /// </summary>
        private ProgressTraitment _Traitement;

        public TicketEpson()
        {
        }

        /// <summary>
        /// The parameters must be, in order, a TLigVte and a Port.OptionVente; a missing or
        /// mistyped entry throws on the cast or index before anything is printed.
        /// </summary>
        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            _Traitement = Traitment;
            _Print((TLigVte)donnees[0], (Port.OptionVente)donnees[1]);
        }
        private void _Print(TLigVte LigVte, Port.OptionVente OptionVente)
        {
            // Refuses to print before the port is opened when the port is not usable or there is
            // no sale.
            if (!IsPort() || LigVte == null)
                throw new UEG_Exception(150994989, LoadResources.LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            try
            {
                // The port is opened first and DebutTicket runs before any sale line, so the
                // header or the header remainder always leads the ticket.
                Open();
                DebutTicket(this, OptionVente);
                // Blanking _SSomme here, before any sum line is written, is what the SansPrix
                // option relies on.
                if (OptionVente.SansPrix)
                    _SSomme = "";
                if (OptionVente.Devise == null)
                    _Symbole = (OptionVente.SymboleMonnaies).Trim();
                else
                    _Symbole = (OptionVente.Devise.Symbole).Trim();
                // The culture's format is cloned so the changes below do not alter the shared
                // culture; with two decimals and an empty group separator, 1234.5 prints without a
                // thousands mark, such as 1234,50 € in a French culture.
                _NumberFormatInfo = (System.Globalization.NumberFormatInfo)OptionVente.Culture.NumberFormat.Clone();
                _NumberFormatInfo.CurrencySymbol = _Symbole.Trim();
                _NumberFormatInfo.CurrencyGroupSeparator = "";
                _NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                // Tax totals keyed by the line's Taxe1 rate, filled while the lines are printed
                // and listed after the payments.
                Dictionary<decimal, cTva> LstTva = new Dictionary<decimal, cTva>();
                //Impression de l'entete
                Command(CodePos.FontBNormal);
                SeparateurTiketB();

                DateTime heure;
                heure = DateTime.Now;
                // The time shown is that of the first sale line; only a sale with no lines falls
                // back to the current time.
                if (LigVte.DetVtes.Count > 0)
                    heure = LigVte.DetVtes[0].Heure;
                // Index order in the pattern differs from the argument order: salesperson code
                // after V, store after M, till after C, formatted debit number after D, then the
                // date and time.
                WriteLn(LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "V{4}M{0}C{1}D{3} {2:d} {5:t}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte, ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(LigVte.N_Debit)), LigVte.Vendeur.Code_Vendeur, heure));
                // The member name and loyalty message print only for a card that was read
                // successfully and when client printing is enabled.
                if (LigVte.Carte != null && LigVte.Carte.ReadOk() && ImpressionDirect.ParamIDirect.OptionIDirect.EditeClient)
                {
                    if (LigVte.Carte.Membre != null && LigVte.Carte.Membre.ReadOk())
                    {
                        LMembre membre = LigVte.Carte.Membre;
                        string libelle = membre.Ident.ToUpper() + " " + ProcedureFormatage.PMembre(Parametre.CurrentUser.Params, membre.Nom, membre.Prenom);
                        WriteLn(libelle.Trim());
                    }
                    if (!OptionVente.SansPrix)
                    {
                        string MessageFin = LigVte.Carte.TypeCarte.OptionCarte.MessageFin;
                        if (MessageFin.Trim().Length > 0)
                        {
                            // Translated placeholder tokens in the card message are swapped for
                            // numbered format slots, so a single string.Format fills them all in
                            // one pass.
                            MessageFin = MessageFin.Replace(LoadResources.LoadPack.Translate("<NombresPassages>"), "{0}");
                            MessageFin = MessageFin.Replace(LoadResources.LoadPack.Translate("<NombresArticles>"), "{1}");
                            MessageFin = MessageFin.Replace(LoadResources.LoadPack.Translate("<MontantVentes>"), "{2:c}");
                            MessageFin = MessageFin.Replace(LoadResources.LoadPack.Translate("<PourcentageRemise>"), "{3:p}");
                            MessageFin = MessageFin.Replace(LoadResources.LoadPack.Translate("<NombresPoints>"), "{4}");
                            // P_Rem is divided by 100 because the {3:p} slot multiplies by 100; a
                            // P_Rem of 15 becomes 0.15 and prints as 15 %.
                            MessageFin = string.Format(_NumberFormatInfo, MessageFin, LigVte.Carte.N_Passage, LigVte.Carte.N_Article, LigVte.Carte.Vente, LigVte.Carte.P_Rem / 100, LigVte.Carte.N_Point);
                            WriteLn(MessageFin.Trim());
                        }
                    }
                }

                //impression des informations sur la commande saisi en caisse
                string no_si_entcdecli = "";
                // Finds the customer orders linked to this sale; the callback runs inside Execute,
                // so its lines are printed before the blank line that follows.
                SQLDirectReader ReaderCde = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT no_si_entcdecli FROM ligvtecdecli AS l  WHERE l.no_ligvte IN (" + LigVte.No_Interne + ")");
                ReaderCde.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            no_si_entcdecli = SqlDataResult.DataReader.GetString(0);
                            if (no_si_entcdecli != "")
                            {
                                sydaZo.GestionCdes.CommandeClient Cde = sydaZo.GestionCdes.CommandeClient.CreateFromNoCdeClient(_Traitement, LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, no_si_entcdecli);
                                string message = "";
                                // A type not listed leaves message empty, so that order still
                                // produces an empty line.
                                switch (Cde.CdeClient)
                                {
                                    case TypeCdeClient.Devis:
                                        message = LoadResources.LoadPack.Translate("Code de devis : {0}");
                                        break;
                                    case TypeCdeClient.Reservation:
                                        message = LoadResources.LoadPack.Translate("Code de réservation : {0}");
                                        break;
                                    case TypeCdeClient.Negoce:
                                    case TypeCdeClient.Internet:
                                        message = LoadResources.LoadPack.Translate("Code de commande : {0}");
                                        break;
                                }
                                WriteLn(string.Format(message, Cde.CodeCdeFormated));
                            }
                        }
                    };
                ReaderCde.Execute(_Traitement);

                Command(CodePos.SautLigne);

                //impression des articles
                decimal somme = 0;
                int i = 0;
                // Sorting is done on this copy, so the order of LigVte.DetVtes itself is left
                // unchanged.
                List<TDetVte> pLstDetVte = LigVte.DetVtes.ToList();
                Dictionary<string, string> nosMarque = null;
                // When grouping is on, the brand names are fetched in one query so the comparer
                // and the headings can use readable names.
                if (ParamIDirect.OptionIDirect.TypeRegroupement != TypeRegroupementTicket.Aucun)
                {
                    nosMarque = new Dictionary<string, string>();

                    foreach (TDetVte dv in LigVte.DetVtes)
                    {
                        // Lines flagged IsVteRFS are grouped by sub-family, so only the other
                        // lines add a brand number; duplicates are skipped by the key check.
                        if (!dv.IsVteRFS && !nosMarque.ContainsKey(dv.Critmod.Modele.No_Marque))
                            nosMarque.Add(dv.Critmod.Modele.No_Marque, "");
                    }

                    SQLDirectReader ReaderMarque = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT no_marque, nom FROM marque WHERE no_marque IN (" + RepCommon.StringSQL.GenerationIN(nosMarque.Keys) + ")");
                    ReaderMarque.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                            {
                                nosMarque[SqlDataResult.DataReader.GetString(0)] = SqlDataResult.DataReader.GetString(1);
                            }
                        };
                    ReaderMarque.Execute(_Traitement);

                    TDetVteComparer compMarque = new TDetVteComparer(ParamIDirect.OptionIDirect.TypeRegroupement, nosMarque);
                    // The comparer gets the brand-name map, so grouping by brand sorts on the
                    // names loaded just above.
                    pLstDetVte.Sort(compMarque);
                }

                string MarqueRFSPrec = "";
                foreach (TDetVte dv in pLstDetVte)
                {
                    // Quarantined lines are left out of the print, the article count, the total
                    // and the tax buckets.
                    if (dv.Quarantaine == TypeQuarantaine.Enable)
                        continue;
                    // Only positive quantities are counted, so a returned item does not reduce the
                    // printed number of articles.
                    i = i + ((dv.QT_Vte > 0) ? dv.QT_Vte : 0);
                    string libMarqueRFS = "";
                    if (ParamIDirect.OptionIDirect.TypeRegroupement != TypeRegroupementTicket.Aucun)
                    {
                        if (ParamIDirect.OptionIDirect.TypeRegroupement == TypeRegroupementTicket.Marque)
                        {
                            if (!dv.IsVteRFS)
                                libMarqueRFS = nosMarque[dv.Critmod.Modele.No_Marque];
                            else
                                libMarqueRFS = dv.Critmod.Modele.Sous_Famille.Libelle;
                        }
                        else if (ParamIDirect.OptionIDirect.TypeRegroupement == TypeRegroupementTicket.RFS)
                        {
                            libMarqueRFS = dv.Critmod.Modele.Sous_Famille.Libelle;
                        }


                        libMarqueRFS = TemplateObjet.API.FormatString.Style(libMarqueRFS);
                        // A bold heading is printed when the group label changes or when the
                        // previous label is empty, so the first line of every group gets one.
                        if (MarqueRFSPrec == "" || MarqueRFSPrec != libMarqueRFS)
                        {
                            Command(CodePos.FontBGras);
                            WriteLn(libMarqueRFS);
                            Command(CodePos.FontBNormal);
                        }
                    }
                    // Stored even when grouping is off, where it stays empty.
                    MarqueRFSPrec = libMarqueRFS;

                    string lib = "";
                    int flag = 0;
                    // A line whose unit price times quantity exceeds its total is a reduced line;
                    // flag adds one column of indent to its follow-up lines.
                    if (Math.Abs(dv.QT_Vte * dv.PV) > Math.Abs(dv.PVT))
                    {
                        lib = LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "{0}", ParamIDirect.ReturnLibelleArticle(dv));
                        flag = 1;
                    }
                    else
                        lib = ParamIDirect.ReturnLibelleArticle(dv);
                    WriteSommeTiketB(lib, OptionVente.ToConvert(dv.PVT));

                    // The running total is in the ticket currency through ToConvert; payments of
                    // the discount kinds are subtracted from it later.
                    somme = somme + OptionVente.ToConvert(dv.PVT);
                    // A new bucket is created on the first line with a given rate, then the
                    // converted TTC and HT amounts add up per rate.
                    if (!LstTva.ContainsKey(dv.Taxe1))
                        LstTva.Add(dv.Taxe1, new cTva(dv.Taxe1));
                    cTva tva = LstTva[dv.Taxe1];
                    tva.TTC = tva.TTC + OptionVente.ToConvert(dv.PVTTC_Reel);
                    tva.HT = tva.HT + OptionVente.ToConvert(dv.PVHT_Reel);
                    string LibMarqueRFSPeinture="";

                    // The info line shows the other grouping key: the sub-family when grouped by
                    // brand, the brand name when grouped by sub-family, and nothing when grouping
                    // is off.
                    if(ParamIDirect.OptionIDirect.TypeRegroupement == TypeRegroupementTicket.Marque)
                        LibMarqueRFSPeinture = dv.Critmod.Modele.Sous_Famille.Libelle;
                    else if (ParamIDirect.OptionIDirect.TypeRegroupement == TypeRegroupementTicket.RFS)
                    {
                        if (dv.Critmod.ReadOk())
                            LibMarqueRFSPeinture = nosMarque[dv.Critmod.Modele.No_Marque];
                        else
                            LibMarqueRFSPeinture = "";
                    }
                    // Ligne d'information article : Code - Marque - niveau1 - niveau2 - niveau3 - niveau4
                    PrintInfoArt(dv.Code.Trim().Length + flag + 1, 11, LibMarqueRFSPeinture, dv.Critmod);
                    // For a reduced line, prints unit price, quantity and the reduction rate,
                    // worded by whether the line is a promotion.
                    if (Math.Abs(dv.QT_Vte * dv.PV) > Math.Abs(dv.PVT) && !OptionVente.SansPrix)
                    {
                        // Rate is one minus the paid share: PV 50, quantity 2 and PVT 70 give 1 −
                        // 70/50/2 = 0.3, printed as 30 %; with a zero price or quantity it stays
                        // 1, which prints as 100 %.
                        decimal remise = 1;
                        if (dv.PV != 0 && dv.QT_Vte != 0)
                            remise = 1 - Math.Abs(dv.PVT / dv.PV / dv.QT_Vte);
                        if (dv.Statut == StatutVte.Promo)
                            WriteLn(string.Format(_NumberFormatInfo, "".PadRight(flag + 1) + "{0:c} x {1} En promo à {2:p}", OptionVente.ToConvert(dv.PV), dv.QT_Vte, remise));
                        else
                            WriteLn(string.Format(_NumberFormatInfo, "".PadRight(flag + 1) + "{0:c} x {1} En solde à {2:p}", OptionVente.ToConvert(dv.PV), dv.QT_Vte, remise));
                    }
                    else if (dv.QT_Vte != 1 && !OptionVente.SansPrix)
                        WriteLn(string.Format(_NumberFormatInfo, "".PadRight(dv.Code.Trim().Length + flag + 1) + "{0:c} x {1}", OptionVente.ToConvert(dv.PV), dv.QT_Vte));
                }

                // The discounts, total, payments and tax lines are all skipped for a ticket
                // without prices.
                if (!OptionVente.SansPrix)
                {
                    //Impression des modes de règlement
                    List<TModReg> LstReMarqueB = new List<TModReg>();
                    // Each of the three discount kinds is looked up once; a live one is printed as
                    // a negative amount, taken off the total and remembered so the payment list
                    // does not print it again.
                    TModReg regle = LigVte.ModRegs.RechercherRemise(ComportementReglement.Remise);
                    if (regle != null && regle.Quarantaine == TypeQuarantaine.Disable)
                    {
                        somme = somme - OptionVente.ToConvert(regle.Rg);
                        WriteSommeTiketB(TemplateObjet.API.FormatString.Style(regle.Reglement.LibelleCourt), -OptionVente.ToConvert(regle.Rg));
                        LstReMarqueB.Add(regle);
                    }
                    regle = LigVte.ModRegs.RechercherRemise(ComportementReglement.RemiseNegGB);
                    if (regle != null && regle.Quarantaine == TypeQuarantaine.Disable)
                    {
                        somme = somme - OptionVente.ToConvert(regle.Rg);
                        WriteSommeTiketB(TemplateObjet.API.FormatString.Style(regle.Reglement.LibelleCourt), -OptionVente.ToConvert(regle.Rg));
                        LstReMarqueB.Add(regle);
                    }
                    regle = LigVte.ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);
                    if (regle != null && regle.Quarantaine == TypeQuarantaine.Disable)
                    {
                        somme = somme - OptionVente.ToConvert(regle.Rg);
                        WriteSommeTiketB(TemplateObjet.API.FormatString.Style(regle.Reglement.LibelleCourt), -OptionVente.ToConvert(regle.Rg));
                        LstReMarqueB.Add(regle);
                    }
                    
                    //Impression des promo "cadeau" via le réglement correspondant
                    if (Parametre.CurrentUser.Params.Comportement.RbRemise && Parametre.CurrentUser.Params.Comportement.DateDActivation.Date <= OptionVente.Date_Vte.Date)
                    {
                        // The "gift" payments are only shown once the feature is on and the sale
                        // date is on or after its activation date; every live payment of the
                        // RemiseNeg type is then treated like the discounts above.
                        foreach (TModReg mr in LigVte.ModRegs)
                        {
                            if (((mr.Reglement.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.RemiseNeg) && mr.Quarantaine == TypeQuarantaine.Disable)
                            {
                                somme = somme - OptionVente.ToConvert(mr.Rg);
                                WriteSommeTiketB(TemplateObjet.API.FormatString.Style(mr.Reglement.LibelleCourt), -OptionVente.ToConvert(mr.Rg));
                                LstReMarqueB.Add(mr);
                            }
                        }
                    }

                    //Totalisation
                    BarTotalisationTiketB();
                    // The total uses the double-size bold font and the normal font is restored
                    // right after, so later lines print at normal size.
                    Command(CodePos.FontBGrasX2);
                    WriteSommeTiketBX2(LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "TOTAL"), somme);
                    Command(CodePos.FontBNormal);

                    //Impression des réglements
                    foreach (TModReg ModReg in LigVte.ModRegs)
                    {
                        // Lists payments that are not quarantined, not already printed as
                        // discounts, and not zero.
                        if (ModReg.Quarantaine != TypeQuarantaine.Enable && LstReMarqueB.IndexOf(ModReg) < 0 && ModReg.Rg != 0)
                        {
                            // The short label is used as a format string with the second
                            // currency's name as {0}; payments flagged SDMonnaies show the second
                            // currency symbol, others their own currency's symbol.
                            WriteModReg(string.Format(TemplateObjet.API.FormatString.Style(ModReg.Reglement.LibelleCourt), OptionVente.NomMonnaies2), ModReg.Date_Dif, ModReg.ValeurDevise, ((ModReg.Reglement.ComportementReglement & ComportementReglement.SDMonnaies) == ComportementReglement.SDMonnaies ? OptionVente.SymboleMonnaies2 : ModReg.Reglement.Monnaies.Symbole), OptionVente.ToConvert(ModReg.Rg));
                            // A credit-note payment is followed by the sale's own label, indented.
                            if ((ModReg.Reglement.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.Avoir)
                                WriteDecaleTiketB(LigVte.Libelle);
                        }

                    }

                }
                // The article count is printed even on a ticket without prices.
                WriteLn(LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "Nombre d'articles : {0}", i));
                // A reprint carries the current date and time, not the sale's.
                if (OptionVente.Duplicata)
                    WriteLn(LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "Duplicata du ticket {0:d} {0:t}", DateTime.Now));
                if (!OptionVente.SansPrix)
                {
                    //Impression la TVA
                    if (ParamIDirect.OptionIDirect.EditeTVA || OptionVente.TVA)
                    {
                        // Rates are sorted with CompTva before printing; each line shows the rate
                        // as Taux minus one, so a Taux of 1.2 prints as 20 %, with the tax amount
                        // TTC − HT and the HT base.
                        List<cTva> LstTvaTri = new List<cTva>();
                        LstTvaTri.AddRange(LstTva.Values);
                        LstTvaTri.Sort(new CompTva());
                        // This format starts from the application's current culture, not the
                        // sale's culture, but takes the same symbol, separator and decimal count.
                        System.Globalization.NumberFormatInfo NumberFormatInfo = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                        NumberFormatInfo.CurrencySymbol = _Symbole.Trim();
                        NumberFormatInfo.CurrencyGroupSeparator = "";
                        NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                        Command(CodePos.FontBGras);
                        foreach (cTva tvx in LstTvaTri)
                        {
                            // Left part padded to PoliceB − 18, one space, right part padded to
                            // 17: with PoliceB at 56 that is 38 + 1 + 17 = 56 columns.
                            WriteLn(
                                string.Format("{0} {1}", TemplateObjet.API.FormatString.PadRight(LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "TVA:{0:p} : {1}", tvx.Taux - 1, string.Format(NumberFormatInfo, "{0:c}", (tvx.TTC - tvx.HT))), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 8), TemplateObjet.API.FormatString.PadLeft(LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "HT : {0}", string.Format(NumberFormatInfo, "{0:c}", tvx.HT)), 17))
                            );
                        }
                        Command(CodePos.FontBNormal);
                    }
                }

                SeparateurTiketB();

                // The salesperson's name is right-aligned on the message line when both fit in the
                // font B width, otherwise the name goes to its own right-aligned line.
                if (ParamIDirect.OptionIDirect.EditeTCaissier)
                {
                    string VendeurCode = ProcedureFormatage.PVendeur(Parametre.CurrentUser.Params, LigVte.Vendeur.Code_Vendeur, LigVte.Vendeur.Nom, LigVte.Vendeur.Prenom);
                    string VendeurMessage = LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "Vous avez été servi par  : ");

                    if (VendeurCode.Length + VendeurMessage.Length <= ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB)
                    {
                        WriteLn(TemplateObjet.API.FormatString.PadRight(VendeurMessage, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - VendeurCode.Length) + VendeurCode);
                    }
                    else
                    {
                        WriteLn(VendeurMessage);
                        WriteLn(TemplateObjet.API.FormatString.PadLeft(VendeurCode, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    }
                }

                if (LigVte.Message != "")
                    WriteLn(LigVte.Message);

                // The configured closing message is printed centred, one printed line per newline
                // in the text.
                if (ImpressionDirect.ParamIDirect.OptionIDirect.MessageDeFinDeTicket != "")
                    _printMessageB(ImpressionDirect.ParamIDirect.OptionIDirect.MessageDeFinDeTicket);

                // FinTicket runs after the body and before the cut, so any header part printed for
                // the next ticket sits above the cut line.
                Command(CodePos.SautLigne);
                FinTicket(this, OptionVente);

                CutTicket();
            }
            finally
            {
                // The port is closed even when a step above throws, so the next print can open it
                // again.
                Close();
            }
        }

        /// <summary>
        /// Prints one line of brand or sub-family and the four level labels under an article,
        /// shortening the labels first when the line would pass the right margin.
        /// </summary>
        private void PrintInfoArt(int decalage, int MargeDroite, string libMarqueRFS, LCritmod Critmod)
        {

            string cat1 = "";
            string cat2 = "";
            string cat3 = "";
            string cat4 = "";
            // Without a readable Critmod the four level labels stay empty and only the group label
            // can print.
            if (Critmod.ReadOk())
            {
                cat1 = Critmod.Niveau1.Libelle;
                cat2 = Critmod.Niveau2.Libelle;
                cat3 = Critmod.Niveau3.Libelle;
                cat4 = Critmod.Niveau4.Libelle;
            }
            // Adds 4 for separators besides the labels and the indent.
            int count = libMarqueRFS.Length + cat1.Length + cat2.Length + cat3.Length + cat4.Length + decalage + 4;
            int manque;
            if (count > ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - MargeDroite)
            {
                // The shortfall is one more than the overflow: with PoliceB 56, margin 11 and
                // count 50, manque is 50 − 56 + 11 + 1 = 6 characters to remove.
                manque = (count - ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB) + MargeDroite + 1;
                TronqueLibelles(manque, ref libMarqueRFS, ref cat1, ref cat2, ref cat3, ref cat4);
            }
            // Styling is applied after truncation, so the length check above works on the raw
            // labels.
            libMarqueRFS = TemplateObjet.API.FormatString.StylePrenom(libMarqueRFS);
            cat1 = TemplateObjet.API.FormatString.StylePrenom(cat1);
            cat2 = TemplateObjet.API.FormatString.StylePrenom(cat2);
            cat3 = TemplateObjet.API.FormatString.StylePrenom(cat3);
            cat4 = TemplateObjet.API.FormatString.StylePrenom(cat4);
            string ligne = TemplateObjet.API.FormatString.SansChaineVide(libMarqueRFS, cat1, cat2, cat3, cat4);
            ligne = ligne.Trim();
            // An article with no labels at all prints no info line.
            if (ligne != "")
                WriteLn("".PadRight(decalage) + ligne);
        }

        /// <summary>
        /// Within a pass, labels are trimmed by the order of their lengths: the longer of cat1 and
        /// cat2 is compared with cat3, then the winner with cat4, and the two longest go first.
        /// </summary>
        private void TronqueLibelles(int nb, ref string libMarqueRFS, ref string cat1, ref string cat2, ref string cat3, ref string cat4)
        {
            // Each pass trims the labels one character at a time, longest levels first, and the
            // brand label last in the loop step. This repeats until the shortfall is used up, or
            // until a pass cuts nothing more (every label down to two letters and a dot).
            for (int restant = nb, avant = -1; restant > 0 && restant != avant; restant -= tronque(ref libMarqueRFS, restant))
            {
                // avant keeps the shortfall at the start of the pass, so the loop condition can
                // tell when a whole pass removed nothing.
                avant = restant;
                if (cat1.Length > cat2.Length)
                {
                    if (cat1.Length > cat3.Length)
                    {
                        if (cat1.Length > cat4.Length)
                        {
                            restant -= tronque(ref cat1, restant);
                            restant -= tronque(ref cat4, restant);
                        }
                        else
                        {
                            restant -= tronque(ref cat4, restant);
                            restant -= tronque(ref cat1, restant);
                        }
                        restant -= tronque(ref cat2, restant);
                        restant -= tronque(ref cat3, restant);
                    }
                    else
                    {
                        if (cat3.Length > cat4.Length)
                        {
                            restant -= tronque(ref cat3, restant);
                            restant -= tronque(ref cat4, restant);
                        }
                        else
                        {
                            restant -= tronque(ref cat4, restant);
                            restant -= tronque(ref cat3, restant);
                        }
                        restant -= tronque(ref cat1, restant);
                        restant -= tronque(ref cat2, restant);
                    }
                }
                else
                {
                    if (cat2.Length > cat3.Length)
                    {
                        if (cat2.Length > cat4.Length)
                        {
                            restant -= tronque(ref cat2, restant);
                            restant -= tronque(ref cat4, restant);
                        }
                        else
                        {
                            restant -= tronque(ref cat4, restant);
                            restant -= tronque(ref cat2, restant);
                        }
                        restant -= tronque(ref cat1, restant);
                        restant -= tronque(ref cat3, restant);
                    }
                    else
                    {
                        if (cat3.Length > cat4.Length)
                        {
                            restant -= tronque(ref cat3, restant);
                            restant -= tronque(ref cat4, restant);
                        }
                        else
                        {
                            restant -= tronque(ref cat4, restant);
                            restant -= tronque(ref cat3, restant);
                        }
                        restant -= tronque(ref cat1, restant);
                        restant -= tronque(ref cat2, restant);
                    }
                }
            }
        }
        /// <summary>
        /// Cuts one character only while a shortfall remains, so once it is met the later labels of
        /// the pass stay whole.
        /// </summary>
        private int tronque(ref string chaine, int restant)
        {
            if (restant > 0)
                return tronqueLib(ref chaine, 1);
            return 0;
        }
        /// <summary>
        /// Returns how many characters the label lost; a label too short to cut normally is reduced
        /// to its first two characters plus a dot.
        /// </summary>
        private int tronqueLib(ref string lib, int longueur)
        {
            if (longueur > 0)
            {
                // Long enough: drops longueur + 1 characters and adds a dot, a net loss of
                // longueur; "Chemises" with longueur 1 becomes "Chemis.", one shorter.
                if (longueur + 2 < lib.Length)
                {
                    lib = lib.Substring(0, lib.Length - longueur - 1);
                    lib = lib + ".";
                    return longueur;
                }
                else
                    if (lib.Length > 1)
                    {
                        // Short label: a four-character label becomes three and returns 1, a
                        // three-character label is rebuilt at three and returns 0, and an empty or
                        // one-character label returns 0 unchanged.
                        int lg = lib.Length;
                        lib = lib.Substring(0, 2);
                        lib = lib + ".";
                        return lg - 3;
                    }
                    else
                        return 0;
            }
            return 0;
        }

        /// <summary>
        /// Splitting on '\n' only, so text with "\r\n" breaks keeps a '\r' at the end of each line;
        /// the centring command is sent before every line.
        /// </summary>
        private void _printMessageB(string message)
        {
            string[] lignes = message.Split('\n');

            foreach (string s in lignes)
            {
                Command(CodePos.Centrer);
                WriteLn(s);
            }
        }

        /// <summary>
        /// Starts a ticket by initialising the printer and sending the header or its remainder,
        /// based on the store number left in the buffer file, then writes the new store number back
        /// to that file.
        /// </summary>
        public static void DebutTicket(CodePos CodePos, Port.OptionVente OptionVente)
        {
            //Recupération du numero de magasin en cours
            string No_Magasin = "0";
            // A missing file, an unreadable file or a read error all leave "0", meaning no header
            // part was printed at the end of the last ticket.
            if (File.Exists(NameFile))
            {
                StreamReader LecteurBuffer = null;
                try
                {
                    LecteurBuffer = new StreamReader(NameFile);
                    No_Magasin = LecteurBuffer.ReadLine();
                }
                catch
                {
                    No_Magasin = "0";
                }
                finally
                {
                    if (LecteurBuffer != null)
                        LecteurBuffer.Close();
                }
            }
            //Calcul l'entéte avec en premier le logo
            List<Ligne> BufferTicket = CalculBufferEntete(CodePos, OptionVente);

            //Envoy le bufeur
            CodePos.Command(ImpressionDirect.CodePos.InitPrint);
            // InitPrint, the code page and SelectTicket are sent before any header byte, so the
            // header prints with the intended encoding.
            CodePos.CommandCodePage();
            CodePos.Command(ImpressionDirect.CodePos.SelectTicket);
            // Economique: the top of the header was already printed by FinTicket at the end of the
            // last ticket, so only the part beyond that height is sent here.
            if (ParamIDirect.OptionIDirect.Economique)
            {
                _InfoTicket.No_Magasin = No_Magasin;
                // If the stored store differs from the sale's store, the cache reloads and
                // FinTicket prints the current store's header top, then cuts, before the remainder
                // is sent.
                if (OptionVente.No_Magasin != _InfoTicket.No_Magasin)
                {
                    FinTicket(CodePos, OptionVente);
                    CodePos.CutTicket();
                }
                int i = 0;
                foreach (Ligne cBufferTicket in BufferTicket)
                {
                    i += cBufferTicket.Taille;
                }
                // Sent only when the header is at least SautFin lines tall: with SautFin 5 and a
                // line height of 30 the limit is 150, and only the blocks whose running height
                // passes 150 are written here.
                if (i >= ParamIDirect.OptionIDirect.InformationEpson.SautFin * ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal)
                {
                    i = 0;
                    foreach (Ligne cBufferTicket in BufferTicket)
                    {
                        i += cBufferTicket.Taille;
                        if (i > ParamIDirect.OptionIDirect.InformationEpson.SautFin * ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal)
                            CodePos.Write(cBufferTicket.Donnee);
                    }
                }
                // Records the current store so the next ticket knows a header top was left on the
                // paper.
                No_Magasin = OptionVente.No_Magasin;
            }
            else
            {

                // Normal mode: a non-zero stored number means a header top is on the paper from
                // Economique mode, so the paper is fed and cut instead of printing the header;
                // otherwise the full header is written.
                if (No_Magasin != "0")
                {
                    for (int i = 0; i < ParamIDirect.OptionIDirect.InformationEpson.SautFin; i++)
                        CodePos.WriteLn("");
                    CodePos.CutTicket();
                }
                else
                    foreach (Ligne cBufferTicket in BufferTicket)
                    {
                        CodePos.Write(cBufferTicket.Donnee);
                    }
                // In normal mode "0" is always stored, so the next ticket prints the full header.
                No_Magasin = "0";
            }

            //Enregistrement du numéro de magasin actuel ds le fichier
            _InfoTicket.No_Magasin = OptionVente.No_Magasin;
            // Marks the cache as loaded, so later header builds for this store skip the database
            // read and logo build.
            _InfoTicket.Lecture = true;
            StreamWriter EcrituriBuffer = null;
            try
            {
                // Overwrites the file with the single store number line, replacing any earlier
                // content.
                EcrituriBuffer = new StreamWriter(NameFile, false);
                EcrituriBuffer.WriteLine(No_Magasin);
            }
            finally
            {
                if (EcrituriBuffer != null)
                    EcrituriBuffer.Close();
            }
        }
        /// <summary>
        /// Stores "0" so the next DebutTicket treats the paper as carrying no header part: a full
        /// header in normal mode, or a feed and cut first in Economique mode.
        /// </summary>
        public static void AnnuleBufferEntete()
        {
            StreamWriter EcrituriBuffer = null;
            try
            {
                EcrituriBuffer = new StreamWriter(NameFile, false);
                EcrituriBuffer.WriteLine("0");
            }
            finally
            {
                if (EcrituriBuffer != null)
                    EcrituriBuffer.Close();
            }
        }

        /// <summary>
        /// Ends a ticket by feeding SautFin lines; in Economique mode the feed is filled with the
        /// top of the next ticket's header, so the paper cut later has it ready.
        /// </summary>
        public static void FinTicket(CodePos CodePos, Port.OptionVente OptionVente)
        {
            if (ParamIDirect.OptionIDirect.Economique)
            {
                //Calcul l'entéte avec en premier le logo
                List<Ligne> BufferTicket = CalculBufferEntete(CodePos, OptionVente);
                CodePos.Command(ImpressionDirect.CodePos.InitPrint);
                CodePos.CommandCodePage();
                CodePos.Command(ImpressionDirect.CodePos.SelectTicket);
                int totalHauteur = 0;
                foreach (Ligne cBufferTicket in BufferTicket)
                    totalHauteur += cBufferTicket.Taille;
                // Header shorter than the limit: blank lines are added first so header and blanks
                // fill the limit; with a 120-high header and a limit of 150, one 30-high blank
                // line is added, then all 120 of the header.
                if (totalHauteur < ParamIDirect.OptionIDirect.InformationEpson.SautFin * ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal)
                {
                    int j = 0;
                    for (int i = 0; i < ParamIDirect.OptionIDirect.InformationEpson.SautFin; i++)
                    {
                        if (totalHauteur + j + ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal > ParamIDirect.OptionIDirect.InformationEpson.SautFin * ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal)
                            break;
                        j += ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal;
                        CodePos.WriteLn("");
                    }
                    totalHauteur = j;
                }
                else
                    totalHauteur = 0;
                // Blocks are written until the running height passes the limit, which is exactly
                // the part DebutTicket leaves out.
                foreach (Ligne cBufferTicket in BufferTicket)
                {
                    totalHauteur += cBufferTicket.Taille;
                    if (totalHauteur > ParamIDirect.OptionIDirect.InformationEpson.SautFin * ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal)
                        break;
                    CodePos.Write(cBufferTicket.Donnee);
                }
            }
            else
            {
                // Normal mode only feeds blank lines, and the header is printed at the start of
                // the next ticket instead.
                for (int i = 0; i < ParamIDirect.OptionIDirect.InformationEpson.SautFin; i++)
                    CodePos.WriteLn("");
            }
        }

        /// <summary>
        /// Returns the header as blocks: logo rows, then store name, address lines, country, phone
        /// and fax, mail and web, each according to its print option and only when its text is not
        /// empty.
        /// </summary>
        private static List<Ligne> CalculBufferEntete(CodePos CodePos, Port.OptionVente OptionVente)
        {
            //Recupére les infos magasins
            if (!_InfoTicket.Lecture || _InfoTicket.No_Magasin != OptionVente.No_Magasin)
            {
                // The store number is quoted into the SQL literal with single quotes doubled, and
                // a null number becomes an empty string.
                SQLDirectReader ReaderMagasin = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, string.Format("SELECT m.no_magasin, m.nom, m.adresse1, m.adresse2, m.adresse3, m.code_postal, m.ville, m.tel1, m.fax, m.Mail1, m.web1, p.pays, p.province FROM magasin AS m LEFT JOIN pays AS p ON(p.no_pays = m.no_pays) WHERE m.no_magasin = '{0}'", (OptionVente.No_Magasin ?? "").Replace("'", "''")));
                ReaderMagasin.DatasTraitment += Read_DatasTraitment;
                ReaderMagasin.Execute(CodePos.Source);
            }
            //Calcul le logo
            List<Ligne> BufferTicket = null;
            // The logo is rebuilt under the same condition as the store data; the printed rows
            // come from the static PrintImage.LogoEpson.LogoTicket.
            if (!_InfoTicket.Lecture || _InfoTicket.No_Magasin != OptionVente.No_Magasin)
            {
                _InfoTicket.LogoEpson = new PrintImage.LogoEpson();
                _InfoTicket.LogoEpson.CalculBuffeur(OptionVente.No_Magasin, CodePos);
            }
            // With logo printing off the list starts empty, and the other header parts still
            // follow.
            if (ParamIDirect.OptionIDirect.EditeLogo)
                BufferTicket = BufferLogo(PrintImage.LogoEpson.LogoTicket);
            else
                BufferTicket = new List<Ligne>();
            Ligne BufferLigne = null;

            //Calcul le nom magasin
            if (ParamIDirect.OptionIDirect.EditeTNomMag && _InfoTicket.Nom != "")
            {
                // Font is chosen from half the name length: with PoliceA 42, a 30-character name
                // gives 15, below 21, so it prints double size in font A, centred in 21 columns.
                int taille = _InfoTicket.Nom.Length / 2;
                // The name block is counted as one normal line plus one logo line high, for the
                // height cuts in DebutTicket and FinTicket.
                BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal + ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneLogo);
                if (taille < ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA / 2)
                {
                    BufferLigne.Add(ImpressionDirect.CodePos.FontAGrasX2Y2);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(_InfoTicket.Nom.ToUpper(), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA / 2));
                }
                else if (taille < ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB / 2)
                {
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBGrasX2Y2);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(_InfoTicket.Nom.ToUpper(), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB / 2));
                }
                else if (taille < ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA)
                {
                    BufferLigne.Add(ImpressionDirect.CodePos.FontAGras);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(_InfoTicket.Nom, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA));
                }
                else
                {
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBGras);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(_InfoTicket.Nom, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                }
                BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                BufferTicket.Add(BufferLigne);
            }

            //Calcul l'adresse du magasin
            if (ParamIDirect.OptionIDirect.EditeTAdresseMag)
            {

                // Each non-empty address line becomes its own centred normal-height block in font
                // B.
                if (_InfoTicket.Adresss1 != "")
                {
                    BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(TemplateObjet.API.FormatString.Style(_InfoTicket.Adresss1), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                    BufferTicket.Add(BufferLigne);
                }
                if (_InfoTicket.Adresss2 != "")
                {
                    BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(TemplateObjet.API.FormatString.Style(_InfoTicket.Adresss2), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                    BufferTicket.Add(BufferLigne);
                }
                if (_InfoTicket.Adresss3 != "")
                {
                    BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(TemplateObjet.API.FormatString.Style(_InfoTicket.Adresss3), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                    BufferTicket.Add(BufferLigne);
                }
                // Postcode and city share one line; the postcode is upper-cased, the city styled.
                if (_InfoTicket.Ville != "" || _InfoTicket.Code_Postal != "")
                {
                    BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(_InfoTicket.Code_Postal.ToUpper() + " " + TemplateObjet.API.FormatString.Style(_InfoTicket.Ville), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                    BufferTicket.Add(BufferLigne);
                }
            }
            //Calcul du pays
            if (ParamIDirect.OptionIDirect.EditeTPaysMag)
            {
                string MagasinInfo = "";
                // Country and province are joined by a comma only when a province exists.
                if (_InfoTicket.Province != "")
                {
                    MagasinInfo = TemplateObjet.API.FormatString.Style(_InfoTicket.Pays) + ", " + TemplateObjet.API.FormatString.Style(_InfoTicket.Province);
                }
                else
                {
                    MagasinInfo = TemplateObjet.API.FormatString.Style(_InfoTicket.Pays);
                }
                if (MagasinInfo != "")
                {
                    BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(MagasinInfo, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                    BufferTicket.Add(BufferLigne);
                }
            }

            //Calcul les info de com du magasin
            if (ParamIDirect.OptionIDirect.EditeTTelFaxMag)
            {
                string MagasinInfo = "";
                // Phone and fax are joined on one line, and Trim removes the leading space when
                // there is only a fax.
                if (_InfoTicket.Tel != "")
                    MagasinInfo += LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, "Tel: " + _InfoTicket.Tel);
                if (_InfoTicket.Fax != "")
                    MagasinInfo += LoadResources.LoadPack.StringLangFormat(OptionVente.Culture, " Fax: " + _InfoTicket.Fax);
                MagasinInfo = MagasinInfo.Trim();
                if (MagasinInfo != "")
                {
                    BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                    BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                    BufferLigne.Add(TemplateObjet.API.FormatString.Centre(MagasinInfo, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                    BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                    BufferTicket.Add(BufferLigne);
                }
            }

            //Calcul le mail
            if (ParamIDirect.OptionIDirect.EditeTMailMag && _InfoTicket.Mail != "")
            {
                // Mail and web are each printed only when their option is on and the value is not
                // empty.
                BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                BufferLigne.Add(TemplateObjet.API.FormatString.Centre(TemplateObjet.API.FormatString.Style(_InfoTicket.Mail), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                BufferTicket.Add(BufferLigne);
            }

            //Calcul l'adresse web
            if (ParamIDirect.OptionIDirect.EditeTWebMag && _InfoTicket.Web != "")
            {
                BufferLigne = new Ligne(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
                BufferLigne.Add(ImpressionDirect.CodePos.FontBNormal);
                BufferLigne.Add(TemplateObjet.API.FormatString.Centre(_InfoTicket.Web.ToUpper(), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB));
                BufferLigne.Add(ImpressionDirect.CodePos.SautLigne);
                BufferTicket.Add(BufferLigne);
            }
            return BufferTicket;
        }

        /// <summary>
        /// Fills the cache from the first row of the store query; a store with no row throws, so
        /// the header cannot be built for an unknown store.
        /// </summary>
        private static void Read_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (!SqlDataResult.DataReader.Read())
                throw new UEG_Exception(16777263);

            // CancelCheck is called once the row is found and before the fields are copied.
            Reader.CancelCheck();
            // Column 0, the store number, is not copied; nulls are stored as empty strings, since
            // every header test compares against "".
            _InfoTicket.Nom = SqlDataResult.DataReader.GetString(1) ?? "";
            _InfoTicket.Adresss1 = SqlDataResult.DataReader.GetString(2) ?? "";
            _InfoTicket.Adresss2 = SqlDataResult.DataReader.GetString(3) ?? "";
            _InfoTicket.Adresss3 = SqlDataResult.DataReader.GetString(4) ?? "";
            _InfoTicket.Code_Postal = SqlDataResult.DataReader.GetString(5) ?? "";
            _InfoTicket.Ville = SqlDataResult.DataReader.GetString(6) ?? "";
            _InfoTicket.Tel = SqlDataResult.DataReader.GetString(7) ?? "";
            _InfoTicket.Fax = SqlDataResult.DataReader.GetString(8) ?? "";
            _InfoTicket.Mail = SqlDataResult.DataReader.GetString(9) ?? "";
            _InfoTicket.Web = SqlDataResult.DataReader.GetString(10) ?? "";
            _InfoTicket.Pays = SqlDataResult.DataReader.GetString(11) ?? "";
            _InfoTicket.Province = SqlDataResult.DataReader.GetString(12) ?? "";
        }

        /// <summary>
        /// Calcul le bufur du logo du clent a utilisé pour les tiket economique
        /// </summary>
        /// <returns></returns>
        private static List<Ligne> BufferLogo(byte[,] LogoTicket)
        {
            // Each row of the two-dimensional byte array becomes one block of logo height,
            // followed by one normal blank line.
            List<Ligne> Logo = new List<Ligne>();

            //si il n'y a pas de logo alors on sort
            if (LogoTicket == null)
                return Logo;

            // The second dimension is the number of data bytes per row, sent after the print
            // command as a low byte then a high byte; a width of 300 gives 0x2C, 0x01.
            int Taille = LogoTicket.GetLength(1);
            for (int i = 0; i < LogoTicket.GetLength(0); i++)
            {
                Ligne Ligne = new Ligne((byte)ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneLogo);
                // Line spacing is set to the logo height before the row and reset to the default
                // after, so rows print without gaps while text below keeps normal spacing.
                Ligne.Add(ImpressionDirect.CodePos.EspaceLigne);
                Ligne.Add((byte)ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneLogo);
                Ligne.Add(ImpressionDirect.CodePos.PrintLigneLogoNormal);
                Ligne.Add((byte)(Taille & 0xFF));
                Ligne.Add((byte)((Taille >> 8) & 0xFF));
                for (int j = 0; j < Taille; j++)
                    Ligne.Add(LogoTicket[i, j]);
                Ligne.Add(ImpressionDirect.CodePos.SautLigne);
                Ligne.Add(ImpressionDirect.CodePos.EspaceDefautLigne);
                Logo.Add(Ligne);
            }
            Ligne l = new Ligne((byte)ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal);
            l.Add(ImpressionDirect.CodePos.SautLigne);
            Logo.Add(l);
            return Logo;
        }

        /// <summary>
        /// Impression de la ligne des modes de règlements
        /// </summary>
        public void WriteModReg(string libelle, DateTime DataARemettre, decimal Devise, string Symbole, decimal Montant)
        {
            // A null, empty or "%nil%" symbol becomes "?", so the foreign amount always has a
            // symbol.
            if (Symbole == null || Symbole == "" || Symbole == "%nil%") Symbole = "?";
            Symbole = Symbole.Trim();
            // With no foreign amount only the local amount is printed, with the deferred date when
            // one is set.
            if (Devise == 0)
            {
                // Widths add up to the font B width: label PoliceB − 22 − symbol length, date 10,
                // amount 10 + symbol length, and two spaces.
                if (DataARemettre != DateTime.MinValue)
                    WriteLn(string.Format("{0} {2} {1}", TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 12 - _Symbole.Length), TemplateObjet.API.FormatString.PadLeft(string.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length), TemplateObjet.API.FormatString.PadLeft(string.Format("{0:d}", DataARemettre), 10)));
                else
                    WriteLn(string.Format("{0} {1}", TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10 - 1 - _Symbole.Length), TemplateObjet.API.FormatString.PadLeft(string.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length)));
            }
            else
            {
                // The foreign amount is formatted with its own symbol from the application
                // culture, while the local amount keeps the sale's format.
                System.Globalization.NumberFormatInfo NumberFormatInfo = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                NumberFormatInfo.CurrencySymbol = Symbole.Trim();
                NumberFormatInfo.CurrencyGroupSeparator = "";
                NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                // Printed order is label, date, foreign amount, then local amount, with each
                // amount padded to 10 plus its symbol length.
                if (DataARemettre != DateTime.MinValue)
                    WriteLn(string.Format("{0} {3} {2} {1}", TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 20 - 12 - Symbole.Length - _Symbole.Length),
                        TemplateObjet.API.FormatString.PadLeft(string.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length),
                        TemplateObjet.API.FormatString.PadLeft(string.Format(NumberFormatInfo, "{0:c}", Devise), 10 + Symbole.Length),
                        TemplateObjet.API.FormatString.PadLeft(string.Format("{0:d}", DataARemettre), 10)));
                else
                    WriteLn(string.Format("{0} {2} {1}", TemplateObjet.API.FormatString.PadRight(libelle.ToString(), ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 20 - 2 - Symbole.Length - _Symbole.Length), TemplateObjet.API.FormatString.PadLeft(string.Format(_NumberFormatInfo, "{0:c}", Montant), 10 + _Symbole.Length), TemplateObjet.API.FormatString.PadLeft(string.Format(NumberFormatInfo, "{0:c}", Devise), 10 + Symbole.Length)));
            }
        }
    }
}
