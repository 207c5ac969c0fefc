/*
 * Builds the HTML alert block shown during a sale, and the CSS that colours it. Generation writes
 * a table through a MiniHtmlWriter: first a title header cell, then one row per alert it finds,
 * counting the rows in NBLine. Loyalty-card alerts cover expiry, store validity, member dates and
 * the loyalty point state; account alerts cover credit and deferred cheques. EventDate writes the
 * rows for a member's dated events and reports whether it wrote one. After the table is closed,
 * the title cell is rewritten to span every row, and an empty list comes back when no alert was
 * found. AddCSS supplies the rules for the anchor ids those rows use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TemplateObjet;
using API = TemplateObjet.API;
using RepCommon;
using RepGestionSQL;
using RepClient;
using GestionBase;
using GestionBase.ClassWrite;
using LoadResources;
using GestionBase.Carte;

namespace Ventes.HtmlFormat
{
    class HTMLAlerte
    {
        /// <summary>
        /// Member names, lowercased, become the ids of the alert anchors and of the title cell. The
        /// Description of Titre is the text shown in the header cell.
        /// </summary>
        private enum eAlerte
        {
            [Description("Alerte")]
            Titre,
            DateEventMois,
            DateEventSemaine,
            DateEventJour,
            Credit,
            Avoir,
            ChDiff,
            Acompte,
            Arrhes,
            InvalideA,
            PerimeA,
            FidelisationActive,
        }

        /// <summary>
        /// Appends one CSS rule per alert id to the caller's list, so the ids here must match those
        /// written by Generation and EventDate. Day-level dates, credit, expired and invalid cards
        /// use the theme's Alert1 colour, and week-level dates use Alert2. Month-level dates and
        /// the other account and loyalty ids use Alert3. The title background is fixed.
        /// </summary>
        public void AddCSS(List<string> CSS)
        {
            CSS.Add(string.Format("#dateeventmois {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#dateeventsemaine {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert2Html)));
            CSS.Add(string.Format("#dateeventjour {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert1Html)));
            CSS.Add(string.Format("#tha_titre {{background-color: #ff0000;}}"));
            CSS.Add(string.Format("#credit {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert1Html)));
            CSS.Add(string.Format("#avoir {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#chdiff {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#acompte {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#arrhes {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#perimea {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert1Html)));
            CSS.Add(string.Format("#invalidea {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert1Html)));
            CSS.Add(string.Format("#fidelisation {{color: {0};}}", API.HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
        }

        /// <summary>
        /// Returns the body lines of the alert table, or an empty list when no alert row was
        /// written. A null Carte or OComptes skips that group of alerts, and a null LigVte skips
        /// the loyalty point checks. TotalDetVte is compared with the amount of the loyalty payment
        /// mode found on the sale line.
        /// </summary>
        public List<string> Generation(LCarte Carte, OComptes OComptes, InfoVente InfoVente, TLigVte LigVte, decimal TotalDetVte)
        {
            // NBTd records the body index of the title cell's opening tag so that cell can be
            // rewritten once the rows are known; NBLine counts the alert rows written.
            int NBTd = 0, NBLine = 0;
            MiniHtmlWriter html = new MiniHtmlWriter();

            html.Table();
            html.Tr();
            NBTd = html.Body.Count;
            html.Th("tha_" + eAlerte.Titre.ToString());
            html.AddBody("<blink>" + EnumDescription.ReturnDescription(eAlerte.Titre) + "</blink>");
            html.ThFin();

            // Card alerts need a card whose member record was read successfully.
            if (Carte != null && Carte.Membre.ReadOk())
            {
                // DateTime.MinValue means the card has no validity date, so such a card is never
                // reported as expired.
                if (Carte.Date_Validite < InfoVente.Date_Vte && Carte.Date_Validite != DateTime.MinValue)
                {
                    NBLine++;
                    html.Tr();
                    html.Td();
                    html.AddBody("<a href=\"#carte\" id=\"perimea\">");
                    html.AddBody(LoadPack.Translate("La carte fidèlisation est périmé"));
                    html.AddBody("</a>");
                    html.TrFin();
                }
                if (!Carte.TypeCarte.CarteMagasins.MagasinExist(InfoVente.No_Magasin))
                {
                    NBLine++;
                    html.Tr();
                    html.Td();
                    html.AddBody("<a href=\"#carte\" id=\"invalidea\">");
                    html.AddBody(LoadPack.Translate("La carte de fidèlisation n'est pas valide dans ce magasin"));
                    html.AddBody("</a>");
                    html.TrFin();
                }

                // Each member date adds a row only when it falls near the sale date, as decided by
                // EventDate; the links date0 to date2 keep the three events apart.
                if (EventDate(Carte.Membre.JJ1, Carte.Membre.MM1, InfoVente, LoadPack.Translate("Anniversaire"), html, "date0"))
                    NBLine++;
                if (EventDate(Carte.Membre.JJ2, Carte.Membre.MM2, InfoVente, Parametre.CurrentUser.Params.Comportement.EvtClient1, html, "date1"))
                    NBLine++;
                if (EventDate(Carte.Membre.JJ3, Carte.Membre.MM3, InfoVente, Parametre.CurrentUser.Params.Comportement.EvtClient2, html, "date2"))
                    NBLine++;

                // Smallest point threshold that unlocks a benefit; it stays 0 when there is no
                // sale line.
                decimal MinMontant = 0;
                if (LigVte != null)
                {
                    // A payment mode whose quarantine is TypeQuarantaine.Enable is treated as
                    // absent, so it neither shows the bonus row nor triggers the amount check
                    // further down.
                    TModReg ModeReg = LigVte.ModRegs.RechercherRemise((ComportementReglement)0x680000);
                    if (ModeReg != null && (int)ModeReg.Quarantaine == (int)RepCommon.TypeQuarantaine.Enable)
                        ModeReg = null;
                    bool Erreur = false;
                    // Point is the card balance plus the points of this sale line. FPoint is the
                    // line's loyalty points minus those of the previous line state when one
                    // exists, so only the change counts.
                    int Point = Carte.N_Point + LigVte.N_Point;
                    int FPoint = LigVte.FPoint;
                    if (LigVte.LigVteAvant != null)
                        FPoint -= LigVte.LigVteAvant.FPoint;

                    // For point cards, MinMontant starts at decimal.MaxValue and drops to the
                    // lowest threshold found. The candidates are the second value of each amount
                    // and percentage entry and the Donnee of each non-quarantined selector of type
                    // 0. With no threshold it stays at MaxValue, so the advantages message further
                    // down cannot appear.
                    if (Carte.TypeCarte.OptionCarte is TPoint)
                    {
                        TPoint BoniPoint = (TPoint)Carte.TypeCarte.OptionCarte;
                        MinMontant = decimal.MaxValue;
                        if (BoniPoint.Montant)
                            foreach (List<decimal> ListPoints in BoniPoint.ListMontant)
                                if (ListPoints[1] < MinMontant)
                                    MinMontant = ListPoints[1];
                        if (BoniPoint.Pourcentage)
                            foreach (List<decimal> ListPoints in BoniPoint.ListPourcentage)
                                if (ListPoints[1] < MinMontant)
                                    MinMontant = ListPoints[1];
                        if (BoniPoint.Cadeau)
                            foreach (TSelecteur Selecteur in Carte.TypeCarte.Selecteurs)
                                if (Selecteur.Quarantaine == (int)RepCommon.TypeQuarantaine.Disable && Selecteur.Type == (RepCommon.TypeSelecteur)0 && Selecteur.Donnee < MinMontant)
                                    MinMontant = Selecteur.Donnee;

                        // Chosen gifts consume points. For example, a card with 100 points and a
                        // line with 20 give 120: two gifts at 50 each leave 20, while three leave
                        // -30 and set the error flag.
                        foreach (TLigVte.TInfoCadeaux Cadeaux in LigVte.ListCadeaux.Values)
                            Point -= Cadeaux.Point * Cadeaux.Qte;
                        if (Point < 0)
                            Erreur = true;
                    }
                    else if (Carte.TypeCarte.OptionCarte is TFidelite)
                    {
                        // For fidelity cards the threshold is the cheapest gift tied to an
                        // article, and each gift's cost times its quantity comes out of FPoint; a
                        // negative result is an error.
                        MinMontant = decimal.MaxValue;

                        foreach (TLigVte.TInfoCadeaux Cadeaux in LigVte.ListCadeaux.Values)
                            if (Cadeaux.No_Article != "")
                            {
                                FPoint -= Cadeaux.Point * Cadeaux.Qte;
                                if (MinMontant > Cadeaux.Point)
                                    MinMontant = Cadeaux.Point;
                            }

                        if (FPoint < 0)
                            Erreur = true;
                    }


                    // A row is written when gifts are chosen or a loyalty payment mode is present,
                    // and that payment counts as an error when its amount Rg exceeds TotalDetVte.
                    // Only the first matching branch of this chain writes a row.
                    if (LigVte.ListCadeaux.Count != 0 || ModeReg != null)
                    {
                        if (ModeReg != null && ModeReg.Rg > TotalDetVte)
                            Erreur = true;
                        NBLine++;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#fidelisation\" id=\"" + eAlerte.FidelisationActive.ToString().ToLower() + "\">");
                        if (Erreur)
                            html.AddBody("<blink>" + LoadPack.Translate("Erreur sur la fidélisation") + "</blink>");
                        else
                            html.AddBody(LoadPack.Translate("Bonus activé"));
                        html.AddBody("</a>");
                    }
                    else if (Carte.TypeCarte.OptionCarte is TPoint && Point >= InfoVente.MinPoint)
                    {
                        // Reached for point cards with no chosen gift once the balance reaches
                        // InfoVente.MinPoint; the advantages prompt also needs the balance to
                        // reach MinMontant.
                        NBLine++;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#fidelisation\" id=\"" + eAlerte.FidelisationActive.ToString().ToLower() + "\">");
                        if (Erreur)
                            html.AddBody("<blink>" + LoadPack.Translate("Erreur sur la fidélisation") + "</blink>");
                        else if (Point >= MinMontant)
                            html.AddBody("<blink>" + LoadPack.Translate("Le client peut disposer d'avantages") + "</blink>");
                        html.AddBody("</a>");
                    }
                    else if (Carte.TypeCarte.OptionCarte is TFidelite && FPoint >= InfoVente.MinPoint && ((TFidelite)Carte.TypeCarte.OptionCarte).Cadeau)
                    {
                        // Fidelity cards prompt for a gift only when their option allows gifts and
                        // FPoint reaches InfoVente.MinPoint.
                        NBLine++;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#fidelisation\" id=\"" + eAlerte.FidelisationActive.ToString().ToLower() + "\">");
                        if (Erreur)
                            html.AddBody("<blink>" + LoadPack.Translate("Erreur sur la fidélisation") + "</blink>");
                        else
                            html.AddBody("<blink>" + LoadPack.Translate("Le client peut choisir un cadeaux") + "</blink>");
                        html.AddBody("</a>");
                    }
                    else if (Erreur)
                    {
                        // Shows an error left by the checks above when no earlier branch wrote a
                        // row.
                        NBLine++;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#fidelisation\" id=\"" + eAlerte.FidelisationActive.ToString().ToLower() + "\">");
                        html.AddBody("<blink>" + LoadPack.Translate("Erreur sur la fidélisation") + "</blink>");
                        html.AddBody("</a>");
                    }
                }
            }

            if (OComptes != null)
            {
                // The number format is cloned so the sale's currency symbol and the configured
                // decimal count apply to these amounts without changing the shared culture.
                System.Globalization.NumberFormatInfo culture = (System.Globalization.NumberFormatInfo)LoadPack.CurrentCulture.NumberFormat.Clone();
                culture.CurrencySymbol = InfoVente.SymboleMonetaire;
                culture.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

                if (OComptes.TotalCredit > 0)
                {
                    NBLine++;
                    html.Tr();
                    html.Td();
                    html.AddBody("<a href=\"#idcredit\" id=\"credit\">");
                    html.AddBody(string.Format(culture, LoadPack.Translate("Le client a un crédit de {0:c}"), OComptes.TotalCredit));
                    html.AddBody("</a>");
                    html.TdFin();
                    html.TrFin();
                }
                
                if (OComptes.TotalCheDifRestant > 0)
                {
                    NBLine++;
                    html.Tr();
                    html.Td();
                    html.AddBody("<a href=\"#idchdif\" id=\"chdiff\">");
                    // The wording depends on how many deferred cheques there are; either way the
                    // amount shown is the remaining total.
                    if (OComptes.NBChequeDif > 1)
                        html.AddBody(string.Format(culture, LoadPack.Translate("Des chèques différés sont en cours pour un montant de {0:c}"), OComptes.TotalCheDifRestant));
                    else
                        html.AddBody(string.Format(culture, LoadPack.Translate("Un chèque différé est en cours pour un montant de {0:c}"), OComptes.TotalCheDifRestant));
                    html.AddBody("</a>");
                    html.TdFin();
                    html.TrFin();
                }
            }

            html.TableFin();

            // The index is counted from NBTd, the title cell's opening tag. Any change to what is
            // written between the first html.Tr() and the first alert row shifts which entry is
            // removed.
            html.Body.RemoveAt(NBTd + 3);

            // With several rows, the title cell is rewritten to span all of them: for example, a
            // birthday today plus a credit give NBLine 2 and rowspan="2".
            if (NBLine > 1)
                html.Body[NBTd] = string.Format("<th rowspan=\"{1}\" id =\"{0}\">", "tha_" + eAlerte.Titre.ToString().ToLower(), NBLine);

            // When no alert row was written, the whole table is dropped.
            if(NBLine > 0)
                return html.GenerationBody();

            return new List<string>();
        }

        /// <summary>
        /// Writes at most one row for a member's yearly event and returns true when it did. Jour
        /// and Mois are 0 when unknown. A known month with no day gives a 'proche' row during that
        /// month only, and a day with no month gives nothing. The distance is measured to the event
        /// in the sale's year only.
        /// </summary>
        private bool EventDate(int Jour, int Mois, InfoVente InfoVente, string Nom, MiniHtmlWriter html, string lien)
        {
            bool bRetour = false;

            if (Jour != 0 && Mois != 0)
            {
                // When the day and month match the sale date, the day-level alert shows the event
                // name alone.
                if (Mois == InfoVente.Date_Vte.Month && Jour == InfoVente.Date_Vte.Day)
                {
                    bRetour = true;
                    html.Tr();
                    html.Td();
                    html.AddBody("<a href=\"#" + lien + "\" id=\"" + eAlerte.DateEventJour.ToString().ToLower() + "\">");
                    html.AddBody(API.FormatString.Style(Nom));
                    html.AddBody("</a>");
                    html.TdFin();
                    html.TrFin();
                }
                else
                {
                    // 29 February becomes 28 so the date can be built in the sale's year, whether
                    // or not it is a leap year.
                    if (Mois == 2 && Jour == 29)
                        Jour = 28;
                    TimeSpan timespan;
                    try
                    {
                        timespan = new DateTime(InfoVente.Date_Vte.Year, Mois, Jour, 0, 0, 0) - new DateTime(InfoVente.Date_Vte.Year, InfoVente.Date_Vte.Month, InfoVente.Date_Vte.Day, 0, 0, 0);
                    }
                    catch
                    {
                        // Building the date fails for days the month lacks, such as 31 April.
                        // Retrying with 30 covers the 31st, and any other failure leaves
                        // TimeSpan.MinValue, whose very negative Days matches no window below.
                        if (Jour == 31)
                            Jour = 30;
                        try
                        {
                            timespan = new DateTime(InfoVente.Date_Vte.Year, Mois, Jour, 0, 0, 0) - new DateTime(InfoVente.Date_Vte.Year, InfoVente.Date_Vte.Month, InfoVente.Date_Vte.Day, 0, 0, 0);
                        }
                        catch
                        {
                            timespan = TimeSpan.MinValue;
                        }
                    }

                    // Windows are checked in order. From 0 to 7 days ahead or behind gives a
                    // week-level row, from 8 to 30 days a month-level row, and anything further
                    // gives no row. For a sale on 10 March, an event on 15 March is 5 days ahead,
                    // while an event on 1 April is 22 days ahead and gets the month colour. An
                    // event on 2 January seen on 28 December gives -360 days, so no row is
                    // written.
                    if (timespan.Days <= 7 && timespan.Days >= 0)
                    {
                        bRetour = true;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#" + lien + "\" id=\"" + eAlerte.DateEventSemaine.ToString().ToLower() + "\">");
                        html.AddBody(LoadPack.StringFormat("{0} dans {1} jour(s)", API.FormatString.Style(Nom), timespan.Days));
                        html.AddBody("</a>");
                        html.TdFin();
                        html.TrFin();
                    }
                    else if (timespan.Days >= -7 && timespan.Days <= 0)
                    {
                        bRetour = true;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#" + lien + "\" id=\"" + eAlerte.DateEventSemaine.ToString().ToLower() + "\">");
                        html.AddBody(LoadPack.StringFormat("{0} est passé, il y a {1} jour(s)", API.FormatString.Style(Nom), Math.Abs(timespan.Days)));
                        html.AddBody("</a>");
                        html.TdFin();
                        html.TrFin();
                    }
                    else if (timespan.Days <= 30 && timespan.Days >= 0)
                    {
                        bRetour = true;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#" + lien + "\" id=\"" + eAlerte.DateEventMois.ToString().ToLower() + "\">");
                        html.AddBody(LoadPack.StringFormat("{0} dans {1} jour(s)", API.FormatString.Style(Nom), timespan.Days));
                        html.AddBody("</a>");
                        html.TdFin();
                        html.TrFin();
                    }
                    else if (timespan.Days >= -30 && timespan.Days <= 0)
                    {
                        bRetour = true;
                        html.Tr();
                        html.Td();
                        html.AddBody("<a href=\"#" + lien + "\" id=\"" + eAlerte.DateEventMois.ToString().ToLower() + "\">");
                        html.AddBody(LoadPack.StringFormat("{0} est passé, il y a {1} jour(s)", API.FormatString.Style(Nom), Math.Abs(timespan.Days)));
                        html.AddBody("</a>");
                        html.TdFin();
                        html.TrFin();
                    }
                }
            }
            else if (Mois != 0 && Mois == InfoVente.Date_Vte.Month)
            {
                // Reached when the day is unknown but the month matches the sale's month.
                bRetour = true;
                html.Tr();
                html.Td();
                html.AddBody("<a href=\"#" + lien + "\" id=\"" + eAlerte.DateEventMois.ToString().ToLower() + "\">");
                html.AddBody(LoadPack.StringFormat("{0} proche", API.FormatString.Style(Nom)));
                html.AddBody("</a>");
                html.TdFin();
                html.TrFin();
            }
            return bRetour;
        }
    }
}
