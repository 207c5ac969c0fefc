/*
 * Edits per-website internet data for a criterion inside a plugin tab, keeping _Critmod.Current in
 * step with the controls. OnInstructionsDataLoading attaches an ExtensionInternet object to the
 * loaded TCritMod, then schedules SiteDefault on the main window thread. SiteDefault and the site
 * picker call ChangeSite to select a site record, and RefreshUI copies that record into the
 * controls. Each change handler then writes one field back into Current. When the source is
 * TabFormCriteres, OnInstructionsCreate and OnInstructionsUpdate append the object's save
 * instructions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using iCatalog.ExtensionInternet;
using LienSGBDM.UIs;
using sydaZo.Parametrage;
using RepGestionBase.Replication;
using ObnoTor;
using TemplateRecord;
using FicheStock;
using MelnoBex;
using TemplateObjet;
using Parametre;

namespace iCatalog.PluginsBaseSetup
{
	public partial class Critmod : TabFormInstructionsPlugin
	{
		/// <summary>
		/// This is the NewUntil fallback. It starts at thirty days from construction and is reset
		/// to thirty days after Premiere_Date_Liv when data loads.
		/// </summary>
		private DateTime _DefaultNewUntil = DateTime.Now.AddDays(30);
		public Critmod()
		{
			InitializeComponent();

			SiteDefault();
		}
		/// <summary>
		/// If the user has a default website, it is selected in the picker and in _Critmod before
		/// the refresh, so the form opens on that site.
		/// </summary>
		private void SiteDefault()
		{
			lock(this)
			{
				if (Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut != "")
				{
					avRechFileSite.Choix = Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut;
					_Critmod.ChangeSite(avRechFileSite.Choix);
				}

				RefreshUI();
			}
		}
		/// <summary>
		/// Setting the controls here fires their change handlers, which write the same values back
		/// into Current.
		/// </summary>
		private void RefreshUI()
		{
			lock(this)
			{
				if (_Critmod.Current == null)
				{
					vCheckBox1.Checked = false;
					vCheckBoxAlwaysStock.Checked = false;
					schemaTextBoxLibelle.Text = "";
					vTextBoxDescription.Text = "";
					vTextBox1.Text = "";
					vGroupBoxSI.Enabled = false;
					avDateNewUntil.Date = _DefaultNewUntil;
				}
				else
				{
					vGroupBoxSI.Enabled = true;
					vCheckBox1.Checked = _Critmod.Current.Published;
					// The record counts as always in stock only when the AlswaysStock bit is set
					// in Flags.
					vCheckBoxAlwaysStock.Checked = (int)(_Critmod.Current.Flags & SICritmodFlags.AlswaysStock) == (int)SICritmodFlags.AlswaysStock;
					schemaTextBoxLibelle.Text = _Critmod.Current.Libelle;
					vTextBoxDescription.Lines = _Critmod.Current.Description.Replace("\r", "").Split('\n');
					vTextBox1.Text = _Critmod.Current.Summary;
					// A year before 2001, such as year 1 for an unset DateTime, is replaced by the
					// default and stored in the record.
					if (_Critmod.Current.NewUntil.Year < 2001)
					{
						_Critmod.Current.NewUntil = _DefaultNewUntil;
					}
					avDateNewUntil.Date = _Critmod.Current.NewUntil;
				}
			}
		}

		private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			lock(this)
			{
				if (_Critmod.Current != null)
					_Critmod.Current.Published = vCheckBox1.Checked;
			}
		}

		private void schemaTextBoxLibelle_TextChanged(object sender, EventArgs e)
		{
			lock(this)
			{
				if (_Critmod.Current != null)
					_Critmod.Current.Libelle = schemaTextBoxLibelle.Text;
			}
		}

		private void vTextBoxDescription_TextChanged(object sender, EventArgs e)
		{
			lock(this)
			{
				if (_Critmod.Current != null)
					_Critmod.Current.Description = vTextBoxDescription.Text;
			}
		}

		/// <summary>
		/// This is the key under which the extension object is kept in ContextPluginsDatas.
		/// </summary>
		private const string PluginName = "sicritmod";
		private ExtensionInternet<ExtensionInternetCritmod> _Critmod = new ExtensionInternet<ExtensionInternetCritmod>();

		/// <summary>
		/// Only a first loaded element of type TCritMod is handled. With no reference, an existing
		/// entry is reused or an empty one is created. With a reference, data is loaded, but an
		/// entry already in ContextPluginsDatas takes precedence.
		/// </summary>
		public override void OnInstructionsDataLoading(object Source, TemplateObjet.ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
		{
			if (DataLoaded == null || DataLoaded.Length == 0 || !(DataLoaded[0] is TCritMod))
				return;

			TCritMod obj = (TCritMod)DataLoaded[0];
			ExtensionInternet<ExtensionInternetCritmod> extObj;

			if (Reference == null || Convert.ToString(Reference) == "")
			{
				if (!obj.ContextPluginsDatas.ContainsKey(PluginName))
					obj.ContextPluginsDatas.Add(PluginName, new ExtensionInternet<ExtensionInternetCritmod>());
				lock(this)
				{
					_Critmod = (ExtensionInternet<ExtensionInternetCritmod>)obj.ContextPluginsDatas[PluginName];
				}
			}
			else
			{
				if (LoadingTraitment == null)
					throw new ArgumentException("LoadingTraitement ne peut pas être nul !", "LoadingTraitement");

				extObj = new ExtensionInternet<ExtensionInternetCritmod>();
				extObj.Load(LoadingTraitment, (string)Reference);

				if (obj.ContextPluginsDatas.ContainsKey(PluginName))
					extObj = (ExtensionInternet<ExtensionInternetCritmod>)obj.ContextPluginsDatas[PluginName];
				else
					obj.ContextPluginsDatas.Add(PluginName, extObj);
				lock(this)
				{
					_Critmod = extObj;
				}
			}

			_DefaultNewUntil = obj.Premiere_Date_Liv.AddDays(30);
			// SiteDefault updates controls, so it is queued on the main window thread and runs
			// after this method returns.
			ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new System.Threading.ThreadStart(SiteDefault));
		}

		public override void OnInstructionsCreate(object Source, Instructions Instrs)
		{
			// Only the criteria tab's save contributes this plugin's instructions.
			if ((Source is TabFormCriteres) == false)
				return;
			Instructions part = _Critmod.GetInstructionsSave();
			Instrs.Add(part);
		}

		public override void OnInstructionsUpdate(object Source, object Reference, Instructions Instrs)
		{
			if ((Source is TabFormCriteres) == false)
				return;
			Instructions part = _Critmod.GetInstructionsSave();
			Instrs.Add(part);
		}

		/// <summary>
		/// Choosing a site in the picker switches Current to that site's record and reloads the
		/// controls.
		/// </summary>
		private void avRechFileSite_DataValidated(object sender, EventArgs e)
		{
			lock(this)
			{
				_Critmod.ChangeSite(avRechFileSite.Choix);
				RefreshUI();
			}
		}

		private void vCheckBoxAlwaysStock_CheckedChanged(object sender, EventArgs e)
		{
			lock(this)
			{
				if (_Critmod.Current != null)
				{
					// AlswaysStock is set with OR and cleared with AND NOT, leaving the other flag
					// bits unchanged.
					if (vCheckBoxAlwaysStock.Checked)
						_Critmod.Current.Flags = _Critmod.Current.Flags | SICritmodFlags.AlswaysStock;
					else
						_Critmod.Current.Flags = _Critmod.Current.Flags & ~SICritmodFlags.AlswaysStock;
				}
			}
		}

		private void vTextBox1_TextChanged(object sender, EventArgs e)
		{
			if (_Critmod.Current != null)
				_Critmod.Current.Summary = vTextBox1.Text;
		}

		private void avDateNewUntil_DataChanged(object sender, EventArgs e)
		{
			if (_Critmod.Current != null)
				_Critmod.Current.NewUntil = avDateNewUntil.Date;
		}
	}

}
