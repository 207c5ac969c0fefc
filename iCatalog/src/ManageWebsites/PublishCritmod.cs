/*
 * Lets the user pick a website and tick which catalogue models are published on it, with an
 * editable "new until" date on each row. Choosing a site rebuilds the list's SQL join for that
 * site, and after each build the checkboxes are reset from the stored published flag. Checkbox
 * changes set _modified, which locks the site picker and enables Apply. Apply runs a Traitment
 * whose procedure compares each row's stored values with its current cells and sends replication
 * instructions in batches. On success, completion either closes the form or reloads the list.
 */
#region Using

using System;
using System.Windows.Forms;
using ObnoTor;
using RepGestionBase;
using RepGestionBase.Replication;
using LoadResources;
using RepClient;
using Listes;
using Browse;
using RepCommon;
using DesignProgress;
using Filters;
using RenraLix;
using SqlPhotosCollection;
using SqlPhotosCollection.MiniPhoto;
using LienSGBDM;
using Parametre;
using TemplateObjet;

#endregion

namespace iCatalog.ManageWebsites
{
	public partial class PublishCritmod : VForm
	{
		/// <summary>
		/// True while at least one row's checkbox differs from its stored published state; it is
		/// recomputed only from checkbox comparisons in HaveBeenModified.
		/// </summary>
		bool _modified;

		/// <summary>
		/// Registered below as the list's only input control, for the editable date column (cell
		/// index 5).
		/// </summary>
		RenraLix.AvRControlDate _NewUntilControl = new RenraLix.AvRControlDate();

		public PublishCritmod()
		{
			InitializeComponent();

			// Initialisation du site par défaut.
			avRechFileSite.Choix = CurrentUser.Params.Comportement.NoWebsiteDefaut;

			// Columns 2 to 5 show the n1 to n4 labels and get the matching level format.
			AutoFormat.ForceFormat(browseColumnHeader2, FormatHeaderType.Niveau1, "");
			AutoFormat.ForceFormat(browseColumnHeader3, FormatHeaderType.Niveau2, "");
			AutoFormat.ForceFormat(browseColumnHeader4, FormatHeaderType.Niveau3, "");
			AutoFormat.ForceFormat(browseColumnHeader5, FormatHeaderType.Niveau4, "");

			browse1.ControlSaisies.Clear();
			browse1.ControlSaisies.Add(_NewUntilControl);

		    // The list is first loaded on Shown, after the default site has been set above.
		    Shown += PublishCritmod_Shown;
		}

        void PublishCritmod_Shown(object sender, EventArgs e)
        {
            changeList();
        }

		void vButtonTemplateCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		void vButtonTemplateOk_Click(object sender, EventArgs e)
		{
			Apply(true);
		}

		void vButtonTemplateApply_Click(object sender, EventArgs e)
		{
			Apply(false);
		}

		/// <summary>
		/// The site picker is locked while checkbox changes are unsaved, because changing site
		/// would rebuild the list with another site's states and lose the comparison.
		/// </summary>
		void UpdateUI()
		{
			if (_modified)
			{
				avRechFileSite.Enabled = false;
				vButtonTemplateApply.Enabled = true;
			}
			else
			{
				avRechFileSite.Enabled = true;
				vButtonTemplateApply.Enabled = false;
			}
		}

		/// <summary>
		/// An empty site makes this a no-op. CloseAfterUpdate and noSiteWeb are read back by the
		/// handlers as ContextDatas[0] and [1], so their order in BeginExecute matters.
		/// </summary>
		void Apply(bool CloseAfterUpdate)
		{
			string noSiteWeb = avRechFileSite.Choix;

			if (noSiteWeb == "")
			{
				return;
			}

			Traitment t = new Traitment();
			t.Title = LoadPack.Translate("Mise à jour des données");
			t.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Enregistrement des données"),
			                                 LoadResources.LoadPack.Translate
			                                 	("Le programme enregistre vos modifications et poste les changements sur le site Internet..."), false));
			t.ContextData = CloseAfterUpdate;

			t.TraitmentComplete += applyTraitment_TraitmentComplete;
			t.TraitmentProc += applyTraitment_TraitmentProc;
			t.BeginExecute(this, CloseAfterUpdate, noSiteWeb);
		}

		void applyTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			string noSiteWeb = (string)Source.ContextDatas[1];

			// Une liste d'instruction sera envoyé globalement au service de réplication.
			Instructions instructions = new Instructions();

			foreach (BListViewItem item in browse1.Items)
			{
				// On réunit tous les résultats recuperés au sein d'une instruction réplication.
				Fields Modifs = new Fields();

				// Custom data 0 is COALESCE(sicrit.published, 0), so a model with no si_critmod
				// row for this site reads as unpublished.
				bool oldPublishedState = Convert.ToBoolean(browse1.GetCustomData(item, 0));
				bool newPublishedState = item.data[0].Check == CheckState.Checked;

				if (oldPublishedState != newPublishedState)
				{
					// Publishing stamps date_first_publish with now, and unpublishing resets it to
					// 2000-01-01.
					Modifs.Add(new Field("published", Convert.ToInt32(newPublishedState)));

					// Si le produit est nouvellement publié.
					if (newPublishedState)
					{
						Modifs.Add(new Field("date_first_publish", StringSQL.FormatSQLDate(DateTime.Now)));
					}
					else
					{
						Modifs.Add(new Field("date_first_publish", StringSQL.FormatSQLDate(new DateTime(2000, 1, 1))));
					}
				}

				// Custom data 2 is the stored new_until (defaulting to 2001-01-01), and cell 5
				// holds the current value, whether edited in the grid or set by the mass-date
				// button.
				if ((DateTime)browse1.GetCustomData(item, 2) != (DateTime)item.data[5].donnee)
				{
					Modifs.Add(new Field("new_until", StringSQL.FormatSQLDate((DateTime)item.data[5].donnee)));
				}

				if (Modifs.Count > 0)
				{
					// Il faut ajouter aussi les clés primaires (qui ne sont pas forcément toujours modifié).
					Modifs.Add(new Field("no_si_site", noSiteWeb));
					Modifs.Add(new Field("no_critmod", browse1.GetChampDeReference(item).ToString()));

					instructions.Add(new InstPublishCritmod("si_critmod", Modifs));
				}
			}

			// Il faut executer les instructions de mise à jour !!!
			if (instructions.Count > 0)
			{
				Instructions finalinstructions = new Instructions();

				// Execute le traitement.
				foreach (Instruction i in instructions)
				{
					finalinstructions.Add(i);

					// A batch is sent as soon as it exceeds 50, so each message holds 51
					// instructions; for example, 120 instructions go out as 51, 51, then 18. A
					// non-OK answer throws and stops later batches, while earlier batches stay
					// sent.
					if (finalinstructions.Count > 50)
					{
						RepMessage et = SGBDM.SendToReplicateur(Source, finalinstructions);

						if (et.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
						{
							throw new RepException(et);
						}

						finalinstructions = new Instructions();
					}
				}

				if (finalinstructions.Count > 0)
				{
					RepMessage tout = SGBDM.SendToReplicateur(Source, finalinstructions);

					if (tout.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
					{
						throw new RepException(tout);
					}

					finalinstructions = new Instructions();
				}
			}
		}

		/// <summary>
		/// On error nothing is reset, so _modified and the pending changes remain for another
		/// attempt.
		/// </summary>
		void applyTraitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				_modified = false;
				UpdateUI();

				if ((bool)Source.ContextDatas[0])
				{
					Close();
				}
				else
				{
					// The reload refreshes the custom data, so the next comparison uses the saved
					// values.
					browse1.GeneListe();
				}
			}
		}

		void avRechFileSite_AvValidated(object sender, EventArgs e)
		{
			changeList();
		}

		void changeList()
		{
			if (avRechFileSite.Choix != "")
			{
				// The site filter sits in the LEFT JOIN, not in WHERE, so every model is listed;
				// single quotes in the site number are doubled.
				browse1.SqlAddTable = string.Format("_view_critere AS critmod LEFT JOIN si_critmod AS sicrit ON (sicrit.no_critmod = critmod.no_critmod AND sicrit.no_si_site = '{0}')", (avRechFileSite.Choix ?? "").Replace("'", "''"));
				browse1.SqlAddWhere = "";
			}
			else
			{
				// A WHERE of "false" leaves the list empty until a site is chosen.
				browse1.SqlAddWhere = "false";
			}

			browse1.GeneListe();
		}

		bool HaveBeenModified()
		{
			foreach (BListViewItem item in browse1.Items)
			{
				bool oldPublishedState = Convert.ToBoolean(browse1.GetCustomData(item, 0));
				bool newPublishedState = item.data[0].Check == CheckState.Checked;

				if (oldPublishedState != newPublishedState)
				{
					return true;
				}
			}

			return false;
		}

		void browse1_EvCheckBoxChange(object sender, EventArgsCheckBox e)
		{
			bool oldModifiedState = _modified;

			// All rows are rechecked, so toggling a box back to its original state clears
			// _modified.
			_modified = HaveBeenModified();

			if (oldModifiedState != _modified)
			{
				UpdateUI();
			}
		}

		void browse1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (browse1.SelectValide())
			{
				// Custom data 1 is COALESCE(no_sequencephoto, 0).
				diaporamaModele1.NoDiaporama = Convert.ToInt64(browse1.GetCustomData(browse1.Selected, 1));
			}
		}

		void avRechFileSite_ApresSelectionParBouton(object source, BrowseEventDataArgs e)
		{
			changeList();
		}

		void browse1_ApresConstructionListe(object sender, EventBrowseArgs e)
		{
			foreach (BListViewItem item in e.Items)
			{
				// After every build the checkboxes start equal to the stored state, which is what
				// HaveBeenModified compares against.
				if (Convert.ToBoolean(browse1.GetCustomData(item, 0)))
				{
					item.data[0].Check = CheckState.Checked;
				}
				else
				{
					item.data[0].Check = CheckState.Unchecked;
				}
			}
		}

		public void SetContext(object data)
		{
			// Any other value is ignored.
			if (data != null && data is FilterComponent)
			{
				browse1.SauveFiltre = false;

				browse1.SetFilters(((FilterComponent)data).XMLFilter);
			}
		}

		void browse1_ValideChampSaisie(object sender, EventArgsEdit e)
		{
		}

		void vButtonModifNewUntil_Click(object sender, EventArgs e)
		{
			// When the dialog is confirmed, the chosen date goes into cell 5 of every selected
			// row; Apply later picks it up by comparing against custom data 2.
			SetDateNewUntil newUntilAsk = new SetDateNewUntil();
			newUntilAsk.ApresParentReactive += delegate
			                                   	{
			                                   		if (newUntilAsk.Ok)
															{
																DateTime choosen = newUntilAsk.DateChoosen;

																foreach (BListViewItem item in browse1.GetMultiSelect())
																{
																	item.data[5].donnee = choosen;
																}
															}
			                                   	};

			newUntilAsk.ShowOwned(this);
		}
	}
}
