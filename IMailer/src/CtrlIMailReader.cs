/*
 * Shows one stored mail message in a user control. LoadIMail loads the message on a background
 * Traitment, marks it read and looks up a sender profile icon. Its completion handler then fills
 * in the subject, date, recipients, filtered HTML body and attachment list. webBrowser1_Navigating
 * cancels every navigation other than about:blank and sends it elsewhere: action= links confirm or
 * cancel a customer reservation, /plugins/ links launch a matching plugin entry, and http, https
 * or mailto links go to Process.Start. NoMessage resets the view to empty and hidden.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using RepCommon;
using RepGestionBase;
using LienSGBDM;
using TemplateObjet;
using RepGestionBase.Utilitaire;
using MelnoBex;
using DesignProgress;
using LoadResources;
using Parametre;
using piuSysteme.IMail;
using RepGestionSQL;
using sydaZo.GestionCdes;
using JaldaNex;

namespace IMailer
{
	public partial class CtrlIMailReader : VUserControl
	{
		#region Variables

		/// <summary>
		/// Built by the first LoadIMail from a SQL read's RawTraitement callback, then reused by
		/// every later load; the plugin branch of webBrowser1_Navigating checks it for null.
		/// </summary>
		private FilterBalise _FilterBalise;

		#endregion

		#region Properties

		/// <summary>
		/// Message currently displayed; assigned only when a load completes without error.
		/// </summary>
		public MetierMsg Email;

		/// <summary>
		/// Raised after a successful load, with the loaded message, only when MarkReaded returned
		/// true.
		/// </summary>
		public OnMsgModificationHandler OnMsgModification;
		/// <summary>
		/// Raised after every successful load that reaches the end of the completion handler,
		/// before OnMsgModification.
		/// </summary>
		public EventHandler OnMsgLoaded;
		#endregion

		#region HandlerDelegate

		public delegate void OnMsgModificationHandler(object sender, MetierMsg e);

		#endregion HandlerDelegate

		#region Methods

		public CtrlIMailReader()
		{
			InitializeComponent();
			// Starts empty, with the header and attachment groups hidden until a message is
			// loaded.
			this.NoMessage();
		}		

		/// <summary>
		/// Clears every displayed field and the attachment list and hides both groups; LoadIMail's
		/// completion handler shows the header group again.
		/// </summary>
		public void NoMessage()
		{
			this.vRetractGroup21.Title = LoadResources.LoadPack.Translate("Pas de message sélectionné");
			this.vExplainations1.Text = "";
			this.webBrowser1.DocumentText = "";
			this.webBrowser1.Refresh(WebBrowserRefreshOption.Completely);
			this.vLabelDestinataire.Text = "";
			this.vLabelExp.Text = "";
			this.Text = "";
			this.listPJ.ClearAttachments();

			this.vRetractGroup21.Visible = false;
			this.vRetractGroupPJ.Visible = false;
		}

		public void LoadIMail(string NoMail)
		{
			if(this._FilterBalise == null)
			{
				SQLDirectReader filterReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
				filterReader.RawTraitement +=
					delegate(SQLDirectReader Reader) {
						_FilterBalise = new FilterBalise(Reader, 
							Parametre.CurrentUser.Params,
							LienSGBDM.SGBDM.Replicateur.CurrentRights,
							Application.StartupPath);
					}; 
				filterReader.Execute(this.FindForm());
			}

			// Captured locals: the background procedure writes them and the completion handler
			// reads them.
			MetierMsg loadingMail = null;

			string exIcon = "";
			bool disableLinks = false;

			var TraitmentData = new DesignProgress.Traitment();

			TraitmentData.ContextData = NoMail;
			TraitmentData.Title = LoadPack.Translate("Chargement du message");

			// Runs on the Traitment, so it touches no controls; it only loads message NoMail,
			// marks it read and fetches the sender icon.
			TraitmentData.TraitmentProc += 
				delegate(DesignProgress.Traitment Source, ProgressStats Stats)
			{
				MetierMsg edit = new MetierMsg();
                ContexteFrontEnd p;

                p = new LienSGBDM.ContexteFrontEnd(Source);

                edit.Load(p, NoMail);
				bool markReaded = edit.MarkReaded(p);
				
				//Récupération de l'image du mailer d'envoi
				exIcon = MetierMsg.LoadProfilIcon(p, edit.SenderName);

				// "-1" means no profile icon: exIcon becomes empty and plugin links stay enabled.
				// Any other value is kept as image data and sets disableLinks, so the body skips
				// TransformPluginsLinks.
				if(exIcon == "-1")
				{
					exIcon = "";
				}
				else
				{
					disableLinks = true;
				}
				// markReaded is handed to the completion handler, which uses it to decide whether
				// to raise OnMsgModification.
				Source.ContextReturnData = new object[] { markReaded };
				loadingMail = edit;
			};

			TraitmentData.TraitmentComplete += 
				delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				// On error nothing is changed, so the previously shown message stays on screen.
				if(Error == null)
				{
					this.Email = loadingMail;

					this.vRetractGroup21.Title = LoadPack.Translate("Sujet :") + " " + this.Email.Subject;
					this.vExplainations1.Text = this.Email.DateSent.ToLocalTime().ToLongDateString() + " à " + this.Email.DateSent.ToLocalTime().ToShortTimeString() + "  ";
					this._FilterBalise.HyperLiens = false;

					// If the browser was disposed during the load, the handler stops here: the
					// title and date are already set, but the body, labels and attachments are
					// not, and neither event fires.
					if (this.webBrowser1.IsDisposed)
						return;

					if(disableLinks)
					{
						this.webBrowser1.DocumentText = 
							this._FilterBalise.Changement(this.Email.HTMLMessageBody);
					}
					else
					{
						this.webBrowser1.DocumentText = 
							TransformPluginsLinks(
							this._FilterBalise.Changement(this.Email.HTMLMessageBody));
					}
					// Recipients are joined with " ; ", each formatted by StylePrenom; an empty
					// list leaves the label empty.
					StringBuilder msg = new StringBuilder();
					foreach (string e in this.Email.GetDestinataires())
					{
						if (msg.Length != 0)
							msg.Append(" ; ");

						msg.Append(TemplateObjet.API.FormatString.StylePrenom(e));
					}
					
					this.vLabelDestinataire.Text = msg.ToString();
					this.vLabelExp.Text = this.Email.SenderName;
			
			

					SizeF dimens;
					
					// An empty exIcon clears the picture; otherwise the data is decoded at the
					// picture box size (48 x 48).
					if(exIcon == "")
						this.vPictureBoxFrom.Image = null;
					else
					{
						dimens = new SizeF(this.vPictureBoxFrom.Size.Width, this.vPictureBoxFrom.Size.Height);
						this.vPictureBoxFrom.Image = StringSQL.ImgFromSQL(exIcon, ref dimens);
					}
					

					this.Text = this.Email.Subject;

					// Cleared first so the previous message's attachments never remain; the group
					// is shown only when HavePJ is true.
					this.listPJ.ClearAttachments();
					if (this.Email.HavePJ)
					{
						this.listPJ.AddPiecesJointes(this.Email.Attachments);
						this.vRetractGroupPJ.Visible = true;
					}
					else
					{
						this.vRetractGroupPJ.Visible = false;
					}

					this.vRetractGroup21.Visible = true;

					if (this.OnMsgLoaded != null)
						this.OnMsgLoaded(this, EventArgs.Empty);

					if(this.OnMsgModification != null && (bool)((object[])Source.ContextReturnDatas)[0])
						this.OnMsgModification(this, loadingMail);
				}
			};
			TraitmentData.BeginExecute(this.FindForm());
		}


		#endregion
		
		public void Print()
		{
			// Opens the print dialog for the currently rendered body.
			this.webBrowser1.ShowPrintDialog();
		}
 
		private void toolStripButtonPrint_Click(object sender, System.EventArgs e)
		{
			this.webBrowser1.Print();
		}

		/// <summary>
		/// Shown through LoadPack.Translate or LoadPack.StringFormat; CONFIRM_RESA and ANNUL_RESA
		/// take the formatted order code as {0}.
		/// </summary>
		const string MESS_CONFIRM_RESA = 
			"Vous êtes sur le point de confirmer la réservation client. Confirmez-vous que les articles ont bien été mis de côté ?";
		const string CONFIRM_RESA = "La réservation n°{0} a bien été confirmée.";

		const string MESS_ANNUL_RESA =
			"Vous êtes sur le point d'ANNULER la réservation client. Etes-vous sûr de vouloir annuler ?";
		const string ANNUL_RESA = "La réservation n°{0} a bien été annulée.";

		const string MESS_CONFIRM_CDE = "Confirmation de commande";

		const string MESS_INFOS = "Information";

		private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// about:blank is let through. Every other navigation is cancelled at the end, so the
			// browser never leaves the rendered message.
			if (e.Url.AbsoluteUri != "about:blank")
			{
				if (e.Url.LocalPath.StartsWith("action="))
				{
					// <a href="action=confirm_reservation|120313501" target="_blank">
					// <a href="action=annul_reservation|120313501" target="_blank">
				
					string[] action = e.Url.LocalPath.Substring(7).Split('|');
					// After the 7-character "action=" prefix is removed, the rest is split on '|'.
					// For example, "annul_reservation|120313501" gives the action name and the
					// order number "120313501". Unknown names are ignored, though the navigation
					// is still cancelled.
					switch (action[0])
					{
						case "confirm_reservation":
							if (MessageBox.Show(LoadPack.Translate(MESS_CONFIRM_RESA),LoadPack.Translate(MESS_CONFIRM_CDE),MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								sydaZo.GestionCdes.CommandeClient cli = null;
								new Traitment().OnDo(
									delegate(Traitment src, TemplateObjet.ProgressStats stats)
									{
										ContexteMetier p = new LienSGBDM.ContexteFrontEnd(src);

										cli = CommandeClient.CreateFromNoCdeClient(p, action[1]);

										// Confirmation is refused when bit 1 of Flags is clear or
										// the order is cancelled. The throw makes Error non-null,
										// so OnEnd shows no success message.
										if(((int)cli.Flags & 1) == 0 || cli.Etat == CdeClientState.Annulee)
											throw new Exception(LoadPack.Translate("La réservation a déjà été traitée."));
										
										cli.ConfirmationEtSauvegarde(p);
									}
									).OnEnd(
									delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
									{
										if (Error == null)
										{
											MessageBox.Show(LoadPack.StringFormat(CONFIRM_RESA, cli.CodeCdeFormated), LoadPack.Translate(MESS_INFOS));
										}
									}
									).BeginExecute(this.FindForm());
							}
							break;
						case "annul_reservation":
							if (MessageBox.Show(LoadPack.Translate(MESS_ANNUL_RESA), LoadPack.Translate(MESS_CONFIRM_CDE), MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								sydaZo.GestionCdes.CommandeClient cli = null;
								new Traitment().OnDo(
									delegate(Traitment src, TemplateObjet.ProgressStats stats)
									{
										ContexteMetier p = new LienSGBDM.ContexteFrontEnd(src);
										cli = CommandeClient.CreateFromNoCdeClient(p, action[1]);

										// Cancellation is refused only when the order is already
										// cancelled.
										if(cli.Etat == CdeClientState.Annulee)
											throw new Exception(LoadPack.Translate("La réservation a déjà été annulée."));

										cli.AnnulationEtSauvegarde(p);
									}
									).OnEnd(
									delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
									{
										if (Error == null)
										{
											MessageBox.Show(LoadPack.StringFormat(ANNUL_RESA, cli.CodeCdeFormated), LoadPack.Translate(MESS_INFOS));
										}
									}
									).BeginExecute(this.FindForm());
							}
							break;
					}
				}
				else
				{
					bool lauched = false;
					// Plugin links are only tried once the filter exists. When no plugin matched,
					// only http, https and mailto URLs are started; other schemes are dropped.
					if(this._FilterBalise != null)
						lauched = LaunchPlugin(e.Url.LocalPath);

					if (!lauched
						&& (e.Url.Scheme == Uri.UriSchemeHttp
							|| e.Url.Scheme == Uri.UriSchemeHttps
							|| e.Url.Scheme == Uri.UriSchemeMailto))
						Process.Start(e.Url.ToString());
				}
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Rewrites each rensaren element as an anchor to /plugins/&lt;href&gt;, keeping its inner
		/// text. For example, &lt;rensaren href="Clients"&gt;Voir&lt;/rensaren&gt; becomes &lt;a
		/// href="/plugins/Clients" ...&gt;Voir&lt;/a&gt;. Replace swaps every identical occurrence
		/// at once.
		/// </summary>
		static string TransformPluginsLinks(string Message)
		{
			string result = Message;

            Regex rx = new Regex("<rensaren(\\s*)href=[\"](.*)[\"](.*)>(.*)</rensaren>", RegexOptions.IgnoreCase);
                                     
            foreach (Match ms in rx.Matches(Message)) {
                if (ms.Groups.Count == 5) {
                    string url = ms.Groups[2].Value;
                    string text = ms.Groups[4].Value;

                    result = result.Replace(ms.Value, "<a href=\"/plugins/" + url + "\" title='Cliquez sur ce lien pour ouvrir la fenêtre'>" + text + "</a>");
                }
            }
			return result;
		}

		/// <summary>
		/// Strips "/plugins/" and compares the rest with each eligible entry's menu title. The
		/// title is the part of Name after the last '|', with '&amp;' removed, so
		/// "Ventes|&amp;Clients" matches "Clients". Entries must be directly launchable, pass the
		/// licence and rights checks, and not end with "-". The first match is launched and returns
		/// true.
		/// </summary>
		static bool LaunchPlugin(string PluginName)
		{
			if(PluginName.StartsWith("/plugins/"))
			{
				string pluginName = PluginName.Replace("/plugins/", "");

				foreach (PlugIns.Plugin plugin in PlugIns.PluginManager.DefaultManager)
				{
					foreach (PlugIns.PluginEntry entry in plugin.PluginEntries)
					{
						if (entry.IsDirectLaunchable()
							&& entry.ControlLicence(LienSGBDM.SGBDM.Replicateur.CurrentLicence)
							&& entry.ControlRights(LienSGBDM.SGBDM.Replicateur.CurrentRights)
							&& !entry.Name.EndsWith("-"))
						{
							string menuTitle = "";
							int lastcommapos = entry.Name.LastIndexOf('|');
							if (lastcommapos > -1)
							{
								menuTitle = entry.Name.Substring(lastcommapos + 1);
							}
							else
								menuTitle = entry.Name;

							menuTitle = menuTitle.Replace("&", "");

							if(menuTitle == pluginName)
							{
								entry.Launch();
								return true;
							}
						}
					}
				}
			}
			return false;
		}
	}

    /// <summary>
    /// Registers a plugin named "IMail" with an empty entry list, so LaunchPlugin never matches
    /// anything in it.
    /// </summary>
    public class PlugInfos : PlugIns.Plugin
    {
        protected override string GetName()
        {
            return "IMail";
        }

        protected override PlugIns.PluginEntry[] GetEntries()
        {
            return new PlugIns.PluginEntry[]{};
        }
    }
}
