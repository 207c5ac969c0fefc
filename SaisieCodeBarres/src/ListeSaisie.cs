/*
 * Shows the barcode entry headers of five kinds, each in its own list on its own tab, and starts
 * their posting, bulk deletion and ticket printing. The constructor sets up shared icons and
 * styles, then moves every tab page into a hidden tab control. InitSpecific later adds back and
 * loads only the requested kinds, and finally drops any tab the user has no right to see. Each
 * posting button checks every selected row's quarantine cell, then runs one treatment per row, and
 * that treatment's completion reloads the list. Transfer posting can chain a validation step, and
 * the print button follows the shown tab's selection.
 */
using ObnoTor;
using Browse;
using DesignProgress;
using ImpressionDirect;
using JaldaNex;
using LectureCodeBarres;
using Listes;
using LoadResources;
using LogApplicatif;
using logger;
using LienSGBDM;
using Parametre;
using Port;
using RepClient;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using SaisieCodeBarres.MajBar;
using SaisieCodeBarres.Receptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;

namespace SaisieCodeBarres
{
	/// <summary>
	/// Back-office form that lists the barcode entry files of each kind on its own tab and runs
	/// their posting, bulk deletion and ticket printing.
	/// </summary>
	public class ListeSaisie : VForm
	{
		/// <summary>
		/// Set by the last matching branch of InitSpecific, falling back to browseInv. The bulk
		/// deletion window is built on this list.
		/// </summary>
		private Browse.Browse _BrowseSelected;
		private IContainer components;
		private VTabControl vTabSaisie;
		private VTabPage vTabPageInv;
		private VTabPage vTabPageTra;
		private VTabPage vTabPageRec;
		private VTabPage vTabPageRet;
		private VTabPage vTabPageChg;
		private VButtonTemplate vButtonCreerInv;
		private VButtonTemplate vButtonSupprimerInv;
		private VButtonTemplate vButtonModifierInv;
		private VButtonTemplate vButtonClose;
		private BrowseColumnHeader bColumnInvDate;
		private BrowseColumnHeader bColumnInvMag;
		private BrowseColumnHeader bColumnInvLib;
		private BrowseColumnHeader bColumnInvDateInv;
		private BrowseColumnHeader bColumnInvLibInv;
		private VButtonTemplate vButtonSupprimerTra;
		private VButtonTemplate vButtonModifierTra;
		private VButtonTemplate vButtonCreerTra;
		private VButtonTemplate vButtonSupprimerRec;
		private VButtonTemplate vButtonModifierRec;
		private VButtonTemplate vButtonCreerRec;
		private VButtonTemplate vButtonSupprimerRet;
		private VButtonTemplate vButtonModifierRet;
		private VButtonTemplate vButtonCreerRet;
		private VButtonTemplate vButtonSupprimerPrix;
		private VButtonTemplate vButtonModifierPrix;
		private VButtonTemplate vButtonCreerPrix;
		private BrowseColumnHeader bColumnTraDate;
		private BrowseColumnHeader bColumnTraLib;
		private BrowseColumnHeader bColumnTraType;
		private BrowseColumnHeader bColumnTraColl;
		private BrowseColumnHeader bColumnRecDate;
		private BrowseColumnHeader bColumnRecMag;
		private BrowseColumnHeader bColumnRecLib;
		private BrowseColumnHeader bColumnRecType;
		private BrowseColumnHeader bColumnRecColl;
		private BrowseColumnHeader bColumnRetDate;
		private BrowseColumnHeader bColumnRetMag;
		private BrowseColumnHeader bColumnRetLib;
		private BrowseColumnHeader bColumnRetColl;
		private BrowseColumnHeader bColumnChgDate;
		private BrowseColumnHeader bColumnChgMag;
		private BrowseColumnHeader bColumnChgLib;
		private BrowseColumnHeader bColumnChgLibTarification;
		private BrowseColumnHeader bColumnChgColl;
		private VButton vButtonSupGen;
		private VButton vButtonCom;
		private BrowseColumnHeader browseColumnHeader1;
		private ImageList imageList1;
		private VCheckBox vCheckBoxOnlyInvent;
		private VButton vButtonMajTra;
		private VButton vButtonMajRec;
		private VButton vButtonMajRet;
		public Browse.Browse browseRec;
		public Browse.Browse browseInv;
		public Browse.Browse browseTra;
		public Browse.Browse browseRet;
		public Browse.Browse browsePrix;
		private VButton vButtonMajInv;
		private VButton vButtonMajChgPrix;
		private VButton vButtonImpression;
		/// <summary>
		/// An empty value means no inventory filter is managed. ActualizeWhereInvent does nothing
		/// while it stays empty.
		/// </summary>
		private string _NoInvent = "";
		/// <summary>
		/// Defaults to every kind. InitSpecific takes the set of kinds to show as its own
		/// parameter.
		/// </summary>
		public ListeSaisie.ListeSaisieType WantedList = ListeSaisie.ListeSaisieType.Inventaire | ListeSaisie.ListeSaisieType.Transfert | ListeSaisie.ListeSaisieType.Reception | ListeSaisie.ListeSaisieType.ChangementDePrix | ListeSaisie.ListeSaisieType.RetourFournisseur;
		/// <summary>
		/// Maps a brand number to the supplier numbers linked to it. Filled row by row in
		/// getFourn_DatasTraitment.
		/// </summary>
		private Dictionary<string, List<string>> _MarqueFourns = new Dictionary<string, List<string>>();
		/// <summary>
		/// Maps a brand number to its name. It gets one entry per brand, written when that brand is
		/// first seen.
		/// </summary>
		private Dictionary<string, string> _Marques = new Dictionary<string, string>();
		public string NoInvent
		{
			get
			{
				return this._NoInvent;
			}
			// A non-empty number shows the checkbox and checks it. When that changes its state,
			// CheckedChanged filters the inventory list on this number. An empty number only hides
			// the checkbox and leaves any filter already set.
			set
			{
				this._NoInvent = value;
				if (this._NoInvent != "")
				{
					this.vCheckBoxOnlyInvent.Visible = true;
					this.vCheckBoxOnlyInvent.Checked = true;
					return;
				}
				this.vCheckBoxOnlyInvent.Visible = false;
			}
		}
		/// <summary>
		/// The getter reports the button's visibility. The setter only binds or unbinds the button
		/// as the list's select button.
		/// </summary>
		public bool InvSelectionButton
		{
			get
			{
				return this.vButtonMajInv.Visible;
			}
			set
			{
				if (value)
				{
					this.browseInv.BSelect = this.vButtonMajInv;
					return;
				}
				this.browseInv.BSelect = null;
			}
		}
		public ListeSaisie()
		{
			InitializeComponent();
			// Runs before any list is loaded, so the print button starts in the state that matches
			// no selection on the current tab.
			CheckImpressionDirecte();
			// The order of these three images fixes their indexes 0, 1 and 2, which the three
			// styles below refer to.
			this.imageList1.Images.Add(LoadResources.LoadPack.Images("NullIcon", 32));
			this.imageList1.Images.Add(LoadResources.LoadPack.Images("MiseJourErr", 32));
			this.imageList1.Images.Add(LoadResources.LoadPack.Images("MiseJourOK", 32));
			// Index 0 is the never-updated icon, 1 the update-with-errors icon, and 2 the
			// fully-updated icon, matching the tooltip text set below.
			BStyle styleNeverUpdated = new BStyle();
			BStyle styleUpdateError = new BStyle();
			BStyle styleUpdated = new BStyle();
			BStyle[] styles = new BStyle[]
			{
				styleNeverUpdated,
				styleUpdateError,
				styleUpdated
			};
			styleNeverUpdated.ImageIndex = 0;
			styleUpdateError.ImageIndex = 1;
			styleUpdated.ImageIndex = 2;
			// The same three style objects go into all five lists here. PublishStyleToBrowse later
			// gives every list but inventory its own clones.
			this.browseInv.StyleCase.AddRange(styles);
			this.browseTra.StyleCase.AddRange(styles);
			this.browseRet.StyleCase.AddRange(styles);
			this.browseRec.StyleCase.AddRange(styles);
			this.browsePrix.StyleCase.AddRange(styles);
			// PublishStyleToBrowse, called further down, replaces these handlers with FormatLigne
			// on every list.
			this.browseInv.procGT = new Browse.PTransformeGT(this.IconMaj);
			this.browseTra.procGT = new Browse.PTransformeGT(this.IconMaj);
			this.browseRet.procGT = new Browse.PTransformeGT(this.IconMaj);
			this.browseRec.procGT = new Browse.PTransformeGT(this.IconMaj);
			this.browsePrix.procGT = new Browse.PTransformeGT(this.IconMaj);
			this.bColumnChgDate.InfoToolTip = LoadResources.LoadPack.Translate("?IMG<NullIcon> Saisie jamais mise à jour\n?IMG<MiseJourOK> Saisie mise à jour entièrement\n?IMG<MiseJourErr> Saisie mise à jour avec des erreurs");
			this.bColumnInvDate.InfoToolTip = LoadResources.LoadPack.Translate("?IMG<NullIcon> Saisie jamais mise à jour\n?IMG<MiseJourOK> Saisie mise à jour entièrement\n?IMG<MiseJourErr> Saisie mise à jour avec des erreurs");
			this.bColumnRecDate.InfoToolTip = LoadResources.LoadPack.Translate("?IMG<NullIcon> Saisie jamais mise à jour\n?IMG<MiseJourOK> Saisie mise à jour entièrement\n?IMG<MiseJourErr> Saisie mise à jour avec des erreurs");
			this.bColumnTraDate.InfoToolTip = LoadResources.LoadPack.Translate("?IMG<NullIcon> Saisie jamais mise à jour\n?IMG<MiseJourOK> Saisie mise à jour entièrement\n?IMG<MiseJourErr> Saisie mise à jour avec des erreurs");
			this.bColumnRetDate.InfoToolTip = LoadResources.LoadPack.Translate("?IMG<NullIcon> Saisie jamais mise à jour\n?IMG<MiseJourOK> Saisie mise à jour entièrement\n?IMG<MiseJourErr> Saisie mise à jour avec des erreurs");
			// Both Type columns read e.flag with the ProcString format, so these handlers turn the
			// raw flag into a translated enum description.
			this.bColumnTraType.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatTypeTransfert);
			this.bColumnRecType.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatTypeReception);
			// The aliases passed here match the SqlAddTable joins: c is collection, m is magasin
			// and so is societe, as in the inventory, reception and return lists.
			AutoFormat.ForceFormat(this.bColumnTraColl, FormatHeaderType.Collection, new string[]
			{
				"c"
			});
			AutoFormat.ForceFormat(this.bColumnRecColl, FormatHeaderType.Collection, new string[]
			{
				"c"
			});
			AutoFormat.ForceFormat(this.bColumnRetColl, FormatHeaderType.Collection, new string[]
			{
				"c"
			});
			AutoFormat.ForceFormat(this.bColumnChgColl, FormatHeaderType.Collection, new string[]
			{
				"c"
			});
			AutoFormat.ForceFormat(this.bColumnInvMag, FormatHeaderType.Magasin, new string[]
			{
				"m",
				"so"
			});
			AutoFormat.ForceFormat(this.bColumnRecMag, FormatHeaderType.Magasin, new string[]
			{
				"m",
				"so"
			});
			AutoFormat.ForceFormat(this.bColumnRetMag, FormatHeaderType.Magasin, new string[]
			{
				"m",
				"so"
			});
			AutoFormat.ForceFormat(this.bColumnChgMag, FormatHeaderType.Magasin, new string[]
			{
				"m",
				"so"
			});
			Browse.Browse[] browses = new Browse.Browse[]
			{
				this.browseInv,
				this.browseTra,
				this.browseRet,
				this.browseRec,
				this.browsePrix
			};
			// The pages are moved into a hidden tab control so they keep a parent on the form
			// while detached. InitSpecific then adds back only the pages that are wanted.
			VTabControl vTabControl = new VTabControl();
			// Adding the hidden control to the form keeps the detached pages, and their lists,
			// parented and alive while they are off screen.
			base.Controls.Add(vTabControl);
			vTabControl.Visible = false;
			// The pages are copied into an ArrayList first, because a control can have only one
			// parent. Moving each page out of vTabSaisie shrinks the collection being enumerated.
			foreach (VTabPage page in new System.Collections.ArrayList(this.vTabSaisie.TabPages))
			{
				vTabControl.TabPages.Add(page);
			}
			// From here on, vTabSaisie shows no page until InitSpecific runs.
			this.vTabSaisie.TabPages.Clear();
			// Must come after the procGT assignments above, since it overwrites them with
			// FormatLigne on all five lists.
			this.PublishStyleToBrowse(browses);
			this.vCheckBoxOnlyInvent.Visible = false;
			// Unbinds vButtonMajInv as the select button of the inventory list. Callers that need
			// the selection behaviour set this property back to true.
			this.InvSelectionButton = false;
			// Inventory transfer headers are kept out of the transfer list's filter.
			this.browseTra.CurrentFilter.ExcludeId.Add("Enttra");
		}
		/// <summary>
		/// Values 1 and 2 of the first column pick appearances 3 and 4. Any other value picks 2.
		/// </summary>
		private void IconMaj(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
		{
			// The item just appended for the current reader row is the last one in the collection.
			BListViewItem bListViewItem = items[items.Count - 1];
			switch (Reader.GetInt32(0))
			{
			case 1:
				bListViewItem.data[0].Apparence = 3;
				break;
			case 2:
				bListViewItem.data[0].Apparence = 4;
				break;
			default:
				bListViewItem.data[0].Apparence = 2;
				break;
			}
		}
		/// <summary>
		/// Reader holds the row values for this column. Position 0 is the e.flag value, read as an
		/// OpTra and shown through its translated description.
		/// </summary>
		private string FormatTypeTransfert(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] Reader)
		{
			RepCommon.OpTra opTra = (RepCommon.OpTra)Reader[0];
			return LoadResources.LoadPack.Translate(EnumDescription.ReturnDescription(opTra));
		}
		/// <summary>
		/// Same scheme as FormatTypeTransfert, using the reception enum OpRec for the reception
		/// list's flag.
		/// </summary>
		private string FormatTypeReception(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] Reader)
		{
			RepCommon.OpRec opRec = (RepCommon.OpRec)Reader[0];
			return LoadResources.LoadPack.Translate(EnumDescription.ReturnDescription(opRec));
		}
		/// <summary>
		/// Inventory keeps its own styles. Every other list gets clones of them, so a later change
		/// to one list's styles does not reach another.
		/// </summary>
		private void PublishStyleToBrowse(Browse.Browse[] Browses)
		{
			for (int i = 0; i < Browses.Length; i++)
			{
				Browse.Browse browse = Browses[i];
				browse.ActiveLecture = false;
				// Every list, inventory included, ends up formatted by FormatLigne rather than
				// IconMaj.
				browse.procGT = new Browse.PTransformeGT(this.FormatLigne);
				if (browse != this.browseInv)
				{
					// The clones replace the shared style objects added in the constructor.
					browse.StyleCase.Clear();
					foreach (BStyle bStyle in this.browseInv.StyleCase)
					{
						browse.StyleCase.Add(bStyle.Clone() as BStyle);
					}
				}
			}
		}
		/// <summary>
		/// myParam is a combination of ListeSaisieType flags. Each set flag loads its list and adds
		/// its tab, in the order inventory, transfer, reception, return, price change. When several
		/// flags are set, the last one decides the window title and _BrowseSelected. Tabs are then
		/// removed for every right the current user lacks, even if their flag was set.
		/// </summary>
		public void InitSpecific(ListeSaisie.ListeSaisieType myParam)
		{
			try
			{
				base.SuspendLayout();
				// Clearing first makes a repeated call start from no tabs, so each call shows only
				// its own set.
				this.vTabSaisie.TabPages.Clear();
				// Example: Transfert | Reception (value 6) loads both lists and adds both tabs.
				// The title and _BrowseSelected end on reception, since that branch runs later.
				if ((myParam & ListeSaisie.ListeSaisieType.Inventaire) > (ListeSaisie.ListeSaisieType)0)
				{
					// Each chosen list is loaded here even if a missing right removes its tab
					// further down.
					this.browseInv.GeneListe();
					base.Text = LoadResources.LoadPack.Translate("Gestion des saisies d'inventaire par codes barres");
					this.vTabSaisie.TabPages.Add(this.vTabPageInv);
					this._BrowseSelected = this.browseInv;
					AutoFormat.ForceFormat(this.bColumnInvMag, FormatHeaderType.Magasin, new string[]
					{
						"m",
						"so"
					});
				}
				if ((myParam & ListeSaisie.ListeSaisieType.Transfert) > (ListeSaisie.ListeSaisieType)0)
				{
					this.browseTra.GeneListe();
					base.Text = LoadResources.LoadPack.Translate("Gestion des saisies de transfert par codes barres");
					this.vTabSaisie.TabPages.Add(this.vTabPageTra);
					this._BrowseSelected = this.browseTra;
					AutoFormat.ForceFormat(this.bColumnRetMag, FormatHeaderType.Magasin, new string[]
					{
						"m",
						"so"
					});
				}
				if ((myParam & ListeSaisie.ListeSaisieType.Reception) > (ListeSaisie.ListeSaisieType)0)
				{
					this.browseRec.GeneListe();
					base.Text = LoadResources.LoadPack.Translate("Gestion des saisies de réception par codes barres");
					this.vTabSaisie.TabPages.Add(this.vTabPageRec);
					this._BrowseSelected = this.browseRec;
					AutoFormat.ForceFormat(this.bColumnRecMag, FormatHeaderType.Magasin, new string[]
					{
						"m",
						"so"
					});
				}
				if ((myParam & ListeSaisie.ListeSaisieType.RetourFournisseur) > (ListeSaisie.ListeSaisieType)0)
				{
					this.browseRet.GeneListe();
					base.Text = LoadResources.LoadPack.Translate("Gestion des saisies de retour par codes barres");
					this.vTabSaisie.TabPages.Add(this.vTabPageRet);
					this._BrowseSelected = this.browseRet;
				}
				if ((myParam & ListeSaisie.ListeSaisieType.ChangementDePrix) > (ListeSaisie.ListeSaisieType)0)
				{
					this.browsePrix.GeneListe();
					base.Text = LoadResources.LoadPack.Translate("Gestion des saisies de changement de prix par codes barres");
					this.vTabSaisie.TabPages.Add(this.vTabPageChg);
					this._BrowseSelected = this.browsePrix;
					AutoFormat.ForceFormat(this.bColumnChgMag, FormatHeaderType.Magasin, new string[]
					{
						"m",
						"so"
					});
				}
				// When no flag was set, inventory is used so that bulk deletion always has a list.
				if (this._BrowseSelected == null)
				{
					this._BrowseSelected = this.browseInv;
				}
				// The rights checks test only the current user's rights, not myParam. Removing a
				// page that was never added leaves the other tabs in place.
				if (!SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(new CSTRights[]
				{
					CSTRights.SaisieParCodeBarre_Inventaire
				}))
				{
					this.vTabSaisie.TabPages.Remove(this.vTabPageInv);
				}
				if (!SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(new CSTRights[]
				{
					CSTRights.SaisieParCodeBarre_ChangementPrix
				}))
				{
					this.vTabSaisie.TabPages.Remove(this.vTabPageChg);
				}
				if (!SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(new CSTRights[]
				{
					CSTRights.SaisieParCodeBarre_Reception
				}))
				{
					this.vTabSaisie.TabPages.Remove(this.vTabPageRec);
				}
				if (!SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(new CSTRights[]
				{
					CSTRights.SaisieParCodeBarre_RetourFournisseur
				}))
				{
					this.vTabSaisie.TabPages.Remove(this.vTabPageRet);
				}
				if (!SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(new CSTRights[]
				{
					CSTRights.SaisieParCodeBarre_Transfert
				}))
				{
					this.vTabSaisie.TabPages.Remove(this.vTabPageTra);
				}
			}
			finally
			{
				// In the finally block, so layout resumes even when a list load or a rights check
				// throws.
				base.ResumeLayout();
			}
		}
		/// <summary>
		/// The saved tab index is restored only when there is more than one tab to choose from. The
		/// save below follows the same rule.
		/// </summary>
		private void ChargerOnglet_ApresLectureXml(object sender, EventArgs e)
		{
			if (this.vTabSaisie.TabPages.Count > 1)
			{
				// The index is saved under the key LoadListe in this form's save name. It is a
				// position, so it picks whichever tab now sits at that index.
				this.vTabSaisie.SelectedIndex = (int)Parametre.CurrentUser.ConfortParams.GetParamStruct(base.NomDeSauveGarde, "LoadListe", this.vTabSaisie.SelectedIndex);
			}
		}
		private void ChargerOnglet_AvantSauvegardXml(object sender, EventArgs e)
		{
			if (this.vTabSaisie.TabPages.Count > 1)
			{
				// Mirrors the restore. A form with one tab or none never writes the setting.
				Parametre.CurrentUser.ConfortParams.SetParamStruct(base.NomDeSauveGarde, "LoadListe", this.vTabSaisie.SelectedIndex);
			}
		}
		/// <summary>
		/// The "Maj" column picks the icon appearance, as in IconMaj. When the reader also has a
		/// no_invent column beyond position 0, the icon appearance is moved up by 4 (for example, 3
		/// becomes 7) and the other cells take appearance 5. The loop bound is the column count of
		/// the inventory list.
		/// </summary>
		private void FormatLigne(IDataReader Reader, int Pos, BrowseColumnHeader[] Columns, BListViewItemCollection ItemsColl)
		{
			// The column is found by name and compared as a string, so any numeric type returned
			// for maj gives the same result. For example, a maj of 1 gives appearance 3.
			switch (Convert.ToString(Reader.GetValue(Reader.GetOrdinal("Maj"))))
			{
			case "1":
				ItemsColl[ItemsColl.Count - 1].data[0].Apparence = 3;
				break;
			case "2":
				ItemsColl[ItemsColl.Count - 1].data[0].Apparence = 4;
				break;
			default:
				ItemsColl[ItemsColl.Count - 1].data[0].Apparence = 2;
				break;
			}
			// When the no_invent column is absent, GetOrdinal throws IndexOutOfRangeException. It
			// is caught so that rows of the other lists keep the base styling.
			try
			{
				// Example: an inventory row, with the icon appearance 3 and five columns, ends
				// with cell 0 at 7 and cells 1 to 4 at 5.
				if (Reader.GetOrdinal("no_invent") > 0)
				{
					ItemsColl[ItemsColl.Count - 1].data[0].Apparence += 4;
					for (int i = 1; i < this.browseInv.Columns.Count; i++)
					{
						ItemsColl[ItemsColl.Count - 1].data[i].Apparence = 5;
					}
				}
			}
			catch (IndexOutOfRangeException)
			{
			}
		}
		/// <summary>
		/// Bulk deletion works on the list last chosen in InitSpecific, not necessarily on the tab
		/// now shown.
		/// </summary>
		private void vButtonSupGen_Click(object sender, EventArgs e)
		{
			Suppression suppression = new Suppression(this._BrowseSelected);
			// The handler reloads the visible lists once the deletion window gives focus back to
			// this form.
			suppression.ApresParentReactive += new EventHandler(this.NewS_ApresParentReactive);
			suppression.Owner = this;
			suppression.ShowOwned();
		}
		/// <summary>
		/// Only the lists now visible are reloaded after the deletion window closes.
		/// </summary>
		private void NewS_ApresParentReactive(object sender, EventArgs e)
		{
			// Visible is false for a list whose tab is not shown, so removed or hidden kinds are
			// not queried again.
			if (this.browseInv.Visible)
			{
				this.browseInv.GeneListe();
			}
			if (this.browsePrix.Visible)
			{
				this.browsePrix.GeneListe();
			}
			if (this.browseRec.Visible)
			{
				this.browseRec.GeneListe();
			}
			if (this.browseRet.Visible)
			{
				this.browseRet.GeneListe();
			}
			if (this.browseTra.Visible)
			{
				this.browseTra.GeneListe();
			}
		}
		/// <summary>
		/// This and each create or modify handler below put this form into the event's
		/// BrowseContext, so the code handling the request can reach this window.
		/// </summary>
		private void browseInv_EventCreation(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browseInv_EventModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browseRec_EventCreation(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browseRec_EventModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browseTra_EventCreation(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browseTra_EventModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browseRetFourn_EventCreation(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browseRetFourn_EventModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browsePrix_EventCreation(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		private void browsePrix_EventModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = this;
		}
		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal. For example,
		/// l'été becomes l''été. Null is returned as null.
		/// </summary>
		private static string EscapeSql(string Value)
		{
			return Value == null ? null : Value.Replace("'", "''");
		}
		/// <summary>
		/// Posts a single header after the user confirms. The reception overload below picks RecCde
		/// or RecFour.
		/// </summary>
		public void AskForMAJ(ListeSaisie.ListeSaisieType type, string No_Entete)
		{
			// Without the flag, a reception is posted through the RD branch of the completion
			// handler.
			this.AskForMAJ(type, No_Entete, false);
		}
		public void AskForMAJ(ListeSaisie.ListeSaisieType type, string No_Entete, bool useRecCde)
		{
			// The default button is No, so pressing Enter cancels the posting.
			if (MessageBox.Show("Voulez-vous mettre à jour maintenant en temps réel ?", "MAJ ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				return;
			}
			StringBuilder queryGetMAJ = new StringBuilder();
			// Example: a reception number O'1 gives the query SELECT maj FROM entrecbar WHERE
			// no_entrecbar = 'O''1'.
			switch (type)
			{
			case ListeSaisie.ListeSaisieType.Inventaire:
				queryGetMAJ.AppendFormat("SELECT maj FROM entinvbar WHERE no_entinvbar = '{0}'", EscapeSql(No_Entete));
				break;
			case ListeSaisie.ListeSaisieType.Reception:
				queryGetMAJ.AppendFormat("SELECT maj FROM entrecbar WHERE no_entrecbar = '{0}'", EscapeSql(No_Entete));
				break;
			case ListeSaisie.ListeSaisieType.Transfert:
				queryGetMAJ.AppendFormat("SELECT maj FROM enttrabar WHERE no_enttrabar = '{0}'", EscapeSql(No_Entete));
				break;
			case ListeSaisie.ListeSaisieType.RetourFournisseur:
				queryGetMAJ.AppendFormat("SELECT maj FROM entmvtbar WHERE no_entmvtbar = '{0}'", EscapeSql(No_Entete));
				break;
			case ListeSaisie.ListeSaisieType.ChangementDePrix:
				queryGetMAJ.AppendFormat("SELECT maj FROM entprixbar WHERE no_entprixbar = '{0}'", EscapeSql(No_Entete));
				break;
			// The value 3 also matches no case in the completion switch, so nothing is posted for
			// it.
			case ListeSaisie.ListeSaisieType.Inventaire | ListeSaisie.ListeSaisieType.Transfert:
				break;
			}
			// Stays -5 when the query returns no row. When several rows come back, the last one
			// wins.
			int flagMaj = -5;
			Traitment traitment = new Traitment();
			// The maj state is read in a background treatment. Posting starts only from its
			// completion, and only when no error occurred.
			traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader sqlReader = new SQLDirectReader(SGBDM.ListeConnexions, queryGetMAJ.ToString());
				sqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						((ProgressTraitment)Reader).CancelCheck();
						// flagMaj is captured by both delegates. The completion handler reads
						// whatever the last row wrote.
						flagMaj = SqlDataResult.DataReader.GetInt32(0);
					}
				};
				sqlReader.Execute(Source, new object[0]);
			};
			traitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				if (Error == null)
				{
					// Example: when no header row matches, flagMaj stays -5 and is passed on cast
					// to OpMaj.
					switch (type)
					{
					case ListeSaisie.ListeSaisieType.Inventaire:
						this.MajInventaire(No_Entete, (RepCommon.OpMaj)flagMaj, "");
						return;
					case ListeSaisie.ListeSaisieType.Reception:
						if (useRecCde)
						{
							this.MajReception(RepCommon.OpRec.RC, No_Entete, (RepCommon.OpMaj)flagMaj, "");
							return;
						}
						this.MajReception(RepCommon.OpRec.RD, No_Entete, (RepCommon.OpMaj)flagMaj, "");
						return;
					case ListeSaisie.ListeSaisieType.Transfert:
						this.MajTransfert(No_Entete, (RepCommon.OpMaj)flagMaj, "");
						return;
					case ListeSaisie.ListeSaisieType.RetourFournisseur:
						this.MajRetour(No_Entete, (RepCommon.OpMaj)flagMaj, "");
						return;
					case ListeSaisie.ListeSaisieType.ChangementDePrix:
						this.MajChangementPrix(No_Entete, (RepCommon.OpMaj)flagMaj, "");
						return;
					}
				}
			};
			// The call returns before the query runs. Any posting happens later, from the
			// completion handler.
			traitment.BeginExecute(this, new object[0]);
		}
		private void vCheckBoxOnlyInvent_CheckedChanged(object sender, EventArgs e)
		{
			// The filter is rebuilt whenever the box changes, including when the NoInvent setter
			// checks it.
			this.ActualizeWhereInvent();
		}
		/// <summary>
		/// Has no effect until NoInvent has been set to a non-empty value.
		/// </summary>
		private void ActualizeWhereInvent()
		{
			if (this._NoInvent != "")
			{
				if (this.vCheckBoxOnlyInvent.Checked)
				{
					// The alias i is the invent table joined in browseInv.SqlAddTable.
					this.browseInv.SqlAddWhere = string.Format("i.no_invent = '{0}'", EscapeSql(this._NoInvent));
				}
				else
				{
					this.browseInv.SqlAddWhere = "";
				}
				// A hidden list is not reloaded now. It picks up the new filter on its next
				// GeneListe.
				if (this.browseInv.Visible)
				{
					this.browseInv.GeneListe();
				}
			}
		}
		/// <summary>
		/// Posts each selected row in turn. Custom data 0 is e.maj from SqlAddColSelect. The cell
		/// just past the columns holds the quarantine value.
		/// </summary>
		private void vButtonMajInv_Click(object sender, EventArgs e)
		{
			foreach (BListViewItem current in this.browseInv.GetMultiSelect())
			{
				// Rows in quarantine are skipped, with one warning shown per skipped row.
				if (this.GetEtatQuarantaine(current.data[this.browseInv.Columns.Count + 1].donnee))
				{
					// Arguments are the row's key, which is the header number, its maj state and
					// its label. Each row starts its own treatment, so posting three rows reloads
					// browseInv three times.
					this.MajInventaire(this.browseInv.GetChampDeReference(current).ToString(), (RepCommon.OpMaj)this.browseInv.GetCustomData(current, 0), current.data[this.bColumnInvLib.Index].donnee.ToString());
				}
			}
		}
		private void MajInventaire(string No_Entete, RepCommon.OpMaj EtatMaj, string Libelle)
		{
			MAJInventaire majInventaire = new MAJInventaire();
			// The handler ignores Error, so the list is reloaded after a failed posting too.
			majInventaire.TraitmentCompleteEventHandler += new Traitment.TraitmentCompleteEventHandler(this.maji_TraitmentCompleteEventHandler);
			majInventaire.Run(this, No_Entete, EtatMaj, Libelle);
		}
		private void maji_TraitmentCompleteEventHandler(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			this.browseInv.GeneListe();
		}
		private void vButtonMajTra_Click(object sender, EventArgs e)
		{
			foreach (BListViewItem current in this.browseTra.GetMultiSelect())
			{
				// The quarantine cell index depends on the column count. For the transfer list's
				// four columns it is 5, and for inventory's five columns it is 6.
				if (this.GetEtatQuarantaine(current.data[this.browseTra.Columns.Count + 1].donnee))
				{
					this.MajTransfert(this.browseTra.GetChampDeReference(current).ToString(), (RepCommon.OpMaj)this.browseTra.GetCustomData(current, 0), current.data[this.bColumnTraLib.Index].donnee.ToString());
				}
			}
		}
		/// <summary>
		/// After posting, a transfer whose flag (custom data 1 of its row, e.flag) is 4 may be validated. A
		/// yes answer sets flag 5 through the replicator and then posts the transfer again. A no
		/// answer, or any other flag, only reloads the list.
		/// </summary>
		private void MajTransfert(string No_Entete, RepCommon.OpMaj EtatMaj, string Libelle)
		{
			MAJTransfert majTransfert = new MAJTransfert();
			majTransfert.TraitmentCompleteEventHandler += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				// The row is looked up again by header number, because the list may have been
				// reloaded since the click. Custom data 1 comes from e.flag in SqlAddColSelect.
				if (Convert.ToInt32(this.browseTra.GetCustomData(this.browseTra.GetIndexForChampDeReference(No_Entete), 1)) == 4)
				{
					if (MessageBox.Show(this, LoadPack.Translate("Vouler-vous valider le transfert?"), LoadPack.Translate("Confirmation de transfert"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						Traitment traitment = new Traitment();
						traitment.TraitmentProc += delegate(Traitment Source1, ProgressStats Stats)
						{
							// Updates the flag of the enttrabar header whose key is No_Entete to
							// 5.
							InstructionUpdate instructionUpdate = new InstructionUpdate("enttrabar", new Field[]
							{
								new Field("flag", 5)
							}, No_Entete);
							RepMessage repMessage = SGBDM.SendToReplicateur(Source, instructionUpdate);
							// 250 is the only answer code accepted as success. Any other code
							// throws, so the flag-5 completion handler receives an error.
							if ((int)repMessage.AnswerCode != 250)
							{
								throw new RepException(repMessage);
							}
						};
						traitment.TraitmentComplete += delegate(Traitment Source1, Exception Error1, ref bool ExceptionHandled1)
						{
							// The cached flag is set to 5 before posting again, so the next
							// completion no longer sees 4 and does not ask again.
							this.browseTra.SetCustomData(1, this.browseTra.GetIndexForChampDeReference(No_Entete), 5);
							this.MajTransfert(No_Entete, EtatMaj, Libelle);
						};
						traitment.BeginExecute(this, new object[0]);
						return;
					}
					// A No answer leaves flag 4 in the database, so the next posting of this
					// transfer asks again.
					this.browseTra.GeneListe();
					return;
				}
				else
				{
					this.browseTra.GeneListe();
				}
			};
			majTransfert.Run(this, No_Entete, EtatMaj, Libelle);
		}
		/// <summary>
		/// For receptions, cell 3 holds an object array whose first element is the reception type.
		/// </summary>
		private void vButtonMajRec_Click(object sender, EventArgs e)
		{
			foreach (BListViewItem current in this.browseRec.GetMultiSelect())
			{
				if (this.GetEtatQuarantaine(current.data[this.browseRec.Columns.Count + 1].donnee))
				{
					// Index 3 is the Type column, bColumnRecType, on e.flag. Its cell holds an
					// array, and position 0 is the reception type, as in FormatTypeReception.
					object[] receptionData = (object[])current.data[3].donnee;
					RepCommon.OpRec typeRec = (RepCommon.OpRec)receptionData[0];
					this.MajReception(typeRec, this.browseRec.GetChampDeReference(current).ToString(), (RepCommon.OpMaj)this.browseRec.GetCustomData(current, 0), current.data[this.bColumnRecLib.Index].donnee.ToString());
				}
			}
		}
		/// <summary>
		/// typeRec is accepted here, but this method does not pass it on to the posting treatment.
		/// </summary>
		private void MajReception(RepCommon.OpRec typeRec, string No_Entete, RepCommon.OpMaj EtatMaj, string Libelle)
		{
			MAJReceptionX majReceptionX = new MAJReceptionX();
			// As with inventory, the completion reloads the reception list whatever the outcome.
			majReceptionX.TraitmentCompleteEventHandler += new Traitment.TraitmentCompleteEventHandler(this.maj_TraitmentCompleteEventHandler);
			majReceptionX.Run(this, No_Entete, EtatMaj, Libelle);
		}
		private void maj_TraitmentCompleteEventHandler(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			this.browseRec.GeneListe();
		}
		private void vButtonMajRet_Click(object sender, EventArgs e)
		{
			foreach (BListViewItem current in this.browseRet.GetMultiSelect())
			{
				if (this.GetEtatQuarantaine(current.data[this.browseRet.Columns.Count + 1].donnee))
				{
					this.MajRetour(this.browseRet.GetChampDeReference(current).ToString(), (RepCommon.OpMaj)this.browseRet.GetCustomData(current, 0), current.data[this.bColumnRetLib.Index].donnee.ToString());
				}
			}
		}
		private void MajRetour(string No_Entete, RepCommon.OpMaj EtatMaj, string Libelle)
		{
			// Supplier returns are posted through MAJAjustement, and completion reloads the return
			// list.
			MAJAjustement majAjustement = new MAJAjustement();
			majAjustement.TraitmentCompleteEventHandler += new Traitment.TraitmentCompleteEventHandler(this.maja_TraitmentCompleteEventHandler);
			majAjustement.Run(this, No_Entete, EtatMaj, Libelle);
		}
		private void maja_TraitmentCompleteEventHandler(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			this.browseRet.GeneListe();
		}
		private void vButtonMajChgPrix_Click(object sender, EventArgs e)
		{
			foreach (BListViewItem current in this.browsePrix.GetMultiSelect())
			{
				if (this.GetEtatQuarantaine(current.data[this.browsePrix.Columns.Count + 1].donnee))
				{
					this.MajChangementPrix(this.browsePrix.GetChampDeReference(current).ToString(), (RepCommon.OpMaj)this.browsePrix.GetCustomData(current, 0), current.data[this.bColumnChgLib.Index].donnee.ToString());
				}
			}
		}
		private void MajChangementPrix(string No_Entete, RepCommon.OpMaj EtatMaj, string Libelle)
		{
			// Completion reloads the price change list, whatever the outcome.
			MAJChangPrix majChangPrix = new MAJChangPrix();
			majChangPrix.TraitmentCompleteEventHandler += new Traitment.TraitmentCompleteEventHandler(this.magp_TraitmentCompleteEventHandler);
			majChangPrix.Run(this, No_Entete, EtatMaj, Libelle);
		}
		private void magp_TraitmentCompleteEventHandler(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			this.browsePrix.GeneListe();
		}
		/// <summary>
		/// Returns true only when the value converts to the string "0". Any other value, null
		/// included, warns the user and returns false.
		/// </summary>
		private bool GetEtatQuarantaine(object Quarentaine)
		{
			// Example: an int 0 gives "0" and passes. A 1 or a DBNull gives "1" or "", which shows
			// the warning and skips the row.
			if (Convert.ToString(Quarentaine) != "0")
			{
				MessageBox.Show(this, LoadPack.Translate("Il n'est pas possible de mettre à jour des données en quarantaine"), LoadPack.Translate("Mise à jour impossible"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Clears both dictionaries at once, before the lookup runs in the background. They fill
		/// later, as the rows are read.
		/// </summary>
		private void GetFournisseurs(string LibTableCode, string LibNoInterneEntete, string NoInterneEntete)
		{
			// New dictionaries are assigned, not cleared in place, so any reference taken from the
			// old ones keeps its old content.
			this._Marques = new Dictionary<string, string>();
			this._MarqueFourns = new Dictionary<string, List<string>>();
			Traitment traitment = new Traitment();
			traitment.TraitmentProc += new Traitment.TraitmentEventHandler(this.rechFournisseurs_TraitmentProc);
			// The order of these values is fixed. The treatment reads them back by position:
			// table, header key column, header number.
			traitment.ContextData = new string[]
			{
				LibTableCode,
				LibNoInterneEntete,
				NoInterneEntete
			};
			traitment.BeginExecute(this, new object[0]);
		}
		/// <summary>
		/// Reads the brands, and the suppliers linked to them, for the article codes of one header.
		/// The table and column names are inserted as they are. Only the header number is escaped.
		/// </summary>
		private void rechFournisseurs_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// ContextData was stored as a string[], which the cast to object[] accepts through
			// array covariance.
			object[] contextData = (object[])Source.ContextData;
			string libTableCode = Convert.ToString(contextData[0]);
			string libNoInterneEntete = Convert.ToString(contextData[1]);
			string noInterneEntete = Convert.ToString(contextData[2]);
			StringBuilder stringBuilder = new StringBuilder();
			// DISTINCT leaves one row per brand and supplier pair, even when several article codes
			// share them.
			stringBuilder.Append("SELECT DISTINCT marq.no_marque AS marq_no_marque, marq.nom AS marq_nom, lfm.no_fournisseur AS lfm_no_fournisseur ");
			stringBuilder.AppendFormat("FROM {0} AS t ", libTableCode);
			stringBuilder.AppendFormat("LEFT JOIN code AS c ON (c.code = t.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
			stringBuilder.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
			stringBuilder.Append("LEFT JOIN critmod AS crit ON (cc.no_critmod = crit.no_critmod) ");
			stringBuilder.Append("LEFT JOIN modele AS mod ON (crit.no_modele = mod.no_modele) ");
			stringBuilder.Append("LEFT JOIN marque AS marq ON (marq.no_marque = mod.no_marque) ");
			stringBuilder.Append("LEFT JOIN lienfourmarque AS lfm ON (lfm.no_marque = marq.no_marque) ");
			// Limits the rows to the one header. The column name comes unescaped from the caller.
			stringBuilder.AppendFormat("WHERE t.{0} = '{1}' ", libNoInterneEntete, EscapeSql(noInterneEntete));
			SQLDirectReader sqlReader = new SQLDirectReader(SGBDM.ListeConnexions, stringBuilder.ToString());
			// Rows are handed to getFourn_DatasTraitment, which fills the two dictionaries.
			sqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.getFourn_DatasTraitment);
			sqlReader.Execute(Source, new object[0]);
		}
		/// <summary>
		/// The first row of a brand creates its supplier list and records its name. Later rows of
		/// that brand only add a supplier.
		/// </summary>
		private void getFourn_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			string noMarque = "";
			// Example: rows (M1, A, F1), (M1, A, F2), (M2, B, F1) give _MarqueFourns {M1: [F1,
			// F2], M2: [F1]} and _Marques {M1: A, M2: B}.
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				noMarque = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("marq_no_marque"));
				if (this._MarqueFourns.ContainsKey(noMarque))
				{
					this._MarqueFourns[noMarque].Add(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("lfm_no_fournisseur")));
				}
				else
				{
					List<string> fournisseurs = new List<string>();
					fournisseurs.Add(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("lfm_no_fournisseur")));
					this._MarqueFourns.Add(noMarque, fournisseurs);
					this._Marques.Add(noMarque, SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("marq_nom")));
				}
			}
		}
		/// <summary>
		/// When the shown tab has no valid selection, the defaults are kept: inventory and an empty
		/// number. Callers treat the empty number as "nothing selected".
		/// </summary>
		private void Selection(out TypeSaisie TypeSaisie, out string NoEntete)
		{
			// These defaults are what callers get when no tab matches or the selection is not
			// valid.
			TypeSaisie = TypeSaisie.Inventaire;
			NoEntete = "";
			if (this.vTabSaisie.SelectedTab == this.vTabPageInv)
			{
				if (!this.browseInv.SelectValide())
				{
					return;
				}
				TypeSaisie = TypeSaisie.Inventaire;
				// The key field is cast to string, so it must hold a string value for the shown
				// list.
				NoEntete = (string)this.browseInv.ChampDeReference;
				return;
			}
			else if (this.vTabSaisie.SelectedTab == this.vTabPageRec)
			{
				if (!this.browseRec.SelectValide())
				{
					return;
				}
				TypeSaisie = TypeSaisie.Reception;
				NoEntete = (string)this.browseRec.ChampDeReference;
				return;
			}
			else if (this.vTabSaisie.SelectedTab == this.vTabPageRet)
			{
				if (!this.browseRet.SelectValide())
				{
					return;
				}
				TypeSaisie = TypeSaisie.RetourFournisseur;
				NoEntete = (string)this.browseRet.ChampDeReference;
				return;
			}
			else if (this.vTabSaisie.SelectedTab == this.vTabPageTra)
			{
				if (!this.browseTra.SelectValide())
				{
					return;
				}
				TypeSaisie = TypeSaisie.Transfert;
				NoEntete = (string)this.browseTra.ChampDeReference;
				return;
			}
			else
			{
				// When the shown tab is none of the five pages, including when no tab is shown,
				// the defaults are returned.
				if (this.vTabSaisie.SelectedTab == this.vTabPageChg)
				{
					if (!this.browsePrix.SelectValide())
					{
						return;
					}
					TypeSaisie = TypeSaisie.ChangementDePrix;
					NoEntete = (string)this.browsePrix.ChampDeReference;
				}
				return;
			}
		}
		/// <summary>
		/// Printing is enabled only when a ticket port is configured and the current tab has a
		/// valid selection. Each list's selection change calls this again.
		/// </summary>
		private void CheckImpressionDirecte()
		{
			if (ParamIDirect.OptionIDirect.PortTicket.IsParametrage)
			{
				// Enabled first, then turned off again when Selection finds no valid header.
				this.vButtonImpression.Enabled = true;
				TypeSaisie typeSaisie = TypeSaisie.Inventaire;
				string noEntete = "";
				this.Selection(out typeSaisie, out noEntete);
				if (noEntete == "")
				{
					this.vButtonImpression.Enabled = false;
					return;
				}
				this.vButtonImpression.Enabled = true;
				return;
			}
			else
			{
				// Without a configured ticket port, the button stays disabled whatever is
				// selected.
				this.vButtonImpression.Enabled = false;
			}
		}
		/// <summary>
		/// The parameter window opens even when nothing is selected, in which case it receives an
		/// empty number.
		/// </summary>
		private void vButtonImpression_Click(object sender, EventArgs e)
		{
			TypeSaisie typeSaisie = TypeSaisie.Inventaire;
			string noEntete = "";
			this.Selection(out typeSaisie, out noEntete);
			// The window receives the kind as a TypeSaisie, which is a separate enum from
			// ListeSaisieType.
			ParametrageEditionCodesBarres parametrageEditionCodesBarres = new ParametrageEditionCodesBarres();
			parametrageEditionCodesBarres.TypeSaisie = typeSaisie;
			parametrageEditionCodesBarres.No_entete = noEntete;
			parametrageEditionCodesBarres.ShowOwned(this);
		}
		private void vButtonClose_Click(object sender, EventArgs e)
		{
			// vButtonClose is also the form's CancelButton, so Escape leads to the same close.
			base.Close();
		}
		private void browseInv_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each list's selection change rechecks the print button, with the same handler for
			// all five lists.
			this.CheckImpressionDirecte();
		}
		private void browseTra_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CheckImpressionDirecte();
		}
		private void browseRec_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CheckImpressionDirecte();
		}
		private void browseRet_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CheckImpressionDirecte();
		}
		private void browsePrix_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CheckImpressionDirecte();
		}
		protected override void Dispose(bool disposing)
		{
			// The components container holds imageList1, so the image list is disposed with the
			// form.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds all five tab pages. Each has a list, Create, Modify and Delete buttons, and a
		/// posting button. Each list's table joins, key field and extra columns maj and, for
		/// transfers, flag are set here, becoming custom data 0 and 1. The price change joins come
		/// from the form's resources. AcceptButton is the disabled Communication button. The
		/// handlers for saving and restoring the tab index are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ListeSaisie));
			this.vTabSaisie = new VTabControl();
			this.vTabPageInv = new VTabPage();
			this.vButtonMajInv = new VButton();
			this.vCheckBoxOnlyInvent = new VCheckBox();
			this.vButtonSupprimerInv = new VButtonTemplate();
			this.vButtonModifierInv = new VButtonTemplate();
			this.vButtonCreerInv = new VButtonTemplate();
			this.browseInv = new Browse.Browse();
			this.bColumnInvDate = new BrowseColumnHeader();
			this.bColumnInvMag = new BrowseColumnHeader();
			this.bColumnInvLib = new BrowseColumnHeader();
			this.bColumnInvDateInv = new BrowseColumnHeader();
			this.bColumnInvLibInv = new BrowseColumnHeader();
			this.imageList1 = new ImageList(this.components);
			this.vTabPageTra = new VTabPage();
			this.vButtonMajTra = new VButton();
			this.vButtonSupprimerTra = new VButtonTemplate();
			this.vButtonModifierTra = new VButtonTemplate();
			this.vButtonCreerTra = new VButtonTemplate();
			this.browseTra = new Browse.Browse();
			this.bColumnTraDate = new BrowseColumnHeader();
			this.bColumnTraLib = new BrowseColumnHeader();
			this.bColumnTraType = new BrowseColumnHeader();
			this.bColumnTraColl = new BrowseColumnHeader();
			this.vTabPageRec = new VTabPage();
			this.vButtonMajRec = new VButton();
			this.vButtonSupprimerRec = new VButtonTemplate();
			this.vButtonModifierRec = new VButtonTemplate();
			this.vButtonCreerRec = new VButtonTemplate();
			this.browseRec = new Browse.Browse();
			this.bColumnRecDate = new BrowseColumnHeader();
			this.bColumnRecMag = new BrowseColumnHeader();
			this.bColumnRecLib = new BrowseColumnHeader();
			this.bColumnRecType = new BrowseColumnHeader();
			this.bColumnRecColl = new BrowseColumnHeader();
			this.vTabPageRet = new VTabPage();
			this.vButtonMajRet = new VButton();
			this.vButtonSupprimerRet = new VButtonTemplate();
			this.vButtonModifierRet = new VButtonTemplate();
			this.vButtonCreerRet = new VButtonTemplate();
			this.browseRet = new Browse.Browse();
			this.bColumnRetDate = new BrowseColumnHeader();
			this.bColumnRetMag = new BrowseColumnHeader();
			this.bColumnRetLib = new BrowseColumnHeader();
			this.bColumnRetColl = new BrowseColumnHeader();
			this.vTabPageChg = new VTabPage();
			this.vButtonMajChgPrix = new VButton();
			this.vButtonSupprimerPrix = new VButtonTemplate();
			this.vButtonModifierPrix = new VButtonTemplate();
			this.vButtonCreerPrix = new VButtonTemplate();
			this.browsePrix = new Browse.Browse();
			this.bColumnChgDate = new BrowseColumnHeader();
			this.bColumnChgMag = new BrowseColumnHeader();
			this.bColumnChgLib = new BrowseColumnHeader();
			this.bColumnChgLibTarification = new BrowseColumnHeader();
			this.bColumnChgColl = new BrowseColumnHeader();
			this.vButtonClose = new VButtonTemplate();
			this.vButtonSupGen = new VButton();
			this.vButtonCom = new VButton();
			this.browseColumnHeader1 = new BrowseColumnHeader();
			this.vButtonImpression = new VButton();
			this.vTabSaisie.SuspendLayout();
			this.vTabPageInv.SuspendLayout();
			this.vTabPageTra.SuspendLayout();
			this.vTabPageRec.SuspendLayout();
			this.vTabPageRet.SuspendLayout();
			this.vTabPageChg.SuspendLayout();
			base.SuspendLayout();
			this.vTabSaisie.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.vTabSaisie.Controls.Add(this.vTabPageInv);
			this.vTabSaisie.Controls.Add(this.vTabPageTra);
			this.vTabSaisie.Controls.Add(this.vTabPageRec);
			this.vTabSaisie.Controls.Add(this.vTabPageRet);
			this.vTabSaisie.Controls.Add(this.vTabPageChg);
			this.vTabSaisie.Location = new Point(12, 12);
			this.vTabSaisie.Name = "vTabSaisie";
			this.vTabSaisie.SelectedIndex = 0;
			this.vTabSaisie.Size = new Size(660, 211);
			this.vTabSaisie.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabSaisie, "");
			this.vTabPageInv.Controls.Add(this.vButtonMajInv);
			this.vTabPageInv.Controls.Add(this.vCheckBoxOnlyInvent);
			this.vTabPageInv.Controls.Add(this.vButtonSupprimerInv);
			this.vTabPageInv.Controls.Add(this.vButtonModifierInv);
			this.vTabPageInv.Controls.Add(this.vButtonCreerInv);
			this.vTabPageInv.Controls.Add(this.browseInv);
			this.vTabPageInv.Location = new Point(4, 22);
			this.vTabPageInv.Name = "vTabPageInv";
			this.vTabPageInv.Size = new Size(652, 185);
			this.vTabPageInv.TabIndex = 0;
			this.vTabPageInv.Text = "Inventaire";
			this.vToolTip.SetToolTip(this.vTabPageInv, "");
			this.vButtonMajInv.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.vButtonMajInv.IconSize = 32;
			this.vButtonMajInv.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonMajInv.ImageFromIconPack = "FlecheUp";
			this.vButtonMajInv.Location = new Point(553, 159);
			this.vButtonMajInv.MultiLineLabel = true;
			this.vButtonMajInv.Name = "vButtonMajInv";
			this.vButtonMajInv.Size = new Size(96, 23);
			this.vButtonMajInv.TabIndex = 5;
			this.vButtonMajInv.Text = "Mise à &jour";
			this.vToolTip.SetToolTip(this.vButtonMajInv, "");
			this.vButtonMajInv.UseVisualStyleBackColor = true;
			this.vButtonMajInv.Click += new EventHandler(this.vButtonMajInv_Click);
			this.vCheckBoxOnlyInvent.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vCheckBoxOnlyInvent.AutoSize = true;
			this.vCheckBoxOnlyInvent.BackColor = Color.Transparent;
			this.vCheckBoxOnlyInvent.ImageFromIconPack = null;
			this.vCheckBoxOnlyInvent.Location = new Point(255, 163);
			this.vCheckBoxOnlyInvent.Name = "vCheckBoxOnlyInvent";
			this.vCheckBoxOnlyInvent.Size = new Size(172, 17);
			this.vCheckBoxOnlyInvent.TabIndex = 4;
			this.vCheckBoxOnlyInvent.Text = "Uniquement fichiers concernés";
			this.vToolTip.SetToolTip(this.vCheckBoxOnlyInvent, "Affiche uniquement les fichiers concernés par l'inventaire en cours");
			this.vCheckBoxOnlyInvent.UseVisualStyleBackColor = true;
			this.vCheckBoxOnlyInvent.CheckedChanged += new EventHandler(this.vCheckBoxOnlyInvent_CheckedChanged);
			this.vButtonSupprimerInv.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonSupprimerInv.ButtonTemplate = VButtonTemplateType.Delete;
			this.vButtonSupprimerInv.IconSize = 32;
			this.vButtonSupprimerInv.Image = null;
			this.vButtonSupprimerInv.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonSupprimerInv.ImageFromIconPack = "Supprimer";
			this.vButtonSupprimerInv.Location = new Point(165, 159);
			this.vButtonSupprimerInv.MultiLineLabel = true;
			this.vButtonSupprimerInv.Name = "vButtonSupprimerInv";
			this.vButtonSupprimerInv.Size = new Size(83, 23);
			this.vButtonSupprimerInv.TabIndex = 3;
			this.vButtonSupprimerInv.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonSupprimerInv, "Supprime l'enregistrement actuellement sélectionné");
			this.vButtonSupprimerInv.UseVisualStyleBackColor = true;
			this.vButtonModifierInv.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonModifierInv.ButtonTemplate = VButtonTemplateType.Modify;
			this.vButtonModifierInv.IconSize = 32;
			this.vButtonModifierInv.Image = null;
			this.vButtonModifierInv.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonModifierInv.ImageFromIconPack = "Modifier";
			this.vButtonModifierInv.Location = new Point(84, 159);
			this.vButtonModifierInv.MultiLineLabel = true;
			this.vButtonModifierInv.Name = "vButtonModifierInv";
			this.vButtonModifierInv.Size = new Size(75, 23);
			this.vButtonModifierInv.TabIndex = 2;
			this.vButtonModifierInv.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModifierInv, "Modifie l'enregistrement actuellement sélectionné");
			this.vButtonModifierInv.UseVisualStyleBackColor = true;
			this.vButtonCreerInv.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonCreerInv.ButtonTemplate = VButtonTemplateType.Create;
			this.vButtonCreerInv.IconSize = 32;
			this.vButtonCreerInv.Image = null;
			this.vButtonCreerInv.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonCreerInv.ImageFromIconPack = "Creer";
			this.vButtonCreerInv.Location = new Point(3, 159);
			this.vButtonCreerInv.MultiLineLabel = true;
			this.vButtonCreerInv.Name = "vButtonCreerInv";
			this.vButtonCreerInv.Size = new Size(75, 23);
			this.vButtonCreerInv.TabIndex = 1;
			this.vButtonCreerInv.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreerInv, "Crée un nouvel enregistrement");
			this.vButtonCreerInv.UseVisualStyleBackColor = true;
			this.browseInv.AllowDrop = true;
			this.browseInv.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.browseInv.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.browseInv.BackColor_ligne2 = SystemColors.Window;
			this.browseInv.BCreer = this.vButtonCreerInv;
			this.browseInv.BLien = null;
			this.browseInv.BModifier = this.vButtonModifierInv;
			this.browseInv.BSelect = null;
			this.browseInv.BSupprimer = this.vButtonSupprimerInv;
			this.browseInv.ColorDisable = SystemColors.GrayText;
			this.browseInv.ColorFondTotal = SystemColors.Window;
			this.browseInv.ColorGrille = Color.LightGray;
			this.browseInv.ColorPreSelectFond = Color.FromArgb(231, 237, 245);
			this.browseInv.ColorSelectContour = SystemColors.Highlight;
			this.browseInv.ColorSelectFond = Color.FromArgb(185, 203, 231);
			this.browseInv.ColorTotal = SystemColors.WindowText;
			this.browseInv.Columns.AddRange(new BrowseColumnHeader[]
			{
				this.bColumnInvDate,
				this.bColumnInvMag,
				this.bColumnInvLib,
				this.bColumnInvDateInv,
				this.bColumnInvLibInv
			});
			this.browseInv.ForeColor_ligne1 = SystemColors.WindowText;
			this.browseInv.ForeColor_ligne2 = SystemColors.WindowText;
			this.browseInv.LinkedTabForms = null;
			this.browseInv.Location = new Point(0, 0);
			this.browseInv.MultiSelect = true;
			this.browseInv.Name = "browseInv";
			this.browseInv.SelectNiveauTree = 0;
			this.browseInv.Size = new Size(652, 153);
			this.browseInv.SmallImageList = this.imageList1;
			this.browseInv.SqlAddColSelect = "e.maj";
			this.browseInv.SqlAddTable = "entinvbar AS e LEFT JOIN magasin AS m ON (e.no_magasin=m.no_magasin) LEFT JOIN invent AS i ON (e.no_invent = i.no_invent) LEFT JOIN societe AS so ON (so.no_societe = m.no_societe)";
			this.browseInv.SqlAddWhereAvancer = "";
			this.browseInv.SqlChampDeReference = "e.no_entinvbar";
			this.browseInv.SqlHavingFiltre = "";
			this.browseInv.SQLLien = "";
			this.browseInv.SupportLocalization = false;
			this.browseInv.TabIndex = 0;
			this.browseInv.TailleHeader = 20;
			this.browseInv.Tailleligne = 18;
			this.browseInv.TailleSupHeader = 20;
			this.browseInv.Text = "Liste des fichiers de codes barres d'inventaire";
			this.vToolTip.SetToolTip(this.browseInv, "");
			this.browseInv.TreeColumn = null;
			this.browseInv.TypeFormSaisie = "SaisieCodeBarres.Inventaire.EnteteInv, SaisieCodeBarres";
			this.browseInv.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.browseInv_SelectedIndexChanged);
			this.browseInv.EventModification += new Listes.EventData(this.browseInv_EventModification);
			this.browseInv.EventCreation += new Listes.EventData(this.browseInv_EventCreation);
			this.bColumnInvDate.ChampSQL = "e.date";
			this.bColumnInvDate.ColFont = new Font("Microsoft Sans Serif", 8.25f);
			this.bColumnInvDate.ColForeColor = Color.Black;
			this.bColumnInvDate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvDate.ForeColor = SystemColors.ControlText;
			this.bColumnInvDate.FormatChamp = ColumnCasing.DateTime;
			this.bColumnInvDate.IconPackImg = null;
			this.bColumnInvDate.ListView = this.browseInv;
			this.bColumnInvDate.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnInvDate.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvDate.Text = "Date";
			this.bColumnInvDate.Width = 100;
			this.bColumnInvMag.ChampSQL = "m.nom";
			this.bColumnInvMag.ColFont = new Font("Microsoft Sans Serif", 8.25f);
			this.bColumnInvMag.ColForeColor = Color.Black;
			this.bColumnInvMag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvMag.ForeColor = SystemColors.ControlText;
			this.bColumnInvMag.IconPackImg = null;
			this.bColumnInvMag.ListView = this.browseInv;
			this.bColumnInvMag.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnInvMag.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvMag.Text = "Magasin";
			this.bColumnInvMag.Width = 110;
			this.bColumnInvLib.ChampSQL = "e.libelle";
			this.bColumnInvLib.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvLib.ColForeColor = Color.Black;
			this.bColumnInvLib.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvLib.ForeColor = SystemColors.ControlText;
			this.bColumnInvLib.IconPackImg = null;
			this.bColumnInvLib.ListView = this.browseInv;
			this.bColumnInvLib.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnInvLib.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvLib.Text = "Libellé";
			this.bColumnInvLib.Width = 140;
			this.bColumnInvDateInv.ChampSQL = "I.Date";
			this.bColumnInvDateInv.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvDateInv.ColForeColor = Color.Black;
			this.bColumnInvDateInv.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvDateInv.ForeColor = SystemColors.ControlText;
			this.bColumnInvDateInv.FormatChamp = ColumnCasing.DateTime;
			this.bColumnInvDateInv.IconPackImg = null;
			this.bColumnInvDateInv.ListView = this.browseInv;
			this.bColumnInvDateInv.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnInvDateInv.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvDateInv.Text = "Date inventaire";
			this.bColumnInvDateInv.Width = 100;
			this.bColumnInvLibInv.ChampSQL = "I.Libelle";
			this.bColumnInvLibInv.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvLibInv.ColForeColor = Color.Black;
			this.bColumnInvLibInv.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvLibInv.ForeColor = SystemColors.ControlText;
			this.bColumnInvLibInv.IconPackImg = null;
			this.bColumnInvLibInv.ListView = this.browseInv;
			this.bColumnInvLibInv.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnInvLibInv.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnInvLibInv.Text = "Libellé inventaire";
			this.bColumnInvLibInv.Width = 140;
			this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new Size(32, 32);
			this.imageList1.TransparentColor = Color.Transparent;
			this.vTabPageTra.Controls.Add(this.vButtonMajTra);
			this.vTabPageTra.Controls.Add(this.vButtonSupprimerTra);
			this.vTabPageTra.Controls.Add(this.vButtonModifierTra);
			this.vTabPageTra.Controls.Add(this.vButtonCreerTra);
			this.vTabPageTra.Controls.Add(this.browseTra);
			this.vTabPageTra.Location = new Point(4, 22);
			this.vTabPageTra.Name = "vTabPageTra";
			this.vTabPageTra.Size = new Size(652, 185);
			this.vTabPageTra.TabIndex = 1;
			this.vTabPageTra.Text = "Transfert";
			this.vToolTip.SetToolTip(this.vTabPageTra, "");
			this.vButtonMajTra.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.vButtonMajTra.IconSize = 32;
			this.vButtonMajTra.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonMajTra.ImageFromIconPack = "FlecheUp";
			this.vButtonMajTra.Location = new Point(553, 159);
			this.vButtonMajTra.MultiLineLabel = true;
			this.vButtonMajTra.Name = "vButtonMajTra";
			this.vButtonMajTra.Size = new Size(96, 23);
			this.vButtonMajTra.TabIndex = 4;
			this.vButtonMajTra.Text = "Mise à &jour";
			this.vToolTip.SetToolTip(this.vButtonMajTra, "");
			this.vButtonMajTra.UseVisualStyleBackColor = true;
			this.vButtonMajTra.Click += new EventHandler(this.vButtonMajTra_Click);
			this.vButtonSupprimerTra.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonSupprimerTra.ButtonTemplate = VButtonTemplateType.Delete;
			this.vButtonSupprimerTra.IconSize = 32;
			this.vButtonSupprimerTra.Image = null;
			this.vButtonSupprimerTra.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonSupprimerTra.ImageFromIconPack = "Supprimer";
			this.vButtonSupprimerTra.Location = new Point(165, 159);
			this.vButtonSupprimerTra.MultiLineLabel = true;
			this.vButtonSupprimerTra.Name = "vButtonSupprimerTra";
			this.vButtonSupprimerTra.Size = new Size(83, 23);
			this.vButtonSupprimerTra.TabIndex = 3;
			this.vButtonSupprimerTra.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonSupprimerTra, "Supprime l'enregistrement actuellement sélectionné");
			this.vButtonSupprimerTra.UseVisualStyleBackColor = true;
			this.vButtonModifierTra.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonModifierTra.ButtonTemplate = VButtonTemplateType.Modify;
			this.vButtonModifierTra.IconSize = 32;
			this.vButtonModifierTra.Image = null;
			this.vButtonModifierTra.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonModifierTra.ImageFromIconPack = "Modifier";
			this.vButtonModifierTra.Location = new Point(84, 159);
			this.vButtonModifierTra.MultiLineLabel = true;
			this.vButtonModifierTra.Name = "vButtonModifierTra";
			this.vButtonModifierTra.Size = new Size(75, 23);
			this.vButtonModifierTra.TabIndex = 2;
			this.vButtonModifierTra.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModifierTra, "Modifie l'enregistrement actuellement sélectionné");
			this.vButtonModifierTra.UseVisualStyleBackColor = true;
			this.vButtonCreerTra.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonCreerTra.ButtonTemplate = VButtonTemplateType.Create;
			this.vButtonCreerTra.IconSize = 32;
			this.vButtonCreerTra.Image = null;
			this.vButtonCreerTra.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonCreerTra.ImageFromIconPack = "Creer";
			this.vButtonCreerTra.Location = new Point(3, 159);
			this.vButtonCreerTra.MultiLineLabel = true;
			this.vButtonCreerTra.Name = "vButtonCreerTra";
			this.vButtonCreerTra.Size = new Size(75, 23);
			this.vButtonCreerTra.TabIndex = 1;
			this.vButtonCreerTra.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreerTra, "Crée un nouvel enregistrement");
			this.vButtonCreerTra.UseVisualStyleBackColor = true;
			this.browseTra.AllowDrop = true;
			this.browseTra.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.browseTra.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.browseTra.BackColor_ligne2 = SystemColors.Window;
			this.browseTra.BCreer = this.vButtonCreerTra;
			this.browseTra.BLien = null;
			this.browseTra.BModifier = this.vButtonModifierTra;
			this.browseTra.BSelect = null;
			this.browseTra.BSupprimer = this.vButtonSupprimerTra;
			this.browseTra.ColorDisable = SystemColors.GrayText;
			this.browseTra.ColorFondTotal = SystemColors.Window;
			this.browseTra.ColorGrille = Color.LightGray;
			this.browseTra.ColorPreSelectFond = Color.FromArgb(231, 237, 245);
			this.browseTra.ColorSelectContour = SystemColors.Highlight;
			this.browseTra.ColorSelectFond = Color.FromArgb(185, 203, 231);
			this.browseTra.ColorTotal = SystemColors.WindowText;
			this.browseTra.Columns.AddRange(new BrowseColumnHeader[]
			{
				this.bColumnTraDate,
				this.bColumnTraLib,
				this.bColumnTraType,
				this.bColumnTraColl
			});
			this.browseTra.ForeColor_ligne1 = SystemColors.WindowText;
			this.browseTra.ForeColor_ligne2 = SystemColors.WindowText;
			this.browseTra.LinkedTabForms = null;
			this.browseTra.Location = new Point(0, 0);
			this.browseTra.MultiSelect = true;
			this.browseTra.Name = "browseTra";
			this.browseTra.SelectNiveauTree = 0;
			this.browseTra.Size = new Size(652, 153);
			this.browseTra.SmallImageList = this.imageList1;
			this.browseTra.SqlAddColSelect = "e.maj, e.flag";
			this.browseTra.SqlAddTable = "enttrabar AS e LEFT JOIN lientrabar AS l ON (e.no_enttrabar = l.no_enttrabar) LEFT JOIN collection AS c ON (e.no_collection = c.no_collection) ";
			this.browseTra.SqlAddWhereAvancer = "";
			this.browseTra.SqlChampDeReference = "e.no_enttrabar";
			this.browseTra.SqlHavingFiltre = "";
			this.browseTra.SQLLien = "";
			this.browseTra.SupportLocalization = false;
			this.browseTra.TabIndex = 0;
			this.browseTra.TailleHeader = 20;
			this.browseTra.Tailleligne = 18;
			this.browseTra.TailleSupHeader = 20;
			this.browseTra.Text = "Liste des fichiers de codes barres de transfert";
			this.vToolTip.SetToolTip(this.browseTra, "");
			this.browseTra.TreeColumn = null;
			this.browseTra.TypeFormSaisie = "SaisieCodeBarres.Transfert.EnteteTra, SaisieCodeBarres";
			this.browseTra.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.browseTra_SelectedIndexChanged);
			this.browseTra.EventModification += new Listes.EventData(this.browseTra_EventModification);
			this.browseTra.EventCreation += new Listes.EventData(this.browseTra_EventCreation);
			this.bColumnTraDate.ChampSQL = "e.Date";
			this.bColumnTraDate.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraDate.ColForeColor = Color.Black;
			this.bColumnTraDate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraDate.ForeColor = SystemColors.ControlText;
			this.bColumnTraDate.FormatChamp = ColumnCasing.DateTime;
			this.bColumnTraDate.IconPackImg = null;
			this.bColumnTraDate.ListView = this.browseTra;
			this.bColumnTraDate.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnTraDate.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraDate.Text = "Date";
			this.bColumnTraDate.Width = 100;
			this.bColumnTraLib.ChampSQL = "e.libelle";
			this.bColumnTraLib.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraLib.ColForeColor = Color.Black;
			this.bColumnTraLib.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraLib.ForeColor = SystemColors.ControlText;
			this.bColumnTraLib.IconPackImg = null;
			this.bColumnTraLib.ListView = this.browseTra;
			this.bColumnTraLib.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnTraLib.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraLib.Text = "Libellé";
			this.bColumnTraLib.Width = 140;
			this.bColumnTraType.ChampSQL = "e.flag";
			this.bColumnTraType.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraType.ColForeColor = Color.Black;
			this.bColumnTraType.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraType.ForeColor = SystemColors.ControlText;
			this.bColumnTraType.FormatChamp = ColumnCasing.ProcString;
			this.bColumnTraType.IconPackImg = null;
			this.bColumnTraType.ListView = this.browseTra;
			this.bColumnTraType.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnTraType.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraType.Text = "Type";
			this.bColumnTraType.Width = 140;
			this.bColumnTraColl.ChampSQL = "c.Libelle";
			this.bColumnTraColl.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraColl.ColForeColor = Color.Black;
			this.bColumnTraColl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraColl.ForeColor = SystemColors.ControlText;
			this.bColumnTraColl.IconPackImg = null;
			this.bColumnTraColl.ListView = this.browseTra;
			this.bColumnTraColl.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnTraColl.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnTraColl.Text = "Collection";
			this.bColumnTraColl.Width = 90;
			this.vTabPageRec.Controls.Add(this.vButtonMajRec);
			this.vTabPageRec.Controls.Add(this.vButtonSupprimerRec);
			this.vTabPageRec.Controls.Add(this.vButtonModifierRec);
			this.vTabPageRec.Controls.Add(this.vButtonCreerRec);
			this.vTabPageRec.Controls.Add(this.browseRec);
			this.vTabPageRec.Location = new Point(4, 22);
			this.vTabPageRec.Name = "vTabPageRec";
			this.vTabPageRec.Size = new Size(652, 185);
			this.vTabPageRec.TabIndex = 2;
			this.vTabPageRec.Text = "Réception";
			this.vToolTip.SetToolTip(this.vTabPageRec, "");
			this.vButtonMajRec.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.vButtonMajRec.IconSize = 32;
			this.vButtonMajRec.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonMajRec.ImageFromIconPack = "FlecheUp";
			this.vButtonMajRec.Location = new Point(553, 159);
			this.vButtonMajRec.MultiLineLabel = true;
			this.vButtonMajRec.Name = "vButtonMajRec";
			this.vButtonMajRec.Size = new Size(96, 23);
			this.vButtonMajRec.TabIndex = 5;
			this.vButtonMajRec.Text = "Mise à &jour";
			this.vToolTip.SetToolTip(this.vButtonMajRec, "");
			this.vButtonMajRec.UseVisualStyleBackColor = true;
			this.vButtonMajRec.Click += new EventHandler(this.vButtonMajRec_Click);
			this.vButtonSupprimerRec.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonSupprimerRec.ButtonTemplate = VButtonTemplateType.Delete;
			this.vButtonSupprimerRec.IconSize = 32;
			this.vButtonSupprimerRec.Image = null;
			this.vButtonSupprimerRec.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonSupprimerRec.ImageFromIconPack = "Supprimer";
			this.vButtonSupprimerRec.Location = new Point(165, 159);
			this.vButtonSupprimerRec.MultiLineLabel = true;
			this.vButtonSupprimerRec.Name = "vButtonSupprimerRec";
			this.vButtonSupprimerRec.Size = new Size(83, 23);
			this.vButtonSupprimerRec.TabIndex = 3;
			this.vButtonSupprimerRec.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonSupprimerRec, "Supprime l'enregistrement actuellement sélectionné");
			this.vButtonSupprimerRec.UseVisualStyleBackColor = true;
			this.vButtonModifierRec.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonModifierRec.ButtonTemplate = VButtonTemplateType.Modify;
			this.vButtonModifierRec.IconSize = 32;
			this.vButtonModifierRec.Image = null;
			this.vButtonModifierRec.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonModifierRec.ImageFromIconPack = "Modifier";
			this.vButtonModifierRec.Location = new Point(84, 159);
			this.vButtonModifierRec.MultiLineLabel = true;
			this.vButtonModifierRec.Name = "vButtonModifierRec";
			this.vButtonModifierRec.Size = new Size(75, 23);
			this.vButtonModifierRec.TabIndex = 2;
			this.vButtonModifierRec.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModifierRec, "Modifie l'enregistrement actuellement sélectionné");
			this.vButtonModifierRec.UseVisualStyleBackColor = true;
			this.vButtonCreerRec.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonCreerRec.ButtonTemplate = VButtonTemplateType.Create;
			this.vButtonCreerRec.IconSize = 32;
			this.vButtonCreerRec.Image = null;
			this.vButtonCreerRec.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonCreerRec.ImageFromIconPack = "Creer";
			this.vButtonCreerRec.Location = new Point(3, 159);
			this.vButtonCreerRec.MultiLineLabel = true;
			this.vButtonCreerRec.Name = "vButtonCreerRec";
			this.vButtonCreerRec.Size = new Size(75, 23);
			this.vButtonCreerRec.TabIndex = 1;
			this.vButtonCreerRec.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreerRec, "Crée un nouvel enregistrement");
			this.vButtonCreerRec.UseVisualStyleBackColor = true;
			this.browseRec.AllowDrop = true;
			this.browseRec.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.browseRec.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.browseRec.BackColor_ligne2 = SystemColors.Window;
			this.browseRec.BCreer = this.vButtonCreerRec;
			this.browseRec.BLien = null;
			this.browseRec.BModifier = this.vButtonModifierRec;
			this.browseRec.BSelect = null;
			this.browseRec.BSupprimer = this.vButtonSupprimerRec;
			this.browseRec.ColorDisable = SystemColors.GrayText;
			this.browseRec.ColorFondTotal = SystemColors.Window;
			this.browseRec.ColorGrille = Color.LightGray;
			this.browseRec.ColorPreSelectFond = Color.FromArgb(231, 237, 245);
			this.browseRec.ColorSelectContour = SystemColors.Highlight;
			this.browseRec.ColorSelectFond = Color.FromArgb(185, 203, 231);
			this.browseRec.ColorTotal = SystemColors.WindowText;
			this.browseRec.Columns.AddRange(new BrowseColumnHeader[]
			{
				this.bColumnRecDate,
				this.bColumnRecMag,
				this.bColumnRecLib,
				this.bColumnRecType,
				this.bColumnRecColl
			});
			this.browseRec.ForeColor_ligne1 = SystemColors.WindowText;
			this.browseRec.ForeColor_ligne2 = SystemColors.WindowText;
			this.browseRec.LinkedTabForms = null;
			this.browseRec.Location = new Point(0, 0);
			this.browseRec.MultiSelect = true;
			this.browseRec.Name = "browseRec";
			this.browseRec.SelectNiveauTree = 0;
			this.browseRec.Size = new Size(652, 153);
			this.browseRec.SmallImageList = this.imageList1;
			this.browseRec.SqlAddColSelect = "e.maj";
			this.browseRec.SqlAddTable = "entrecbar AS e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) LEFT JOIN collection AS c ON (e.no_collection = c.no_collection) LEFT JOIN societe AS so ON (m.no_societe = so.no_societe)";
			this.browseRec.SqlAddWhereAvancer = "";
			this.browseRec.SqlChampDeReference = "e.no_entrecbar";
			this.browseRec.SqlHavingFiltre = "";
			this.browseRec.SQLLien = "";
			this.browseRec.SupportLocalization = false;
			this.browseRec.TabIndex = 0;
			this.browseRec.TailleHeader = 20;
			this.browseRec.Tailleligne = 18;
			this.browseRec.TailleSupHeader = 20;
			this.browseRec.Text = "Liste des fichiers de codes barres de réception";
			this.vToolTip.SetToolTip(this.browseRec, "");
			this.browseRec.TreeColumn = null;
			this.browseRec.TypeFormSaisie = "SaisieCodeBarres.Receptions.EnteteRec, SaisieCodeBarres";
			this.browseRec.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.browseRec_SelectedIndexChanged);
			this.browseRec.EventModification += new Listes.EventData(this.browseRec_EventModification);
			this.browseRec.EventCreation += new Listes.EventData(this.browseRec_EventCreation);
			this.bColumnRecDate.ChampSQL = "e.date";
			this.bColumnRecDate.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecDate.ColForeColor = Color.Black;
			this.bColumnRecDate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecDate.ForeColor = SystemColors.ControlText;
			this.bColumnRecDate.FormatChamp = ColumnCasing.DateTime;
			this.bColumnRecDate.IconPackImg = null;
			this.bColumnRecDate.ImageIndex = 1;
			this.bColumnRecDate.ListView = this.browseRec;
			this.bColumnRecDate.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRecDate.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecDate.Text = "Date";
			this.bColumnRecDate.Width = 100;
			this.bColumnRecMag.ChampSQL = "m.nom";
			this.bColumnRecMag.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecMag.ColForeColor = Color.Black;
			this.bColumnRecMag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecMag.ForeColor = SystemColors.ControlText;
			this.bColumnRecMag.IconPackImg = null;
			this.bColumnRecMag.ListView = this.browseRec;
			this.bColumnRecMag.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRecMag.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecMag.Text = "Magasin";
			this.bColumnRecMag.Width = 100;
			this.bColumnRecLib.ChampSQL = "e.libelle";
			this.bColumnRecLib.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecLib.ColForeColor = Color.Black;
			this.bColumnRecLib.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecLib.ForeColor = SystemColors.ControlText;
			this.bColumnRecLib.IconPackImg = null;
			this.bColumnRecLib.ListView = this.browseRec;
			this.bColumnRecLib.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRecLib.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecLib.Text = "Libellé";
			this.bColumnRecLib.Width = 140;
			this.bColumnRecType.ChampSQL = "e.flag";
			this.bColumnRecType.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecType.ColForeColor = Color.Black;
			this.bColumnRecType.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecType.ForeColor = SystemColors.ControlText;
			this.bColumnRecType.FormatChamp = ColumnCasing.ProcString;
			this.bColumnRecType.IconPackImg = null;
			this.bColumnRecType.ListView = this.browseRec;
			this.bColumnRecType.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRecType.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecType.Text = "Type";
			this.bColumnRecType.Width = 160;
			this.bColumnRecColl.ChampSQL = "c.libelle";
			this.bColumnRecColl.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecColl.ColForeColor = Color.Black;
			this.bColumnRecColl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecColl.ForeColor = SystemColors.ControlText;
			this.bColumnRecColl.IconPackImg = null;
			this.bColumnRecColl.ListView = this.browseRec;
			this.bColumnRecColl.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRecColl.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRecColl.Text = "Collection";
			this.bColumnRecColl.Width = 90;
			this.vTabPageRet.Controls.Add(this.vButtonMajRet);
			this.vTabPageRet.Controls.Add(this.vButtonSupprimerRet);
			this.vTabPageRet.Controls.Add(this.vButtonModifierRet);
			this.vTabPageRet.Controls.Add(this.vButtonCreerRet);
			this.vTabPageRet.Controls.Add(this.browseRet);
			this.vTabPageRet.Location = new Point(4, 22);
			this.vTabPageRet.Name = "vTabPageRet";
			this.vTabPageRet.Size = new Size(652, 185);
			this.vTabPageRet.TabIndex = 3;
			this.vTabPageRet.Text = "Retour fournisseur";
			this.vToolTip.SetToolTip(this.vTabPageRet, "");
			this.vButtonMajRet.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.vButtonMajRet.IconSize = 32;
			this.vButtonMajRet.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonMajRet.ImageFromIconPack = "FlecheUp";
			this.vButtonMajRet.Location = new Point(553, 159);
			this.vButtonMajRet.MultiLineLabel = true;
			this.vButtonMajRet.Name = "vButtonMajRet";
			this.vButtonMajRet.Size = new Size(96, 23);
			this.vButtonMajRet.TabIndex = 6;
			this.vButtonMajRet.Text = "Mise à &jour";
			this.vToolTip.SetToolTip(this.vButtonMajRet, "");
			this.vButtonMajRet.UseVisualStyleBackColor = true;
			this.vButtonMajRet.Click += new EventHandler(this.vButtonMajRet_Click);
			this.vButtonSupprimerRet.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonSupprimerRet.ButtonTemplate = VButtonTemplateType.Delete;
			this.vButtonSupprimerRet.IconSize = 32;
			this.vButtonSupprimerRet.Image = null;
			this.vButtonSupprimerRet.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonSupprimerRet.ImageFromIconPack = "Supprimer";
			this.vButtonSupprimerRet.Location = new Point(165, 159);
			this.vButtonSupprimerRet.MultiLineLabel = true;
			this.vButtonSupprimerRet.Name = "vButtonSupprimerRet";
			this.vButtonSupprimerRet.Size = new Size(83, 23);
			this.vButtonSupprimerRet.TabIndex = 3;
			this.vButtonSupprimerRet.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonSupprimerRet, "Supprime l'enregistrement actuellement sélectionné");
			this.vButtonSupprimerRet.UseVisualStyleBackColor = true;
			this.vButtonModifierRet.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonModifierRet.ButtonTemplate = VButtonTemplateType.Modify;
			this.vButtonModifierRet.IconSize = 32;
			this.vButtonModifierRet.Image = null;
			this.vButtonModifierRet.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonModifierRet.ImageFromIconPack = "Modifier";
			this.vButtonModifierRet.Location = new Point(84, 159);
			this.vButtonModifierRet.MultiLineLabel = true;
			this.vButtonModifierRet.Name = "vButtonModifierRet";
			this.vButtonModifierRet.Size = new Size(75, 23);
			this.vButtonModifierRet.TabIndex = 2;
			this.vButtonModifierRet.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModifierRet, "Modifie l'enregistrement actuellement sélectionné");
			this.vButtonModifierRet.UseVisualStyleBackColor = true;
			this.vButtonCreerRet.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonCreerRet.ButtonTemplate = VButtonTemplateType.Create;
			this.vButtonCreerRet.IconSize = 32;
			this.vButtonCreerRet.Image = null;
			this.vButtonCreerRet.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonCreerRet.ImageFromIconPack = "Creer";
			this.vButtonCreerRet.Location = new Point(3, 159);
			this.vButtonCreerRet.MultiLineLabel = true;
			this.vButtonCreerRet.Name = "vButtonCreerRet";
			this.vButtonCreerRet.Size = new Size(75, 23);
			this.vButtonCreerRet.TabIndex = 1;
			this.vButtonCreerRet.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreerRet, "Crée un nouvel enregistrement");
			this.vButtonCreerRet.UseVisualStyleBackColor = true;
			this.browseRet.AllowDrop = true;
			this.browseRet.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.browseRet.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.browseRet.BackColor_ligne2 = SystemColors.Window;
			this.browseRet.BCreer = this.vButtonCreerRet;
			this.browseRet.BLien = null;
			this.browseRet.BModifier = this.vButtonModifierRet;
			this.browseRet.BSelect = null;
			this.browseRet.BSupprimer = this.vButtonSupprimerRet;
			this.browseRet.ColorDisable = SystemColors.GrayText;
			this.browseRet.ColorFondTotal = SystemColors.Window;
			this.browseRet.ColorGrille = Color.LightGray;
			this.browseRet.ColorPreSelectFond = Color.FromArgb(231, 237, 245);
			this.browseRet.ColorSelectContour = SystemColors.Highlight;
			this.browseRet.ColorSelectFond = Color.FromArgb(185, 203, 231);
			this.browseRet.ColorTotal = SystemColors.WindowText;
			this.browseRet.Columns.AddRange(new BrowseColumnHeader[]
			{
				this.bColumnRetDate,
				this.bColumnRetMag,
				this.bColumnRetLib,
				this.bColumnRetColl
			});
			this.browseRet.ForeColor_ligne1 = SystemColors.WindowText;
			this.browseRet.ForeColor_ligne2 = SystemColors.WindowText;
			this.browseRet.LinkedTabForms = null;
			this.browseRet.Location = new Point(0, 0);
			this.browseRet.MultiSelect = true;
			this.browseRet.Name = "browseRet";
			this.browseRet.SelectNiveauTree = 0;
			this.browseRet.Size = new Size(652, 153);
			this.browseRet.SmallImageList = this.imageList1;
			this.browseRet.SqlAddColSelect = "e.maj";
			this.browseRet.SqlAddTable = "entmvtbar AS e LEFT JOIN magasin AS m ON (e.no_magasin = m.no_magasin) LEFT JOIN collection AS c ON (e.no_collection = c.no_collection) LEFT JOIN societe AS so ON (m.no_societe = so.no_societe)";
			this.browseRet.SqlAddWhereAvancer = "";
			this.browseRet.SqlChampDeReference = "e.no_entmvtbar";
			this.browseRet.SqlHavingFiltre = "";
			this.browseRet.SQLLien = "";
			this.browseRet.SupportLocalization = false;
			this.browseRet.TabIndex = 0;
			this.browseRet.TailleHeader = 20;
			this.browseRet.Tailleligne = 18;
			this.browseRet.TailleSupHeader = 20;
			this.browseRet.Text = "Liste des fichiers de codes barres de retour";
			this.vToolTip.SetToolTip(this.browseRet, "");
			this.browseRet.TreeColumn = null;
			this.browseRet.TypeFormSaisie = "SaisieCodeBarres.Retours.EnteteRet, SaisieCodeBarres";
			this.browseRet.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.browseRet_SelectedIndexChanged);
			this.browseRet.EventModification += new Listes.EventData(this.browseRetFourn_EventModification);
			this.browseRet.EventCreation += new Listes.EventData(this.browseRetFourn_EventCreation);
			this.bColumnRetDate.ChampSQL = "e.date";
			this.bColumnRetDate.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetDate.ColForeColor = Color.Black;
			this.bColumnRetDate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetDate.ForeColor = SystemColors.ControlText;
			this.bColumnRetDate.FormatChamp = ColumnCasing.DateTime;
			this.bColumnRetDate.IconPackImg = null;
			this.bColumnRetDate.ListView = this.browseRet;
			this.bColumnRetDate.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRetDate.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetDate.Text = "Date";
			this.bColumnRetDate.Width = 100;
			this.bColumnRetMag.ChampSQL = "m.nom";
			this.bColumnRetMag.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetMag.ColForeColor = Color.Black;
			this.bColumnRetMag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetMag.ForeColor = SystemColors.ControlText;
			this.bColumnRetMag.IconPackImg = null;
			this.bColumnRetMag.ListView = this.browseRet;
			this.bColumnRetMag.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRetMag.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetMag.Text = "Magasin";
			this.bColumnRetMag.Width = 110;
			this.bColumnRetLib.ChampSQL = "e.Libelle";
			this.bColumnRetLib.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetLib.ColForeColor = Color.Black;
			this.bColumnRetLib.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetLib.ForeColor = SystemColors.ControlText;
			this.bColumnRetLib.IconPackImg = null;
			this.bColumnRetLib.ListView = this.browseRet;
			this.bColumnRetLib.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRetLib.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetLib.Text = "Libellé";
			this.bColumnRetLib.Width = 140;
			this.bColumnRetColl.ChampSQL = "c.libelle";
			this.bColumnRetColl.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetColl.ColForeColor = Color.Black;
			this.bColumnRetColl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetColl.ForeColor = SystemColors.ControlText;
			this.bColumnRetColl.IconPackImg = null;
			this.bColumnRetColl.ListView = this.browseRet;
			this.bColumnRetColl.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnRetColl.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnRetColl.Text = "Collection";
			this.bColumnRetColl.Width = 90;
			this.vTabPageChg.Controls.Add(this.vButtonMajChgPrix);
			this.vTabPageChg.Controls.Add(this.vButtonSupprimerPrix);
			this.vTabPageChg.Controls.Add(this.vButtonModifierPrix);
			this.vTabPageChg.Controls.Add(this.vButtonCreerPrix);
			this.vTabPageChg.Controls.Add(this.browsePrix);
			this.vTabPageChg.Location = new Point(4, 22);
			this.vTabPageChg.Name = "vTabPageChg";
			this.vTabPageChg.Size = new Size(652, 185);
			this.vTabPageChg.TabIndex = 4;
			this.vTabPageChg.Text = "Changement de prix";
			this.vToolTip.SetToolTip(this.vTabPageChg, "");
			this.vButtonMajChgPrix.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.vButtonMajChgPrix.IconSize = 32;
			this.vButtonMajChgPrix.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonMajChgPrix.ImageFromIconPack = "FlecheUp";
			this.vButtonMajChgPrix.Location = new Point(553, 159);
			this.vButtonMajChgPrix.MultiLineLabel = true;
			this.vButtonMajChgPrix.Name = "vButtonMajChgPrix";
			this.vButtonMajChgPrix.Size = new Size(96, 23);
			this.vButtonMajChgPrix.TabIndex = 6;
			this.vButtonMajChgPrix.Text = "Mise à &jour";
			this.vToolTip.SetToolTip(this.vButtonMajChgPrix, "");
			this.vButtonMajChgPrix.UseVisualStyleBackColor = true;
			this.vButtonMajChgPrix.Click += new EventHandler(this.vButtonMajChgPrix_Click);
			this.vButtonSupprimerPrix.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonSupprimerPrix.ButtonTemplate = VButtonTemplateType.Delete;
			this.vButtonSupprimerPrix.IconSize = 32;
			this.vButtonSupprimerPrix.Image = null;
			this.vButtonSupprimerPrix.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonSupprimerPrix.ImageFromIconPack = "Supprimer";
			this.vButtonSupprimerPrix.Location = new Point(165, 159);
			this.vButtonSupprimerPrix.MultiLineLabel = true;
			this.vButtonSupprimerPrix.Name = "vButtonSupprimerPrix";
			this.vButtonSupprimerPrix.Size = new Size(83, 23);
			this.vButtonSupprimerPrix.TabIndex = 3;
			this.vButtonSupprimerPrix.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonSupprimerPrix, "Supprime l'enregistrement actuellement sélectionné");
			this.vButtonSupprimerPrix.UseVisualStyleBackColor = true;
			this.vButtonModifierPrix.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonModifierPrix.ButtonTemplate = VButtonTemplateType.Modify;
			this.vButtonModifierPrix.IconSize = 32;
			this.vButtonModifierPrix.Image = null;
			this.vButtonModifierPrix.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonModifierPrix.ImageFromIconPack = "Modifier";
			this.vButtonModifierPrix.Location = new Point(84, 159);
			this.vButtonModifierPrix.MultiLineLabel = true;
			this.vButtonModifierPrix.Name = "vButtonModifierPrix";
			this.vButtonModifierPrix.Size = new Size(75, 23);
			this.vButtonModifierPrix.TabIndex = 2;
			this.vButtonModifierPrix.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModifierPrix, "Modifie l'enregistrement actuellement sélectionné");
			this.vButtonModifierPrix.UseVisualStyleBackColor = true;
			this.vButtonCreerPrix.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonCreerPrix.ButtonTemplate = VButtonTemplateType.Create;
			this.vButtonCreerPrix.IconSize = 32;
			this.vButtonCreerPrix.Image = null;
			this.vButtonCreerPrix.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonCreerPrix.ImageFromIconPack = "Creer";
			this.vButtonCreerPrix.Location = new Point(3, 159);
			this.vButtonCreerPrix.MultiLineLabel = true;
			this.vButtonCreerPrix.Name = "vButtonCreerPrix";
			this.vButtonCreerPrix.Size = new Size(75, 23);
			this.vButtonCreerPrix.TabIndex = 1;
			this.vButtonCreerPrix.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreerPrix, "Crée un nouvel enregistrement");
			this.vButtonCreerPrix.UseVisualStyleBackColor = true;
			this.browsePrix.AllowDrop = true;
			this.browsePrix.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.browsePrix.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.browsePrix.BackColor_ligne2 = SystemColors.Window;
			this.browsePrix.BCreer = this.vButtonCreerPrix;
			this.browsePrix.BLien = null;
			this.browsePrix.BModifier = this.vButtonModifierPrix;
			this.browsePrix.BSelect = null;
			this.browsePrix.BSupprimer = this.vButtonSupprimerPrix;
			this.browsePrix.ColorDisable = SystemColors.GrayText;
			this.browsePrix.ColorFondTotal = SystemColors.Window;
			this.browsePrix.ColorGrille = Color.LightGray;
			this.browsePrix.ColorPreSelectFond = Color.FromArgb(231, 237, 245);
			this.browsePrix.ColorSelectContour = SystemColors.Highlight;
			this.browsePrix.ColorSelectFond = Color.FromArgb(185, 203, 231);
			this.browsePrix.ColorTotal = SystemColors.WindowText;
			this.browsePrix.Columns.AddRange(new BrowseColumnHeader[]
			{
				this.bColumnChgDate,
				this.bColumnChgMag,
				this.bColumnChgLib,
				this.bColumnChgLibTarification,
				this.bColumnChgColl
			});
			this.browsePrix.ForeColor_ligne1 = SystemColors.WindowText;
			this.browsePrix.ForeColor_ligne2 = SystemColors.WindowText;
			this.browsePrix.LinkedTabForms = null;
			this.browsePrix.Location = new Point(0, 0);
			this.browsePrix.MultiSelect = true;
			this.browsePrix.Name = "browsePrix";
			this.browsePrix.SelectNiveauTree = 0;
			this.browsePrix.Size = new Size(652, 153);
			this.browsePrix.SmallImageList = this.imageList1;
			this.browsePrix.SqlAddColSelect = "e.maj";
			this.browsePrix.SqlAddTable = componentResourceManager.GetString("browsePrix.SqlAddTable");
			this.browsePrix.SqlAddWhereAvancer = "";
			this.browsePrix.SqlChampDeReference = "e.no_entprixbar";
			this.browsePrix.SqlHavingFiltre = "";
			this.browsePrix.SQLLien = "";
			this.browsePrix.SupportLocalization = false;
			this.browsePrix.TabIndex = 0;
			this.browsePrix.TailleHeader = 20;
			this.browsePrix.Tailleligne = 18;
			this.browsePrix.TailleSupHeader = 20;
			this.browsePrix.Text = "Liste des fichiers de codes barres de chg. de prix";
			this.vToolTip.SetToolTip(this.browsePrix, "");
			this.browsePrix.TreeColumn = null;
			this.browsePrix.TypeFormSaisie = "SaisieCodeBarres.ChangementPrix.EnteteChg, SaisieCodeBarres";
			this.browsePrix.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.browsePrix_SelectedIndexChanged);
			this.browsePrix.EventModification += new Listes.EventData(this.browsePrix_EventModification);
			this.browsePrix.EventCreation += new Listes.EventData(this.browsePrix_EventCreation);
			this.bColumnChgDate.ChampSQL = "e.date";
			this.bColumnChgDate.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgDate.ColForeColor = Color.Black;
			this.bColumnChgDate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgDate.ForeColor = SystemColors.ControlText;
			this.bColumnChgDate.FormatChamp = ColumnCasing.DateTime;
			this.bColumnChgDate.IconPackImg = null;
			this.bColumnChgDate.ListView = this.browsePrix;
			this.bColumnChgDate.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnChgDate.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgDate.Text = "Date";
			this.bColumnChgDate.Width = 100;
			this.bColumnChgMag.ChampSQL = "m.nom";
			this.bColumnChgMag.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgMag.ColForeColor = Color.Black;
			this.bColumnChgMag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgMag.ForeColor = SystemColors.ControlText;
			this.bColumnChgMag.FormatChamp = ColumnCasing.ProcString;
			this.bColumnChgMag.IconPackImg = null;
			this.bColumnChgMag.ListView = this.browsePrix;
			this.bColumnChgMag.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnChgMag.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgMag.Text = "Magasin";
			this.bColumnChgMag.Width = 110;
			this.bColumnChgLib.ChampSQL = "e.libelle";
			this.bColumnChgLib.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgLib.ColForeColor = Color.Black;
			this.bColumnChgLib.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgLib.ForeColor = SystemColors.ControlText;
			this.bColumnChgLib.IconPackImg = null;
			this.bColumnChgLib.ListView = this.browsePrix;
			this.bColumnChgLib.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnChgLib.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgLib.Text = "Libellé";
			this.bColumnChgLib.Width = 140;
			this.bColumnChgLibTarification.ChampSQL = "t.libelle";
			this.bColumnChgLibTarification.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgLibTarification.ColForeColor = Color.Black;
			this.bColumnChgLibTarification.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgLibTarification.ForeColor = SystemColors.ControlText;
			this.bColumnChgLibTarification.IconPackImg = null;
			this.bColumnChgLibTarification.ListView = this.browsePrix;
			this.bColumnChgLibTarification.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnChgLibTarification.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgLibTarification.Text = "Libellé tarification";
			this.bColumnChgLibTarification.Width = 140;
			this.bColumnChgColl.ChampSQL = "c.libelle";
			this.bColumnChgColl.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgColl.ColForeColor = Color.Black;
			this.bColumnChgColl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgColl.ForeColor = SystemColors.ControlText;
			this.bColumnChgColl.IconPackImg = null;
			this.bColumnChgColl.ListView = this.browsePrix;
			this.bColumnChgColl.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bColumnChgColl.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bColumnChgColl.Text = "Collection";
			this.bColumnChgColl.Width = 90;
			this.vButtonClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.vButtonClose.ButtonTemplate = VButtonTemplateType.Close;
			this.vButtonClose.DialogResult = DialogResult.Cancel;
			this.vButtonClose.IconSize = 32;
			this.vButtonClose.Image = null;
			this.vButtonClose.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonClose.ImageFromIconPack = "Fermer";
			this.vButtonClose.Location = new Point(597, 229);
			this.vButtonClose.MultiLineLabel = true;
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.Size = new Size(75, 23);
			this.vButtonClose.TabIndex = 1;
			this.vButtonClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			this.vButtonClose.UseVisualStyleBackColor = true;
			this.vButtonClose.Click += new EventHandler(this.vButtonClose_Click);
			this.vButtonSupGen.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonSupGen.IconSize = 32;
			this.vButtonSupGen.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonSupGen.ImageFromIconPack = "Supprimer";
			this.vButtonSupGen.Location = new Point(12, 229);
			this.vButtonSupGen.MultiLineLabel = true;
			this.vButtonSupGen.Name = "vButtonSupGen";
			this.vButtonSupGen.Size = new Size(143, 23);
			this.vButtonSupGen.TabIndex = 2;
			this.vButtonSupGen.Text = "Suppression &générale";
			this.vToolTip.SetToolTip(this.vButtonSupGen, "");
			this.vButtonSupGen.UseVisualStyleBackColor = true;
			this.vButtonSupGen.Click += new EventHandler(this.vButtonSupGen_Click);
			this.vButtonCom.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonCom.Enabled = false;
			this.vButtonCom.IconSize = 32;
			this.vButtonCom.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonCom.ImageFromIconPack = "Supprimer";
			this.vButtonCom.Location = new Point(161, 229);
			this.vButtonCom.MultiLineLabel = true;
			this.vButtonCom.Name = "vButtonCom";
			this.vButtonCom.Size = new Size(116, 23);
			this.vButtonCom.TabIndex = 3;
			this.vButtonCom.Text = "&Communication";
			this.vToolTip.SetToolTip(this.vButtonCom, "");
			this.vButtonCom.UseVisualStyleBackColor = true;
			this.browseColumnHeader1.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader1.ColForeColor = Color.Black;
			this.browseColumnHeader1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.browseColumnHeader1.ForeColor = SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.vButtonImpression.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.vButtonImpression.IconSize = 32;
			this.vButtonImpression.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonImpression.ImageFromIconPack = "imprimer";
			this.vButtonImpression.Location = new Point(283, 229);
			this.vButtonImpression.MultiLineLabel = true;
			this.vButtonImpression.Name = "vButtonImpression";
			this.vButtonImpression.Size = new Size(189, 23);
			this.vButtonImpression.TabIndex = 6;
			this.vButtonImpression.Text = "&Impression sur imprimante ticket";
			this.vToolTip.SetToolTip(this.vButtonImpression, "");
			this.vButtonImpression.UseVisualStyleBackColor = true;
			this.vButtonImpression.Click += new EventHandler(this.vButtonImpression_Click);
			base.AcceptButton = this.vButtonCom;
			base.AutoScaleMode = AutoScaleMode.None;
			base.CancelButton = this.vButtonClose;
			base.ClientSize = new Size(692, 266);
			base.Controls.Add(this.vButtonImpression);
			base.Controls.Add(this.vButtonCom);
			base.Controls.Add(this.vButtonSupGen);
			base.Controls.Add(this.vButtonClose);
			base.Controls.Add(this.vTabSaisie);
			this.MinimumSize = new Size(700, 300);
			base.Name = "ListeSaisie";
			base.NomDeSauveGarde = "SaisieCodeBarres";
			this.Text = "Gestion des saisies par codes barres";
			this.vToolTip.SetToolTip(this, "");
			base.ApresLectureXml += new EventHandler(this.ChargerOnglet_ApresLectureXml);
			base.AvantSauvegardXml += new EventHandler(this.ChargerOnglet_AvantSauvegardXml);
			this.vTabSaisie.ResumeLayout(false);
			this.vTabPageInv.ResumeLayout(false);
			this.vTabPageInv.PerformLayout();
			this.vTabPageTra.ResumeLayout(false);
			this.vTabPageRec.ResumeLayout(false);
			this.vTabPageRet.ResumeLayout(false);
			this.vTabPageChg.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		/// <summary>
		/// Lets a caller receive a chosen header. CloseWindow defaults to true.
		/// </summary>
		public delegate void EntSelectedEventHandler(ListeSaisie FenetreSaisie, ListeSaisie.EntSelectedEventArgs Args);
		/// <summary>
		/// Carries the chosen header number and its posting state to a handler of
		/// EntSelectedEventHandler.
		/// </summary>
		public class EntSelectedEventArgs
		{
			public string NoEntete = "";
			/// <summary>
			/// No initializer, so it holds the default OpMaj value until it is set.
			/// </summary>
			public RepCommon.OpMaj EtatMaJ;
			public bool CloseWindow = true;
		}
		/// <summary>
		/// These are bit flags, so kinds combine with | and are tested with &amp;.
		/// </summary>
		[Flags]
		public enum ListeSaisieType
		{
			/// <summary>
			/// Powers of two, so all five together make 31. ListeSaisieAll passes 0xFFFF, which
			/// sets all five and extra bits that no branch tests. InitSpecific checks them in the
			/// order 1, 2, 4, 16, 8, so tab order is not numeric order.
			/// </summary>
			Inventaire = 1,
			Transfert = 2,
			Reception = 4,
			ChangementDePrix = 8,
			RetourFournisseur = 16
		}
	}
}
