using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Filters;

using RepGestionBase.Utilitaire.TacheCron;

using RepCommon;
using Parametre;
using MelnoBex;

namespace CronDesigner.LocalControls
{
	public partial class BonEditConfigurator
		: VUserControl
	{
		private Filters.FilterComponent _Filters = null;
		public Filters.FilterComponent Filters {
			get { return _Filters; }
			set {
				_Filters = value;
				if( _Filters != null ) {
					// Collection is marked as a field the filters cannot extract; the collection
					// number is handled through NoCollection instead.
					_Filters.AddImpossibleExtraction(new string[] { "Collection" });
				}
			}
		}

		#region Selection du type de bon
		/// <summary>
		/// Récupération du type de bons édité
		/// </summary>
		public RepCommon.TypeBon TBon {
			get { return uiParamBon1.TypeBon; }
			set {
				try {
					SuspendLayout();

					// Both option groups are hidden first, and only the group matching the new
					// type is shown again below.
					vGroupBoxCde.Visible = false;
					vGroupBoxTra.Visible = false;

					uiParamBon1.TypeBon = value;
					uiBonSelecteur1.TypeBon = value;

					// Keeps the combo in step when the type is set from code, such as in LoadFrom;
					// the combo's own handler then finds the type unchanged and returns.
					avComboBoxEnumTB.SelectedItem = value;

					String TableSearch = "entcde";
					switch (value) {
						case RepCommon.TypeBon.Reception:
							TableSearch = "entmvt";
							if( Filters != null ) {
								Filters.ExcludeId = new List<string>();
								Filters.PreciseTableToUse("magasin", TableSearch);
								Filters.FilterQuery("FROM " + TableSearch );
							}
							break;

						case RepCommon.TypeBon.Commande:
							TableSearch = "entcde";
							vGroupBoxCde.Visible = true;
							if( Filters != null ) {
								Filters.ExcludeId = new List<string>();
								Filters.PreciseTableToUse("magasin", TableSearch);
								Filters.FilterQuery("FROM " + TableSearch );
							}
							break;

						case RepCommon.TypeBon.Transfert:
							TableSearch = "enttra";
							if( Filters != null ) {
								// Transfers involve two stores, so the store field is excluded
								// from the filters instead of being tied to a table as for orders
								// and movements.
								List<string> ExcludedId = new List<string>() { "Magasin" };
								Filters.ExcludeId = ExcludedId;
								Filters.FilterQuery("FROM " + TableSearch );
							}
							vGroupBoxTra.Visible = true;
							break;
					}
				} finally {
					ResumeLayout();
				}
			}
		}

		/// <summary>
		/// Récupération du numéro de la collection
		/// </summary>
		#region NoCollection
		/// <summary>
		/// Quand on maintient une collection de bons on peut demander la 
		/// sélection de tous les bons de la collection par l'utilisation d'un
		/// filtre sur le numéro de collection.
		/// </summary>
		public String NoCollection {
			get { return uiBonSelecteur1.NoCollection; }
			set { uiBonSelecteur1.NoCollection = value; }
		}
		/// <summary>Afficher la section sélection du type de bon</summary>
		public bool SelectTypeBon {
			get { return vGroupBox1.Visible; }
			set { vGroupBox1.Visible = value; }
		}
		#endregion
		#endregion

		#region Selection de !'Standard Format
		/// <summary>
		/// Récupération du standard format utilisé.
		/// </summary>
		public RepCommon.ParamMvtEdition ParamEdition {
			get { return uiParamBon1.ParamEdition; }
			set { uiParamBon1.ParamEdition = value; }
		}
		#endregion

		#region Selection des options de transferts
		/// <summary>
		/// Base TarifHT ou TTC
		/// </summary>
		public bool TraPrixHT {
			get { return vCheckBoxHT.Checked; }
			set { vCheckBoxHT.Checked = value; }
		}

		/// <summary>
		/// Utiliser les prix du magasin de réception
		/// </summary>
		public bool TraPrixRec {
			get { return vCheckBoxRC.Checked; }
			set { vCheckBoxRC.Checked = value; }
		}
		#endregion

		#region TypeEditionBon
		/// <summary>
		/// Type d'édition des bons de commande.
		/// </summary>
		public CronArgsBon.TypeEditionBon TEditionBon {
			get {
				if (TBon != RepCommon.TypeBon.Commande)
					return CronArgsBon.TypeEditionBon.Bon;

				if (vRadioButton1.Checked)
					return CronArgsBon.TypeEditionBon.Bon;

				if (vRadioButton2.Checked)
					return CronArgsBon.TypeEditionBon.Reliquats;

				if (vRadioButton3.Checked)
					return CronArgsBon.TypeEditionBon.Annulation;

				if (vRadioButton4.Checked)
					return CronArgsBon.TypeEditionBon.Reception;

				return CronArgsBon.TypeEditionBon.Bon;
			}
			set {
				// Values outside these four cases leave the radio buttons unchanged.
				switch (value) {
					case CronArgsBon.TypeEditionBon.Annulation:
						vRadioButton3.Checked = true;
						break;

					case CronArgsBon.TypeEditionBon.Bon:
						vRadioButton1.Checked = true;
						break;

					case CronArgsBon.TypeEditionBon.Reception:
						vRadioButton4.Checked = true;
						break;

					case CronArgsBon.TypeEditionBon.Reliquats:
						vRadioButton2.Checked = true;
						break;
				}
			}
		}
		#endregion

		#region Sélection du bôn
		/// <summary>
		/// Récupération des plages de bons sélectionnées.
		/// </summary>
		public CronArgsBon.PlageBon[] SelectedBons {
			get { return uiBonSelecteur1.GetSelection(); }
			set { uiBonSelecteur1.SetSelection(value); }
		}
		#endregion

		#region Constructeur 
		public BonEditConfigurator()
		{
			InitializeComponent();
			avComboBoxEnumTB.Filter( TypeBon.Commande, TypeBon.Reception, TypeBon.Transfert );
		}
		#endregion

		#region Contrôle
		#region Gestion de la sauvegarde du contexte
		/// <summary>
		/// Copies the panel's settings into the job arguments; LoadFrom reads the same fields back.
		/// The reminders' planned delivery dates are not kept: the job does not filter on them.
		/// </summary>
		public void SaveTo( CronArgsBon Args ) {
			Args.NoBons = SelectedBons;
			Args.NoCollection = NoCollection;
			Args.Options = ParamEdition;
			Args.TBon = TBon;
			Args.TEditionBon = TEditionBon;
			Args.TraPrixHT = TraPrixHT;
			Args.TraPrixReception = TraPrixRec;
		}

		public void LoadFrom( CronArgsBon Args ) {
			// TBon must be set first: its setter resets the filters, shows the order or transfer
			// group and passes the type to both sub-controls, so the ranges and layout loaded
			// after it apply to the right document type.
			TBon = Args.TBon;
			SelectedBons = Args.NoBons;
			NoCollection = Args.NoCollection;
			ParamEdition = Args.Options;
			TEditionBon = Args.TEditionBon;
			TraPrixHT = Args.TraPrixHT;
			TraPrixRec = Args.TraPrixReception;
		}
		#endregion

		#region Méthodes privée
		private void vRadioButton2_CheckedChanged(object sender, EventArgs e)
		{
			// Only reminders use the planned delivery dates, so their labels and pickers are
			// enabled only while this button is checked.
			if (vRadioButton2.Checked) {
				vLabel1.Enabled = true;
				vLabel2.Enabled = true;
				vLabel3.Enabled = true;
				avDate1.Enabled = true;
				avDate2.Enabled = true;
			} else {
				vLabel1.Enabled = false;
				vLabel2.Enabled = false;
				vLabel3.Enabled = false;
				avDate1.Enabled = false;
				avDate2.Enabled = false;
			}
		}
		#endregion

		private void BonEditConfigurator_Load(object sender, EventArgs e)
		{
		}

		private void avComboBoxEnumTB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Assigning TBon sets SelectedItem again, which can raise this event once more; the
			// comparison stops that loop.
			if (TBon != (TypeBon)avComboBoxEnumTB.SelectedItem)
				TBon = (TypeBon)avComboBoxEnumTB.SelectedItem;
		}
		#endregion
	}
}
