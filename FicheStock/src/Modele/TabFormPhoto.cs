/*
 * Shows a photo list that follows the criteria of the nearest enclosing ParamModeleModif,
 * rebuilding it on load and whenever that container raises its change event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObnoTor;

namespace FicheStock.Modele
{
    public class TabFormPhoto : ObnoTor.FormFlottante.TabForm
    {
        private System.ComponentModel.IContainer components;
        private ListePhoto listePhoto1;

        public TabFormPhoto()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listePhoto1 = new ListePhoto();
            this.SuspendLayout();
            // 
            // listePhoto1
            // 
            this.listePhoto1.Dock = DockStyle.Fill;
            this.listePhoto1.Location = new Point(0, 0);
            this.listePhoto1.Name = "listePhoto1";
            this.listePhoto1.Size = new Size(573, 345);
            this.listePhoto1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.listePhoto1, "");
            // 
            // TabFormPhoto
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listePhoto1);
            this.Name = "TabFormPhoto";
            this.NomDeSauveGarde = "tabPhoto";
            this.Size = new Size(573, 345);
            this.Titre = "Photos";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new EventHandler(this.TabFormPhoto_Load);
            this.ResumeLayout(false);
        }

        private void TabFormPhoto_Load(object sender, EventArgs e)
        {
            // Walks up the parent chain when the tab loads, since the owning container is
            // reachable only once the tab is attached to it.
            for(Control c = this.Parent ; c != null ; c = c.Parent)
            {
                if(c is ParamModeleModif)
                {
                    _ParamModeleModif = (ParamModeleModif)c;
                    break;
                }
            }
           
            listePhoto1.CalculListePhoto(_ParamModeleModif._CritMods);
            // Sends a Tab keystroke to the active window, moving focus onward.
            System.Windows.Forms.SendKeys.Send("{TAB}");
            _ParamModeleModif.EvModifCritmod += (object sender1, EventArgs e1)  => listePhoto1.CalculListePhoto(_ParamModeleModif._CritMods);
        }

        ParamModeleModif _ParamModeleModif = null;
    }
}
