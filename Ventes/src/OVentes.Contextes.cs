using System.Windows.Forms;
using GestionBase.ClassWrite;

namespace Ventes
{
	public partial class OVentes
	{
		/// <summary>
		/// Context of the reload of a sale by its number (DebitTraitment, then
		/// DebitTraitmentCompletion on the screen): the engine, the sale number asked, the control
		/// that gets the focus back and the sale read.
		/// </summary>
		private sealed partial class ac
		{
			public OVentes gd;
			public long Demande;
			public Control Control;
			public TLigVte ligvte;
		}
	}
}
