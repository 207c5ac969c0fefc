/*
 * Displays a single picture that the user can set by dropping one file onto the control, that the
 * application can load from a path, and that the context menu can clear. Dropped and loaded images
 * go through MetierMsgAttachement.RetailImg with Commun.MaxImage. The Picture setter then keeps
 * that result and shows a second RetailImg copy built from the control's smaller side. Every
 * Picture assignment, clearing included, raises DataChanged.
 */
using System;
using System.Collections.Generic;
using MelnoBex;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RepGestionBase.Utilitaire.IMessage;

namespace GestionVte.Tactile
{
    /// <summary>
    /// Zone contenant une image.
    /// Pour supprimer l'image il suffit de faire un click droit et de supprimer.
    /// </summary>
    sealed class PanelImage : MelnoBex.VPictureBox, IHotModifiableCtrl
    {
        #region Variables ...
        private bool _bDragOut;
        private VContextMenu vContext;
        private VMenuItem vmSupImage;
        /// <summary>
        /// Holds the image as assigned, while the base Image property holds the displayed copy
        /// derived from it.
        /// </summary>
        private Image _Picture;



        public Image Picture
        {
            get
            {
                return _Picture;
            }
            set
            {
                _Picture = value;
                // For a 120 by 80 control the displayed copy is built with 80; null skips
                // RetailImg and clears the display.
                if (_Picture != null)
                    Image = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(_Picture, Math.Min(Width, Height));
                else
                    Image = _Picture;
                // Raised on every assignment, even when the same value is set again.
                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        public PanelImage()
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates vContext and vmSupImage.
            this.ContextMenu = vContext;
            vmSupImage.Click += new EventHandler(vmSupImage_Click);
        }

        void vmSupImage_Click(object sender, EventArgs e)
        {
            // Going through the setter clears the display and raises DataChanged.
            Picture = null;
        }

        #region Code généré par le concepteur
        private void InitializeComponent()
        {
            vContext = new MelnoBex.VContextMenu();
            vmSupImage = new MelnoBex.VMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // vContext
            // 
            vContext.ColorBar = System.Drawing.SystemColors.Highlight;
            vContext.IconMenu = null;
            vContext.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vmSupImage});
            // 
            // vmSupImage
            // 
            this.vmSupImage.Image = null;
            this.vmSupImage.ImageFromIconPack = null;
            this.vmSupImage.Index = 0;
            this.vmSupImage.OwnerDraw = true;
            this.vmSupImage.Text = "Supprimer l\'image";
            // 
            // PanelImage
            // 
            AllowDrop = true;
            this.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PanelImage_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.PanelImage_DragEnter);
            this.DragLeave += new System.EventHandler(this.PanelImage_DragLeave);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        
        private void PanelImage_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            EndDragDrop();
            if (_bDragOut)
                return;
            string NomComplet;
            // The file is opened again here because the image read in DragEnter is not kept.
            Image ImgFromDragDrop = GetImageFromDragDrop(e, out NomComplet);
            if (ImgFromDragDrop != null)
            {
                lock (this)
                {
                    this.Picture = MetierMsgAttachement.RetailImg(ImgFromDragDrop, Commun.MaxImage);
                }
            }
        }

        private void PanelImage_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // None is the default, so a drag that yields no image is refused.
            e.Effect = DragDropEffects.None;

            string NomComplet;
            Image ImgFromDragDrop = GetImageFromDragDrop(e, out NomComplet);
            if (ImgFromDragDrop != null)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
        }

        private void PanelImage_DragLeave(object sender, EventArgs e)
        {
            EndDragDrop();
        }

        /// <summary>
		/// Terminaison du processus de drag and drop.
		/// </summary>
		private void EndDragDrop()
		{
		}
        #endregion

        private Image GetImageFromDragDrop(DragEventArgs e, out string FilenameSent)
        {
            Image img = null;
            FilenameSent = "";
            try
            {
                // Only drags whose source permits copying are read.
                if ((e.AllowedEffect & DragDropEffects.Copy) > 0)
                {
                    Array tabstr = e.Data.GetData("FileDrop") as Array;
                    if (tabstr != null)
                    {
                        // Exactly one dropped file is accepted, so several files yield null; a
                        // file Image.FromFile cannot read throws, and the catch turns that into
                        // null.
                        if (tabstr.Length == 1 && tabstr.GetValue(0) is String)
                        {
                            string tmpStr = ((String[])tabstr)[0];
                            FilenameSent = tmpStr;
                            img = Image.FromFile(tmpStr);
                        }
                    }
                }
            }
            catch { ;}
            return img;
        }

        #region requete de l'application
        public void LectureFile(string Filename)
        {
            try
            {
                // A missing or unreadable file leaves the current picture unchanged and raises no
                // DataChanged.
                Image img = Image.FromFile(Filename);
                this.Picture = MetierMsgAttachement.RetailImg(img, Commun.MaxImage);
            }
            catch {; }
        }
        #endregion

        #region Default event implement IHotModifiableCtrl
        [Browsable(true), Description("Evénement produit lorsque la valeur principale du contrôle change"), Category("Rensaren Event")]
        public event EventHandler DataChanged;

        public void SelectToCorrect()
        {
        }

        /// <summary>
        /// Lets callers raise DataChanged without changing the picture.
        /// </summary>
        public void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }
        #endregion
    }
}
