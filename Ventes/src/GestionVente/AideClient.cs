/*
 * Lets the user pick a customer during a sale and shows that customer's details as HTML in the
 * embedded browser. A user setting decides how the customer is found: either through the search
 * control, or through the text box plus the "?" browse button. Numeric input is treated as a
 * barcode: it is key-checked when that option is on, then resolved through a lookup whose
 * completion loads one match, opens an ambiguity window for several matches, or flags the field
 * when there are none. Loading runs on a background task and fills the member, cards, accounts and
 * vouchers that UpdateIU renders. Create and Modify open a record form, and a validated save
 * reloads that record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using GestionBase;
using GestionBase.ClassWrite;
using RenraLix;
using ObnoTor;
using Ventes.GestionVente;
using MelnoBex;
using Ventes.HtmlFormat;
using DesignProgress;
using RepGestionSQL;
using LienSGBDM;
using LectureCodeBarres;
using TemplateObjet;
using TemplateObjet.API;

namespace Ventes.GestionVente
{
	public class AideClient : VForm
	{
    private AvRechFile avRechClient;
    private VGroupBox vGroupBox1;
    private MelnoBex.VWebBrowser webBrowser1;
    private MelnoBex.VLabel vLabel1;
    private MelnoBex.VPanel vPanel1;
    private MelnoBex.Templates.VButtonTemplate vCreer;
    private MelnoBex.Templates.VButtonTemplate vModifier;
    private LienSGBDM.UIs.FileSchema fileLigvte;
    private MelnoBex.Templates.VButtonTemplate vAnnule;
    private MelnoBex.Templates.VButtonTemplate vSelect;
    private MelnoBex.VTextBox vClient;
    private System.Windows.Forms.Button vBClient;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

    /// <summary>
    /// Holds the member number of the last requested load, and after Select holds the member's
    /// internal number; stays "" if nothing was ever chosen.
    /// </summary>
    public string Ret = "";
    /// <summary>
    /// These four generators are reused on every render; each adds its own body blocks and CSS to
    /// the page.
    /// </summary>
    private HtmlFormat.HTMLReglement _HTMLReglement = new HTMLReglement();
    private HtmlFormat.HTMLCarte _HTMLCarte = new HTMLCarte();
    private HtmlFormat.HTMLClient _HTMLClient = new HTMLClient();
    private HtmlFormat.HTMLBons _HTMLBons = new HTMLBons();
    /// <summary>
    /// These four fields are set only by _Traitment_TraitmentComplete from the background result
    /// and stay null until the first successful load.
    /// </summary>
    private LMembre _Membre;
    private LCartes _Cartes;
    private OComptes _Comptes;
    private OBons _Bons;
    [ReadOnly(true)]    
    public InfoVente _InfoVente;
    private OVentes.PhaseDeVente _PhaseDeVente;

		public AideClient()
		{
			//
			// Requis pour la prise en charge du concepteur
			//
			InitializeComponent();
      // Only one search mode is visible: the advanced setting shows the text box and browse
      // button, otherwise the search control is shown.
      this.vClient.Visible=Parametre.CurrentUser.Params.Comportement.RechercheClientAvancer;
      this.vBClient.Visible=Parametre.CurrentUser.Params.Comportement.RechercheClientAvancer;
      this.avRechClient.Visible=!Parametre.CurrentUser.Params.Comportement.RechercheClientAvancer;
		}
    /// <summary>
    /// Chains to this() so the controls exist and the visibility rules are applied before the sale
    /// context is stored.
    /// </summary>
    public AideClient(InfoVente InfoVente,OVentes.PhaseDeVente PhaseDeVente) : this()
    {
      _InfoVente=InfoVente;
      _PhaseDeVente=PhaseDeVente;
    }

    public override void UpdateIU()
    {
      // In design mode it returns before any page is built.
      if(Parametre.Params.DesignMode==true) return;
      base.UpdateIU ();
      // The page is always assigned to the browser, so with no member loaded an empty page
      // replaces whatever was shown before.
      MiniHtmlWriter Page = new MiniHtmlWriter();

      // Card, account and voucher sections appear only under a loaded member, and each generator's
      // CSS is added after all body blocks.
      if(_Membre!=null)
      {
        Page.Titre=string.Format("{0} {1}",_Membre.Nom,_Membre.Prenom);
        Page.Body.AddRange(this._HTMLClient.Generation(_Membre));

        if(_Cartes!=null)
        {
          foreach(LCarte l in _Cartes)
          {
            Page.Body.AddRange(this._HTMLCarte.Generation(l,_InfoVente,null));
          }
        }

        if(_Comptes!=null) Page.Body.AddRange(this._HTMLReglement.Generation(_Comptes,_InfoVente));

        if(_Bons!=null) Page.Body.AddRange(this._HTMLBons.Generation(_Bons,_InfoVente));

        this._HTMLClient.AddCSS(Page.CSS);
        this._HTMLCarte.AddCSS(Page.CSS);
        this._HTMLReglement.AddCSS(Page.CSS);
        this._HTMLBons.AddCSS(Page.CSS);
      }

      webBrowser1.DocumentText=Page.GenerationHtml();
    }

    private void vAnnule_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void vSelect_Click(object sender, System.EventArgs e)
    {
      // Does nothing until a member has been read, so the dialog stays open.
      if(_Membre!=null && _Membre.ReadOk())
      {
        this.DialogResult=DialogResult.OK;
        // Replaces the member number stored by _RechercheInfo with the internal number that the
        // caller receives.
        Ret=_Membre.No_Interne;
        this.Close();
      }
    }

    private void avRechClient_DataValidated(object sender, System.EventArgs e)
    {
      // A non-empty Choix means a row was picked, so it is loaded; an empty one keeps the current
      // member and only resyncs Modify.
      if(this.avRechClient.Choix!="")
      {
        this._RechercheInfo(this.avRechClient.Choix);
      }
      else
      {
        if(_Membre!=null && _Membre.ReadOk())
        {
          this.vModifier.Enabled=true;
        }
        else
        {
          this.vModifier.Enabled=false;
        }
      }
    }

    /// <summary>
    /// Completion of the barcode lookup; the number of matches decides the path: more than one
    /// opens an ambiguity window, exactly one loads directly, zero flags the search control and
    /// disables Modify. When Error is set nothing happens.
    /// </summary>
    private void _Traitment_TraitmentComplete_Add(DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
    {
      if(Error==null)
      {
        LectureCodeBarres.QueVeuxTu QueVeux = (LectureCodeBarres.QueVeuxTu)Source.ContextReturnData;
        if(QueVeux.Informations.Count > 1)
        {
          LectureCodeBarres.Ambiguite Amb = new LectureCodeBarres.Ambiguite(QueVeux.Informations);
          Amb.EventSelect += delegate( object sender, EventArgsSelect e ) 
          {
            LectureCodeBarres.QueVeuxTu.RetourClient N = ((LectureCodeBarres.QueVeuxTu.RetourClient)e.Parametre);
            this._RechercheInfo(N.No_Membre);
          };
          ((Traitment)Source).CloseProgressWindow();
          Amb.ShowOwned(this.FindForm());

          QueVeux._Control.Focus();
        }
        else if(QueVeux.Informations.Count == 1)
        {
          LectureCodeBarres.QueVeuxTu.RetourClient N = ((LectureCodeBarres.QueVeuxTu.RetourClient)QueVeux.Informations[0]);
          this._RechercheInfo(N.No_Membre);
        }
        else
        {
          // The marker is placed on avRechClient even when the lookup came from vClient.
          new VCtrlHotSpot(this.avRechClient,150994959);
          QueVeux._Control.Focus();
          this.vModifier.Enabled=false;
        }
      }
    }

    /// <summary>
    /// Loads a member on a background task: the proc reads the member, then that member's cards,
    /// accounts and vouchers through one reader, and packs them into a four-item array whose order
    /// must match the indexes read in _Traitment_TraitmentComplete. The member number reaches the
    /// reader as the first item of the context data.
    /// </summary>
    private void _RechercheInfo(string No_Membre)
    {
      DesignProgress.Traitment Traitment = new DesignProgress.Traitment();
      Traitment.TraitmentProc += delegate( DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats ) 
      {
        SQLDirectReader SqlDirectReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
        SqlDirectReader.ContextData=Source.ContextData;
        SqlDirectReader.RawTraitement += delegate( SQLDirectReader Reader ) 
        {
          LMembre _Info = LMembre.CreateToMembre((Reader.ContextDatas as object[])[0] as string,Reader);
          LCartes _Cart = LCartes.CreateOnMembre(_Info.No_Membre,Reader);
          OComptes _Comp = OComptes.CreateToMembre(_Info.No_Membre,_InfoVente.Date_Vte,Reader);
          OBons _Bon = OBons.CreateToMembre(_Info.No_Membre,_InfoVente.Date_Vte,_InfoVente.No_Monnaies,Reader);
          Reader.ContextReturnData=new object[] {_Info,_Cart,_Comp,_Bon};
        };
        SqlDirectReader.Execute(Source, new object[] {});
        // Copies the reader's array onto the task so the completion handler can read it.
        Source.ContextReturnData=SqlDirectReader.ContextReturnData;
      };
      Traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(_Traitment_TraitmentComplete);
      
      // BeginExecute returns before the load finishes, so the lines below run right away: Modify
      // is enabled, the search text is cleared and Ret is set even if the load later fails.
      Traitment.BeginExecute(this.FindForm(),new object[] {No_Membre});

      this.vModifier.Enabled=true;
      this.avRechClient.Text="";
      this.Ret=No_Membre;
    }

    private void avRechClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
			// Only numeric input goes to the barcode lookup; any other text just resyncs Modify
			// with the currently loaded member.
			if(FormatString.IsNumeric(this.avRechClient.Text.Trim()))
      {
        string code=this.avRechClient.Text.Trim();
        if(LectureCodeBarres.ParamCodeBarres.OptionCodeBarres.VerifeCle==true)
        {
          if(Ean13.VerificationKey(code)==false)
          {
            // The error message carries the expected key computed from every character except the
            // last; for "12345" the key is computed from "1234".
            new VCtrlHotSpot(this.avRechClient,new logger.UEG_Error(150994960,new object[] {Ean13.CalCulKey(code.Substring(0,code.Length-1)).ToString()}));
            this.vModifier.Enabled=false;
            this.avRechClient.Focus();
            return;
          }
        }

        QueVeuxTu Info = new QueVeuxTu(this,this.FindForm(),new Traitment.TraitmentCompleteEventHandler(_Traitment_TraitmentComplete_Add));
        // The query is the client prefix, the separator and the code, joined in that order.
        Info.Rechercher(Info.Client.ToString()+Info.Separateur.ToString()+code);
      }
      else
      {
        if(_Membre!=null && _Membre.ReadOk())
        {
          this.vModifier.Enabled=true;
        }
        else
        {
          this.vModifier.Enabled=false;
        }
      }
    }

    private void vCreer_Click(object sender, System.EventArgs e)
    {
			// LoadData with an empty reference opens the form on a new record.
			IBrowseRecordFormTemplate RecordForm = new Clients.ClientsModif();
			VForm Record = RecordForm.CreateRecordWindow(this.FindForm());
			Record.Owner=this.FindForm();
			Record.ApresParentReactive += new EventHandler(Window_ApresParentReactive);
			RecordForm.LoadData("");
    }

    private void vModifier_Click(object sender, System.EventArgs e)
    {
      if(_Membre!=null && _Membre.ReadOk())
      {
        IBrowseRecordFormTemplate RecordForm = new Clients.ClientsModif();
        VForm Record = RecordForm.CreateRecordWindow(this.FindForm());
        Record.Owner=this.FindForm();
        Record.ApresParentReactive += new EventHandler(Window_ApresParentReactive);
        RecordForm.LoadData(_Membre.No_Interne);
      }
    }

    /// <summary>
    /// Runs when the record window hands control back; the customer is reloaded only if the record
    /// was validated, using the reference the form reports.
    /// </summary>
    private void Window_ApresParentReactive(object sender, System.EventArgs e)
    {
      IBrowseRecordFormTemplateContainer Master = (sender as IBrowseRecordFormTemplateContainer);

      IBrowseRecordFormTemplate RecordForm = Master.GetContain();
      if(RecordForm.GetIfRecordValidated())
      {
        this.avRechClient.Choix=(string)RecordForm.GetActiveReference();
        this._RechercheInfo(this.avRechClient.Choix);
      }
    }

    private void vClient_Validated(object sender, System.EventArgs e)
    {
      // Empty text is ignored. Numeric text gets the same key check as the search control. Other
      // text goes to the same lookup as free text.
      if(this.vClient.Text.Trim().Length>0)
      {
  			if(FormatString.IsNumeric(this.vClient.Text.Trim()))
        {
          string code=this.vClient.Text.Trim();
          if(LectureCodeBarres.ParamCodeBarres.OptionCodeBarres.VerifeCle==true)
          {
            if(Ean13.VerificationKey(code)==false)
            {
              new VCtrlHotSpot(this.vClient,new logger.UEG_Error(150994960,new object[] {Ean13.CalCulKey(code.Substring(0,code.Length-1)).ToString()}));
              this.vModifier.Enabled=false;
              this.vClient.Focus();
              return;
            }
          }

          QueVeuxTu Info = new QueVeuxTu(this,this.FindForm(),new Traitment.TraitmentCompleteEventHandler(_Traitment_TraitmentComplete_Add));
          Info.Rechercher(Info.Client.ToString()+Info.Separateur.ToString()+code);
        }
        else
        {
          QueVeuxTu Info = new QueVeuxTu(this,this.FindForm(),new Traitment.TraitmentCompleteEventHandler(_Traitment_TraitmentComplete_Add));
          Info.Rechercher(Info.Client.ToString()+Info.Separateur.ToString()+this.vClient.Text.Trim());
        }
      }
    }

    private void vBClient_Click(object sender, System.EventArgs e)
    {
			// The client list window is resolved by type name at runtime and must derive from
			// ManagingParent for the cast to succeed.
			System.Type Type = System.Type.GetType("Clients.ListeClients, Clients");
			Templates.ManagingParent Browse = (Templates.ManagingParent)Activator.CreateInstance(Type);
      Browse.Owner=this.FindForm();
      Browse.OnSelect += new Templates.ManagingParent.SelectEventHandler(myBox_OnSelect);
      Browse.ApresParentReactive += new EventHandler(myBox_ApresParentReactive);
			Browse.ShowOwned();
    }

    private void myBox_OnSelect(object source, Listes.BrowseEventDataArgs e)
    {
			// The selected field is converted to a string and loaded as a member number.
			this._RechercheInfo(e.ChampDeSelection.ToString());
    }

		private void myBox_ApresParentReactive(object sender, EventArgs e)
		{
			this.vBClient.Focus();
		}


		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit dispose and not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      this.fileLigvte = new LienSGBDM.UIs.FileSchema(this.components);
      this.vSelect = new MelnoBex.Templates.VButtonTemplate();
      this.vAnnule = new MelnoBex.Templates.VButtonTemplate();
      this.vModifier = new MelnoBex.Templates.VButtonTemplate();
      this.vCreer = new MelnoBex.Templates.VButtonTemplate();
      this.vPanel1 = new MelnoBex.VPanel();
      this.webBrowser1 = new MelnoBex.VWebBrowser();
      this.vGroupBox1 = new MelnoBex.VGroupBox();
      this.vClient = new MelnoBex.VTextBox();
      this.vLabel1 = new MelnoBex.VLabel();
      this.avRechClient = new RenraLix.AvRechFile();
      this.vBClient = new System.Windows.Forms.Button();
      this.vPanel1.SuspendLayout();
      this.vGroupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // fileLigvte
      // 
      this.fileLigvte.Table = "ligvte";
      // 
      // vSelect
      // 
      this.vSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.vSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
      this.vSelect.IconSize = 32;
      this.vSelect.Image = null;
      this.vSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vSelect.ImageFromIconPack = "Ok";
      this.vSelect.Location = new System.Drawing.Point(470, 342);
      this.vSelect.MultiLineLabel = true;
      this.vSelect.Name = "vSelect";
      this.vSelect.Size = new System.Drawing.Size(91, 23);
      this.vSelect.TabIndex = 3;
      this.vSelect.Text = "Sé&lectionner";
      this.vToolTip.SetToolTip(this.vSelect, "Sélectionne l\'élément");
      this.vSelect.UseVisualStyleBackColor = true;
      this.vSelect.Click += new System.EventHandler(this.vSelect_Click);
      // 
      // vAnnule
      // 
      this.vAnnule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.vAnnule.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
      this.vAnnule.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.vAnnule.IconSize = 32;
      this.vAnnule.Image = null;
      this.vAnnule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vAnnule.ImageFromIconPack = "Annuler";
      this.vAnnule.Location = new System.Drawing.Point(567, 342);
      this.vAnnule.MultiLineLabel = true;
      this.vAnnule.Name = "vAnnule";
      this.vAnnule.Size = new System.Drawing.Size(75, 23);
      this.vAnnule.TabIndex = 4;
      this.vAnnule.Text = "&Annuler";
      this.vToolTip.SetToolTip(this.vAnnule, "Annule la modification des données et revient aux valeurs précédentes");
      this.vAnnule.UseVisualStyleBackColor = true;
      this.vAnnule.Click += new System.EventHandler(this.vAnnule_Click);
      // 
      // vModifier
      // 
      this.vModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.vModifier.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
      this.vModifier.Enabled = false;
      this.vModifier.IconSize = 32;
      this.vModifier.Image = null;
      this.vModifier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vModifier.ImageFromIconPack = "Modifier";
      this.vModifier.Location = new System.Drawing.Point(93, 342);
      this.vModifier.MultiLineLabel = true;
      this.vModifier.Name = "vModifier";
      this.vModifier.Size = new System.Drawing.Size(75, 23);
      this.vModifier.TabIndex = 2;
      this.vModifier.Text = "&Modifier";
      this.vToolTip.SetToolTip(this.vModifier, "Modifie l\'enregistrement actuellement sélectionné");
      this.vModifier.UseVisualStyleBackColor = true;
      this.vModifier.Click += new System.EventHandler(this.vModifier_Click);
      // 
      // vCreer
      // 
      this.vCreer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.vCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
      this.vCreer.IconSize = 32;
      this.vCreer.Image = null;
      this.vCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vCreer.ImageFromIconPack = "Creer";
      this.vCreer.Location = new System.Drawing.Point(12, 342);
      this.vCreer.MultiLineLabel = true;
      this.vCreer.Name = "vCreer";
      this.vCreer.Size = new System.Drawing.Size(75, 23);
      this.vCreer.TabIndex = 1;
      this.vCreer.Text = "&Créer";
      this.vToolTip.SetToolTip(this.vCreer, "Crée un nouvel enregistrement");
      this.vCreer.UseVisualStyleBackColor = true;
      this.vCreer.Click += new System.EventHandler(this.vCreer_Click);
      // 
      // vPanel1
      // 
      this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
      this.vPanel1.Controls.Add(this.webBrowser1);
      this.vPanel1.ExStyle = MelnoBex.PanelExStyle.XP;
      this.vPanel1.Location = new System.Drawing.Point(12, 49);
      this.vPanel1.Name = "vPanel1";
      this.vPanel1.Padding = new System.Windows.Forms.Padding(1);
      this.vPanel1.Size = new System.Drawing.Size(630, 287);
      this.vPanel1.TabIndex = 3;
      this.vToolTip.SetToolTip(this.vPanel1, "");
      // 
      // webBrowser1
      // 
      this.webBrowser1.AllowWebBrowserDrop = false;
      this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
      this.webBrowser1.Location = new System.Drawing.Point(1, 1);
      this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new System.Drawing.Size(628, 285);
      this.webBrowser1.TabIndex = 0;
      this.vToolTip.SetToolTip(this.webBrowser1, "");
      this.webBrowser1.WebBrowserShortcutsEnabled = false;
      // 
      // vGroupBox1
      // 
      this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
      this.vGroupBox1.Controls.Add(this.vBClient);
      this.vGroupBox1.Controls.Add(this.vClient);
      this.vGroupBox1.Controls.Add(this.vLabel1);
      this.vGroupBox1.Controls.Add(this.avRechClient);
      this.vGroupBox1.Location = new System.Drawing.Point(13, 12);
      this.vGroupBox1.MaximumSize = new System.Drawing.Size(629, 32);
      this.vGroupBox1.Name = "vGroupBox1";
      this.vGroupBox1.Size = new System.Drawing.Size(629, 32);
      this.vGroupBox1.TabIndex = 0;
      this.vGroupBox1.TabStop = false;
      this.vToolTip.SetToolTip(this.vGroupBox1, "");
      // 
      // vClient
      // 
      this.vClient.ForceColor = false;
      this.vClient.Location = new System.Drawing.Point(139, 6);
      this.vClient.Name = "vClient";
      this.vClient.Size = new System.Drawing.Size(286, 20);
      this.vClient.TabIndex = 2;
      this.vToolTip.SetToolTip(this.vClient, "");
      this.vClient.Validated += new System.EventHandler(this.vClient_Validated);
      // 
      // vLabel1
      // 
      this.vLabel1.BackColor = System.Drawing.Color.Transparent;
      this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
      this.vLabel1.Location = new System.Drawing.Point(6, 4);
      this.vLabel1.Name = "vLabel1";
      this.vLabel1.Size = new System.Drawing.Size(127, 21);
      this.vLabel1.TabIndex = 0;
      this.vLabel1.Text = "&Recherche d\'un client";
      this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vToolTip.SetToolTip(this.vLabel1, "");
      // 
      // avRechClient
      // 
      this.avRechClient.BackColor = System.Drawing.SystemColors.Control;
      this.avRechClient.FormSize = new System.Drawing.Size(0, 0);
      this.avRechClient.IgnoreRef = "";
      this.avRechClient.Location = new System.Drawing.Point(139, 4);
      this.avRechClient.Name = "avRechClient";
      this.avRechClient.PreActiveRechereche = true;
      this.avRechClient.PreChampRecherche = "champ";
      this.avRechClient.PreLienRecherche = "no_membre";
      this.avRechClient.PreSQLRecherche = "membre";
      this.avRechClient.PreTableRecherche = "re_client";
      this.avRechClient.Size = new System.Drawing.Size(308, 21);
      this.avRechClient.SQLAddJointure = "LEFT JOIN familleclient AS f ON(membre.no_familleclient = f.no_familleclient)";
      this.avRechClient.TabIndex = 1;
      this.avRechClient.TableToUse = RenraLix.AvRechFile.table.Membre;
      this.avRechClient.Titre = "";
      this.vToolTip.SetToolTip(this.avRechClient, "");
      this.avRechClient.Validating += new System.ComponentModel.CancelEventHandler(this.avRechClient_Validating);
      this.avRechClient.DataValidated += new System.EventHandler(this.avRechClient_DataValidated);
      // 
      // vBClient
      // 
      this.vBClient.Location = new System.Drawing.Point(427, 6);
      this.vBClient.Name = "vBClient";
      this.vBClient.Size = new System.Drawing.Size(20, 20);
      this.vBClient.TabIndex = 3;
      this.vBClient.TabStop = false;
      this.vBClient.Text = "?";
      this.vToolTip.SetToolTip(this.vBClient, "");
      this.vBClient.UseVisualStyleBackColor = true;
      this.vBClient.Click += new System.EventHandler(this.vBClient_Click);
      // 
      // AideClient
      // 
      this.AcceptButton = this.vSelect;
      this.CancelButton = this.vAnnule;
      this.ClientSize = new System.Drawing.Size(654, 377);
      this.Controls.Add(this.vSelect);
      this.Controls.Add(this.vAnnule);
      this.Controls.Add(this.vModifier);
      this.Controls.Add(this.vCreer);
      this.Controls.Add(this.vPanel1);
      this.Controls.Add(this.vGroupBox1);
      this.MinimumSize = new System.Drawing.Size(500, 200);
      this.Name = "AideClient";
      this.Text = "Recherche d\'un client";
      this.vToolTip.SetToolTip(this, "");
      this.vPanel1.ResumeLayout(false);
      this.vGroupBox1.ResumeLayout(false);
      this.vGroupBox1.PerformLayout();
      this.ResumeLayout(false);

		}
		#endregion


    /// <summary>
    /// Completion of the data load: it unpacks the array in the order member, cards, accounts,
    /// vouchers, shows the member's name in the text box and re-renders. When Error is set the
    /// previous data stays.
    /// </summary>
    private void _Traitment_TraitmentComplete(DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
    {
      if(Error==null)
      {
        _Membre=((object[])Source.ContextReturnDatas)[0] as LMembre;
        _Cartes=((object[])Source.ContextReturnDatas)[1] as LCartes;
        _Comptes=((object[])Source.ContextReturnDatas)[2] as OComptes;
        _Bons=((object[])Source.ContextReturnDatas)[3] as OBons;
        vClient.Text = string.Format("{0} {1}",_Membre.Nom,_Membre.Prenom);
        this.UpdateIU();
      }
    }
  }
}

namespace Ventes
{
  /// <summary>
  /// Event arguments that carry a single read-only object given at construction.
  /// </summary>
  public class EventArgsIVente:System.EventArgs
  {
    private object _Donnees;

    public object Donnees
    {get{return this._Donnees;}}

    public EventArgsIVente(object Donnees)
    {
      this._Donnees=Donnees;
    }
  }
}
