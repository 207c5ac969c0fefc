/*
 * Adds one "see this movement" item to a Browse list's context menu, with its text and handler
 * chosen by movement type: order, reception or transfer. Selection changes show or hide the item
 * and record the movement number. The number comes from the row's reference when Index is -1, or
 * from data column Index otherwise. A click creates the matching Mouvements lines class by
 * reflection and loads that number with MagFilter, owned by the list's form.
 */
using System;
using System.Windows.Forms;
using Listes;
using PlugIns;
using MelnoBex;

namespace TelleLio.Lieur
{
	public class LieurMouvements
	{
		private Browse.Browse	_Liste;
		private TypeMouvement	_TypeMvt;
		private int				_Index;
		private VMenuItem		_ItemSeeMvt;

		/// <summary>
		/// Stays empty until a valid row is selected, so an earlier click loads with an empty
		/// number.
		/// </summary>
		private string _No = string.Empty;

		/// <summary>
		/// Passed unchanged to LoadMvt with each click.
		/// </summary>
		public string MagFilter = string.Empty;

		public LieurMouvements(Browse.Browse Liste, TypeMouvement Type, int Index)
		{
			this._Liste = Liste;
			this._TypeMvt = Type;
			this._Index = Index;
			this._ItemSeeMvt = new VMenuItem();
			switch (this._TypeMvt)
			{
				case TypeMouvement.Commande:
					this._ItemSeeMvt.Text = LoadResources.LoadPack.Translate("Voir cette commande");
					this._ItemSeeMvt.Click += new EventHandler(this.seeLigneCde_Click);
					break;
				case TypeMouvement.Reception:
					this._ItemSeeMvt.Text = LoadResources.LoadPack.Translate("Voir cette reception");
					this._ItemSeeMvt.Click += new EventHandler(this.seeLigneRec_Click);
					break;
				case TypeMouvement.Transfert:
					this._ItemSeeMvt.Text = LoadResources.LoadPack.Translate("Voir ce transfert");
					this._ItemSeeMvt.Click += new EventHandler(this.seeLigneTra_Click);
					break;
				default:
					// Any other type throws before the item is added to the menu.
					throw new NotImplementedException(LoadResources.LoadPack.Translate("Type de mouvement non pris en charge !"));
			}
			this._Liste.MBrowse.MenuItems.Add(this._ItemSeeMvt);
			// Puts the item first in the menu.
			this._ItemSeeMvt.Index = 0;
			this._Liste.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(_Liste_SelectedIndexChanged);
		}

		private void _Liste_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this._Liste.SelectValide() == true)
			{
				this._ItemSeeMvt.Visible = true;
				if (this._Index == -1)
					this._No = this._Liste.GetNoReference(this._Liste.SelectedItem).ToString();
				else
					this._No = this._Liste.SelectedItem.data[this._Index].donnee.ToString();
			}
			else
				this._ItemSeeMvt.Visible = false;
		}

		private void seeLigneTra_Click(object sender, System.EventArgs e)
		{
			Type MvtType = Type.GetType("Mouvements.LignesTransfert, Mouvements");
            // The type is found by assembly-qualified name and must implement ILigneMouvement for
            // the cast to succeed.
            ILigneMouvement LigneTrans = (ILigneMouvement)Activator.CreateInstance(MvtType);
			LigneTrans.LoadMvt(_No, MagFilter, this._Liste.FindForm());
		}

		private void seeLigneRec_Click(object sender, System.EventArgs e)
		{
            Type MvtType = Type.GetType("Mouvements.LignesReception, Mouvements");
            ILigneMouvement LigneTrans = (ILigneMouvement)Activator.CreateInstance(MvtType);
			LigneTrans.LoadMvt(_No, MagFilter, this._Liste.FindForm());
		}

		private void seeLigneCde_Click(object sender, System.EventArgs e)
		{
			Type MvtType = Type.GetType("Mouvements.LignesCommande, Mouvements");
            ILigneMouvement LigneTrans = (ILigneMouvement)Activator.CreateInstance(MvtType);
			LigneTrans.LoadMvt(_No, MagFilter, this._Liste.FindForm());
		}
	}
}
