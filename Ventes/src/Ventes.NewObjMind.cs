/*
 * Handles edits to the sale detail grid and keeps the grid, the detail objects and the totals in
 * step. ListDetvte_ValideEdit dispatches on the edited column and updates the matching TDetVte.
 * Every change that completes then goes through AfficheDetail, which writes the detail's values
 * back into the row, sets _ModifDetail and recomputes the totals. Quantity edits first check stock
 * against _DicStock and may need an authorization. _ModifQte and _CancelQte are handed over as
 * callbacks taking the same parameter order: detail, new quantity, row. _ReCalculTotalReg sums the
 * payment lines separately.
 */
using System;

using Listes;
using System.Collections;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using GestionBase;
using MelnoBex;
using TelleLio;
using JaldaNex;
using RepGestionBase.Utilitaire.MessageLog;
using TemplateObjet.API;
using TemplateObjet;
using Browse;
using ObnoTor;
using RepCommon;
using quaveZa;
using Ventes.GestionVente;

namespace Ventes
{
    public partial class OVentes
    {
        /// <summary>
        /// valide la modif sur la liste de détail
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">évènement</param>
        private void ListDetvte_ValideEdit(object sender, EventArgsEdit e)
        {
            // The grid holds one row per TDetVte, which GetChampDeReference returns for a row
            // index.
            BrowseClassWrites liste = _FenetreVente.ListDetvte;
            BColumnHeader colonne = liste.Columns[e.Colonne];
            if (colonne == _FenetreVente.Vendeur)
            {
                TDetVte detVente = liste.GetChampDeReference(e.Ligne) as TDetVte;
                // The seller entry control holds an object array from which the seller is built.
                // This branch skips the OnValidating check used for the other columns.
                LVendeur vendeur = GestionBase.ClassWrite.LVendeur.CreateOnSaisie(liste.ControlSaisies[colonne.TypeSaisie].Donnee as object[]);
                detVente.SetVendeur(vendeur);
            }
            else if (colonne == _FenetreVente.Qte
                  || colonne == _FenetreVente.RemSolde
                  || colonne == _FenetreVente.PVU
                  || colonne == _FenetreVente.PVT
                || colonne == _FenetreVente.Statut
                || colonne == _FenetreVente.Defectueux)
            {
                // When validation of the entry fails, e.Valide is set to false at the end so the
                // edit is refused.
                if (liste.ControlSaisies[colonne.TypeSaisie].OnValidating())
                {
                    //la valeur en cours sur la saisi
                    object Valeur = liste.ControlSaisies[colonne.TypeSaisie].Donnee;
                    // Status and defect entries are object arrays rather than numbers, so they are
                    // let through without the numeric test.
                    if (Valeur.ToString().IsNumeric() || colonne == _FenetreVente.Statut || colonne == _FenetreVente.Defectueux)
                    {
                        //le detail
                        TDetVte detVte = liste.GetChampDeReference(e.Ligne) as TDetVte;
                        //le reduc
                        decimal Reduction = detVte.P100Solde;
                        if (colonne == _FenetreVente.Qte)
                        {
                            // Stock starts at 1 so that an article that can't be read, a deleted
                            // line or an article missing from _DicStock never asks for an
                            // authorization.
                            int NouveauQt = Convert.ToInt32(Valeur);
                            CSTRights RightLocal = CSTRights.Autorisation_VteSansStock;
                            CSTRights RightStock = CSTRights.Question_VteSansStock;
                            int CodeAutorisation = 0;
                            int Stock = 1;
                            if (detVte.Article.ReadOk() &&
                                    detVte.MAJ!= OpMaj.Delete &&
                                    _DicStock.ContainsKey(detVte.Article.No_Interne))
                            {
                                // Available stock adds back this line's current quantity, since
                                // _DicStock already counts it. With article stock 5, 7 already in
                                // the sale and a current quantity of 2, Stock is 5 - 7 + 2 = 0.
                                // Any positive new quantity then needs an authorization.
                                Stock = detVte.Article.Stock - _DicStock[detVte.Article.No_Interne] + detVte.QT_Vte;
                            }
                                if ((Stock <= 0) && 
                                        (NouveauQt > 0))
                                {
                                    RightLocal = CSTRights.Autorisation_VteSansStock;
                                    RightStock = CSTRights.Question_VteSansStock;
                                    CodeAutorisation = 150995038;
                                }
                            

                            if (CodeAutorisation != 0)
                            {
                                MsgLogin ParamLog = new MsgLogin();
                                ParamLog.Caisse = this.InfoVente.Caisse;
                                ParamLog.CodeMagasin = this.InfoVente.Code_Magasin;
                                ParamLog.Date = this.InfoVente.Date_Vte;
                                ParamLog.Nofication = true;

                                // The last three arguments match the order in which _ModifQte and
                                // _CancelQte unpack their params.
                                if (!LanveTo.VBVerrou.Autorisation(RightLocal, RightStock, _FenetreVente.GetForm(),
                                    ParamLog, this._ModifQte, this._CancelQte, detVte, NouveauQt, e.Ligne))
                                {
                                    // On refusal the search control is flagged with the
                                    // authorization code, and the grid row is left unchanged.
                                    new VCtrlHotSpot(_FenetreVente.ControlRecherche, CodeAutorisation);
                                  return;
                                }
                            }
                            else
                            {
                                _ModifQte(detVte, NouveauQt, e.Ligne);
                            }
                            // The quantity path returns here because _ModifQte itself calls
                            // AfficheDetail.
                            return;
                        }
                        else if (colonne == _FenetreVente.RemSolde)
                        {
                            // The entry is a fraction, so 0.4 means 40 percent.
                            Reduction = Convert.ToDecimal(Valeur);
                            if (ParamVente.OptionVente.BP100Solde 
                                && ((Reduction*100) > (decimal)ParamVente.OptionVente.P100Solde))
                            {
                                // Clamped to the allowed limit: entering 0.4 with a limit of 30
                                // gives 0.3.
                                Reduction = (decimal)ParamVente.OptionVente.P100Solde / 100;
                            }
                            if (Reduction != 0)
                            {
                                // The sale price is the unit price less the reduction, rounded by
                                // the sale's rounding rule. PV 10 with 0.3 gives 7 before
                                // rounding.
                                detVte.PVS = InfoVente.OptionsVente.ArrondiSolde.Round(detVte.PV * (1 - Reduction),
                                    Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                             }
                            else
                            {
                                detVte.PVS = detVte.PV;
                            }
                        }
                        else if (colonne == _FenetreVente.PVU)
                        {

                            // Negative entries are taken as their absolute value.
                            decimal PVU = Math.Abs(Convert.ToDecimal(Valeur));
                            if (PVU != detVte.PV)
                            {
                                if (_AutoriseModifPVU(detVte, PVU))
                                {
                                    detVte.PV = PVU;
                                }
                                else
                                {
                                    // On refusal the entry control shows the old unit price again.
                                    liste.ControlSaisies[colonne.TypeSaisie].Donnee = detVte.PV;
                                }
                                liste.Invalidate();
                            }
                            // The sale price is rebuilt from the line's stored discount, so a new
                            // unit price keeps the same percentage.
                            if (Reduction != 0)
                            {
                                detVte.PVS = InfoVente.OptionsVente.ArrondiSolde.Round(detVte.PV * (1 - Reduction),
                                     Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                            }
                            else
                            {
                                detVte.PVS = detVte.PV;
                            }
                        }
                        else if (colonne == _FenetreVente.PVT)
                        {
                              decimal NewPVT = Convert.ToDecimal(Valeur);
                              // Only a total above the current PV × quantity raises the unit
                              // price. A lower total keeps PV and is later shown as a discount by
                              // AfficheDetail.
                              if (Math.Abs(NewPVT) > (Math.Abs(detVte.PV * detVte.QT_Vte)))
                              {
                                  decimal PVU = 0;
                                  if (detVte.QT_Vte != 0)
                                  {
                                      // With PV 10, quantity 3 and a new total of 36, the implied
                                      // unit price is 12.
                                      PVU = Math.Abs(NewPVT / detVte.QT_Vte);
                                  }
                                  else
                                  {
                                      // With a quantity of zero there is nothing to divide by, so
                                      // the total itself is used as the unit price.
                                      PVU = Math.Abs(NewPVT);
                                  }
                                  if (_AutoriseModifPVU(detVte, PVU))
                                  {
                                      detVte.PV = PVU;
                                  }
                                  else
                                  {
                                      // On refusal the total falls back to PV × quantity, and the
                                      // entry shows that value.
                                      NewPVT = detVte.PV * detVte.QT_Vte;
                                      liste.ControlSaisies[colonne.TypeSaisie].Donnee = NewPVT;

                                  }
                              }
                              detVte.PVT = NewPVT;
                              if (ParamVente.OptionVente.Promotion)
                              {
                                  // When promotions are enabled, the automatic discount is added
                                  // back onto the entered total.
                                  detVte.PVT += detVte.RemiseAuto;
                              }
                              // When the line's discount is above the allowed percentage, the
                              // total is recomputed from that percentage. With PV 10, quantity 3
                              // and a limit of 30, it gives Round(2100) / 100 = 21.
                              if (ParamVente.OptionVente.BP100Solde && (detVte.P100Solde*100)
                                  > (decimal)ParamVente.OptionVente.P100Solde)
                              {
                                  detVte.PVT =
                                     Math.Round(detVte.PV * detVte.QT_Vte * (100 - (decimal)ParamVente.OptionVente.P100Solde)) / 100;
                              }
                          }
                        else if (colonne == _FenetreVente.Statut)
                           {
                                // Status entries hold the chosen value as the first element of an
                                // object array.
                                detVte.Statut = (StatutVte)((object[])Valeur)[0];                                
                            }
                        else if (colonne == _FenetreVente.Defectueux)
                            {
                                detVte.Defectueux = (CarteDefaut)(((object[])Valeur)[0]) == CarteDefaut.Oui ;
                                if (detVte.MessageDefectueux == "")
                                {
                                    // The defect message dialog opens only when the line's message
                                    // is still empty.
                                    MessageDefectueux.Appel(detVte, _FenetreVente.GetForm());
                                }
                            }

                        // Writes the updated detail back into the row and recomputes the totals.
                        AfficheDetail(liste, detVte, e.Ligne, colonne);
                    }
                    else if (Valeur.ToString().ToUpper()== Abandon)
                    {
                         (liste.ControlSaisies[colonne.TypeSaisie] as iDefaut).Defaut();
                         // Entering the cancel keyword resets the entry and removes the detail
                         // line, and the edit is refused.
                         SuppressionDetVte();
                         e.Valide = false;
                    }
                }
                else
                {
                   e.Valide = false;
                }
            }
        }
  
        /// <summary>
        /// annule la modification de quantité
        /// </summary>
        /// <param name="param"></param>
        private void _CancelQte(params object[] param)
        {
            // Parameters arrive as detail, new quantity, row, in the order passed to the
            // authorization.
            TDetVte detVte = (TDetVte)param[0];
            int NouveauQt = (int)param[1];
            int Ligne = (int)param[2];
            //on remet l'ancien
            AfficheDetail(_FenetreVente.ListDetvte, detVte, Ligne, _FenetreVente.Qte);            
            // The same parameter array is handed on unchanged.
            _CancelVente(param);
        }

        /// <summary>
        /// affiche un détail
        /// </summary>
        /// <param name="liste"></param>
        /// <param name="Ligne"></param>
        /// <param name="DetVte"></param>
        private void AfficheDetail(BrowseClassWrites liste, TDetVte DetVte, int Ligne, BColumnHeader colonne)
        {
            // Cells are addressed by the index of their column header. Columns 7 to 11 further
            // down are addressed by fixed positions.
            liste.Items[Ligne].data[_FenetreVente.Qte.Index].donnee = DetVte.QT_Vte;

            liste.Items[Ligne].data[_FenetreVente.RemSolde.Index].donnee = DetVte.P100Solde;
            liste.Items[Ligne].data[_FenetreVente.PVU.Index].donnee = DetVte.PV;
            liste.Items[Ligne].data[_FenetreVente.PVT.Index].donnee = DetVte.PVT;
            liste.Items[Ligne].data[_FenetreVente.PVTHS.Index].donnee = DetVte.PVHS;
            decimal PVTS=0;
            if (InfoVente.SDMonnaie != null)
            {
                // The second-currency total is filled only when a second currency is set.
                // Otherwise the cell shows 0.
                PVTS = InfoVente.SDMonnaie.ToConvert(DetVte.PVT, InfoVente.Monnaie, 
                        Parametre.CurrentUser.Params.Comportement.TailleDecimal);
            }
            liste.Items[Ligne].data[10].donnee = DetVte.PVTTC_Theo;
            liste.Items[Ligne].data[11].donnee = PVTS;
            
            // A line whose total is below PV × quantity counts as discounted. With quantity 2, PV
            // 10 and total 15, 20 > 15 holds, so a Normal line becomes Solde.
            if ((Math.Abs(DetVte.QT_Vte * DetVte.PV) > Math.Abs(DetVte.PVT)))
            {
                if (DetVte.Statut == StatutVte.Normal)
                {
                    DetVte.Statut = StatutVte.Solde;
                }
                liste.Items[Ligne].data[8].donnee = new object[] { DetVte.Statut };
            }
            else
            {
                // Only the displayed status is reset to Normal here; DetVte.Statut itself is left
                // as it was.
                liste.Items[Ligne].data[8].donnee = new object[] { StatutVte.Normal };
            }
            if (DetVte.Defectueux)
                {
                    liste.Items[Ligne].data[9].donnee = new object[] { CarteDefaut.Oui };
                }
                else
                {
                    liste.Items[Ligne].data[9].donnee =new object[] { CarteDefaut.Non};
                }
            // The entry control takes the value just stored for the edited column, so it shows the
            // final value rather than what was typed.
            liste.ControlSaisies[colonne.TypeSaisie].Donnee = liste.Items[Ligne].data[colonne.Index].donnee;
            _ModifDetail = true;
            _ReCalculTotalDetvte();
            _AddTotal();
            // When Tab is pressed in the last row, and the edit was on the total or defect column,
            // the detail entry ends and focus moves to the search control.
            if ((Ligne == ((ArrayList)(liste.Items)).Count - 1) && liste.TabPress)
            {
                if (colonne == _FenetreVente.PVT || 
                    colonne == _FenetreVente.Defectueux)
                {
                    _FocusGeneDetail = true;
                    liste.AutoFocus = false;
                    liste.ActiveFocus = false;
                    liste.GeneListeNonThread();
                    // Checked before Focus is called, so the display update runs only when focus
                    // actually moves to the search control.
                    if (!_FenetreVente.ControlRecherche.Focused)
                    {
                        _AddAfficheur(DetVte);
                    }
                    _FenetreVente.ControlRecherche.Focus();
                }
            }
        }

        /// <summary>
        /// modifie la quantité
        /// </summary>
        /// <param name="param"></param>
        private  void _ModifQte(params object[] param)
        {
            // Parameters arrive as detail, new quantity, row, in the order given by
            // ListDetvte_ValideEdit.
            TDetVte DetVte = (TDetVte)param[0];
            int NouveauQt = (int)param[1];
            int Ligne = (int)param[2];
            DetVte.QT_Vte = NouveauQt;
            // The quantity is read back from the detail after it is set.
            NouveauQt = DetVte.QT_Vte;

            //on met à jour les stock
            if (_DebitEncours.DetVtes.IndexOf(DetVte) >= 0)
            {
                //on enleve l'ancien stock 
                _Action(_DebitEncours.DetVtes);
                
                TDetVte dteVte;
            //on les remets avec le nouveau stock
                foreach (BListViewItem item in _FenetreVente.ListDetvte.Items)
                {
                    // The row's detail is stored in the slot just past the last visible column.
                    dteVte = item.data[_FenetreVente.ListDetvte.Columns.Count].donnee as TDetVte;
                    if (dteVte != null)
                    {
                        //le stock
                        int Stock = 0;
                        if (_DicStock.ContainsKey(dteVte.Article.No_Interne))
                        {
                            // The stock shown is the article stock less the quantity counted in
                            // _DicStock. An article missing from the dictionary shows its full
                            // stock.
                            Stock = dteVte.Article.Stock - _DicStock[dteVte.Article.No_Interne];
                        }
                        else
                        {
                            Stock = dteVte.Article.Stock;
                        }
                        item.data[7].donnee = Stock;
                    }
                }
                _FenetreVente.ListDetvte.Invalidate();
            }
            
            // The row is redrawn from the Qte column, which also recomputes the totals.
            AfficheDetail(_FenetreVente.ListDetvte, DetVte, Ligne, _FenetreVente.Qte);
        }

        /// <summary>
        /// Recalcul le total règlement
        /// </summary>
        private void _ReCalculTotalReg()
        {
            // Same as calling the other overload with display enabled.
            _ReCalculTotalReg(true);
        }

        /// <summary>
        /// Recalcul le total règlement
        /// </summary>
        private void _ReCalculTotalReg(bool Affiche)
        {
            // The total is rebuilt from zero by summing Rg over every payment line. An empty list
            // gives 0.
            TotalReg = 0;
            foreach (TModReg Reg in _FenetreVente.ListReglement.ClassWrites)
            {
                    TotalReg += Reg.Rg;
            }
            if (Affiche)
            {
                // The displayed total text is updated only when Affiche is true, but _AddTotal
                // always runs.
                _FenetreVente.TotalDebit = StringTotal();
            }
            _AddTotal();
        }
	}
}
