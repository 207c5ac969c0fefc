using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data.OleDb;
using System.Resources;

using LoadResources;
using TemplateObjet;
using PlugIns;

using ObnoTor;

using LienSGBDM;
using LienSGBDM.UIs;
using MelnoBex;

namespace TemplateRecord
{
	public partial class RecordObjectControl
	{
		//Control remplaçant UserControl qui surcharge dispose pour enlever le contrôle
		//Le designer doit imperativement être gardé à jour

		//UserControl remplace Dispose pour nettoyer la liste des composants.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Requis par le Concepteur de composants
		private IContainer components;

		//REMARQUE : la procédure suivante est requise par le Concepteur de composants
		//Elle peut être modifiée en utilisant le Concepteur de composants.  
		//Ne la modifiez pas en utilisant l'éditeur de code.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.TableSchema = new LienSGBDM.UIs.FileSchema(this.components);
            this.vToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = null;
            // 
            // RecordObjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RecordObjectControl";
            this.Size = new System.Drawing.Size(179, 83);
            this.Enter += new System.EventHandler(this.RecordObjectControl_Enter);
            this.ResumeLayout(false);

		}
        protected LienSGBDM.UIs.FileSchema TableSchema;
        protected ToolTip vToolTip;
	}
}
