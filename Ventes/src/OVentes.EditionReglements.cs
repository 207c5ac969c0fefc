/*
 * Handles editing of the payment lines of the current sale in the payment grid, and the completion
 * callbacks of background lookups. When a cell is validated, ListReglement_ValideEdit limits the
 * entered amount by payment type, applies the sign the payment's flags require, and writes the
 * value back to both the grid row and the input control before recomputing totals. Card and cheque
 * entries may then add or adjust a second card line, or start a payment terminal transaction whose
 * result comes back through OVentesTPE_ApresParentReactive. ListReglement_SelectEdit and
 * ListReglement_CanEditLine decide which cell is edited next and whether a line may be edited at
 * all. The four completion handlers act only when the background work reports no error.
 */
using System;
using System.Windows.Forms;

using LoadResources;
using DesignProgress;

using Listes;
using TemplateObjet.API;
using logger;

using Parametre;
using RepGestionBase.Utilitaire.MessageLog;
using GestionVte.Lot;
using GestionVte;
using RepGestionSQL;
using RepCommon;

using GestionBase;
using GestionBase.ClassWrite;
using GestionVteBis;
using GestionVteBis.Cartepaiement;
using Browse;

using ExtractionWindow;

using quaveZa;
using ProtConcert;
namespace Ventes
{
	public partial class OVentes
	{
        #region Evenement sur réglement
		/// <summary>
		/// Validates the edited cell of a payment line: one branch for the Montant column, one for
		/// DonneeReg. The method ends with _CalCulCarte, except on the abandon and internal card
		/// paths, which return early.
		/// </summary>
		private void ListReglement_ValideEdit(object sender, EventArgsEdit e)
		{
			EventArgsEdit  eventArg = (EventArgsEdit) e;
			BrowseClassWrites Liste = (BrowseClassWrites)_FenetreVente.ListReglement;

			// The column object is compared by reference with the window's Montant and DonneeReg
			// columns. Any other column goes straight to _CalCulCarte.
			BColumnHeader Colonne = Liste.Columns[eventArg.Colonne];
			object donnee;


			#region Montant sur la colonne réglement
			if (Colonne == _FenetreVente.Montant)
			{
				// If the input control refuses the value, the edit is rejected (Valide = false)
				// and nothing else changes.
				if(Liste.ControlSaisies[_FenetreVente.Montant.TypeSaisie].OnValidating() == true)
				{
					donnee = Liste.ControlSaisies[_FenetreVente.Montant.TypeSaisie].Donnee;
					// Input that is not numeric is only checked against the abandon keyword. Any
					// other text leaves the line untouched.
					if(FormatString.IsNumeric(donnee.ToString()) == true)
					{	
						TModReg ModReg = Liste.GetChampDeReference(eventArg.Ligne) as TModReg;

						decimal d =Convert.ToDecimal(donnee);

						#region Controle bon retour
						// For Avoir lines, the absolute amount is capped at the card value plus
						// what this same payment already held on the previous version of the line.
						// Example: card value 30 and previous amount 20 turn an entry of 60 into
						// 50. The sign is then applied further down.
						if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Avoir)
						{
							decimal LockMontantBon = 0;
							// LockMontantBon stays 0 unless ModReg.ReadOk() is true and a previous
							// line version exists. If several payments share the No_Interne, the
							// last one in the loop wins.
							if(ModReg.ReadOk())
							{
								if(_DebitEncours.LigVteAvant != null)
								{
									string No = ModReg.No_Interne;
									foreach (TModReg item in _DebitEncours.LigVteAvant.ModRegs)
									{
										if(item.No_Interne == No)
										{
											LockMontantBon = item.Rg;
										}
									}
								}
							}
							if(Math.Abs(d)> ModReg.CP_Carte.Valeur + LockMontantBon)
							{
								d = ModReg.CP_Carte.Valeur + LockMontantBon;
							}
						}

						#endregion Controle bon retour

						#region Controle de carte prépayée maximum
						// For an internal card whose parameters set ValeurMax, the new amount plus
						// the card's current value (excluding this line's previous amount) may not
						// exceed MaxValue. Example: value 80, previous 30, MaxValue 150, entry 120
						// gives 120 + 50 = 170, so d becomes 150 - 50 = 100.
						if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteInterne
							&& ModReg.CP_Carte != null && ModReg.CP_Carte.ReadOk()
							 && (ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteInterne)
						{
                            if (_CartePrePayee.DicParam.ContainsKey(ModReg.CP_Carte.No_Cp_Param) == true)
							{
								OptionCP opt = _CartePrePayee.DicParam[ModReg.CP_Carte.No_Cp_Param].OptionCarte;
								if(opt.ValeurMax == true)
								{
									decimal LockMontantBon = 0;
									if(ModReg.ReadOk())
									{
										if(_DebitEncours.LigVteAvant != null)
										{
											string No = ModReg.No_Interne;
											foreach (TModReg item in _DebitEncours.LigVteAvant.ModRegs)
											{
												if(item.No_Interne == No)
												{
													LockMontantBon = item.Rg;
												}
											}
										}
									}
									if( Math.Abs(d) + (ModReg.CP_Carte.Valeur - Math.Abs(LockMontantBon)) > opt.MaxValue)
									{
										d = opt.MaxValue - (ModReg.CP_Carte.Valeur - Math.Abs(LockMontantBon));
									}
								}
							}
							else
							{
								// Raised when the card's parameter number is not in
								// _CartePrePayee.DicParam. The edit stops here.
								throw new UEG_Exception(16777363);
							}
							
						}
						#endregion

						#region Controle du réglement en crédit ou débit											

						// The Credit flag is tested first and forces a positive amount, so a
						// payment carrying both flags ends up positive. Negatif forces a negative
						// amount. Otherwise the entered sign is kept.
						if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Credit) != 0)
						{
							ModReg.Rg = Math.Abs(d);
						}
						else if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Negatif) != 0)
						{
							ModReg.Rg = -Math.Abs(d);
						}
						else
						{
							ModReg.Rg = d;
						}

						#endregion

						// Writing the final value into both the row data and the input control
						// keeps the editor showing the limited, signed amount. Totals are
						// recomputed before the discount check below reads them.
						Liste.Items[eventArg.Ligne].data[_FenetreVente.Montant.Index].donnee = ModReg.Rg;
						Liste.ControlSaisies[_FenetreVente.Montant.TypeSaisie].Donnee = Liste.Items[eventArg.Ligne].data[_FenetreVente.Montant.Index].donnee;
						_ReCalculTotalReg();

						#region Controle Option Réglement Type Remise

						// A discount above the allowed percentage is reset to that percentage of
						// TotalDetVte. Example: total 200, discount 50 gives pc 0.25; with a cap
						// of 20, 25 > 20, so Rg = Math.Round(200 * 20) / 100 = 40. The check is
						// skipped when the total is zero, which avoids a division by zero.
						if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Remise)
						{
							if(this.TotalDetVte != 0M)
							{
								decimal  pc = System.Math.Abs(ModReg.Rg / TotalDetVte);
								if(ParamVente.OptionVente.BP100Remise && pc * 100  > ParamVente.OptionVente.P100Remise)
								{
									ModReg.Rg = Math.Round(TotalDetVte * ParamVente.OptionVente.P100Remise) /100;
									Liste.Items[eventArg.Ligne].data[_FenetreVente.Montant.Index].donnee = ModReg.Rg;
									Liste.ControlSaisies[_FenetreVente.Montant.TypeSaisie].Donnee = ModReg.Rg;
									Liste.Invalidate();
								}
							}
							// Called even when TotalDetVte is zero, with the possibly capped Rg.
							_CalculP100Remise(Liste.Items[eventArg.Ligne], ModReg, this.TotalDetVte);
						
							
							#region P100 de détaxe

							// After a discount, tax-refund lines are set again from _CalCulDetaxe:
							// positive for the Credit-flagged line, negated for the Positif one. A
							// line keeps its amount only when refunds are floating and the line
							// already has a non-zero amount. The grid row is found through the
							// ModRegs index, so rows and ModRegs must stay in the same order.
							TModReg  MRDetaxe = _DebitEncours.ModRegs.RechercherReg(RepCommon.ComportementReglement.Detaxe, ComportementReglement.Credit);
							if (MRDetaxe != null)
							{
								if(ParamVente.OptionVente.DetaxeFlottant == false || MRDetaxe.Rg == 0M)
								{
									MRDetaxe.Rg = _CalCulDetaxe();
									MRDetaxe.Quarantaine = TypeQuarantaine.Disable;
									int index = _DebitEncours.ModRegs.IndexOf(MRDetaxe);
									Liste.Items[index].data[_FenetreVente.Montant.Index].Decimal = MRDetaxe.Rg;
								}
							}

							MRDetaxe = _DebitEncours.ModRegs.RechercherReg(RepCommon.ComportementReglement.Detaxe, ComportementReglement.Positif);
							if (MRDetaxe != null)
							{
								if(ParamVente.OptionVente.DetaxeFlottant == false || MRDetaxe.Rg == 0M)
								{
									MRDetaxe.Rg = - _CalCulDetaxe();
									MRDetaxe.Quarantaine = TypeQuarantaine.Disable;
									int index = _DebitEncours.ModRegs.IndexOf(MRDetaxe);
									Liste.Items[index].data[_FenetreVente.Montant.Index].Decimal = MRDetaxe.Rg;
								}
							}
							Liste.Invalidate();
							#endregion

						}

						#endregion

						#region Controle Option Réglement TPE
					


						// With the terminal option active, a non-negative card amount starts a
						// terminal transaction. This happens only when Tab was pressed and no
						// transaction is pending, because _Tpe stays set until the callback clears
						// it.
						if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteCredit && ModReg.Rg >= 0 && OptionTPE.OptionTpe.Actif == true)
						{
							if(Liste.TabPress == true && this._Tpe == null)
							{
								MsgLogin oMsg = new MsgLogin();
								oMsg.Caisse = this.InfoVente.Caisse;
								oMsg.CodeMagasin = this.InfoVente.Code_Magasin;
								oMsg.Date = this.InfoVente.Date_Vte;
								oMsg.Nofication = true;

								// The terminal receives the amount, register, currency code, a
								// newly created port and the form. The PEventTpe delegate routes
								// the result to OVentesTPE_ApresParentReactive.
								_Tpe = new Tpe(ModReg.Rg, this.InfoVente.Caisse, OptionTPE.OptionTpe.CodeMonnaie,  OptionTPE.OptionTpe.TpePort.CreatePort(), _FenetreVente.GetForm(), new  ProtConcert.CommunicationTpe.PEventTpe(OVentesTPE_ApresParentReactive),oMsg);
								_Tpe.Run();
							}				
						}
						#endregion
						else if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteCredit && ModReg.Rg >= 0)
						{
							// Without the terminal, looks for an existing card line through
							// RechercherRegMoins. If there is none and _TotalDebit is negative, a
							// new card line for _TotalDebit is added. If there is none otherwise,
							// _VerrouFT is released and focus moves to the search field.
							TModReg Mod = _DebitEncours.ModRegs.RechercherRegMoins(RepCommon.ComportementReglement.CarteCredit);
							if(Mod == null)
							{
								if(_TotalDebit < 0)
								{
									Mod  = new TModReg();

									Mod.SetReglement((TReglement)ModReg.Reglement.Clone());

									Mod.No_LigVte = this._DebitEncours.No_Interne;

									Mod.Rg = _TotalDebit;
									Liste.ColSelect = _FenetreVente.Montant.PosIndex;
									Liste.AddLigne(Mod,true);
								}
								else
								{
									this._VerrouFT = false;
									this._FenetreVente.ControlRecherche.Focus();
								}
							}
							else
							{
								// An existing card line absorbs _TotalDebit. Example: Rg -10 with
								// _TotalDebit 10 sums to 0, so the line is selected and deleted
								// instead of being kept at zero.
								if((Mod.Rg + _TotalDebit) != 0)
								{
									Mod.Quarantaine = TypeQuarantaine.Disable;
									Liste.ColSelect = _FenetreVente.Montant.PosIndex;
									Mod.Rg = Mod.Rg + _TotalDebit;
									// Selecting the line by its ModRegs index points the grid at
									// the adjusted line, and its new amount is pushed into the
									// editor.
									Liste.Selected = this._DebitEncours.ModRegs.IndexOf(Mod);
									Liste.ControlSaisies[_FenetreVente.Montant.TypeSaisie].Donnee = Mod.Rg;
								}
								else
								{
									Liste.Selected = this._DebitEncours.ModRegs.IndexOf(Mod);
									SuppressionReglement();
								}
							}
							_ReCalculTotalReg(true);

						}
						else if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Cheque && ModReg.Rg >= 0)
						{
							// Same search as the card branch, but the new line uses
							// InfoVente.ReglementES. Here _TotalDebit is added or applied whatever
							// its sign, and a line whose sum is zero is kept.
							TModReg Mod = _DebitEncours.ModRegs.RechercherRegMoins(RepCommon.ComportementReglement.CarteCredit);

							if(Mod == null)
							{
								Mod  = new TModReg();
								Mod.SetReglement((TReglement)this.InfoVente.ReglementES.Clone());

								Mod.No_LigVte = this._DebitEncours.No_Interne;

								Mod.Rg = _TotalDebit;
								Liste.ColSelect = _FenetreVente.Montant.PosIndex;
								Liste.AddLigne(Mod,true);
							}
							else
							{
								Mod.Quarantaine = TypeQuarantaine.Disable;
								Liste.ColSelect = _FenetreVente.Montant.PosIndex;
								Mod.Rg = _TotalDebit + Mod.Rg;
								Liste.Selected = this._DebitEncours.ModRegs.IndexOf(Mod);
								Liste.ControlSaisies[_FenetreVente.Montant.TypeSaisie].Donnee = Mod.Rg;
							}
							_ReCalculTotalReg(true);
						}
						else
						{
							// Other payment types: Tab on the last row releases _VerrouFT and
							// returns focus to the search field.
							if(eventArg.Ligne == Liste.Items.Count - 1 && Liste.TabPress == true)
							{
								this._VerrouFT = false;
								this._FenetreVente.ControlRecherche.Focus();
							}
						}
					}
					else if(donnee.ToString().ToUpper() == Ventes.OVentes.Abandon)
					{
						(Liste.ControlSaisies[_FenetreVente.Montant.TypeSaisie] as iDefaut).Defaut();
						// The input control has been reset to its default; the line is then
						// removed and the edit rejected. The return skips _CalCulCarte.
						this.SuppressionReglement();
						eventArg.Valide = false;
						return;
					}
				}
				else
				{
					eventArg.Valide = false;
				}
			}
			#endregion

			#region Controle donnée de réglement
			// DonneeReg input is an object array: ob[0] is the entered value and ob[1] the
			// payment's behaviour flags. The flag tests below are not exclusive, so several can
			// run for one entry.
			if(Colonne == _FenetreVente.DonneeReg)
			{				
				if(Liste.ControlSaisies[_FenetreVente.DonneeReg.TypeSaisie].OnValidating() == true)
				{	
					object[] ob;
					TModReg ModReg = Liste.GetChampDeReference(eventArg.Ligne) as TModReg;

					ob = (object[])Liste.ControlSaisies[_FenetreVente.DonneeReg.TypeSaisie].Donnee;
					// The abandon keyword resets the control and deletes the line without
					// validating anything else.
					if(ob[0].ToString().ToUpper() == Ventes.OVentes.Abandon)
					{
						(Liste.ControlSaisies[_FenetreVente.DonneeReg.TypeSaisie] as iDefaut).Defaut();
						this.SuppressionReglement();
						return;
					}


					RepCommon.ComportementReglement comportement = (RepCommon.ComportementReglement) ob[1];

					if((comportement & RepCommon.ComportementReglement.Devise) == RepCommon.ComportementReglement.Devise)
					{
						ModReg.Date_Dif = (DateTime)ob[0];
					}
					// Currency entry: Rg is zeroed and totals recomputed first, so Montant is the
					// amount still due without this line. If the entered foreign value equals that
					// amount converted (passed through _DeviceSup when DeviseSup is set, and
					// rounded to TailleDecimal), Rg takes Montant exactly. Otherwise Rg is the
					// entered value converted back. Example: Montant 10.00 converting to 11.37;
					// entering 11.37 gives exactly 10.00.
					if((comportement & RepCommon.ComportementReglement.Devise) == RepCommon.ComportementReglement.Devise)
					{
						ModReg.ValeurDevise = Convert.ToDecimal(ob[0]);
						ModReg.Rg = 0M;												
						_ReCalculTotalReg(false);
						decimal	 Montant = _TotalDetVte - _TotalReg;

						if(ParamVente.OptionVente.DeviseSup == true)
						{
							if(Math.Round(ModReg.ValeurDevise,Parametre.CurrentUser.Params.Comportement.TailleDecimal) != Math.Round(_DeviceSup(ModReg.Reglement.Monnaies.ToConvert(Montant,this.InfoVente.Monnaie,Parametre.CurrentUser.Params.Comportement.TailleDecimal)),Parametre.CurrentUser.Params.Comportement.TailleDecimal ))
							{
								ModReg.Rg	= this.InfoVente.Monnaie.ToConvert(ModReg.ValeurDevise,ModReg.Reglement.Monnaies,Parametre.CurrentUser.Params.Comportement.TailleDecimal);
							}
							else
							{
								ModReg.Rg = Montant;
							}
						}
						else
						{
							if(Math.Round(ModReg.ValeurDevise,Parametre.CurrentUser.Params.Comportement.TailleDecimal) != ModReg.Reglement.Monnaies.ToConvert(Montant,this.InfoVente.Monnaie,Parametre.CurrentUser.Params.Comportement.TailleDecimal))
							{
								ModReg.Rg	= this.InfoVente.Monnaie.ToConvert(ModReg.ValeurDevise,ModReg.Reglement.Monnaies, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
							}
							else
							{
								ModReg.Rg = Montant;
							}
						}
						Liste.Items[eventArg.Ligne].data[_FenetreVente.Montant.Index].donnee = ModReg.Rg;
						_ReCalculTotalReg();
						
					}
					// Tax-refund entry: the entered value is kept in ValeurDevise, and the line
					// amount is obtained through InfoVente.Monnaie.ToConvert with SDMonnaie at
					// TailleDecimal precision.
					if((comportement & RepCommon.ComportementReglement.Detaxe) == RepCommon.ComportementReglement.Detaxe)
					{
						ModReg.ValeurDevise = Convert.ToDecimal(ob[0]);
						ModReg.Rg = this.InfoVente.Monnaie.ToConvert(ModReg.ValeurDevise,this.InfoVente.SDMonnaie, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
						Liste.Items[eventArg.Ligne].data[_FenetreVente.Montant.Index].donnee = ModReg.Rg;
						_ReCalculTotalReg();
					}
					// Discount entry: ob[0] is a fraction, compared with the cap as pc * 100.
					// Example: 0.25 with a cap of 20 becomes 0.20, and Rg is ArrondiRemise applied
					// to TotalDetVte * 0.20. The capped fraction is written back to both row and
					// editor.
					if((comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Remise)
					{
						decimal  pc = Convert.ToDecimal(ob[0]);
						if(ParamVente.OptionVente.BP100Remise && pc * 100  > ParamVente.OptionVente.P100Remise)
						{
							pc = (decimal)ParamVente.OptionVente.P100Remise / 100;
							Liste.Items[eventArg.Ligne].data[_FenetreVente.DonneeReg.Index].donnee = new object[]{System.Math.Abs(pc), ModReg.Reglement.ComportementReglement};
							Liste.ControlSaisies[_FenetreVente.DonneeReg.TypeSaisie].Donnee = new object[]{System.Math.Abs(pc), ModReg.Reglement.ComportementReglement};
						}
						ModReg.Rg = this.InfoVente.OptionsVente.ArrondiRemise.Round(this.TotalDetVte * pc,Parametre.CurrentUser.Params.Comportement.TailleDecimal);
						Liste.Items[eventArg.Ligne].data[_FenetreVente.Montant.Index].donnee = ModReg.Rg;
						Liste.Invalidate();
					}
					// Cheque entry: the entered text becomes both the sale's Libelle and the
					// window note.
					if((comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.Cheque)
					{
						_DebitEncours.Libelle = (string)ob[0];
						_FenetreVente.Note = (string)ob[0];
					}
					// Internal card entry is always rejected as an edit here. A valid EAN-13 code
					// instead starts a background Traitment whose OVentes_TraitmentProc and
					// OVentes_TraitmentComplete handlers continue the work. Empty input does
					// nothing, and the return skips _CalCulCarte.
					if((comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteInterne)
					{
						// Spaces and leading zeros are removed before the check. Example: "
						// 0012345 " becomes "12345", and a string of only zeros becomes empty.
						string CodeBarre= ((string)ob[0]).Trim().TrimStart('0');
						eventArg.Valide = false;
						if (CodeBarre != "")
						{
							if (Ean13.Numeric(CodeBarre) && Ean13.VerificationKey(CodeBarre))
							{
								#region Traitement IHM
								Traitment oP;
								
								oP = new Traitment();
								oP.TraitmentProc += new Traitment.TraitmentEventHandler(OVentes_TraitmentProc);
								oP.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(OVentes_TraitmentComplete);
								oP.BeginExecute(this._FenetreVente.GetForm(),CodeBarre,ModReg);
                                #endregion
							}
							else
							{
								// An invalid code keeps the user in the cell and explains how to
								// leave it.
								MessageBox.Show(this._FenetreVente.GetForm(),LoadPack.Translate ( "Le code de la carte est incorrecte.\nPour sortie de ce champ de saisie taper \"ab\"."),LoadPack.Translate ( "Erreur de saisie"),MessageBoxButtons.OK,MessageBoxIcon.Hand);					
							}
						}
						return;
					}
				
					else if(eventArg.Ligne == Liste.Items.Count - 1 && Liste.TabPress == true)
					{
						// Reached only for non-card types, on Tab from the last row. Currency,
						// tax-refund and two-field lines move focus to the search field and
						// regenerate the list, unless their rate or refund is floating. Every
						// other type only recomputes totals.
						if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Devise) == RepCommon.ComportementReglement.Devise)
						{
							if(!ParamVente.OptionVente.TauxFlottant)
							{
								this._FenetreVente.ControlRecherche.Focus();
								((ListeAvecBouton)Liste).GeneListeNonThread();
							}
						}
						else if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Detaxe) == RepCommon.ComportementReglement.Detaxe)
						{
							if(!ParamVente.OptionVente.DetaxeFlottant)
							{
								this._FenetreVente.ControlRecherche.Focus();
								((ListeAvecBouton)Liste).GeneListeNonThread();
							}
						}
						else if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.DoubleChamp) == RepCommon.ComportementReglement.DoubleChamp)
						{
							this._FenetreVente.ControlRecherche.Focus();
							((ListeAvecBouton)Liste).GeneListeNonThread();
						}
						else
						{
							_ReCalculTotalReg();
						}
					}
				}
				else
				{
					eventArg.Valide = false;
				}
			}

			#endregion
			// Card figures are recomputed after every validation that did not return early, even a
			// rejected one.
			_CalCulCarte();
		}

		/// <summary>
		/// Gestion voie de retour du module TPE
		/// </summary>
		private void OVentesTPE_ApresParentReactive(object sender, EventArgsTPE e) 
		{
			// Terminal result. An accepted or authorised transaction closes the terminal form,
			// locks the selected line (which ListReglement_CanEditLine then refuses to edit),
			// recomputes totals and runs _ControleFT(true). Any other status returns focus to the
			// payment grid. _Tpe is cleared in both cases so a new transaction can start.
			if(e.CodeTpe == StatTpe.Transaction_acceptee || e.CodeTpe == StatTpe.Transaction_autorisee)
			{
				CommunicationTpe Com = (CommunicationTpe)sender;
				Com.CloseFrom();
                BrowseClassWrites Liste = _FenetreVente.ListReglement;
				// The locked line is the grid's current selection, so the selection must not
				// change while the terminal is running.
				TModReg Mod = Liste.GetChampDeReference(Liste.Selected) as TModReg;
				Mod.ActiveVerrouTPE();
				this._ReCalculTotalReg();
				this._FenetreVente.ControlRecherche.Focus();
			
				this._ControleFT(true);
			}
			else
			{
				this._FenetreVente.ListReglement.Focus();
				this._FenetreVente.ListReglement.Invalidate();				
			}
			this._Tpe = null;
		}

		/// <summary>
		/// Decides which cell receives the edit once a cell is selected. For lines without
		/// SaisieAuto or Devise, DonneeReg is skipped in favour of Montant. Voucher-like and
		/// PasTouche types are left where they are.
		/// </summary>
		private void ListReglement_SelectEdit(object sender, EventArgsEdit e)
		{
			EventArgsEdit  eventArg = (EventArgsEdit) e;
			BrowseClassWrites Liste = (BrowseClassWrites)_FenetreVente.ListReglement;

			BColumnHeader Colonne = Liste.Columns[eventArg.Colonne ];

			if(Colonne == _FenetreVente.DonneeReg)
			{
				TModReg ModReg = Liste.GetChampDeReference(eventArg.Ligne) as TModReg;
				if((ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.SaisieAuto) != RepCommon.ComportementReglement.SaisieAuto &&
					(ModReg.Reglement.ComportementReglement & RepCommon.ComportementReglement.Devise) != RepCommon.ComportementReglement.Devise)
				{
					Liste.EditCase(eventArg.Ligne ,_FenetreVente.Montant.PosIndex);
				}
			}
			if(Colonne == _FenetreVente.Montant)
			{
				TModReg ModReg = Liste.GetChampDeReference(eventArg.Ligne) as TModReg;
				RepCommon.ComportementReglement comportement = ModReg.Reglement.ComportementReglement;

				#region controle Ok forfait et prepayé
				if((comportement & RepCommon.ComportementReglement.Type_Reglement) != RepCommon.ComportementReglement.BonRetour
					&& (comportement & RepCommon.ComportementReglement.Type_Reglement) != RepCommon.ComportementReglement.BonResto
					&& (comportement & RepCommon.ComportementReglement.Type_Reglement) != RepCommon.ComportementReglement.SansContre
					&& (comportement & RepCommon.ComportementReglement.Type_Reglement) != RepCommon.ComportementReglement.AvoirMarchandise
					&& (comportement & RepCommon.ComportementReglement.Type_Reglement) != RepCommon.ComportementReglement.PCConsigne
					&& (comportement & RepCommon.ComportementReglement.PasTouche) != RepCommon.ComportementReglement.PasTouche)
				{
					// Two-field lines jump from Montant to DonneeReg unless they are currency with
					// a floating rate or tax refund with floating refunds. Example: a currency
					// line with TauxFlottant stays on Montant.
					if((comportement & RepCommon.ComportementReglement.Devise) != RepCommon.ComportementReglement.Devise || ParamVente.OptionVente.TauxFlottant == false)
					{
						if((comportement & RepCommon.ComportementReglement.Detaxe) == 0 ||ParamVente.OptionVente.DetaxeFlottant == false)
						{
							if((comportement & RepCommon.ComportementReglement.DoubleChamp) != 0)
							{
								Liste.EditCase(eventArg.Ligne ,_FenetreVente.DonneeReg.PosIndex);
							}
						}
					}
				}


				#endregion Controle...
			}
		}

		#endregion

		#region Control Ligne réglement
		/// <summary>
		/// Rejects editing when there is no valid selection. PasTouche or terminal-locked lines are
		/// rejected unless they are tax refunds with floating refunds. Voucher types are rejected
		/// once their voucher has loaded (ReadOk), and internal card lines once they created a
		/// card. Any other line stays editable.
		/// </summary>
		private void ListReglement_CanEditLine(object sender,  EventArgsEdit e)
		{
			EventArgsEdit  eventArg = (EventArgsEdit) e;
			BrowseClassWrites Liste = (BrowseClassWrites)_FenetreVente.ListReglement;

			if(Liste.SelectValide())
			{
				TModReg ModReg = Liste.GetChampDeReference(eventArg.Ligne) as TModReg;
				RepCommon.ComportementReglement comportement = ModReg.Reglement.ComportementReglement;
				if((comportement & RepCommon.ComportementReglement.PasTouche) == RepCommon.ComportementReglement.PasTouche || ModReg.VerrouTPE)
				{
					if((comportement & RepCommon.ComportementReglement.Detaxe) != 0 &&
						ParamVente.OptionVente.DetaxeFlottant == true)
						return;
					else
						eventArg.Valide = false;
				}
				else if((comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.BonRetour
					||(comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.BonResto
					||(comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.SansContre
					||(comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.AvoirMarchandise
					||(comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.PCConsigne)
				{
					if(ModReg.BonRetour.ReadOk())
					{
						eventArg.Valide = false;
					}
				}
				else if((comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.CarteInterne)
				{
					if(ModReg.CreationCarte == true)
					{
						eventArg.Valide = false;
					}
				}
			}
			else
			{
				eventArg.Valide = false;
			}

		}
		#endregion

		#region Fin des traitements
		/// <summary>
		/// After a sub-family is chosen, adds a one-unit normal-sale detail line with the current
		/// seller, the sub-family and its group taxes. Promotions and card figures are then
		/// recomputed, and the new line is selected on its quantity column before the sale is
		/// redisplayed.
		/// </summary>
		private void OVentes_SousFamilleTraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if(Error == null)
			{
				TDetVte DetVte = new TDetVte();
				VSous_Famille SousFamille = (VSous_Famille)((TemplateObjet.ProgressTraitment)Source).ContextReturnData;
				DetVte.SetVendeur(this.InfoVente.Vendeur);
				DetVte.SetSousFamille(SousFamille);
				DetVte.SetTaxes(SousFamille.Groupe_Taxe.Taxes);
				DetVte.QT_Vte = 1;
				DetVte.TypeVente = TTypeVente.Normal;
				DetVte.No_LigVte = this._DebitEncours.No_Interne;
				this._DebitEncours.DetVtes.Add(DetVte);
				this._Promo.ValidePromo();
				_CalCulCarte();
				this._FenetreVente.ControlRecherche.Focus();
				this._FenetreVente.ListDetvte.ActiveFocus = true;
				this._FenetreVente.ListDetvte.SelectReference = DetVte;
				this._FenetreVente.ListDetvte.ColSelect = _FenetreVente.Qte.PosIndex;
				AfficheDebit(this._DebitEncours);
			}
		}

		/// <summary>
		/// The chosen payment goes through _AutoriseReglement, which may fill Message. A refusal
		/// only returns focus to the search field; otherwise Message is passed on to
		/// _TraitementReglement.
		/// </summary>
		private void OVentes_ReglementTraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if(Error == null)
			{
				string Message = "";
				TReglement Reglement = (TReglement)((TemplateObjet.ProgressTraitment)Source).ContextReturnData;
				if(!_AutoriseReglement(Reglement, ref Message))
				{
					this._FenetreVente.ControlRecherche.Focus();
					return;
				}
				_TraitementReglement(Reglement, Message);
			}
		}

		/// <summary>
		/// ContextReturnDatas holds the voucher in slot 0 and its payment type in slot 1. The line
		/// amount is the voucher amount. Only a voucher that is not already entered and that passes
		/// _ControleValiditer reaches _TraitementBon; every other path refocuses the search field.
		/// </summary>
		private void OVentes_BonTraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if(Error == null)
			{
				object[] Donnees = Source.ContextReturnDatas;
				TBon Bon = (TBon)Donnees[0];
				TReglement Reglement = (TReglement)Donnees[1];
				TModReg ModReg = new TModReg();
				ModReg.SetReglement(Reglement);
				ModReg.SetBonRetour(Bon);
				ModReg.No_LigVte = this._DebitEncours.No_Interne;
				ModReg.Rg = Bon.Montant;
				if(!_BonDejaSaisie(Bon))
				{
					if(_ControleValiditer(Bon, ModReg))
					{
						_TraitementBon(ModReg);
						return;
					}
					this._FenetreVente.ControlRecherche.Focus();
					return;
				}
				this._FenetreVente.ControlRecherche.Focus();
			}
		}

		/// <summary>
		/// Closes the sale window once the background work ends without error.
		/// </summary>
		private void OVentes_FermetureTraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if(Error == null)
			{
				this._FenetreVente.GetForm().Close();
			}
		}
		#endregion
	}
}
