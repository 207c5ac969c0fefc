/*
 * Plugin named "sydaZo" that declares no entries and adds one boolean parameter to the parameter
 * set.
 */
using System;
using System.Web;
using PlugIns;
using TemplateObjet.ParamsControl;
using LoadResources;

namespace sydaZo
{
	public class PluginInternet : Plugin
	{

		#region Members
		
		#endregion

		#region Properties
		
		#endregion

		#region Ctors
		
		#endregion

		#region Methods

		protected override string GetName()
		{
			return "sydaZo";
		}

		protected override PluginEntry[] GetEntries()
		{
			return new PluginEntry[]{};
		}

		#endregion

		#region Event Handlers surchargés
		
		#endregion

		#region Implémentation de l'interface IPlugIn
		/// <summary>
		/// The base list is filled first, then a Bool parameter keyed "ParamsSitesAlertProfil"
		/// under "OptionsSitesInternet" is added at ParamLocation.CurrentBase, with two translated
		/// texts.
		/// </summary>
		public override void SetParamsList(ParamsSet Params)
		{
			base.SetParamsList(Params);
			Params.AddParam(new Param("OptionsSitesInternet","ParamsSitesAlertProfil",LoadPack.Translate("Envoyer un message d'affectation de commande au profil concerné"),ParamType.Bool,true,ParamLocation.CurrentBase,LoadPack.Translate("Cochez pour envoyer un message d'affectation de commande lors de l'affectation d'une commande à un profil préparateur")));
		}
		#endregion

		#region IComparable

		#endregion
	}
}
