using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace SqlPhotosCollection
{
    /// <summary>
    /// Formulaire pour la visualisation des photos en plein écran et en HD
    /// </summary>
internal class PhotoZoomForm : Form 
{
	/// <summary>
	/// Stays null when the designer constructor is used; no Shown handler is attached in that case,
	/// so the scaling step never reads it.
	/// </summary>
	Image       Img = null;
						/// <summary>Designer variable</summary>
	private System.ComponentModel.IContainer components;
	private MelnoBex.VPictureBox vPictureBox1;

	/// <summary>Créer un nouveau formulaire (Designer)</summary>
    public PhotoZoomForm()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }

	/// <summary>Créer un nouveau formulaire</summary>
    public PhotoZoomForm(Image Img)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
		this.Img = Img;
		// Sizing waits for Shown because only then does the anchored picture box report its final
		// width and height for scaling.
		Shown += new EventHandler(PhotoZoomForm_Shown);
    }

	/// <summary>Affichage du formulaire</summary>
	private void PhotoZoomForm_Shown(object sender, EventArgs e)
	{
		// Calcul de la taille maximum de l'écran
		Rectangle Taille = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
		// Shrinks the primary screen by 16 pixels on each side, e.g. 1920x1080 at 0,0 becomes
		// 1888x1048 at 16,16, leaving a border around the photo.
		Taille.Width -= 32;
		Taille.Height -= 32;
		Taille.X += 16;
		Taille.Y += 16;
		// Set explicitly because the designer start position would otherwise choose its own
		// bounds.
		Top		= Taille.Top;
		Left	= Taille.Left;
		Width	= Taille.Width;
		Height	= Taille.Height;

		// The picture box is anchored on all four sides, so after the resize it is about two
		// pixels smaller than the form, and the photo is scaled to that area.
		vPictureBox1.Image = Diaporama.GetScaledImg(Img, vPictureBox1.Width, vPictureBox1.Height);
	}
	
	/// <summary>Fermeture du formulaire</summary>
	private void PhotoZoomForm_Click(object sender, EventArgs e)
	{
		// Clicking the black margin outside the photo also closes the window.
		Close();
	}

	/// <summary>Fermeture du formulaire par clic sur la photo</summary>
	private void vPictureBox1_Click(object sender, EventArgs e)
	{
		Close();
	}
 
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			this.vPictureBox1 = new MelnoBex.VPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// vPictureBox1
			// 
			this.vPictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vPictureBox1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.vPictureBox1.ImageFromIconPack = null;
			this.vPictureBox1.Location = new System.Drawing.Point(1, 1);
			this.vPictureBox1.Name = "vPictureBox1";
			this.vPictureBox1.Size = new System.Drawing.Size(238, 238);
			this.vPictureBox1.TabIndex = 0;
			this.vPictureBox1.TabStop = false;
			this.vPictureBox1.Click += new System.EventHandler(this.vPictureBox1_Click);
			// 
			// PhotoZoomForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 240);
			this.Controls.Add(this.vPictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhotoZoomForm";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "PhotoZoomForm";
			this.TopMost = true;
			this.Click += new System.EventHandler(this.PhotoZoomForm_Click);
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).EndInit();
			this.ResumeLayout(false);

	}
	#endregion

	
}



	/// <summary>Arguments d'événement de sauvegarde d'une séquence de photos</summary>
	public class EventArgsSequencePhoto : System.EventArgs 
	{
		/// <summary>Indique si plusieurs photos sont gérées</summary>
		public bool MultiPhoto=false;

		/// <summary>Numero de sequence des photos</summary>
        public string No_SequencePhoto="";

		/// <summary>Critère à sauvegarder</summary>
        public string No_Reference = "";

		/// <summary>Créer des arguments vides</summary>
        public EventArgsSequencePhoto() { }

		/// <summary>Créer des arguments avec séquence et référence</summary>
        public EventArgsSequencePhoto(string No_SequencePhoto, string No_Reference)
        {
				this.No_SequencePhoto	=No_SequencePhoto;
				this.No_Reference		=No_Reference;
		}

		/// <summary>Créer des arguments avec séquence, référence et mode multi-photos</summary>
        public EventArgsSequencePhoto(string No_SequencePhoto, string No_Reference, bool MultiPhoto)
        {
				// Overloads exist so that MultiPhoto keeps its default false when it is not given.
				this.No_SequencePhoto	=No_SequencePhoto;
				this.No_Reference		=No_Reference;
				this.MultiPhoto			=MultiPhoto;
		}
}
}
