/*
 * Declares TCritCode and its typed collection TCritCodes. A TCritCode holds a code number, a
 * libtaille number and a critmod number, plus an attached CCode. The three number properties are
 * internal and set _Modifier only on a real change.
 */
namespace GestionBase.ClassWrite
{
	public class TCritCodes : TClassWrites<TCritCode>
	{
		public TCritCodes()
		{
		}
	}

	public class TCritCode : TClassWrite
	{
		internal string _I_No_Code = "";

		internal string _C_No_LibTaille;
		internal string _C_No_CritMod;


		internal CCode _CCode = new CCode();

		public CCode CCode
		{
			get
			{
				return _CCode;
			}
		}
		internal string No_Code
		{
			get
			{
				return _I_No_Code;
			}
			set
			{
				if(_I_No_Code != value) {
					_I_No_Code = value;
					_Modifier = true;
				}
			}
		}
		internal string No_LibTaille
		{
			get
			{
				return _C_No_LibTaille;
			}
			set
			{
				if(_C_No_LibTaille != value) {
					_C_No_LibTaille = value;
					_Modifier = true;
				}

			}
		}
		internal string No_CritMod
		{
			get
			{
				return _C_No_CritMod;
			}
			set
			{
				if(_C_No_CritMod != value) {
					_C_No_CritMod = value;
					_Modifier = true;
				}
			}
		}
	}
}
