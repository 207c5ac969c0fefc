/*
 * Runs the database reads behind the sale screen and applies their results to the owning OVentes.
 * Each nested state class holds the Owner and the fields shared by a worker method and its
 * completion method. The worker builds a SQLDirectReader, fills a field from it and calls Execute
 * with the traitement. The completion reads that field and, when no error was passed in, updates
 * InfoVente, the current debit, the promo and the window controls. Because the completion relies
 * on that field, the worker must have run first.
 */
namespace Ventes
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using Microsoft.Win32;

	using Listes;
	using GestionBase;
	using GestionBase.ClassWrite;
	using GestionVte.Lot.GestionPromo;
	using Filters;
	using Browse;
	using Parametre;
	using Clients;
	using JaldaNex;
	using LoadResources;

	using RepCommon;
	
	using ImpressionDirect;
	using ImpressionDirect.Afficheur;
	using sydaZo;
	using RepGestionSQL;
	using DesignProgress;
	using TemplateObjet;

	public partial class OVentes 
	{
		/// <summary>
		/// Phase passed to ChangementDePhase. This code sets EnAttente after resetting for a new
		/// debit and Vente once the seller is loaded.
		/// </summary>
		public enum PhaseDeVente : int
		{
			EnAttente = 0,
			CodeCassier = 1,
			Vente =2
		}

		#region Traitements
		private sealed partial class LigneVenteContexte
		{
			/// <summary>
			/// Loads the existing debit for InfoVente.No_EntVte and Demande into ligvte, using
			/// header data and update options taken from the sale and user parameters.
			/// DebitTraitmentCompletion then inspects ligvte.
			/// </summary>
			public void DebitTraitment(DesignProgress.Traitment Source, ProgressStats Stats)
			{
				RepGestionSQL.SQLDirectReader SqlRequest = new RepGestionSQL.SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions);
				// The reader receives the traitement's ContextData, so the request runs with the
				// context the traitement carries.
				SqlRequest.ContextData = Source.ContextData;


				SqlRequest.RawTraitement += new RepGestionSQL.SQLDirectReader.RawTraitementEventHandler( delegate ( RepGestionSQL.SQLDirectReader Reader )
				{
					ligvte = GestionBase.ClassWrite.TLigVte.CreateOnEntVte(Owner.InfoVente.No_EntVte,Demande,Owner.InfoVente.No_Pays,
						new GestionBase.ClassWrite.TLigVte.TInfoEntete(
						Owner.InfoVente.Date_Vte,
						Owner.InfoVente.No_Magasin,
						Owner.InfoVente.Caisse,
						Owner.InfoVente.Code_Magasin,
						LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil),
						new GestionBase.ClassWrite.TLigVte.TOptionMaj(
						quaveZa.ParamVente.OptionVente.MajAuto,
						quaveZa.ParamVente.OptionVente.Negatif,
						Parametre.CurrentUser.Params.Comportement.RbRemise,
						Parametre.CurrentUser.Params.Comportement.DateDActivation,
						Parametre.CurrentUser.Params.Comportement.TailleDecimal),Reader);
				} );
				SqlRequest.Execute(Source);
			}

			/// <summary>
			/// The debit is accepted only when there is no error, ligvte is set and ReadOk returns
			/// true. Otherwise the debit number field goes back to _MaxNDebit and takes focus so
			/// another number can be typed.
			/// </summary>
			public void DebitTraitmentCompletion( DesignProgress.Traitment Source , System.Exception Error, ref bool ExceptionHandled)
			{
				if ((Error == null) && (ligvte != null) && ligvte.ReadOk())
				{
					Control.Focus();
					Owner._DebitEncours = ligvte;
					// A pending debit hands its card to _NouvelleCarte; any other debit stores the
					// card directly in InfoVente.Carte. Both branches first give the debit to the
					// promo.
					if (Owner._DebitEncours.DebitEnAttente)
					{
						Owner._Promo.SetDebit(Owner._DebitEncours);
						Owner._NouvelleCarte(Owner._DebitEncours.Carte);
					}
					else
					{
						Owner._Promo.SetDebit(Owner._DebitEncours);
						Owner.InfoVente.Carte = Owner._DebitEncours.Carte;
					}
					// Carte is dereferenced here in both branches, so a loaded debit is expected
					// to carry a card.
					Owner.InfoVente.Membre = Owner._DebitEncours.Carte.Membre;

					Owner._FenetreVente.ControlNDebit.Enabled = true;
					Owner.AfficheDebit(Owner._DebitEncours);
					// A pending debit is resumed through _RepriseDebit after it is displayed.
					// Otherwise the field shows the next free number again.
					if (Owner._DebitEncours.DebitEnAttente)
						Owner._RepriseDebit(Owner._DebitEncours);
					else
					{
						Owner._FenetreVente.ValeurNDebit = Owner._MaxNDebit;
						Owner._FenetreVente.ControlNDebit.Focus();
					}
				}
				else
				{
					Owner._FenetreVente.ValeurNDebit = Owner._MaxNDebit;
					Owner._FenetreVente.ControlNDebit.Focus();
				}

			}
		}

		/// <summary>
		/// Computes the next free debit number and, on success, resets the whole screen for a new
		/// sale.
		/// </summary>
		private sealed class MaxDebitEtat
		{
			public long max;
			public OVentes Owner;

			public void MaxTraitment(DesignProgress.Traitment Source, ProgressStats Stats)
			{
				// CalculMaxDebit is filled with 16383, 16384 + NUR, NUR and the sale entry number.
				// For example, with NUR 3 the arguments are 16383, 16387, 3 and No_EntVte.
				RepGestionSQL.SQLDirectReader SqlRequest = new RepGestionSQL.SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions,
					string.Format(CalculMaxDebit,
					16383L,
					16384L + LienSGBDM.SGBDM.Replicateur.CurrentService.NUR,
					LienSGBDM.SGBDM.Replicateur.CurrentService.NUR,
					Owner.InfoVente.No_EntVte));

				SqlRequest.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler( delegate ( RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult )
				{
					Reader.CancelCheck();
					// Only the first row is read. With no row, max falls back to 16384 + NUR, the
					// same value as the second format argument. Otherwise it is the first column
					// as a long.
					if(!SqlDataResult.DataReader.Read())
						max = 16384L + LienSGBDM.SGBDM.Replicateur.CurrentService.NUR;
					else
						max = SqlDataResult.DataReader.GetInt64(0);
				} );

				SqlRequest.Execute(Source);
			}

			/// <summary>
			/// With an error nothing is reset. On success the sale returns to a blank waiting
			/// state, with _MaxNDebit as the proposed number.
			/// </summary>
			public void MaxTraitmentCompletion(DesignProgress.Traitment Source , System.Exception Error, ref bool ExceptionHandled)
			{
				if (Error == null)
				{
					Owner._MaxNDebit = max;
					Owner._DebitEncours = null;
					// The promo is given the now-null debit so it no longer refers to the previous
					// sale.
					Owner._Promo.SetDebit(Owner._DebitEncours);
					Owner._Verrou = false;

					Owner.InfoVente.No_Caissier = "";
					Owner.InfoVente.Vendeur = null;
					Owner.InfoVente.Membre = null;
					Owner.InfoVente.Carte = null;
					Owner.InfoVente.OComptes = null;
					Owner.InfoVente.OBons = null;
					// Both lists get new empty collections. Their items are cleared and they are
					// regenerated below so the grid matches the empty data.
					Owner._FenetreVente.ListDetvte.ClassWrites = new GestionBase.ClassWrite.TDetVtes();
					Owner._FenetreVente.ListReglement.ClassWrites =  new GestionBase.ClassWrite.TModRegs();

					Owner._FenetreVente.ControlRecherche.Enabled = false;		
					
					Owner._FenetreVente.ControlCaissier.Enabled = false;		
					Owner._FenetreVente.ControlCaissier.ResetObject();

					Owner._FenetreVente.ControlNDebit.Enabled = true;
					Owner._FenetreVente.RechercheParListeDebit.Enabled = true;
				
					Owner._FenetreVente.ListDetvte.Items.Clear();
					Owner._FenetreVente.ListReglement.Items.Clear();
					Owner._FenetreVente.ValeurNDebit = Owner._MaxNDebit;
					Owner._FenetreVente.ValeurCaissier = "";
					
					// InitNewDebit is called after ValeurNDebit is set, with the same number.
					Owner._FenetreVente.InitNewDebit(Owner._MaxNDebit);

					Owner._FenetreVente.ControlTicket.Enabled = false; 
					Owner._FenetreVente.ListDetvte.SaisieBox = false;
					Owner._FenetreVente.ListReglement.SaisieBox = false;

					Owner._FenetreVente.ListDetvte.GeneListeNonThread();
					Owner._FenetreVente.ListReglement.GeneListeNonThread();

					Owner.InformationHtml();

					// The phase is stored first and then passed to the window, so
					// ChangementDePhase sees EnAttente.
					Owner._PhaseDeVente = PhaseDeVente.EnAttente;
					Owner._FenetreVente.ChangementDePhase(Owner._PhaseDeVente);

					if(Owner._FenetreVente.Diaporama != null)
						Owner._FenetreVente.Diaporama.NoDiaporama = 0;
					GestionAfficheur.AfficheurEnCours.ModeVente = false;
					Owner._FenetreVente.ControlNDebit.Focus();

					// When ValiderLeCodeDebit is set, a Tab keystroke goes to the focused debit
					// field, as if the proposed number had been confirmed. This is why Focus is
					// called just before.
					if (Owner.InfoVente.OptionsVente.ValiderLeCodeDebit)
						SendKeys.Send("{Tab}");
				}
			}
		}

		/// <summary>
		/// Loads the seller whose code is in InfoVente.No_Caissier and then opens the sale phase.
		/// </summary>
		private sealed class VendeurEtat
		{
			public LVendeur Vendeur;
			public OVentes Owner;

			public void VendeurTraitment(DesignProgress.Traitment Source, ProgressStats Stats)
			{
				RepGestionSQL.SQLDirectReader SqlRequest = new RepGestionSQL.SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions);

				SqlRequest.RawTraitement += new RepGestionSQL.SQLDirectReader.RawTraitementEventHandler( delegate ( RepGestionSQL.SQLDirectReader Reader )
										{
											Vendeur = GestionBase.ClassWrite.LVendeur.CreateOnVendeur(Owner.InfoVente.No_Caissier,Reader);
										} );

				SqlRequest.Execute(Source);
			}

			/// <summary>
			/// On success, when not EnModif, a fresh empty debit is built and the entry controls
			/// are enabled. In EnModif the existing _DebitEncours is kept and must already be set,
			/// because SetVendeur below dereferences it.
			/// </summary>
			public void VendeurTraitmentCompletion(DesignProgress.Traitment Source , System.Exception Error, ref bool ExceptionHandled)
			{
				if (Error == null)
				{
					Owner.InfoVente.Vendeur = this.Vendeur;
					Owner.InfoVente.No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;

					if (!Owner.EnModif)
					{
						// The new debit is built with the same header fields and update options
						// used when an existing debit is loaded.
						Owner._DebitEncours =  new TLigVte(
										new  TLigVte.TInfoEntete(Owner.InfoVente.Date_Vte,
										Owner.InfoVente.No_Magasin,
										Owner.InfoVente.Caisse,
										Owner.InfoVente.Code_Magasin,
										LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil	),
										new TLigVte.TOptionMaj(
										quaveZa.ParamVente.OptionVente.MajAuto,
										quaveZa.ParamVente.OptionVente.Negatif,
										Parametre.CurrentUser.Params.Comportement.RbRemise,
										Parametre.CurrentUser.Params.Comportement.DateDActivation,
										Parametre.CurrentUser.Params.Comportement.TailleDecimal));
						Owner._Promo.SetDebit(Owner._DebitEncours);
						// Lieur and the entry number are applied before CompteurAZero resets the
						// debit's counters.
						Owner.Lieur(Owner._DebitEncours);
						Owner._DebitEncours.No_EntVte = Owner.InfoVente.No_EntVte;
						Owner._DebitEncours.CompteurAZero();
						Owner._DebitEncours.CarteActive = true;
						Owner._FenetreVente.ActivationCarte.Checked = false;
						Owner.InfoVente.MinPoint = 0;

						Owner._FenetreVente.ControlRecherche.Enabled = true;
						Owner._FenetreVente.ControlNote.Enabled = true;
						Owner._FenetreVente.ControlTicket.Enabled = true;
						Owner._FenetreVente.ControlCaissier.Enabled = false;
						Owner._FenetreVente.ValeurRecherche="";
						Owner._FenetreVente.ControlRecherche.Focus();
					
						Owner._FenetreVente.ListDetvte.SaisieBox = true;
						Owner._FenetreVente.ListReglement.SaisieBox = true;
					}

					// The debit gets the result of Clone rather than the same reference stored in
					// InfoVente.Vendeur.
					Owner._DebitEncours.SetVendeur((LVendeur)this.Vendeur.Clone());
					Owner.AfficheDebit(Owner._DebitEncours);
					
					
					Owner._PhaseDeVente = PhaseDeVente.Vente;
					Owner._FenetreVente.ChangementDePhase(Owner._PhaseDeVente);
			
					// Sends Alt+A to the active window once the sale phase is displayed.
					SendKeys.Send("%a");
				}
				
			}
		}
		
		#endregion

		#region Mode de Reglement
		/// <summary>
		/// Carries the owning sale and the list edit event into the card lookup.
		/// </summary>
		private sealed class EditEtat
		{
			public OVentes Owner;
			public Listes.EventArgsEdit e;
		}

		/// <summary>
		/// Holds the payment line that the found card is attached to or removed from.
		/// </summary>
		private sealed class ModRegEtat
		{
			public TModReg ModReg;
		}

		private sealed class CodeEtat
		{
			public string code;
		}

		/// <summary>
		/// Looks up a card by code for a payment line and validates it for reloading.
		/// </summary>
		private sealed class CarteEtat
		{
			public CodeEtat CodeScope;
			public ModRegEtat ModRegScope;
			public EditEtat EditScope;
			public TCP_Carte carte;

			public void CarteTraitment(DesignProgress.Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader rq = new SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions);

				rq.RawTraitement += new SQLDirectReader.RawTraitementEventHandler( delegate ( SQLDirectReader Reader )
								 {
									 // Finds the card whose code is in CodeScope.code. If none is
									 // found, carte stays null for the completion.
									 carte = GestionBase.ClassWrite.TCP_Carte.CreateCP_CarteCode(CodeScope.code,Reader);
								 } );

				rq.Execute(Source);
			}

			public void CarteTraitmentCompletion(DesignProgress.Traitment Source , System.Exception Error, ref bool ExceptionHandled)
			{
				// The card is attached to the payment line before any check, so a rejected card
				// has been set on a line that is then removed.
				if (Error == null && carte != null)
				{
					ModRegScope.ModReg.SetCP_Carte(carte);

					OptionCP param = carte.CP_Param.OptionCarte;
					// Not rechargeable or never sold form one check. Not yet valid or expired form
					// a separate one, so a card can fail both. Each failure shows a message,
					// removes the payment line and sends Alt+A.
					if ( !param.Rechargeable )
					{
						MessageBox.Show( EditScope.Owner._FenetreVente.GetForm() , LoadPack.Translate("Cette carte n'est pas rechargeable") , LoadPack.Translate("Erreur de saisie") , MessageBoxButtons.OK , MessageBoxIcon.Error );
						EditScope.Owner._DebitEncours.SuppressionReglement(ModRegScope.ModReg);
						SendKeys.Send("%a");
					}
					else if ( !carte.Vendue )
					{
						MessageBox.Show( EditScope.Owner._FenetreVente.GetForm() , LoadPack.Translate("Cette carte n'a jamais été vendue. Elle ne peut pas être rechargée") , LoadPack.Translate("Erreur de saisie") , MessageBoxButtons.OK , MessageBoxIcon.Error );
						EditScope.Owner._DebitEncours.SuppressionReglement(ModRegScope.ModReg);
						SendKeys.Send("%a");
					}

					// A card dated after the sale date cannot be reloaded.
					if (carte.Date_Depart > EditScope.Owner.InfoVente.Date_Vte )
					{
						MessageBox.Show( EditScope.Owner._FenetreVente.GetForm() , LoadPack.Translate("Cette carte n'est pas encore valide. Elle ne peut pas être rechargée") , LoadPack.Translate("Erreur de saisie") , MessageBoxButtons.OK , MessageBoxIcon.Error );
						EditScope.Owner._DebitEncours.SuppressionReglement(ModRegScope.ModReg);
						SendKeys.Send("%a");
					}
					else if (carte.Date_Validite != System.DateTime.MinValue && carte.Date_Validite < EditScope.Owner.InfoVente.Date_Vte && !param.RecalculValidite )
					{
						MessageBox.Show( EditScope.Owner._FenetreVente.GetForm() , LoadPack.Translate("Cette carte n'est plus valide et ne peut pas être rechargée") , LoadPack.Translate("Erreur de saisie") , MessageBoxButtons.OK , MessageBoxIcon.Error );
						EditScope.Owner._DebitEncours.SuppressionReglement(ModRegScope.ModReg);
						SendKeys.Send("%a");
					}
					// After the checks, editing returns to the amount cell of the same line.
					EditScope.Owner._FenetreVente.ListReglement.EditCase(EditScope.e.Ligne,EditScope.Owner._FenetreVente.Montant.PosIndex); // focus
					return;
				}
				// Reached on an error or when no card was found. Only the message is shown, and
				// the payment line is left in place.
				MessageBox.Show( EditScope.Owner._FenetreVente.GetForm() , LoadPack.Translate("Aucune carte de trouvée.\nPour sortie de ce champ de saisie taper \"ab\".") , LoadPack.Translate("Erreur de saisie") , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		#endregion

	}
}
