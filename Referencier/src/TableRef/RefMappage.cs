/*
 * Shows a grid of mappings between suppliers, catalogues and catalogue fields, limited to one
 * catalogue number. Filtre records that number in two places: the grid's WHERE clause and the
 * shared _DataRef. Every create, modify or delete action from the grid then hands that same
 * _DataRef to the entry form. Call Filtre before these actions; otherwise the form receives an
 * empty number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Referencier.TableRef
{
	/// <summary>
	/// Description résumée de RefMappage.
	/// </summary>
	public class RefMappage : Templates.ManagingWindow
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            // The base class disposes on both paths, whether or not disposing is true.
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur Windows Form

        protected Browse.BrowseColumnHeader bFournisseur;
        protected Browse.BrowseColumnHeader bReferencier;
        protected Browse.BrowseColumnHeader bChamp;
        protected Browse.BrowseColumnHeader bRef;

        /// <summary>
        /// Méthode requise pour le support du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bFournisseur = new Browse.BrowseColumnHeader();
            this.bReferencier = new Browse.BrowseColumnHeader();
            this.bChamp = new Browse.BrowseColumnHeader();
            this.bRef = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(454, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Size = new System.Drawing.Size(510, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(446, 40);
            this.vLabelTxt.Text = "";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(443, 249);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(346, 249);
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
            this.vPictureBox.ImageFromIconPack = "ParamCategorie";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(510, 177);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(502, 151);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bFournisseur,
            this.bReferencier,
            this.bChamp,
            this.bRef});
            this.browse.Rights = ((JaldaNex.CSTRights)(((JaldaNex.CSTRights.RightReferencierMappageEcritue1 | JaldaNex.CSTRights.RightReferencierMappageEcritue1)
                        | JaldaNex.CSTRights.RightReferencierMappageEcritue1)));
            this.browse.Size = new System.Drawing.Size(502, 151);
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "Referencier.TableRef.SaisieRef, Referencier";
            this.browse.EventModification += new Listes.EventData(this.browse_EventCreation);
            this.browse.EventCreation += new Listes.EventData(this.browse_EventCreation);
            this.browse.EventSuppression += new Listes.EventData(this.browse_EventCreation);
            // 
            // bFournisseur
            // 
            this.bFournisseur.ChampSQL = "f.nom";
            this.bFournisseur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFournisseur.ColForeColor = System.Drawing.Color.Black;
            this.bFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFournisseur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bFournisseur.IconPackImg = null;
            this.bFournisseur.ListView = this.browse;
            this.bFournisseur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bFournisseur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFournisseur.Text = "Founisseurs";
            this.bFournisseur.Width = 90;
            // 
            // bReferencier
            // 
            this.bReferencier.ChampSQL = "pr.libelle";
            this.bReferencier.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReferencier.ColForeColor = System.Drawing.Color.Black;
            this.bReferencier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReferencier.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bReferencier.IconPackImg = null;
            this.bReferencier.ListView = this.browse;
            this.bReferencier.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bReferencier.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReferencier.Text = "Référenciers";
            this.bReferencier.Width = 90;
            // 
            // bChamp
            // 
            this.bChamp.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bChamp.ColForeColor = System.Drawing.Color.Black;
            this.bChamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bChamp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bChamp.IconPackImg = null;
            this.bChamp.ListView = this.browse;
            this.bChamp.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bChamp.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bChamp.Text = "Champs dans le référencier";
            this.bChamp.Width = 157;
            // 
            // bRef
            // 
            this.bRef.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRef.ColForeColor = System.Drawing.Color.Black;
            this.bRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRef.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bRef.IconPackImg = null;
            this.bRef.ListView = this.browse;
            this.bRef.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bRef.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRef.Width = 102;
            // 
            // RefMappage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(526, 286);
            this.Intro = "";
            this.Name = "RefMappage";
            this.Picture = "ParamCategorie";
            this.Rights = ((JaldaNex.CSTRights)((JaldaNex.CSTRights.RightReferencierMappageEcritue1 | JaldaNex.CSTRights.RightReferencierMappageEcritue1)));
            this.Text = "RefMappage";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Empty until Filtre gets a non-null value, so actions before any filter pass an empty
		/// catalogue number.
		/// </summary>
		private string _No_Param_Referencier = "";
		/// <summary>
		/// A single instance is reused as the context of every grid action.
		/// </summary>
		protected DataRef _DataRef = new DataRef();

		public RefMappage()
		{
			//
			// Requis pour la prise en charge du concepteur Windows.Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// This is an override point for subclasses. It runs after the base refresh.
		/// </summary>
		protected virtual void SetHandledCategorySpecifics()
		{
		}

		public override void  UpdateIU()
		{
			// In design mode the data-dependent refresh and the subclass hook are both skipped.
			if (Parametre.Params.DesignMode == true)
			{
				return ;
			}
			base.UpdateIU();
			SetHandledCategorySpecifics();
		}

		/// <summary>
		/// This one handler serves create, modify and delete, so the entry form always receives the
		/// current catalogue number, whichever action opened it.
		/// </summary>
		private void  browse_EventCreation(System.Object sender, Listes.BrowseEventDataArgs e)
		{
			// Reset on each action so _DataRef again holds the filter's number, even if an earlier
			// form changed it.
			_DataRef.No_Referencier = _No_Param_Referencier;

			e.BrowseContext = _DataRef;
		}

		/// <summary>
		/// A null filter leaves the previous WHERE clause and catalogue number in place.
		/// </summary>
		public override void  Filtre(System.Object Filtre)
		{
			if (Filtre != null)
			{
				// Doubling each quote keeps a catalogue number containing an apostrophe inside the
				// SQL string literal. For example, a value of O'B becomes 'O''B'.
				browse.SqlAddWhere = "r.no_param_referencier = '" + ((string)Filtre).Replace("'", "''") + "'";
				_DataRef.No_Referencier = (string) Filtre;

				// Kept apart from _DataRef so each action can restore this value.
				_No_Param_Referencier = _DataRef.No_Referencier;
			}
		}
	}
}
