/*
 * Holds a database-backed photo collection: it loads the photos on a background thread and changes
 * them through the replication server. Load or the CollectionID setter starts LoadThread, which
 * reads the title, a row count and then the photo rows, and reports LoadingProgress and
 * LoadComplete. The methods that change the database send instructions through SendToReplicateur
 * and throw RepException on any answer code other than 250. On success they update the in-memory
 * list under lock(this) and raise SqlSauveEventHandler. The loader thread and the callers share
 * Images, _noCollection, _properties, bAbort and ThreadLoading, and the code locks on the
 * collection object itself.
 */
using System;
using System.Collections;
using RepClient;
using System.Collections.Generic;
using Parametre;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using ObnoTor;
using DesignProgress;
using MelnoBex;
using LoadResources;
using ParamXml;
using TemplateObjet;
using logger;
using RepGestionSQL;
using System.Runtime.CompilerServices;

namespace SqlPhotosCollection
{
	/// <summary>
	/// Handle SqlPhotosCollectionCompleteEventHandler param
	/// </summary>
	/// <param name="Source"></param>
	/// <param name="ex"></param>
	public delegate void SqlPhotosCollectionCompleteEventHandler( CollectionSqlPhotos Source , Exception ex );

	/// <summary>
	/// Handle SqlPhotosCollectionLoadingEventHandler param
	/// </summary>
	/// <param name="Source"></param>
	/// <param name="PercentProgress"></param>
	public delegate void SqlPhotosCollectionLoadingEventHandler( CollectionSqlPhotos Source , int PercentProgress );

	/// <summary>
	/// Description résumée de ClientSqlPhotosCollection.
	/// </summary>
	/// 
	public class EventArgsNewCritmod : EventArgs
	{
		public string No_Critmod = "";
		public EventArgsNewCritmod()
		{}
		public EventArgsNewCritmod( string No_Critmod )
		{this.No_Critmod = No_Critmod;}
	}
	/// <summary>
	/// Small fixed dialog that asks for a name for a new collection; the OK and Cancel buttons
	/// close it through their DialogResult values, and the typed name is read back through
	/// CollectionName.
	/// </summary>
	internal class SqlSequenceName: VForm
	{
		private MelnoBex.VButton vButtonCancel;
		private MelnoBex.VButton vButtonOK;
		private MelnoBex.VLabel vLabel1;
		private VSeparator vSeparator1;
		private VSeparator vSeparator2;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VTextBox vTextBox1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Trimmed text, so an input of only spaces comes back as "".
		/// </summary>
		public string CollectionName
		{
			get
			{ return this.vTextBox1.Text.Trim();}
		}

		public SqlSequenceName( string DefaultSeqName )
		{
			InitializeComponent();
			// Pre-fills the box, so accepting the dialog unchanged returns DefaultSeqName trimmed.
			this.vTextBox1.Text = DefaultSeqName;
		}
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.vButtonCancel = new MelnoBex.VButton();
			this.vButtonOK = new MelnoBex.VButton();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.vLabel2 = new MelnoBex.VLabel();
			this.vTextBox1 = new MelnoBex.VTextBox();
			this.SuspendLayout();
			// 
			// vButtonCancel
			// 
			this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonCancel.IconSize = 32;
			this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCancel.ImageFromIconPack = "Annuler";
			this.vButtonCancel.Location = new System.Drawing.Point(290, 114);
			this.vButtonCancel.MultiLineLabel = true;
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.vButtonCancel.TabIndex = 6;
			this.vButtonCancel.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonCancel, "Annule l\'opération de création");
			// 
			// vButtonOK
			// 
			this.vButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonOK.IconSize = 32;
			this.vButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonOK.ImageFromIconPack = "Ok";
			this.vButtonOK.Location = new System.Drawing.Point(210, 114);
			this.vButtonOK.MultiLineLabel = true;
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.Size = new System.Drawing.Size(72, 24);
			this.vButtonOK.TabIndex = 5;
			this.vButtonOK.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonOK, "Valide les informations et crée la collection");
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(8, 8);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(360, 40);
			this.vLabel1.TabIndex = 0;
			this.vLabel1.Text = "Donnez à présent un nom à la collection de photos que vous souhaitez créer. Ce nom" +
				" vous permettra, par la suite, de la retrouver plus rapidement, au besoin, pour i" +
				"llustrer un autre produit/magasin/...";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(8, 104);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(360, 8);
			this.vSeparator1.TabIndex = 4;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Location = new System.Drawing.Point(8, 48);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(360, 8);
			this.vSeparator2.TabIndex = 1;
			this.vSeparator2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabel2
			// 
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(24, 64);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(128, 32);
			this.vLabel2.TabIndex = 2;
			this.vLabel2.Text = "&Nom de la nouvelle collection de photos : ";
			this.vToolTip.SetToolTip(this.vLabel2, "");
			// 
			// vTextBox1
			// 
			this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBox1.ForceColor = false;
			this.vTextBox1.Location = new System.Drawing.Point(152, 72);
			this.vTextBox1.Name = "vTextBox1";
			this.vTextBox1.Size = new System.Drawing.Size(216, 20);
			this.vTextBox1.TabIndex = 3;
			this.vToolTip.SetToolTip(this.vTextBox1, "Indiquez ici le nom de votre collection photo, laissez vide si vous ne souhaitez " +
				"pas identifier vos collections");
			// 
			// SqlSequenceName
			// 
			this.AcceptButton = this.vButtonOK;
			this.CancelButton = this.vButtonCancel;
			this.ClientSize = new System.Drawing.Size(378, 149);
			this.Controls.Add(this.vTextBox1);
			this.Controls.Add(this.vLabel2);
			this.Controls.Add(this.vSeparator2);
			this.Controls.Add(this.vButtonOK);
			this.Controls.Add(this.vButtonCancel);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SqlSequenceName";
			this.Text = "Création de collection de photos";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}

	/// <summary>
	/// Handle Event SqlSauveEventHandler
	/// </summary>
	public sealed class CollectionSqlPhotos : IEnumerable
	{
		/// <summary>
		/// Provide a list of SqlPhoto
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumerates the list object held at the time of the call; LoadThread swaps in a new
			// list when it finishes, so an enumerator started earlier keeps walking the old one.
			return this.Images.GetEnumerator();
		}

		/// <summary>
		/// Provide a single SqlPhoto
		/// </summary>
		public SqlPhoto this[int index]
		{
			// Indexes by list position, which can differ from SqlPhoto.Index.
			get
			{ return this.Images[index]; }
		}

		/// <summary>
		/// Raised with the caught exception, or null on success; it is not raised by a load that
		/// was aborted.
		/// </summary>
		public event SqlPhotosCollectionCompleteEventHandler LoadComplete = null;
		public event SqlPhotosCollectionLoadingEventHandler LoadingProgress = null;
		/// <summary>
		/// Raised after each successful database change, carrying the collection number ("0" after
		/// removal) and _No_Reference.
		/// </summary>
		public event EventHandler<EventArgsSequencePhoto> SqlSauveEventHandler = null;

		/// <summary>
		/// Set only through SetReference and only passed along in save events.
		/// </summary>
		private string _No_Reference = "";
		/// <summary>
		/// le numero de reference utilisé par les photos
		/// </summary>
		public string No_Reference
		{
			get
			{
				return _No_Reference;
			}
		}

		private List<SqlPhoto> Images = new List<SqlPhoto>();

		/// <summary>
		/// Passed to each GestionBase photo builder, which returns the image to keep through its
		/// out parameter.
		/// </summary>
		private int	_PhotosSizeMax = 0;

		/// <summary>
		/// Taille maximum des photos
		/// </summary>
		public int PhotosSizeMax
		{
			set
			{ _PhotosSizeMax = value; }
			get
			{ return _PhotosSizeMax; }
		}

		private string _titleDiaporama = LoadResources.LoadPack.Translate("Diaporama");

		/// <summary>
		/// Titre du diaporama
		/// </summary>
		public string TitleDiaporama
		{
			get
			{ return _titleDiaporama; }
		}

		/// <summary>
		/// Flags reset to 0 by _InitCollection and at the start of LoadThread; Ready is added when
		/// a load ends, whether it succeeded or failed.
		/// </summary>
		private SqlPCState	_properties;
		/// <summary>
		/// 0 means no collection; Load starts a thread only for values above 0.
		/// </summary>
		internal long		_noCollection = 0;
		private int			_P100 = 0;

		public int PercentageLoad{get{ return _P100; }}
		public SqlPCState Status{get{ return _properties; }}
		public int Length{get{ return Images.Count; }}
		public long CollectionID
		{
			get
			{return _noCollection;}
			// A new id aborts any running load and reloads; setting the same id does not reload
			// and only marks the collection Ready.
			set
			{
				if( _noCollection != value )
				{
					_noCollection = value;
					this.Load();
				}
				else
					this._properties |= SqlPCState.Ready;
			}
		}

		/// <summary>
		/// Chargement de la collection des photos
		/// </summary>
		public Thread Load()
		{
			// Waits for any running loader to finish before the state is reset, so two loaders
			// never fill the list at once.
			this.AbortLoad();
			long save = _noCollection;
			// _InitCollection zeroes the id, so it is saved beforehand and restored afterwards.
			_InitCollection();
			_noCollection = save;
			// AbortLoad left the flag set; it must be cleared, or the new thread would cancel at
			// its first check.
			this.bAbort = false;
			// For an id of 0 or less, nothing is loaded and LoadComplete fires synchronously on
			// the caller's thread with a null exception.
			if( _noCollection > 0 )
			{
				ThreadLoading = new Thread( new ThreadStart( this.LoadThread ) );
				ThreadLoading.Start();
			}
			else
			{
				this._properties |= SqlPCState.Ready;
				// informe que le traitement est terminé
				if( this.LoadComplete != null )
					this.LoadComplete(this , null );
			}

			// Returns the started thread, or null when no load was started, because AbortLoad
			// cleared the field.
			return ThreadLoading;
		}

		private bool bAbort;
		private Thread ThreadLoading;

		/// <summary>
		/// Le thread de chargement
		/// </summary>
		public Thread LoadingThread
		{
			get{return ThreadLoading;}
		}

		/// <summary>
		/// Resets the collection's data under the lock; it does not touch bAbort or ThreadLoading.
		/// </summary>
		private void _InitCollection()
		{
			lock( this )
			{
				_noCollection = 0;
				this._properties = 0;
				this.Images.Clear();
				this._P100 = 0;
				this._titleDiaporama = LoadResources.LoadPack.Translate("Diaporama");
			}
		}

		/// <summary>
		/// Runs three queries on one connection (title, count, rows) and checks bAbort between
		/// them; a cancel throws CancelException into the outer catch.
		/// </summary>
		private void LoadThread()
		{
			Exception exc = null;
			try
			{
				int nbLoad = 0;
				int progressLoad = 0;
				lock( this )
				{
					this._properties = 0;
					this.Images.Clear();
				}
				// Rows come ordered by l.index and then by no_photo; the LEFT JOIN keeps list
				// entries that have no matching photo row.
				string query = string.Format("SELECT l.index, p.no_photo, p.md5, p.size, p.data " +
					"FROM listesequencephoto AS l LEFT JOIN photo AS p ON (p.no_photo = l.no_photo) " +
					"WHERE no_sequencephoto = '{0}' " +
					"ORDER BY l.index, p.no_photo ASC",_noCollection);
				IDbConnection conn = null;
				IDataReader reader = null;
				if( this.bAbort )
					throw new CancelException();
				try
				{
					// connection
					conn = LienSGBDM.SGBDM.ListeConnexions.GetConnection( null , 10000 );

					// pour avoir le titre du diaporama
					this._titleDiaporama = "";
					try
					{
						IDbCommand libelleCmd = conn.CreateCommand();
						libelleCmd.CommandText = string.Format( "SELECT nom FROM sequencephoto WHERE no_sequencephoto = '{0}'", _noCollection );
						reader = libelleCmd.ExecuteReader();
						// If several rows match, the last name wins; any row marks the collection
						// as DiaporamaExist.
						while( reader.Read())
						{
							this._titleDiaporama = reader.GetString(0);
							this._properties |= SqlPCState.DiaporamaExist;
						}
					}
					finally
					{
						if( reader != null )
							reader.Close();
					}
					if( this._titleDiaporama == null || this._titleDiaporama == "")
						this._titleDiaporama = LoadResources.LoadPack.Translate("Diaporama");

					if( this.bAbort )
						throw new CancelException();

					// count
					try
					{
						// nbLoad stays 0 when the count is 0, which skips loading and keeps the
						// division at the percentage step from dividing by zero.
						IDbCommand countCmd = conn.CreateCommand();
						countCmd.CommandText = string.Format( "SELECT COUNT(no_photo) FROM listesequencephoto WHERE no_sequencephoto = '{0}'",_noCollection );
						reader = countCmd.ExecuteReader();
						while (reader.Read())
						{ nbLoad = reader.GetInt32(0); }
					}
					finally
					{
						if (reader != null)
							reader.Close();
					}
					if( this.bAbort )
						throw new CancelException();

					// load
					if( nbLoad > 0 )
					{
						try
						{
							IDbCommand loadCmd = conn.CreateCommand();
							loadCmd.CommandText = query;
							reader = loadCmd.ExecuteReader();
							// Rows are built in a separate list and assigned in a single step, so
							// readers never see a half-filled Images.
							List<SqlPhoto> imgTmp = new List<SqlPhoto>();
							while( reader.Read() )
							{
								if( this.bAbort )
									throw new CancelException();

								// données
								try
								{
									// Index is the row ordinal and not l.index; a row whose
									// conversion throws is dropped but still advances
									// progressLoad, so Index values can have gaps.
									SqlPhoto img = new SqlPhoto(
										progressLoad,
										reader.GetInt64( 1 ), // No_Photo
										StringSQL.ImgFromSQL( reader.GetString( 4 ) ) );	// Photo
									imgTmp.Add(img);
								}
								catch{}

								// affichage du chargement
								progressLoad++;
								// Integer percentage; for example, with nbLoad = 8, the third row
								// gives 3*100/8 = 37.
								_P100 = progressLoad*100/nbLoad;
								// Progress stops being reported once an abort is requested.
								if( this.LoadingProgress != null && bAbort == false )
									this.LoadingProgress(this, this.PercentageLoad);
							};
							// prise definitive de la table
							lock(this)
								Images = imgTmp;
						}
						finally
						{
							if( reader != null )
								reader.Close();
						}
					}
				}
				finally
				{
					// delock
					if (conn != null)
						LienSGBDM.SGBDM.ListeConnexions.Delock(conn);
				}
			}
			catch(Exception e)
			{
				// Any failure empties the collection; the exception is kept so that LoadComplete
				// can report it.
				long save = _noCollection;
				this._InitCollection();
				// A cancelled load keeps the id, which may already be the next load target.
				if( this.bAbort )
					_noCollection = save;
				exc = e;
			}
			finally
			{
				// état du chargement
				lock( this )
				{
					// Runs after success, failure or cancel: the thread reference is cleared and
					// Ready is set in every case.
					this.ThreadLoading = null;
					this._properties |= SqlPCState.Ready;
				}

				// informe que le traitement est terminé
				if( this.LoadComplete != null && bAbort == false )
					this.LoadComplete( this , exc );

			}
		}

		/// <summary>
		/// Abord du thread de chargement en cours
		/// </summary>
		public void AbortLoad()
		{
			// termine le thread
			this.bAbort = true;
			// The thread is read under the lock but joined outside it, because the loader itself
			// takes lock(this) and would otherwise block forever.
			Thread th = null;
			lock(this)
				th = ThreadLoading;
			if( th != null )
				th.Join();
			ThreadLoading = null;
		}

		/// <summary>
		/// Creation d'une collection photos
		/// </summary>
		public void CreateNew(Traitment CreatingTraitment , string Name , Image FirstPhoto , RepGestionBase.Replication.Instruction InstPlus)
		{
			//Nom du diaporama est vide sinon on renvoi un Exception
			if (Name == "")
			{
				// The collection is reset before the empty name is reported through Names.THROW.
				_InitCollection();
				Names.THROW( 
					Name, 
					MessagesErr.RequestEmpty,
					LoadPack.ERR_MESSAGE.TransPassive("nom du diaporama","de photos"));
			}

			// recuperation des informations de l'image
			Image resImg = null;
			// Builds the instructions for the new sequence with its first photo at position
			// Length; resImg receives the image that is stored in the list.
			Instructions rep = GestionBase.Add.SequencePhoto( Name , Length , FirstPhoto , _PhotosSizeMax , out resImg );

			// lien pour la creation
			if( InstPlus != null )
			{
				// Links the extra instruction to the first instruction and sends it in the same
				// batch.
				rep[0].Liens.Add( InstPlus.IdInsttruction );
				rep.Add( InstPlus );
			}

			// execution
			RepClient.RepMessage idM = LienSGBDM.SGBDM.SendToReplicateur(CreatingTraitment, rep);

			if( (int)idM.AnswerCode != 250 )
				throw new RepException( idM ); 

			// The reply's StrErr carries the NoReturns XML, which gives the internal numbers
			// created for each table.
			NoReturns nRep = SerializableXml<NoReturns>.LoadFromXML( idM.StrErr );

			// recuperation de l'id du nouveau element
			string no_rep = nRep.ReturnNo_Interne( "sequencephoto" );

			// ajout dans la table
			if( no_rep != "" )
			{
				// Only when a sequencephoto number came back are the id, the title and the first
				// photo recorded; the field is set directly, so no reload is triggered.
				this._properties |= SqlPCState.DiaporamaExist;
				this._noCollection = Convert.ToInt64( no_rep );
				this._titleDiaporama = Name;
				lock(this)
				{
					SqlPhoto SqlPhoto = new SqlPhoto(Length, Convert.ToInt64(nRep.ReturnNo_Interne("photo")), resImg );
					Images.Insert( Length , SqlPhoto );
				}
			}

			// pour la mise à jour des autres controle à partir du diaporama
			if(this.SqlSauveEventHandler != null)
				this.SqlSauveEventHandler(this , new EventArgsSequencePhoto( no_rep.ToString() , _No_Reference ) );
		}

		/// <summary>
		/// Supprime le lien dans la base et lance l'évennement vevSauveSql
		/// </summary>
		public void SupprimerLien(Traitment CreatingTraitment , RepGestionBase.Replication.Instruction InstPlus)
		{
			// A null instruction sends nothing and raises no event.
			if( InstPlus == null )
				return;

			// creation de la demande 
			Instructions rep = new Instructions();
			rep.Add( InstPlus );

			// execution
			RepClient.RepMessage idM = LienSGBDM.SGBDM.SendToReplicateur(CreatingTraitment, rep);

			if( (int)idM.AnswerCode != 250 )
				throw new RepException( idM );

			// lecture du retour
			NoReturns nRep = SerializableXml<NoReturns>.LoadFromXML( idM.StrErr );

			// The collection is reset and "0" is reported only when the reply lists at least one
			// return.
			if( nRep.ListReturn.Count > 0 )
			{
				_InitCollection();
				if(this.SqlSauveEventHandler != null)
					this.SqlSauveEventHandler(this , new EventArgsSequencePhoto( "0" , _No_Reference ) );
			}
		}

		/// <summary>
		/// Insert a Crit/Arti photo
		/// </summary>
		/// <param name="InsertTraitment"></param>
		/// <param name="Position"></param>
		/// <param name="Img"></param>
		public void InsertPhoto( Traitment InsertTraitment, int Position , Image Img )
		{
			// recuperation des informations de l'image
			Image resImg = null;
			// Position is used for both the database row and the list slot; a Position above
			// Length makes List.Insert throw after the database change has succeeded.
			Instruction rep = GestionBase.Add.Photo( _noCollection , Position , Img , _PhotosSizeMax , out resImg );
			// Called after the instruction is built and before anything is sent.
			InsertTraitment.CancelCheck();

			// execution
			RepClient.RepMessage idM = LienSGBDM.SGBDM.SendToReplicateur(InsertTraitment, rep);

			if( (int)idM.AnswerCode != 250 )
				throw new RepException( idM );

			// recuperation de l'id de l'element
			NoReturns nRep = SerializableXml<NoReturns>.LoadFromXML( idM.StrErr );

			// ajout dans la table
			if( nRep.ReturnNo_Interne( "photo" ) != "" )
			{
				lock(this)
				{
					SqlPhoto SqlPhoto = new SqlPhoto(Position, Convert.ToInt64(nRep.ReturnNo_Interne("photo")), resImg );

					Images.Insert( Position , SqlPhoto );
				}
			}

			// pour la mise à jour des autres controle à partir du diaporama
			if(this.SqlSauveEventHandler != null)
				this.SqlSauveEventHandler(this , new EventArgsSequencePhoto( _noCollection.ToString() , _No_Reference ) );
		}
		/// <summary>
		/// Add a Crit/Arti photo
		/// </summary>
		/// <param name="InsertTraitment"></param>
		/// <param name="Photo"></param>
		public void AddPhoto( Traitment InsertTraitment, Image Photo )
		{InsertPhoto( InsertTraitment , Length , Photo );}

		/// <summary>
		/// Replace a Crit/Arti photo
		/// </summary>
		/// <param name="InsertTraitment"></param>
		/// <param name="Photo"></param>
		/// <param name="Img"></param>
		public void ReplacePhoto( Traitment InsertTraitment, SqlPhoto Photo, Image Img )
		{
			// recuperation des informations de l'image
			Image resImg = null;
			// The update keeps the same PhotoID; only the image is replaced.
			Instruction rep = GestionBase.Update.Photo( Convert.ToString(Photo.PhotoID) , Img , _PhotosSizeMax , out resImg );
			InsertTraitment.CancelCheck();

			// execution
			RepClient.RepMessage idM = LienSGBDM.SGBDM.SendToReplicateur(InsertTraitment, rep);

			if( (int)idM.AnswerCode != 250 )
				throw new RepException( idM );

			// A new SqlPhoto takes the old one's place, and the old object also receives the new
			// image, so callers that hold either reference see the change.
			lock(this)
			{
				SqlPhoto tmpSqlPhoto = new SqlPhoto( Photo.Index , Photo.PhotoID , resImg );
				int pos = this.Images.IndexOf( Photo );
				this.Images.Remove( Photo );
				// The new entry goes back at the list position of the replaced photo.
				Images.Insert( pos >= 0 ? pos : tmpSqlPhoto.Index , tmpSqlPhoto );
				Photo.Photo = tmpSqlPhoto.Photo;
			}

			// pour la mise à jour des autres controle à partir du diaporama
			if(this.SqlSauveEventHandler != null)
				this.SqlSauveEventHandler(this , new EventArgsSequencePhoto( _noCollection.ToString() , _No_Reference ) );
		}

		/// <summary>
		/// Delete a crit/arti photo
		/// </summary>
		/// <param name="DeleteTraitment"></param>
		/// <param name="Photo"></param>
		public void DeletePhoto( Traitment DeleteTraitment , SqlPhoto Photo )
		{
			// execution
			RepClient.RepMessage idM = LienSGBDM.SGBDM.SendToReplicateur(DeleteTraitment, GestionBase.Delete.Photo( Photo.PhotoID.ToString() ) );

			if( (int)idM.AnswerCode != 250 )
				throw new RepException( idM );

			// Removal is by reference; a photo that is not in the list leaves it unchanged.
			lock(this)
				this.Images.Remove( Photo );
			// pour la mise à jour des autres controle à partir du diaporama
			if(this.SqlSauveEventHandler != null)
				this.SqlSauveEventHandler(this , new EventArgsSequencePhoto( _noCollection.ToString() , _No_Reference ) );
		}

		/// <summary>
		/// Destruction de la collection SQL
		/// </summary>
		public void DestroyCollection(Traitment DeleteTraitment)
		{
			// With no collection (id 0 or less), nothing is sent and no event is raised.
			if(_noCollection > 0)
			{
				RepClient.RepMessage idM = LienSGBDM.SGBDM.SendToReplicateur(DeleteTraitment, GestionBase.Delete.ListeSequencePhoto( _noCollection.ToString() ) );
				if( (int)idM.AnswerCode != 250 )
					throw new RepException( idM );

				this._InitCollection();

				if(this.SqlSauveEventHandler != null)
					this.SqlSauveEventHandler(this , new EventArgsSequencePhoto( "0" , _No_Reference ) );
			}
		}

		/// <summary>
		/// affecte une reference au diaporama
		/// </summary>
		/// <param name="No_Reference"></param>
		public void SetReference( string No_Reference )
		{
			// Does not reload; it only changes the reference sent by later save events.
			_No_Reference = No_Reference;
		}
	}

	/// <summary>
	/// Represent an image from db
	/// </summary>
	public class SqlPhoto
	{
		/// <summary>
		/// Index is fixed at creation (the row ordinal on load, Position on insert) and is not
		/// shifted when other photos are added or removed.
		/// </summary>
		public readonly long PhotoID;
		public readonly int Index;
		public Image Photo;

		public SqlPhoto(int index, long photo_id, Image photo)
		{
			this.PhotoID = photo_id;
			this.Index = index;
			this.Photo = photo;
		}
	}

	/// <summary>
	/// Flags combine; a loaded collection that has a title row holds Ready | DiaporamaExist = 3.
	/// </summary>
	[Flags] public enum SqlPCState : int {Ready = 1,DiaporamaExist = 2};

	public delegate void StdDiaporamaEvent(Diaporama Source);
	public enum DiaporamaModifiableState { Auto, Never, Always }
	public delegate void NewDiaporamaBinding(Diaporama Source,out Instruction InstructionToExecute);
	internal delegate void StdDiaporamaUIUpdaterHander();
}
