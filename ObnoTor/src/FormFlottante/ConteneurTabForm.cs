/*
 * Tab control whose pages belong to TabForm entries kept in a TabForms collection that holds a
 * reference back to this control. A click on a small area at a tab's top-left closes that page and
 * drops its TabForm, if the entry allows closing. Each selection change republishes the last
 * published context control, so every TabForm learns whether it is the one shown. Publishing and
 * returning controls both lock the collection while walking it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;

namespace ObnoTor.FormFlottante
{
    public class ConteneurTabForm : MelnoBex.VTabControl
    {
        /// <summary>
        /// While true, PublishContextChanged notifies nobody.
        /// </summary>
        internal bool _Fermeture;
        public ImageList ImageListTabForm;
        private IContainer components;
        private TabForms _TabForms ;
        /// <summary>
        /// The last control published, kept so a tab switch can send it again.
        /// </summary>
        private Control _LastUpdatingControl;
        [Browsable(false)]
        public TabForms TabForms
        {
            get
            {
                return _TabForms;
            }
        }


        public ConteneurTabForm() 
            :base()
        {
            _TabForms  = new TabForms(this);
            InitializeComponent();
            // Adding order fixes the image indices: the first image at 0, the second at 1.
            this.ImageListTabForm.Images.Add(LoadResources.LoadPack.Images("Attachment"));
            this.ImageListTabForm.Images.Add(LoadResources.LoadPack.Images("Annuler"));
            
            this.MouseClick+= new MouseEventHandler(ConteneurTabForm_MouseClick);
        }

        private void ConteneurTabForm_MouseClick(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            foreach(TabForm  TF in this.TabForms)
            {
                try
                {
                    if (TF.CanCloseTab)
                    {
                        int indexOf = this.TabPages.IndexOf(TF._TabPageInsert);
                        if (indexOf >= 0)
                        {
                            // Close area: a 16×16 square offset by (8,2) from the tab's corner. A
                            // tab at (100,0) gives x 108–123 and y 2–17. The loop breaks right
                            // after removal because the collection being enumerated has just
                            // changed.
                            Rectangle rect = this.GetTabRect(indexOf);
                            rect.Offset(8, 2);
                            rect.Width = 16;
                            rect.Height = 16;
                            if (rect.Contains(p))
                            {
                                this.TabPages.Remove(TF._TabPageInsert);
                                this.TabForms.Remove(TF);
                                break;
                            }
                        }

                    }
                }
                catch 
                {
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The context is republished before the base raises SelectedIndexChanged, so handlers
            // of that event see TabForms already told which page is shown.
            if (_LastUpdatingControl != null)
                this.PublishContextChanged(_LastUpdatingControl);
            base.OnSelectedIndexChanged (e);                
        }
        public void PublishContextChanged(System.Windows.Forms.Control Control)
        {
            if (this._Fermeture == false )
            {
                lock (this._TabForms)
                {
                    // Mono keeps a SelectedIndex of 0 set before any page exists (Windows answers -1 once
                    // the handle exists), and its SelectedTab then throws: no page is no selected page.
                    foreach (TabForm tabf in this._TabForms)
                        tabf.ContextControlChanged(Control, (tabf._DansBaladeuse || (tabf._TabPageInsert == (base.TabCount > 0 ? base.SelectedTab : null))));
                    this._LastUpdatingControl = Control;
                }
            }
        }
        /// <summary>
        /// Asks each TabForm to give the control back, under the same lock as publishing.
        /// </summary>
        public void ReturnControls(Control Control)
		{
            lock (this._TabForms )
            {
                foreach (TabForm tabf in this._TabForms )
                    tabf.ReturnControl(Control);
            }
		} 

     
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ImageListTabForm = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // ImageListTabForm
            // 
            this.ImageListTabForm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImageListTabForm.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageListTabForm.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList = this.ImageListTabForm;
            this.ResumeLayout(false);
        }
    }
}
