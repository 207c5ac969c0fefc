/*
 * Applies a loyalty card to the sale in progress and turns what is typed or scanned in the search
 * box into sale actions. A card number is looked up in the background, which yields the card, the
 * member's accounts and the member's vouchers. Once a card is set on the current debit, every line
 * is reset and judged again. A filtering card may need one or two more background reads before
 * lines are marked in or out of its scope, after which promotions and card benefits are
 * recalculated. A search result goes to a disambiguation window, is dispatched by kind, or is
 * reported as an unknown or wrongly keyed barcode. A quantity change asks for a right first when
 * the stock left would be zero or less.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LanveTo;
using ObnoTor;
using GestionBase;
using GestionBase.Carte;
using GestionBase.ClassWrite;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;
using RepGestionBase.Utilitaire;
using JaldaNex;
using System.Drawing.Design;
using DesignProgress;
using System.Drawing;
using Parametre;
using LectureCodeBarres;
using RepGestionSQL;
using quaveZa;
using TelleLio;
using logger;
using RepGestionBase;
using Filters;
using Templates;
using ExtractionWindow;
using MessageLog = RepGestionBase.Utilitaire.MessageLog;

namespace Ventes
{
    public partial class OVentes
    {
        #region Methode

        #region Methodes de changements de valeurs
        /// <summary>
        /// Looks the card up inside a background Traitment. The card number rides in as
        /// ContextData, the reader's raw handler builds the card list into a three-slot array {
        /// cards, accounts, vouchers } that _Compte then fills, and
        /// Traitment_TraitmentCompleteClient reads that array on completion.
        /// </summary>
        public void ChangeCarte(string No_Carte)
        {
            Traitment Tr = new Traitment();
            Tr.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                SQLDirectReader Lecteur = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                // The reader shares the Traitment's context so that its raw handler can cast
                // ContextData back to the card number string.
                Lecteur.ContextData = Source.ContextData;

                Lecteur.RawTraitement += (Reader) =>
                {
                    GestionBase.ClassWrite.LCartes LCartes = GestionBase.ClassWrite.LCartes.CreateOnCarte((string)Reader.ContextData, Reader);
                    // Slots 1 and 2 start null and stay null when _Compte finds no readable card
                    // or member, so the completion handler must accept nulls there.
                    Reader.ContextReturnData = new object[] { LCartes, null, null };
                    _Compte(Reader);
                };
                Lecteur.Execute(Source);
                // The result sits on the reader, so without this copy the completion handler would
                // find nothing on the Traitment.
                Source.ContextReturnData = Lecteur.ContextReturnData;
            };
            Tr.TraitmentComplete += Traitment_TraitmentCompleteClient;
            Tr.ContextData = No_Carte;
            // The result is not available when this call returns; it arrives through
            // Traitment_TraitmentCompleteClient.
            Tr.BeginExecute(_FenetreVente.GetForm());
        }

        /// <summary>
        /// Fills the accounts and vouchers slots only when the first card and its member both read
        /// correctly, keyed by the member's internal number and the sale date, with vouchers also
        /// taking the sale's currency. The same reader is passed on, so these reads run inside the
        /// same background work.
        /// </summary>
        private void _Compte(SQLDirectReader Source)
        {
            GestionBase.ClassWrite.LCartes LCartes = (GestionBase.ClassWrite.LCartes)((object[])Source.ContextReturnData)[0];
            if (LCartes.Count > 0 && LCartes[0].ReadOk() && LCartes[0].Membre.ReadOk())
            {
                ((object[])Source.ContextReturnData)[1] = OComptes.CreateToMembre(LCartes[0].Membre.No_Interne, InfoVente.Date_Vte, Source);
                ((object[])Source.ContextReturnData)[2] = OBons.CreateToMembre(LCartes[0].Membre.No_Interne, InfoVente.Date_Vte, InfoVente.No_Monnaies, Source);
            }
        }

        // Charge une carte dans le débit en cours
        private void _NouvelleCarte(LCarte Carte)
        {
            // With no debit in progress there are no lines to apply a card to, so the card is not
            // even stored on InfoVente.
            if (_DebitEncours == null) return;

            // A card that did not read correctly counts as no card, so InfoVente.Carte is
            // afterwards either null or a readable card.
            if (Carte != null && !Carte.ReadOk()) Carte = null;
            InfoVente.Carte = Carte;

            // Every line is reset to an unjudged state with no gift amount. _ListeControleCarte
            // only judges lines still marked Inconnue, so without this reset the verdicts from a
            // previous card would stay in place.
            foreach (GestionBase.ClassWrite.TDetVte DetVte in _DebitEncours.DetVtes)
            {
                DetVte.OptionCarte = GestionBase.ClassWrite.TDetVte.TOptionCarte.Inconnue;
                DetVte.MontantCadeaux = 0;
                DetVte.TypeMC = -1;
            }

            _DebitEncours.AnnuleBonnusCarte();

            // May only start background reads; the MinPoint work below depends on the card type
            // alone, not on the line verdicts.
            _ListeControleCarte();
            // On récupere le multiple inférieur au total
            // en fonction de la première possibilité.
            InfoVente.MinPoint = int.MaxValue;
            /* =============== Par rapport aux points ===================== */
            if (InfoVente.Carte != null)
            {
                // MinPoint is lowered to the smallest threshold in the second column of the amount
                // and percentage lists. Min is shared by both loops, so the percentage loop can
                // only lower it further. Example: amounts 50, 20, 30 give Min 50, 20, 20 and
                // MinPoint 20.
                if (InfoVente.Carte.TypeCarte.OptionCarte is GestionBase.Carte.TPoint)
                {
                    GestionBase.Carte.TPoint Pt = (GestionBase.Carte.TPoint)InfoVente.Carte.TypeCarte.OptionCarte;
                    Decimal Min = Decimal.MaxValue;
                    if (Pt.Montant)
                    {
                        for (int i = 0; i < Pt.ListMontant.Count; i++)
                        {
                            if (Min > Pt.ListMontant[i][1]) Min = Pt.ListMontant[i][1];
                            // Convert.ToInt32 rounds a decimal to the nearest integer, ties to
                            // even, so a threshold of 12.5 gives MinPoint 12.
                            if (Min <= InfoVente.MinPoint) InfoVente.MinPoint = Convert.ToInt32(Min);
                        }
                    }

                    if (Pt.Pourcentage)
                    {
                        for (int i = 0; i < Pt.ListPourcentage.Count; i++)
                        {
                            // Same rule as the amount loop; with only percentages enabled Min
                            // starts at Decimal.MaxValue, so the first entry always sets MinPoint.
                            if (Min > Pt.ListPourcentage[i][1]) Min = Pt.ListPourcentage[i][1];
                            if (Min <= InfoVente.MinPoint) InfoVente.MinPoint = Convert.ToInt32(Min);
                        }
                    }
                }
            }

            /* =============== Par rapport aux sélécteurs ===================== */
            if (InfoVente.Carte != null)
            {
                // For a trigger card that gives gifts, each Cadeaux selector's Donnee can lower
                // MinPoint below what the points step left, so the smallest of all thresholds
                // wins.
                if (InfoVente.Carte.TypeCarte.OptionCarte is GestionBase.Carte.TDeclancheur && ((GestionBase.Carte.TDeclancheur)InfoVente.Carte.TypeCarte.OptionCarte).Cadeau)
                {
                    foreach (TSelecteur TSelecteur in InfoVente.Carte.TypeCarte.Selecteurs)
                    {
                        if (TSelecteur.Type == TypeSelecteur.Cadeaux)
                        {
                            if (InfoVente.MinPoint > TSelecteur.Donnee) InfoVente.MinPoint = Convert.ToInt32(TSelecteur.Donnee);
                        }
                    }
                }
            }
        }

        // Lit une carte, calcule les opportunités possibles
        // si la carte entre en ligne de compte dans le calcul des offres
        // Pas d'inscription dans le détail
        private void _ListeControleCarte()
        {
            // A card counts only when it is valid for this store on the sale date; otherwise, in
            // the else branch, the card bonuses on the debit are cancelled and nothing else is
            // recalculated.
            if (InfoVente.Carte != null && this.InfoVente.Carte.IsValide(InfoVente.No_Magasin, InfoVente.Date_Vte))
            {
                // A filtering card splits the lines in two: lines with a critmod feed a code read,
                // and code-less lines with a sub-family feed a sub-family read. Each read ends by
                // calling the three-argument overload. A card that does not filter leaves the
                // lines as they are and goes straight to promotions and the card calculation.
                TTypeCarte _TypeCarte = InfoVente.Carte.TypeCarte;

                // Ok on considère que la composition d'une carte devient un filtre si le type de
                // carte le considère comme tel ou s'il possède une avantage carte de filtrage de taxe.
                if (_TypeCarte.OptionCarte.Filtre || (InfoVente.Carte.TypeCarte.OptionCarte is TFidelite &&
                    ((TFidelite)InfoVente.Carte.TypeCarte.OptionCarte).Avantage == GestionBase.Carte.Avantage.FiltreTaxe))
                {
                    // One filter component serves both queries below; its XML filter is set only
                    // when the card type itself filters, not in the tax-filter-only case.
                    FrontEndFilterComponent myComponent = new FrontEndFilterComponent();
                    // Appliquer un filtrage sur les articles et/ou sur les selecteurs
                    if (_TypeCarte.OptionCarte.Filtre) myComponent.XMLFilter = _TypeCarte.OptionCarte.DonneeFiltre;

                    // récupérer les articles séléctionnés
                    string listeCrit = ""; string listeSF = "";
                    // Uses the same test as the three-argument overload, so only lines that the
                    // overload will judge feed the queries.
                    foreach (TDetVte DetVte in _DebitEncours.DetVtes)
                    {
                        if (DetVte.OptionCarte == TDetVte.TOptionCarte.Inconnue &&
                            DetVte.Quarantaine != TypeQuarantaine.Enable)
                        {
                            // Lister les critmods
                            if (DetVte.No_Critmod != "" &&
                             DetVte.No_Critmod != "%nil%")
                            {
                                // Values are joined unquoted with a leading separator, so critmods
                                // 12 and 15 give ", 12, 15".
                                listeCrit += ", " + DetVte.No_Critmod;
                            }
                            if (DetVte.Code == null ||
                               DetVte.Code == "" ||
                               DetVte.Code == "%nil%")
                            {
                                //Une ligne sans code mais avec sous-famille d'attachée
                                if (DetVte.No_Sous_Famille != "%nil%") listeSF += ", " + DetVte.No_Sous_Famille;
                            }
                        }
                    }
                    // lister les codes à contrôler
                    if (listeCrit.Length > 0)
                    {                        
                        // Drops the leading ", ", so ", 12, 15" becomes "12, 15", which goes into
                        // the IN clause as is.
                        listeCrit = listeCrit.Substring(2);
                        string querie = String.Format("SELECT co.code FROM code AS co " +
                            "LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) " +
                        "LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) " +
                        "LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) " +
                            "WHERE cc.no_critmod IN ({0})",
                            listeCrit);

                        // The query is handed to the component before SQLFilter is read; a
                        // non-empty condition is then appended to the query with AND.
                        myComponent.FilterQuery(querie);
                        // Appel du component
                        string FiltreArticle = myComponent.SQLFilter;
                        if (FiltreArticle != "") querie += " AND " + FiltreArticle;
                        Dictionary<string, TypeSA> listSA = new Dictionary<string, TypeSA>();
                        List<string> listecode = new List<string>();
                        Traitment Tr = new Traitment();
                        // The card, store and price list are captured now, so the background read
                        // works with these values and not with later changes to InfoVente.
                        LCarte ls_Carte = (LCarte)InfoVente.Carte.Clone();
                        string no_magasin = InfoVente.No_Magasin;
                        string no_tarification = InfoVente.No_Tarification;
                        Tr.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                            {
                                // The order of these seven slots must match the casts in
                                // _Traitment_CodeStoper.
                                Source.ContextData = new object[] { ls_Carte, listecode, listeCrit, querie, no_magasin, no_tarification, listSA };
                                SQLDirectReader Reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                                Reader.RawTraitement += _Traitment_CodeStoper;
                                Reader.ContextData = Source.ContextData;
                                Reader.Execute(Source);
                                Source.ContextReturnData = Reader.ContextReturnData;
                            };

                        // On error the overload is not called, so the lines stay Inconnue and
                        // neither promotions nor card benefits are recalculated.
                        Tr.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                            {
                                if (Error == null)
                                {
                                    // Slot 1 is null, because _Traitment_CodeStoper puts null
                                    // there, so the overload runs the code pass only and leaves
                                    // code-less lines with a sub-family for the other pass.
                                    _ListeControleCarte(
                                        (List<string>)((object[])Source.ContextReturnData)[0],
                                        (List<string>)((object[])Source.ContextReturnData)[1],
                                        (Dictionary<string, TypeSA>)((object[])Source.ContextReturnData)[2]);
                                }
                            };
                        Tr.BeginExecute(_FenetreVente.GetForm());
                    }

                    // lister les sfamillies à controler
                    if (listeSF.Length > 0)
                    {
                        // Same trimming as the critmod list, for example ", 3, 7" becomes "3, 7".
                        listeSF = listeSF.Substring(2);
                        string querie = String.Format("SELECT sf.no_sous_famille FROM sous_famille AS sf " +
                            "WHERE sf.no_sous_famille IN ({0})",
                            listeSF);
                        myComponent.FilterQuery(querie);
                        // Appel du component
                        string FiltreSFamille = myComponent.SQLFilter;
                        if (FiltreSFamille != "") querie += " AND " + FiltreSFamille;

                        // Stays null within this method, so the reader runs every time this
                        // Traitment runs.
                        List<string> listeSFam = null;
                        Traitment Tr = new Traitment();

                        Tr.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                        {
                            Source.ContextData = querie;

                            if (listeSFam == null)  // Lancer le calcul si on a pas la liste préalable des codes articles
                            {
                                SQLDirectReader Reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                                Reader.RawTraitement += _Traitment_SousFamStoper;
                                Reader.ContextData = Source.ContextData;
                                Reader.Execute(Source);

                                Source.ContextReturnData = Reader.ContextReturnData;
                            }
                        };

                        Tr.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                        {
                            // Passes only the sub-family list, so the overload runs the sub-family
                            // pass. When both reads start, the overload is called once for each,
                            // and a line can be decided in either call.
                            _ListeControleCarte(null, (List<string>)((object[])Source.ContextReturnData)[0], null);
                        };
                        Tr.BeginExecute(_FenetreVente.GetForm());
                    }
                }
                else
                {
                    // On dévalide toutes les promos
                    _Promo.ValidePromo();

                    _CalCulCarte();
                }
            }
            else _DebitEncours.AnnuleBonnusCarte();
        }

        /// <summary>
        /// Judges each unjudged line that is not in quarantine. A null argument means that pass did
        /// not run: the code pass gives Listecode and ListeSA, and the sub-family pass gives only
        /// ListeSFam. A line skipped by a continue stays Inconnue for the other pass. Accepted
        /// lines become Oui, possibly with a gift amount, and rejected lines become Non with no
        /// gift; promotions and the card are then recalculated.
        /// </summary>
        private void _ListeControleCarte(List<string> Listecode, List<string> ListeSFam, Dictionary<string, TypeSA> ListeSA)
        {
            TTypeCarte _TypeCarte = InfoVente.Carte.TypeCarte;

            foreach (TDetVte DetVte in _DebitEncours.DetVtes)
            {
                if (DetVte.OptionCarte == TDetVte.TOptionCarte.Inconnue &&
                    DetVte.Quarantaine != TypeQuarantaine.Enable)
                {


                    TypeSA TypeSA_ = null;
                    // A line passes unless one of the filter rules below rejects it, so with a
                    // card that does not filter every examined line becomes Oui.
                    bool ok = true;

                    if (_TypeCarte.OptionCarte.Filtre || (InfoVente.Carte.TypeCarte.OptionCarte is TFidelite &&
                    ((TFidelite)InfoVente.Carte.TypeCarte.OptionCarte).Avantage == GestionBase.Carte.Avantage.FiltreTaxe))
                    {
                        // A line whose code is set but whose article no longer reads is rejected
                        // unless the card type's ArtErr allows such lines.
                        if (DetVte.Code != "" && DetVte.Code != "%nil%" && !DetVte.Article.ReadOk())
                        {
                            // article supprimé
                            if (!_TypeCarte.OptionCarte.ArtErr) ok = false;
                        }
                        else
                        {
                            // il faut controler chaq'une d'entre dans la sous Famille ou le code est contenu
                            if (DetVte.Code != "" && DetVte.Code != "%nil%")
                            {
                                // Leading zeros are stripped before the lookups, so a code
                                // "000123" is searched as "123" in Listecode and ListeSA.
                                string cod = (DetVte.Code.TrimStart(new char[] { '0' }).Trim());
                                // Lines gathered for the code reader are left Inconnu by the
                                // sub-family pass, so the code pass still judges them.
                                if (Listecode == null && ListeSA == null &&
                                    DetVte.No_Critmod != "" && DetVte.No_Critmod != "%nil%") continue;
                                // In the code pass, a coded line whose code is not in the returned
                                // list is rejected.
                                if (Listecode != null &&
                                    Listecode.IndexOf(cod) < 0) ok = false;

                                // A gift entry for the code marks the line as a trigger; with no
                                // entry, TypeSA_ stays null and the line gets no gift amount.
                                if (ListeSA != null &&
                                    ListeSA.ContainsKey(cod)) TypeSA_ = ListeSA[cod];
                            }
                            else
                            {
                                // lister les sfamillies à controler
                                // A code-less line with a sub-family waits for the sub-family pass.
                                if (Listecode != null && ListeSFam == null && DetVte.No_Sous_Famille != "%nil%") continue;
                                // In the sub-family pass, a code-less line is rejected unless its
                                // sub-family, with leading zeros stripped, is in the list. A
                                // code-less line whose sub-family is "%nil%" and that reaches this
                                // point in the code pass keeps ok true and is accepted.
                                if (ListeSFam != null && ListeSFam.IndexOf(DetVte.No_Sous_Famille.TrimStart(new char[] { '0' }).Trim()) < 0) ok = false;
                            }
                        }
                    }

                    // ok here reflects only the filter; the gift data is applied to accepted lines
                    // alone.
                    if (ok)
                    {
                        DetVte.OptionCarte = TDetVte.TOptionCarte.Oui;

                        // Est-ce que l'article est declencheur de qqch...
                        if (TypeSA_ != null)
                        {
                            // Type -1 means that Donnee itself is the gift amount; any other value
                            // is an index into the card type's Selecteurs.
                            if (TypeSA_.type == -1)
                            {
                                DetVte.MontantCadeaux = TypeSA_.Donnee;
                                DetVte.TypeMC = -1;
                            }
                            else
                            {
                                // The type is used directly as a list index, so it must lie inside
                                // the Selecteurs list.
                                TSelecteur TSelecteur = (TSelecteur)InfoVente.Carte.TypeCarte.Selecteurs[TypeSA_.type];

                                // Only ArticleFix and ArticleP100 set anything; any other selector
                                // kind leaves MontantCadeaux and TypeMC as they were.
                                switch (TSelecteur.Type)
                                {
                                    case TypeSelecteur.ArticleFix:
                                        DetVte.MontantCadeaux = TSelecteur.Donnee;
                                        DetVte.TypeMC = TypeSA_.type;
                                        break;

                                    case TypeSelecteur.ArticleP100:
                                        DetVte.MontantCadeaux = TSelecteur.Donnee;
                                        DetVte.TypeMC = TypeSA_.type;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // An accepted line with no gift match is cleared, so a gift from an
                            // earlier judgement cannot stay.
                            DetVte.TypeMC = -1;
                            DetVte.MontantCadeaux = 0;
                        }
                    }
                    else
                    {
                        // A rejected line carries no gift, whatever its previous state.
                        DetVte.OptionCarte = TDetVte.TOptionCarte.Non;
                        DetVte.MontantCadeaux = 0;
                        DetVte.TypeMC = -1;
                    }
                }
            }

            // on calcule les promos parce que c'est la balle pour pas dire autre chose
            _Promo.ValidePromo();

            // Runs after every pass, so with two reads promotions and the card are recalculated
            // twice.
            _CalCulCarte();
        }

        /// <summary>
        /// Does nothing, not even the HTML refresh, unless ActionModification is true. The decimal
        /// size comes from the current user's behaviour parameters.
        /// </summary>
        private void _CalCulCarte()
        {
            if (ActionModification)
            {
                _DebitEncours.CalCulCarte(InfoVente.Carte, InfoVente.No_Magasin, InfoVente.Date_Vte, InfoVente.ReglementRF, CurrentUser.Params.Comportement.TailleDecimal);
                InformationHtml();
            }
        }

        private bool _ReturnCalCulBonus()
        {
            // Returns false when there is no debit in progress, without calling the debit.
            return _DebitEncours != null && _DebitEncours.ReturnCalCulBonus();
        }


        // Changement du facteur
        public void ChangeFactorisation(int facteur)
        {
            // Works on the selected line only. Rights are requested only when the stock left would
            // be zero or less and the new quantity is positive.
            Browse.BrowseClassWrites BrowseDetVte = _FenetreVente.ListDetvte;

            if (BrowseDetVte.SelectValide())
            {
                TDetVte DetVte = (TDetVte)BrowseDetVte.ChampDeReference;

                CSTRights Section = CSTRights.NoRightsNeeded;
                CSTRights Droit = CSTRights.NoRightsNeeded;
                int hotSpot = 0;

                int qtStock = 1;

                // Stock left is the article stock, minus what the sale already holds for that
                // article, plus this line's own quantity. Example: stock 5, held 7, line quantity
                // 1 gives -1, which needs Autorisation_VteSansStock. With no readable article, a
                // deleted line or no dictionary entry, qtStock stays 1 and no check is made.
                if (DetVte.Article.ReadOk() && DetVte.MAJ != OpMaj.Delete && _DicStock.ContainsKey(DetVte.Article.No_Interne))
                    qtStock = DetVte.Article.Stock - _DicStock[DetVte.Article.No_Interne] + DetVte.QT_Vte;

                if (qtStock <= 0 && facteur > 0)
                {
                    Section = CSTRights.Modif_CorrectionVentes;
                    Droit = CSTRights.Autorisation_VteSansStock;
                    hotSpot = 150995038;
                }

                // A non-zero hotSpot is the signal that a right is needed.
                if (hotSpot != 0)
                {
                    MessageLog.MsgLogin MsgLogin = new MessageLog.MsgLogin();
                    MsgLogin.Caisse = InfoVente.Caisse;
                    MsgLogin.CodeMagasin = InfoVente.Code_Magasin;
                    MsgLogin.Date = InfoVente.Date_Vte;
                    MsgLogin.Nofication = true;

                    // VBVerrou.Autorisation is given _ChangeFactorisation and _CancelVente along
                    // with the line and the factor; when it returns false, the hotspot number is
                    // shown on the search control.
                    if (!VBVerrou.Autorisation(Section, Droit, _FenetreVente.GetForm(), MsgLogin, _ChangeFactorisation, _CancelVente, DetVte, facteur))
                    {
                        new VCtrlHotSpot(_FenetreVente.ControlRecherche, hotSpot);
                    }
                }
                else _ChangeFactorisation(DetVte, facteur);
            }
        }

        /// <summary>
        /// The arguments come in a fixed order, line then factor, both from VBVerrou.Autorisation
        /// and from the direct call, and the casts depend on that order.
        /// </summary>
        private void _ChangeFactorisation(params object[] Parametre)
        {
            TDetVte DetVte = (TDetVte)Parametre[0];
            int facteur = (int)Parametre[1];

            // The quantity is replaced, not multiplied: a factor of 3 gives a quantity of 3
            // whatever the previous quantity was.
            DetVte.QT_Vte = facteur;

            // Promotions are checked before the card calculation, the same order as in the card
            // control, then the debit is shown again and the line is passed to _AddAfficheur.
            _Promo.ValidePromo();

            _CalCulCarte();

            AfficheDebit(_DebitEncours);

            _AddAfficheur(DetVte);
        }
        #endregion

        #region Methodes d'aggregation

        // Contrôle automatique du code saisi en recherche
        public void Add(string Recherche, Control control)
        {
            // The lookup is bound to the control, the form and the completion handler below, and
            // runs for the sale's store.
            LectureCodeBarres.QueVeuxTu queVeuxTu = new LectureCodeBarres.QueVeuxTu(control, _FenetreVente.GetForm(),
                new DesignProgress.Traitment.TraitmentCompleteEventHandler(_Traitment_TraitmentComplete_Add))
            {
                No_Magasin = InfoVente.No_Magasin
            };
            // The prepaid card parameters are added so that the lookup can also recognise the
            // payment data of such cards.
            queVeuxTu.ParamsPlug.AddRange(_CartePrePayee.ReturnParamPlug()); // Donnée de Paiement Carte d'acompte
            // Processes the messages already waiting in the queue before the search starts.
            SendKeys.Flush();
            queVeuxTu.Rechercher(Recherche);
        }

        private void _Traitment_TraitmentComplete_Add(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Only a successful lookup is handled here. On every path that does not return early,
            // the search control is enabled again and takes focus at the end.
            if (Error == null)
            {
                // traitement qui réussi parfaitement
                QueVeuxTu queVeux = (QueVeuxTu)Source.ContextReturnData;

                // On envisage la demande d'ambiguité
                if (queVeux.Informations.Count > 1)
                {
                    // Each choice in the window re-enters Add with the chosen result. The progress
                    // window is closed and the search text cleared before showing it, and the
                    // early return leaves the search control as it is.
                    Ambiguite Ambiguite = new Ambiguite(queVeux.Informations);
                    Ambiguite.EventSelect += delegate(object sender, EventArgsSelect e) { Add(e.Parametre); };
                    Source.CloseProgressWindow();
                    Ambiguite.ShowOwned(_FenetreVente.GetForm());
                    _FenetreVente.ValeurRecherche = "";
                    return;
                }

                // on a l'information en reception
                if (queVeux.Informations.Count == 1)
                {
                    // A single result is dispatched at once with no window.
                    Add(queVeux.Informations[0]);
                    return;
                }

                // l'information n'est pas directement disponible on envisage les autres cas
                if ((queVeux.Action & (QueVeuxTu.TAction.EnAchat | QueVeuxTu.TAction.EnVente | QueVeuxTu.TAction.EnInventaire)) != 0 ||
                    queVeux.Action == QueVeuxTu.TAction.Trace)
                {
                    // For buy, sell, inventory or trace actions, an unknown code may still be
                    // added through _CodeBarresInexistant. A numeric entry that fails the EAN-13
                    // key check is reported with the key computed from every character but the
                    // last. When VerifeAlpha is false, a non-numeric entry is reported as unknown;
                    // when it is true, a non-numeric entry also goes to _CodeBarresInexistant.
                    if (!ParamCodeBarres.OptionCodeBarres.VerifeAlpha)
                    {
                        if (queVeux.ChampRecherche.IsNumeric())
                        {
                            if (!Ean13.VerificationKey(queVeux.ChampRecherche))
                                new VCtrlHotSpot(queVeux._Control, new UEG_Error((int)logger.UserErrorIdentifier.ControlKeyCodeBarres, Ean13.CalCulKey(queVeux.ChampRecherche.Substring(0, queVeux.ChampRecherche.Length - 1)).ToString()));
                            else _CodeBarresInexistant(queVeux);
                        }
                        else new VCtrlHotSpot(queVeux._Control, new UEG_Error((int)logger.UserErrorIdentifier.CodebarreInexistant, queVeux.ChampRecherche.ToUpper()));
                    }
                    else
                        if (queVeux.ChampRecherche.IsNumeric())
                        {
                            if (!Ean13.VerificationKey(queVeux.ChampRecherche))
                                new VCtrlHotSpot(queVeux._Control, new UEG_Error((int)logger.UserErrorIdentifier.ControlKeyCodeBarres, Ean13.CalCulKey(queVeux.ChampRecherche.Substring(0, queVeux.ChampRecherche.Length - 1)).ToString()));
                            else _CodeBarresInexistant(queVeux);
                        }
                        else _CodeBarresInexistant(queVeux);
                }
                else
                {
                    // For any other action the code is never added; it is only reported, either as
                    // a wrong key or as unknown.
                    if (queVeux.ChampRecherche.IsNumeric())
                    {
                        if (!Ean13.VerificationKey(queVeux.ChampRecherche))
                            new VCtrlHotSpot(queVeux._Control, new UEG_Error((int)logger.UserErrorIdentifier.ControlKeyCodeBarres, Ean13.CalCulKey(queVeux.ChampRecherche.Substring(0, queVeux.ChampRecherche.Length - 1)).ToString()));
                        else new VCtrlHotSpot(queVeux._Control, new UEG_Error((int)logger.UserErrorIdentifier.CodebarreInexistant, queVeux.ChampRecherche.ToUpper()));
                    }
                    else new VCtrlHotSpot(queVeux._Control, new UEG_Error((int)logger.UserErrorIdentifier.CodebarreInexistant, queVeux.ChampRecherche.ToUpper()));
                }

                _FenetreVente.ControlRecherche.Enabled = true;
                queVeux._Control.Focus();
            }
        }

        /// <summary>
        /// Either refuses the code, as the sale options decide, or builds an article result with
        /// "%nil%" critmod and size, the typed code and the lookup's action, which Add then treats
        /// like a found article.
        /// </summary>
        private void _CodeBarresInexistant(QueVeuxTu queVeuxTu)
        {
            // on aurait peut-être pu l'ajouter
            if (InfoVente.OptionsVente.RefuserLesArticleInexistant)
            {
                new VCtrlHotSpot(_FenetreVente.ControlRecherche, 150995036);
            }
            else
            {
                QueVeuxTu.RetourArticle RetourRecherche = new QueVeuxTu.RetourArticle();
                RetourRecherche.TypeInformation = QueVeuxTu.TypeInformation.Article;
                RetourRecherche.Action = queVeuxTu.Action;
                RetourRecherche.No_CritMod = "%nil%";
                RetourRecherche.No_LibTaille = "%nil%";
                RetourRecherche.Code = queVeuxTu.ChampRecherche;

                // ou on ajoute le code barres inexistant
                Add(RetourRecherche);
            }
        }

        /// <summary>
        /// Dispatches one lookup result by kind; a kind not listed here is ignored. For a client,
        /// the member number is used when present, otherwise the card number goes through
        /// ChangeCarte. Of the actions, only the multiplier is handled, and it relies on the result
        /// being a RetourMultiplicateur.
        /// </summary>
        private void Add(QueVeuxTu.RetourRecherche Params)
        {
            switch (Params.TypeInformation)
            {
                // Retour d'un article
                case QueVeuxTu.TypeInformation.Article:
                    QueVeuxTu.RetourArticle Article = (QueVeuxTu.RetourArticle)Params;
                    // A found article is added with a quantity of 1.
                    AddArticle(Article.No_CritMod, Article.No_LibTaille, Article.Code,
                        Article.Action, 1, -1, Article.Tag, Article.Stock, Article.Quarantaine);
                    break;
                // retour d'un bon
                case QueVeuxTu.TypeInformation.Bon:
                    QueVeuxTu.RetourBon RetourBon = (QueVeuxTu.RetourBon)Params;
                    AddBon(RetourBon.No_Bon);
                    break;
                // retour d'une CarteInterne
                case QueVeuxTu.TypeInformation.CarteInterne:
                    QueVeuxTu.RetourCarteInterne RetourCarteInterne = (QueVeuxTu.RetourCarteInterne)Params;
                    AddCarteInterne(RetourCarteInterne);
                    break;
                // retour d'un client
                case QueVeuxTu.TypeInformation.Client:
                    QueVeuxTu.RetourClient RetourClient = (QueVeuxTu.RetourClient)Params;
                    if (RetourClient.No_Membre != null && RetourClient.No_Membre != "")
                    {
                        ChangeClient(RetourClient.No_Membre);
                    }
                    else
                        ChangeCarte(RetourClient.No_Carte);
                    break;
                // retour d'un règlement
                case QueVeuxTu.TypeInformation.Reglement:
                    QueVeuxTu.RetourReglement RetourReglement = (QueVeuxTu.RetourReglement)Params;
                    AddReglement(RetourReglement.No_Reglement);
                    break;
                // retour d'une information concernant la sous famille
                case QueVeuxTu.TypeInformation.Sous_famille:
                    QueVeuxTu.RetourSousFamille RetourSousFamille = (QueVeuxTu.RetourSousFamille)Params;
                    AddSousFamille(RetourSousFamille.No_Sous_Famille);
                    break;
                // retour d'une information sur le vendeur
                case QueVeuxTu.TypeInformation.Vendeur:
                    QueVeuxTu.RetourVendeur RetourVendeur = (QueVeuxTu.RetourVendeur)Params;
                    ChangeVendeur(RetourVendeur.No_Vendeur);
                    break;
                // retour d'une action
                case QueVeuxTu.TypeInformation.Action:
                    QueVeuxTu.RetourAction RetourAction = (QueVeuxTu.RetourAction)Params;
                    switch (RetourAction.Action)
                    {
                        case QueVeuxTu.TAction.Multiplicateur:
                            QueVeuxTu.RetourMultiplicateur RetourMultiplicateur = (QueVeuxTu.RetourMultiplicateur)Params;
                            ChangeFactorisation(RetourMultiplicateur.Facteur);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Calcul la somme des montants de la détaxe
        /// </summary>
        private decimal _CalCulDetaxe()
        {
            // The article discounts are computed first so that each line's Taxe_Reel is up to
            // date. Quarantined lines are left out of the sum, and the DetaxeSup option passes the
            // total through _DeviceSup.
            decimal Detaxe = 0;

            _DebitEncours.Calcule_Remise_Article(CurrentUser.Params.Comportement.TailleDecimal, InfoVente.Carte);

            foreach (TDetVte DetVte in _DebitEncours.DetVtes)
            {
                if (DetVte.Quarantaine != TypeQuarantaine.Enable)
                    Detaxe += DetVte.Taxe_Reel;
            }

            if (ParamVente.OptionVente.DetaxeSup) Detaxe = _DeviceSup(Detaxe);

            return Detaxe;
        }
        #endregion

        #endregion

        #region Lecteurs du contrôle de la carte
        // The raw handlers _ListeControleCarte's readers are wired to (never written): they read
        // as the card control of OVentes.ContextesTraitement does (ControleCarte, ModificationCarte) and hand back
        // what the completion handlers above read.

        /// <summary>
        /// Codes of the lines' critmods kept by the card's filter, and the gifts of its selectors:
        /// ContextDatas = { card, codes, critmods, query, store, price list, gifts }; returns
        /// { codes, null, gifts }.
        /// </summary>
        private void _Traitment_CodeStoper(SQLDirectReader Reader)
        {
            // Slots are read in the order built in _ListeControleCarte, and the card control runs
            // with the sale as Owner. The lists returned are whatever the control's fields hold
            // after DemandeListeControleCarte.
            object[] Ctx = (object[])Reader.ContextData;
            ControleCarte Controle = new ControleCarte();
            Controle.Carte = (LCarte)Ctx[0];
            Controle.listecode = (List<string>)Ctx[1];
            Controle.listeCritContexte = new ListeCritContexte();
            Controle.listeCritContexte.listeCrit = (string)Ctx[2];
            Controle.querie = (string)Ctx[3];
            Controle.no_magasin = (string)Ctx[4];
            Controle.no_tarification = (string)Ctx[5];
            Controle.listSA = (Dictionary<string, TypeSA>)Ctx[6];
            Controle.Owner = this;
            Controle.DemandeListeControleCarte(new Traitment(), null);
            Reader.ContextReturnData = new object[] { Controle.listecode, null, Controle.listSA };
        }

        /// <summary>
        /// Sub-families of the lines kept by the card's filter: ContextData = query; returns
        /// { sub-families }.
        /// </summary>
        private void _Traitment_SousFamStoper(SQLDirectReader Reader)
        {
            // Only the query is passed in; the sub-family list is read from the control after
            // DemandeModification and wrapped in a one-slot array.
            ModificationCarte Modification = new ModificationCarte();
            Modification.querie = (string)Reader.ContextData;
            Modification.Owner = this;
            Modification.DemandeModification(new Traitment(), null);
            Reader.ContextReturnData = new object[] { Modification.listeSFam };
        }
        #endregion
    }

}
