using System.Windows.Forms;

namespace RenraLix
{
	/// <summary>
	/// Description résumée de AvRechFilePlus.
	/// </summary>
	public class AvRechFilePlus : AvRechFile
	{
		#region Constructeur
		public AvRechFilePlus()
		{
		}
		#endregion

		#region Accesseur

		public delegate void	HandlerPlusPressed();
		public	event	HandlerPlusPressed	PlusPressed;
		#endregion

		#region Code généré par le Concepteur de composants
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region ProcessCmdKey
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{				
			// Only the numeric keypad plus matches Keys.Add. The key is consumed even with no
			// subscriber, so it is never typed into the box.
			if (keyData == Keys.Add)
			{
				if (PlusPressed != null)
				{
					PlusPressed();
				}

				return	true	;
			}
			
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#endregion
	}
}
