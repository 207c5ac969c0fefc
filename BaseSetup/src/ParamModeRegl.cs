/*
 * Shows payment modes from reglement left-joined to monnaies and lets the user toggle
 * remiseaveugle with a checkbox on the Règlement column. TransformeGT sets each row's checkbox
 * from the database value. Checkbox changes become one update per changed item, sent to the
 * replicator in a background treatment. Modification and deletion are refused when bit 1024 of the
 * first custom data value is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex;
using Templates;
using Browse;
using Listes;
using logger;
using RepCommon.Constantes;
using LienSGBDM;
using RepGestionBase.Replication;
using Filters;
using DesignProgress;

namespace BaseSetup
{

	public class ParamModeRegl : ManagingWindow
	{
		///
		/// <summary> 
		/// 	Variable nécessaire au concepteur.
		/// </summary>
		///
		private System.ComponentModel.IContainer components;
		private BrowseColumnHeader browseColumnHeader1;
		private BrowseColumnHeader browseColumnHeader2;
		private BrowseColumnHeader browseColumnHeader3;
		private BrowseColumnHeader browseColumnHeader4;

		public ParamModeRegl()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			// Runs after InitializeComponent, which must have created these headers, to force the
			// Règlement and Libellé court column formats.
			AutoFormat.ForceFormat( browseColumnHeader2, (Browse.FormatHeaderType)9, "r" );
			AutoFormat.ForceFormat( browseColumnHeader3, (Browse.FormatHeaderType)10, "r" );

			browse.procGT	=	new PTransformeGT(TransformeGT);
		}

		private void TransformeGT(System.Data.IDataReader Reader, int l, Browse.BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
		{
			if (Reader.GetBoolean(Reader.GetOrdinal("remiseaveugle")))
			{
				// The last item in the collection is taken as the row just built from Reader.
				// Index 1 is the Règlement column, the one declared with CheckBox = true.
				items[items.Count-1].data[1].Check = CheckState.Checked;
			}
			else
			{
				items[items.Count-1].data[1].Check = CheckState.Unchecked;				
			}
		}

		private void browse_EventModification(object sender, Listes.BrowseEventDataArgs e)
		{
			// Example: a value of 1025 gives 1025 & 1024 = 1024 and blocks the edit, while 1023
			// gives 0 and allows it.
			if ((Convert.ToInt32(browse.GetCustomData(0)) & 1024) != 0)
				throw new UEG_Exception(16777256);
		}

		private void browse_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
		{
			if ((Convert.ToInt32(browse.GetCustomData(0)) & 1024) != 0)
				throw new UEG_Exception(16777256);
		}

		private void browse_EvCheckBoxChange(object sender, Listes.EventArgsCheckBox e)
		{
			Instructions listInst = new Instructions();
			
			foreach (BListViewItem it in e.Items)
			{
				Instruction inst = null;
																		  					
				// Writes each item's current check state back as remiseaveugle for the row whose
				// no_reglement equals the item's reference value. The two branches differ only in
				// the literal.
				if (it.data[1].Check == CheckState.Checked)
					inst = new InstructionUpdateWithCondition("reglement", new Field[] {new Field("remiseaveugle", "true")}, "no_reglement = '{0}'", new Field[] {new Field("no_reglement", browse.GetChampDeReference(it).ToString())});
				else
					inst = new InstructionUpdateWithCondition("reglement", new Field[] {new Field("remiseaveugle", "false")}, "no_reglement = '{0}'", new Field[] {new Field("no_reglement", browse.GetChampDeReference(it).ToString())});    	

				listInst.Add(inst);
			}

			// Nothing is sent when the event carries no items.
			if (listInst.Count > 0)
			{
				var traitment = new Traitment();
				traitment.TraitmentProc += (Source, Stats) =>
				{
					// Runs inside the treatment callback. Any answer code other than 250 throws,
					// carrying the server's error text.
					var reponse = SGBDM.SendToReplicateur(Source, (RepPriorities)1, listInst);
					if ((int)reponse.AnswerCode != 250)
						throw new UEG_Exception(16777277, reponse.StrErr);
				};

				// Starts the treatment, passing the containing form.
				traitment.BeginExecute(this.FindForm());
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		///
		/// <summary>
		/// 	Méthode requise pour la gestion du concepteur - ne modifiez pas
		/// 	le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		///
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			//
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			//
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			//
			this.vLabelTxt.Size = new System.Drawing.Size(376, 40);
			this.vLabelTxt.Text = "Les modes de réglement permettent à vos clients de régler leurs achats de diverses manières.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			//
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			//
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
			// 
			// vButtonCreate
			//
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			//
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			// 
			// vButtonDelete
			//
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// vPictureBox
			// 
			this.vPictureBox.ImageFromIconPack = "paramModReg";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			//
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			//
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			//
			// browse
			// 
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
																		this.browseColumnHeader1,
																		this.browseColumnHeader2,
																		this.browseColumnHeader3,
																		this.browseColumnHeader4});
			this.browse.SqlAddColSelect = "r.flag,r.remiseaveugle";
			this.browse.SqlAddTable = "reglement AS r LEFT JOIN monnaies AS m ON (r.no_monnaies = m.no_monnaies)";
			this.browse.SqlChampDeReference = "r.no_reglement";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamModeReglModif, BaseSetup";
			this.browse.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browse_EvCheckBoxChange);
			this.browse.EventModification += new Listes.EventData(this.browse_EventModification);
			this.browse.EventSuppression += new Listes.EventData(this.browse_EventSuppression);
			// 
			// browseColumnHeader1
			//	
			this.browseColumnHeader1.ChampSQL = "r.type_reg";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader1.FormatChamp = ((Listes.ColumnCasing)(2));
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 0;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = 0;
			this.browseColumnHeader1.Text = "Type";
			this.browseColumnHeader1.Width = 55;
			// 
			// browseColumnHeader2
			//	
			this.browseColumnHeader2.ChampSQL = "r.libelle";
			this.browseColumnHeader2.CheckBox = true;
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.PosIndex = 1;
			this.browseColumnHeader2.Text = "Règlement";
			this.browseColumnHeader2.Width = 150;
			// 
			// browseColumnHeader3
			//	
			this.browseColumnHeader3.ChampSQL = "r.libellecourt";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ListView = this.browse;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.PosIndex = 2;
			this.browseColumnHeader3.Text = "Libellé court";
			this.browseColumnHeader3.Width = 90;
			// 
			// browseColumnHeader4
			//	
			this.browseColumnHeader4.ChampSQL = "m.nom";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader4.FormatChamp = ((Listes.ColumnCasing)(1));
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browse;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.PosIndex = 3;
			this.browseColumnHeader4.Text = "Monnaie";
			this.browseColumnHeader4.Width = 75;
			// 
			// ParamModeRegl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(448, 291);
			this.Intro = "Les modes de réglement permettent à vos clients de régler leurs achats de diverses manières.";
			this.Name = "ParamModeRegl";
			this.Picture = "paramModReg";
			this.Rights = ((JaldaNex.CSTRights)(128 + 64 + 1));
			this.Text = "Fenêtre des modes de réglement";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

    }
}
