/*
 * Binds a search field to the size grid table. When the stored value is empty, it fills the search
 * text with the current culture's region name in lower case. Any other value is displayed through
 * AffichageLibelle.
 */
using System;
using System.Collections.Generic;
using TemplateObjet.ParamsControl;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using RenraLix;
using Browse;
using System.Globalization;
using LoadResources;

namespace Parametrage.Controls
{
	class CParamGrilleTaille:CParamRenraLix
	{
		public override bool NeedSQLConnection
		{
			get
			{
				return true;
			}
		}

		public CParamGrilleTaille( Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre )
			: base( definition, valeurs,ListDesControlParametre )
		{

		}



		protected override void UpdateControl( AvRechFile AvRechFile )
		{
			if( AvRechFile == null ) return ;

			AvRechFile.TableToUse = AvRechFile.table.Grille_tailles;
			
			// Only an empty string takes this branch; a null ParamValue is not equal to "" and
			// falls through to AffichageLibelle.
			if( ParamValue as string == "" )
			{
                RegionInfo Region = new RegionInfo(LoadPack.CurrentCulture.LCID);
				AvRechFile.InitText( Region.DisplayName.ToLower() );
				return;
			}

			AffichageLibelle();
		}
	}
}
