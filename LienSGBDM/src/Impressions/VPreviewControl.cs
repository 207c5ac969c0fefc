/*
 * Hosts a print preview control whose document comes from a report renderer and drives it through
 * a context menu, keyboard and mouse wheel, with commands for zoom, page navigation, orientation,
 * a black-and-white flag, a two-page view, page setup, printing and mail sending. Assigning
 * Formater is the entry point: it builds a VReport.Renderer.PrintDocument, attaches the
 * BeginPrint, PrintPage and EndPrint handlers to its Windows document, and gives that document to
 * the preview. Those print handlers keep NbPages up to date, SetToPage uses NbPages to bound
 * navigation and to enable or disable the menu items, and CheckTwoPages rebuilds the page layout
 * before it calls SetToPage again. PDF and CSV export and mail sending each run as a
 * DesignProgress.Traitment that works from the formater passed to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LienSGBDM.Impressions
{
	/// <summary>
	/// Description résumée de VPreviewControl.
	/// </summary>
    public class VPreviewControl : MelnoBex.VUserControl
    {
        /// <summary>
        /// Menu popup
        /// </summary>
        MelnoBex.VContextMenu vContextMenu;
        /// <summary>
        /// Elément de menu pour zoomer.
        /// </summary>
        MelnoBex.VMenuItem mIZoomAvant;
        /// <summary>
        /// Elément de menu pour dézoomer.
        /// </summary>
        MelnoBex.VMenuItem mIZoomArriere;
        /// <summary>
        /// Séparateur
        /// </summary>
        MelnoBex.VMenuItem mISep1;
        /// <summary>
        /// Elément de menu pour aller à la page suivante.
        /// </summary>
        MelnoBex.VMenuItem mINextPage;
        /// <summary>
        /// Elément de menu pour aller à la page précédente.
        /// </summary>
        MelnoBex.VMenuItem mIPreviousPage;
        /// <summary>
        /// Elément de menu pour aller à la première page.
        /// </summary>
        MelnoBex.VMenuItem miFirstPage;
        /// <summary>
        /// Elément de menu pour aller à la dernière page.
        /// </summary>
        MelnoBex.VMenuItem mILastPage;
        /// <summary>
        /// Elément de menu pour imprimer.
        /// </summary>
        MelnoBex.VMenuItem mIPrint;
        /// <summary>
        /// Elément de menu pour le zoom personnalisé.
        /// </summary>
        MelnoBex.VMenuItem mIZoom;
        /// <summary>
        /// Elément de menu pour aller à une page.
        /// </summary>
        MelnoBex.VMenuItem mIGoTo;
        /// <summary>
        /// Elément de menu pour le zoom automatique.
        /// </summary>
        MelnoBex.VMenuItem mIZoomAuto;
        /// <summary>
        /// Elément de menu pour afficher la page entière.
        /// </summary>
        MelnoBex.VMenuItem mIFullPage;
        /// <summary>
        /// Elément de menu pour afficher en taille réelle.
        /// </summary>
        MelnoBex.VMenuItem mI100;
        /// <summary>
        /// Elément de menu pour configurer l'impression.
        /// </summary>
        MelnoBex.VMenuItem mIChangePrinter;
        /// <summary>
        /// Afficher les propriétés d'impression.
        /// </summary>
        PageSetupDialog pageSetupDialog;
        /// <summary>
        /// Elément de menu pour afficher le titre du menu.
        /// </summary>
        MelnoBex.VMenuItem mITitle;
        /// <summary>
        /// Elément de menu pour afficher les infos d'imprimante.
        /// </summary>
        MelnoBex.VMenuItem mIPrinter;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Nombre de pages
		/// </summary>
		int NbPages = 0;
		/// <summary>
		/// Préchargement des pages ou non ?
		/// </summary>
		bool _Pregenerate = false;
		/// <summary>
		/// Contôle pour l'affichage du rendu.
		/// </summary>
		MelnoBex.PrintPreviewControlEx printPreviewControl;
        /// <summary>
        /// Boite de dialogue d'impression.
        /// </summary>
        PrintDialog printDialog;
		/// <summary>
		/// Current Page
		/// </summary>
		int _CurrentPage = -1;

        /// <summary>
        /// deux Pages ?
        /// </summary>
        MelnoBex.VMenuItem vMenuItemTwoPages;
        /// <summary>
        /// Annuler la prévisualisation
        /// </summary>
        MelnoBex.VMenuItem vMenuItemCancel;
        /// <summary>
        /// Changement du mode portrait/landscape
        /// </summary>
        MelnoBex.VMenuItem vMenuItemLandScape;
        /// <summary>
        /// Separator placed just before the mail, printer and print items of the context menu.
        /// </summary>
        MelnoBex.VMenuItem miSep2;
        MelnoBex.VMenuItem miSendMail;
        /// <summary>
        /// Mode noir et blanc (FAX)
        /// </summary>
        MelnoBex.VMenuItem vMenuItemFAXMode;
        /// <summary>
        /// Obtient les options.
        /// </summary>
        public VPreviewControl.SaveableOptions Options
        {
            // Builds a new snapshot on each read, so changing the returned object has no effect on
            // the preview until it is assigned back.
            get
            {
                return new SaveableOptions()
                {
                    Zoom = printPreviewControl.Zoom,
                    AutoZoom = printPreviewControl.AutoZoom
                };
            }
            // A null value throws on value.Zoom before anything is changed; otherwise both the
            // zoom factor and the auto-zoom flag are copied onto the preview control.
            set
            {
                printPreviewControl.Zoom = value.Zoom;
                printPreviewControl.AutoZoom = value.AutoZoom;
            }
        }
		/// <summary>
		/// Lance une exportation du document formatté en fomat PDF.
		/// </summary>
		/// <param name="Filename">Nom de fichier ou imprimer.</param>
        public void ExportToPDF(string Filename) 
		{
			// The formater is read into a local now, so the delegate works on the report that is
			// current when export is requested, even if Formater is reassigned before the work
			// runs.
			VReport.Formaters.PrintableFormater currentFormater = Formater;
			DesignProgress.Traitment traitment = new DesignProgress.Traitment();
			traitment.Title = LoadResources.LoadPack.Translate("Exportation PDF");
			traitment.Stats.AddStep(new TemplateObjet.ProgressStep(
				LoadResources.LoadPack.Translate("Exportation PDF du document..."), 
				LoadResources.LoadPack.Translate("Le programme exporte votre édition en utilisant le format PDF d'Adobe afin d'assurer sa portabilité..."), 
				false));
			// The work selects the single step added above and counts one unit as done before
			// rendering. It reads Document.DefaultPageSettings when it runs, not when ExportToPDF
			// is called.
			traitment.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
			{
				Stats.ChangeToStep(0, 3);

				Stats.CurrentNbMade++;

                VReport.Renderer.PDF pdf = new VReport.Renderer.PDF(currentFormater);
                // The PDF page size is taken from the preview document's default page settings, so
                // a landscape toggle made in the preview carries into the exported file.
                pdf.AutoDetectPageSize(Document.DefaultPageSettings);

                pdf.Render(Source, Filename);
			};
			// Cancellation is logged as it is; any other error is wrapped in a translated message
			// that keeps the original as inner exception. Both cases mark the error handled and
			// return, so a failed export never tries to open the file.
			traitment.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				if (Error != null)
				{
					if (Error is TemplateObjet.CancelException)
						logger.RensarenLogs.logs.AddError(Error);
					else
						logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Erreur à l'exportation PDF"), Error));
					ExceptionHandled = true;
					return;
				}

				try
				{
					// Opens the result with the program the shell associates with the file; any
					// failure here is swallowed, so the export still counts as successful.
					System.Diagnostics.Process.Start(Filename);
				} catch {}
			};

			// The completion handler is attached before this call so it is in place for the
			// outcome; the context array is empty because the delegates capture everything they
			// need.
			traitment.BeginExecute(this.FindForm(), new object[] {});
		}

		/// <summary>
		/// Lance une exportation du document formatté en fomat CSV.
		/// </summary>
		/// <param name="Filename">Nom de fichier ou imprimer.</param>
		public void ExportToCSV(string Filename)
		{
			// Follows the same flow as ExportToPDF, with the same capture of the formater, the
			// same error handling and the same opening of the file.
			VReport.Formaters.PrintableFormater currentFormater = Formater;
			DesignProgress.Traitment traitment = new DesignProgress.Traitment();
			traitment.Title = LoadResources.LoadPack.Translate("Exportation CSV");
			traitment.Stats.AddStep(new TemplateObjet.ProgressStep(
				LoadResources.LoadPack.Translate("Exportation CSV du document..."), 
				LoadResources.LoadPack.Translate("Le programme exporte votre édition en utilisant le format CSV afin d'assurer sa portabilité..."), 
				false));
			traitment.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
			{
				Stats.ChangeToStep(0, 3);

				Stats.CurrentNbMade++;

				// The CSV formater is built on the target file name and renders from the captured
				// formater; unlike PDF it takes no page settings.
				VReport.Formaters.CSVFormater formater = new VReport.Formaters.CSVFormater(Filename);
				formater.Render(currentFormater);
			};
			traitment.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				if (Error != null)
				{
					if (Error is  TemplateObjet.CancelException)
						logger.RensarenLogs.logs.AddError(Error);
					else
						logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Erreur à l'exportation CSV"), Error));
					ExceptionHandled = true;
					return;
				}

				try
				{
					System.Diagnostics.Process.Start(Filename);
				} catch {}
			};

			traitment.BeginExecute(this.FindForm(), new object[] {});
		}

        /// <summary>
        /// Paired with printPreviewControl_PreviewStarted: the cancel item is enabled only while
        /// the preview is being generated.
        /// </summary>
        private void printPreviewControl_PreviewFinished_1(MelnoBex.PrintPreviewControlEx Control, TimeSpan Delay)
        {
            this.vMenuItemCancel.Enabled = false;
        }

        void printPreviewControl_PreviewStarted(object sender, EventArgs e)
        {
            this.vMenuItemCancel.Enabled = true;
        }

        private void vMenuItemCancel_Click(object sender, EventArgs e)
        {
            // Stops the preview generation that is in progress; PreviewFinished then disables this
            // item again.
            printPreviewControl.CancelPreview();
        }

        private void vMenuItemLandScape_Click(object sender, EventArgs e)
        {
            // Flips the orientation of the document itself; WindowsDocument_BeginPrint copies the
            // new value onto the report's Landscape option when the invalidated preview
            // regenerates.
            printPreviewControl.Document.DefaultPageSettings.Landscape = !printPreviewControl.Document.DefaultPageSettings.Landscape;
            printPreviewControl.InvalidatePreview();
        }
        #region Notions d'évènement d'instance
        /// <summary>
		/// Evènement levé lors de changeemnt des propriétés.
		/// </summary>
        public event EventHandler ChangePrinterProperties;
		/// <summary>
		/// Evènement levé lors de changeemnt de la page courante.
		/// </summary>
        public event EventHandler ChangeCurrentPage;
		/// <summary>
		/// Evènement levé lors de rafraichissement des pages.
		/// </summary>
        public event EventHandler AfterRefresh;
        #endregion
        /// <summary>
        /// Obtient la page courante.
        /// </summary>
        public int CurrentPage
        {
            // Zero-based; stays -1 until SetToPage accepts a page, which needs a renderer.
            get { return _CurrentPage; }
        }
        /// <summary>
        /// Obtient le nombre de pages totale.
        /// </summary>
        public int LengthPage
        {
            // Filled by the print event handlers: counted page by page when pregenerating, copied
            // from the formater otherwise.
            get { return NbPages; }
        }
        /// <summary>
        /// Obtient le document Windows formatté.
        /// </summary>
        public System.Drawing.Printing.PrintDocument WindowsDocument
        {
            get
            {
                // Null whenever no report is loaded.
                if (this._Renderer == null)
                    return null;
                else
                    return this._Renderer.WindowsDocument;
            }
        }
		/// <summary>
		/// Obtient ou définit le formateur d'édition.
		/// </summary>
		public VReport.Formaters.PrintableFormater Formater
		{
			get
            {
                if (this._Renderer == null)
                    return null;
                else
                    return this._Renderer.Formater;
			}
			set
			{
                // A formater without a BaseReport is treated like no formater: the renderer is
                // dropped, every top-level context menu item is disabled and the preview is
                // emptied.
                if (value == null || value.BaseReport == null)
                {
                    this._Renderer = null;
                    foreach (MelnoBex.VMenuItem m in this.vContextMenu.MenuItems)
                        m.Enabled = false;
                    this.printPreviewControl.Document = null;
                }
                else
                {
                    // A new renderer is built on each assignment, so state held by the previous
                    // renderer, such as its current page, does not carry over.
                    this._Renderer = new VReport.Renderer.PrintDocument(value);
                    // Reports that know the "listing-mode" option get it set to 1 before the
                    // preview is built.
                    if (value.SupportReportOption("listing-mode")) value.SetReportOption("listing-mode", 1);
				
                    foreach (MelnoBex.VMenuItem m in this.vContextMenu.MenuItems)
                        m.Enabled = true;

                    // The FAX menu item's check state outlives the formater, so it is written onto
                    // each new report here; the flag is set when checked and cleared otherwise.
                    if (this.vMenuItemFAXMode.Checked)
                        value.BaseReport.Options |= VReport.Constantes.ReportOptions.NoirAndBlanc;
                    else
                        value.BaseReport.Options &= ~VReport.Constantes.ReportOptions.NoirAndBlanc;

                    // The handlers are attached before the document reaches the preview, so the
                    // first generation already resets and counts pages.
                    this._Renderer.WindowsDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(WindowsDocument_BeginPrint);
                    this._Renderer.WindowsDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(WindowsDocument_PrintPage);
                    this._Renderer.WindowsDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(WindowsDocument_EndPrint);
                    this.printPreviewControl.Document = this._Renderer.WindowsDocument;
                }

                // With no renderer SetToPage returns at once, so _CurrentPage keeps its last
                // value; with a renderer page 0 is always accepted.
                this.printPreviewControl.StartPage = 0;
                SetToPage(0);
            }
        }
		/// <summary>
		/// Obtient ou définit si la prévisualision doit pré-générer les pages pour un affichage 
		/// optimal ou non. Le pré-chergement est indispensable lorsque vous désirez pouvoir vous 
		/// déplacer dans les pages, connaître le nombre de pages, etc. Toutefois cela prend du temps
		/// avant le premier affichage. Ainsi si vous ne désirez pas pouvoir vous déplacer ultérieurement 
		/// dans les pages, vous pouvez mettre ce paramètre à <c>false</c>.
		/// </summary>
		public bool PreGeneratePages
		{
			get { return _Pregenerate; }
			set 
			{ 
				// Only a real change acts. The renderer's current page is set to -1 first; when
				// not pregenerating, SetToPage then overwrites it with 1, and when pregenerating
				// it stays -1 while the preview just scrolls.
				if (_Pregenerate != value)
				{
					_Pregenerate = value;
				    if (_Renderer != null)
                    {
                        this._Renderer.CurrentPage = -1;
                        SetToPage(0);
                        InvalidatePreview();
                    }
				}
			}
		}
        /// <summary>
        /// Obtient un aperçu du document Windows imprimé formatté.
        /// </summary>
        public System.Drawing.Printing.PrintDocument Document
        {
            get { return printPreviewControl.Document; }
        }

        /// <summary>
        /// Null when no report is loaded; most members test it before they touch the document or
        /// the formater.
        /// </summary>
        VReport.Renderer.PrintDocument _Renderer;


        /// <summary>
        /// Starts as Zoom to match the wheel handler the constructor attaches; the setter relies on
        /// this field naming the handler actually attached.
        /// </summary>
        PreviewMouseWheelAction _MouseWheelAction = PreviewMouseWheelAction.Zoom;

        /// <summary>
        /// Définit l'action réalisée par la molette de la souris.
        /// </summary>
        public PreviewMouseWheelAction MouseWheelAction
        {
            // Write-only. The handler for the current mode is detached before the new one is
            // attached, so only one wheel handler is ever active. An unknown current value throws
            // before anything changes; an unknown new value throws after the old handler is gone,
            // leaving no wheel handler and the field unchanged.
            set
            {
                if (value != _MouseWheelAction)
                {
                    switch (_MouseWheelAction)
                    {
                        case PreviewMouseWheelAction.Zoom:
                            printPreviewControl.MouseWheel -= new MouseEventHandler(printPreviewControl_MouseWheel);
                            break;
                        case PreviewMouseWheelAction.VerticalScroll:
                            printPreviewControl.MouseWheel -= new MouseEventHandler(printPreviewControl_MouseWheelVertScroll);
                            break;
                        default:
                            throw new NotImplementedException(LoadResources.LoadPack.Translate("Type d'action inconnu !"));
                    }

                    switch (value)
                    {
                        case PreviewMouseWheelAction.Zoom:
                            printPreviewControl.MouseWheel += new MouseEventHandler(printPreviewControl_MouseWheel);
                            break;
                        case PreviewMouseWheelAction.VerticalScroll:
                            printPreviewControl.MouseWheel += new MouseEventHandler(printPreviewControl_MouseWheelVertScroll);
                            break;
                        default:
                            throw new NotImplementedException(LoadResources.LoadPack.Translate("Type d'action inconnu !"));
                    }

                    _MouseWheelAction = value;
                }
            }
        }

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="VPreviewControl"/>.
		/// </summary>
		public VPreviewControl()
		{
			// Formater = null runs after InitializeComponent because it needs the menu and the
			// preview control; it disables the menu items until a report is assigned.
			InitializeComponent();

			Formater = null;

            printPreviewControl.UseAntiAlias = true;

            // Attached directly rather than through MouseWheelAction so that it matches the
            // field's initial Zoom value.
            printPreviewControl.MouseWheel += new MouseEventHandler(printPreviewControl_MouseWheel);

            // Overrides the designer's AutoZoom = false and fixed zoom of 0.3, so a new preview
            // opens fitted to the control.
            printPreviewControl.AutoZoom = true;

            // Form hooks wait for Load because FindForm returns null until the control has been
            // placed on a form.
            Load += new EventHandler(VPreviewControl_Load);
        }

        void VPreviewControl_Load(object sender, EventArgs e)
        {
            // When the control sits on no form, the close and shortcut-key hooks are not
            // installed.
            Form ownerForm = this.FindForm();
            if (ownerForm != null)
            {
                ownerForm.Closed += new EventHandler(f_Closed);
                ownerForm.KeyDown += new KeyEventHandler(f_KeyDown);
            }

            // The stored user preference is read only at run time; when it is false the wheel
            // scrolls through pages instead of zooming.
            if (!DesignMode)
            {
                if (!Parametre.CurrentUser.GetBool("VReport_WheelToZoom"))
                {
                    MouseWheelAction = PreviewMouseWheelAction.VerticalScroll;
                }
            }
        }

        void f_KeyDown(object sender, KeyEventArgs e)
        {
            // The modifier test is an exact match, so Ctrl+Shift+Plus, for example, does nothing
            // here.
            if (e.KeyCode == Keys.Oemplus && Control.ModifierKeys == Keys.Control)
            {
                ZoomIn();
            }
            else if (e.KeyCode == Keys.OemMinus && Control.ModifierKeys == Keys.Control)
            {
                ZoomOut();
            }
            else if (e.KeyCode == Keys.NumPad0 && Control.ModifierKeys == Keys.Control)
            {
                // A zoom of 1 is real size, the same value mI100_Click sets; the menu shows this
                // shortcut as CTRL+0.
                const double zoom100 = 1;
                printPreviewControl.Zoom = zoom100;
            }
        }

        private void f_Closed(object sender, EventArgs e)
        {
            // Stops any preview generation in progress when the hosting form closes.
            printPreviewControl.CancelPreview();
        }

        private void printPreviewControl_PreviewFinished(MelnoBex.PrintPreviewControlEx Control, TimeSpan Delay)
        {
            // Logs the generation time both formatted and as whole milliseconds.
            logger.RensarenLogs.logs.AddDebugMsg(
                LoadResources.LoadPack.StringFormat("Génération de la prévisualisation en {0} ({1:F0} ms)",
                LoadResources.LoadPack.FormatDuration(Delay),
                Delay.TotalMilliseconds)
                );
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed when called from Dispose; the base class
			// handles the rest in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.vContextMenu = new MelnoBex.VContextMenu();
            this.mITitle = new MelnoBex.VMenuItem();
            this.mIZoomAvant = new MelnoBex.VMenuItem();
            this.mIZoomArriere = new MelnoBex.VMenuItem();
            this.mIZoom = new MelnoBex.VMenuItem();
            this.mIZoomAuto = new MelnoBex.VMenuItem();
            this.mI100 = new MelnoBex.VMenuItem();
            this.mIFullPage = new MelnoBex.VMenuItem();
            this.mISep1 = new MelnoBex.VMenuItem();
            this.vMenuItemCancel = new MelnoBex.VMenuItem();
            this.vMenuItemLandScape = new MelnoBex.VMenuItem();
            this.vMenuItemFAXMode = new MelnoBex.VMenuItem();
            this.mIGoTo = new MelnoBex.VMenuItem();
            this.miFirstPage = new MelnoBex.VMenuItem();
            this.mIPreviousPage = new MelnoBex.VMenuItem();
            this.mINextPage = new MelnoBex.VMenuItem();
            this.mILastPage = new MelnoBex.VMenuItem();
            this.vMenuItemTwoPages = new MelnoBex.VMenuItem();
            this.miSep2 = new MelnoBex.VMenuItem();
            this.miSendMail = new MelnoBex.VMenuItem();
            this.mIPrinter = new MelnoBex.VMenuItem();
            this.mIChangePrinter = new MelnoBex.VMenuItem();
            this.mIPrint = new MelnoBex.VMenuItem();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewControl = new MelnoBex.PrintPreviewControlEx();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.SuspendLayout();
            // 
            // vContextMenu
            // 
            this.vContextMenu.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenu.IconMenu = null;
            this.vContextMenu.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.mITitle,
            this.mIZoomAvant,
            this.mIZoomArriere,
            this.mIZoom,
            this.mISep1,
            this.vMenuItemCancel,
            this.vMenuItemLandScape,
            this.vMenuItemFAXMode,
            this.mIGoTo,
            this.vMenuItemTwoPages,
            this.miSep2,
            this.miSendMail,
            this.mIPrinter,
            this.mIChangePrinter,
            this.mIPrint});
            this.vContextMenu.Popup += new System.EventHandler(this.vContextMenu_Popup);
            // 
            // mITitle
            // 
            this.mITitle.Image = null;
            this.mITitle.ImageFromIconPack = null;
            this.mITitle.Index = 0;
            this.mITitle.OwnerDraw = true;
            this.mITitle.Text = "-";
            // 
            // mIZoomAvant
            // 
            this.mIZoomAvant.Image = null;
            this.mIZoomAvant.ImageFromIconPack = null;
            this.mIZoomAvant.Index = 1;
            this.mIZoomAvant.OwnerDraw = true;
            this.mIZoomAvant.Text = "Zoom &avant";
            this.mIZoomAvant.RightText = "CTRL++";
            this.mIZoomAvant.Click += new System.EventHandler(this.mIZoomAvant_Click);
            // 
            // mIZoomArriere
            // 
            this.mIZoomArriere.Image = null;
            this.mIZoomArriere.ImageFromIconPack = null;
            this.mIZoomArriere.Index = 2;
            this.mIZoomArriere.OwnerDraw = true;
            this.mIZoomArriere.Text = "Zoom a&rrière";
            this.mIZoomArriere.RightText = "CTRL+-";
            this.mIZoomArriere.Click += new System.EventHandler(this.mIZoomArriere_Click);
            // 
            // mIZoom
            // 
            this.mIZoom.Image = null;
            this.mIZoom.ImageFromIconPack = null;
            this.mIZoom.Index = 3;
            this.mIZoom.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.mIZoomAuto,
            this.mI100,
            this.mIFullPage});
            this.mIZoom.OwnerDraw = true;
            this.mIZoom.Text = "Zoom personnalisé";
            // 
            // mIZoomAuto
            // 
            this.mIZoomAuto.Image = null;
            this.mIZoomAuto.ImageFromIconPack = null;
            this.mIZoomAuto.Index = 0;
            this.mIZoomAuto.OwnerDraw = true;
            this.mIZoomAuto.Text = "&Automatique";
            this.mIZoomAuto.Click += new System.EventHandler(this.mIZoomAuto_Click);
            // 
            // mI100
            // 
            this.mI100.Image = null;
            this.mI100.ImageFromIconPack = null;
            this.mI100.Index = 1;
            this.mI100.OwnerDraw = true;
            this.mI100.Text = "Taille réelle";
            this.mI100.RightText = "CTRL+0";
            this.mI100.Click += new System.EventHandler(this.mI100_Click);
            // 
            // mIFullPage
            // 
            this.mIFullPage.Image = null;
            this.mIFullPage.ImageFromIconPack = null;
            this.mIFullPage.Index = 2;
            this.mIFullPage.OwnerDraw = true;
            this.mIFullPage.Text = "&Page entière";
            this.mIFullPage.Click += new System.EventHandler(this.mIFullPage_Click);
            // 
            // mISep1
            // 
            this.mISep1.Image = null;
            this.mISep1.ImageFromIconPack = null;
            this.mISep1.Index = 4;
            this.mISep1.OwnerDraw = true;
            this.mISep1.Text = "-";
            // 
            // vMenuItemCancel
            // 
            this.vMenuItemCancel.Enabled = false;
            this.vMenuItemCancel.Image = null;
            this.vMenuItemCancel.ImageFromIconPack = null;
            this.vMenuItemCancel.Index = 5;
            this.vMenuItemCancel.OwnerDraw = true;
            this.vMenuItemCancel.Text = "&Annuler la prévisualisation";
            this.vMenuItemCancel.Click += new System.EventHandler(this.vMenuItemCancel_Click);
            // 
            // vMenuItemLandScape
            // 
            this.vMenuItemLandScape.Image = null;
            this.vMenuItemLandScape.ImageFromIconPack = null;
            this.vMenuItemLandScape.Index = 6;
            this.vMenuItemLandScape.OwnerDraw = true;
            this.vMenuItemLandScape.Text = "Mode paysage";
            this.vMenuItemLandScape.Click += new System.EventHandler(this.vMenuItemLandScape_Click);
            // 
            // vMenuItemFAXMode
            // 
            this.vMenuItemFAXMode.ActiveChecked = true;
            this.vMenuItemFAXMode.Image = null;
            this.vMenuItemFAXMode.ImageFromIconPack = null;
            this.vMenuItemFAXMode.Index = 7;
            this.vMenuItemFAXMode.OwnerDraw = true;
            this.vMenuItemFAXMode.Text = "Mode Noir&&Blanc (FAX)";
            this.vMenuItemFAXMode.Click += new System.EventHandler(this.vMenuItemFAXMode_Click);
            // 
            // mIGoTo
            // 
            this.mIGoTo.Image = null;
            this.mIGoTo.ImageFromIconPack = null;
            this.mIGoTo.Index = 8;
            this.mIGoTo.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.miFirstPage,
            this.mIPreviousPage,
            this.mINextPage,
            this.mILastPage});
            this.mIGoTo.OwnerDraw = true;
            this.mIGoTo.Text = "Aller à ...";
            // 
            // miFirstPage
            // 
            this.miFirstPage.Image = null;
            this.miFirstPage.ImageFromIconPack = null;
            this.miFirstPage.Index = 0;
            this.miFirstPage.OwnerDraw = true;
            this.miFirstPage.Text = "P&remière page";
            this.miFirstPage.Click += new System.EventHandler(this.miFirstPage_Click);
            // 
            // mIPreviousPage
            // 
            this.mIPreviousPage.Image = null;
            this.mIPreviousPage.ImageFromIconPack = null;
            this.mIPreviousPage.Index = 1;
            this.mIPreviousPage.OwnerDraw = true;
            this.mIPreviousPage.Text = "Page &précédente";
            this.mIPreviousPage.Click += new System.EventHandler(this.mIPreviousPage_Click);
            // 
            // mINextPage
            // 
            this.mINextPage.Image = null;
            this.mINextPage.ImageFromIconPack = null;
            this.mINextPage.Index = 2;
            this.mINextPage.OwnerDraw = true;
            this.mINextPage.Text = "Page &suivante";
            this.mINextPage.Click += new System.EventHandler(this.mINextPage_Click);
            // 
            // mILastPage
            // 
            this.mILastPage.Image = null;
            this.mILastPage.ImageFromIconPack = null;
            this.mILastPage.Index = 3;
            this.mILastPage.OwnerDraw = true;
            this.mILastPage.Text = "Der&nière page";
            this.mILastPage.Click += new System.EventHandler(this.mILastPage_Click);
            // 
            // vMenuItemTwoPages
            // 
            this.vMenuItemTwoPages.ActiveChecked = true;
            this.vMenuItemTwoPages.Image = null;
            this.vMenuItemTwoPages.ImageFromIconPack = null;
            this.vMenuItemTwoPages.Index = 9;
            this.vMenuItemTwoPages.OwnerDraw = true;
            this.vMenuItemTwoPages.Text = "Deux pages";
            this.vMenuItemTwoPages.Click += new System.EventHandler(this.vMenuItemTwoPages_Click);
            // 
            // miSep2
            // 
            this.miSep2.Image = null;
            this.miSep2.ImageFromIconPack = null;
            this.miSep2.Index = 10;
            this.miSep2.OwnerDraw = true;
            this.miSep2.Text = "-";
            // 
            // miSendMail
            // 
            this.miSendMail.Image = null;
            this.miSendMail.ImageFromIconPack = null;
            this.miSendMail.Index = 11;
            this.miSendMail.OwnerDraw = true;
            this.miSendMail.Text = "&Envoyer par mail...";
            this.miSendMail.Click += new System.EventHandler(this.miSendMail_Click);
            // 
            // mIPrinter
            // 
            this.mIPrinter.Image = null;
            this.mIPrinter.ImageFromIconPack = null;
            this.mIPrinter.Index = 12;
            this.mIPrinter.OwnerDraw = true;
            this.mIPrinter.Text = "-";
            // 
            // mIChangePrinter
            // 
            this.mIChangePrinter.Image = null;
            this.mIChangePrinter.ImageFromIconPack = null;
            this.mIChangePrinter.Index = 13;
            this.mIChangePrinter.OwnerDraw = true;
            this.mIChangePrinter.Text = "&Configuration Impression";
            this.mIChangePrinter.Click += new System.EventHandler(this.mIChangePrinter_Click);
            // 
            // mIPrint
            // 
            this.mIPrint.Image = null;
            this.mIPrint.ImageFromIconPack = null;
            this.mIPrint.Index = 14;
            this.mIPrint.OwnerDraw = true;
            this.mIPrint.Text = "&Imprimer";
            this.mIPrint.Click += new System.EventHandler(this.mIPrint_Click);
            // 
            // pageSetupDialog
            // 
            this.pageSetupDialog.ShowHelp = true;
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.AutoZoom = false;
            this.printPreviewControl.ContextMenu = this.vContextMenu;
            this.printPreviewControl.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewControl.Location = new System.Drawing.Point(0, 0);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.Size = new System.Drawing.Size(456, 344);
            this.printPreviewControl.TabIndex = 1;
            this.printPreviewControl.UseAntiAlias = true;
            this.printPreviewControl.Zoom = 0.29999999999999999;
            this.printPreviewControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.printPreviewControl_MouseMove);
            this.printPreviewControl.PreviewStarted += new System.EventHandler(this.printPreviewControl_PreviewStarted);
            this.printPreviewControl.PreviewFinished += new MelnoBex.PrintPreviewControlEx.PreviewFinishedEventHandler(this.printPreviewControl_PreviewFinished_1);
            // 
            // printDialog
            // 
            this.printDialog.AllowCurrentPage = true;
            this.printDialog.AllowSomePages = true;
            this.printDialog.UseEXDialog = true;
            // 
            // VPreviewControl
            // 
            this.Controls.Add(this.printPreviewControl);
            this.Name = "VPreviewControl";
            this.Size = new System.Drawing.Size(456, 344);
            this.ResumeLayout(false);

		}
		#endregion

        #region Méthodes publiques d'instance

        /// <summary>
        /// Montre les options du menu contextuel.
        /// </summary>
        /// <param name="Ctrl">Fenêtre parent.</param>
        /// <param name="Pos">Position du menu.</param>
        public void ShowMenuOptions(System.Windows.Forms.Control Ctrl, System.Drawing.Point Pos)
        {
            // Showing the menu raises Popup, which refreshes its titles and texts first.
            vContextMenu.Show(Ctrl, Pos);
        }
        /// <summary>
        /// Evènement de début d'impression.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void WindowsDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Listing mode is detected from the printer's page size only for previews of a
            // PlancheEtiquettesFormater; WindowsDocument_EndPrint turns it off again, so it holds
            // for this run only.
            if (Formater is VReport.Etiquette.PlancheEtiquettesFormater && 
                e.PrintAction == System.Drawing.Printing.PrintAction.PrintToPreview)
            {
                VReport.Etiquette.PlancheEtiquettesFormater fmt = (VReport.Etiquette.PlancheEtiquettesFormater)Formater;
                fmt.ListingMode = fmt.AutoDetectListingMode(printPreviewControl.Document.PrinterSettings.DefaultPageSettings.Bounds.Size);
            }

            // Runs before every generation, so a later orientation change always reaches the
            // report.
            if (this._Renderer != null)
            {
                // The Landscape report option follows the document's orientation: set for
                // landscape, cleared for portrait.
                if (this._Renderer.WindowsDocument.DefaultPageSettings.Landscape)
                    this._Renderer.Formater.BaseReport.Options |= VReport.Constantes.ReportOptions.Landscape;
                else
                    this._Renderer.Formater.BaseReport.Options &= ~VReport.Constantes.ReportOptions.Landscape;

            }

            // Counting mode: when pregenerating, or with no renderer, the count restarts here and
            // WindowsDocument_PrintPage adds one per page; for example five PrintPage events give
            // NbPages 5.
            if (_Renderer == null || _Pregenerate)
                NbPages = 0;
        }

        /// <summary>
        /// Evènement indiquant qu'une page a été imprimée.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void WindowsDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Counts pages only in the mode chosen in WindowsDocument_BeginPrint.
            if (_Renderer == null || _Pregenerate)
                NbPages++;
        }

        /// <summary>
        /// Evènement de fin d'impression.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void WindowsDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Without pregeneration only the current pages are rendered, so the total comes from
            // the formater instead of the counter.
            if (_Renderer != null && _Renderer.Formater != null && !_Pregenerate)
                NbPages = _Renderer.Formater.NbPages;

            // BeginInvoke posts the call and returns, so AfterRefresh runs on the control's thread
            // after this handler has finished.
            if (AfterRefresh != null)
                BeginInvoke(new System.Threading.ThreadStart(OnAfterRefresh));

            // Resets listing mode at the end of every run; AskPrint relies on this and sets it
            // again before each page it prints.
            if (Formater is VReport.Etiquette.PlancheEtiquettesFormater)
            {
                VReport.Etiquette.PlancheEtiquettesFormater fmt = (VReport.Etiquette.PlancheEtiquettesFormater)Formater;
                fmt.ListingMode = false;
            }
        }

        void OnAfterRefresh()
        {
            // Checked again because subscribers may have left between posting and running.
            if (AfterRefresh != null)
                AfterRefresh(this,null);
        }

        /// <summary>
        /// Réinitialise le zoom et met en mode plein page.
        /// </summary>
        public void AutoZoom()
        {
            // Turns auto zoom back on and keeps the current AutoZoomMode.
            this.printPreviewControl.AutoZoom = true;
        }

        /// <summary>
        /// Zoom avant à 10%.
        /// </summary>
        public void ZoomIn()
        {
            // The step is absolute, not relative: a zoom of 1.0 becomes 1.1.
            Zoom(0.1f);
        }

        /// <summary>
        /// Zoom arrière à 10%.
        /// </summary>
        public void ZoomOut()
        {
            // From 0.1 the result is a tiny negative number, because 0.1f is slightly above 0.1,
            // so Zoom rejects it and the zoom stays at 0.1.
            Zoom(-0.1f);
        }

        /// <summary>
        /// Ajoute la valeur souhaitée au zoom actuel.
        /// </summary>
        /// <param name="Value">Valeur.</param>
        public void Zoom(float Value)
        {
            // Any result at or below zero is ignored, which keeps the zoom strictly positive.
            double newZoom = this.printPreviewControl.Zoom + Value;
            if (newZoom > 0)
                this.printPreviewControl.Zoom = newZoom;
        }

        /// <summary>
        /// Obtient ou définit si un bord à dessiner autour des pages de l'aperçu ou <c>null</c> si 
        /// aucun bord doit être dessiné.
        /// </summary>
        public bool PageBorder
        {
            // Passes straight through to the preview control's Border.
            get { return printPreviewControl.Border; }
            set { printPreviewControl.Border = value; }
        }
        #endregion

        #region Popup menu events

        /// <summary>
        /// Evènement de l'élément du menu 'Zoom avant'.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mIZoomAvant_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        /// <summary>
        /// Evènement de l'élément du menu 'Zoom arrière'.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mIZoomArriere_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// Evènement de l'élément du menu pour mettre en mode FullPage.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mIFullPage_Click(object sender, EventArgs e)
        {
            // FitAll shows the whole page, whereas mIZoomAuto_Click uses FitWidth.
            printPreviewControl.AutoZoom = true;
            printPreviewControl.AutoZoomMode = MelnoBex.EnumAutoZoomMode.FitAll;
        }

        /// <summary>
        /// Evènement de l'élément du menu pour mettre en mode AutoPage.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mIZoomAuto_Click(object sender, EventArgs e)
        {
            // FitWidth fits the page width to the control.
            printPreviewControl.AutoZoom = true;
            printPreviewControl.AutoZoomMode = MelnoBex.EnumAutoZoomMode.FitWidth;
        }

        /// <summary>
        /// Evènement de l'élément du menu pour mettre en mode zoom à 100%.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mI100_Click(object sender, EventArgs e)
        {
            printPreviewControl.Zoom = 1.0f;
        }

        /// <summary>
        /// Evènement de l'élément du menu pour aller à la première page.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void miFirstPage_Click(object sender, EventArgs e)
        {
            // SetToPage ignores targets outside the known pages, so the four navigation handlers
            // need no checks of their own; for example, going back from page 0 asks for -1, which
            // is ignored.
            SetToPage(0);
        }

        /// <summary>
        /// Evènement de l'élément du menu pour aller à la page précédente.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mIPreviousPage_Click(object sender, EventArgs e)
        {
            SetToPage(_CurrentPage - 1);
        }

        /// <summary>
        /// Evènement de l'élément du menu pour aller à la page suivante.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mINextPage_Click(object sender, EventArgs e)
        {
            SetToPage(_CurrentPage + 1);
        }

        /// <summary>
        /// Evènement de l'élément du menu pour aller à la dernière page.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mILastPage_Click(object sender, EventArgs e)
        {
            // With NbPages 0 this asks for -1, which is ignored.
            SetToPage(NbPages - 1);
        }

        /// <summary>
        /// Evènement de l'élément du menu pour imprimer.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mIPrint_Click(object sender, EventArgs e)
        {
            // The print menu item and any outside caller share the same dialog-driven path.
            AskPrint();
        }

        /// <summary>
        /// Prints one page (one-based) with a set number of copies on a clone of the settings, so
        /// the original object is not changed. The copy count is converted to Int16, which throws
        /// above 32767. The caller restores the original settings afterwards.
        /// </summary>
        void PrintPage(System.Drawing.Printing.PrinterSettings originalSettings, int noPage, int copies)
        {
            System.Drawing.Printing.PrinterSettings newSettings = (System.Drawing.Printing.PrinterSettings)originalSettings.Clone();
            newSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
            newSettings.Copies = Convert.ToInt16(copies);
            newSettings.FromPage = noPage;
            newSettings.ToPage = noPage;
            printPreviewControl.Document.PrinterSettings = newSettings;
            this.printPreviewControl.Document.Print();
        }

        /// <summary>
        /// Shows the print dialog on the preview document; a PlancheEtiquettesFormater in listing
        /// mode is printed page by page with per-page copy counts, and everything else goes through
        /// a single Print call.
        /// </summary>
        public void AskPrint()
        {
            printDialog.Document = this.printPreviewControl.Document;
            DialogResult dr = printDialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Printing raises BeginPrint, PrintPage and EndPrint, which recount NbPages, so
                // the preview's count is saved here and restored once printing is done.
                int sNbPages = NbPages;
                bool listingMode = false;
                if (Formater is VReport.Etiquette.PlancheEtiquettesFormater)
                {
                    VReport.Etiquette.PlancheEtiquettesFormater formater = (VReport.Etiquette.PlancheEtiquettesFormater)Formater;
                    // Detection uses the paper size of the printer chosen in the dialog.
                    listingMode = formater.AutoDetectListingMode(printPreviewControl.Document.PrinterSettings.DefaultPageSettings.Bounds.Size);
                    formater.ListingMode = listingMode;
                    try
                    {
                        if (listingMode)
                        {
                            // Each entry gives a copy count for page i+1; the loop prints with
                            // that count multiplied by the copies asked for in the dialog.
                            List<int> list = formater.CountListingPage();

                            System.Drawing.Printing.PrinterSettings originalSettings = printPreviewControl.Document.PrinterSettings;
                            try
                            {
                                int copies0 = originalSettings.Copies;

                                int min = 0;
                                int max = 0;
                                // Maps the dialog range to a zero-based half-open range [min,
                                // max). AllPages gives the whole list. The other ranges use
                                // FromPage minus one, clamped at 0, and ToPage, clamped to the
                                // list size when it is too large or not positive. For example,
                                // From 2 To 4 with 3 entries gives min 1 and max 3, which prints
                                // pages 2 and 3.
                                switch (originalSettings.PrintRange)
                                {
                                    case System.Drawing.Printing.PrintRange.AllPages:
                                        min = 0;
                                        max = list.Count;
                                        break;
                                    case System.Drawing.Printing.PrintRange.CurrentPage:
                                    case System.Drawing.Printing.PrintRange.SomePages:
                                    case System.Drawing.Printing.PrintRange.Selection:
                                        min = originalSettings.FromPage - 1;
                                        if (min < 0)
                                            min = 0;
                                        max = originalSettings.ToPage;
                                        if (max > list.Count || max <= 0)
                                            max = list.Count;
                                        break;
                                }

                                for (int i = min; i < max; i++)
                                {
                                    // With list[i] = 4 and 2 copies in the dialog, page i+1 is
                                    // printed 8 times; a page with a count of 0 is skipped.
                                    int realCopies = list[i] * copies0;

                                    if (realCopies > 0)
                                    {
                                        // Set again on every iteration because each Print call
                                        // ends with WindowsDocument_EndPrint, which turns listing
                                        // mode off.
                                        formater.ListingMode = listingMode;
                                        PrintPage(originalSettings, i + 1, realCopies);
                                    }
                                }
                            }
                            finally
                            {
                                // Restores the settings the dialog produced, even if a print call
                                // throws.
                                printPreviewControl.Document.PrinterSettings = originalSettings;
                            }
                        }
                    }
                    finally
                    {
                        // Listing mode is always left off, so later previews start from the normal
                        // layout.
                        formater.ListingMode = false;
                    }
                }

                // The listing path has already printed everything, so this plain print is used
                // only when listing mode was not detected.
                if (!listingMode)
                {
                    this.printPreviewControl.Document.Print();
                }

                // Puts back the preview's page count that the print run recounted.
                NbPages = sNbPages;
            }
        }

        /// <summary>
        /// Evènement de l'élément du menu pour afficher les prriétés changer l'imprimante.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void mIChangePrinter_Click(object sender, EventArgs e)
        {
            // Each margin is multiplied by 2.54 and rounded before the dialog opens; for example a
            // left margin of 100 becomes 254. Cancelling restores the original margins, while OK
            // keeps whatever values the dialog returns.
            pageSetupDialog.Document = this.printPreviewControl.Document;
            // On adapte les marges
            System.Drawing.Printing.Margins oldMargin = this.printPreviewControl.Document.DefaultPageSettings.Margins;
            this.printPreviewControl.Document.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(
                Convert.ToInt32(Math.Round(oldMargin.Left * 2.54)),
                Convert.ToInt32(Math.Round(oldMargin.Right * 2.54)),
                Convert.ToInt32(Math.Round(oldMargin.Top * 2.54)),
                Convert.ToInt32(Math.Round(oldMargin.Bottom * 2.54))
            );

            if (pageSetupDialog.ShowDialog() == DialogResult.OK)
            {
                // After a change of page setup, listeners are told first, then the preview is
                // rebuilt and the two-page layout is worked out again, since the orientation may
                // have changed.
                if (ChangePrinterProperties != null)
                {
                    ChangePrinterProperties(this, EventArgs.Empty);
                }

                if (this._Renderer != null)
                    this.InvalidatePreview();

                CheckTwoPages();
            }
            else
            {
                this.printPreviewControl.Document.DefaultPageSettings.Margins = oldMargin;
            }
        }

        /// <summary>
        /// Met à jours les infos du menu contextuel.
        /// </summary>
        private void UpdatePopupMenu()
        {
            // The title line shows the document name, the zoom as a percentage and a one-based
            // page count; for example CurrentPage 0, NbPages 5 and Zoom 0.5 give page 1 of 5 at 50
            // %.
            if (this.printPreviewControl.Document != null)
            {
                if (this.printPreviewControl.Document.PrinterSettings != null)
                    mIPrinter.Text = "-" + LoadResources.LoadPack.StringFormat("Imprimante : ¨{0}", this.printPreviewControl.Document.PrinterSettings.PrinterName);
                else
                    mIPrinter.Text = "-" + LoadResources.LoadPack.Translate("Aucune imprimante configurée !");
                
                mITitle.Text = "-" + LoadResources.LoadPack.StringFormat("Prévisualisation de : ¨{0}", this.printPreviewControl.Document.DocumentName) + "|" +
                                     LoadResources.LoadPack.StringFormat("Zoom ¨{2:P0}¨ - Page ¨{0} de {1}", CurrentPage + 1, NbPages, printPreviewControl.Zoom);
                vMenuItemLandScape.Enabled = true;
                if (this.printPreviewControl.Document.DefaultPageSettings.Landscape)
                    vMenuItemLandScape.Text = LoadResources.LoadPack.Translate("Basculer en mode portrait...");
                else
                    vMenuItemLandScape.Text = LoadResources.LoadPack.Translate("Basculer en mode paysage...");
            }
            else
            {
                mITitle.Text = "-" + LoadResources.LoadPack.Translate("Pas d'édition à prévisualiser !");
                mIPrinter.Text = "-" + LoadResources.LoadPack.Translate("Aucune information !");
                this.vMenuItemLandScape.Enabled = false;
            }

            // These two toggles leave Visible as it was; the first item is set twice, so any
            // handling the menu does on a change of Visible runs with the new texts.
            vContextMenu.MenuItems[0].Visible = !vContextMenu.MenuItems[0].Visible;
            vContextMenu.MenuItems[0].Visible = !vContextMenu.MenuItems[0].Visible;
        }

        /// <summary>
        /// Evènement d'ouverture du menu pour remettre à jour les infos de menu, de page, etc.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">Arguments.</param>
        private void vContextMenu_Popup(object sender, EventArgs e)
        {
            UpdatePopupMenu();
        }
        /// <summary>
        /// Met à jours toute la gestion de page (nbPages, etc.) en fonction du changement des paramètres d'impression.
        /// </summary>
        /// <param name="noPage">Numéro de page désirée (base 0).</param>
        public void SetToPage(int noPage)
        {
            // Accepts 0 to NbPages - 1, and also 0 when the count is still 0; anything else
            // returns with nothing changed and no event. For example, with NbPages 3, page 2 is
            // accepted while pages 3 and -1 are ignored.
            if (_Renderer == null)
                return;

            if (noPage >= 0 && (noPage < NbPages || (noPage == 0 && NbPages == 0)))
                _CurrentPage = noPage;
            else
                return;


            // Without pregeneration the renderer produces only the pages from CurrentPage
            // (one-based, hence +1), so the preview is regenerated and always shows from its first
            // slot; with pregeneration all pages exist already, so only StartPage moves.
            if (!_Pregenerate)
            {
                this._Renderer.CurrentPage = _CurrentPage + 1;
                this.printPreviewControl.InvalidatePreview();
                printPreviewControl.StartPage = 0;
            }
            else
            {
                printPreviewControl.StartPage = noPage;
            }

            // The item states follow the page: with NbPages 3 on page 2, First and Previous are
            // enabled while Next and Last are disabled; with NbPages 0 all four end up disabled.
            if (noPage <= 0)
            {
                mIPreviousPage.Enabled = false;
                miFirstPage.Enabled = false;
            }
            else
            {
                mIPreviousPage.Enabled = true;
                miFirstPage.Enabled = true;
            }

            if (noPage < NbPages - 1)
            {
                mILastPage.Enabled = true;
                mINextPage.Enabled = true;
            }
            else
            {
                mILastPage.Enabled = false;
                mINextPage.Enabled = false;
            }

            // Raised with null event arguments after each accepted page change, including a repeat
            // of the same page.
            if (ChangeCurrentPage != null)
                ChangeCurrentPage(this, null);
        }

        /// <summary>
        /// Prend en compte un changement de visualisation
        /// </summary>
        public void CheckTwoPages()
        {
            // Two pages are stacked in two rows in landscape and set side by side in portrait; the
            // renderer is asked for 2 or 1 pages at a time only when not pregenerating, since
            // otherwise all pages already exist.
            if (vMenuItemTwoPages.Checked)
            {
                if (_Renderer != null && !_Pregenerate && this._Renderer.NbCurrentPages != 2)
                    this._Renderer.NbCurrentPages = 2;

                if (printPreviewControl.Document.DefaultPageSettings.Landscape)
                {
                    printPreviewControl.Columns = 1;
                    printPreviewControl.Rows = 2;
                }
                else
                {
                    printPreviewControl.Columns = 2;
                    printPreviewControl.Rows = 1;
                }
            }
            else
            {
                if (_Renderer != null && !_Pregenerate && this._Renderer.NbCurrentPages != 1)
                    this._Renderer.NbCurrentPages = 1;

                printPreviewControl.Columns = 1;
                printPreviewControl.Rows = 1;
            }

            // Re-applies the current page so the renderer and the menu items match the new layout;
            // while _CurrentPage is still -1 nothing happens.
            SetToPage(_CurrentPage);
        }

        /// <summary>
		/// Redessine les pages.
		/// </summary>
        public void InvalidatePreview()
        {
			this.printPreviewControl.InvalidatePreview();
        }

        /// <summary>
        /// Définit un mode de zoom.
        /// </summary>
        /// <param name="Mode">Valeur.</param>
        public void SetZoomMode(MelnoBex.EnumAutoZoomMode Mode)
        {
            // Sets only the mode; whether it applies depends on AutoZoom being on.
            printPreviewControl.AutoZoomMode = Mode;
        }

        /// <summary>
        /// Envoi une erreur.
        /// </summary>
        /// <param name="Err">Exception.</param>
        public void SetError(System.Exception Err)
        {
            // Hands the exception to the preview control, which keeps it in CustomException.
            printPreviewControl.CustomException = Err;
        }

        #endregion

        #region Classes imbriquées

        /// <summary>
		/// Classe contenant la structure des informations relatives aux options de prévisualisses.
		/// </summary>
		[Serializable()]
		public class SaveableOptions
		{
			/// <summary>
			/// Indique si le zoom doit être automatique.
			/// </summary>
			public bool AutoZoom = true;
			/// <summary>
			/// Pourcentage de zoom.
			/// </summary>
			public double Zoom = 1;
		}

        #endregion

        /// <summary>
        /// Up or PageUp goes back a page, Down or PageDown goes forward, Home and End jump to the
        /// ends, and the Print key prints the current page. keyData carries the modifiers, so
        /// Ctrl+Home, for example, falls through to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Prior:
                    SetToPage(_CurrentPage - 1);
                    return true;
                case Keys.Next:
                case Keys.Down:
                    SetToPage(_CurrentPage + 1);
                    return true;
                case Keys.End:
                    SetToPage(NbPages - 1);
                    return true;
                case Keys.Home:
                    SetToPage(0);
                    return true;
                case Keys.Print:
                    PrintCurrentPage();
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }


        public void PrintCurrentPage()
        {
            // The range is changed only for this one print and put back afterwards, so the user's
            // print dialog choice stays as it was.
            System.Drawing.Printing.PrintRange oldRange = printPreviewControl.Document.PrinterSettings.PrintRange;
            printPreviewControl.Document.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.CurrentPage;
            printPreviewControl.Document.Print();
            printPreviewControl.Document.PrinterSettings.PrintRange = oldRange;
        }

        void printPreviewControl_MouseWheel(object sender, MouseEventArgs e)
        {
            // One standard notch of 120 changes the zoom by 0.12; a change that would bring it to
            // zero or below is ignored.
            if (e.Delta != 0)
            {
                double zoom = 0.001f * e.Delta;
                if (printPreviewControl.Zoom + zoom > 0)
                    printPreviewControl.Zoom += zoom;
            }
        }

        void printPreviewControl_MouseWheelVertScroll(object sender, MouseEventArgs e)
        {
            if (e.Delta != 0)
            {
                // Ctrl+wheel always zooms, whatever the wheel mode.
                if (Control.ModifierKeys == Keys.Control)
                {
                    printPreviewControl_MouseWheel(sender, e);
                }
                else
                {
                    // At the top of a page, scrolling up moves to the previous page shown at its
                    // bottom, and at the bottom scrolling down moves to the next page shown at its
                    // top, so reading continues across pages. The first and last pages stop this
                    // jump.
                    if (printPreviewControl.IsAtTop() && e.Delta > 0 && CurrentPage > 0)
                    {
                        SetToPage(CurrentPage - 1);
                        printPreviewControl.ScrollAtBottom();
                        printPreviewControl.Refresh();
                    }
                    else if (printPreviewControl.IsAtBottom() && e.Delta < 0 && (CurrentPage + 1) < NbPages)
                    {
                        SetToPage(CurrentPage + 1);
                        printPreviewControl.ScrollAtTop();
                        printPreviewControl.Refresh();
                    }
                    else
                    {
                        // Everywhere else the view scrolls by the wheel delta in pixels inside the
                        // current page.
                        printPreviewControl.Scroll(new Point(0, -e.Delta));
                        printPreviewControl.Update();
                    }
                }
            }
        }

        private void printPreviewControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Takes focus only if its form already holds focus, so moving the pointer over the
            // preview does not pull focus away from other windows, but wheel and key input still
            // reach the preview.
            if (!printPreviewControl.Focused && ParentForm.ContainsFocus)
                printPreviewControl.Focus();
        }

        private void vMenuItemTwoPages_Click(object sender, EventArgs e)
        {
            // The check state is the only record of the two-page choice; CheckTwoPages reads it.
            vMenuItemTwoPages.Checked = !vMenuItemTwoPages.Checked;
            CheckTwoPages();
        }

        /// <summary>
        /// Returns "" when there is no report or the dialog is cancelled, so callers test for an
        /// empty name. For example, Format "pdf" with description "PDF" gives the filter
        /// "PDF|*.pdf".
        /// </summary>
        public string ChooseFileExport(string Format, string FormatDescribe)
        {
            if (Formater == null)
            {
                logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Il n'y a aucune page à exporter !")));
                return "";
            }

            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.AddExtension = true;
            dlgSave.DefaultExt = "*." + Format;
            dlgSave.Filter = FormatDescribe + "|*." + Format;
            dlgSave.OverwritePrompt = true;
            dlgSave.RestoreDirectory = true;
            dlgSave.Title = LoadResources.LoadPack.Translate("Exporter le document vers...");
                    
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                return dlgSave.FileName;
            }

            return "";
        }


        private void miSendMail_Click(object sender, EventArgs e)
        {
            // The mail window is owned by this form; the sending starts in
            // sendMailWin_ApresParentReactive, not here.
            if (Formater == null)
            {
                logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Il n'y a aucune page à exporter !")));
                return;
            }

            LienSGBDM.UIs.SendMailWindow win = new LienSGBDM.UIs.SendMailWindow();
            win.ApresParentReactive += sendMailWin_ApresParentReactive;
            win.ShowOwned(this.FindForm());
        }

        void sendMailWin_ApresParentReactive(object sender, EventArgs e)
        {
            // The sender is the mail window that raised the event.
            LienSGBDM.UIs.SendMailWindow sendMailWin = (LienSGBDM.UIs.SendMailWindow)sender;

            if (sendMailWin.DialogResult == DialogResult.OK)
            {
                DesignProgress.Traitment traitment = new DesignProgress.Traitment();
                traitment.Title = LoadResources.LoadPack.Translate("Envoi par courrier électronique");
                traitment.Stats.AddStep(new TemplateObjet.ProgressStep(
                    LoadResources.LoadPack.Translate("Exportation PDF du document..."), 
                    LoadResources.LoadPack.Translate("Le programme exporte votre édition en utilisant le format PDF d'Adobe afin d'assurer sa portabilité et l'envoi ensuite par email..."), 
                    false));
                traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(export_mail_TraitmentProc);

                // The order of this context array (formater, recipient, subject, body) must match
                // the indices read in export_mail_TraitmentProc.
                traitment.BeginExecute(this.FindForm(), new object[] {
                    Formater,
                    sendMailWin.Mail,
                    sendMailWin.Subject,
                    sendMailWin.Message
                });
            }
        }

        void export_mail_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Reads the context array by position, as built in sendMailWin_ApresParentReactive.
            VReport.Formaters.PrintableFormater formater = (VReport.Formaters.PrintableFormater)((object[])Source.ContextData)[0];
            string email = (string)((object[])Source.ContextData)[1];
            string subject = (string)((object[])Source.ContextData)[2];
            string message = (string)((object[])Source.ContextData)[3];

            Stats.ChangeToStep(0, 3);

            Stats.CurrentNbMade++;

            // The page size comes from the preview document, as in ExportToPDF.
            VReport.Renderer.PDF pdf = new VReport.Renderer.PDF(formater);
            pdf.AutoDetectPageSize(Document.DefaultPageSettings);
            string tempFile = System.IO.Path.GetTempFileName();
            try
            {
                pdf.Render(Source, tempFile);
                // Single quotes in the profile number are doubled so the value stays inside the
                // SQL string literal.
                RepGestionSQL.SQLDirectReader sqlMyEmail = new RepGestionSQL.SQLDirectReader(SGBDM.ListeConnexions,
                    string.Format("SELECT email FROM profil WHERE no_profil = '{0}'", Convert.ToString(SGBDM.Replicateur.CurrentUser.No_Profil).Replace("'", "''")));
                sqlMyEmail.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(RepGestionSQL.SQLDirectReader.ReadScalarDataTraitment);
                sqlMyEmail.Execute(Source, new object[] {});

                string myEmail = (string)sqlMyEmail.ContextReturnData;
                // A missing or empty sender address stops the sending with an error before the
                // mail is built; the temporary file is still deleted.
                if (myEmail == null || myEmail == "")
                    throw new Exception(LoadResources.LoadPack.Translate("Vous n'avez pas renseigné votre adresse email dans votre profil !"));

                RepGestionBase.Utilitaire.RepEMail mailTask = new RepGestionBase.Utilitaire.RepEMail();
                mailTask.FromName = TemplateObjet.API.FormatString.StylePrenom(SGBDM.Replicateur.CurrentUser.Name);
                mailTask.FromEmail = myEmail;
                mailTask.ToEmail = email;
                mailTask.ToName = email;
                mailTask.Subject = subject;
                mailTask.MsgBody = message;
                // The PDF is attached under a translated fixed name with a .pdf extension,
                // whatever the report is called.
                mailTask.AddAttachment(LoadResources.LoadPack.Translate("Edition Rensaren") + ".pdf", "application/pdf", tempFile);

                // The mail is queued as work rather than sent inline.
                SGBDM.Replicateur.EnqueueWork(Source, mailTask);
            }
            finally
            {
                // The temporary file is deleted whether sending succeeds or fails.
                System.IO.File.Delete(tempFile);
            }
        }

        private void vMenuItemFAXMode_Click(object sender, EventArgs e)
        {
            // Does nothing without a loaded report, so the check mark can only change while a
            // report exists.
            if (this._Renderer != null && this._Renderer.Formater != null && this._Renderer.Formater.BaseReport != null)
            {
                this.vMenuItemFAXMode.Checked = !this.vMenuItemFAXMode.Checked;

                // Clearing the flag and then setting it only when checked keeps the report option
                // equal to the check mark; the Formater setter copies the same state onto any
                // report assigned later.
                this._Renderer.Formater.BaseReport.Options &= ~VReport.Constantes.ReportOptions.NoirAndBlanc;
                if (this.vMenuItemFAXMode.Checked)
                    this._Renderer.Formater.BaseReport.Options |= VReport.Constantes.ReportOptions.NoirAndBlanc;

                InvalidatePreview();
            }
        }
	}
}
