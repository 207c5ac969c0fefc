using System.Windows.Forms;

using ObnoTor;

using logger;

namespace TemplateRecord{
    using Listes;
	/// <summary>
	/// Cette classe est le container d'une interface d'enregistrement.
	/// Elle doit implémenter IBrowseRecordFormTemplateContainer et avoir une propriété IBrowseRecordFormTemplate.
	/// </summary>
	public partial class RecordObjectContainer : VForm, IBrowseRecordFormTemplateContainer
	{
		/// <summary>
		/// Le contenu de la fenêtre.
		/// </summary>
		protected RecordObjectControl Child;


		/// <summary>
		/// Implémentation de IBrowseRecordFormTemplateContainer.
		/// </summary>
		/// <returns>Le contenu de la fenêtre.</returns>
        IBrowseRecordFormTemplate IBrowseRecordFormTemplateContainer.GetContain()
        {
            return Child;
        }


		/// <summary>
        /// Crée une nouvelle instance de la classe <see cref="RecordObjectContainer"/>.
		/// </summary>
		public RecordObjectContainer()
			: base() {
			Init();
			SetCanGetBack(false);
		}

		/// <summary>
        /// Crée une nouvelle instance de la classe <see cref="RecordObjectContainer"/>.
		/// </summary>
		/// <param name="Child">Le contenu de la fenêtre.</param>
		public RecordObjectContainer(RecordObjectControl Child)
			: base()
		{
			this.Child = Child;
			Init();

			try
			{
				this.SuspendLayout();

				// dx and dy are the size of the frame around the docking element. For example, a
				// 300-wide form with a 280-wide element gives dx = 22, so a 500-wide child needs a
				// 522-wide form.
				Control c = GetDockableElement();
				int dx = this.Width - c.Width + 2;
				int dy = this.Height - c.Height + 2;

				// The child is added before the form is resized, so the size used is the child's
				// designed size, not its docked size.
				c.Controls.Add(this.Child);
				this.Size = new System.Drawing.Size(this.Child.Width + dx, this.Child.Height + dy);
				if (!this.Child._IsResizable)
				{
                    this.FormBorderStyle = FormBorderStyle.FixedDialog;
					// A fixed child is held to its current size, which the checks below then turn
					// into matching form limits.
					this.Child.MinimumSize = this.Child.Size;
					this.Child.MaximumSize = this.Child.Size;
                    this.MaximizeBox = false;
					this.MinimizeBox = false;
				}
				else {
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                    this.MaximizeBox = true;
                    this.MinimizeBox = true;
                }
				// A zero width means no minimum. The maximum is tested on its height instead, so a
				// maximum with zero height is ignored.
				if (this.Child.MinimumSize.Width > 0)
				{
					this.MinimumSize = new System.Drawing.Size(this.Child.MinimumSize.Width + dx, this.Child.MinimumSize.Height + dy);
				}
				if (this.Child.MaximumSize.Height > 0)
				{
					this.MaximumSize = new System.Drawing.Size(this.Child.MaximumSize.Width > 0 ? this.Child.MaximumSize.Width + dx : 0, this.Child.MaximumSize.Height + dy);
				}
				// Docking is applied only after the sizes are computed, because Fill would change
				// the child's size to fit the form.
				this.Child.Dock = System.Windows.Forms.DockStyle.Fill;
				// The child's type name is used as the save key, so every window for the same
				// editor type shares it.
				this.NomDeSauveGarde = this.Child.GetType().Name;
			}
			finally
			{
				this.ResumeLayout();
				this.PerformLayout();
			}
		}

		/// <summary>
		/// Permet de définir l'élement à mettre dans le panel.
		/// Cette méthode doit retourner l'objet VForm qui contiendra la fenêtre enfant.
		/// </summary>
		/// <returns>Le container doit retourner this</returns>
		protected internal virtual Control GetDockableElement()
		{
			return this;
		}

		/// <summary>
		/// Initialise le composant.
		/// </summary>
        protected virtual void Init()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Retourne le nom de la classe pour les plugins
		/// </summary>
		/// <returns>Le nom de la classe du contenu</returns>
        protected override string GetNameForPlugin()
        {
            if (Child != null)
                return Child.GetType().ToString();
            else
                return GetType().ToString();
        }

		/// <summary>
		/// Permet de savoir si les données ont changées.
		/// </summary>
		/// <returns>True si les données ont changées.</returns>
        protected override bool ContainHasBeenModified()
        {
            if (Child != null)
                return Child.ContainHasBeenModified();
            else
                return base.ContainHasBeenModified();
        }

		/// <summary>
		/// Implémentation de IBrowseRecordFormTemplateContainer.SetCanGetBack... Ne fait rien.
		/// </summary>
		/// <param name="Value">Non utilisé</param>
		public virtual void SetCanGetBack(bool Value) {

		}

		/// <summary>
		/// Implémentation de IBrowseRecordFormTemplateContainer.GetCanGetBack... Ne fait rien.
		/// </summary>
		/// <returns>Non utilisé. Retourne false.</returns>
		public virtual bool GetCanGetBack() {
			return false;
		}

		/// <summary>
		/// Implémentation de IBrowseRecordFormTemplateContainer.SetTitle
		/// </summary>
		/// <param name="Title">Titre de la fenêtre</param>
		public void SetTitle(string Title)
		{
			this.Text = Title;
		}

		/// <summary>
		/// Implémentation de IBrowseRecordFormTemplateContainer.InitGetBack... Ne fait rien
		/// </summary>
		public virtual void InitGetBack() {
			
		}

		/// <summary>
		/// Implémentation de IBrowseRecordFormTemplateContainer.EnableValider... Ne fait rien.
		/// </summary>
		public virtual void EnableValider() {
			
		}

		/// <summary>
		/// Implémentation de IBrowseRecordFormTemplateContainer.DisableValider... Ne fait rien.
		/// </summary>
		public virtual void DisableValider() {
			
		}

		/// <summary>
		/// Permet de libéré les référence lors de la fermeture du formulaire
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RecordObjectContainer_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The reference is released when the form closes, so ContainHasBeenModified and
			// GetNameForPlugin fall back to the form itself afterwards.
			Child = null;
		}
	}
}
