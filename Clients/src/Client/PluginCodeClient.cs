/*
 * Recognises a scanned client barcode and opens a client edit window for it, then reports the
 * chosen client back to the scanning request. RunPlug takes the request from the environment
 * context and checks the code. If the request's action is undetermined, it opens a ClientsModif
 * window loaded with the code and marks the environment as waiting. The reply happens later, in
 * the window's reactivation handler.
 */
namespace Client
{
	using System;
	using System.Windows.Forms;
	using ObnoTor;
	using Clients;
	using TemplateRecord;
	using Listes;
	using GestionBase;

	public class PluginCodeClient : PlugIns.IPluggable
	{
		/// <summary>
		/// Kept in a field so the window callback can still reach the request after RunPlug has
		/// returned; each call overwrites it.
		/// </summary>
		private LectureCodeBarres.QueVeuxTu _QueVeuxTu;

		public void RunPlug(PlugIns.PluginEntry Options, object Param)
		{
			PlugIns.Addons.PluginComportement.PluginComportementEnvironment env = (PlugIns.Addons.PluginComportement.PluginComportementEnvironment)Param;
			_QueVeuxTu = (LectureCodeBarres.QueVeuxTu)(((object[])env.Context)[0]);
			// Leading zeros go first: "0299999123457" becomes "299999123457", which meets the
			// 12-character and "299999"-prefix tests below.
			string CodeBarre = _QueVeuxTu.ChampRecherche.TrimStart(new char[]{'0'});
			LectureCodeBarres.QueVeuxTu.TAction Action = _QueVeuxTu.Action;
			// VERIFICATION DE CODE BARRE CLIENT VALIDE
			if (CodeBarre.Length == 12 && CodeBarre.Substring(0, OptionClient.TypeCode.Length) == OptionClient.TypeCode && TemplateObjet.API.FormatString.IsNumeric(CodeBarre) && TemplateObjet.API.Ean13.VerificationKey(CodeBarre))
			{
				// RECUPERATION DE L'ACTION
				if (Action == LectureCodeBarres.QueVeuxTu.TAction.Indeterminer || Action == LectureCodeBarres.QueVeuxTu.TAction.Indeterminer)
				{
					ClientsModif formModif = new ClientsModif();
					VForm form = formModif.CreateRecordWindow(_QueVeuxTu.Form);
					form.Owner = _QueVeuxTu.Form;
					// Runs when the window's parent becomes active again; a client is added to
					// Informations and completion signalled only if the record was validated.
					form.ApresParentReactive += new EventHandler(delegate(object sender, EventArgs e) 
					{
						IBrowseRecordFormTemplate brw = ((IBrowseRecordFormTemplateContainer)sender).GetContain();
						// RECUPERATION DE LA REFERANCE
						if (brw.GetIfRecordValidated())
						{
							LectureCodeBarres.QueVeuxTu.RetourClient retourClient = new LectureCodeBarres.QueVeuxTu.RetourClient();
							retourClient.TypeInformation = LectureCodeBarres.QueVeuxTu.TypeInformation.Client;
							retourClient.No_Membre = Convert.ToString(brw.GetActiveReference());
							_QueVeuxTu.Informations.Add(retourClient);
							if (_QueVeuxTu.TraitmentCompleteEventHandler != null)
							{
								bool b = false;
								// The flag passed by reference is not read afterwards.
								_QueVeuxTu.TraitmentCompleteEventHandler(_QueVeuxTu.Traitment, null, ref b);
							}
						}
					
					});
					// The browse context must be set before LoadData, which loads with it.
					formModif.SetBrowseContext(new object[]{"0", CodeBarre});
					formModif.LoadData(""); 
					// Set only when the window was opened, so callers wait for the later reply
					// instead of a direct result.
					env.NoReturns = "Attendre";
				}
			}
			// Raised on every call, whether or not the barcode matched.
			if (EvPlugIn != null)
				EvPlugIn(this, new EventArgs());
		}

		public event System.EventHandler EvPlugIn;
	}
}
