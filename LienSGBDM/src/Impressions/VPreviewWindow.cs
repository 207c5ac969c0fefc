/*
 * Shows a report preview and surrounds it with a bottom toolbar for page navigation, zoom,
 * printing, export and page pre-generation, plus an optional top strip of inputs built from the
 * formater's preview actions. CreatePreviewBox is the entry point: it builds the window, titles
 * it, hands the formater to the preview control, builds the action inputs and opens the window
 * through the window manager. Page state lives in the preview control, which counts from 0, and is
 * mirrored in a spin box that counts from 1. The control's AfterRefresh and ChangeCurrentPage
 * events push the page count and current page into the toolbar, and the spin box's ValueChanged
 * sends the page back to the control. Display options move between the control and ParamUser
 * around the base form's XML save and read.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VReport.Formaters;

using ObnoTor;


using MelnoBex.Templates;
using MelnoBex;
using System.Collections.Generic;

namespace LienSGBDM.Impressions
{
	/// <summary>
	/// Preview form built on VForm; it keeps no page or zoom state of its own and passes every
	/// toolbar action to vPreviewControl1.
	/// </summary>
	public class VPreviewWindow : ObnoTor.VForm
	{
        private IContainer components;
        /// <summary>
        /// Owns the formater, the generated pages, the zoom, printing and export; every button and
        /// key handler below calls into it.
        /// </summary>
        private VPreviewControl vPreviewControl1;
        /// <summary>
        /// One-based page selector. The designer gives it a minimum of 1 and a maximum of 10000,
        /// and UpdatePage resets the maximum to the real page count after each refresh.
        /// </summary>
        private VNumericUpDown vNumericUpDownNoPage;
        private VButton vButtonPageEnd;
        private VButton vButtonPageNext;
        private VButton vButtonPageBack;
        private VButtonTemplate vButtonTemplate1;
        private VButton vButtonImpr;
        private VLabel vLabelNoPage;
        private VButton vButtonPageStart;
        private VPanel vPanelBordure;
        private VPanel vPanel1;
        /// <summary>
        /// Its checked state is copied into the preview control's PreGeneratePages each time it
        /// changes.
        /// </summary>
        private VCheckBox vCheckBoxTGN;
        private VButton vButton1;
        private VButton vButtonOpt;
        private VButton vButtonOut;
        private VButton vButtonIn;
        /// <summary>
        /// Top-docked strip that MaterializePreviewActions fills with one label and one input per
        /// preview action.
        /// </summary>
        private VPanel vPanelSpecPrev;

		/// <summary>
		/// InitializeComponent must run first, because the lines below touch controls it creates.
		/// </summary>
		public VPreviewWindow()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();

            // Default preferences used when nothing has been saved yet for this user.
            DefautParamUser = new VPreviewControl.SaveableOptions();
            // Both handlers are attached here, so every later save or read done by the base form
            // moves the options between ParamUser and the preview control.
            this.AvantSauvegardXml += new EventHandler(VPreviewWindow_AvantSauvegardXml);
            this.ApresLectureXml += new EventHandler(VPreviewWindow_ApresLectureXml);

            // The strip stays hidden until MaterializePreviewActions finds at least one control to
            // show.
            this.vPanelSpecPrev.Visible = false;
		}

        void VPreviewWindow_ApresLectureXml(object sender, EventArgs e)
        {
            // Runs after the saved preferences are read back: ParamUser is cast to the preview
            // control's option type, so whatever was stored must be a
            // VPreviewControl.SaveableOptions.
            this.vPreviewControl1.Options = (VPreviewControl.SaveableOptions) ParamUser;
        }

        void VPreviewWindow_AvantSauvegardXml(object sender, EventArgs e)
        {
            // Runs just before saving: copies the control's current options into ParamUser so they
            // are written out as this user's display preferences.
            ParamUser = vPreviewControl1.Options;
        }

        /// <summary>
        /// Builds one label plus one input per preview action of the formater, laid out left to
        /// right in vPanelSpecPrev. The panel stays hidden when the formater is null or yields no
        /// controls.
        /// </summary>
        public void MaterializePreviewActions(VReportFormater Formater)
        {
            // Layout is suspended so each added label and input does not trigger its own layout
            // pass; the finally block resumes it even when an unsupported action type throws.
            vPanelSpecPrev.SuspendLayout();
            try
            {
                if (Formater != null)
                {
                    // Shared tab-order counter for labels and inputs.
                    int i = 0;
                    // Horizontal cursor, advanced by each label width and by each input width plus
                    // a 3-pixel gap.
                    int PosX = 3;
                    // Each action yields exactly two controls, a label and then an input, placed
                    // at the current PosX.
                    foreach (VReport.Formaters.ReportFormaterPreviewAction item in Formater.PreviewActions)
                    {
                        // Ajout de leur libellés
                        VLabel VLabelLib = new VLabel();
                        VLabelLib.Text = item.Name;
                        VLabelLib.AutoSize = true;
                        // Label and input share one counter, so the tab order follows the
                        // left-to-right layout: label 0, input 1, label 2, and so on.
                        VLabelLib.TabIndex = i++;
                        VLabelLib.Location = new Point(PosX, 9);

                        vPanelSpecPrev.Controls.Add(VLabelLib);
                        // The label is AutoSize, so its width is read after its text is set. For
                        // example, a 40-pixel label at PosX 3 puts its input at 43, and a 50-pixel
                        // input then moves the next label to 43 + 50 + 3 = 96.
                        PosX += VLabelLib.Width;

                        // création des paramètres / menu etc ...
                        Control VControl = null;
                        switch (item.Action)
                        {
                            case VReport.Formaters.ReportFormaterPreviewAction.TypeAction.Integer:
                                // Integer actions get a 50-pixel spin box placed at y 5, slightly
                                // above the label at y 9, so the two line up visually.
                                VControl = new VNumericUpDown();
                                VControl.Width = 50;
                                VControl.Location = new Point(PosX, 5);
                                // The action travels in Tag so both handlers below can read and
                                // write it without capturing the loop variable.
                                VControl.Tag = item;

                                ((VNumericUpDown)VControl).ValueChanged += delegate(object sender, EventArgs e)
                                {
                                    // VControl is declared inside the loop body, so each anonymous
                                    // handler captures its own input rather than the last one
                                    // created.
                                    VNumericUpDown t = (VNumericUpDown)VControl;
                                    VReport.Formaters.ReportFormaterPreviewAction Raction = (VReport.Formaters.ReportFormaterPreviewAction) t.Tag;
                                    // Writes back and redraws only on a real change, so setting
                                    // the initial value below does not trigger a needless
                                    // regeneration.
                                    if ((int)Raction.GetValue() != t.ValueInt)
                                    {
                                        Raction.SetValue(t.ValueInt);
                                        vPreviewControl1.InvalidatePreview();
                                    }
                                };

                                // Repeats the ValueChanged check on leaving the control, for a
                                // value typed in but not yet committed as a ValueChanged.
                                VControl.Validated += delegate(object sender, EventArgs e)
                                {
                                    VNumericUpDown t = (VNumericUpDown)VControl;
                                    VReport.Formaters.ReportFormaterPreviewAction action = (VReport.Formaters.ReportFormaterPreviewAction)t.Tag;
                                    if ((int)action.GetValue() != t.ValueInt)
                                    {
                                        action.SetValue(t.ValueInt);
                                        vPreviewControl1.InvalidatePreview();
                                    }
                                };

                                ((VNumericUpDown)VControl).ValueInt = (int) item.GetValue();
                                break;
                            default :
                                // Any action type other than SpinUpDown aborts the whole build;
                                // the finally block still resumes layout.
                                throw new NotSupportedException(LoadResources.LoadPack.StringFormat("Type «{0}» non supporté dans les actions de prévisualisation !", item.Action.ToString()));
                        }
                        // Without a test method the control is always enabled; otherwise the test
                        // is run once here, not re-evaluated later.
                        if (item.TestMethod != null)
                        {
                            if (item.TestMethod.Invoke())
                            {
                                VControl.Enabled = true;
                            }
                            else
                            {
                                VControl.Enabled = false;
                            }
                        }
                        else
                        {
                            VControl.Enabled = true;
                        }
                        // The input takes the odd tab index right after its label's even one.
                        VControl.TabIndex = i++;

                        vPanelSpecPrev.Controls.Add(VControl);

                        // The tooltip repeats the action name, so it stays readable when the label
                        // is cut off.
                        this.vToolTip.SetToolTip(VControl, item.Name);
                        PosX += VControl.Width + 3;
                    }
                    // An action list that yields no controls leaves the strip hidden, the same as
                    // a null formater.
                    if (vPanelSpecPrev.Controls.Count > 0)
                    {
                        this.vPanelSpecPrev.Visible = true;
                    }
                    else
                    {
                        this.vPanelSpecPrev.Visible = false;
                    }
                }
                else
                {
                    this.vPanelSpecPrev.Visible = false;
                }
            }
            finally
            {
                vPanelSpecPrev.ResumeLayout();
            }
        }

        /// <summary>
        /// Creates the window for a formater, titled with the report name in the current culture,
        /// and opens it through the window manager.
        /// </summary>
        static public VPreviewWindow CreatePreviewBox(PrintableFormater Formater)
        {
            // The window is fully built before it is configured, so the designer defaults, such as
            // a null Formater, are overwritten below.
            VPreviewWindow result = new VPreviewWindow();
            result.Text = Formater.BaseReport.GetName(LoadResources.LoadPack.CurrentCulture);
            // The formater must be assigned before the preview actions are built, and Formater
            // must not be null here since BaseReport is read first.
            result.vPreviewControl1.Formater = Formater;
            result.MaterializePreviewActions(Formater);
            // ouvre une session a part
            ObnoTor.WindowsManager.Manager.Open(null, result);
            return result;
        }

        #region Boutons

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult Cancel in the designer; this handler closes the
            // window directly either way.
            this.Close();
        }

        private void vButtonImpr_Click(object sender, EventArgs e)
        {
            // Printing, including any prompt to the user, is handled entirely by the preview
            // control.
            this.vPreviewControl1.AskPrint();
        }

        private void vNumericUpDownNoPage_ValueChanged(object sender, EventArgs e)
        {
            // The spin box counts pages from 1, the preview control from 0: box value 3 shows page
            // index 2.
            this.vPreviewControl1.SetToPage(vNumericUpDownNoPage.ValueInt - 1);
        }

        private void vButtonPageStart_Click(object sender, EventArgs e)
        {
            // Goes to the first page, index 0, which the spin box then shows as 1 through
            // ChangeCurrentPage.
            this.vPreviewControl1.SetToPage(0);
        }

        private void vButtonPageBack_Click(object sender, EventArgs e)
        {
            // The window does not clamp the index: on the first page this passes -1 to SetToPage.
            this.vPreviewControl1.SetToPage(vPreviewControl1.CurrentPage - 1);
        }

        private void vButtonPageNext_Click(object sender, EventArgs e)
        {
            // The window does not clamp the index: on the last page this passes LengthPage to
            // SetToPage.
            this.vPreviewControl1.SetToPage(vPreviewControl1.CurrentPage + 1);
        }

        private void vButtonPageEnd_Click(object sender, EventArgs e)
        {
            // LengthPage is a count, so the last page index is LengthPage - 1.
            this.vPreviewControl1.SetToPage(vPreviewControl1.LengthPage - 1);
        }

        private void vPreviewControl1_AfterRefresh(object sender, EventArgs e)
        {
            // Deferred through the message queue so the page counter is updated on the UI thread
            // after the refresh completes.
            BeginInvoke(new System.Threading.ThreadStart(this.UpdatePage));
        }

        /// <summary>
        /// Runs on the UI thread through the BeginInvoke in vPreviewControl1_AfterRefresh and syncs
        /// the toolbar with the freshly refreshed page count.
        /// </summary>
        private void UpdatePage()
        {
            int i = this.vPreviewControl1.LengthPage;
            // The label shows the total next to the spin box, for example "/ 12".
            this.vLabelNoPage.Text = "/ " + i.ToString();
            // Maximum follows the page count: a 12-page report allows 1 to 12 in the spin box.
            vNumericUpDownNoPage.Maximum = i;
            // When the report shrinks below the current page number, the box falls back to page 1.
            if (vNumericUpDownNoPage.ValueInt > i)
            {
                // Setting ValueInt raises ValueChanged, so this also moves the preview control to
                // page index 0.
                vNumericUpDownNoPage.ValueInt = 1;
            }
        }

        private void vPreviewControl1_ChangeCurrentPage(object sender, EventArgs e)
        {
            // Converts the control's 0-based page back to the 1-based box; this raises
            // ValueChanged, which calls SetToPage with the same page.
            vNumericUpDownNoPage.ValueInt = vPreviewControl1.CurrentPage + 1;
        }

        private void vPreviewControl1_ChangePrinterProperties(object sender, EventArgs e)
        {
        }

        private void vCheckBoxTGN_CheckedChanged(object sender, EventArgs e)
        {
            // Turning this on asks the control to generate every page in advance rather than page
            // by page.
            this.vPreviewControl1.PreGeneratePages = this.vCheckBoxTGN.Checked;
        }

        private void vButton1_Click(object sender, EventArgs e)
        {
            // Each menu entry opens its own file dialog and exports only when a file name was
            // chosen.
            List<VMenuItem> list = new List<VMenuItem>();

            // exporter en PDF

            VMenuItem item = new VMenuItem(LoadResources.LoadPack.Translate("Fichier PDF"));
            item.Click += new EventHandler(menu_item_PDF_Click);
            list.Add(item);

            item = new VMenuItem(LoadResources.LoadPack.Translate("Fichier CSV"));
            item.Click += new EventHandler(menu_item_CSV_Click);
            list.Add(item);

            if (list.Count > 0)
            {
                VContextMenu menu = new VContextMenu();
                menu.MenuItems.AddRange(list.ToArray());
                // The menu opens just below the export button, at its bottom-left corner.
                menu.Show(this.vButton1, new Point(0, this.vButton1.Height));
            }
        }

        private void menu_item_PDF_Click(object sender, EventArgs e)
        {
            // The extension and the translated description are passed to the control's file
            // dialog.
            string filename = this.vPreviewControl1.ChooseFileExport("pdf", LoadResources.LoadPack.Translate("Fichier Portable d'Adobe"));
            // An empty string from ChooseFileExport means no file was chosen, so nothing is
            // exported.
            if (filename != "")
            {
                vPreviewControl1.ExportToPDF(filename);
            }
        }

        private void menu_item_CSV_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as the PDF export: choose a file, then export only when a
            // name was returned.
            string filename = this.vPreviewControl1.ChooseFileExport("csv", LoadResources.LoadPack.Translate("Fichier CSV"));
            if (filename != "")
            {
                vPreviewControl1.ExportToCSV(filename);
            }
        }

        private void vButtonOpt_Click(object sender, EventArgs e)
        {
            // The options menu is anchored at the top-left corner of the Options button.
            vPreviewControl1.ShowMenuOptions(this.vButtonOpt, new Point(0, 0));
        }

        private void vButtonIn_Click(object sender, EventArgs e)
        {
            // The button and the keypad plus key in ProcessCmdKey both call this same zoom method.
            vPreviewControl1.ZoomIn();
        }

        private void vButtonOut_Click(object sender, EventArgs e)
        {
            vPreviewControl1.ZoomOut();
        }

        #endregion Boutons

        /// <summary>
        /// The keypad plus and minus keys zoom the preview from anywhere in the window and are
        /// consumed; every other key follows normal handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Add:
                    this.vPreviewControl1.ZoomIn();
                    return true;
                case Keys.Subtract:
                    vPreviewControl1.ZoomOut();
                    return true;
            }
            // Keys other than keypad plus and minus go to the base form, so its own shortcuts
            // still apply.
            return base.ProcessCmdKey(ref msg, keyData);
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit Dispose, not from the
			// finalizer path; the base class is disposed in both cases.
			if( disposing )
			{
				if (components != null) 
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
            LienSGBDM.Impressions.VPreviewControl.SaveableOptions saveableOptions1 = new LienSGBDM.Impressions.VPreviewControl.SaveableOptions();
            this.vNumericUpDownNoPage = new MelnoBex.VNumericUpDown();
            this.vButtonPageEnd = new MelnoBex.VButton();
            this.vButtonPageNext = new MelnoBex.VButton();
            this.vButtonPageBack = new MelnoBex.VButton();
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonImpr = new MelnoBex.VButton();
            this.vLabelNoPage = new MelnoBex.VLabel();
            this.vButtonPageStart = new MelnoBex.VButton();
            this.vPanelBordure = new MelnoBex.VPanel();
            this.vPreviewControl1 = new LienSGBDM.Impressions.VPreviewControl();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vButtonOut = new MelnoBex.VButton();
            this.vButtonIn = new MelnoBex.VButton();
            this.vButtonOpt = new MelnoBex.VButton();
            this.vButton1 = new MelnoBex.VButton();
            this.vCheckBoxTGN = new MelnoBex.VCheckBox();
            this.vPanelSpecPrev = new MelnoBex.VPanel();
            this.vPanelBordure.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vNumericUpDownNoPage
            // 
            this.vNumericUpDownNoPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vNumericUpDownNoPage.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownNoPage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownNoPage.Location = new System.Drawing.Point(239, 5);
            this.vNumericUpDownNoPage.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vNumericUpDownNoPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownNoPage.Name = "vNumericUpDownNoPage";
            this.vNumericUpDownNoPage.Size = new System.Drawing.Size(62, 23);
            this.vNumericUpDownNoPage.TabIndex = 18;
            this.vNumericUpDownNoPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.vToolTip.SetToolTip(this.vNumericUpDownNoPage, "");
            this.vNumericUpDownNoPage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownNoPage.ValueChanged += new System.EventHandler(this.vNumericUpDownNoPage_ValueChanged);
            // 
            // vButtonPageEnd
            // 
            this.vButtonPageEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonPageEnd.IconSize = 32;
            this.vButtonPageEnd.ImageFromIconPack = "sqlpc_fast";
            this.vButtonPageEnd.Location = new System.Drawing.Point(406, 5);
            this.vButtonPageEnd.MultiLineLabel = true;
            this.vButtonPageEnd.Name = "vButtonPageEnd";
            this.vButtonPageEnd.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageEnd.TabIndex = 17;
            this.vToolTip.SetToolTip(this.vButtonPageEnd, "");
            this.vButtonPageEnd.UseVisualStyleBackColor = true;
            this.vButtonPageEnd.Click += new System.EventHandler(this.vButtonPageEnd_Click);
            // 
            // vButtonPageNext
            // 
            this.vButtonPageNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonPageNext.IconSize = 32;
            this.vButtonPageNext.ImageFromIconPack = "sqlpc_play";
            this.vButtonPageNext.Location = new System.Drawing.Point(368, 5);
            this.vButtonPageNext.MultiLineLabel = true;
            this.vButtonPageNext.Name = "vButtonPageNext";
            this.vButtonPageNext.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageNext.TabIndex = 16;
            this.vToolTip.SetToolTip(this.vButtonPageNext, "");
            this.vButtonPageNext.UseVisualStyleBackColor = true;
            this.vButtonPageNext.Click += new System.EventHandler(this.vButtonPageNext_Click);
            // 
            // vButtonPageBack
            // 
            this.vButtonPageBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonPageBack.IconSize = 32;
            this.vButtonPageBack.ImageFromIconPack = "sqlpc_back";
            this.vButtonPageBack.Location = new System.Drawing.Point(201, 5);
            this.vButtonPageBack.MultiLineLabel = true;
            this.vButtonPageBack.Name = "vButtonPageBack";
            this.vButtonPageBack.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageBack.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vButtonPageBack, "");
            this.vButtonPageBack.UseVisualStyleBackColor = true;
            this.vButtonPageBack.Click += new System.EventHandler(this.vButtonPageBack_Click);
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplate1.IconSize = 32;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Fermer";
            this.vButtonTemplate1.Location = new System.Drawing.Point(693, 5);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate1.TabIndex = 12;
            this.vButtonTemplate1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "Ferme la fenêtre");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonImpr
            // 
            this.vButtonImpr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonImpr.IconSize = 32;
            this.vButtonImpr.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonImpr.ImageFromIconPack = "imprimer";
            this.vButtonImpr.Location = new System.Drawing.Point(612, 5);
            this.vButtonImpr.MultiLineLabel = true;
            this.vButtonImpr.Name = "vButtonImpr";
            this.vButtonImpr.Size = new System.Drawing.Size(75, 23);
            this.vButtonImpr.TabIndex = 13;
            this.vButtonImpr.Text = "&Imprimer";
            this.vToolTip.SetToolTip(this.vButtonImpr, "");
            this.vButtonImpr.UseVisualStyleBackColor = true;
            this.vButtonImpr.Click += new System.EventHandler(this.vButtonImpr_Click);
            // 
            // vLabelNoPage
            // 
            this.vLabelNoPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabelNoPage.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNoPage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNoPage.Location = new System.Drawing.Point(307, 8);
            this.vLabelNoPage.Name = "vLabelNoPage";
            this.vLabelNoPage.Size = new System.Drawing.Size(55, 16);
            this.vLabelNoPage.TabIndex = 19;
            this.vLabelNoPage.Text = "/ 1";
            this.vLabelNoPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vToolTip.SetToolTip(this.vLabelNoPage, "");
            // 
            // vButtonPageStart
            // 
            this.vButtonPageStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonPageStart.IconSize = 32;
            this.vButtonPageStart.ImageFromIconPack = "sqlpc_slow";
            this.vButtonPageStart.Location = new System.Drawing.Point(163, 5);
            this.vButtonPageStart.MultiLineLabel = true;
            this.vButtonPageStart.Name = "vButtonPageStart";
            this.vButtonPageStart.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageStart.TabIndex = 14;
            this.vToolTip.SetToolTip(this.vButtonPageStart, "");
            this.vButtonPageStart.UseVisualStyleBackColor = true;
            this.vButtonPageStart.Click += new System.EventHandler(this.vButtonPageStart_Click);
            // 
            // vPanelBordure
            // 
            this.vPanelBordure.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelBordure.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.vPanelBordure.Controls.Add(this.vPreviewControl1);
            this.vPanelBordure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelBordure.Location = new System.Drawing.Point(0, 38);
            this.vPanelBordure.Name = "vPanelBordure";
            this.vPanelBordure.Size = new System.Drawing.Size(772, 228);
            this.vPanelBordure.TabIndex = 20;
            this.vToolTip.SetToolTip(this.vPanelBordure, "");
            // 
            // vPreviewControl1
            // 
            this.vPreviewControl1.BackColor = System.Drawing.SystemColors.Control;
            this.vPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPreviewControl1.Formater = null;
            this.vPreviewControl1.Location = new System.Drawing.Point(0, 0);
            this.vPreviewControl1.Name = "vPreviewControl1";
            this.vPreviewControl1.Options = saveableOptions1;
            this.vPreviewControl1.PreGeneratePages = false;
            this.vPreviewControl1.Size = new System.Drawing.Size(768, 224);
            this.vPreviewControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPreviewControl1, "");
            this.vPreviewControl1.ChangePrinterProperties += new System.EventHandler(this.vPreviewControl1_ChangePrinterProperties);
            this.vPreviewControl1.AfterRefresh += new System.EventHandler(this.vPreviewControl1_AfterRefresh);
            this.vPreviewControl1.ChangeCurrentPage += new System.EventHandler(this.vPreviewControl1_ChangeCurrentPage);
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vButtonOut);
            this.vPanel1.Controls.Add(this.vButtonIn);
            this.vPanel1.Controls.Add(this.vButtonOpt);
            this.vPanel1.Controls.Add(this.vButton1);
            this.vPanel1.Controls.Add(this.vCheckBoxTGN);
            this.vPanel1.Controls.Add(this.vButtonTemplate1);
            this.vPanel1.Controls.Add(this.vButtonImpr);
            this.vPanel1.Controls.Add(this.vLabelNoPage);
            this.vPanel1.Controls.Add(this.vNumericUpDownNoPage);
            this.vPanel1.Controls.Add(this.vButtonPageEnd);
            this.vPanel1.Controls.Add(this.vButtonPageBack);
            this.vPanel1.Controls.Add(this.vButtonPageNext);
            this.vPanel1.Controls.Add(this.vButtonPageStart);
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vPanel1.Location = new System.Drawing.Point(0, 266);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(772, 34);
            this.vPanel1.TabIndex = 21;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vButtonOut
            // 
            this.vButtonOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonOut.IconSize = 32;
            this.vButtonOut.ImageFromIconPack = "sqlpc_zoom_out";
            this.vButtonOut.Location = new System.Drawing.Point(79, 5);
            this.vButtonOut.MultiLineLabel = true;
            this.vButtonOut.Name = "vButtonOut";
            this.vButtonOut.Size = new System.Drawing.Size(32, 23);
            this.vButtonOut.TabIndex = 24;
            this.vToolTip.SetToolTip(this.vButtonOut, "");
            this.vButtonOut.UseVisualStyleBackColor = true;
            this.vButtonOut.Click += new System.EventHandler(this.vButtonOut_Click);
            // 
            // vButtonIn
            // 
            this.vButtonIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonIn.IconSize = 32;
            this.vButtonIn.ImageFromIconPack = "sqlpc_zoom_in";
            this.vButtonIn.Location = new System.Drawing.Point(113, 5);
            this.vButtonIn.MultiLineLabel = true;
            this.vButtonIn.Name = "vButtonIn";
            this.vButtonIn.Size = new System.Drawing.Size(32, 23);
            this.vButtonIn.TabIndex = 23;
            this.vToolTip.SetToolTip(this.vButtonIn, "");
            this.vButtonIn.UseVisualStyleBackColor = true;
            this.vButtonIn.Click += new System.EventHandler(this.vButtonIn_Click);
            // 
            // vButtonOpt
            // 
            this.vButtonOpt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonOpt.IconSize = 32;
            this.vButtonOpt.ImageFromIconPack = null;
            this.vButtonOpt.Location = new System.Drawing.Point(7, 5);
            this.vButtonOpt.MultiLineLabel = true;
            this.vButtonOpt.Name = "vButtonOpt";
            this.vButtonOpt.Size = new System.Drawing.Size(66, 23);
            this.vButtonOpt.TabIndex = 22;
            this.vButtonOpt.Text = "&Options";
            this.vToolTip.SetToolTip(this.vButtonOpt, "");
            this.vButtonOpt.UseVisualStyleBackColor = true;
            this.vButtonOpt.Click += new System.EventHandler(this.vButtonOpt_Click);
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.IconSize = 32;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "pdf";
            this.vButton1.Location = new System.Drawing.Point(545, 5);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(61, 23);
            this.vButton1.TabIndex = 21;
            this.vButton1.Text = "Export.";
            this.vToolTip.SetToolTip(this.vButton1, "Exporter en PDF");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vCheckBoxTGN
            // 
            this.vCheckBoxTGN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxTGN.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTGN.ImageFromIconPack = null;
            this.vCheckBoxTGN.Location = new System.Drawing.Point(449, 9);
            this.vCheckBoxTGN.Name = "vCheckBoxTGN";
            this.vCheckBoxTGN.Size = new System.Drawing.Size(90, 17);
            this.vCheckBoxTGN.TabIndex = 20;
            this.vCheckBoxTGN.Text = "Prégénérer";
            this.vToolTip.SetToolTip(this.vCheckBoxTGN, "Générer toutes les pages de l\'édition pour une meilleure consultation");
            this.vCheckBoxTGN.UseVisualStyleBackColor = true;
            this.vCheckBoxTGN.CheckedChanged += new System.EventHandler(this.vCheckBoxTGN_CheckedChanged);
            // 
            // vPanelSpecPrev
            // 
            this.vPanelSpecPrev.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSpecPrev.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelSpecPrev.Location = new System.Drawing.Point(0, 0);
            this.vPanelSpecPrev.Name = "vPanelSpecPrev";
            this.vPanelSpecPrev.Padding = new System.Windows.Forms.Padding(7);
            this.vPanelSpecPrev.Size = new System.Drawing.Size(772, 38);
            this.vPanelSpecPrev.TabIndex = 22;
            this.vToolTip.SetToolTip(this.vPanelSpecPrev, "");
            this.vPanelSpecPrev.Visible = false;
            // 
            // VPreviewWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(772, 300);
            this.Controls.Add(this.vPanelBordure);
            this.Controls.Add(this.vPanel1);
            this.Controls.Add(this.vPanelSpecPrev);
            this.MinimumSize = new System.Drawing.Size(780, 332);
            this.Name = "VPreviewWindow";
            this.NomDeSauveGarde = "PreviewWindow";
            this.Text = "Fenêtre de prévisualisation";
            this.vToolTip.SetToolTip(this, "");
            this.vPanelBordure.ResumeLayout(false);
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
