using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LoadResources;
using LienSGBDM;
using RepGestionSQL;
using System.Data.SqlClient;
using System.Data;
using ObnoTor;
using MelnoBex;

namespace SqlPhotosCollection.MiniPhoto
{
	/// <summary>
	/// Fenêtre des miniatures de photos associées au critère en cours
	/// </summary>
	public class MiniPhoto : VForm
	{
		private System.ComponentModel.IContainer components;
		private DiaporamaModele diaporama1;

		#region Dispose, initialize components***************************************************************
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();

			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

/// <summary>
/// Required method for Designer support - do not modify 
/// the contents of this method with the code editor.
/// </summary>
		private void InitializeComponent()
		{
			this.diaporama1 = new SqlPhotosCollection.MiniPhoto.DiaporamaModele();
			this.SuspendLayout();
			// 
			// diaporama1
			// 
			this.diaporama1.AllowDrop = true;
			this.diaporama1.BackColor = System.Drawing.SystemColors.Window;
			this.diaporama1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.diaporama1.Location = new System.Drawing.Point(0, 0);
			this.diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
			this.diaporama1.Name = "diaporama1";
			this.diaporama1.OnePictureOnly = false;
			this.diaporama1.PhotosSizeMax = 0;
			this.diaporama1.Size = new System.Drawing.Size(130, 93);
			this.diaporama1.SlideTime = 2000;
			this.diaporama1.TabIndex = 0;
			this.diaporama1.TitleDiaporamaByDefault = "Diaporama";
			this.vToolTip.SetToolTip(this.diaporama1, "");
			this.diaporama1.DiaporamaSqlSauve += new System.EventHandler<SqlPhotosCollection.EventArgsSequencePhoto>(this.diaporama1_DiaporamaSqlSauve);
			// 
			// MiniPhoto
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(130, 93);
			this.Controls.Add(this.diaporama1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "MiniPhoto";
			this.Text = "Photos";
			this.vToolTip.SetToolTip(this, "");
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MiniPhoto_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MiniPhoto_FormClosed);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion		*****************************************************************************

		#region Variables and events		***********************************************************
		/// <summary>Evénement de type EventArgsNewCritmod</summary>
		public static event EventHandler<EventArgsNewCritmod> EvNewCritMod=null;

		/// <summary>Evénement de type EventArgsSequencePhoto</summary>
		public static event EventHandler<EventArgsSequencePhoto> EvSqlSauve=null;

		/// <summary>Critère sélectionné au niveau 4</summary>
		private static string _No_Critmod="";
		#endregion

		#region Constructeurs and events static methods	*******************************************
		/// <summary>
		/// Constructeur de la fenetre
		/// </summary>
		public MiniPhoto() 
		{
			InitializeComponent();
			_InitEvent();
			// Starts the slideshow on the last criterion recorded by the static handler, which may
			// have been set before this window existed.
			diaporama1.SetReference(_No_Critmod);
		}

		/// <summary>
		/// Méthode statique de changer le no_critmod pour ce formulaire
		/// </summary>
		internal static void _SaveNo_Critmod(object sender, EventArgsNewCritmod e)
		{
			_No_Critmod=e.No_Critmod;
		}

		/// <summary>Méthode statique d'initialisation des evénements</summary>
		internal static void _InitEvent()
		{
			// The null test stops the static recorder being added twice; if it were removed, each
			// window would add one more copy of it.
			if(EvNewCritMod==null)
				EvNewCritMod +=new EventHandler<EventArgsNewCritmod>(_SaveNo_Critmod);
		}

		/// <summary>
		/// Méthode statique de changer le no_critmod pour ce formulaire
		/// </summary>
		public static void ChangePhotos(string No_Critmod)
		{
			// The recorder must be subscribed before raising, otherwise a criterion chosen while
			// no window is open would be lost.
			_InitEvent();
			if(EvNewCritMod!=null)
				EvNewCritMod(null,new EventArgsNewCritmod(No_Critmod));
		}
		#endregion

		#region Form events	*********************************************************************************
		/// <summary>
		/// Chargement de la fenetre des thumbnails
		/// </summary>
		private void MiniPhoto_Load(object sender, EventArgs e)
		{
			// Each open window adds its own handler here and removes it on close, so a closed
			// window no longer reacts to later criteria.
			EvNewCritMod+=new EventHandler<EventArgsNewCritmod>(MiniPhoto_EvNewCritMod);
			// An empty criterion means none has been chosen yet, so no read is started.
			if(_No_Critmod.Length>0)
				_Lecture(_No_Critmod);
		}

		/// <summary>
		/// Libérer les événements lors de la fermeture de ce formulaire
		/// </summary>
		private void MiniPhoto_FormClosed(object sender, FormClosedEventArgs e)
		{
			EvNewCritMod-=new EventHandler<EventArgsNewCritmod>(MiniPhoto_EvNewCritMod);
		}

		/// <summary>
		/// Nouveau critère sélectionné au niveau 4
		/// </summary>
		private void MiniPhoto_EvNewCritMod(object sender, EventArgsNewCritmod e)
		{
			diaporama1.SetReference(e.No_Critmod);
			_Lecture(e.No_Critmod);
		}

		/// <summary>
		/// Affichage du titre de la sequence
		/// </summary>
		private void _Lecture(string No_Critmod)
		{
			// An empty value becomes "0" so the query still runs. Doubling each quote keeps the
			// value inside its SQL string literal.
			if(No_Critmod=="")
				No_Critmod="0";
			SQLReader Reader=new SQLReader(string.Format("SELECT m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle, c.no_sequencephoto "+
				"FROM critmod AS c LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) "+
				"LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) "+
				"LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) "+
				"LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) "+
				"LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) "+
				"WHERE c.no_critmod = '{0}'",No_Critmod==null ? null : No_Critmod.Replace("'","''")));
			Reader.DatasReady+=new SQLReader.DataReadyEventHandler(Read_DatasReady);
			// The read is asynchronous. Read_DatasReady receives the result later, and the title
			// is updated then.
			Reader.BeginExecute(this);
		}

		/// <summary>Méthode qui s'appelle quand la lecture est prete, on construit le titre du diaporama</summary>
		private void Read_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			// If no criterion row matches, the title and the slideshow number are left as they
			// were.
			if(!SqlDataResult.DataReader.Read())
				return;
			// A null sequence gives slideshow number 0. Otherwise the stored text is converted to
			// a 64-bit number.
			if(SqlDataResult.DataReader.IsDBNull(5))
				diaporama1.NoDiaporama=(Int64)0;
			else
				diaporama1.NoDiaporama=Convert.ToInt64(SqlDataResult.DataReader.GetString(5));
			string Modele=SqlDataResult.DataReader.IsDBNull(0) ? "" : SqlDataResult.DataReader.GetString(0);
			string L11=SqlDataResult.DataReader.IsDBNull(1) ? "" : SqlDataResult.DataReader.GetString(1);
			string L12=SqlDataResult.DataReader.IsDBNull(2) ? "" : SqlDataResult.DataReader.GetString(2);
			string L13=SqlDataResult.DataReader.IsDBNull(3) ? "" : SqlDataResult.DataReader.GetString(3);
			string L14=SqlDataResult.DataReader.IsDBNull(4) ? "" : SqlDataResult.DataReader.GetString(4);
			// The model and four level labels are passed to SansChaineVide with "-" to build the
			// title.
			diaporama1.TitleDiaporamaByDefault=LoadPack.StringFormat("Modèle {0}",	
				TemplateObjet.API.FormatString.SansChaineVide(Modele,"-",L11,L12,L13,L14));
			this.vToolTip.SetToolTip(diaporama1,diaporama1.TitleDiaporamaByDefault);
		}

		/// <summary>Phototèque liée à ce critère sélectionné au niveau 4</summary>
		private void diaporama1_DiaporamaSqlSauve(object sender, EventArgsSequencePhoto e)
		{
			// Nothing is done unless a listener is attached. MultiPhoto is then overwritten with
			// the slideshow's PhotoModele value before the event is passed on.
			if(EvSqlSauve!=null)
			{
				e.MultiPhoto=diaporama1.PhotoModele;
				EvSqlSauve(sender,e);
			}
		}

		#endregion	***************************************************************************************

	}
}
