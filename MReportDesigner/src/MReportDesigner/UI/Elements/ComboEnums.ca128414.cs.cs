/*
 * Offers a fixed drop-down list of enumeration types, each shown under a French label, and exposes
 * the choice as a Type. The constructor fills the list once. SelectedType reads the Type of the
 * chosen entry, or selects the entry that matches a given Type.
 */
using System;
using MelnoBex;
using VReport.Constantes;
using VReport.Configuration;
using RepCommon;

namespace MReportDesigner.UI.Elements
{
	public class ComboEnums : MelnoBex.VComboBox
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Pairs an enum type with its display label; ToString supplies the text the combo box
		/// shows.
		/// </summary>
		private class EnumsElement
		{
			public Type TypeEnum;
			public string Txt;
			public EnumsElement(Type TypeEnum, string Text)
			{
				this.TypeEnum = TypeEnum;
				this.Txt = Text;
			}
			public override string ToString()
			{
				return Txt;
			}
		}

		#region constructions
		public ComboEnums()
		{
			InitializeComponent();
			// Users can only pick from the listed entries, so every selected item is an
			// EnumsElement.
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			this.Items.Add(new EnumsElement(typeof(Months), "Mois"));
			this.Items.Add(new EnumsElement(typeof(DaysOfWeeks), "Jours de la semaine"));
			this.Items.Add(new EnumsElement(typeof(TType_Bon), "Type de bons"));
			this.Items.Add(new EnumsElement(typeof(RepCommon.TypeCde), "Type de commande"));
			this.Items.Add(new EnumsElement(typeof(TypeMvt), "Type de mouvement"));
			this.Items.Add(new EnumsElement(typeof(TypeTra), "Type de transfert"));
			this.Items.Add(new EnumsElement(typeof(TTypeVente), "Type de vente"));
			this.Items.Add(new EnumsElement(typeof(TypeMag), "Type de magasin"));
			this.Items.Add(new EnumsElement(typeof(Sexe), "Sexe"));
			this.Items.Add(new EnumsElement(typeof(StatutEcheance), "Statut de l'échéance"));
			this.Items.Add(new EnumsElement(typeof(TypeVteCloture), "Verrou"));
			this.Items.Add(new EnumsElement(typeof(MagasinTailles), "Tailles de magasin"));
			this.Items.Add(new EnumsElement(typeof(MagasinSituationsGeo), "Situations géographiques de magasin"));
		}
		#endregion
		#region Commodités
		public Type SelectedType
		{
			get
			{
				if (this.SelectedItem == null)
					return null;
				return (this.SelectedItem as EnumsElement).TypeEnum;
			}
			set
			{
				// Clearing first means a Type that is not in the list, or null, leaves nothing
				// selected. Otherwise the first entry holding the same Type object is chosen.
				this.SelectedItem = null;
				foreach (EnumsElement elt in this.Items)
				{
					if (value == elt.TypeEnum)
					{
						this.SelectedItem = elt;
						break;
					}
				}
			}
		}
		#endregion

		#region Code généré par le Concepteur de composants
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
