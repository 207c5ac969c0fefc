/*
 * Binds a search field to the company table. With an empty stored value it sets the field's choice
 * to the fixed number 16384 instead of filling in search text. Otherwise it displays the stored
 * entry through AffichageLibelle.
 */
using System.Collections.Generic;
using TemplateObjet.ParamsControl;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using RenraLix;
using Browse;

namespace Parametrage.Controls
{
	class CParamSociete:CParamRenraLix
	{
		public override bool NeedSQLConnection
		{
			get
			{
				return true;
			}
		}

		public CParamSociete( Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre )
			: base( definition, valeurs,ListDesControlParametre )
		{

		}



		protected override void UpdateControl( AvRechFile AvRechFile )
		{
			if( AvRechFile == null ) return ;

			AvRechFile.TableToUse = AvRechFile.table.Societe;
			if( ParamValue as string == "" )
			{
				// Choix takes a string, hence the ToString on the number.
				AvRechFile.Choix = 16384.ToString();
				return ;
			}

			AffichageLibelle();
		}
	}
}
