/*
 * Grid of in-memory DonneeBanque payments, with a check box on the date plus store, type, bank,
 * client name, first name, amount and note. AppelLigneParLigne fills each row from its object. The
 * edit and check-box handlers write changes back onto that object and set both its Modif flag and
 * the grid's _Modif flag. Both constructors call InitializeComponent before init, because init
 * configures the column headers that InitializeComponent creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Listes;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using RenraLix;
using RepCommon;

namespace GestionVte.RemiseBanque
{
	internal partial class BRemiseBanque : BrowseMem<DonneeBanque>
	{
		
		public BRemiseBanque() 
		{
			this.InitializeComponent();
			init();
		}

		public BRemiseBanque(IContainer container) 
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			
			InitializeComponent();
			init();
		}
		
		private void init() 
		{
			bMontant.procStyle = ProcedureFormatage.PPrix;
			bType.procStyle = _Transform;
			bType.FormatChamp = ColumnCasing.Code;
			
			bBanque.procStyle = _Transform2;
			bBanque.FormatChamp = ColumnCasing.Code;
			
			bNom.procStyle = _Transform2;
			bNom.FormatChamp = ColumnCasing.Code;
			
			Browse.AutoFormat.ForceFormat(bMagasin, Browse.FormatHeaderType.Magasin);
			
			// The bank search is added first and the member search second, both in creation mode.
			AvRechFile r = new AvRechFile();
			r.TableToUse = AvRechFile.table.Banque;
			r.ModeCreation = true;
			ControlSaisies.Add(new AvRControlSaisie(r));
			
			AvRechFile r2 = new AvRechFile();
			r2.TableToUse = AvRechFile.table.Membre;
			r2.ModeCreation = true;
			ControlSaisies.Add(new AvRControlSaisie(r2));
			
			AppelLigneParLigne += new TAppelLigneParLigne(BRemiseBanque_AppelLigneParLigne);
			ValideChampSaisie += new BListView.PEdit(BRemiseBanque_ValideChampSaisie);
			EvColonneEdit += new BListView.PEdit(BRemiseBanque_EvColonneEdit);
			EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(BRemiseBanque_EvCheckBoxChange);
			
			if(!Parametre.Params.DesignMode)
			{
				bDate.CheckBox = true;
			}
		}
		
		/// <summary>
		/// The check state is stored inverted in NotEdit: an unchecked date gives NotEdit true, and
		/// AppelLigneParLigne reads it back when it redraws the row; both branches mark the row
		/// modified.
		/// </summary>
		private void BRemiseBanque_EvCheckBoxChange(object sender, EventArgsCheckBox e)
		{
			_Modif = true;
			
			foreach(BListViewItem Ligne in e.Items)
			{
				DonneeBanque Donnee = (DonneeBanque)GetChampDeReference(Ligne);
				
				if(Ligne.data[0].Check == CheckState.Unchecked)
				{
					Donnee.NotEdit = true;
					Donnee.Modif = true;
				}
				else
				{
					Donnee.NotEdit = false;
					Donnee.Modif = true;
				}
			}
		}
		
		/// <summary>
		/// The first name is editable only when the name cell has no member code: code "" or "0"
		/// allows the edit, while a row linked to a member, for example code "152", refuses it.
		/// </summary>
		private void BRemiseBanque_EvColonneEdit(object sender, EventArgsEdit e)
		{
			if(Columns[e.Colonne] == bPrenom)
			{
				string value = (string)((object[])Items[e.Ligne].data[bNom.Index].Donnees)[1];
				
				if(value == "" || value == "0")
				{
					e.Valide = true;
				}
				else
				{
					e.Valide = false;
				}
			}
		}
		
		private void BRemiseBanque_ValideChampSaisie(object sender, EventArgsEdit e)
		{
			BColumnHeader Colone = Columns[e.Colonne];
			DonneeBanque Donnee = (DonneeBanque)GetChampDeReference(e.Ligne);
			ControlSaisie Control = e.ControlSaisie;
			
			if(Colone == bBanque)
			{
				// A "0" code is turned into "" on both the stored and the picked side, so a zero
				// code and an empty code compare equal.
				if(Donnee.No_Banque == "0")
				{
					Donnee.No_Banque = "";
				}
				
				string nombanque = ((string)((object[])Control.Donnee)[0]).Trim().ToLower();
				string nobanque = (string)((object[])Control.Donnee)[1];
				
				if(nobanque == "0")
				{
					nobanque = "";
				}
				
				AvRControlSaisie contSaisie = (AvRControlSaisie)e.ControlSaisie;
				string SaisieTexte = contSaisie.Text.Trim().ToLower();

				// A new code stores the picked bank; with no code, text that differs from the
				// stored name is kept as a free bank name; otherwise nothing changes.
				if(Donnee.No_Banque != nobanque)
				{
					Donnee.No_Banque = nobanque;
					Donnee.NomBanque = nombanque;

					Donnee.Modif = true;
					_Modif = true;
				}
				else if(nobanque == "" && Donnee.NomBanque != SaisieTexte )
				{
					Donnee.No_Banque = "";
					Donnee.NomBanque = nombanque;
					
					Donnee.Modif = true;
					_Modif = true;
				}

			}
			else if(Colone == bNom)
			{
				if(Donnee.No_Membre == "0")
				{
					Donnee.No_Membre = "";
				}
				
				AvRControlSaisie contSaisie = (AvRControlSaisie)e.ControlSaisie;
				
				string nomclient = (string)((object[])Control.Donnee)[1];
				
				if(nomclient == "0")
				{
					nomclient = "";
				}
				
				string SaisieTexte = contSaisie.Text.Trim().ToLower();
				
				// Picking a different member copies the member's lowercased name and first name,
				// pushes the first name into its cell and fixes the control on the chosen code and
				// name.
				if(Donnee.No_Membre != nomclient)
				{
					object[] values = contSaisie.Donnees;
					string nom = ((string)values[0]).Trim().ToLower();
					string prenom = ((string)values[1]).Trim().ToLower();
					
					
					Donnee.No_Membre = nomclient;
					Donnee.Nom = nom;
					Donnee.Prenom =  prenom;
					Donnee.Modif = true;
					
					_Modif = true;
					
					Items[e.Ligne].data[bPrenom.Index].donnee = prenom;
					
					contSaisie.FixeValeur(nomclient,nom);
				}
				else if(nomclient == "" && Donnee.Nom != SaisieTexte )
				{
					Donnee.No_Membre = "";
					Donnee.Nom = SaisieTexte;
					
					Donnee.Modif = true;
					_Modif = true;
				}
			}
			else if(Colone == bPrenom)
			{
				// First-name and note edits are trimmed and lowercased, and they mark the row only
				// when the value really differs.
				string prenom = ((string)Control.Donnee).Trim().ToLower();
				
				if(Donnee.Prenom != prenom)
				{
					Donnee.Prenom = prenom;
					Donnee.Modif = true;
					
					_Modif = true;
				}
			}
			else if(Colone == bNote)
			{
				string note = ((string)Control.Donnee).Trim().ToLower();
				
				if(Donnee.Note != note)
				{
					Donnee.Note = note;
					Donnee.Modif = true;
					
					_Modif = true;
				}
			}
		}
		
		/// <summary>
		/// Cell order follows the designer column order: date, store, {Type, DateDif}, {NomBanque,
		/// No_Banque}, {Nom, No_Membre}, first name, {Montant, Symbole}, note. The slot at
		/// Columns.Count holds the object itself.
		/// </summary>
		private void BRemiseBanque_AppelLigneParLigne(List<DonneeBanque> Liste, DonneeBanque DonneeDansListe, BListViewItem Ligne)
		{
			Ligne.data[0].donnee = DonneeDansListe.Date_Vte;
			
			if(DonneeDansListe.NotEdit)
			{
				Ligne.data[0].Check = CheckState.Unchecked;
			}
			else
			{
				Ligne.data[0].Check = CheckState.Checked;
			}
			
			Ligne.data[1].donnee = new object[] {
				DonneeDansListe.Code_magasin,
				DonneeDansListe.NomMagasin,
				DonneeDansListe.Ville,
				DonneeDansListe.NomSociete
			};
			
			Ligne.data[2].donnee = new object[] {
				DonneeDansListe.Type,
				DonneeDansListe.DateDif
			};
			
			Ligne.data[3].donnee = new object[] {
				DonneeDansListe.NomBanque,
				DonneeDansListe.No_Banque
			};
			
			Ligne.data[4].donnee = new object[] {
				DonneeDansListe.Nom,
				DonneeDansListe.No_Membre
			};
			
			Ligne.data[5].donnee = DonneeDansListe.Prenom;
			
			Ligne.data[6].donnee = new object[] {
				DonneeDansListe.Montant,
				DonneeDansListe.Symbole
			};
			
			Ligne.data[7].donnee = DonneeDansListe.Note;
			
			Ligne.data[Columns.Count].donnee = DonneeDansListe;
		}
		
		private string _Transform(ParamsControl.ParamsValues UserParams, object[] Reader)
		{
			// The enum description is used as a format string: a {0} placeholder in it receives
			// the DateDif date, and a description with no placeholder shows unchanged.
			return string.Format(EnumDescription.ReturnDescription(Reader[0]),(DateTime)Reader[1]);
		}
		
		private string _Transform2(ParamsControl.ParamsValues UserParams, object[] Reader)
		{
			// Uppercases the first element of the cell pair, the bank or client name, for display.
			return ((string)Reader[0]).ToUpper();
		}
	}
}
