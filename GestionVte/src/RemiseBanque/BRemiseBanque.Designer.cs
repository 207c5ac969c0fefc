namespace GestionVte.RemiseBanque
{
	partial class BRemiseBanque : global::Listes.BrowseMem<DonneeBanque>
	{
		private global::System.ComponentModel.IContainer components;

		private Listes.BColumnHeader bDate;

		private Listes.BColumnHeader bBanque;

		private Listes.BColumnHeader bNom;

		private Listes.BColumnHeader bPrenom;

		private Listes.BColumnHeader bMontant;

		private Listes.BColumnHeader bType;

		private Listes.BColumnHeader bNote;

		private Listes.BColumnHeader bMagasin;
		
		private bool _Modif;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.bDate = new global::Listes.BColumnHeader();
			this.bBanque = new global::Listes.BColumnHeader();
			this.bNom = new global::Listes.BColumnHeader();
			this.bPrenom = new global::Listes.BColumnHeader();
			this.bMontant = new global::Listes.BColumnHeader();
			this.bType = new global::Listes.BColumnHeader();
			this.bNote = new global::Listes.BColumnHeader();
			this.bMagasin = new global::Listes.BColumnHeader();
			base.Columns.AddRange(new global::Listes.BColumnHeader[]
			{
				this.bDate,
				this.bMagasin,
				this.bType,
				this.bBanque,
				this.bNom,
				this.bPrenom,
				this.bMontant,
				this.bNote
			});
			this.bDate.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bDate.ColForeColor = global::System.Drawing.Color.Black;
			this.bDate.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bDate.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bDate.FormatChamp = Listes.ColumnCasing.Date;
			this.bDate.IconPackImg = null;
			this.bDate.InfoToolTip = "Date de ventes";
			this.bDate.ListView = this;
			this.bDate.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bDate.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bDate.Text = "Dates";
			this.bDate.Width = 60;
			this.bDate.ImageIndex = 0;
			this.bDate.CheckBox = true;
			this.bMagasin.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bMagasin.ColForeColor = global::System.Drawing.Color.Black;
			this.bMagasin.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bMagasin.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bMagasin.IconPackImg = null;
			this.bMagasin.ListView = this;
			this.bMagasin.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMagasin.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bMagasin.Text = "Magasins";
			this.bMagasin.Width = 120;
			this.bMagasin.ImageIndex = 0;
			this.bBanque.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bBanque.ColForeColor = global::System.Drawing.Color.Black;
			this.bBanque.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bBanque.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bBanque.IconPackImg = null;
			this.bBanque.ListView = this;
			this.bBanque.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bBanque.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bBanque.Text = "Banques";
			this.bBanque.Width = 120;
			this.bBanque.ColonneEdit = true;
			this.bBanque.TypeSaisie = 1;
			this.bBanque.FormatChamp = Listes.ColumnCasing.Style;
			this.bNom.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bNom.ColForeColor = global::System.Drawing.Color.Black;
			this.bNom.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bNom.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bNom.FormatChamp = Listes.ColumnCasing.Upper;
			this.bNom.IconPackImg = null;
			this.bNom.InfoToolTip = "Nom du client";
			this.bNom.ListView = this;
			this.bNom.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNom.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bNom.Text = "Nom";
			this.bNom.Width = 90;
			this.bNom.ColonneEdit = true;
			this.bNom.TypeSaisie = 2;
			this.bPrenom.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bPrenom.ColForeColor = global::System.Drawing.Color.Black;
			this.bPrenom.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bPrenom.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bPrenom.FormatChamp = Listes.ColumnCasing.Lower;
			this.bPrenom.IconPackImg = null;
			this.bPrenom.InfoToolTip = "Prénom du client";
			this.bPrenom.ListView = this;
			this.bPrenom.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPrenom.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bPrenom.Text = "Prénom";
			this.bPrenom.Width = 90;
			this.bPrenom.ColonneEdit = true;
			this.bMontant.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bMontant.ColForeColor = global::System.Drawing.Color.Black;
			this.bMontant.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bMontant.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bMontant.IconPackImg = null;
			this.bMontant.InfoToolTip = "Montant du réglement";
			this.bMontant.ListView = this;
			this.bMontant.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMontant.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bMontant.Text = "Montant";
			this.bMontant.Width = 60;
			this.bType.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bType.ColForeColor = global::System.Drawing.Color.Black;
			this.bType.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bType.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bType.IconPackImg = null;
			this.bType.InfoToolTip = "Type de règlements";
			this.bType.ListView = this;
			this.bType.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bType.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bType.Text = "Type ";
			this.bType.Width = 60;
			this.bNote.ColFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bNote.ColForeColor = global::System.Drawing.Color.Black;
			this.bNote.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bNote.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.bNote.FormatChamp = Listes.ColumnCasing.Normal;
			this.bNote.IconPackImg = null;
			this.bNote.ListView = this;
			this.bNote.MargeColumn = new global::System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNote.SFont = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.bNote.Text = "Notes";
			this.bNote.Width = 120;
			this.bNote.ColonneEdit = true;
		}
		
		public bool Modif
		{
			get
			{
				return this._Modif;
			}
			set
			{
				this._Modif = value;
			}
		}
	}
}
