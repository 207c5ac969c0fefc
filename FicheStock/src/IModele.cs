using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;

namespace FicheStock
{
	/// <summary>
	/// Place des informations du modèle courant dans le tableau InfoCurrentModele de la fiche
	/// stock (FSMere) que lit IModele.ModifInfo.
	/// </summary>
	public enum InfoModele
	{
		NoModele = 0,
		Niv1,
		Niv2,
		Niv3,
		NoRFS,
		NoMarque,
		Saison,
		NoCollection,
		ModelLib,
		CriterionLib,
		Niv4
	}

	/// <summary>
	/// Bandeau d'informations du modèle en tête des onglets de la fiche stock et des fiches
	/// qui s'y accrochent (055, 064) : code et libellés, niveaux, marque, saison, collection, RFS.
	/// </summary>
	public class IModele : MelnoBex.VUserControl
	{
		private readonly Label _LabelModele = new Label();
		private readonly Label _LabelNiveaux = new Label();
		private readonly Label _LabelDivers = new Label();
		private string[] _Infos = new string[11];

		public IModele()
		{
			Label[] labels = { _LabelModele, _LabelNiveaux, _LabelDivers };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].AutoSize = false;
				labels[i].Location = new Point(2, 2 + i * 16);
				labels[i].Size = new Size(600, 16);
				labels[i].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
				this.Controls.Add(labels[i]);
			}
			_LabelModele.Font = new Font(this.Font, FontStyle.Bold);
			this.Size = new Size(604, 52);
		}

		/// <summary>
		/// La liste des modèles dont viennent les informations.
		/// </summary>
		public Browse.Browse BrowseRef { get; set; }

		public string CodeModele
		{
			get { return _Info(InfoModele.NoModele); }
		}

		public void ModifInfo(string[] InfoCurrentModele)
		{
			_Infos = InfoCurrentModele ?? new string[11];
			_LabelModele.Text = NomDuModele() + "  " + _Info(InfoModele.ModelLib);
			_LabelNiveaux.Text = string.Join(" / ", new string[] { _Info(InfoModele.Niv1), _Info(InfoModele.Niv2), _Info(InfoModele.Niv3), _Info(InfoModele.Niv4) });
			_LabelDivers.Text = LoadPack.StringFormat("Marque : {0}  Saison : {1}  Collection : {2}  RFS : {3}", _Info(InfoModele.NoMarque), _Info(InfoModele.Saison), _Info(InfoModele.NoCollection), _Info(InfoModele.NoRFS));
		}

		/// <summary>
		/// Code du modèle et libellé du critère, le titre des listes des onglets.
		/// </summary>
		public string NomDuModele()
		{
			return (_Info(InfoModele.NoModele) + " " + _Info(InfoModele.CriterionLib)).Trim();
		}

		private string _Info(InfoModele Index)
		{
			return (int)Index < _Infos.Length ? (_Infos[(int)Index] ?? "") : "";
		}
	}
}
