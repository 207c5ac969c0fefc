/*
 * TContactMarque extends AContact with a No_Marque number, stored as given, and TContactMarques is
 * a plain collection of them. CreateContactMarque reads one row by no_contactmarque, doubling
 * single quotes in the id.
 */
namespace GestionBase.ClassWrite
{
	using RepGestionSQL;
	using RepGestionBase.Replication;
    using TemplateObjet;
    using GestionBase.ClassWrite.StuctureTable;

	public class TContactMarques : TClassWrites<TContactMarque>
	{
        
	}
	
	public class TContactMarque : AContact
	{
		internal string _I_No_ContactMarque = "";
		internal string _C_No_Marque = "";
		
		public string No_Marque
		{
			get {return _C_No_Marque;}
			set
			{
				if ( _C_No_Marque != value )
				{
					_C_No_Marque = value;
					_Modifier = true;
				}
			}
		}

		public TContactMarque()
		{
			// Set in the constructor, so the inherited _Pays object already has the CPAYS alias
			// when Read runs.
			_Pays.AliasTable = "CPAYS";
		}
	
	    public static TContactMarque CreateContactMarque (string No_ContactMarque, SQLDirectReader Source)
		{
			TContactMarque _TT = new TContactMarque ();
            _TT.Traitment = Source;
			_TT.Read("contactmarque.no_contactmarque = '" + (No_ContactMarque ?? "").Replace("'", "''") + "'");
			return _TT;
		}
	}
}
