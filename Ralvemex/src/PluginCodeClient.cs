/*
 * Turns a scanned search code into a new client. RunPlug reads the request from the plugin
 * context. When the request is for a client or is undetermined, and the code (with leading zeros
 * dropped) is 12 numeric characters starting with "99" that pass Ean13.VerificationKey, it opens a
 * client edit window preloaded with that code. The request is kept in _QueVeuxTu so that, once the
 * window hands control back with a validated record, that record's reference is added to the
 * request's Informations and the completion handler is called.
 */
using System;
using PlugIns;
using static PlugIns.Addons.PluginComportement;
using System.Windows;
using TemplateObjet;
using TemplateObjet.API;
using TemplateRecord;
using RepGestionBase;
using LectureCodeBarres;
using static LectureCodeBarres.QueVeuxTu;
using System.Windows.Forms;
using Clients;
using Listes;
using MelnoBex;
using ObnoTor;
namespace Ralvemex
{
	public class PluginCodeClient : IPluggable
	{
		public PluginCodeClient()
		{
		}

		public event System.EventHandler EvPlugIn;
		
		private QueVeuxTu _QueVeuxTu;

		public void RunPlug(PluginEntry Options, object Param)
		{
			PluginComportementEnvironment LeParamDuPlug = (PluginComportementEnvironment)Param;

			_QueVeuxTu = (QueVeuxTu)((object[])LeParamDuPlug.Context)[0];

			string Resultat = _QueVeuxTu.ChampRecherche;

			// Only leading zeros go, so a zero-padded "0099..." code still reaches the
			// 12-character form; a code made only of zeros becomes empty and fails the length
			// test.
			Resultat = Resultat.TrimStart(new char[] { '0' });
			QueVeuxTu.TAction LaConversion = _QueVeuxTu.Action;

			if (Resultat.Length == 12 && Resultat.Substring(0, 2) == "99" && FormatString.IsNumeric(Resultat) && Ean13.VerificationKey(Resultat))
			{
				if (LaConversion == QueVeuxTu.TAction.Client || LaConversion == QueVeuxTu.TAction.Indeterminer)
				{
					//On appelle la création du numéro de client
					ClientsModif LeFenetreModifClient = new ClientsModif();
					VForm FRecherche = LeFenetreModifClient.CreateRecordWindow(_QueVeuxTu.Form);

					FRecherche.Owner = _QueVeuxTu.Form;
					FRecherche.ApresParentReactive += new System.EventHandler(Window_ApresParentReactive);
					LeFenetreModifClient.SetBrowseContext(new object[] { "1", Resultat, (string)Parametre.CurrentUser.Params["ralvemexcarte"] });
					LeFenetreModifClient.LoadData("");

					LeParamDuPlug.NoReturns = "Attendre";
				}
			}
			if (EvPlugIn != null)
			{
				EvPlugIn(this, EventArgs.Empty);
			}
		}

		private void Window_ApresParentReactive(object sender, EventArgs e)
		{
			IBrowseRecordFormTemplate LaFenetre = ((IBrowseRecordFormTemplateContainer)sender).GetContain();

			if (LaFenetre.GetIfRecordValidated())
			{
				RetourClient ReturnClient = new RetourClient();
				ReturnClient.TypeInformation = TypeInformation.Client;
				ReturnClient.No_Membre = Convert.ToString(LaFenetre.GetActiveReference());
				_QueVeuxTu.Informations.Add(ReturnClient);
				if (_QueVeuxTu.TraitmentCompleteEventHandler != null)
				{
					// The handler gets a null argument and a throwaway flag, and the value it
					// writes back is ignored.
					bool b = false;
					_QueVeuxTu.TraitmentCompleteEventHandler(_QueVeuxTu.Traitment, null, ref b);
				}
			}
		}
	}
}
