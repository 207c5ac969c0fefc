/*
 * Builds the loyalty-card panel shown during a sale, as an HTML table plus the CSS rules that
 * style it. AddCSS appends rules keyed on cell ids to a list supplied by the caller. Generation
 * writes rows through a MiniHtmlWriter in a fixed order: card code, expiry and store warnings,
 * validity date, then, when a sale line is given, the discount, gift and message rows, then points
 * or discount rate by card type, the article, visit and sales counters, and the creation date. The
 * header text of each row comes from the Description of an eCarte member, and the cell id comes
 * from its name.
 */
using GestionBase.ClassWrite;
using LoadResources;
using Parametre;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using TemplateObjet;
using TemplateObjet.API;

namespace Ventes.HtmlFormat
{
    class HTMLCarte
    {
        /// <summary>
        /// Each member is used twice: its name (ToString) becomes a cell id, and its Description
        /// becomes the row label. Invalide and Perime have no Description because they only name
        /// banner cells whose text is translated separately. The Total_* members repeat the labels
        /// of N_Article, Vente and N_Passage but are only ever used as ids of the second value
        /// cell.
        /// </summary>
        enum eCarte
        {
            [Description("Carte de fidélisation")]
            Carte,
            [Description("Nombre d'articles")]
            N_Article,
            [Description("Nombre de passages")]
            N_Passage,
            [Description("Ventes totales")]
            Vente,
            [Description("Nombre d'articles")]
            Total_Article,
            [Description("Ventes totales")]
            Total_Vente,
            [Description("Nombre de passages")]
            Total_Passage,
            [Description("Date de validité")]
            DateValide,
            [Description("Date de création")]
            DateEmit,
            [Description("Date du dernier passage")]
            DateDernier,
            [Description("Nombre de points")]
            Point,
            [Description("Pourcentage de remise")]
            P100Rem,
            [Description("Montant en cadeaux")]
            MontantCadeaux,
            Invalide,
            Perime,
            [Description("Remise accordée")]
            Remise,
            [Description("Montant des bons cadeaux accordé")]
            BonCadeaux,
            [Description("Articles en cadeaux accordés")]
            Cadeaux,
            [Description("Message")]
            Message,
            [Description("Points cadeaux")]
            PointCadeaux
        }

        /// <summary>
        /// Appends rules to the caller's list and does not clear it. The alert colour for the
        /// remise, bonCadeaux, cadeaux and message rules is read from the current user's theme each
        /// time this runs.
        /// </summary>
        public void AddCSS(List<string> CSS)
        {
            CSS.Add("#n_article {text-align: right;}");
            CSS.Add("#n_passage {text-align: right;}");
            CSS.Add("#vente {text-align: right;}");
            CSS.Add("#total_article {text-align: right;}");
            CSS.Add("#total_passage {text-align: right;}");
            CSS.Add("#total_vente {text-align: right;}");
            CSS.Add("#point {text-align: right;}");
            CSS.Add("#p100rem {text-align: right;}");
            CSS.Add("#montantcadeaux {text-align: right;}");
            // The 30% widths apply to the "Cumule" and "Total" header cells, which Generation
            // writes only for fidelity cards.
            CSS.Add("#th_Titre1 {width: 30%;}");
            CSS.Add("#th_Titre2 {width: 30%;}");
            CSS.Add("#perime {width: 100%;background-color: #ff0000;color:White;font-weight: bold;text-align: center;}");
            CSS.Add("#invalide {width: 100%;background-color: #ff0000;color:White;font-weight: bold;text-align: center;}");

            // Doubled braces are string.Format escapes that produce the literal braces of the CSS
            // block.
            CSS.Add(string.Format("#remise {{color: {0};}}", HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#bonCadeaux {{color: {0};}}", HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#cadeaux {{color: {0};}}", HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
            CSS.Add(string.Format("#message {{color: {0};}}", HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert3Html)));
        }

        public List<string> Generation(LCarte Carte, InfoVente InfoVente, TLigVte LigVte)
        {
            var Mini = new MiniHtmlWriter();
            // The culture's NumberFormat is cloned before it is changed, because a culture's
            // format can be read-only and is shared. The copy gets the sale's currency symbol and
            // the user's decimal count, and every "{0:c}" amount below uses it.
            var format = (NumberFormatInfo)LoadPack.CurrentCulture.NumberFormat.Clone();
            format.CurrencySymbol = InfoVente.SymboleMonetaire;
            format.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

            // N_Point starts from the card's stored balance and, for a sale line, adds that line's
            // points. Point is this line's FPoint minus the FPoint of the preceding line, if there
            // is one. For example, 120 and 100 give 20. Point is only displayed for fidelity cards
            // that have Cadeau set.
            int N_Point = Carte.N_Point;
            int Point = 0;
            if (LigVte != null)
            {
                // On ajoute les points cadeaux aux points actuels (pour l'affichage intermédiaire)
                N_Point += LigVte.N_Point;
                Point = LigVte.FPoint;
                if (LigVte.LigVteAvant != null)
                    Point -= LigVte.LigVteAvant.FPoint;
            }


            // Every row below must be closed before TableFin, and GenerationBody is called only
            // after that.
            Mini.Table();

            Mini.Tr();
            Mini.Th("th_" + HTMLCarte.eCarte.Carte);
            Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.Carte));
            Mini.ThFin();
            // Single-value rows pass 2 here. Banner rows pass 3, and the fidelity counter rows
            // split this area into two cells with no number.
            Mini.Td(HTMLCarte.eCarte.Carte.ToString(), 2);
            // Only the first code of the card is shown. A card with no code shows the translated
            // "Inconnue".
            if (Carte.CodeCartes.Count > 0)
                Mini.AddBody(FormatString.FormatageCodeBarre(Carte.CodeCartes[0].Code.Code));
            else
                Mini.AddBody(LoadPack.Translate("Inconnue"));
            Mini.TdFin();
            Mini.TrFin();

            // DateTime.MinValue stands for "no validity date", so such a card is never flagged as
            // expired. Otherwise the card is expired when its validity date is strictly earlier
            // than the sale date.
            if (Carte.Date_Validite < InfoVente.Date_Vte && Carte.Date_Validite != DateTime.MinValue)
            {
                Mini.Tr();
                Mini.Td(HTMLCarte.eCarte.Perime.ToString(), 3);
                Mini.AddBody("<blink>" + LoadPack.Translate("Périmé") + "</blink>");
                Mini.TrFin();
            }

            // This check is independent of the expiry check, so both banners can appear together.
            if (!Carte.TypeCarte.CarteMagasins.MagasinExist(InfoVente.No_Magasin))
            {
                Mini.Tr();
                Mini.Td(HTMLCarte.eCarte.Invalide.ToString(), 3);
                Mini.AddBody("<blink>" + LoadPack.Translate("Invalide dans ce magasin") + "</blink>");
                Mini.TrFin();
            }

            // The "d" pattern prints the short date of the current culture.
            if (Carte.Date_Validite != DateTime.MinValue)
            {
                Mini.Tr();
                Mini.Th("th_" + HTMLCarte.eCarte.DateValide);
                Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.DateValide));
                Mini.ThFin();
                Mini.Td(HTMLCarte.eCarte.DateValide.ToString(), 2);
                Mini.AddBody(Carte.Date_Validite.ToString("d"));
                Mini.TdFin();
                Mini.TrFin();
            }

            // Without a sale line, none of the discount, gift or message rows are produced.
            if (LigVte != null)
            {
                // A discount payment in quarantine is treated as if none existed, so no discount
                // row is shown for it.
                var ModReg = LigVte.ModRegs.RechercherRemise(RepCommon.ComportementReglement.Remise);
                if (ModReg != null && (ModReg.Quarantaine == RepCommon.TypeQuarantaine.Enable))
                    ModReg = null;

                if (ModReg != null)
                {
                    Mini.Tr();
                    Mini.Th("th_" + HTMLCarte.eCarte.Remise);
                    Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.Remise));
                    Mini.ThFin();
                    Mini.Td(HTMLCarte.eCarte.Remise.ToString(), 2);
                    // The format string itself goes through translation and is then applied with
                    // the cloned currency format.
                    Mini.AddBody(string.Format(format, LoadPack.Translate("{0:c}"), ModReg.Rg));
                    Mini.TdFin();
                    Mini.TrFin();
                }


                // Gift totals are computed only for point and fidelity cards. Other card types
                // skip these rows even when a sale line is present.
                if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CartePoint || Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
                {
                    var montant = 0M;
                    var article = 0;

                    switch (Carte.TypeCarte.OptionCarte.ActionCarte)
                    {
                        // Point card: a gift with no article number and a non-zero amount counts
                        // as voucher value (amount times quantity), but only when Cheque is set. A
                        // gift with an article number adds its quantity to the article count.
                        // Every gift, of whatever kind, lowers N_Point by its points times its
                        // quantity. For example, a balance of 150 with 2 gifts at 50 points gives
                        // 50 on the Point row.
                        case GestionBase.Carte.TypeCarte.CartePoint:
                            var Point2 = (GestionBase.Carte.TPoint)Carte.TypeCarte.OptionCarte;
                            foreach (TLigVte.TInfoCadeaux Cadeaux in LigVte.ListCadeaux.Values)
                            {
                                if (Point2.Cheque && Cadeaux.Montant != 0 && Cadeaux.No_Article == "")
                                    montant += Cadeaux.Montant * Cadeaux.Qte;
                                else if (Cadeaux.No_Article != "")
                                    article += Cadeaux.Qte;

                                N_Point -= Cadeaux.Point * Cadeaux.Qte;
                            }
                            break;
                        // Fidelity card: a voucher amount counts only when Cheque is set and the
                        // line itself is not flagged Cadeaux. Article gifts reduce the line's
                        // Point delta, not N_Point, and voucher gifts reduce nothing. For example,
                        // a delta of 20 with one gift article worth 15 points shows 5.
                        case GestionBase.Carte.TypeCarte.CarteFidelite:
                            var Fidelite = (GestionBase.Carte.TFidelite)Carte.TypeCarte.OptionCarte;
                            foreach (TLigVte.TInfoCadeaux Cadeaux in LigVte.ListCadeaux.Values)
                            {
                                if (Fidelite.Cheque && !LigVte.Cadeaux && Cadeaux.Montant != 0 && Cadeaux.No_Article == "")
                                    montant += Cadeaux.Montant * Cadeaux.Qte;
                                else if (Cadeaux.No_Article != "")
                                {
                                    article += Cadeaux.Qte;
                                    Point -= Cadeaux.Point * Cadeaux.Qte;
                                }
                            }

                            if (Fidelite.Cadeau)
                            {
                                Mini.Tr();
                                Mini.Th("th_" + HTMLCarte.eCarte.PointCadeaux);
                                Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.PointCadeaux));
                                Mini.ThFin();
                                Mini.Td(HTMLCarte.eCarte.PointCadeaux.ToString(), 2);
                                Mini.AddBody(string.Format(format, LoadPack.Translate("{0}"), Point));
                                Mini.TdFin();
                                Mini.TrFin();
                            }
                            break;
                    }


                    // A row is written only for a non-zero total, so a card with no gifts shows
                    // neither row.
                    if (montant != 0)
                    {
                        Mini.Tr();
                        Mini.Th("th_" + HTMLCarte.eCarte.BonCadeaux);
                        Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.BonCadeaux));
                        Mini.ThFin();
                        Mini.Td(HTMLCarte.eCarte.BonCadeaux.ToString(), 2);
                        Mini.AddBody(string.Format(format, LoadPack.Translate("{0:c}"), montant));
                        Mini.TdFin();
                        Mini.TrFin();
                    }
                    if (article != 0)
                    {
                        Mini.Tr();
                        Mini.Th("th_" + HTMLCarte.eCarte.Cadeaux);
                        Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.Cadeaux));
                        Mini.ThFin();
                        Mini.Td(HTMLCarte.eCarte.Cadeaux.ToString(), 2);
                        Mini.AddBody(string.Format(format, LoadPack.Translate("{0}"), article));
                        Mini.TdFin();
                        Mini.TrFin();
                    }
                    // Only the presence of a message is reported: the cell shows the translated
                    // "Activé", not the message text.
                    if (LigVte.Message != "")
                    {
                        Mini.Tr();
                        Mini.Th("th_" + HTMLCarte.eCarte.Message);
                        Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.Message));
                        Mini.ThFin();
                        Mini.Td(HTMLCarte.eCarte.Message.ToString(), 2);
                        Mini.AddBody(LoadPack.Translate("Activé"));
                        Mini.TdFin();
                        Mini.TrFin();
                    }
                }
            }

            // MinValue means the card has no recorded visit, so the row is omitted.
            if (Carte.Date_Passage != DateTime.MinValue)
            {
                Mini.Tr();
                Mini.Th("th_" + HTMLCarte.eCarte.DateDernier);
                Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.DateDernier));
                Mini.ThFin();
                Mini.Td(HTMLCarte.eCarte.DateDernier.ToString(), 2);
                Mini.AddBody(Carte.Date_Passage.ToString("d"));
                Mini.TdFin();
                Mini.TrFin();
            }

            // For point cards, N_Point already includes the sale line's points and any gift
            // deductions. Without a sale line, it is just the card's stored balance.
            if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CartePoint)
            {
                Mini.Tr();
                Mini.Th("th_" + HTMLCarte.eCarte.Point);
                Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.Point));
                Mini.ThFin();
                Mini.Td(HTMLCarte.eCarte.Point.ToString(), 2);
                Mini.AddBody(N_Point.ToString());
                Mini.TdFin();
                Mini.TrFin();
            }

            if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteRemise)
            {
                Mini.Tr();
                Mini.Th("th_" + HTMLCarte.eCarte.P100Rem);
                Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.P100Rem));
                Mini.ThFin();
                Mini.Td(HTMLCarte.eCarte.P100Rem.ToString(), 2);
                // The "P" format multiplies its value by 100, hence the division here.
                Mini.AddBody((Carte.P_Rem / 100).ToString("P"));
                Mini.TdFin();
                Mini.TrFin();
            }

            // For fidelity cards, this header row has an empty corner cell followed by the
            // "Cumule" and "Total" columns. The three counter rows that follow fill those columns.
            if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
            {
                Mini.Tr();
                Mini.Th("th_Titre0");
                Mini.AddBody("");
                Mini.ThFin();
                Mini.Th("th_Titre1");
                Mini.AddBody(LoadPack.Translate("Cumule"));
                Mini.ThFin();
                Mini.Th("th_Titre2");
                Mini.AddBody(LoadPack.Translate("Total"));
                Mini.ThFin();
                Mini.TrFin();
            }

            Mini.Tr();
            Mini.Th("th_" + HTMLCarte.eCarte.N_Article);
            Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.N_Article));
            Mini.ThFin();
            // Fidelity cards get two cells, the cumulated count and then the total. Other types
            // get only the total cell, with 2.
            if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
            {
                Mini.Td(HTMLCarte.eCarte.N_Article.ToString());
                Mini.AddBody(Carte.N_Article.ToString());
                Mini.TdFin();
                Mini.Td(eCarte.Total_Article.ToString());
            }
            else
                Mini.Td(HTMLCarte.eCarte.Total_Article.ToString(), 2);
            // Shared by both branches: this fills and closes whichever total cell was opened just
            // above.
            Mini.AddBody(Carte.Total_Article.ToString());
            Mini.TdFin();
            Mini.TrFin();

            Mini.Tr();
            Mini.Th("th_" + HTMLCarte.eCarte.N_Passage);
            Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.N_Passage));
            Mini.ThFin();
            if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
            {
                Mini.Td(HTMLCarte.eCarte.N_Passage.ToString());
                Mini.AddBody(Carte.N_Passage.ToString());
                Mini.TdFin();
                Mini.Td(HTMLCarte.eCarte.Total_Passage.ToString());
            }
            else
                Mini.Td(HTMLCarte.eCarte.Total_Passage.ToString(), 2);
            // As for articles, this body and its closing tag belong to the total cell opened in
            // either branch.
            Mini.AddBody(Carte.Total_Passage.ToString());
            Mini.TdFin();
            Mini.TrFin();

            Mini.Tr();
            Mini.Th("th_" + HTMLCarte.eCarte.Vente);
            Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.Vente));
            Mini.ThFin();
            if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
            {
                Mini.Td(HTMLCarte.eCarte.Vente.ToString());
                Mini.AddBody(string.Format(format, "{0:c}", Carte.Vente));
                Mini.TdFin();
                Mini.Td(HTMLCarte.eCarte.Total_Vente.ToString());
            }
            else
                Mini.Td(HTMLCarte.eCarte.Total_Vente.ToString(), 2);
            // Totals are formatted as currency with the sale's symbol, without passing the format
            // through translation.
            Mini.AddBody(string.Format(format, "{0:c}", Carte.Total_Vente));
            Mini.TdFin();
            Mini.TrFin();

            if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
            {
                Mini.Tr();
                Mini.Th("th_" + HTMLCarte.eCarte.MontantCadeaux);
                Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.MontantCadeaux));
                Mini.ThFin();
                Mini.Td(HTMLCarte.eCarte.MontantCadeaux.ToString(), 2);
                Mini.AddBody(string.Format(format, "{0:c}", Carte.Montant_Cadeaux));
                Mini.TdFin();
                Mini.TrFin();
            }

            // Unlike the other dates, the creation date has no MinValue check and is always shown.
            Mini.Tr();
            Mini.Th("th_" + HTMLCarte.eCarte.DateEmit);
            Mini.AddBody(EnumDescription.ReturnDescription(HTMLCarte.eCarte.DateEmit));
            Mini.ThFin();
            Mini.Td(HTMLCarte.eCarte.DateEmit.ToString(), 2);
            Mini.AddBody(Carte.Date_Emit.ToString("d"));
            Mini.TdFin();
            Mini.TrFin();

            Mini.TableFin();

            // The finished table is returned as a list of strings built by the writer.
            return Mini.GenerationBody();
        }
    }
}
