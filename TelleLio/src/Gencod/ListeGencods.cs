/*
 * Shows a list of TypeGencod items in a BrowseMem list with a SaisieGencod edit control for input.
 * The constructor builds the component container, hooks a per-row callback and registers the edit
 * control. The callback puts order and size label in column 0 and the code in column 1, and keeps
 * the item itself in one extra slot.
 */
using System.Windows.Forms;
using ObnoTor;
using LanveTo;

namespace TelleLio.Gencod
{
	//class qui gere la liste de gencods
	public class ListeGencods:Listes.BrowseMem<TypeGencod>
	{
		#region déclaration variables
		#region déclaration conteneur
		private System.ComponentModel.IContainer components;
		#endregion
		#endregion

		//fonction proc appeller à la destruction
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		[System.ComponentModel.Browsable(false)]
        public SaisieGencod SaisieGencod
		{
			get{return this._SaisieGencod;}
		}
        private SaisieGencod _SaisieGencod = new SaisieGencod();

        public ListeGencods()
        {
            InitializeComponent();
            // Each row the list draws goes through _AppelLigneParLigne, which fills its cells from
            // the matching TypeGencod.
            base.AppelLigneParLigne += new Listes.BrowseMem<TypeGencod>.TAppelLigneParLigne(_AppelLigneParLigne);
            base.ControlSaisies.Add(this._SaisieGencod);
        } 

        private void _AppelLigneParLigne(System.Collections.Generic.List<TypeGencod> Liste, TypeGencod DonneeDansListe, Listes.BListViewItem Ligne)
        {
            Ligne.data[0].donnee = new object[] { DonneeDansListe.Ordre, DonneeDansListe.LibTaille };
            Ligne.data[1].donnee = DonneeDansListe.Gencod;
            // Index Columns.Count lies past the last visible column, so this slot holds the row's
            // TypeGencod object itself rather than a displayed value.
            Ligne.data[this.Columns.Count].donnee = DonneeDansListe;
        }
	}

}
