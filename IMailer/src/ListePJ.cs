/*
 * Shows a message's attachments as owner-drawn icons in a list view, with a badge for each item's
 * download state, and lets the user open, save, remove or drag them to the shell. Attachments are
 * kept in a name-keyed dictionary alongside the list items, and each AttachmentItem wraps one
 * MetierMsgAttachement together with its status. Activating or saving an item can send a CTRLCOPY
 * request to the replication service. A timer then polls MsgReceiptBox.AttachmentStatusPoller, and
 * RefreshStatus updates percentages, errors and completion, saving each finished file. Dragging
 * builds a custom data object that supplies file descriptors and per-file download streams only
 * when the drop target asks for them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;

using LienSGBDM;
using TemplateObjet;
using RepGestionSQL;
using DesignProgress;
using piuSysteme.IMail;
using MelnoBex;
using LoadResources;
using NetworkLayer.Comm;
using RepClient;
using RepMessaging = RepClient.RepMessaging;
using RepGestionBase.Utilitaire.IMessage;

namespace IMailer
{
    /// <summary>
    /// Summary description for ListePJ.
    /// </summary>
    public class ListePJ: System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every item added here is an AttachmentItem, because the draw, activate, save and drag
        /// handlers all cast list items to that type.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Icons by file type, filled on demand by _LookOrCreateIndexFor. The constructor requests
        /// "defaut" first, so that icon sits at index 0.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private MelnoBex.VContextMenu vContextMenu1;
        private MelnoBex.VMenuItem menuItemSaveAs;
        private MelnoBex.VMenuItem vMenuItemRemove;
        /// <summary>
        /// Ticks every 1500 ms and drives RefreshStatus while transfers are pending. It is started
        /// after a COPY command and stopped once no attachment is still in progress.
        /// </summary>
        private MelnoBex.VTimer vTimer1;

        /// <summary>
        /// Matches imageList1's 48x52 image size. DrawItem uses it to centre the type icon and to
        /// place the caption and the status badge.
        /// </summary>
        private Size _ImgSize = new Size(48, 52);
        /// <summary>
        /// Alpha 110 makes the blue overlay on selected items translucent, so the icon and caption
        /// stay visible underneath.
        /// </summary>
        private Brush _SelectionBrush = new SolidBrush(Color.FromArgb(110, 0, 0, 230));

        private long _MessageTotalSize = 0L;
        public long MessageTotalSize
        {
            get
            {
                return _MessageTotalSize;
            }
        }

		/// <summary>
		/// Caption layout: centred both ways, whole lines only, and ending with an ellipsis when a
		/// name is too long for the 16-pixel-high text box in DrawItem.
		/// </summary>
		private StringFormat _TextFormater;
		/// <summary>
		/// Keyed by attachment Name. AddPieceJointe ignores a second attachment with a name already
		/// present, and removal looks entries up by that same name.
		/// </summary>
		private Dictionary<string, MetierMsgAttachement> _PiecesJointes = new Dictionary<string, MetierMsgAttachement>();
        /// <summary>
        /// Maps an icon id such as "pdf" to its position in imageList1, so each icon resource is
        /// loaded at most once per control.
        /// </summary>
        private Dictionary<string, int> _IconIndexes = new Dictionary<string, int>();
        /// <summary>
        /// Set in ListePJ_Load when the parent is an IMailCompose. Only then does the Delete key
        /// remove attachments.
        /// </summary>
        private bool _IMailCompose = false;

		/// <summary>
		/// Status badges, all scaled by RetailImg with 12 and drawn to the right of the type icon.
		/// </summary>
		private Image _IconDownload;
		private Image _IconError;
		private Image _IconPaused;
		private Image _IconOk;

		/// <summary>
		/// Builds the designer controls, preloads the default icon and the badges, and switches the
		/// list view to owner drawing so that listView1_DrawItem paints every item.
		/// </summary>
		public ListePJ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs right after InitializeComponent, while imageList1 is still empty. The default
            // icon therefore lands at index 0, which is the value GetIndexForPJ returns for
            // unrecognised extensions.
            _LookOrCreateIndexFor("defaut");
            
			// DrawItem also uses _IconDownload.Width as the side of the square in which the
			// progress pie is drawn.
			_IconDownload = MetierMsgAttachement.RetailImg(LoadPack.GetImage("FlecheDown"), 12);
            _IconError = MetierMsgAttachement.RetailImg(LoadPack.GetImage("IconCritical16"), 12);
            _IconPaused = MetierMsgAttachement.RetailImg(LoadPack.GetImage("VEnAttente"), 12);
            _IconOk = MetierMsgAttachement.RetailImg(LoadPack.GetImage("Ok16"), 12);

            _TextFormater = new StringFormat();
            _TextFormater.Alignment =StringAlignment.Center;
            _TextFormater.LineAlignment = StringAlignment.Center;
			_TextFormater.FormatFlags = StringFormatFlags.LineLimit;
			_TextFormater.Trimming = StringTrimming.EllipsisCharacter;

			// The save and remove menu becomes the control's own context menu, so right-clicking
			// anywhere in the control shows it.
			ContextMenu = vContextMenu1;
            // With OwnerDraw set, the list view paints nothing itself, and each item goes through
            // listView1_DrawItem.
            listView1.OwnerDraw = true;
            listView1.DrawItem += new DrawListViewItemEventHandler(listView1_DrawItem);
			// Keeps the image list's size in step with _ImgSize, which the drawing code relies on
			// for its layout.
			listView1.LargeImageList.ImageSize = this._ImgSize;
			// Shows per-item tooltips, which is where RefreshStatus puts a transfer's error text.
			listView1.ShowItemToolTips = true;
            // Save-as, remove and drag all work on the whole selection.
            listView1.MultiSelect = true;
            // The parent type is checked at Load rather than here, because the control has no
            // parent yet while it is being constructed.
            this.Load += new EventHandler(ListePJ_Load);
		}

        /// <summary>
        /// Disposes the designer container, which owns imageList1 because that list was created
        /// with this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the list view fills the control, shows large icons from imageList1
        /// without a header, and wires the activation, drag and key handlers. The Save As and
        /// Remove entries are added to the context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.vContextMenu1 = new MelnoBex.VContextMenu();
            this.menuItemSaveAs = new MelnoBex.VMenuItem();
            this.vMenuItemRemove = new MelnoBex.VMenuItem();
            this.vTimer1 = new MelnoBex.VTimer();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(557, 63);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
            this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.listView1_QueryContinueDrag);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(48, 52);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // vContextMenu1
            // 
            this.vContextMenu1.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenu1.IconMenu = null;
            this.vContextMenu1.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.menuItemSaveAs,
            this.vMenuItemRemove});
            // 
            // menuItemSaveAs
            // 
            this.menuItemSaveAs.Image = null;
            this.menuItemSaveAs.ImageFromIconPack = null;
            this.menuItemSaveAs.Index = 0;
            this.menuItemSaveAs.OwnerDraw = true;
            this.menuItemSaveAs.Text = "Enregistrer sous...";
            this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
            // 
            // vMenuItemRemove
            // 
            this.vMenuItemRemove.Image = null;
            this.vMenuItemRemove.ImageFromIconPack = null;
            this.vMenuItemRemove.Index = 1;
            this.vMenuItemRemove.OwnerDraw = true;
            this.vMenuItemRemove.Text = "Supprimer";
            this.vMenuItemRemove.Click += new System.EventHandler(this.vMenuItemRemove_Click);
            // 
            // vTimer1
            // 
            this.vTimer1.Interval = 1500;
            this.vTimer1.Tick += new System.EventHandler(this.vTimer1_Tick);
            // 
            // ListePJ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Name = "ListePJ";
            this.Size = new System.Drawing.Size(557, 63);
            this.ResumeLayout(false);
        }

        private void _Timer_Elapsed(object sender, EventArgs e)
        {
            this.RefreshStatus();
        }

        /// <summary>
        /// In a compose window, removal through the menu and the Delete key is allowed. Anywhere
        /// else, the Remove menu entry is hidden.
        /// </summary>
        private void ListePJ_Load(object sender, EventArgs e)
        {
            if (this.Parent is IMailCompose)
            {
                this._IMailCompose = true;
            }
            else
            {
                vMenuItemRemove.Visible = false;
            }
        }

        /// <summary>
        /// Paints one item: the type icon centred at the top, the caption beneath it, a status
        /// badge to the icon's right and, when selected, a focus frame with a translucent fill.
        /// </summary>
        private void listView1_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            AttachmentItem ai = (AttachmentItem)e.Item;
            Point iGrosTopLeftPos, iDownTopLeftPos;
            Rectangle iRectangleDown;
            Brush iBrush;
            float iPourcentageAngle;

            Rectangle iCloneBounds = e.Bounds;

            // For example, with bounds X=0, Y=0 and width 100, the icon's left edge is 0+50-24=26
            // and its top is 5. The badge then goes at (74,10), and the caption box starts at
            // (5,57) with a width of 90.
            iGrosTopLeftPos = new Point(iCloneBounds.X + e.Bounds.Width / 2 - this._ImgSize.Width / 2, e.Bounds.Y + 5);
            iDownTopLeftPos = new Point(iGrosTopLeftPos.X + this._ImgSize.Width, iGrosTopLeftPos.Y + 5);
            // Both sides use the download icon's width, so the progress pie is a circle in a
            // square the size of the badge.
            iRectangleDown = new Rectangle(iDownTopLeftPos, new Size(this._IconDownload.Width, this._IconDownload.Width));

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // When the list is disabled, no background is drawn.
            if (listView1.Enabled)
            {
                e.DrawBackground();
            }
            e.Graphics.DrawImageUnscaled(this.imageList1.Images[ai.ImageIndex], iGrosTopLeftPos);
            // The caption comes from ai.Txt and is clipped to one 16-pixel-high box, then trimmed
            // with the ellipsis format.
            e.Graphics.DrawString(ai.Txt, ai.Font, new SolidBrush(ai.ForeColor), new Rectangle(e.Bounds.X + 5, iGrosTopLeftPos.Y + this._ImgSize.Height, e.Bounds.Width - 10, 16), this._TextFormater);

            // A New item gets no badge. Any other unlisted status throws, which stops painting
            // that item.
            switch (ai.Status)
            {
            case AttachmentStatus.Download:
                // At 0 percent or below, the plain download arrow is shown; once progress is
                // reported, a filled pie replaces it.
                if (ai.Pourcentage <= 0)
                {
                    e.Graphics.DrawImageUnscaled(this._IconDownload, iDownTopLeftPos);
                }
                else
                {
                    iBrush = new LinearGradientBrush(iRectangleDown, Color.LightGreen, Color.Green, LinearGradientMode.Horizontal);
                    // For example, 25 percent gives 0.25*360=90 degrees. The start angle of 270
                    // points to the top, so the slice grows clockwise from twelve o'clock.
                    iPourcentageAngle = ((float)ai.Pourcentage / 100.0f) * 360;
                    e.Graphics.FillPie(iBrush, iRectangleDown, 270, iPourcentageAngle);
                }
                break;
            case AttachmentStatus.Error:
                e.Graphics.DrawImageUnscaled(this._IconError, iDownTopLeftPos);
                break;
            case AttachmentStatus.Paused:
                e.Graphics.DrawImageUnscaled(this._IconPaused, iDownTopLeftPos);
                break;
            case AttachmentStatus.OK:
                e.Graphics.DrawImageUnscaled(this._IconOk, iDownTopLeftPos);
                break;
            case AttachmentStatus.New:
                break;
            default:
                throw new NotImplementedException("Status de pièce jointe inconnu !");
            }

            // The selection is drawn after everything else, so the overlay covers the icon, the
            // caption and the badge.
            if (e.Item.Selected)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, Color.White, Color.Black);
                e.Graphics.FillRectangle(this._SelectionBrush, e.Bounds);
            }
        }

        /// <summary>
        /// Returns a new list, so the caller can add or remove entries without touching the
        /// dictionary. The attachment objects themselves are shared, and the order is the
        /// dictionary's enumeration order, not necessarily the list's order.
        /// </summary>
        public List<MetierMsgAttachement> GetAttachments()
        {
            return new List<MetierMsgAttachement>(this._PiecesJointes.Values);
        }

		/// <summary>
		/// Clears the name dictionary and the list items together, so the two stay in step for the
		/// duplicate check and for removal.
		/// </summary>
		public void ClearAttachments()
		{
			this._PiecesJointes = new Dictionary<string, MetierMsgAttachement>();
			listView1.Items.Clear();
		}

		/// <summary>
		/// Duplicate names are ignored. A new item shows the name without its extension and gets an
		/// icon chosen by extension. It is marked OK when CheckInDatabase finds the data complete;
		/// otherwise it keeps the status AttachmentItem starts with.
		/// </summary>
		public void AddPieceJointe(MetierMsgAttachement pj) 
		{
			if (!this._PiecesJointes.ContainsKey(pj.Name))
			{
				this._PiecesJointes.Add(pj.Name, pj);
                AttachmentItem newItem = new AttachmentItem(System.IO.Path.GetFileNameWithoutExtension(pj.Name), GetIndexForPJ(pj.Name), pj);
                if (CheckInDatabase(pj))
                {
                    newItem.Status = AttachmentStatus.OK;
                }
				listView1.Items.Add(newItem);
			}
		}

        /// <summary>
        /// Each attachment goes through AddPieceJointe, so duplicate names in the input are skipped
        /// and the first one wins.
        /// </summary>
        public void AddPiecesJointes(List<MetierMsgAttachement> pjs)
        {
            foreach (MetierMsgAttachement pj in pjs)
            {
                this.AddPieceJointe(pj);
            }
        }

        /// <summary>
        /// Has two routes. A stored attachment with a numeric NoAttachment counts as complete when
        /// its data blocks reach the expected total. A local attachment with an empty NoAttachment
        /// counts when it has a data source object or an existing file. A non-numeric, non-empty
        /// number returns false.
        /// </summary>
        private bool CheckInDatabase(MetierMsgAttachement pj)
        {
            bool res = false;
            if (pj.NoAttachment != "")
            {
                long noAttachment;
                // Parsing into a long and writing it back with the invariant culture means only a
                // plain integer goes into the SQL text. A value that fails to parse skips the
                // query, and res stays false.
                if (long.TryParse(pj.NoAttachment, NumberStyles.Integer, CultureInfo.InvariantCulture, out noAttachment))
                {
                    string sql;
                    // Compares total_block with the highest block order plus one. For example, a
                    // total of 4 with a highest ordre of 3 gives 3+1=4, so res becomes true. A
                    // highest ordre of 2 gives 3, so res stays false.
                    StringBuilder checkSql = new StringBuilder("SELECT pj.total_block, MAX(pjd.ordre) + 1 ");
                    checkSql.Append("FROM piece_jointe as pj ");
                    checkSql.Append("LEFT JOIN piece_jointe_data as pjd ON (pj.no_piece_jointe = pjd.no_piece_jointe) ");
                    checkSql.AppendFormat(CultureInfo.InvariantCulture, "WHERE pj.no_piece_jointe = {0} ", noAttachment);
                    checkSql.Append("GROUP BY pj.no_piece_jointe, pj.total_block");
                    sql = checkSql.ToString();
                    SQLDirectReader BlocksInfos = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, sql);
                    // The callback reads only the first row and sets the captured local res, which
                    // the method returns after Execute.
                    BlocksInfos.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        if (SqlDataResult.DataReader.Read() && SqlDataResult.DataReader.GetInt32(0) == SqlDataResult.DataReader.GetInt32(1))
                        {
                            res = true;
                        }
                    };
                    // FindForm supplies the owning form for the query.
                    BlocksInfos.Execute(this.FindForm());
                }
            }
            else if (pj.AttachmentDataSource != null || File.Exists(pj.AttachmentDataSourceFilename))
            {
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Maps the lower-cased extension to a shared icon id, so related formats share one icon.
        /// For example, "photo.JPEG" gives ".jpeg", which maps to "jpg". A name with no extension,
        /// or an unknown one, returns 0, the default icon.
        /// </summary>
        public int GetIndexForPJ(string Filename)
        {
            switch (Path.GetExtension(Filename).ToLower())
            {
                case ".html":
                case ".htm":
                case ".php":
                case ".asx":
                    return this._LookOrCreateIndexFor("html");
                case ".jpg":
                case ".jpeg":
                    return this._LookOrCreateIndexFor("jpg");
                case ".mid":
                    return this._LookOrCreateIndexFor("mid");
                case ".mov":
                    return this._LookOrCreateIndexFor("mov");
                case ".mp3":
                case ".mpeg3":
                case ".aac":
                    return this._LookOrCreateIndexFor("mp3");
                case ".mpg":
                case ".mpeg":
                    return this._LookOrCreateIndexFor("mpg");
                case ".ogg":
                    return this._LookOrCreateIndexFor("ogg");
                case ".pdf":
                    return this._LookOrCreateIndexFor("pdf");
                case ".png":
                    return this._LookOrCreateIndexFor("png");
                case ".ppt":
                    return this._LookOrCreateIndexFor("ppt");
                case ".psd":
                    return this._LookOrCreateIndexFor("psd");
                case ".ps":
                    return this._LookOrCreateIndexFor("ps");
                case ".qt":
                    return this._LookOrCreateIndexFor("qt");
                case ".rm":
                case ".ra":
                    return this._LookOrCreateIndexFor("rm");
                case ".rtf":
                    return this._LookOrCreateIndexFor("rtf");
                case ".sdd":
                    return this._LookOrCreateIndexFor("sdd");
                case ".sdw":
                    return this._LookOrCreateIndexFor("sdw");
                case ".sit":
                    return this._LookOrCreateIndexFor("sit");
                case ".sxc":
                    return this._LookOrCreateIndexFor("sxc");
                case ".sxi":
                    return this._LookOrCreateIndexFor("sxi");
                case ".sxw":
                    return this._LookOrCreateIndexFor("sxw");
                case ".tex":
                    return this._LookOrCreateIndexFor("tex");
                case ".tgz":
                case ".gz":
                case ".zip":
                case ".tar":
                    return this._LookOrCreateIndexFor("tgz");
                case ".tif":
                case ".tiff":
                    return this._LookOrCreateIndexFor("tif");
                case ".txt":
                case ".sql":
                case ".text":
                    return this._LookOrCreateIndexFor("txt");
                case ".wav":
                case ".wave":
                    return this._LookOrCreateIndexFor("wav");
                case ".xls":
                    return this._LookOrCreateIndexFor("xls");
                case ".xml":
                case ".xsd":
                    return this._LookOrCreateIndexFor("xml");
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A new icon's index is the image count before the Add. For example, after "defaut" at 0,
        /// the first pdf gets index 1. The image is loaded from the resource named id plus "_dist",
        /// such as "pdf_dist".
        /// </summary>
        private int _LookOrCreateIndexFor(string id)
        {
            if (!this._IconIndexes.ContainsKey(id))
            {
                int IconIndex = this.imageList1.Images.Count;
                this.imageList1.Images.Add(LoadPack.GetImage(id + "_dist"));
                this._IconIndexes.Add(id, IconIndex);
                return IconIndex;
            }
            else
            {
                return this._IconIndexes[id];
            }
        }

        /// <summary>
        /// Downloads one attachment to the given path inside a Traitment, and opens the file once
        /// the download finishes without error. When ShowProgressWindow is false, QuietTime is set
        /// to -1.
        /// </summary>
        public static void SaveToFile(Form Parent, MetierMsgAttachement PJ, string Filename, bool ShowProgressWindow)
		{
			Traitment SaveProc = new Traitment(LoadPack.StringFormat("Enregistrement de la pièce jointe «{0}»", PJ.Name));
            if (!ShowProgressWindow)
            {
                SaveProc.QuietTime = -1;
            }
			SaveProc.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
				// The download runs in the Traitment's processing callback, which receives the
				// Traitment cast to ProgressTraitment for progress reporting.
				MetierMsg.DownloadAttachment((ProgressTraitment)Source, PJ, Filename);
			};
			SaveProc.TraitmentComplete += delegate(Traitment Source, Exception Error, ref Boolean ExceptionHandled)
			{
				// A failed download leaves the file unopened. The error itself is left to the
				// Traitment, because ExceptionHandled is not set here.
				if (Error == null)
				{
					ListePJ.StartFile(Filename);
				}
			};
			SaveProc.BeginExecute(Parent);
		}

        /// <summary>
        /// Same as SaveToFile, but the target is the user's Personal folder with the attachment's
        /// file name. An existing file is not overwritten: a numbered name is chosen instead.
        /// </summary>
        public static void SaveToMyDocument(Form Parent, MetierMsgAttachement PJ, bool ShowProgressWindow)
        {
            // The name is fixed when this method is called. For example, if "a.pdf" already exists
            // there, the download goes to "a(1).pdf".
            string destFilename = ListePJ.GetValidWritePath(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + Path.GetFileName(PJ.Name));
            Traitment SaveProc = new Traitment(LoadPack.StringFormat("Enregistrement de la pièce jointe «{0}»", PJ.Name));
            if (!ShowProgressWindow)
            {
                SaveProc.QuietTime = -1;
            }
            SaveProc.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
				MetierMsg.DownloadAttachment((ProgressTraitment)Source, PJ, destFilename);
			};
            SaveProc.TraitmentComplete += delegate(Traitment Source, Exception Error, ref Boolean ExceptionHandled)
			{
				if (Error == null)
				{
					ListePJ.StartFile(destFilename);
				}
			};
            SaveProc.BeginExecute(Parent);
        }

        /// <summary>
        /// Only the first selected item is acted on, according to its status. Download becomes
        /// Paused and an Error item is ignored, with no command sent for either. Paused becomes
        /// Download and sends COPY. OK or New opens a local file. For a stored attachment, OK saves
        /// it to My Documents, while New starts a download with COPY.
        /// </summary>
        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                AttachmentItem item = (AttachmentItem)this.listView1.SelectedItems[0];
                string cmd = "";
                switch (item.Status)
                {
                    case AttachmentStatus.Download:
                        item.Status = AttachmentStatus.Paused;
                        return;
                    case AttachmentStatus.Error:
                        return;
                    case AttachmentStatus.Paused:
                        item.Status = AttachmentStatus.Download;
                        cmd = "COPY";
                        break;
                    case AttachmentStatus.OK:
                        // An empty NoAttachment marks a local attachment, which is opened from its
                        // source file if one is named.
                        if (item.Attachment.NoAttachment == "")
                        {
                            if (item.Attachment.AttachmentDataSourceFilename != "")
                            {
                                ListePJ.StartFile(item.Attachment.AttachmentDataSourceFilename);
                            }
                        }
                        else
                        {
                            ListePJ.SaveToMyDocument(this.FindForm(), item.Attachment, true);
                        }
                        break;
                    case AttachmentStatus.New:
                        if (item.Attachment.NoAttachment == "")
                        {
                            if (item.Attachment.AttachmentDataSourceFilename != "")
                            {
                                ListePJ.StartFile(item.Attachment.AttachmentDataSourceFilename);
                            }
                        }
                        else
                        {
                            item.Status = AttachmentStatus.Download;
                            cmd = "COPY";
                        }
                        break;
                    default:
                        throw new NotImplementedException("Status de pièce jointe inconnu !");
                }
                // Repaints just this item so the new badge appears before the command is sent.
                this.listView1.RedrawItems(item.Index, item.Index, false);
                if (cmd != "")
                {
                    this.SendCommand(cmd, item.Attachment);
                }
            }
        }

        /// <summary>
        /// Sends a CTRLCOPY query whose text is "PJ", the command, the user's profile number and
        /// the attachment number, separated by spaces. For example, COPY, profile 7 and attachment
        /// 42 give "PJ COPY 7 42". The Traitment runs without a progress window (QuietTime -1) and
        /// with DeactiveLesSaisie set to false.
        /// </summary>
        private void SendCommand(string CMD, MetierMsgAttachement Attachment)
        {
            Traitment t = new Traitment(LoadPack.StringFormat("Récupération de la pièce jointe {0}.", Attachment.Name));
            t.QuietTime = -1;
            t.DeactiveLesSaisie = false;
            t.TraitmentProc += delegate(Traitment sender, ProgressStats stats)
            {
                RepMessage answser = null;
                try
                {
                    answser = SGBDM.Replicateur.Send((ProgressTraitment)sender,
                        VNWPacket.BuildQuery("CTRLCOPY",
                            string.Format("PJ {0} {1} {2}",
                                CMD,
                                SGBDM.Replicateur.CurrentUser.No_Profil,
                                Attachment.NoAttachment)
                        )
                    );
                }
                catch
                {
                    // Any failure of the send itself is replaced by one generic communication
                    // error message.
                    throw new Exception(LoadPack.Translate("Erreur de communication avec le service de réplication !"));
                }
                // Only a non-null answer with a code other than OK is treated as a refusal. A null
                // answer passes through.
                if (answser != null && answser.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new Exception(LoadPack.StringFormat("Impossible de récupérer la piece jointe {0} depuis le service de réplication superviseur", Attachment.Name));
                }
                // After a COPY, the code waits, flushes the status poller so its progression is
                // renewed, waits again, and then starts the polling timer.
                if (CMD == "COPY")
                {
                    Thread.Sleep(1000);
                    MsgReceiptBox.AttachmentStatusPoller.Flush();
                    Thread.Sleep(500);
                    // Invoke runs the timer start on the control's thread, because this code runs
                    // inside the Traitment callback.
                    this.Invoke((MethodInvoker)delegate()
                    {
                        this.vTimer1.Start();
                    });
                }
            };
            t.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// Collects the selected items first and removes them afterwards, because removing an item
        /// from Items also changes the SelectedItems collection being enumerated. The control hides
        /// itself once it has no attachments left.
        /// </summary>
        private void vMenuItemRemove_Click(object sender, EventArgs e)
        {
            List<AttachmentItem> toDel = new List<AttachmentItem>();
            foreach (AttachmentItem item in listView1.SelectedItems)
            {
                toDel.Add(item);
                // Removes the entry by name from the dictionary as well, so GetAttachments no
                // longer returns it and the same name can be added again.
                this._PiecesJointes.Remove(item.Attachment.Name);
            }
            foreach (AttachmentItem item in toDel)
            {
                this.listView1.Items.Remove(item);
            }

            if (this.listView1.Items.Count == 0)
            {
                this.Visible = false;
            }
        }


        /// <summary>
        /// Delete reuses the menu handler with null arguments, which that handler does not read. It
        /// only acts inside a compose window.
        /// </summary>
        private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this._IMailCompose && e.KeyCode == Keys.Delete)
            {
                vMenuItemRemove_Click(null, null);
            }
        }
        private void vTimer1_Tick(object sender, System.EventArgs e)
        {
            RefreshStatus();
        }

        /// <summary>
        /// Applies the poller's latest progression to the matching items. A null progression
        /// changes nothing, including the timer's state. stop stays true unless some matched
        /// attachment is still incomplete and has no error; in that case the timer keeps running.
        /// </summary>
        private void RefreshStatus()
        {
            RepMessaging.PJProgression progression = MsgReceiptBox.AttachmentStatusPoller.Progression;
            if (progression == null)
            {
                return;
            }
            bool stop = true;
            if (progression.Progressions.Length > 0)
            {
                foreach (RepMessaging.PJProfil profil in progression.Progressions)
                {
                    // Progress entries are matched to list items by attachment number. Entries
                    // with no item in this list are skipped.
                    AttachmentItem item = this.GetItemForNo(profil.PieceJointe.No_PieceJointe);
                    if (item != null)
                    {
                        String title = Path.GetFileNameWithoutExtension(item.Attachment.Name);
                        if (profil.PieceJointe.Erreur == "")
                        {
                            if (profil.PieceJointe.NbBlockDone == profil.PieceJointe.NbBlockTotal)
                            {
                                // A finished transfer is saved only on the first tick that sees it
                                // complete. After that, its status is already OK.
                                if (item.Status != AttachmentStatus.OK && item.Status != 0)
                                {
                                    item.Status = AttachmentStatus.OK;
                                    item.Text = title;
                                    // A path picked through Save As wins. Otherwise the file goes
                                    // to the Personal folder. Both saves run without a progress
                                    // window.
                                    if (item.ChosenPath != "")
                                    {
                                        ListePJ.SaveToFile(this.FindForm(), item.Attachment, item.ChosenPath, false);
                                    }
                                    else
                                    {
                                        ListePJ.SaveToMyDocument(this.FindForm(), item.Attachment, false);
                                    }
                                }
                            }
                            else
                            {
                                stop = false;
                                // Percentage of blocks done. For example, 30 of 120 blocks gives
                                // 30/(120/100)=25, so the caption reads "name 25%" and the pie
                                // covers a quarter of the circle.
                                decimal CurrProg = (decimal)profil.PieceJointe.NbBlockDone / ((decimal)profil.PieceJointe.NbBlockTotal / 100);
                                int IntProg = (int)Math.Round(CurrProg);
                                item.Pourcentage = IntProg;
                                if (profil.Pause)
                                {
                                    item.Status = AttachmentStatus.Paused;
                                }
                                else
                                {
                                    item.Status = AttachmentStatus.Download;
                                }
                                item.Text = title + " " + IntProg.ToString() + "%";
                            }
                        }
                        else
                        {
                            // An error shows the plain name in red, with the service's message as
                            // the tooltip.
                            item.Status = AttachmentStatus.Error;
                            item.Text = title;
                            item.ForeColor = Color.Red;
                            item.ToolTipText = profil.PieceJointe.Erreur;
                        }
                    }
                }
                if (this.listView1.Items.Count > 0)
                {
                    // Repaints every item, not only the ones whose status changed.
                    this.listView1.RedrawItems(0, this.listView1.Items.Count-1, false);
                }
            }

            // The timer stops when the poller reports no transfers or none is still in progress.
            // Otherwise it is restarted if it was stopped.
            if (progression.Progressions.Length <= 0 || stop)
            {
                this.vTimer1.Stop();
                return;
            }
            if (!this.vTimer1.Enabled)
            {
                this.vTimer1.Start();
            }
        }

        /// <summary>
        /// Linear scan by exact string match on NoAttachment. Returns the first match, or null when
        /// there is none.
        /// </summary>
        private AttachmentItem GetItemForNo(string No)
        {
            AttachmentItem rs = null;
            foreach (AttachmentItem item in this.listView1.Items)
            {
                if (item.Attachment.NoAttachment == No)
                {
                    rs = item;
                    break;
                }
            }
            return rs;
        }


        /// <summary>
        /// Passes the path to Process.Start through a ProcessStartInfo. The call does not wait for
        /// the started process, and the Process object is not kept.
        /// </summary>
        public static void StartFile(string FilePath)
        {
            ProcessStartInfo ExecInfos = new ProcessStartInfo(FilePath);
            Process.Start(ExecInfos);
        }

        /// <summary>
        /// Appends a counter until a free name is found. For example, "C:\Docs\a.pdf" becomes
        /// "a(1).pdf", then "a(2).pdf". Each candidate is built from the original name, so suffixes
        /// do not pile up. A path that does not exist is returned unchanged.
        /// </summary>
        public static string GetValidWritePath(string ChosenPath)
        {
            int i = 1;
            string destFile = ChosenPath;
            while (File.Exists(destFile))
            {
                destFile = Path.GetDirectoryName(ChosenPath) + "\\" + Path.GetFileNameWithoutExtension(ChosenPath) + "(" + (i++).ToString() + ")" + Path.GetExtension(ChosenPath);
            }
            return destFile;
        }

        /// <summary>
        /// With one selected item, a save dialog prefilled with the attachment's name sets its
        /// target path. With several, a folder picker is used and each item is saved under its own
        /// file name in that folder. The chosen items are then processed in one Traitment with a
        /// step per file.
        /// </summary>
        private void menuItemSaveAs_Click(object sender, EventArgs e)
        {
            List<AttachmentItem> itemsToSave = new List<AttachmentItem>();
            if (this.listView1.SelectedItems.Count > 0)
            {
                if (this.listView1.SelectedItems.Count == 1)
                {
                    AttachmentItem item = (AttachmentItem)this.listView1.SelectedItems[0];
                    SaveFileDialog cdlg = new SaveFileDialog();
                    cdlg.RestoreDirectory = true;
                    cdlg.CheckPathExists = true;
                    cdlg.OverwritePrompt = true;
                    cdlg.Title = LoadPack.Translate("Enregistrer sous...");
                    cdlg.FileName = item.Attachment.Name;
                    if (cdlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        AttachmentItem fitem = (AttachmentItem)this.listView1.SelectedItems[0];
                        // ChosenPath stays on the item, so RefreshStatus can later save a transfer
                        // that finishes in the background to this path.
                        fitem.ChosenPath = cdlg.FileName;
                        itemsToSave.Add(fitem);
                    }
                }
                else
                {
                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
                    if (fbd.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        foreach (AttachmentItem item in this.listView1.SelectedItems)
                        {
                            item.ChosenPath = fbd.SelectedPath + Path.DirectorySeparatorChar + Path.GetFileName(item.Attachment.Name);
                            itemsToSave.Add(item);
                        }
                    }
                }
            }
            {
                // If nothing was chosen, the Traitment still starts, but with no steps.
                Traitment SaveProc = new Traitment(LoadPack.Translate("Enregistrement des pièces jointes."));
                foreach (AttachmentItem item in itemsToSave)
                {
                    SaveProc.Stats.AddStep(new ProgressStep(item.Attachment.Name, "", false));
                }
                SaveProc.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    int currItem = 0;
                    foreach (AttachmentItem item in itemsToSave)
                    {
                        ((ProgressTraitment)Source).Stats.ChangeToStep(currItem, 1);
                        // Items that are neither OK nor downloading get a COPY request, and
                        // RefreshStatus saves them later. Items already downloading only keep
                        // their new ChosenPath. OK items are written straight to ChosenPath.
                        if (item.Status != AttachmentStatus.OK && item.Status != AttachmentStatus.Download)
                        {
                            // The command, the status change and the timer start are run on the
                            // control's thread through Invoke.
                            this.Invoke((MethodInvoker)delegate()
                            {
                                this.SendCommand("COPY", item.Attachment);
                                item.Status = AttachmentStatus.Download;
                                if (!this.vTimer1.Enabled)
                                {
                                    this.vTimer1.Start();
                                }
                            });

                        }
                        else if (item.Status == AttachmentStatus.OK)
                        {
                            MetierMsg.DownloadAttachment((ProgressTraitment)Source, item.Attachment, item.ChosenPath);
                        }
                        currItem++;
                        ((ProgressTraitment)Source).Stats.CurrentNbMade++;
                    }
                };
                SaveProc.BeginExecute(this.FindForm());
            }
        }

        /// <summary>
        /// Snapshot of one dragged attachment: the name, write time and size feed the file
        /// descriptor, and the attachment feeds the content stream.
        /// </summary>
        public struct SelectedItem
        {
            public String FileName;
            public DateTime WriteTime;
            public long FileSize;
            public MetierMsgAttachement Attachment;
        }

        private void listView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            PrepareDrag();
        }

        private void listView1_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
        }

        /// <summary>
        /// Shows the copy cursor for anything dragged over the list.
        /// </summary>
        private void listView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Only items whose status is OK are offered. The array is sized to the whole selection and
        /// then trimmed: for example, 3 selected items with 2 OK give a length of 2. The formats
        /// are registered with null data, and the real content is produced later in
        /// CustomDataObject.GetData.
        /// </summary>
        private void PrepareDrag()
        {
            SelectedItem[] items = new SelectedItem[listView1.SelectedItems.Count];
            int counter = 0;
            foreach (AttachmentItem item in this.listView1.SelectedItems)
            {
                if (item.Status == AttachmentStatus.OK)
                {
                    SelectedItem newItem = new SelectedItem();
                    newItem.FileName = item.Attachment.Name;
                    newItem.WriteTime = DateTime.Now;
                    newItem.FileSize = item.Attachment.Size;
                    newItem.Attachment = item.Attachment;
                    items[counter++] = newItem;
                }
            }
            Array.Resize(ref items, counter);
            {
                // The write time is the moment of the drag, not the attachment's own date.
                CustomDataObject data = new CustomDataObject(items);
                // Init the custom DataObject with the desired clipboard formats:
                data.SetData(NativeMethods.CFSTR_FILEDESCRIPTORW, null);
                data.SetData(NativeMethods.CFSTR_FILECONTENTS, null);
                data.SetData(NativeMethods.CFSTR_PERFORMEDDROPEFFECT, null);
                // Initiate a DragDrop-operation:
                this.DoDragDrop(data, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Serves virtual files to the shell. The COM GetData records which file the target asks
        /// for and fills the medium through GetDataHere. The managed GetData builds the descriptor
        /// or that file's stream only when its format is requested.
        /// </summary>
        private class CustomDataObject : DataObject, System.Runtime.InteropServices.ComTypes.IDataObject
        {
            private ListePJ.SelectedItem[] m_SelectedItems;
            /// <summary>
            /// Index of the file most recently requested as FileContents. The COM GetData sets it,
            /// and the managed GetData reads it when creating the content stream.
            /// </summary>
            private int m_lindex;

            public CustomDataObject(ListePJ.SelectedItem[] selectedItems)
            {
                m_SelectedItems = selectedItems;
            }

            public override object GetData(string format, bool autoConvert)
            {
                // Provide a FILEDESCRIPTOR- object for the selected files to dropaccept.
                if (string.Compare(format, NativeMethods.CFSTR_FILEDESCRIPTORW, StringComparison.OrdinalIgnoreCase) == 0
                    && m_SelectedItems != null)
                {
                    // The descriptor is rebuilt and stored on each request, and base.GetData then
                    // returns the stored value.
                    SetData(NativeMethods.CFSTR_FILEDESCRIPTORW, GetFileDescriptor(m_SelectedItems));
                }
                // Provide the data of the requested file as a stream
                else if (string.Compare(format, NativeMethods.CFSTR_FILECONTENTS, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Each FileContents request stores a new AttachmentDownloadStream for the
                    // recorded index, replacing the previous one.
                    SetData(NativeMethods.CFSTR_FILECONTENTS, GetFileContents(m_SelectedItems, m_lindex));
                }
                return base.GetData(format, autoConvert);
            }

            /// <summary>
            /// Layout is a 4-byte item count followed by one marshaled FILEDESCRIPTOR per item, in
            /// selection order. A single struct is reused, and each field it sets is overwritten on
            /// every pass.
            /// </summary>
            private MemoryStream GetFileDescriptor(ListePJ.SelectedItem[] SelectedItems)
            {
                // Copy FileGroupDescriptor and all FileDescriptors into one memory stream
                MemoryStream ms = new MemoryStream();
                // The FILEGROUPDESCRIPTOR.cItems-field must be filled in first:
                ms.Write(BitConverter.GetBytes(SelectedItems.Length), 0, 4);
                // Now concat all FILEDESCRIPTORS within this FILEGROUPDESCRIPTOR.
                FILEDESCRIPTOR fd = new FILEDESCRIPTOR();
                foreach (ListePJ.SelectedItem item in SelectedItems)
                {
                    // Write filename:
                    fd.cFileName = item.FileName;
                    // Sizes over 4 GB are split into two halves. For example, 5,000,000,000 bytes
                    // gives a high part of 1 and a low part of 705,032,704.
                    long fileSize = item.FileSize;

                    long time;
                    // The UTC file time is a 64-bit count, split into the high and low 32-bit
                    // halves of the native FILETIME.
                    time = item.WriteTime.ToFileTimeUtc();
                    fd.ftLastWriteTime.dwHighDateTime = (int)(time >> 32);
                    fd.ftLastWriteTime.dwLowDateTime = (int)(time & 0xFFFFFFFF);
                    // Treat filesize: 
                    fd.nFileSizeHigh = (UInt32)(fileSize >> 32);
                    fd.nFileSizeLow = (UInt32)(fileSize & 0xFFFFFFFF);
                    // Tells the target that the write time and size are filled in, and asks it to
                    // show its progress UI.
                    fd.dwFlags = (uint)(NativeMethods.FD_PROGRESSUI | NativeMethods.FD_WRITESTIME | NativeMethods.FD_FILESIZE);
                    // Convert the FILEDESCRIPTOR- object to memory stream:
                    int iFDSize = Marshal.SizeOf(fd);
                    // The struct is marshaled into unmanaged memory, copied back as bytes, and the
                    // memory is freed before the bytes are appended.
                    IntPtr ipFD = Marshal.AllocHGlobal(iFDSize);
                    Marshal.StructureToPtr(fd, ipFD, true);
                    byte[] bFD = new byte[iFDSize];
                    Marshal.Copy(ipFD, bFD, 0, iFDSize);
                    Marshal.FreeHGlobal(ipFD);
                    ms.Write(bFD, 0, bFD.Length);
                }
                return ms;
            }

            #region IDataObject Members
            /// <summary>
            /// Handles a native request for data. For FileContents, it records lindex first. An
            /// HGLOBAL medium is allocated here with one zeroed, movable byte and then filled by
            /// GetDataHere; other allowed media are handed straight to GetDataHere. A request
            /// matching no allowed medium fails with DV_E_TYMED.
            /// </summary>
            [SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            void System.Runtime.InteropServices.ComTypes.IDataObject.GetData(ref FORMATETC formatetc, out STGMEDIUM medium)
            {
                if (formatetc.cfFormat == (short)DataFormats.GetFormat(NativeMethods.CFSTR_FILECONTENTS).Id)
                {
                    m_lindex = formatetc.lindex;
                }

                medium = new STGMEDIUM();
                if (GetTymedUseable(formatetc.tymed))
                {
                    if ((formatetc.tymed & TYMED.TYMED_HGLOBAL) != 0)
                    {
                        medium.tymed = TYMED.TYMED_HGLOBAL;
                        // Allocate the structure ourselves...
                        medium.unionmember = NativeMethods.GlobalAlloc(NativeMethods.GMEM_ZEROINIT | NativeMethods.GMEM_DDESHARE
                            | NativeMethods.GMEM_MOVEABLE, 1);
                        // A zero handle means GlobalAlloc failed.
                        if (medium.unionmember == (IntPtr)0)
                        {
                            throw new OutOfMemoryException();
                        }
                        try
                        {
                            // Delegate the filling of the data to the objects GetDataHere-implementation:
                            ((System.Runtime.InteropServices.ComTypes.IDataObject)this).GetDataHere(ref formatetc, ref medium);
                        }
                        catch
                        {
                            // On a failure while filling, the handle just allocated is freed and
                            // cleared before the exception is rethrown.
                            NativeMethods.GlobalFree(new HandleRef(medium, medium.unionmember));
                            medium.unionmember = (IntPtr)0;
                            throw;
                        }
                    }
                    else
                    {
                        medium.tymed = formatetc.tymed;
                        ((System.Runtime.InteropServices.ComTypes.IDataObject)this).GetDataHere(ref formatetc, ref medium);
                    }
                }
                else
                {
                    Marshal.ThrowExceptionForHR(NativeMethods.DV_E_TYMED);
                }
            }
            /// <summary>
            /// Storage media accepted by the COM GetData. A request passes if its bit mask shares
            /// any bit with any of these.
            /// </summary>
            private static readonly TYMED[] ALLOWED_TYMEDS = new TYMED[]
            {
                TYMED.TYMED_ENHMF,
                TYMED.TYMED_GDI,
                TYMED.TYMED_HGLOBAL,
                TYMED.TYMED_ISTREAM,
                TYMED.TYMED_MFPICT
            };
            /// <summary>
            /// For example, ISTREAM|HGLOBAL matches, while TYMED_FILE alone matches none and
            /// returns false.
            /// </summary>
            private static bool GetTymedUseable(TYMED tymed)
            {
                for (int i = 0; i < ALLOWED_TYMEDS.Length; i++)
                {
                    if ((tymed & ALLOWED_TYMEDS[i]) != 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            #endregion


            /* The structure FILEDESCRIPTOR mirrors the native FILEDESCRIPTORW struct.
             * In the given context, some members must be marshalled as fixed length values! */
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            private struct FILEDESCRIPTOR
            {
                /// <summary>
                /// A bitflag mask  ControlFlag
                /// </summary>
                public UInt32 dwFlags;
                public Guid clsid;
                /// <summary>
                /// Size and Point each hold two 32-bit ints, the same layout as the native size and
                /// point fields.
                /// </summary>
                public Size sizel;
                public Point pointl;
                public uint dwFileAttributes;
                public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
                public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
                public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
                public UInt32 nFileSizeHigh;
                public UInt32 nFileSizeLow;
                /// <summary>
                /// The name is marshaled into a fixed 260-character inline buffer, so longer names
                /// are cut by the marshaler.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string cFileName;
            }

            /// <summary>
            /// Opens a fresh download stream for the item at FileNumber. A null list or an index
            /// past the end returns null.
            /// </summary>
            private Stream GetFileContents(ListePJ.SelectedItem[] SelectedItems, int FileNumber)
            {
                if (SelectedItems != null && FileNumber < SelectedItems.Length)
                {
                    // The stream reads from the attachment itself, so the file's data is produced
                    // while the drop target reads.
                    return new AttachmentDownloadStream(m_SelectedItems[FileNumber].Attachment);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Native methods from the Win32- API, need for Drag- methods.
        /// </summary>
        public class NativeMethods
        {
            /*
             * Necessary declarations for drag-drop:
             * Some Windows- constants and string constants:
             */
            // real, native Windows clipboard format strings to be queried 
            public const string CFSTR_PREFERREDDROPEFFECT = "Preferred DropEffect";
            /// <summary>
            /// Clipboard format names that PrepareDrag registers and that CustomDataObject.GetData
            /// compares against, ignoring case.
            /// </summary>
            public const string CFSTR_PERFORMEDDROPEFFECT = "Performed DropEffect";
            public const string CFSTR_FILEDESCRIPTORW = "FileGroupDescriptorW";
            public const string CFSTR_FILECONTENTS = "FileContents";
            // native win32- constants
            public const int FD_CLSID = 0x1;
            public const int FD_SIZEPOINT = 0x2;
            public const int FD_ATTRIBUTES = 0x4;
            public const int FD_CREATETIME = 0x8;
            public const int FD_ACCESSTIME = 0x10;
            /// <summary>
            /// Descriptor flags. GetFileDescriptor combines PROGRESSUI, WRITESTIME and FILESIZE.
            /// </summary>
            public const int FD_WRITESTIME = 0x20;
            public const int FD_FILESIZE = 0x40;
            public const int FD_PROGRESSUI = 0x4000;
            public const int FD_LINKUI = 0x8000;
            /// <summary>
            /// Allocation flags combined in the COM GetData for the HGLOBAL medium.
            /// </summary>
            public const int GMEM_MOVEABLE = 0x0002;
            public const int GMEM_ZEROINIT = 0x0040;
            public const int GHND = (GMEM_MOVEABLE | GMEM_ZEROINIT);
            public const int GMEM_DDESHARE = 0x2000;
            /// <summary>
            /// HRESULT thrown through Marshal.ThrowExceptionForHR when no requested medium is
            /// supported.
            /// </summary>
            public const int DV_E_TYMED = -2147221399;


            /// <summary>
            /// Returns zero on failure, which the COM GetData turns into an OutOfMemoryException.
            /// </summary>
            [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
            public static extern IntPtr GlobalAlloc(int uFlags, int dwBytes);
            /// <summary>
            /// Releases the HGLOBAL medium when GetDataHere throws.
            /// </summary>
            [DllImport("kernel32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
            public static extern IntPtr GlobalFree(HandleRef
                handle);
        }
    }

}
