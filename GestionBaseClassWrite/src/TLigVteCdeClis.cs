/*
 * Links a sales line to a customer order. TLigVteCdeCli holds the order number and the line
 * number, and each setter marks the object modified only when the value differs. InstructionWrite
 * turns the pair into one order-update instruction, and TLigVteCdeClis is the collection of these
 * links.
 */
using System.Collections.Generic;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    public class TLigVteCdeClis:TClassWrites<TLigVteCdeCli>
    {
        public TLigVteCdeClis()
        {
        }
    }
    /// <summary>
    /// Ties a sales line to a customer order.
    /// </summary>
    public class TLigVteCdeCli : TClassWrite
    {
    	internal string _I_No_Si_EntCdeCli = "";
    	internal string _C_No_LigVte = "";
    	
    	public string No_Si_EntCdeCli
    	{
    		get
    		{
    			return _I_No_Si_EntCdeCli;
    		}
    		set
    		{
    			// Compared exactly, without lower-casing, so a change of case alone marks the link
    			// modified.
    			if(_I_No_Si_EntCdeCli != value) 
    			{
    				_Modifier = true;
    				_I_No_Si_EntCdeCli = value;
    			}
    		}
    	}
    	public string No_LigVte
    	{
    		get
    		{
    			return _C_No_LigVte;
    		}
    		set
    		{
    			if(_C_No_LigVte != value) 
    			{
    				_Modifier = true;
    				_C_No_LigVte = value;
    			}
    		}
    	}
    	/// <summary>
    	/// Always returns a single order update, whether or not anything changed.
    	/// </summary>
    	public override Instructions InstructionWrite()
    	{
    		AutoClean();
    		Instructions List = new Instructions();

    		_Instruction = new InstMajCdeCli(_I_No_Si_EntCdeCli, _C_No_LigVte);
    		List.Add(_Instruction);
    		return List;
    	}

    }
}
