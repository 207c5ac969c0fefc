/*
 * Binds a text box to one field of the table that a FileSchema resolves, and adapts the box to
 * that field. FixRestriction looks up the field's description and sets MaxLength, line mode and
 * scrollbars from its type and size. It runs when FileSchema or Champs is assigned and when the
 * schema raises ChangementDeLaTable, but only once a schema with a resolved InfoTable and a
 * non-empty field name are both present. Setting Text, changing Affichage, or validating passes
 * the content through DoUpperCorrection, which cuts it to MaxLength and applies the chosen casing
 * style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using RepCommon;
using Parametre;
using TemplateObjet;
using logger;
using TemplateObjet.API;
using LoadResources;

namespace LienSGBDM.UIs
{
	/// <summary>
	/// Description résumée de SchemaTextBox.
	/// </summary>
	public class SchemaTextBox : MelnoBex.VTextBox
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SchemaTextBox()
		{
			// L'appel est requis par le Concepteur Windows.Forms.
			InitializeComponent();
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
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

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Validating += new System.ComponentModel.CancelEventHandler(this.SchemaTextBox_Validating);
			this.ResumeLayout(false);
		}
		#endregion

		#region Propriétés

		[Category("Table"), DefaultValue(null), Description("Retourne ou définit le FileSchema associé à SchemaTextBox"), Browsable(true)]
		public FileSchema FileSchema
		{
			set
			{
				_FileSchema = value;
				// The handler lets the box recompute its limits when the schema's table is set or
				// changed later; the call below does nothing until Champs is also set.
				_FileSchema.ChangementDeLaTable += new EventHandler(_FileSchema_ChangementDeLaTable);
				FixRestriction();

			}

			get{	return _FileSchema;	}
		}

		[Category("Style"), Description("Retourne ou défini comment doit être formaté le champs"), Browsable(true), DefaultValue(TAffichage.Style)]
		public TAffichage Affichage
		{
			set
			{
				_Affichage = value;
				DoUpperCorrection();
			}

			get {return _Affichage;}
		}

		[Category("Table"), DefaultValue(""), Description("Retourne ou définit le champ de la table SQL utilisé"), Browsable(true)]
		public string Champs
		{
			set
			{
				// Stored in lower case; FixRestriction only uses the part after the last dot.
				_Champs = value.ToLower();
				FixRestriction();
			}
			get
			{
				return _Champs;
			}
		}
		
		public override string Text
		{
			set
			{
				base.Text = value;

				// Formatting runs after assignment, so the stored text can differ from the value
				// given, for instance cut down to MaxLength.
				DoUpperCorrection();
			}
			get
			{
				try 
				{
					// A MaxLength of zero or less is handled here as no limit, so only trimming
					// applies.
					if (MaxLength<=0)
					{
						return base.Text.Trim();
					}
					else
					{
						if (base.Text.Length > 0)
						{
							// Example: with MaxLength 5 and " abcdefg", the first five characters
							// " abcd" are kept, then trimmed to "abcd".
							return base.Text.Substring(0, Math.Min(MaxLength, base.Text.Length)).Trim();
						}
						else
						{
							return "";
						}
					}
				}
				catch
				{
					return "";
				}

			}

		}

		public DescriptionChamp DescriptionChamp
		{
			get
			{
				return _DescriptionChamp;
			}
		}

		#endregion
		
		#region Types énumérées

		public enum TAffichage
		{
			Normal, Style, Prenom, Lower, Upper
		}

		#endregion
	
		#region Variables privées

		private DescriptionChamp _DescriptionChamp;
        private FileSchema _FileSchema;
        private TAffichage _Affichage = TAffichage.Style;
		private string _Champs = "";
		
		#endregion
	
		#region Méthodes privées
        /// <summary>
        /// Traite en fonction du format souhaitée
        /// </summary>
		private void DoUpperCorrection()
		{
			// When the control already forces upper or lower case, the Affichage style is skipped
			// entirely.
			if (CharacterCasing != CharacterCasing.Normal)
				return; // On gère pas quand il y a un charactercasing

			if (base.Text.Length>0)
			{
				switch (_Affichage)
				{
					case TAffichage.Normal:
						base.Text = base.Text.Substring(0, Math.Min(MaxLength, base.Text.Length));
						break;
					case TAffichage.Style:
						base.Text = FormatString.Style(base.Text.Substring(0, Math.Min(MaxLength, base.Text.Length)));
						break;
					case TAffichage.Prenom:
						base.Text = FormatString.StylePrenom(base.Text.Substring(0, Math.Min(MaxLength, base.Text.Length)));
						break;
					case TAffichage.Lower:
						base.Text = base.Text.Substring(0, Math.Min(MaxLength, base.Text.Length)).ToLower();
						break;
					case TAffichage.Upper:
						base.Text = base.Text.Substring(0, Math.Min(MaxLength, base.Text.Length)).ToUpper();
						break;
				}
			}
		}
		
        /// <summary>
        /// Redéfinit les restrictions de types en fonction du champ sur lequel on est de la table
        /// </summary>
		private void FixRestriction()
		{
            if (Params.DesignMode) return;

            if (_FileSchema == null || _Champs == "") return;
            if (_FileSchema.InfoTable == null) return;

            // Example: "client.nom" splits into two parts and only "nom" is looked up among the
            // table's fields.
            string[] ChampsTmp = _Champs.Split(new char[]{ '.' });

            _DescriptionChamp = _FileSchema.InfoTable.Champs.ReturnObject(ChampsTmp[ChampsTmp.Length - 1]);  
            if (_DescriptionChamp == null)
			{
                // Raised at warning level when the field is absent from the table; the current
                // limits are left unchanged.
                throw new UEG_Exception(UEG_Exception.Erreurs.avertissement, LoadPack.StringFormat("Le champ \"{1}\" n'existe pas dans la table {0}", _FileSchema.InfoTable.Table, _Champs) );
			}

            ScrollBars = ScrollBars.None;
            Multiline = false;

            // A size of -1 selects the else branch: unlimited text shown multi-line with both
            // scrollbars and MaxLength 32767.
            if (_DescriptionChamp.Taille != -1)
            {
				switch (_DescriptionChamp.TypeChamp.ToLower())
				{
					case "bpchar" :
					case "char" :
					case "varchar" :
						// Character types take their declared size; a size of zero or less falls
						// back to 255.
						MaxLength = (int)_DescriptionChamp.Taille;
						if (MaxLength<=0)
							MaxLength = 255;
						break;
					// Date and numeric types are refused and point to other controls; any other
					// type is refused as well.
					case "date":
						throw new Exception("Utilisez AvDate pour le type de champ \"date\"");
					case "int2":
					case "int4":
					case "int8":
					case "numeric":
					case "float8":
					case "float4":
					case "float16":
						throw new Exception("Type de donnée " + _DescriptionChamp.TypeChamp + " n'est pas pris en charge par SchemaTextBox, utilisez SchemaNumericUpDown pour le champ \"" + _Champs + "\"");
					default:
						throw new Exception("Type de donnée " + _DescriptionChamp.TypeChamp + " n'est pas pris en charge par SchemaTextBox pour le champ \"" + _Champs + "\"");
				}
            }
            else
            {
                ScrollBars = ScrollBars.Both;
                MaxLength = 32767;
                Multiline = true;
            }
		}
		#endregion

		#region Evenements
		private void _FileSchema_ChangementDeLaTable(object sender, System.EventArgs e)
		{
			FixRestriction();
		}

        private void SchemaTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reassigning through the overridden Text setter reformats what the user typed when
            // focus leaves, using the current Affichage.
            Text = base.Text;
        }
		#endregion 
	}
}
