/*
 * Registers the Ralvemex plugin with the host: it reports the name and required specific
 * "Ralvemex", a priority of 10000, and a single barcode-reading entry backed by PluginCodeClient,
 * while parameter handling passes straight to the base Plugin.
 */
using System.Windows.Forms;

using TemplateObjet;
using TemplateObjet.ParamsControl;
using TemplateRecord;
using ObnoTor;
using Browse;
using Clients;
using Listes;
using MelnoBex;
using LienSGBDM;
using Parametre;
using PlugIns;
using RepGestionBase.Utilitaire.TacheCron;
using CronDesigner.LocalControls;
using LectureCodeBarres;
using static LectureCodeBarres.QueVeuxTu;
using static PlugIns.Addons.PluginComportement;
using TemplateObjet.API;

namespace Ralvemex
{	
	public class PluginParametrage : PlugIns.Plugin
	{		
		#region PlugIn
		public override void SetParamsList(ParamsSet Params)
		{
			base.SetParamsList(Params);
		}
		
		public override void ApplyParams(TemplateObjet.ParamsControl.ParamsValues Options)
		{
			base.ApplyParams(Options);
		}
		#endregion
		
		#region Surcharges
		protected override string GetSpecificsNeed()
		{
			return "Ralvemex";
		}
		
		protected override int GetPriority()
		{
			return 10000;
		}

		protected override string GetName()
		{
			return "Ralvemex";
		}
		
		protected override PluginEntry[] GetEntries()
		{
			// Each PluginLectureCode is built from a handler type, so adding another reader means
			// adding another entry here.
			PluginEntry[] Tampon = {
				new PluginLectureCode(typeof(PluginCodeClient))
			};
			return Tampon;
		}
		#endregion
	}
	
	
}
