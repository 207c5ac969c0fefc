using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GestionBase.ClassWrite;

namespace FicheStock.Modele
{
	/// <summary>
	/// Onglet photo du modèle (TabFormPhoto) : une tuile BlockPhoto par critère (variante) du
	/// modèle, avec le libellé du critère et sa série de photos (no_sequencephoto).
	/// </summary>
	public class ListePhoto : FlowLayoutPanel
	{
		private readonly List<BlockPhoto> _ListeSelect = new List<BlockPhoto>();

		public ListePhoto()
		{
			this.AutoScroll = true;
		}

		public void CalculListePhoto(TCritMods CritMods)
		{
			this.SuspendLayout();
			foreach (Control c in this.Controls)
			{
				if (c is BlockPhoto)
					((BlockPhoto)c).Close();
			}
			this.Controls.Clear();
			_ListeSelect.Clear();
			if (CritMods != null)
			{
				foreach (TCritMod CritMod in CritMods)
				{
					BlockPhoto Block = new BlockPhoto(_ListeSelect, CritMod);
					Block.Libelle = CritMod.Libelle;
					Block.No_SequencePhoto = CritMod.No_SequencePhoto;
					this.Controls.Add(Block);
				}
			}
			this.ResumeLayout();
		}
	}
}
