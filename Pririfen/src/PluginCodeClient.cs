/*
 * Handles a scanned 13-digit code with a valid EAN-13 key when the request is for a customer or
 * undetermined. It first looks in OVentes.LTypeCartes for a card type with non-default encoding
 * whose format prefix matches the code and which is allowed in the requesting store. If none
 * matches and the code starts with "9999", it opens a new customer record window for that code and
 * sets NoReturns to "Attendre". When that window returns with a validated record, the customer
 * number is added to the request and the completion handler is called.
 */
using System;
using System.Collections.Generic;
using PlugIns;
using static PlugIns.Addons.PluginComportement;
using LectureCodeBarres;
using LanveTo;
using TemplateObjet.API;
using RepGestionBase.Replication;
using TemplateObjet;
using logger;
using TemplateRecord;
using Listes;
using Ventes;
using Clients;
using GestionBase.ClassWrite;
using ObnoTor;
using System.Windows.Forms;


namespace Pririfen
{
	public class PluginCodeClient : IPluggable
	{
		public event EventHandler EvPlugIn;

		private QueVeuxTu _QueVeuxTu;

		public void RunPlug(PluginEntry Options, object Param)
		{			
			PluginComportementEnvironment Env = (PluginComportementEnvironment)Param;
			_QueVeuxTu = (QueVeuxTu)(((object[])Env.Context)[0]);

			String code = _QueVeuxTu.ChampRecherche;
			var action = _QueVeuxTu.Action;

			// Receives the matching card type's internal number; it stays empty when no allowed
			// card type matched, which is what lets the customer creation below run.
			String no_magasin = "";
			if ((code.Length == 13) && ("" + code).IsNumeric() && Ean13.VerificationKey(code))
			{
				if ((action == QueVeuxTu.TAction.Client) || (action == QueVeuxTu.TAction.Indeterminer))
				{
					// The list is locked because the loop trims each FormatCode and writes it back
					// into the shared card types.
					lock (OVentes.LTypeCartes)
					{
						foreach (TTypeCarte cpTypeCarteLoop in OVentes.LTypeCartes)
						{
							if (!cpTypeCarteLoop.OptionCarte.EncodageDefaut)
							{
								cpTypeCarteLoop.OptionCarte.FormatCode = cpTypeCarteLoop.OptionCarte.FormatCode.Trim();
								// A prefix test: a FormatCode of "2900" matches every code that
								// starts with those four digits.
								if (cpTypeCarteLoop.OptionCarte.FormatCode == code.Substring(0, cpTypeCarteLoop.OptionCarte.FormatCode.Length))
								{
									bool magAutorise = false;
									// A matching card type only counts if the requesting store is
									// in its store list; the first allowed type ends the search.
									foreach (TCarteMagasin carteMagasin in (System.Collections.ICollection)cpTypeCarteLoop.CarteMagasins)
									{
										if (carteMagasin.No_Magasin == _QueVeuxTu.No_Magasin)
										{
											magAutorise = true;
											break;
										}
									}

									if (magAutorise)
									{
										no_magasin = cpTypeCarteLoop.No_Interne;
										break;
									}
								}
							}
						}
					}
				}
			}

			// Only a code that no allowed card type claimed and that starts with "9999" leads to
			// opening a customer record.
			if ((no_magasin == "")
				&& (code.Length == 13)
				&& (code.Substring(0, 4) == "9999")
				&& ("" + code).IsNumeric()
				&& Ean13.VerificationKey(code))
			{
				if ((action == QueVeuxTu.TAction.Client) || (action == QueVeuxTu.TAction.Indeterminer))
				{
					ClientsModif m = new ClientsModif();
					VForm wrc = m.CreateRecordWindow(_QueVeuxTu.Form);
					wrc.Owner = _QueVeuxTu.Form;
					wrc.ApresParentReactive += new EventHandler(Window_ApresParentReactive);
					m.SetBrowseContext(new object[] { "0", code });
					m.LoadData("");
					Env.NoReturns = "Attendre";
				}
			}

			EvPlugIn?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs when the record window hands focus back; if the record was not validated, nothing
		/// is added and no handler is called.
		/// </summary>
		private void Window_ApresParentReactive(object sender, EventArgs e)
		{

			IBrowseRecordFormTemplate cp_WinCi = (IBrowseRecordFormTemplate)((IBrowseRecordFormTemplateContainer)sender).GetContain();
			if (cp_WinCi.GetIfRecordValidated())
			{
				var retourClient = new QueVeuxTu.RetourClient();
				retourClient.TypeInformation = QueVeuxTu.TypeInformation.Client;
				retourClient.No_Membre = Convert.ToString(cp_WinCi.GetActiveReference());

				_QueVeuxTu.Informations.Add(retourClient);
				if (_QueVeuxTu.TraitmentCompleteEventHandler != null)
				{
					bool excep = false;
					_QueVeuxTu.TraitmentCompleteEventHandler(_QueVeuxTu.Traitment, null, ref excep);
				}
			}
		}
	}
}
