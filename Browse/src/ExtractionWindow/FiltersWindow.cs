using System.Drawing;
using System.Windows.Forms;

using Filters;

namespace ExtractionWindow
{
	/// <summary>
	/// Fenêtre d'édition des filtres d'un composant du poste client (_ExtractComponent) ; à sa
	/// fermeture, l'appelant relit le filtre du composant (ApresParentReactive).
	/// </summary>
	public class FiltersWindow : ObnoTor.VForm
	{
		/// <summary>
		/// Composant de filtre édité par la fenêtre.
		/// </summary>
		public FilterComponent _ExtractComponent;

		private readonly FiltersControl _FiltersControl = new FiltersControl();

		public FiltersWindow()
		{
			_ExtractComponent = new FrontEndFilterComponent();
			_FiltersControl.Dock = DockStyle.Fill;
			_FiltersControl.ExtractComponent = _ExtractComponent;
			Controls.Add(_FiltersControl);
			ClientSize = new Size(520, 400);
			Text = LoadResources.LoadPack.Translate("Filtres");
		}

		/// <summary>
		/// Edite les filtres du composant donné (034 EtiquetteClient).
		/// </summary>
		public FiltersWindow(FilterComponent ExtractComponent) : this()
		{
			_ExtractComponent = ExtractComponent;
			_FiltersControl.ExtractComponent = ExtractComponent;
		}
	}
}
