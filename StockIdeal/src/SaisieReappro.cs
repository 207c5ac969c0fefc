/*
 * Collects replenishment options in the embedded Reappro control and, on validation, serializes
 * them to a string and runs a background Traitment. That Traitment asks the replication service to
 * launch the TacheCronReappro cron task with the string as context. The form closes only when the
 * run completes with no error. Options are kept per user under "OptionsReappro": read back after
 * the form's XML is loaded, written before it is saved.
 */
#pragma warning disable 114, 108

namespace StockIdeal
{
	using System;
	using System.Windows.Forms;
	using ObnoTor;
	using LienSGBDM;
	using MelnoBex;
	using MelnoBex.Templates;
	using RenraLix;
	using RepClient;
	using RepGestionBase.Utilitaire;
	using RepGestionBase;
	using norteRo.StockMini;
	using TemplateObjet;
	using DesignProgress;
	

	public partial class SaisieReappro : VForm
	{
		
		public SaisieReappro()
		{
			InitializeComponent();
			// Starts the control from an empty option string; saved options are loaded by the
			// ApresLectureXml handler.
			reappro1.LoadFromString("");
		}
		
		void vButtonValider_Click(object sender, EventArgs e)
		{
			// If the options fail the check, no processing starts and the form stays open.
			if(reappro1.CheckOptions())
			{
				Traitment trait = new Traitment();
				
				trait.Title = LoadResources.LoadPack.Translate("Réapprovisionnement sur stocks d'alerte");
				trait.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Calcul du réapprovisionnement"), LoadResources.LoadPack.Translate("Le programme commande l'éxécution du réapprovisionnement par stocks d'alerte sur votre service de réplication..."), false));
				trait.ThrowErrors = true;
				
				// Options are serialized here so the processing handler reads them from
				// ContextData rather than from the control.
				string contextData = (string)reappro1.SaveToString();
				
				trait.ContextData = contextData;
				
				trait.TraitmentProc += new Traitment.TraitmentEventHandler(this.trait_TraitmentProc);
				trait.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.trait_TraitmentComplete);
				
				trait.BeginExecute(this);
			}
		}
		
		
		void trait_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			Stats.ChangeToStep(0, 1);
			Stats.CurrentNbMade++;
			
			string contextData = (string)Source.ContextData;
			
			RepMessage messageRetour = SGBDM.Replicateur.Send(Source, new RepGestionBase.Utilitaire.TacheCron.CronTacheLaunchArgs(LoadResources.LoadPack.Translate("Réapprovisionnement sur stocks d'alerte"), new norteRo.PluginGestionStock().PluginName, typeof(TacheCronReappro).FullName, RepGestionBase.Utilitaire.TacheCron.CronTabOptions.OSDInform, contextData).GetQuery());
			
			// Any answer code other than 250 is thrown as a RepException.
			if((int)messageRetour.AnswerCode != 250)
				throw new RepGestionBase.RepException(messageRetour);
		}
		
		
		void trait_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// On error the form stays open, keeping the entered options.
			if(Error == null)
				this.Close();
		}
		
		
		void vButtonAnnuler_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		
		void SaisieReappro_ApresLectureXml(object sender, EventArgs e)
		{
			reappro1.LoadFromString((string)Parametre.CurrentUser.ConfortParams.GetParam(this.NomDeSauveGarde, "OptionsReappro", ""));
		}
		void SaisieReappro_AvantSauvegardXml(object sender, EventArgs e)
		{
			Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "OptionsReappro", reappro1.SaveToString());
		}
	}
}
