using System;
using System.Collections.Generic;
using ObnoTor;
using System.Windows.Forms;
using Browse;
using System.Xml.Serialization;
using TemplateObjet;
namespace PlanAchat
{
	public partial class SaisiePLan : ObnoTor.VForm
	{
		#region Code gerant l'affichage avec les fleches
		//Code du bouton fleche bas : il met en dessous le frame suivant
		private void vDown_Click( object sender, EventArgs e )
		{
			//Si le focus est dans le 1er panel
			if ( vSplitContainer1.Panel1.ContainsFocus )
			{
				List<BrowseRetract> ll = _ListConstruction();

				if ( ll.Count > 1 )
				{
					// The loop stops before index 0, so the first entry in the list is never moved
					// and a click with it focused does nothing.
					for ( int i = ll.Count - 1; i > 0; i-- )
					{
						if ( ll[i].Focused )
						{
                            // The focused list takes the child index of the entry before it, and
                            // the other controls shift to make room.
                            int seconde = vSplitContainer1.Panel1.Controls.GetChildIndex(ll[i - 1]);
                            vSplitContainer1.Panel1.Controls.SetChildIndex( ll[i], seconde );
							//Je met le panel 1 à jour
						    vSplitContainer1.Panel1.Update();
						    // Only the first focused entry found is moved, so each click moves it
						    // one step.
						    return;
						}
					}
				}
			}
		}
		#endregion

		#region Fonction serialisation de visible
		public class Serial_Visible : SerializableXml<Serial_Visible>
		{
			public List<bool> Visible;

			public Serial_Visible( List<bool> Visible )
			{
				this.Visible = Visible;
			}

			/// <summary>
			/// XmlSerializer needs a parameterless constructor, and Visible starts empty rather
			/// than null.
			/// </summary>
			public Serial_Visible()
			{
				Visible = new List<bool>();
			}
		}
		#endregion

		//Interception des touches + et - pendant la saisie
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
		{
			if ( _ActiveSaisie )
			{
				switch ( ( int )keyData )
				{
					// keyData carries modifier bits, so a Shift or Ctrl combination gives another
					// value and goes to default handling.
					case 107: //test de la touche +
						vSuivant.PerformClick();
						return true;
					case 109: //test de la touche -
						vPrecedent.PerformClick();
						return true;
				}
			}

			return base.ProcessCmdKey( ref msg, keyData );
		}

		//double les apostrophes d'une valeur inseree dans une condition SQL
		private static string EchapperSql( object valeur )
		{
			// A null value becomes an empty string, and doubled quotes keep the value inside the
			// SQL literal.
			return valeur == null ? "" : valeur.ToString().Replace( "'", "''" );
		}

		#region Gestion des changements de sélections
		//quand un code rayon est bien sélectionné
		private void bRayon_EvChangeSelection( object sender, EventArgs e )
		{
			//si un rayon a bien été sélectionné
			if ( bRayon.SelectValide() )
			{
				//Selon qu'un seul ou tous
				if ( bRayon.TotalList )
				{
					// Only the first visible list is reloaded.
					if ( bFamille.Visible )
					{
						//pas de conditions sur famille autrement dit toutes les familles de ce rayon
						bFamille.SqlAddWhere = "";
						//on charge la liste
						bFamille.GeneListe();
					}
					else if ( bRfs.Visible )
					{
						//pas de conditions sur RFS autrement dit toutes les refs de ce rayon
						bRfs.SqlAddWhere = "";
						bRfs.GeneListe();
					}
				}
				else
				{
					//si on n'a selectionne qu'un seul rayon il faut des familles uniquement de ce rayon
					//dans la liste des familles
					if ( bFamille.Visible )
					{
						// The old selection is cleared before the new department filter is applied
						// and the list reloads.
						bFamille.Selected = -1;
						bFamille.SqlAddWhere = string.Format( "f.no_rayon = '{0}'", EchapperSql( bRayon.ChampDeReference ) );
						bFamille.GeneListe();
					}
					else if ( bRfs.Visible )
					{
						bRfs.Selected = -1;
						bRfs.SqlAddWhere = string.Format( "f.no_rayon = '{0}'", EchapperSql( bRayon.ChampDeReference ) );
						bRfs.GeneListe();
					}
				}
			}
			else //si la selection n'est pas valide
			{
				// Both dependent lists are emptied, whether visible or not.
				bFamille.ClearList();
				bRfs.ClearList();
			}
		}

		//evenement quand la selection change sur une famille
		private void bFamille_EvChangeSelection( object sender, EventArgs e )
		{
			if ( bFamille.SelectValide() )
			{
				if ( bFamille.TotalList )
				{
					if ( bRfs.Visible )
					{
						bRfs.SqlAddWhere = "";
						bRfs.GeneListe();
					}
				}
				else
				{
					if ( bRfs.Visible )
					{
						bRfs.Selected = -1;
						bRfs.SqlAddWhere = string.Format( "f.no_famille = '{0}'", EchapperSql( bFamille.ChampDeReference ) );
						bRfs.GeneListe();
					}
				}
			}
			else
			{
				bRfs.ClearList();
			}
		}
		#endregion
	}
}
