/*
 * Binds a search field to the currency table. An empty stored value fills the search text with the
 * current region's currency name in its own language, lower-cased. Any other value is displayed
 * through AffichageLibelle.
 */
using System;
using System.Collections.Generic;
using TemplateObjet.ParamsControl;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using RenraLix;
using System.Globalization;
using LoadResources;

namespace Parametrage.Controls
{
	class CParamMonnaie:CParamRenraLix
	{
		public override bool NeedSQLConnection
		{
			get
			{
				return true;
			}
		}

		public CParamMonnaie( Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre )
			: base( definition, valeurs,ListDesControlParametre )
		{

		}



		protected override void UpdateControl( AvRechFile AvRechFile )
		{
			if( AvRechFile == null ) return ;

			// The table is set before the empty check, so the field searches currencies in both
			// branches.
			AvRechFile.TableToUse = AvRechFile.table.Monnaie;

			if( ParamValue as string == "" )
			{
                RegionInfo Region = new RegionInfo(LoadPack.CurrentCulture.LCID);
				AvRechFile.InitText( Region.CurrencyNativeName.ToLower() );
				return;
			}

			AffichageLibelle();
		}


	}
}
