/*
 * Represents one lienfourmarque link between a No_Marque and a No_Fournisseur. The two-argument
 * constructor fills both and flags _Modifier; InstructionWrite always builds one InstInsLien with
 * both values, keeps it in _Instruction and returns it alone, whether or not _Modifier is set.
 */
namespace GestionBase.ClassWrite
{
	using RepGestionSQL;
	using RepGestionBase.Replication;
    using TemplateObjet;

	public class TLienFourMarque : TClassWrite
	{
		internal string _I_No_Marque = "";
		internal string _C_No_Fournisseur = "";
		
		public string No_Marque
		{
			get {return _I_No_Marque;}
		}

		public string No_Fournisseur
		{
			get {return _C_No_Fournisseur;}
		}
		
		public TLienFourMarque()
		{}

		public TLienFourMarque (string No_Interne, string No_Fournisseur) :this()
		{
			_I_No_Marque = No_Interne;
			_C_No_Fournisseur = No_Fournisseur;
			_Modifier = true;
		}
		
		public override Instructions InstructionWrite ()
		{
			AutoClean ();
			Instructions _Instructions = new Instructions ();
			_Instruction = new InstInsLien ("lienfourmarque",
				new Field[] { new Field ("No_Marque", _I_No_Marque),
				new Field ("No_Fournisseur", _C_No_Fournisseur) });
			_Instructions.Add (_Instruction);
			return _Instructions;
		}
	}
}
