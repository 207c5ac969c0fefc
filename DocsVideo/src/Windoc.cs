/*
 * Searches a database of help videos by keyword, lists the hits by category in a tree and plays
 * the selected one. QueryHelp scores videos with weighted SQL queries in background processing,
 * then loads their details into _ListVideosCategories; the completion handler turns these into
 * tree nodes, and AfterSelect later reads them back. After the first search completes, the window
 * once merges videos.xml catalogues from CD or removable drives, DossiersVideos and AdresseVideos.
 * It drops entries not newer than the database rows, sends the rest to the replicator and searches
 * again.
 */
using System.Collections.Generic;
using System;
using System.IO;
using ObnoTor;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using LienSGBDM;
using RepGestionBase.Replication;
using TemplateObjet;
using RepGestionSQL;
using System.Net;
using System.Net.Cache;
using RepCommon;
using DesignProgress;
using LoadResources;

namespace DocsVideo
{

	public class Windoc : VForm
	{
		#region Private members
		private System.ComponentModel.IContainer components;
		private MelnoBex.VTextBox vTextBoxKeyword;
		private MelnoBex.VTreeView vTreeView1;
		private MelnoBex.VButton vButtonOk;
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
		private MelnoBex.VLabel vLabelNomVid1;
		private MelnoBex.VLabel vLabelNomVid2;
		private MelnoBex.VLabel vLabelDesc1;
		private MelnoBex.VLabel vLabelDesc2;
		private MelnoBex.VLabel vLabelDuree2;
		private MelnoBex.VLabel vLabelDuree1;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VLabel vLabelNiveau2;
		private MelnoBex.VLabel vLabelNiveau1;
		private MelnoBex.VSplitContainer vSplitContainer1;
		private MelnoBex.VLabel vLabelListe;
		private DesignProgress.VPanelWaiter vPanelWaiter1;
		private MelnoBex.VLabel vLabelVideoUpdate;
		/// <summary>
		/// Set by QueryHelp when at least one keyword query was built. When true, the completion
		/// handler toggles each category node open so hits are visible at once.
		/// </summary>
		private bool _bISearching;
		/// <summary>
		/// Ensures the update pass starts only after the first search of this window completes,
		/// never on later searches.
		/// </summary>
		private bool _bUpdatedOnlyOnce;
		/// <summary>
		/// One search hit keyed by video number. Points sums the weights of every query that
		/// returned it, and Attributes is replaced once the details query has read the video's row.
		/// </summary>
		private class FoundVideo
		{
			public readonly string NoVideo = "";
			public int Points;
			public VideoAttributes Attributes = new VideoAttributes();

			public FoundVideo(string NoVideo, int Points)
			{
				this.NoVideo = NoVideo;
				this.Points = Points;
			}

			/// <summary>
			/// Higher points come first and ties go by name. For example, 5 points sorts before 3,
			/// and two videos with 4 points are ordered alphabetically by Nom.
			/// </summary>
			public static int SorterByPoints(FoundVideo a, FoundVideo b)
			{
				if (a.Points == b.Points)
				{
					return a.Attributes.Nom.CompareTo(b.Attributes.Nom);
				}
				else if (a.Points > b.Points)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			}
		}

		private class VideoByCategory
		{
			/// <summary>
			/// A category scores as its best video, e.g. videos with 3, 6 and 1 points give 6; an
			/// empty list gives 0. The value is computed on first read and cached in _points, where
			/// -1 means not yet computed.
			/// </summary>
			public int Points
			{
				get
				{
					if (_points < 0)
					{
						int MaxPoints = 0;

						foreach (FoundVideo fVideo in FoundedVideos)
						{
							if (fVideo.Points > MaxPoints)
							{
								MaxPoints = fVideo.Points;
							}
						}

						_points = MaxPoints;
					}

					return _points;
				}
			}
			private int _points = -1;
			public string No_Category = "";
			public string CategoryTitle = "";
			public List<FoundVideo> FoundedVideos = new List<FoundVideo>();

			public void Sort()
			{
				FoundedVideos.Sort(FoundVideo.SorterByPoints);
			}

			/// <summary>
			/// Orders categories by best video score, highest first, then by title, so the category
			/// holding the strongest hit heads the tree.
			/// </summary>
			public static int SorterByPoints(VideoByCategory a, VideoByCategory b)
			{
				if (a.Points == b.Points)
				{
					return a.CategoryTitle.CompareTo(b.CategoryTitle);
				}
				else if (a.Points > b.Points)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			}
		}

		/// <summary>
		/// Context shared by the two reader passes of a search. searchVids_DatasTraitment fills the
		/// scores, then getVids_DatasTraitment attaches attributes to the same FoundVideo objects.
		/// </summary>
		private class SearchVideo
		{
			public Dictionary<string, FoundVideo> FoundVideos = new Dictionary<string, FoundVideo>();
		}

		/// <summary>
		/// Keyed by category number. It is cleared at the start of each search in background
		/// processing, filled by getVids_DatasTraitment, and read by AfterSelect to find the
		/// selected video.
		/// </summary>
		Dictionary<string, VideoByCategory> _ListVideosCategories = new Dictionary<string, VideoByCategory>();

		/// <summary>
		/// Address of the videos on the web: its videos.xml catalogue and the videos themselves
		/// (setting: another server can be named here, such as a server of this machine).
		/// </summary>
		public static string AdresseVideos = "http://media.example/videos/";

		/// <summary>
		/// Folders whose videos.xml catalogue is read besides the Videos folder of the CD and
		/// removable drives (setting).
		/// </summary>
		public static List<string> DossiersVideos = new List<string>();
		#endregion Private members

		#region Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Windoc));
			this.vTextBoxKeyword = new MelnoBex.VTextBox();
			this.vTreeView1 = new MelnoBex.VTreeView();
			this.vButtonOk = new MelnoBex.VButton();
			this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
			this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
			this.vLabelNomVid1 = new MelnoBex.VLabel();
			this.vLabelNomVid2 = new MelnoBex.VLabel();
			this.vLabelDesc1 = new MelnoBex.VLabel();
			this.vLabelDesc2 = new MelnoBex.VLabel();
			this.vLabelDuree2 = new MelnoBex.VLabel();
			this.vLabelDuree1 = new MelnoBex.VLabel();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vLabelNiveau2 = new MelnoBex.VLabel();
			this.vLabelNiveau1 = new MelnoBex.VLabel();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vLabelListe = new MelnoBex.VLabel();
			this.vPanelWaiter1 = new DesignProgress.VPanelWaiter();
			this.vLabelVideoUpdate = new MelnoBex.VLabel();
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
			this.vGroupBox1.SuspendLayout();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vTextBoxKeyword
			// 
			this.vTextBoxKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxKeyword.ForceColor = false;
			this.vTextBoxKeyword.Location = new System.Drawing.Point(8, 3);
			this.vTextBoxKeyword.Name = "vTextBoxKeyword";
			this.vTextBoxKeyword.Size = new System.Drawing.Size(214, 20);
			this.vTextBoxKeyword.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTextBoxKeyword, "");
			// 
			// vTreeView1
			// 
			this.vTreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vTreeView1.Location = new System.Drawing.Point(8, 51);
			this.vTreeView1.Name = "vTreeView1";
			this.vTreeView1.Size = new System.Drawing.Size(296, 422);
			this.vTreeView1.TabIndex = 3;
			this.vToolTip.SetToolTip(this.vTreeView1, "");
			this.vTreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.vTreeView1_AfterSelect);
			// 
			// vButtonOk
			// 
			this.vButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonOk.IconSize = 32;
			this.vButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonOk.ImageFromIconPack = "filtre";
			this.vButtonOk.Location = new System.Drawing.Point(228, 0);
			this.vButtonOk.MultiLineLabel = true;
			this.vButtonOk.Name = "vButtonOk";
			this.vButtonOk.Size = new System.Drawing.Size(77, 23);
			this.vButtonOk.TabIndex = 1;
			this.vButtonOk.Text = "Chercher";
			this.vToolTip.SetToolTip(this.vButtonOk, "");
			this.vButtonOk.UseVisualStyleBackColor = true;
			this.vButtonOk.Click += new System.EventHandler(this.vButtonOk_Click);
			// 
			// axWindowsMediaPlayer1
			// 
			this.axWindowsMediaPlayer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.axWindowsMediaPlayer1.Enabled = true;
			this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(9, 119);
			this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
			this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
			this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(640, 348);
			this.axWindowsMediaPlayer1.TabIndex = 7;
			this.vToolTip.SetToolTip(this.axWindowsMediaPlayer1, "");
			this.axWindowsMediaPlayer1.Visible = false;
			// 
			// vButtonTemplate1
			// 
			this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplate1.IconSize = 32;
			this.vButtonTemplate1.Image = null;
			this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplate1.ImageFromIconPack = "Fermer";
			this.vButtonTemplate1.Location = new System.Drawing.Point(903, 491);
			this.vButtonTemplate1.MultiLineLabel = true;
			this.vButtonTemplate1.Name = "vButtonTemplate1";
			this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplate1.TabIndex = 1;
			this.vButtonTemplate1.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonTemplate1, "Ferme la fenêtre");
			this.vButtonTemplate1.UseVisualStyleBackColor = true;
			this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
			// 
			// vLabelNomVid1
			// 
			this.vLabelNomVid1.AutoSize = true;
			this.vLabelNomVid1.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNomVid1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNomVid1.Location = new System.Drawing.Point(6, 22);
			this.vLabelNomVid1.Name = "vLabelNomVid1";
			this.vLabelNomVid1.Size = new System.Drawing.Size(40, 13);
			this.vLabelNomVid1.TabIndex = 9;
			this.vLabelNomVid1.Text = "Video :";
			this.vToolTip.SetToolTip(this.vLabelNomVid1, "");
			// 
			// vLabelNomVid2
			// 
			this.vLabelNomVid2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelNomVid2.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNomVid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.vLabelNomVid2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNomVid2.Location = new System.Drawing.Point(63, 22);
			this.vLabelNomVid2.Name = "vLabelNomVid2";
			this.vLabelNomVid2.Size = new System.Drawing.Size(434, 13);
			this.vLabelNomVid2.TabIndex = 10;
			this.vLabelNomVid2.Text = "-";
			this.vToolTip.SetToolTip(this.vLabelNomVid2, "");
			// 
			// vLabelDesc1
			// 
			this.vLabelDesc1.AutoSize = true;
			this.vLabelDesc1.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDesc1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDesc1.Location = new System.Drawing.Point(6, 68);
			this.vLabelDesc1.Name = "vLabelDesc1";
			this.vLabelDesc1.Size = new System.Drawing.Size(66, 13);
			this.vLabelDesc1.TabIndex = 11;
			this.vLabelDesc1.Text = "Description :";
			this.vToolTip.SetToolTip(this.vLabelDesc1, "");
			// 
			// vLabelDesc2
			// 
			this.vLabelDesc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelDesc2.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDesc2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDesc2.Location = new System.Drawing.Point(78, 68);
			this.vLabelDesc2.Name = "vLabelDesc2";
			this.vLabelDesc2.Size = new System.Drawing.Size(571, 48);
			this.vLabelDesc2.TabIndex = 12;
			this.vLabelDesc2.Text = "-";
			this.vToolTip.SetToolTip(this.vLabelDesc2, "");
			// 
			// vLabelDuree2
			// 
			this.vLabelDuree2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelDuree2.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDuree2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDuree2.Location = new System.Drawing.Point(563, 22);
			this.vLabelDuree2.Name = "vLabelDuree2";
			this.vLabelDuree2.Size = new System.Drawing.Size(86, 13);
			this.vLabelDuree2.TabIndex = 14;
			this.vLabelDuree2.Text = "-";
			this.vToolTip.SetToolTip(this.vLabelDuree2, "");
			// 
			// vLabelDuree1
			// 
			this.vLabelDuree1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelDuree1.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDuree1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDuree1.Location = new System.Drawing.Point(503, 22);
			this.vLabelDuree1.Name = "vLabelDuree1";
			this.vLabelDuree1.Size = new System.Drawing.Size(54, 13);
			this.vLabelDuree1.TabIndex = 13;
			this.vLabelDuree1.Text = "Durée :";
			this.vToolTip.SetToolTip(this.vLabelDuree1, "");
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vLabelDesc2);
			this.vGroupBox1.Controls.Add(this.vLabelNiveau2);
			this.vGroupBox1.Controls.Add(this.vLabelNiveau1);
			this.vGroupBox1.Controls.Add(this.vLabelNomVid1);
			this.vGroupBox1.Controls.Add(this.axWindowsMediaPlayer1);
			this.vGroupBox1.Controls.Add(this.vLabelNomVid2);
			this.vGroupBox1.Controls.Add(this.vLabelDuree2);
			this.vGroupBox1.Controls.Add(this.vLabelDesc1);
			this.vGroupBox1.Controls.Add(this.vLabelDuree1);
			this.vGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGroupBox1.Enabled = false;
			this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(655, 473);
			this.vGroupBox1.TabIndex = 17;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Vidéo sélectionnée";
			this.vToolTip.SetToolTip(this.vGroupBox1, "");
			// 
			// vLabelNiveau2
			// 
			this.vLabelNiveau2.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNiveau2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNiveau2.Location = new System.Drawing.Point(66, 41);
			this.vLabelNiveau2.Name = "vLabelNiveau2";
			this.vLabelNiveau2.Size = new System.Drawing.Size(185, 13);
			this.vLabelNiveau2.TabIndex = 18;
			this.vLabelNiveau2.Text = "-";
			this.vToolTip.SetToolTip(this.vLabelNiveau2, "");
			// 
			// vLabelNiveau1
			// 
			this.vLabelNiveau1.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNiveau1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNiveau1.Location = new System.Drawing.Point(6, 41);
			this.vLabelNiveau1.Name = "vLabelNiveau1";
			this.vLabelNiveau1.Size = new System.Drawing.Size(54, 13);
			this.vLabelNiveau1.TabIndex = 17;
			this.vLabelNiveau1.Text = "Niveau :";
			this.vToolTip.SetToolTip(this.vLabelNiveau1, "");
			// 
			// vSplitContainer1
			// 
			this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
			this.vSplitContainer1.Name = "vSplitContainer1";
			// 
			// vSplitContainer1.Panel1
			// 
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vLabelListe);
			this.vSplitContainer1.Panel1.Controls.Add(this.vTextBoxKeyword);
			this.vSplitContainer1.Panel1.Controls.Add(this.vTreeView1);
			this.vSplitContainer1.Panel1.Controls.Add(this.vButtonOk);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
			// 
			// vSplitContainer1.Panel2
			// 
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBox1);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
			this.vSplitContainer1.Size = new System.Drawing.Size(966, 473);
			this.vSplitContainer1.SplitterDistance = 307;
			this.vSplitContainer1.TabIndex = 0;
			this.vSplitContainer1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer1, "");
			// 
			// vLabelListe
			// 
			this.vLabelListe.AutoSize = true;
			this.vLabelListe.BackColor = System.Drawing.Color.Transparent;
			this.vLabelListe.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelListe.Location = new System.Drawing.Point(5, 33);
			this.vLabelListe.Name = "vLabelListe";
			this.vLabelListe.Size = new System.Drawing.Size(133, 13);
			this.vLabelListe.TabIndex = 2;
			this.vLabelListe.Text = "Liste des vidéos trouvées :";
			this.vToolTip.SetToolTip(this.vLabelListe, "");
			// 
			// vPanelWaiter1
			// 
			this.vPanelWaiter1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vPanelWaiter1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanelWaiter1.Location = new System.Drawing.Point(12, 491);
			this.vPanelWaiter1.Name = "vPanelWaiter1";
			this.vPanelWaiter1.ShowProgress = true;
			this.vPanelWaiter1.Size = new System.Drawing.Size(30, 23);
			this.vPanelWaiter1.TabIndex = 2;
			this.vPanelWaiter1.Title = "";
			this.vToolTip.SetToolTip(this.vPanelWaiter1, "");
			// 
			// vLabelVideoUpdate
			// 
			this.vLabelVideoUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vLabelVideoUpdate.AutoSize = true;
			this.vLabelVideoUpdate.BackColor = System.Drawing.Color.Transparent;
			this.vLabelVideoUpdate.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelVideoUpdate.Location = new System.Drawing.Point(48, 496);
			this.vLabelVideoUpdate.Name = "vLabelVideoUpdate";
			this.vLabelVideoUpdate.Size = new System.Drawing.Size(224, 13);
			this.vLabelVideoUpdate.TabIndex = 3;
			this.vLabelVideoUpdate.Text = "Recherche des dernières vidéos disponibles...";
			this.vToolTip.SetToolTip(this.vLabelVideoUpdate, "");
			// 
			// Windoc
			// 
			this.AcceptButton = this.vButtonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(990, 526);
			this.Controls.Add(this.vLabelVideoUpdate);
			this.Controls.Add(this.vPanelWaiter1);
			this.Controls.Add(this.vSplitContainer1);
			this.Controls.Add(this.vButtonTemplate1);
			this.Name = "Windoc";
			this.Text = "Documentation videos";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox1.PerformLayout();
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel1.PerformLayout();
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region Constructors
		/// <summary>
		/// The update indicator stays hidden until LookForUpdates shows it. The first search waits
		/// for Shown so the window is visible while it runs.
		/// </summary>
		public Windoc()
		{
			InitializeComponent();

			HideUpdateControls();
			Shown += Windoc_Shown;
		}

		private void Windoc_Shown(object sender, EventArgs e)
		{
			vTextBoxKeyword.Focus();
			QueryHelp();
		}
		#endregion Constructors

		#region Update
		/// <summary>
		/// Merges one catalogue into vidToUpdate by filename, where a later catalogue replaces an
		/// earlier entry. Sources are read as drives, then folders, then the web, so the web copy
		/// of a video wins. A null load leaves the map unchanged.
		/// </summary>
		private void ManageUpdates(StreamReader videoFile, Dictionary<string, VideoAttributes> vidToUpdate)
		{
			VideoAttributeFile vidAttributes = null;

			vidAttributes = TemplateObjet.SerializableXml<VideoAttributeFile>.LoadFromXML(videoFile);

			if (vidAttributes != null)
			{
				foreach (VideoAttributes vidAtt in vidAttributes.VideosAttributes)
				{
					if (vidToUpdate.ContainsKey(vidAtt.Filename))
					{
						vidToUpdate[vidAtt.Filename] = vidAtt;
					}
					else
					{
						vidToUpdate.Add(vidAtt.Filename, vidAtt);
					}
				}
			}
		}

		/// <summary>
		/// Shows the waiting panel and label, then reads catalogues and writes updates in the
		/// background. Completion hides them and reruns QueryHelp so newly added videos appear.
		/// </summary>
		private void LookForUpdates()
		{
			ShowUpdateControls();

			Traitment getUpdatesTraitement = new Traitment();
			getUpdatesTraitement.QuietTime = -1;
			getUpdatesTraitement.TraitmentProc += getUpdatesTraitement_TraitmentProc;
			getUpdatesTraitement.TraitmentComplete += getUpdatesTraitement_TraitmentComplete;
			getUpdatesTraitement.BeginExecute(this);
		}

		private void getUpdatesTraitement_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			HideUpdateControls();

			QueryHelp();
		}

		/// <summary>
		/// Each source has its own try/catch, so a missing file, unreadable drive or unreachable
		/// server just adds nothing and the following sources are still read.
		/// </summary>
		private void getUpdatesTraitement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			Dictionary<string, VideoAttributes> listToUpdate = new Dictionary<string, VideoAttributes>();


			foreach (DriveInfo currentDrive in DriveInfo.GetDrives())
			{
				if (currentDrive.IsReady)
				{
					if (currentDrive.DriveType == DriveType.CDRom ||
						currentDrive.DriveType == DriveType.Removable)
					{
						string directorySeparator = Convert.ToString(Path.DirectorySeparatorChar);
						string folder = currentDrive.RootDirectory + directorySeparator + "Videos";

						try
						{

							using (StreamReader vidAttributes = new StreamReader(folder + directorySeparator + "videos.xml"))
							{

								ManageUpdates(vidAttributes, listToUpdate);
							}
						}

						catch
						{
							// Nothing to do
						}
					}
				}
			}

			foreach (string folder in DossiersVideos)
			{
				try
				{
					using (StreamReader vidAttributes = new StreamReader(Path.Combine(folder, "videos.xml")))
					{
						ManageUpdates(vidAttributes, listToUpdate);
					}
				}
				catch
				{
					// Nothing to do
				}
			}

			try
			{
				WebClient webVideos = new WebClient();

				try
				{
					// The web catalogue is requested bypassing the cache so its latest version is
					// read. A failure to set the policy is ignored and the download is still
					// attempted.
					webVideos.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
				}
				catch
				{
				}

				using (StreamReader sr = new StreamReader(webVideos.OpenRead(AdresseVideos + "videos.xml"), System.Text.Encoding.UTF8))
				{
					ManageUpdates(sr, listToUpdate);
				}
			}
			catch
			{
				// Nothing to do
			}

			// The database pass removes every catalogue entry whose video already exists with an
			// equal or later date, so only new or newer videos reach the replicator.
			string reqSelect = "SELECT filename, datecreation FROM video";

			SQLDirectReader readerVids = new SQLDirectReader(SGBDM.ListeConnexions, reqSelect);
			readerVids.DatasTraitment += readerVids_DatasTraitment;
			readerVids.ContextData = listToUpdate;

			readerVids.Execute(Source);

			foreach (VideoAttributes videosToUpdate in listToUpdate.Values)
			{
				// Each remaining video becomes one instruction: its category written by label,
				// with the video row nested inside it.
				Instruction instructions = new InstInsToUpdate("video_category", new Field("libelle", videosToUpdate.Category));

				// Keywords are stored wrapped in commas, e.g. menu and print give ",menu,print,".
				// This lets the LIKE '%,word,%' query in QueryHelp match whole keywords only.
				string keywords = ",";

				foreach (string keyword in videosToUpdate.Keywords)
				{
					keywords += keyword + ",";
				}

				instructions.Instructions.Add(new InstInsToUpdate("video",
					new Field("filename", videosToUpdate.Filename),
					new Field("libelle", videosToUpdate.Nom),
					new Field("datecreation", videosToUpdate.DateCreation),
					new Field("description", videosToUpdate.Description),
					new Field("duree", videosToUpdate.Duree),
					new Field("niveau", Convert.ToInt32(videosToUpdate.Niveau)),
					new Field("keywords", keywords)));

				SGBDM.SendToReplicateur(Source, instructions);
			}
		}

		private void readerVids_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Dictionary<string, VideoAttributes> listToUpdate = (Dictionary<string, VideoAttributes>)Reader.ContextData;


			while (SqlDataResult.DataReader.Read())
			{
				// Lets a cancelled processing stop between rows.
				Reader.CancelCheck();
				string Filename = SqlDataResult.DataReader.GetString(0);
				DateTime dateBase = SqlDataResult.DataReader.GetDateTime(1);

				if (listToUpdate.ContainsKey(Filename))
				{
					// Only the day of the catalogue date is compared. A catalogue entry dated at
					// 10:00 on the same day as a database date at midnight therefore counts as not
					// newer and is dropped.
					if (new DateTime(listToUpdate[Filename].DateCreation.Year, listToUpdate[Filename].DateCreation.Month, listToUpdate[Filename].DateCreation.Day) <= dateBase)
					{
						listToUpdate.Remove(Filename);
					}
				}
			}
		}
		private void HideUpdateControls()
		{
			vPanelWaiter1.Hide();
			vLabelVideoUpdate.Hide();
		}

		private void ShowUpdateControls()
		{
			vPanelWaiter1.Show();
			vLabelVideoUpdate.Show();
		}

		#endregion Update
		/// <summary>
		/// Each query returns a constant weight with the video number: 3 for a keyword match, 2 for
		/// the title and 1 for the description. A video whose keywords and title both contain
		/// "imprimer" thus scores 5. Words are lowercased and split on space, comma, semicolon and
		/// apostrophe.
		/// </summary>
		public void QueryHelp()
		{
			ClearSelection();

			List<SQLQuery> reqUIDs = new List<SQLQuery>();
			const string preReq = "SELECT {0}, v.no_video FROM video AS v ";
			string keyWords = vTextBoxKeyword.Text;

			if (keyWords.Trim() != "")
			{
				string[] Words = keyWords.ToLower().Split(new char[] { ' ', ',', ';', '\'' });

				foreach (string word in Words)
				{
					// Consecutive separators yield empty strings, which are skipped here.
					if (word != "")
					{
						string reqVal = "'%," + word + ",%'";

						reqUIDs.Add(new SQLQuery(1, string.Format(preReq, 3) + "WHERE v.keywords LIKE " + reqVal));

						// Words of one or two characters only match exact keywords, never titles
						// or descriptions.
						if (word.Length > 2)
						{
							reqVal = "'%" + word + "%'";

							reqUIDs.Add(new SQLQuery(1, string.Format(preReq, 2) + "WHERE v.libelle ILIKE " + reqVal));
							reqUIDs.Add(new SQLQuery(1, string.Format(preReq, 1) + "WHERE v.description ILIKE " + reqVal));
						}
					}
				}
			}

			// With no usable word, a single query with UID 0 lists every video at 1 point. UID 0
			// is what sends lookVideo_TraitmentProc down its load-everything branch.
			if (reqUIDs.Count == 0)
			{
				_bISearching = false;
				reqUIDs.Add(new SQLQuery(0, string.Format(preReq, 1)));
			}
			else
			{
				_bISearching = true;
			}

			Traitment lookVideoTrait = new Traitment(LoadPack.Translate("Recherche des vidéos pouvant convenir..."));
			lookVideoTrait.Stats.AddStep(new TemplateObjet.ProgressStep(LoadResources.LoadPack.Translate("Recherche des vidéos..."), LoadResources.LoadPack.Translate("Le programme cherche dans sa base la liste des vidéos ayant un rapport avec votre question..."), false));
			lookVideoTrait.Stats.AddStep(new TemplateObjet.ProgressStep(LoadResources.LoadPack.Translate("Rapatriement des informations de vidéos..."), LoadResources.LoadPack.Translate("Le programme interroge la base de données pour rapatrier les informations sur les vidéos trouvées..."), false));
			lookVideoTrait.TraitmentProc += lookVideo_TraitmentProc;
			lookVideoTrait.TraitmentComplete += lookVideo_TraitmentComplete;

			lookVideoTrait.ContextData = reqUIDs;

			lookVideoTrait.BeginExecute(this);
		}

		/// <summary>
		/// Category nodes carry the category number and video nodes carry the filename; AfterSelect
		/// relies on both tags. On an error or a null result, the tree is left empty.
		/// </summary>
		private void lookVideo_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			vTreeView1.Nodes.Clear();


			if (Error == null)
			{
				List<VideoByCategory> oListVideos = (List<VideoByCategory>)Source.ContextReturnData;

				if (oListVideos != null)
				{
					foreach (VideoByCategory oVideoCategory in oListVideos)
					{
						TreeNode mainNode = new TreeNode(oVideoCategory.CategoryTitle);
						mainNode.Tag = oVideoCategory.No_Category;
						vTreeView1.Nodes.Add(mainNode);
						foreach (FoundVideo fValues in oVideoCategory.FoundedVideos)
						{
							TreeNode subNode = new TreeNode(fValues.Attributes.Nom);
							subNode.Tag = fValues.Attributes.Filename;
							mainNode.Nodes.Add(subNode);
						}
						if (_bISearching)
						{
							mainNode.Toggle();
						}
					}
				}
			}


			vTextBoxKeyword.Focus();
			if (!_bUpdatedOnlyOnce)
			{
				LookForUpdates();
				_bUpdatedOnlyOnce = true;
			}
		}

		/// <summary>
		/// Runs in background processing. The first pass scores videos, and the second fetches
		/// details for the scored ones and hands the sorted category list to the completion handler
		/// through ContextReturnData.
		/// </summary>
		private void lookVideo_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			SearchVideo oSearchVideo = new SearchVideo();
			List<SQLQuery> reqUIDs = (List<SQLQuery>)Source.ContextData;

			// Cleared here so categories from a previous search do not mix with the new results.
			_ListVideosCategories.Clear();

			if (reqUIDs.Count > 0)
			{
				SQLReader readerUID = new SQLReader(reqUIDs.ToArray());
				readerUID.DatasTraitment += searchVids_DatasTraitment;
				readerUID.ContextData = oSearchVideo;

				readerUID.Execute(Source);

				// Only the no-keyword query uses UID 0, so checking the first query is enough to
				// pick the branch.
				if (reqUIDs[0].UID == 0)
				{
					SQLReader readerAll = new SQLReader("SELECT v.no_video, v.filename, v.libelle, v.description, v.duree, v.niveau, v.keywords, c.no_video_category, c.libelle FROM video AS v LEFT JOIN video_category AS c ON (v.no_video_category = c.no_video_category)");
					readerAll.DatasTraitment += getVids_DatasTraitment;
					readerAll.ContextData = oSearchVideo;

					readerAll.Execute(Source);

					Source.ContextReturnData = readerAll.ContextReturnData;
				}
				else
				{
					// When no query matched, no details query runs and no result is set.
					if (oSearchVideo.FoundVideos.Count > 0)
					{
						SQLReader readerVideo = new SQLReader("SELECT v.no_video, v.filename, v.libelle, v.description, v.duree, v.niveau, v.keywords, c.no_video_category, c.libelle FROM video AS v LEFT JOIN video_category AS c ON (v.no_video_category = c.no_video_category) " +
							"WHERE v.no_video IN (" + StringSQL.GenerationIN(oSearchVideo.FoundVideos.Keys) + ")");
						readerVideo.DatasTraitment += getVids_DatasTraitment;
						readerVideo.ContextData = oSearchVideo;

						readerVideo.Execute(Source);

						Source.ContextReturnData = readerVideo.ContextReturnData;
					}
				}
			}
		}

		/// <summary>
		/// Sums points per video across all queries. For example, a video whose keywords match two
		/// searched words gets 3 + 3 = 6.
		/// </summary>
		private void searchVids_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			SearchVideo myListInfoVideos = (SearchVideo)Reader.ContextData;

			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				int Points = SqlDataResult.DataReader.GetInt32(0);
				string NoVideo = SqlDataResult.DataReader.GetString(1);

				if (myListInfoVideos.FoundVideos.ContainsKey(NoVideo))
				{
					myListInfoVideos.FoundVideos[NoVideo].Points += Points;
				}
				else
				{
					myListInfoVideos.FoundVideos.Add(NoVideo, new FoundVideo(NoVideo, Points));
				}
			}
		}

		/// <summary>
		/// Column 2 (libelle) becomes the video name and column 3 the description in the
		/// VideoAttributes built below, whatever the local names say.
		/// </summary>
		private void getVids_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			SearchVideo myListInfoVideos = (SearchVideo)Reader.ContextData;

			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				string NoVideo = SqlDataResult.DataReader.GetString(0);
				string Filename = SqlDataResult.DataReader.GetString(1);
				string Description = SqlDataResult.DataReader.GetString(2);
				string Image = SqlDataResult.DataReader.GetString(3);
				int Duree = SqlDataResult.DataReader.GetInt32(4);
				VideoAideNiveau niveau = (VideoAideNiveau)(SqlDataResult.DataReader.GetInt32(5));
				string listMots = SqlDataResult.DataReader.GetString(6);
				string NoCategory = SqlDataResult.DataReader.GetString(7);


				// A category is created the first time its number appears, with its title from
				// column 8.
				if (!_ListVideosCategories.ContainsKey(NoCategory))
				{
					VideoByCategory newObjCat = new VideoByCategory();
					newObjCat.No_Category = NoCategory;
					newObjCat.CategoryTitle = SqlDataResult.DataReader.GetString(8);
					_ListVideosCategories.Add(NoCategory, newObjCat);
				}

				// Keyword pieces of zero or one character are dropped, so ",menu,a," gives only
				// "menu".
				string[] split = listMots.Split(new char[] { ',' });
				List<string> keywords = new List<string>();
				for (int i = 0; i < split.Length; i++)
				{
					if (split[i].Length > 1)
					{
						keywords.Add(split[i]);
					}
				}

				// Only videos scored in the first pass are attached; rows for other videos are
				// skipped.
				if (myListInfoVideos.FoundVideos.ContainsKey(NoVideo))
				{
					FoundVideo oFV = myListInfoVideos.FoundVideos[NoVideo];
					oFV.Attributes = new VideoAttributes(Filename, Description, Image, Duree, niveau, keywords);
					_ListVideosCategories[NoCategory].FoundedVideos.Add(oFV);
				}
			}

			// Sorting runs at the end of each result callback, so the returned list is ordered
			// both within and across categories.
			foreach (VideoByCategory myCategory in _ListVideosCategories.Values)
			{
				Reader.CancelCheck();
				myCategory.Sort();
			}


			List<VideoByCategory> myListVideos = new List<VideoByCategory>();
			myListVideos.AddRange(_ListVideosCategories.Values);
			myListVideos.Sort(VideoByCategory.SorterByPoints);

			Reader.ContextReturnData = myListVideos;

		}

		/// <summary>
		/// Selecting a category node only clears the details panel. For a video node, the video is
		/// found by filename within its parent category.
		/// </summary>
		private void vTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Parent == null)
			{
				ClearSelection();
				return;
			}

			try
			{
				SuspendLayout();

				VideoAttributes oVideo = null;
				string NoCategory = Convert.ToString(e.Node.Parent.Tag);

				foreach (FoundVideo fValVideo in _ListVideosCategories[NoCategory].FoundedVideos)
				{
					if (fValVideo.Attributes.Filename == Convert.ToString(e.Node.Tag))
					{
						oVideo = fValVideo.Attributes;
					}
				}

				vLabelNomVid2.Text = oVideo.Nom;
				vLabelDesc2.Text = oVideo.Description;
				vLabelDuree2.Text = LoadPack.FormatDuration(oVideo.Duree);
				vLabelNiveau2.Text = TemplateObjet.EnumDescription.ReturnDescription(oVideo.Niveau);
				// With autoStart off, setting URL loads the video without playing it.
				axWindowsMediaPlayer1.settings.autoStart = false;
				axWindowsMediaPlayer1.Visible = true;
				// The search order is a videos folder beside the executable, then each ready CD or
				// removable drive, then the web address.
				string sLocalFile = Path.GetDirectoryName(Application.ExecutablePath) + "/videos/" + oVideo.Filename;
				string sFilename = "file://" + sLocalFile;

				if (!File.Exists(sLocalFile))
				{
					bool bCDRom = false;
					bool bVidExists = false;

					foreach (DriveInfo currentDrive in DriveInfo.GetDrives())
					{
						// The drive loop stops testing once a drive holds the file, so sFilename
						// keeps that drive's path.
						if (currentDrive.IsReady && !bVidExists)
						{
							if (currentDrive.DriveType == DriveType.CDRom ||
								currentDrive.DriveType == DriveType.Removable)
							{
								bCDRom = true;
								string sDriveFile = currentDrive.RootDirectory + "/videos/" + oVideo.Filename;
								sFilename = "file://" + sDriveFile;
								bVidExists = File.Exists(sDriveFile);
							}
						}
					}

					// With no such drive, or none holding the file, playback falls back to
					// AdresseVideos plus the filename.
					if (!bCDRom || (bCDRom && !bVidExists))
					{
						sFilename = AdresseVideos + oVideo.Filename;

					}
				}

				axWindowsMediaPlayer1.URL = sFilename;

				vGroupBox1.Enabled = true;
			}
			finally
			{
				ResumeLayout();
			}
		}

		private void vButtonOk_Click(object sender, EventArgs e)
		{
			QueryHelp();
		}

		/// <summary>
		/// Restores the "-" placeholders, empties the player URL, hides the player and disables the
		/// details group until a video is picked.
		/// </summary>
		private void ClearSelection()
		{
			try
			{
				SuspendLayout();

				vLabelNomVid2.Text = "-";
				vLabelDesc2.Text = "-";
				vLabelDuree2.Text = "-";
				vLabelNiveau2.Text = "-";
				axWindowsMediaPlayer1.URL = "";
				axWindowsMediaPlayer1.Visible = false;
				vGroupBox1.Enabled = false;
			}
			finally
			{
				ResumeLayout();
			}
		}

		private void vButtonTemplate1_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
