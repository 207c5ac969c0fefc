/*
 * Configures a Critmod mini report tab and restricts it to the Modele currently selected in the
 * owning FSMere form. It reads that selection when the tab loads and again whenever the static
 * store-change event fires, then passes it as the only element when it is non-empty. The
 * constructor subscribes to the static event, and both the form's close handler and Dispose remove
 * that subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MReportDesigner.Manager;

using FicheStock;
using Parametre;

namespace FicheStock.TabForms
{
    public class Analyses : MiniReporterTab
    {
        private IContainer components;
        FSMere _FS;

        public Analyses()
        {
            InitializeComponent();
            if (!Params.DesignMode)
            {
                // The event is static, so subscribing holds this tab alive until Form_FormClosed
                // or Dispose removes it.
                FSMere.EvModificationDesMagasins += new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && !Params.DesignMode)
            {
                // Removing a fresh delegate works because removal matches on target and method,
                // not on the delegate instance.
                FSMere.EvModificationDesMagasins -= new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Analyses";
            this.Titre = "Analyses";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new EventHandler(Analyses_Load);
            this.ResumeLayout(false);
        }

        private void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            // The form is looked up once and cached, so while the tab is on no form the event is
            // ignored.
            if (_FS == null) { _FS = (FSMere)this.FindForm(); }
            if (_FS == null) { return; }
            string Modele = _FS.GetSelectedModele();
            // An empty Modele leaves the current element filter unchanged.
            if(Modele!=string.Empty)
            {
                SetNoElem(new string[] { Modele });
            }
        }
        private void Analyses_Load(object sender, EventArgs e)
        {
            TypeRapport(TypeMiniReport.Critmod);
            if (_FS == null) { _FS = (FSMere)this.FindForm(); }
            string Modele = _FS.GetSelectedModele();
            if (Modele != string.Empty)
            {
                SetNoElem(new string[] { Modele });
            }
            // The close handler is attached only when the parent form is an FSMere.
            Form F = this.Parent.FindForm();
            if (F is FSMere)
            {
                F.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Parametre.Params.DesignMode)
            {
                // If Dispose later runs the same removal again, nothing happens, because the
                // handler is already gone.
                FSMere.EvModificationDesMagasins -= new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
            }
        }
    }
}
