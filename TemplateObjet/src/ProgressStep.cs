using System.ComponentModel;

namespace TemplateObjet
{
	/// <summary>
	/// Etape de progression.
	/// Permet de faire des différentes tache de progression.
	/// </summary>
	public class ProgressStep : System.ComponentModel.Component
	{
		/// <summary>
		/// Defaults give an untitled step with an empty description that is quantifiable.
		/// </summary>
		internal string _t = "";
		internal string _d = "";
		internal bool _q = true;
		
		/// <summary>
		///	Construct une étape de progression.
		/// </summary>
		public ProgressStep()
		{			
		}

		/// <summary>
		/// Construct une étape de progression.
		/// </summary>
		public ProgressStep(string Titre, string Description)
		{
			_t = Titre;
			_d = Description;			
		}

		/// <summary>
		/// Construct une étape de progression.
		/// </summary>
		public ProgressStep(string Titre, string Description, bool Quantifiable)
		{
			_t = Titre;
			_d = Description;			
			_q = Quantifiable;
		}
	
		/// <summary>
		/// These attributes place the three properties under "Progression" in a property grid.
		/// </summary>
		[Category("Progression")]
		[Description("Titre de l'étape de progression")]
		[Browsable(true)]
		public	string	Title
		{
			get { return _t; }
			set { _t = value; }
		}

		[Description("Description de l'étape de progression")]
		[Browsable(true)]
		[Category("Progression")]
		public	string	Description
		{
			get { return _d; }
			set { _d = value; }
		}

		[Description("Etape quantifiable")]
		[Category("Progression")]
		[Browsable(true)]
		public	bool	Quantifiable
		{
			get { return _q; }
			set { _q = value; }
		}
	}
}
