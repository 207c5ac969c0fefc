/*
 * Builds a SELECT statement from its column definitions and SQL fragment properties, runs it and
 * turns each result row into a list item, optionally as a tree, with size-grid columns, totals and
 * a quarantine flag. Setters of the SQL fragments take _MutexSQL, and ThreadProc rebuilds
 * SqlSelect under that lock through ConstructionSQL on each load, so a load always uses the values
 * current when it starts. Each row's data array holds the visible columns first, then the
 * reference at index Columns.Count, then the quarantine flag, then any further fields; the
 * accessors near the end read those fixed offsets. The filter component and its pop-up feed the
 * advanced WHERE and HAVING fragments through UpdateForFilter, and a linked child browse is
 * refiltered on each selection change. Cancellation is shared between the loading thread and UI
 * handlers through _MutexAnnulation, Sortie and the running command.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using LoadResources;
using DesignProgress;
using TemplateObjet; 
using TemplateObjet.API;
using RepCommon;
using logger;
using ObnoTor;
using ObnoTor.FormFlottante;
using Listes;
using LienSGBDM;
using MelnoBex;
using MelnoBex.Templates;
using VReport;
using Parametre; 
using ExtractionWindow;
using Filters;

namespace Browse
{
    /// <summary>
    /// Setting a SQL property does not reload the list by itself; the new value takes effect at the
    /// next load, when ThreadProc calls ConstructionSQL before running the query.
    /// </summary>
    public class Browse : Listes.ListeAvecBouton
   		{
   			#region Variable

   			/// <summary>
   			/// Set by vAfficher_Click when the user stops a load to refine the filter. ThreadProc
   			/// clears it when a load starts and reads it in its finally block to choose _EndCancel,
   			/// which reopens the filter window, over _End.
   			/// </summary>
   			private bool _ChargeFiltre = false;

   			/// <summary>
   			/// Guards _CommandeAnnulation and _ChargeFiltre between the loading thread and the
   			/// handlers that cancel (vAfficher_Click, CancelRecherche, CancelClose), so a cancel
   			/// request sees either the running command or null, not one being assigned.
   			/// </summary>
   			private Mutex _MutexAnnulation = new Mutex();
   			/// <summary>
   			/// The command ThreadProc is executing, published just before ExecuteReader and cleared
   			/// once the reader is returned. When it is null, a cancel only sets Sortie and the load
   			/// stops at its next check.
   			/// </summary>
   			private IDbCommand _CommandeAnnulation;

            /// <summary>
            /// When true, LoadBrowse restores and SauveBrowse stores the XML filter under the
            /// "Filters" key of the browse's saved parameters; when false, filters last only for
            /// the session.
            /// </summary>
            private bool _SauveFiltre = true;
            /// <summary>
            /// Desactive le filtrage sur le browse quitte a avoir la liste complete.
            /// </summary>
            private bool _DesActiveFiltre = false;
            
            #region Gestion des totaux
            /// <summary>
            /// Optional callback for tree mode: it receives the tree column's raw fields and
            /// returns the branch path, plus per-level reference values (alignment) and quarantine
            /// flags (BadgeVal). When null, the raw fields are used as the path and branch nodes
            /// get no reference.
            /// </summary>
            public TTreeFormat TreeFormat = null;
            #endregion

            /// <summary>
            /// Optional per-row hook, called after the row has been placed, with the reader, the
            /// reader ordinal reached after the row, the size columns and the items built so far.
            /// </summary>
            public PTransformeGT procGT;
            /// <summary>
            /// Size-grid columns, created once in VBrowse_Load when CreeGT is set, NombreMaxTaille
            /// of them, and appended after the configured columns. procAutoGT maps a 1-based
            /// position from the query to an entry of this array.
            /// </summary>
            public BrowseColumnHeader[] TableColAdd;

            // Propriété
            #region Propriété utilisé en interne
            protected PopFiltre _MiniFiltre;
            /// <summary>
            /// Created only outside design mode, so members that use it test Params.DesignMode
            /// first.
            /// </summary>
            internal Filters.FilterComponent _Browse_filters;
            /// <summary>
            /// Desactive le filtrage sur le browse
            /// </summary>
            [DefaultValue(false), Description("Desactive les fonction de filtrage")]
            public bool DesActiveFiltre
            {
            	get {return this._DesActiveFiltre;}
            	set {this._DesActiveFiltre = value;}
            }
            /// <summary>
            /// Becomes true at the end of the first ConstructionSQL outside design mode; it is not
            /// reset afterwards.
            /// </summary>
            internal bool _bHasFilter = false;
            public bool HasFilter
            {
            	get {return this._bHasFilter;}
            }
            public FilterComponent CurrentFilter
            {
                get {return this._Browse_filters;}
            }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
            public string XMLFilters
            {
                // Returns an empty string in design mode or when filtering is disabled, so
                // SauveBrowse then stores an empty filter.
                get {if (!Params.DesignMode && !this._DesActiveFiltre) return this._Browse_filters.XMLFilter; else return "";}
                // Assigning XML also copies the resulting SQL into SqlAddWhereAvancer and
                // SqlHavingFiltre through UpdateForFilter; the list is only reloaded by an
                // explicit GeneListe, as SetFilters does.
                set {if (!Params.DesignMode) {this._Browse_filters.XMLFilter = value; this.UpdateForFilter();}}
            }
            /// <summary>
            /// These three limits are passed to SGBDM.ListeConnexions.SetOptimisation on the
            /// connection just before the main query, and RestaureOptimisation is called when the
            /// connection is released.
            /// </summary>
            int _Geqo_threshold = 12;
            int _Join_collapse_limit = 8;
            int _From_collapse_limit = 8;
            [Description("Geqo_threshold"), Browsable(true), DefaultValue(12), Category("Browse.Optimisation")]
            public int Geqo_threshold
            {
            	get {return this._Geqo_threshold;}
            	set {this._Geqo_threshold = value;}
            }
            [Description("Join_collapse_limit"), Browsable(true), DefaultValue(8), Category("Browse.Optimisation")]
            public int Join_collapse_limit
            {
            	get {return this._Join_collapse_limit;}
            	set {this._Join_collapse_limit = value;}
            }
            [Description("From_collapse_limit"), Browsable(true), DefaultValue(8), Category("Browse.Optimisation")]
            public int From_collapse_limit
            {
            	get {return this._From_collapse_limit;}
            	set {this._From_collapse_limit = value;}
            }
            [Category("Browse"), Browsable(true), DefaultValue(true), Description("Active la sauvegarde des filtres")]
            public bool SauveFiltre
            {
            	get {return this._SauveFiltre;}
            	set {this._SauveFiltre = value;}
            }
            /// <summary>
            /// The two counts hold how many reader fields the size-grid data and position fragments
            /// take; the two ordinals below hold where they start. ConstructionSQL sets all four
            /// and procAutoGT reads them for each row.
            /// </summary>
            int _CountSqlChampDonneeGT = 0;
			int _CountSqlPosGT = 0;
			int _ColsqlPosGT = 0;
            int _ColsqlChampDonneeGT = 0;
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
            public int ColsqlPosGT
            {
            	// Only meaningful after ConstructionSQL has run with AutoGT and a non-empty
            	// SqlPosGT; otherwise it keeps its previous or zero value.
            	get {return this._ColsqlPosGT;}
            }
            ObnoTor.FormFlottante.ConteneurTabForm _LinkedTabForms=null;
            [Browsable(true), Description("Retourne ou définit l'objet conteneur de TabForms lié à ce browse, si existant"), Category("Browse.Comportement")]
			public ObnoTor.FormFlottante.ConteneurTabForm LinkedTabForms
			{
				// Setting the container also enables it only when a row is selected, the same rule
				// Browse_SelectedIndexChanged applies on each later selection change.
				get {return this._LinkedTabForms;}
				set { this._LinkedTabForms = value;
					// Demande de desactivation si pas d'enregistrement ou activation si enregitrements
					if (this._LinkedTabForms!=null)
					{
						this._LinkedTabForms.SuspendLayout();
						if (this.Selected>-1) this._LinkedTabForms.Enabled = true;
						else this._LinkedTabForms.Enabled = false;
						this._LinkedTabForms.ResumeLayout();
					}
				}
			}
			/// <summary>
			/// When true, ConstructionSQL writes "SELECT DISTINCT" instead of "SELECT".
			/// </summary>
			bool _UseDistinct = false;
			/// <summary>
			/// When true, each column expression is passed through StringSQL.LangTransformField
			/// with the current language and aliased back to its original ChampSQL text.
			/// </summary>
			bool _SupportLocalization;
			#endregion

             #region Propriété HERITEE de la classe ListeAvecBouton

            #region Conemplation
            [Category("Browse.Browse"), DefaultValue(false), Browsable(true), Description("Obtient ou définit si la requête générée doit comporter la clause sql DISTINCT")]
			public bool SqlUseDistinct
			{
				get {return this._UseDistinct;}
				set {this._UseDistinct = value;}
			}
            [Browsable(true), Category("Browse.Comportement"), Description("Obtient ou définit la capacité du browse à rétribuer les libellés dans la langue de l'utilisateur")]
            public bool SupportLocalization
			{
				get {return this._SupportLocalization;}
				set
                {
                    try
                    {
                        // Every setter that affects the generated SQL takes _MutexSQL, so a value
                        // cannot change while ConstructionSQL is assembling the query; a setter
                        // called during assembly waits until it ends.
                        this._MutexSQL.WaitOne();
                        this._SupportLocalization = value;
                        
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			#endregion
            
            #region Browse GT
            			// Grille de Taille
            string _SqlPosGT = "";
            [Category("Browse.Browse GT"), Browsable(true), DefaultValue(""), Description("Retourne ou définit le champ de position des données dans la grille de tailles")]
			public string SqlPosGT
			{
				// Read only when AutoGT is set. ConstructionSQL appends it after the size-grid
				// data fields and records its starting ordinal in _ColsqlPosGT.
				get {return this._SqlPosGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlPosGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
            /// <summary>
            /// One or several comma-separated fields. With one field procAutoGT stores a scalar
            /// value in the size column, with several an object[], and with none an empty string.
            /// </summary>
            string _SqlChampDonneeGT	= "";
			[Category("Browse.Browse GT"), Browsable(true), DefaultValue(""), Description("Retourne ou définit le champ de donnée de remplissage en automatique des lignes et des colonnes des grilles de tailles")]
			public string SqlChampDonneeGT
			{
				get {return this._SqlChampDonneeGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlChampDonneeGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			/// <summary>
			/// Enables the size-grid data and position fields in the SELECT, the per-row procAutoGT
			/// call, and, in ThreadProc, the summing of numeric columns of rows merged under one
			/// reference.
			/// </summary>
			bool _AutoGT = false;
            [Category("Browse.Browse GT"), Browsable(true), DefaultValue(false), Description("Retourne ou définit si le remplissage automatique des colonnes de grille de taille fonctionne")]
			public bool AutoGT
			{
				get {return this._AutoGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._AutoGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			/// <summary>
			/// Format given to every size column built by CreateColTaille; procAutoGT also switches
			/// on it to convert each value and update the total row.
			/// </summary>
			ColumnCasing _FormatChamp = ColumnCasing.Calcule;
            [Browsable(true), DefaultValue(ColumnCasing.Calcule), Description("Retourne ou définit le type d'affichage des lignes de la colonne"), Category("Browse.Browse GT")]
			public ColumnCasing FormatChamp
			{
				get {return this._FormatChamp;}
				set {this._FormatChamp = value;}
			}
			
			/// <summary>
			/// Lets ThreadProc marshal AddTableColAdd onto the UI thread through Invoke with the
			/// freshly read labels.
			/// </summary>
			private delegate void DAddTableColAdd(ChampsGrille[] TmpTableColAdd);
			
			/// <summary>
			/// When true, ThreadProc skips the size-grid query and labels the size columns "1" to
			/// NombreMaxTaille.
			/// </summary>
			bool _AutoNum	= false;
            [Browsable(true), Category("Browse.Browse GT"), DefaultValue(false), Description("Retourne ou définit si lors du remplissage automatique des colonnes, les colonnes sont juste numérotés de 1 a _TailleGT")]
			public bool AutoNum
			{
				get {return this._AutoNum;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._AutoNum = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			/// <summary>
			/// Grid number of the size labels last applied. ThreadProc re-applies AddTableColAdd
			/// only when a load yields a different grid number; AutoNum loads use "-1".
			/// </summary>
			string no_gt = "";
			
			/// <summary>
			/// Selected first in the size-grid query; the value of the last row read becomes numGT
			/// and is compared with no_gt.
			/// </summary>
			string _SqlNoGT	= "";
			[Category("Browse.Browse GT"), Browsable(true), DefaultValue(""), Description("Retourne ou définit le champ de numéro de la grille de tailles")]
			public string SqlNoGT
			{
				get {return this._SqlNoGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlNoGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			/// <summary>
			/// Selected third in the size-grid query; ChampsGrille reads each size label from that
			/// reader row.
			/// </summary>
			string _SqlChampGT		= "";
			[Browsable(true), DefaultValue(""), Description("Retourne ou définit le champ du libellé de la taille"), Category("Browse.Browse GT")]
			public string SqlChampGT
			{
				get {return this._SqlChampGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlChampGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			/// <summary>
			/// Used twice in the size-grid query: as the second selected field, read as the 1-based
			/// slot of each label, and as the ORDER BY key.
			/// </summary>
			string _SqlOrderGT		= "";
			[Browsable(true), DefaultValue(""), Description("Retourne ou définit le champs donnant l'ordre d'affichage des tailles"), Category("Browse.Browse GT")]
			public string SqlOrderGT
			{
				get {return this._SqlOrderGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlOrderGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			/// <summary>
			/// The size-grid query always writes this after WHERE, so it needs a condition whenever
			/// CreeGT is on and AutoNum is off.
			/// </summary>
			string _SqlWhereGT		= "";
			[Category("Browse.Browse GT"), Browsable(true), DefaultValue(""), Description("Retourne ou définit les conditions de this.Recherche des colonnes des grilles de taille")]
			public string SqlWhereGT
			{
				get {return this._SqlWhereGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlWhereGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			/// <summary>
			/// FROM part of the size-grid query, inserted as written.
			/// </summary>
			string _SqlTableGT		= "";
			[Browsable(true), Description("Retourne ou définit la jointure donnant la grille de tailles"), DefaultValue(""), Category("Browse.Browse GT")]
			public string SqlTableGT
			{
				get {return this._SqlTableGT;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlTableGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			/// <summary>
			/// When true, VBrowse_Load creates the size columns and ThreadProc loads their labels
			/// and merges rows sharing a reference.
			/// </summary>
			bool _CreeGT = false;
            [DefaultValue(false), Description("Retourne ou définit si les colonnes représentant les tailles sont automatiquement créées"), Category("Browse.Browse GT"), Browsable(true)]
			public bool CreeGT
			{
				get {return this._CreeGT;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._CreeGT = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			#endregion

            #region Lien
			/// <summary>
			/// Child browse refreshed on each selection change of this one: it receives "SQLLien =
			/// 'reference'" as its SqlAddWhereBLien and reloads.
			/// </summary>
			Browse _BLien;
            [Description("Retourne ou définit le browse lié à celui-ci"), Browsable(true), DefaultValue(true), Category("Browse.Lien")]
			public Browse BLien
			{
				get {return this._BLien;}
				set {this._BLien = value;}
			}

			/// <summary>
			/// Expression in the child browse's query compared with this browse's reference; it is
			/// written unquoted into the child's WHERE clause.
			/// </summary>
			string _SQLLien = "";
            [Description("Retourne ou définit le champ reliant les deux browses"), Browsable(true), DefaultValue(true), Category("Browse.Lien")]
			public string SQLLien
			{
				get {return this._SQLLien;}
				set { this._SQLLien = value;}
			}
			#endregion

            #region Mixte
            /// <summary>
            /// Serialises the SQL property setters with ConstructionSQL and with the size-grid
            /// query built in ThreadProc.
            /// </summary>
            private Mutex _MutexSQL = new Mutex();
            [ReadOnly(true)]
			public String SqlSelect="";
			/// <summary>
			/// Trimmed in place by ConstructionSQL; its emptiness decides CustomDatasIndex and
			/// IsReference.
			/// </summary>
			string _SqlChampDeReference="";
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public override object ChampDeReference
			{
				get
				{
                    // Returns the reference of the selected row from the slot just after the
                    // visible columns; it is empty when nothing is selected or the row has no such
                    // slot.
                    if ((this.Items.Count > 0) && this.Selected >= 0)
					{
						if (this._SqlChampDeReference.Length<0) new UEG_Exception(0x1000013, "ChampDeReference");

						if (this.Items[this.Selected].data.Length>this.Columns.Count) return this.Items[this.Selected].data[this.Columns.Count].Text.Trim();
						else return "";
					}
                    else return "";
				}
			}
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public int CustomDatasIndex
            {
                get
                {
                    // Example: with 4 columns and a reference, the result is 6 with quarantine on
                    // and 5 with it off; with no reference field it is 4 in both cases.
                    if (this._SqlChampDeReference != "")
                    {
                        // Custom columns start after the reference and, when quarantine is on,
                        // after the flag slot as well.
                        if (this.Quarantaine) return (this.Columns.Count + 2);
                        else return (this.Columns.Count + 1);
                    }
                    else return this.Columns.Count;
                }
            }

            [Category("Browse.Comportement"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), Description("Enumeration des entêtes de colonne")]
            public BrowseColumnHeaderCollection Columns
            {
                // The constructor installs a BrowseColumnHeaderCollection as the base collection,
                // so this cast returns it; its SubCount is the number of data slots each row is
                // built with.
                get { return (base.Columns as BrowseColumnHeaderCollection); }
            }

			string _SqlAddColSelect="";
			string _SqlAddTable="";
			string _SqlAddLibre="";
			string _SqlHaving="";
			string _SqlManualGroupBy="";
			string _SqlHavingFiltre="";
			string _SqlAddWhereAvancer="";
			string _SqlAddWhere="";
            string _SqlAddWhereBLien = "";
            string _SqlAddOrder = "";
            /// <summary>
            /// Stored under _MutexSQL like the other SQL settings.
            /// </summary>
            int _Pmax = 1000;
            [Category("Browse.Browse"), DefaultValue(1000), Description("Retourne ou définit le nombre de lignes maximum traitées en une seule passe."), Browsable(true)]
            public int Pmax
            {
                get { return this._Pmax; }
                set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._Pmax = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
            }

			/// <summary>
			/// When set, ConstructionSQL builds GROUP BY from every selected fragment through
			/// ChampGroupeBy, and the filter component is told through ActiveHaving to build HAVING
			/// conditions as well.
			/// </summary>
			bool _ActiveGroupeBy = false;
			[DefaultValue(false), Description("Retourne ou définit l'activation de l'auto construction du Groupe By"), Browsable(true), Category("Browse.Browse")]
			public bool ActiveGroupeBy
			{
				get {return this._ActiveGroupeBy;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
				        this._ActiveGroupeBy = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			[Description("Retourne ou définit si le browse génére une colonne Quarantaine à droite de la colonne champ de référence"), Browsable(true), Category("Browse.Browse"), DefaultValue(true)]
			public override bool Quarantaine
			{
				// When set, ConstructionSQL selects the filter component's quarantine column right
				// after the reference, and the delete button and confirmation text switch between
				// delete and restore.
				get {return this._Quarantaine;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._Quarantaine = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
            /// <summary>
            /// Extra fields appended last in the SELECT. They take data slots after every other
            /// field, which the GetCustomData and SetCustomData overloads address when no size-grid
            /// fields sit before them.
            /// </summary>
            [Browsable(true), Category("Browse.Browse"), DefaultValue(""), Description("Retourne ou définit le complément de requête de la liste de sélection de colonnes")]
			public String SqlAddColSelect
			{
				get {return this._SqlAddColSelect;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlAddColSelect = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			[Browsable(true), Description("Retourne ou définit la jointure de sélection des données du browse"), Category("Browse.Browse"), DefaultValue("")]
			public String SqlAddTable
			{
				get {return this._SqlAddTable;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlAddTable = value;
                        // Changing the tables re-targets the filter component to the new FROM
                        // clause. This is skipped before load, where VBrowse_Load does the same
                        // step itself.
                        if (!Params.DesignMode && this._Browse_filters != null && this._LoadCompleted)
                        {
                        	this._Browse_filters.ActiveHaving = this.ActiveGroupeBy;
                        	this._Browse_filters.FilterQuery("FROM "+this._SqlAddTable+" WHERE");
                        	this.UpdateForFilter();
                        }
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}

			/// <summary>
			/// Appended after SqlAddTable with a space and before the WHERE clause, for text such
			/// as extra joins.
			/// </summary>
			[Browsable(true), Description("Retourne ou définit un morceau de requête SQL libre après les jointures"), Category("Browse.Browse"), DefaultValue("")]
            public String SqlAddLibre
            {
                get { return this._SqlAddLibre; }
                set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();

                        this._SqlAddLibre = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
            }
            /// <summary>
            /// Combined with SqlHavingFiltre in ConstructionSQL: each alone becomes the HAVING
            /// clause, and both together are parenthesised and ANDed.
            /// </summary>
            [Browsable(true), Description("Retourne ou définit la condition HAVING de la requête"), Category("Browse.Browse"), DefaultValue("")]
			public String SqlHaving
			{
				get {return this._SqlHaving;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlHaving = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
            /// <summary>
            /// Used only when ActiveGroupeBy is false; the text is written after " GROUP BY " as
            /// given.
            /// </summary>
            [Browsable(true), Description("Retourne ou définit la condition GROUP BY manuelle de la requête"), Category("Browse.Browse"), DefaultValue("")]
			public String SqlManualGroupBy
			{
				get {return this._SqlManualGroupBy;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlManualGroupBy = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
				
			} 
			/// <summary>
			/// Filled by UpdateForFilter from the filter component's SQL. ConstructionSQL ANDs it
			/// into the WHERE clause unless DesActiveFiltre is set.
			/// </summary>
			[Browsable(false)]
			public String SqlAddWhereAvancer
			{
				get {return this._SqlAddWhereAvancer;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlAddWhereAvancer = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			/// <summary>
			/// Filled by UpdateForFilter from the filter component's HAVING SQL.
			/// </summary>
			[Browsable(false)]
			public String SqlHavingFiltre
			{
				get {return this._SqlHavingFiltre;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlHavingFiltre = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			
			/// <summary>
			/// Wrapped in parentheses in the WHERE clause, so an OR inside it does not combine with
			/// the search, link or filter conditions ANDed after it.
			/// </summary>
			[Browsable(true), Category("Browse.Browse"), Description("Retourne ou définit les conditions de sélection"), DefaultValue("")]
			public String SqlAddWhere
			{
				get {return this._SqlAddWhere;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlAddWhere = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			
			/// <summary>
			/// Written by the parent browse's selection handler; it holds "false" when the parent
			/// has no valid selection, so this browse then lists no rows.
			/// </summary>
			internal String SqlAddWhereBLien
			{
				get {return this._SqlAddWhereBLien;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
				        this._SqlAddWhereBLien = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
            /// <summary>
            /// May hold several comma-separated fields; each then takes a data slot, but the
            /// reference accessors read only the first slot at Columns.Count.
            /// </summary>
            [Browsable(true), DefaultValue(""), Description("Retourne ou définit le champ de référence (la clé primaire)"), Category("Browse.Browse")]
			public String SqlChampDeReference
			{
				get {return this._SqlChampDeReference;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlChampDeReference = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
            /// <summary>
            /// Written after " ORDER BY " as given; an empty value leaves the order to the
            /// database.
            /// </summary>
            [Browsable(true), DefaultValue(""), Category("Browse.Browse"), Description("Ordre de sélection")]
			public String SqlAddOrder
			{
				get {return this._SqlAddOrder;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlAddOrder = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			/// <summary>
			/// UpdateIU overwrites this and ActiveLimite with the user's browse-limit settings.
			/// </summary>
			int _SqlLimite	= 0;
            [Category("Browse.Browse"), DefaultValue(0), Description("Retourne ou définit la limite de la liste"), Browsable(true)]
			public int SqlLimite
			{
				get {return this._SqlLimite;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._SqlLimite = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			bool _ActiveLimite = false;
			[Description("Retourne ou définit si la limite sur le nombre d'éléments est active"), Browsable(true), DefaultValue(false), Category("Browse.Browse")]
			public bool ActiveLimite
			{
				get {return this._ActiveLimite;}
				set {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._ActiveLimite = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			/// <summary>
			/// When true and ChampRecherche is not empty, ConstructionSQL adds a condition on every
			/// searchable column for each typed word.
			/// </summary>
			bool _ActiveRecherche = false;
			[Category("Browse.Browse"), Browsable(true), DefaultValue(false), Description("Retourne ou définit si la recherche par clavier est active")]
			public bool ActiveRecherche
			{
				get {return this._ActiveRecherche;}
				set
                {
                    try
                    {
                        this._MutexSQL.WaitOne();
                        this._ActiveRecherche = value;
                    }
                    finally {this._MutexSQL.ReleaseMutex();}
                }
			}
			#endregion

			#endregion
			
			#endregion

   			#region Event
			/// <summary>
			/// Handlers receive this browse and its filter component, raised when the mini filter
			/// reports a change.
			/// </summary>
			public delegate void FilterChangeEventHandler(Browse Source, FilterComponent Filter);
			/// <summary>
			/// Se produit au changement des filtres
			/// </summary>
            [Browsable(true), Description("Evènement se produisant au changement des filtres"), Category("Browse.Action")]
			public event FilterChangeEventHandler FilterChange;
			/// <summary>
			/// Se produit une fois le browse construit.
			/// </summary>
            [Browsable(true), Description("Evènement se produisant une fois le browse construit"), Category("Browse.Action")]
			public event EventHandler Load;
			/// <summary>
			/// Se produit après l'implémentation des totalisations en automatique.
			/// </summary>
            [Browsable(true), Description("Retourne ou définit l'événement se produisant après l'implémentation des totalisations en automatique"), Category("Browse.Action")]
			public event PEventDataTotal EventDataTotal;
			/// <summary>
			/// Se produit à l'ajout d'une colonne pour la gestion des tailles
			/// </summary>
			[Browsable(true), Description("Retourne ou définit l'événement se produisant à l'ajout d'une colonne pour la gestion des tailles"), Category("Browse.Action")]
			public event PEventAddColonneTaille AvantAddColonneTaille;
			#endregion
   			
			#region Params pour le designer
            /// <summary>
            /// Keeps the typed column collection that the constructor hands to base.Columns.
            /// </summary>
            BrowseColumnHeaderCollection BIColumns;
			#endregion

			#region Composants

				#region Boutons panneau
			/// <summary>
			/// "Affiner la recherche" button, shown over the browse during a load. It lives in the
			/// parent's controls and stops the load so the filter window can be reopened.
			/// </summary>
			private VButton vAfficher;
			#endregion
   			
			#region Container

			private System.ComponentModel.IContainer components = null;
			
			#endregion

			#endregion
			#region Constructeur - Dispose

			/// <summary>
			/// The filter component and the mini filter exist only outside design mode. The typed
			/// column collection is installed before InitializeComponent so the base class works
			/// with it from the start.
			/// </summary>
			public Browse()
			{
				if (!Params.DesignMode)
				{
					this._Browse_filters = new FrontEndFilterComponent();
					this._Browse_filters.AddBuiltinCategories();

		   			// The mini filter receives this browse so it can reach the filter component
		   			// and reload the list.
		   			this._MiniFiltre = new PopFiltre(this);
		   			this._MiniFiltre.FilterChange += this._MiniFiltre_FilterChange;
				}
				
				this.BIColumns = new BrowseColumnHeaderCollection(this);
                base.Columns = this.BIColumns;

				// Initialisation du controle.
				this.InitializeComponent();

				#region Construction du Menu
				if (!Params.DesignMode)
				{

					#region Filtres
					// The menu indexes start at 5; the filter item is moved to index 0 after the
					// menu is built.
					int Indexmenu = 5;
                    this.menuItemFiltre = new VMenuItem(LoadPack.Translate("Filtres"));
                    this.menuItemFiltre.DefaultItem = true;
					this.menuItemFiltre.Index = Indexmenu++;
					this.menuItemFiltre.Click += this.menuItemFiltre_Click;
					#endregion

					#region Automatisation des tailles de colonnes
                    // Hidden by default; MBrowse_Popup shows it only when the right-clicked column
                    // has the calculated format.
                    this.menuMenuAutoTaille = new VMenuItem("Tailles des colonnes identiques");
					this.menuMenuAutoTaille.Index = Indexmenu++;
					this.menuMenuAutoTaille.Visible = false;
					this.menuMenuAutoTaille.Click += new EventHandler(this.menuMenuAutoTaille_Click);
					#endregion

					// Affichage du menu
					this.MBrowse.MenuItems.AddRange(new VMenuItem[2] {
						this.menuItemFiltre,
						this.menuMenuAutoTaille
					});
				}
				#endregion

				// Moving the filter item to index 0 places it first in the context menu, ahead of
				// the base class's items.
				if (!Params.DesignMode) this.menuItemFiltre.Index = 0;
				
			}

			/// <summary>
			/// Relays the mini filter's change to FilterChange subscribers, passing this browse's
			/// filter component.
			/// </summary>
			void _MiniFiltre_FilterChange (object sender, EventArgs e)
			{
				if (this.FilterChange!=null) this.FilterChange(this, this._Browse_filters);
			}
   			
			/// <summary>
			/// The filter item, also the menu's default item, opens the filter window through the
			/// mini filter.
			/// </summary>
			void menuItemFiltre_Click(object sender, EventArgs e)
			{
				if (this._MiniFiltre != null) this._MiniFiltre.CallFilters();
			}
            public VMenuItem menuItemFiltre;
            public VMenuItem menuMenuAutoTaille;
   			
			/// <summary>
            ///Libère les ressources utilisées
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				// Only managed components are released here; event unsubscription is done in
				// VBrowse_Closed.
				if (disposing)
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			#endregion
			#region Code généré par le Concepteur de composants
			/// <summary> 
			/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
			/// le contenu de cette méthode avec l'éditeur de code.
			/// </summary>
			private void InitializeComponent()
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Browse));
				this.vAfficher = new VButton();
				this.SuspendLayout();

				//
				// EnteteList
				//
				this.EnteteList.ImageStream = ((ImageListStreamer)(resources.GetObject("EnteteList.ImageStream")));
				this.EnteteList.Images.SetKeyName(0, "");
				this.EnteteList.Images.SetKeyName(1, "");
				//
				// minipop
				//
				this.minipop.BackColor = SystemColors.Control;
				this.minipop.Location = new Point(117, 17);
				//
				// vAfficher
				//
				this.vAfficher.IconSize = 32;
				this.vAfficher.ImageAlign = ContentAlignment.MiddleLeft;
				this.vAfficher.ImageFromIconPack = "paramEditions16";
				this.vAfficher.Location = new Point(0, 0);
				this.vAfficher.MultiLineLabel = true;
				this.vAfficher.Name = "vAfficher";
				this.vAfficher.Size = new Size(170, 23);
				this.vAfficher.TabIndex = 0;
				this.vAfficher.TabStop = false;
				this.vAfficher.Text = "Affiner la recherche ";
				this.vAfficher.UseVisualStyleBackColor = true;
				this.vAfficher.Visible = false;
				this.vAfficher.Click += new EventHandler(this.vAfficher_Click);
				//
				// LBrowse
				//
				this.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.Browse_SelectedIndexChanged);
				this.Resize += new EventHandler(this.Browse_Resize);
				this.Move += new EventHandler(this.Browse_Move);
				this.EvAffichageProgress += new System.EventHandler(this.Browse_EvAffichageProgress);
				this.ApresConstructionListe += new EventBrowse(this.Browse_ApresConstructionListe);
				this.ResumeLayout(false);
			}
			#endregion

			#region Méthodes
			#region Construction SQL

			/// <summary>
			/// Returns the non-aggregate, non-literal fields of a select fragment, each prefixed
			/// with a comma, ready to append to the GROUP BY list. Returns an empty string when
			/// every field is an aggregate or a literal.
			/// </summary>
			private string ChampGroupeBy(string Champ)
			{
				string retour = "";

				// SqlUtilitaire.ExtractChamps splits the fragment into separate field expressions,
				// and each is tested on its own.
				string[] champs = SqlUtilitaire.ExtractChamps(Champ);

				for (int i=0 ; i<champs.Length; i++)
				{
					bool AutoriseGB=true;
					int fonction_comptage=0;
					// IndexOf returns -1 when the name is absent, so each +1 adds 0 on a miss and
					// a positive value on a hit. Any aggregate anywhere in the field therefore
					// keeps it out of GROUP BY.
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("AVG(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("COUNT(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("MAX(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("MIN(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("STDDEV(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("SUM(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("VARIANCE(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("BOOL_AND(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("BOOL_OR(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("BIT_AND(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("BIT_OR(")+1;
					fonction_comptage += champs[i].ToUpper().Replace(" ","").IndexOf("EVERY(")+1;

					// Quoted string literals are constants and are also excluded from GROUP BY.
					if (champs[i][0]=='\'' && champs[i][champs[i].Length-1]=='\'') fonction_comptage++;
										
					// Example: for "COUNT(*)" the COUNT( search returns 0, +1 makes the count 1,
					// and the field is kept out of GROUP BY; for "a.nom" every search returns -1
					// and the count stays 0.
					if (fonction_comptage!=0) AutoriseGB=false;
					
					if (AutoriseGB)
					{
						// The search is on the upper-cased text with spaces around AS, so "a.nom
						// as n" is cut to "a.nom" and the result appends ",a.nom".
						int posAs = champs[i].ToUpper().IndexOf(" AS ");
						// The " AS alias" part is cut off because GROUP BY must name the
						// expression, not the alias.
						if (posAs!=-1) champs[i] = champs[i].Substring(0, posAs);
						// A field that becomes a quoted literal once its alias is removed is also
						// left out.
						if (champs[i].Trim()[0] != '\'') retour += "," + champs[i];
					}
				}
				return retour;
			}

			/// <summary>
			/// Rebuilds SqlSelect from the columns and SQL properties while holding _MutexSQL, so
			/// setters on other threads cannot change a fragment halfway through. It also resets
			/// SubCount and the size-grid ordinals that ThreadProc relies on to read each row.
			/// </summary>
			public void ConstructionSQL()
			{
				// In design mode or with no column collection nothing is built and SqlSelect keeps
				// its previous value.
				if (Columns==null) return;
				if (Params.DesignMode) return;
                try
                {

                    this._MutexSQL.WaitOne();
					// Reset so that, when AutoGT is off or its fields are empty, procAutoGT sees a
					// count of 0 and stores an empty string.
					this._CountSqlChampDonneeGT = 0;
					this._CountSqlPosGT = 0;
		
					string SQLGroupeBy = "";

					string sqlSelect = "";
					int PosChampSQL = 0;

					// SubCount is the number of data slots per row: one per column, even when
					// empty or multi-field, plus each reference, quarantine, size-grid and extra
					// field. ThreadProc sizes every row from it.
					this.Columns.SubCount = 0;
					
                    // Index columns by their Index, not by collection order, so reader ordinals
                    // follow the logical column order.
                    BrowseColumnHeader[] Columns = new BrowseColumnHeader[this.Columns.Count];
					foreach (BrowseColumnHeader bCol in this.Columns)
					{
						Columns[bCol.Index] = bCol;
					}

					for (int i=0; i<this.Columns.Count ; i++)
					{
                        // ChampSQL is trimmed on the header itself, so the stored value changes as
                        // well.
                        Columns[i].ChampSQL = Columns[i].ChampSQL.Trim();
                        // An empty or "''" ChampSQL marks a display-only column: nothing is
                        // selected for it, but the else branch still gives it a slot, which
                        // ThreadProc fills with an empty string.
                        if (Columns[i].ChampSQL.Length != 0 && Columns[i].ChampSQL != "''" )
                        {
                            string Tmpchamp = Columns[i].ChampSQL;
                            // The transformed expression is aliased with the original ChampSQL
                            // text, while the GROUP BY below still receives the untransformed
                            // expression.
                            if (this._SupportLocalization) Tmpchamp = StringSQL.LangTransformField(LoadPack.CurrentLangage, Tmpchamp) + " AS " + Columns[i].ChampSQL;
                            sqlSelect += "," + Tmpchamp;
                            if (this._ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(Columns[i].ChampSQL);
                            // A multi-field column still takes one slot only; ThreadProc stores
                            // its fields there as an object[].
                            this.Columns.SubCount++;

							// PosChampSQL counts reader columns, not grid columns: a ChampSQL
							// holding several comma-separated fields takes AnalytiqueVirgule+1
							// reader slots. Example: "a.x, a.y" adds 2. Empty or "''" columns are
							// not selected, so they add nothing here.
							PosChampSQL += StringSQL.AnalytiqueVirgule(Columns[i].ChampSQL)+1;
                        }
                        else this.Columns.SubCount++;
					}

                    this._SqlChampDeReference = this.SqlChampDeReference.Trim();
                    if (this._SqlChampDeReference.Length != 0)
                    {
                        // The reference field is selected right after the visible columns, so in
                        // every row data[Columns.Count] holds the reference value.
                        // ChampDeReference, GetChampDeReference and GetIndexForChampDeReference
                        // all read that slot.
                        int nbChampsReference = StringSQL.AnalytiqueVirgule(this._SqlChampDeReference)+1;

						// Unlike a column, a multi-field reference takes one slot per field.
						// Example: "a.id, a.site" adds 2 to both counters.
						PosChampSQL += nbChampsReference;
						this.Columns.SubCount += nbChampsReference;
						
                        // A fragment may be written with or without a leading comma. Both forms
                        // end up as exactly one separating comma, and the GROUP BY helper gets the
                        // fragment with the comma stripped.
                        if (this._SqlChampDeReference[0] == ',')
                        {
                            sqlSelect += this._SqlChampDeReference;
                            if (this._ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlChampDeReference.Substring(1));
                        }
                        else
                        {
                            sqlSelect += "," + this._SqlChampDeReference;
                            if (this._ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlChampDeReference);
                        }
                    }

                    // The quarantine column comes right after the reference, so
                    // data[Columns.Count+1] is the quarantine flag read by ChampDeQuarantaine.
                    // CustomDatasIndex adds 2 instead of 1 when quarantine is on to skip over it.
                    if (this._Quarantaine)
                    {
                        // The quarantine expression is supplied by the filter component rather
                        // than by a property of this browse.
                        sqlSelect += "," + this._Browse_filters.ColonneQuarantaine;
						this.Columns.SubCount++;

						PosChampSQL ++;
                        
                        // The quarantine expression is left out of GROUP BY when it is empty or
                        // the literal "0", since a constant adds nothing to the grouping.
                        if (this._ActiveGroupeBy && this._Browse_filters.ColonneQuarantaine!="" && this._Browse_filters.ColonneQuarantaine!="0") SQLGroupeBy += ", " + this._Browse_filters.ColonneQuarantaine;
                    }

					if (this._AutoGT)
					{
						this._SqlChampDonneeGT	= this.SqlChampDonneeGT.Trim();
						if (this._SqlChampDonneeGT.Length!=0)
						{
							// Record the reader ordinal where the size-grid data fields start;
							// procAutoGT reads from here. This must be taken before PosChampSQL
							// advances past these fields.
							this._ColsqlChampDonneeGT = PosChampSQL;
							this._CountSqlChampDonneeGT = StringSQL.AnalytiqueVirgule(this._SqlChampDonneeGT)+1;

							PosChampSQL += this._CountSqlChampDonneeGT;
							this.Columns.SubCount += this._CountSqlChampDonneeGT;
							
							if (this._SqlChampDonneeGT[0] == ',')
							{
								sqlSelect += this._SqlChampDonneeGT;
								if (_ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlChampDonneeGT.Substring(1));
							}
							else
							{
								sqlSelect += "," + this._SqlChampDonneeGT;
								if (_ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlChampDonneeGT);
							}
						}
						this._SqlPosGT			= this._SqlPosGT.Trim();
						if (this._SqlPosGT.Length!=0)
						{
							// Ordinal of the size position field. procAutoGT reads it as a 1-based
							// column number, so a value of 3 fills TableColAdd[2].
							this._ColsqlPosGT = PosChampSQL;
							this._CountSqlPosGT = StringSQL.AnalytiqueVirgule(this._SqlPosGT)+1;

							PosChampSQL += this._CountSqlPosGT;
							this.Columns.SubCount += this._CountSqlPosGT;

							if (this._SqlPosGT[0] == ',')
							{
								sqlSelect += this._SqlPosGT;
								if (this._ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlPosGT.Substring(1));
							}
							else
							{
								sqlSelect += "," + this._SqlPosGT;
								if (this._ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlPosGT);
							}
						}
					}
					
                    this._SqlAddColSelect = this._SqlAddColSelect.Trim();
                    if (this._SqlAddColSelect.Length != 0)
                    {
						// Extra select columns extend SubCount but not PosChampSQL. They must stay
						// last, because any ordinal recorded above would shift if they came
						// earlier.
						this.Columns.SubCount += StringSQL.AnalytiqueVirgule(this._SqlAddColSelect)+1;

						if (this._SqlAddColSelect[0] == ',')
						{
							sqlSelect += this._SqlAddColSelect;
							if (this._ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlAddColSelect.Substring(1));
						}
						else
						{
							sqlSelect += "," + this._SqlAddColSelect;
							if (this._ActiveGroupeBy) SQLGroupeBy += this.ChampGroupeBy(this._SqlAddColSelect);
						}
					}

					sqlSelect = sqlSelect.Trim();
					// Every piece was appended with a leading comma; drop the first one so the
					// list does not start with ",".
					if (sqlSelect.Length>0 && sqlSelect[0]==',') sqlSelect = sqlSelect.Substring(1);
					
					SQLGroupeBy = SQLGroupeBy.Trim();
					// GROUP BY fragments are built with leading commas too, so the first one is
					// dropped the same way.
					if (SQLGroupeBy.Length>0 && SQLGroupeBy[0]==',') SQLGroupeBy = SQLGroupeBy.Substring(1);
					
					// Automatic GROUP BY takes precedence. When it is active, SqlManualGroupBy is
					// ignored entirely.
					if (this._ActiveGroupeBy) SQLGroupeBy = " GROUP BY "+SQLGroupeBy;
					else	if (this._SqlManualGroupBy != "") SQLGroupeBy = " GROUP BY " + this._SqlManualGroupBy;
					else SQLGroupeBy = "";
					
					// The trimmed table list is written back, so SqlAddTable returns the trimmed
					// text afterwards.
					this._SqlAddTable = this._SqlAddTable.Trim();
					
					string Parties = this._SqlAddTable;
					
					this._SqlAddLibre = this._SqlAddLibre.Trim();
					if (this._SqlAddLibre.Length!=0) Parties += " " + this._SqlAddLibre;

					this._SqlAddWhere = this._SqlAddWhere.Trim();
                    this._SqlAddWhereAvancer = this._SqlAddWhereAvancer.Trim();
					
					// Local WHERE text built in the branches below; it stays empty when no
					// condition applies, leaving the query without WHERE.
					string SqlAddWhere = "";
                    
                    // Keyboard search: each space-separated word must match at least one
                    // searchable column. Columns for one word are joined with OR and words with
                    // AND. Example: "ab 12" gives "(c1 ILIKE 'ab%' OR c2 ILIKE 'ab%') AND (c1
                    // ILIKE '12%' OR ...)".
                    string ChampRecherche = this.ChampRecherche.Trim().ToLower();
                    if (this._ActiveRecherche && ChampRecherche.Length > 0)
                    {
                        // The text is lower-cased and split on single spaces, so two spaces in a
                        // row produce an empty word; for text columns that gives a prefix match on
                        // '%', which accepts every non-null value.
                        string[] filtres = ChampRecherche.Trim().Split(' ');

                        System.Text.StringBuilder rec = new System.Text.StringBuilder();
                        for (int i = 0; i < filtres.Length; i++)
                        {
                        	string filtre = filtres[i];
                            int j = 0;
                            // Columns here is the local array indexed by Index, so search terms
                            // follow the logical column order.
                            foreach (BrowseColumnHeader Col in Columns)
                            {
                                // Only columns with a header image index of 0 or more take part in
                                // the keyboard search.
                                if (Col.ImageIndex >= 0)
                                    {
                                        // A column with several fields contributes one term per
                                        // field, all joined by OR within the same word.
                                        string[] TChamp = Col.ChampSQL.Split(',');
                                        string s = "";

                                        foreach (string t in TChamp)
                                        {
                                            // Single quotes are doubled so the word can sit inside
                                            // a SQL string literal.
                                            s = filtre.Replace("'", "''");

                                            switch (Col.FormatChamp)
                                            {
                                                case ColumnCasing.Decimal3:
                                                case ColumnCasing.Decimal5:
                                                    {
                                                        // A non-numeric word is skipped for numeric columns
                                                        // rather than producing an invalid comparison.
                                                        // Because "continue" leaves before j++, the next
                                                        // term still decides correctly between " OR " and ")
                                                        // AND (".
                                                        if (!FormatString.IsNumeric(filtre))
                                                            continue;

                                                        // Commas are turned into dots before conversion, and
                                                        // the decimal is then formatted for SQL by
                                                        // StringSQL.FormatSQLDecimal.
                                                        s = StringSQL.FormatSQLDecimal(System.Convert.ToDecimal(filtre.Replace(',', '.')));

                                                        // j counts terms already written for this word. The
                                                        // first term of every word after the first opens a
                                                        // new AND group instead of an OR.
                                                        if (j > 0) rec.Append(" OR ");
                                                        else if (i > 0) rec.Append(") AND (");

                                                        rec.Append("");
                                                        rec.Append(t);
                                                        rec.Append(" = '");
                                                        rec.Append(s);
                                                        rec.Append("'");
                                                    }
                                                    break;
                                                case ColumnCasing.Integer10:
                                                case ColumnCasing.Integer19:
                                                    {
                                                        if (!FormatString.IsInt64(filtre))
                                                            continue;
                                                        if (j > 0) rec.Append(" OR ");
                                                        else if (i > 0) rec.Append(") AND (");

                                                        rec.Append("");
                                                        rec.Append(t);
                                                        // The value is the escaped text rather than a
                                                        // formatted number; the bigint cast on the column
                                                        // lets the database compare it against the quoted
                                                        // literal.
                                                        rec.Append("::bigint = '");
                                                        rec.Append(s);
                                                        rec.Append("'");
                                                    }
                                                    break;

                                                case ColumnCasing.AlphaNumeric:
                                                case ColumnCasing.AlphaNumericUpper:
                                                case ColumnCasing.String:
                                                case ColumnCasing.StringMulti:
                                                case ColumnCasing.PlainText:
                                                    {
                                                        if (j > 0) rec.Append(" OR ");
                                                        else if (i > 0) rec.Append(") AND (");

                                                        rec.Append("");
                                                        rec.Append(t);
                                                        rec.Append(" ILIKE '");
                                                        rec.Append(s);
                                                        rec.Append("%'");
                                                    }
                                                    break;

                                                case ColumnCasing.DateOnly:
                                                case ColumnCasing.TimeOnly:
                                                case ColumnCasing.Timestamp:
                                                    {
                                                        // Words that are not a possible date are skipped, as
                                                        // are words whose conversion throws in the catch
                                                        // below.
                                                        if (!FormatDate.IsPossibleDate(filtre))
                                                            continue;

                                                        try
                                                        {
                                                            if (Col.FormatChamp == ColumnCasing.DateOnly ||
                                                                Col.FormatChamp == ColumnCasing.Timestamp ||
                                                                Col.FormatChamp == ColumnCasing.TimestampISO)
                                                                s = StringSQL.FormatSQLDate(FormatDate.GetDate(filtre));
                                                            else if (Col.FormatChamp == ColumnCasing.TimeOnly)
                                                                s = StringSQL.FormatSQLTime(FormatDate.GetTime(filtre));
                                                        }
                                                        catch { continue; }

                                                        if (j > 0) rec.Append(" OR ");
                                                        else if (i > 0) rec.Append(") AND (");

                                                        rec.Append("");
                                                        rec.Append(t);
                                                        rec.Append(" = '");
                                                        rec.Append(s);
                                                        rec.Append("'");
                                                    }
                                                    break;

                                                default:
                                                    {
                                                        if (j > 0) rec.Append(" OR ");
                                                        else if (i > 0) rec.Append(") AND (");

                                                        rec.Append("");
                                                        rec.Append(t);
                                                        // Unlisted formats are cast to text so a prefix
                                                        // ILIKE can still be applied to them.
                                                        rec.Append("::character varying ILIKE '");
                                                        rec.Append(s);
                                                        rec.Append("%'");
                                                    }
                                                    break;
                                            }

                                            j++;
                                        }
                                    }
                            }
                        }
                        
                        // If no column accepted any search word, "WHERE true" still gives the
                        // clauses appended below a WHERE to attach to.
                        if (rec.Length > 0) SqlAddWhere = " WHERE (" + rec.ToString() + ")";
                        else SqlAddWhere = " WHERE true";

                        if (this._SqlAddWhere.Length != 0) SqlAddWhere += " AND (" + this._SqlAddWhere + ")";
                        if (this._SqlAddWhereBLien.Length != 0) SqlAddWhere += " AND " + this._SqlAddWhereBLien;
                        // The advanced filter is ignored when DesActiveFiltre is set, in every
                        // branch, so a disabled browse lists all records that the other conditions
                        // allow.
                        if (this._SqlAddWhereAvancer.Length != 0 && !this._DesActiveFiltre) SqlAddWhere += " AND " + this._SqlAddWhereAvancer;
                    }
                    else if (this._SqlAddWhere.Length != 0)
                    {
                        // Without a keyboard search, the first non-empty condition among
                        // SqlAddWhere, the link and the advanced filter opens the WHERE clause and
                        // the rest are ANDed after it.
                        SqlAddWhere = " WHERE (" + this._SqlAddWhere + ")";
                        if (this._SqlAddWhereBLien.Length != 0) SqlAddWhere += " AND " + this._SqlAddWhereBLien;
                        if (this._SqlAddWhereAvancer.Length != 0 && !this._DesActiveFiltre) SqlAddWhere += " AND " + this._SqlAddWhereAvancer;
                    }
                    else if (this._SqlAddWhereBLien.Length != 0)
                    {
                        // The link condition is not parenthesised; it is a single comparison or
                        // "false" as written by the parent browse.
                        SqlAddWhere = " WHERE " + this._SqlAddWhereBLien;
                        if (this._SqlAddWhereAvancer.Length != 0 && !this._DesActiveFiltre) SqlAddWhere += " AND " + this._SqlAddWhereAvancer;
                    }
                    else if (this._SqlAddWhereAvancer.Length != 0 && !this._DesActiveFiltre) SqlAddWhere = " WHERE " + this._SqlAddWhereAvancer;
                    
                    this._SqlAddOrder = this._SqlAddOrder.Trim();
                    string Ordre = "";
                    // An empty order leaves the query without ORDER BY.
                    if (this._SqlAddOrder.Length != 0) Ordre = " ORDER BY " + this._SqlAddOrder;
					
                    string Limite = "";
                    // With ActiveLimite on and SqlLimite at 0, the query gets "LIMIT 0" and
                    // returns no rows.
                    if (this._ActiveLimite) Limite = " LIMIT " + this._SqlLimite.ToString();
					
                    string Distinct = "";
                    if (this._UseDistinct) Distinct = "DISTINCT ";

                    string SqlHaving = "";
                    // Example: SqlHaving "count(*)>1" and filter "sum(q)>0" give " HAVING
                    // (count(*)>1) AND (sum(q)>0)".
                    if (this._SqlHaving.Length > 0 && this._SqlHavingFiltre.Length > 0) SqlHaving = " HAVING ("+ this._SqlHaving +") AND (" + this._SqlHavingFiltre +")";
                    else if (this._SqlHaving.Length > 0) SqlHaving = " HAVING " + this._SqlHaving;
                    else if (this._SqlHavingFiltre.Length > 0) SqlHaving = " HAVING " + this._SqlHavingFiltre;

                    // Final query order is SELECT [DISTINCT] list FROM tables [libre] WHERE GROUP
                    // BY HAVING ORDER BY LIMIT; each fragment is built with its own leading space,
                    // so an empty fragment contributes nothing. Example: table "a", where "x=1",
                    // order "b" gives "SELECT ... FROM a WHERE (x=1) ORDER BY b".
                    SqlSelect = "SELECT " + Distinct + sqlSelect +" FROM " + Parties + SqlAddWhere + SQLGroupeBy + SqlHaving + Ordre + Limite;
                    // The built text is post-processed for currency fields after assembly, so
                    // SqlSelect can differ from the concatenation above.
                    this.SqlSelect = SqlUtilitaire.ModifQueryMonnaie(this.SqlSelect, false);
                    if (!Params.DesignMode)
                    {
                        // Once a query exists the mini filter's button is enabled.
                        if (this._MiniFiltre != null) this._MiniFiltre.vBoutonFiltre1.Enabled = true;
                        this._bHasFilter = true;
                    }
                }
                finally {this._MutexSQL.ReleaseMutex();}
			}
			#endregion
			#region Evènements
			/// <summary>
			/// Evènement qui se fait à l'appel de la méthode ClearList()
			/// </summary>
			public virtual void ClearList()
			{
				// Va cacher les contrôles de saisies.
				if (this.SaisieBox && this.ControlSaisies.Visible) this.ControlSaisies.SetVisibleFalse();

				// Clear the list
				this.Items.Clear();
				// On clot.	
				this.GestionBouton();
			}

			/// <summary>
			/// Creates a new BrowseColumnHeader for a total column (use only when an implementation of DefaultColDef is needed)
			/// </summary>
			/// <returns></returns>
			public BrowseColumnHeader CreateColTaille()
			{
				// Font settings are taken from the user's theme only when the theme defines them;
				// otherwise the header keeps its default fonts.
				BrowseColumnHeader TmpGT = new BrowseColumnHeader();
				if (Parametre.CurrentUser.Params.Theme.ParamsFontEntete != null)
				TmpGT.Font = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontEntete, FontStyle.Regular);
				if (Parametre.CurrentUser.Params.Theme.ParamsFontLigne != null)
				{
					TmpGT.ColFont = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, FontStyle.Regular);
				}

				TmpGT.Text = "";
				TmpGT.Width = Parametre.CurrentUser.Params.Comportement.TailleDefaut;
				// The "''" ChampSQL makes the size column a display-only slot: ConstructionSQL
				// selects nothing for it, ThreadProc fills it with "", and procAutoGT or procGT
				// then write its value.
				TmpGT.ChampSQL = "''";
				TmpGT.FormatChamp = this._FormatChamp;
				// Numeric and converted-currency formats are right-aligned, everything else
				// left-aligned, following FormatChamp.
				if (FormatChamp == ColumnCasing.Integer10 || FormatChamp == ColumnCasing.Decimal5 || FormatChamp == ColumnCasing.Integer19
				    || FormatChamp == ColumnCasing.Decimal3 || FormatChamp == ColumnCasing.Decimal || FormatChamp == ColumnCasing.MonnaieConverti)
				{
					TmpGT.ColAlign = ContentAlignment.MiddleRight;
				}
				else TmpGT.ColAlign = ContentAlignment.MiddleLeft;
				
				TmpGT.procStyle = null;
				// Automatic sorting is turned off for size columns.
				TmpGT.AutoTrie = false;

				return TmpGT;
			}
			/// <summary>
			/// Hands the fixed size headers and the freshly read labels to the base class;
			/// ThreadProc calls it on the UI thread through DAddTableColAdd.
			/// </summary>
			private void AddTableColAdd(ChampsGrille[] TmpTableColAdd)
			{
				base.AddTableColAdd(this.TableColAdd, TmpTableColAdd);
				
			}
			/// <summary>
			/// Empties the items and runs the base class's post-build step without querying the
			/// database.
			/// </summary>
			public void GeneListeVide()
			{
				this.Items.Clear();
				this._ControlMono = true;
				this.PApres();
			}

            /// <summary>
            /// Sorts the column collection into display order with the base class comparer;
            /// ThreadProc runs it on the UI thread before rows are read.
            /// </summary>
            private void SortColumn()
            {
                ListColumnHeader.TrieDansLOdreDAffichage ComparateurSelectionTrieColonnesAffichees = new ListColumnHeader.TrieDansLOdreDAffichage();
                this.Columns.Sort(ComparateurSelectionTrieColonnesAffichees);
            }

			
			/// <summary>
			/// Places one row's size-grid value into the column chosen by the 1-based position
			/// field. A NULL position leaves the row untouched, and a position beyond the column
			/// count throws.
			/// </summary>
			private void procAutoGT(IDataReader Reader, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
			{
				if (Reader.IsDBNull(this._ColsqlPosGT)) return;
				
				// Position 1 maps to TableColAdd[0].
				long f = BListView.ConvertEntier(Reader.GetValue(this._ColsqlPosGT))-1;

				if (f >= TmpTableColAdd.Length)
					throw new UEG_Exception(0x1000070);

				// A null header at that position leaves the row unchanged.
				if (TmpTableColAdd[f] != null)
				{
					// The size column's Index is also its slot in the row's data array.
					int i = TmpTableColAdd[f].Index;
					// Valeur
					object Valeur;
					// One data field stores a scalar; several store an object[]. When no data
					// field is set, an empty string is stored.
					if (this._CountSqlChampDonneeGT==1)
					{
						Valeur = Reader.GetValue(this._ColsqlChampDonneeGT);
					}
					else if (this._CountSqlChampDonneeGT>1)
					{
						object[] Valeurs = new object[this._CountSqlChampDonneeGT];
						
						for (int j=0;j<this._CountSqlChampDonneeGT;j++) Valeurs[j] = Reader.GetValue(this._ColsqlChampDonneeGT+j);
						
						Valeur = Valeurs;
					}
					else Valeur="";
					
					switch (_FormatChamp)
					{
						case ColumnCasing.Integer10:
						case ColumnCasing.Integer19:
							// The value is always written into the last item, which is the item
							// that rows of the same reference are merged into, so each position
							// fills its own size column of that item.
							items[items.Count - 1].data[i].Donnee = BListView.ConvertEntier(Valeur);
							if (base.LigneTotal)
								this.donneeTotal.data[i].Int64 += items[items.Count - 1].data[i].Int64;
							break;

						case ColumnCasing.Decimal:
						case ColumnCasing.Decimal3:
						case ColumnCasing.Decimal5:
							items[items.Count - 1].data[i].Donnee = BListView.ConvertDouble(Valeur);
							if (base.LigneTotal)
								this.donneeTotal.data[i].Double += items[items.Count - 1].data[i].Double;
							break;

						case ColumnCasing.MonnaieConverti:
							items[items.Count - 1].data[i].Donnee = Valeur;
							// The cast needs Valeur to be an object[], which only happens when
							// SqlChampDonneeGT has two or more fields.
							this.AddMonnaies((object[]) Valeur, i);
							break;
						
						default:
							items[items.Count-1].data[i].Donnee=Valeur;
							break;
					}
				}
			}
			#endregion

            /// <summary>
            /// Background load: builds the SQL, runs it, converts rows into items, then hands them
            /// to the UI thread. Sortie is checked between steps so a cancel request stops the work
            /// early. Every UI change goes through Invoke unless the call is already on
            /// _ThreadGraph.
            /// </summary>
            public override void ThreadProc(Traitment Source, ProgressStats Stats)
            {
                this._MutexAnnulation.WaitOne();
                // Clear the "cancelled to open filters" flag under the same mutex vAfficher_Click
                // uses, so a click during a previous load does not reopen the filter window now.
                try { this._ChargeFiltre = false; }
                finally { this._MutexAnnulation.ReleaseMutex(); }

                // Kept outside the try block so the error handler can log the query that failed.
                string sql = "";
                // Item to select after the rebuild; it stays null when no row matches the
                // remembered reference.
                BListViewItem Selection = null;

                IDbConnection Connexion = null;
                IDataReader Reader = null;

                // Rows are built in this separate collection and handed to the list only in
                // FinDeConstruction, so the visible list keeps its content while the query runs.
                BListViewItemCollection items = new BListViewItemCollection();

                Source.CancelCheck();
                // Paired with UIInformLoaded in the finally block, which runs on every exit path.
                this.UIInformLoading();
                try
                {

                    #region Gestion des grilles de tailles automatiques.
                    // Sortie is reset at the start so a cancel from an earlier load does not stop
                    // this one; a cancel arriving later sets it again and the checks below return
                    // early.
                    this.Sortie = false;
                    this._StartThread = false;

                    // Remember the current selection by its reference value and tree level, so the
                    // same record can be selected again after the list is rebuilt.
                    if (this.Selected >= 0 && this.Selected < this.Items.Count && (String)this._SelectReference == "" && this.SqlChampDeReference != "")
                    {
                        this._SelectReference = this.ChampDeReference;
                        this.SelectNiveauTree = this.Items[this.Selected].NiveauAbs;
                    }
					
                    #region Phase O => Vérification que l'objet n'a pas été annulé
                    if (Sortie) return;
                    #endregion

                    // Etape 1: Préparation de l'affichage	
                    #region Phase A => Désactivation des actions durant le traitement de recherche

                    if (System.Threading.Thread.CurrentThread != this._ThreadGraph) WindowsManager.Manager.MainWindow.Invoke(new ThreadStart(this.PEnabledFalse));
                    else this.PEnabledFalse();
                    #endregion

                    #region Phase B => Init
                    
                    // The currency totals are cleared under a lock because AddMonnaies fills them
                    // while rows are read.
                    lock (this._TotalMonnaie)
                    {
                        this._TotalMonnaie.Clear();
                    }
                    
                    // An early return from here still runs the finally block, which releases the
                    // connection and re-enables the control.
                    Connexion = SGBDM.ListeConnexions.GetConnection((ProgressTraitment)null);
                    if (Connexion == null || Sortie) return;
                    #region Récupération des champs de lignes complémentaires des grilles de taille
                    if (this._CreeGT == true)
                    {
                        // One entry per possible size; entries with no matching label stay null.
                        ChampsGrille[] TmpTableColAdd = new ChampsGrille[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];

                        string numGT = "";

                        // When AutoNum is off, the size labels come from the database; otherwise
                        // the columns are simply numbered 1..NombreMaxTaille.
                        if (!this._AutoNum)
                        {
                            //SQL pour la génération des lignes complémentaires des grilles de Taille
                            
                            try
                            {
                                this._MutexSQL.WaitOne();

                                // Column order in this query matters: {1} (the grid number) is
                                // ordinal 0, read into numGT, and {2} (the order field) is ordinal
                                // 1, used as the 1-based slot. {0} (the label) follows.
                                sql = string.Format("SELECT {1}, {2}, {0} FROM {3} WHERE {4} ORDER BY {5}", this._SqlChampGT, this._SqlNoGT, this._SqlOrderGT, this._SqlTableGT, this._SqlWhereGT, this._SqlOrderGT);
                            }
                            finally { this._MutexSQL.ReleaseMutex(); }

                            IDbCommand cmd = null;
                            // Attente Mutex
                            this._MutexAnnulation.WaitOne();
                            try
                            {
                                if (this.Sortie) return;
                                cmd = Connexion.CreateCommand();
                                cmd.CommandText = sql;
                                // Affectation commande d'annulation.
                                this._CommandeAnnulation = cmd;
                            }
                            finally { this._MutexAnnulation.ReleaseMutex(); }

                            // The data reader is wrapped in RepGestionSQL.TextDataReader, which
                            // the reads below go through.
                            Reader = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());

                            #region Supression de la commande dans le mutex
                            // Attente Mutex
                            this._MutexAnnulation.WaitOne();
                            try { this._CommandeAnnulation = null; }
                            finally { this._MutexAnnulation.ReleaseMutex(); }
                            #endregion

                            try
                            {
                                // S'il n'y a des lignes
                                if (Reader.FieldCount != 0)
                                {
                                    // Pour toutes les lignes
                                    while (Reader.Read())
                                    {
                                        Source.CancelCheck();
                                        // Si traitement demande d'arret
                                        if (this.Sortie) break;

                                        // Construction de remplissage des tailles.
                                        TmpTableColAdd[Reader.GetInt32(1) - 1] = new ChampsGrille(Reader);

                                        numGT = Reader.GetString(0).ToUpper().Trim();
                                    }
                                }
                                else
                                {
                                    // A size query with no fields empties the list and disables
                                    // creation, then ends the load.
                                    if (this.Sortie) return;
                                    if (System.Threading.Thread.CurrentThread != this._ThreadGraph)
                                    {
                                        WindowsManager.Manager.MainWindow.Invoke(new ThreadStart(this.ClearList));
                                        if (this.Sortie) return;
                                        WindowsManager.Manager.MainWindow.Invoke(new ThreadStart(this.DisableCreer));
                                    }
                                    else
                                    {
                                        this.ClearList();
                                        if (this.Sortie) return;
                                        this.DisableCreer();
                                    }
                                    return;
                                }
                            }
                            finally { Reader.Close(); Reader = null; }

                        }
                        else
                        {
                            // Without a query the labels are simply "1" to NombreMaxTaille, and
                            // the fixed grid number "-1" means they are applied once.
                            for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++) TmpTableColAdd[i] = new ChampsGrille((i + 1).ToString());
                            numGT = "-1";
                        }

                        // Condition de non sortie, validation du remplissage + affichage
                        if ((!this.Sortie) && (this.no_gt != numGT))
                        {
                            if (this.Sortie) return;
                            if (System.Threading.Thread.CurrentThread != this._ThreadGraph) WindowsManager.Manager.MainWindow.Invoke(new DAddTableColAdd(this.AddTableColAdd), new object[] { TmpTableColAdd });
                            else this.AddTableColAdd(TmpTableColAdd);
                        }
                        this.no_gt = numGT;

                    }
                    else
                    {
						// Without size columns, the base class's totals are initialised here on
						// the UI thread.
						if (System.Threading.Thread.CurrentThread != this._ThreadGraph) WindowsManager.Manager.MainWindow.Invoke(new ThreadStart(this.InitTotal));
						else this. InitTotal();
                    }
					#endregion
                    
                    // Applique les eventuelles modifs des filtres
                    if (Sortie) return;
                    // The SQL is rebuilt on each load so that filter, search and link changes made
                    // since the last load are taken into account.
                    this.ConstructionSQL();
                    #endregion
                    #endregion

                    #region Phase C => Execution d'une requete simple avec attente Asynchrone
                    IDbCommand commande = null;

                    //Attente Mutex
                    this._MutexAnnulation.WaitOne();

                    try
                    {
                        if (Sortie) return;
                        // The planner limits are set on the connection before the command is
                        // created; they are undone when the connection is released, on success or
                        // on error.
                        SGBDM.ListeConnexions.SetOptimisation(Connexion, this._Geqo_threshold, this._Join_collapse_limit, this._From_collapse_limit);
                        commande = Connexion.CreateCommand();
                        sql = this.SqlSelect;
                        commande.CommandText = sql;
                        // The command timeout is in seconds, so this value leaves the query
                        // effectively unbounded; cancellation relies on Cancel().
                        commande.CommandTimeout = 120000;
                        // Affectation commande d'annulation.
                        this._CommandeAnnulation = commande;
                    }
                    finally { this._MutexAnnulation.ReleaseMutex(); }

                    Reader = new RepGestionSQL.TextDataReader(commande.ExecuteReader());

                    #region Supression de la commande dans le mutex
                    //Attente Mutex
                    this._MutexAnnulation.WaitOne();
                    try { this._CommandeAnnulation = null; }
                    finally { this._MutexAnnulation.ReleaseMutex(); }
                    #endregion

                    #endregion

                    try
                    {
                        #region Phase D => Pas de FieldCount
                        // A result with no fields empties the list and disables creation instead
                        // of building rows.
                        if (Reader.FieldCount == 0)
                        {
                            if (Sortie) return;
                            if (System.Threading.Thread.CurrentThread != this._ThreadGraph)
                            {
                                WindowsManager.Manager.MainWindow.Invoke(new ThreadStart(this.ClearList));
                                if (Sortie) return;
                                WindowsManager.Manager.MainWindow.Invoke(new ThreadStart(this.DisableCreer));
                            }
                            else
                            {
                                this.ClearList();
                                if (Sortie) return;
                                this.DisableCreer();
                            }
                            return;
                        }
                        #endregion

                        #region Phase E => Rangement des colonnes
                        // A second, position-indexed column map is built here because SortColumn
                        // may have reordered the collection; reading rows goes by Index.
                        BrowseColumnHeader[] Columns = new BrowseColumnHeader[this.Columns.Count];
                        if (Sortie) return;
                        if (System.Threading.Thread.CurrentThread != this._ThreadGraph) WindowsManager.Manager.MainWindow.Invoke(new ThreadStart(this.SortColumn));
                        else this.SortColumn();
                        foreach (BrowseColumnHeader bCol in this.Columns)
                        {
                            Columns[bCol.Index] = bCol;
                        }
                        #endregion

                        #region Phase F => Totalisation automatique défini par l'utilisateur
                        
                        // Totals are indexed by column Index and summed as double for every
                        // numeric format.
                        double[] TotPlus = new double[this.Columns.Count];

                        if ((this.TableColAdd != null) && (this.donneeTotal != null) && (this.LigneTotal))
                        {
                            // Only the Int64 part of the size-grid totals is reset here, starting
                            // at the first size column's index and staying inside donneeTotal.
                            int i = this.TableColAdd[0].Index;
                            for (int j = 0; j < this.TableColAdd.Length; j++)
                            {
                                if ((i + j) < this.donneeTotal.data.Length)
                                {
                                    this.donneeTotal.data[i + j].Int64 = 0;
                                }
                            }


                        }
                        
                        for (int i = 0; i < TotPlus.Length; i++) TotPlus[i] = 0;
                        
                        #endregion

                        #region Remplissage des Colonnes non repétées
						// Reference of the last item added; in size-grid mode a row with the same
						// reference is merged instead of added.
						string numeroReference = "";
						// Current node at each depth of the tree path, reused from one row to the
						// next.
						List<BListViewItem> vSeauEntr = new List<BListViewItem>();
						// Kept across rows, so the add logic after the column loop reads the path
						// built for the current row.
						object[] branchstobetween = new object[0];
                        
						int iLigne = 0;
                        while (Reader.Read())
                        {
                        	iLigne++;
                        	
                            Source.CancelCheck();
                            
                            if (Sortie) return;
                            int j = 0;

                            // i walks grid slots and j walks reader ordinals. They diverge when a
                            // slot has no SQL (j held back) or when a column spans several reader
                            // fields (j advanced by NBChamp-1).
                            BListViewItem row = new BListViewItem(this.Columns.SubCount);

                            for (int i = 0; i < this.Columns.SubCount; j++, i++)
                            {
                                if (i < this.Columns.Count)
                                {
                                    // The display-only slot gets an empty string, and j is stepped
                                    // back so the following column reads the same reader ordinal.
                                    if (Columns[i].ChampSQL.Length == 0 || Columns[i].ChampSQL == "''")
                                    {
                                        row.data[i].Donnee = "";
                                        j--;
                                        continue;
                                    }

									#region Construction des arbres

									// Tree column: its NBChamp fields, optionally reshaped by
									// TreeFormat, give a path of branch labels whose last element
									// is the row's own value. vSeauEntr keeps the current node at
									// each depth, so consecutive rows that share a prefix reuse
									// the same parent nodes.
									if (this.TreeColumn == Columns[i])
									{
										object[] alignment = null;
										object[] BadgeVal = null;
										object[] valchp = new object[((BrowseColumnHeader) this.TreeColumn).NBChamp];
										// The tree column's NBChamp consecutive reader fields,
										// starting at j, are gathered before any reshaping.
										for (int k=0; k<Columns[i].NBChamp; k++) valchp[k] = Reader.GetValue(j+k);

										if (this.TreeFormat == null)
											branchstobetween = valchp;
										else
											branchstobetween = this.TreeFormat(this, valchp, out alignment, out BadgeVal);
										
										// Fitter les branches pour qu'elles correspondent, par copie de fin.
										int r;
										// Pad or trim the current path to this row's depth.
										// Example: a path of length 3 after one of length 5 drops
										// the two deepest entries.
										if (vSeauEntr.Count < branchstobetween.Length)
											for (int y = vSeauEntr.Count; y < branchstobetween.Length; y++)
												vSeauEntr.Add(null);
										else if (vSeauEntr.Count > branchstobetween.Length)
											for (int w = vSeauEntr.Count; w > branchstobetween.Length; w--)
												vSeauEntr.RemoveAt(w - 1);

										//intelligence: lastone est la donnée, et elle doit être enregistrée en en dernier, d'où branchstobetween.length -1.	
										for (int y = 0; y < vSeauEntr.Count-1; y++)
										{
											// Si l'arbre ne correspond pas pas à l'arbre présentement actif
											if (branchstobetween[y] == null)
											{
							  					// An empty or null label ends the path at this
							  					// depth, and deeper cached nodes are forgotten so
							  					// the next row rebuilds them.
							  					for (r=y+1;r<(vSeauEntr.Count-1);r++) vSeauEntr[r] = null;
							  					break;
											}
											
											if (branchstobetween[y].ToString().Length==0)
											{
												for (r=y+1;r<(vSeauEntr.Count-1);r++) vSeauEntr[r] = null;
							  					break;
											}

											// A missing node at depth y+1 is created under the
											// node at depth y; vSeauEntr[0] stays null, so
											// first-level branches are added with no parent node.
											if (vSeauEntr[y + 1] == null)
											{
												// Branch nodes get Columns.Count+2 slots so that
												// alignment (the reference) and BadgeVal (the
												// quarantine flag) sit at the same offsets as in
												// data rows.
												BListViewItem tosend = new BListViewItem(this.Columns.Count + 2);
												tosend.data[i].donnee = branchstobetween[y];
												items.AddTree(tosend, vSeauEntr[y] as BListViewItem);

												if (alignment != null)
												{
													tosend.data[this.Columns.Count].donnee = alignment[y];
													// A branch node becomes the selection when its
													// reference equals the remembered one at the
													// remembered tree level, so a branch can be
													// reselected after the reload.
													if (System.Convert.ToString(alignment[y]) == _SelectReference.ToString() && Selection == null)
														if (tosend.NiveauAbs == SelectNiveauTree) Selection = tosend;
												}

												if (BadgeVal != null)
												{
													tosend.data[this.Columns.Count + 1].donnee = BadgeVal[y];
													if (_Quarantaine && BadgeVal[y].ToString() != "0")
														for (int k=0; k<items[items.Count-1].data.Length; k++) items[items.Count-1].data[k].Apparence = 1;
												}
												
												vSeauEntr[y+1] = tosend;
												tosend.Height = this.Tailleligne;
											}
							  				else if (((vSeauEntr[y + 1] as BListViewItem).data[i].donnee).ToString() != (branchstobetween[y]).ToString())
											{
												BListViewItem tosend = new BListViewItem(this.Columns.Count + 2);
												tosend.data[i].donnee = branchstobetween[y];
												items.AddTree(tosend, vSeauEntr[y] as BListViewItem);

												if (alignment != null) 
												{
													tosend.data[this.Columns.Count].donnee = alignment[y];
													if (System.Convert.ToString(alignment[y]) == _SelectReference.ToString() && Selection == null)
														if (tosend.NiveauAbs == SelectNiveauTree) Selection = tosend;
												}

												if (BadgeVal != null)
												{
													tosend.data[this.Columns.Count + 1].donnee = BadgeVal[y];
													if (_Quarantaine && BadgeVal[y].ToString() != "0")
														for (int k=0; k<items[items.Count-1].data.Length; k++) items[items.Count-1].data[k].Apparence = 1;
												}

												vSeauEntr[y+1] = tosend;
												for (int r2=y+2; r2<vSeauEntr.Count; r2++) vSeauEntr[r2] = null;
												tosend.Height = this.Tailleligne;
							  				  	for (int z=y+2; z < (vSeauEntr.Count-1); z++) vSeauEntr[z] = null;
										  	}
                                            
                                        }
                                        // The last element of the path is this row's own value in
                                        // the tree column, and j skips the tree column's other
                                        // fields.
                                        row.data[i].donnee = branchstobetween[branchstobetween.Length-1];
                                        j += (Columns[i].NBChamp - 1);
                                        continue;
									}
									#endregion

                                    switch (Columns[i].FormatChamp)
                                    {
                                        // A calculated column stores nothing but still consumes
                                        // its reader ordinal, since j advances with i.
                                        case ColumnCasing.Calcule:
                                            break;

                                        case ColumnCasing.String:
                                        case ColumnCasing.AlphaNumeric:
                                        case ColumnCasing.AlphaNumericUpper:
                                        case ColumnCasing.PlainText:
                                            {
                                                try
                                                {
                                                    // Any read failure, including one from the catch
                                                    // below, stores an empty string instead of stopping
                                                    // the load.
                                                    string t = Reader.GetString(j);
                                                    if (t != null) row.data[i].Donnee = t.Trim();
                                                    else row.data[i].Donnee = "";
                                                }
                                                catch { row.data[i].Donnee = ""; }
                                            }
                                            break;

                                        case ColumnCasing.DateOnly:
                                            {
                                                // DateOnly is read with GetDateTime; the two
                                                // timestamp formats below are read as text and
                                                // parsed.
                                                DateTime dt = Reader.GetDateTime(j);
                                                // Year 1 is DateTime.MinValue, the default when no
                                                // date is present; it is shown as empty.
                                                if (dt.Year == 1) row.data[i].Donnee = null;
                                                else row.data[i].Donnee = dt;
                                            }
                                            break;

                                        case ColumnCasing.TimestampISO:
                                        case ColumnCasing.TimestampUS:
                                            {
                                                DateTime dt = System.Convert.ToDateTime(Reader.GetString(j));
                                                if (dt.Year == 1) row.data[i].Donnee = null;
                                                else row.data[i].Donnee = dt;
                                            }
                                            break;

                                        case ColumnCasing.TimeOnly:
                                            {
                                                // TimeOnly is stored as read, without the year-1
                                                // check the date formats apply.
                                                row.data[i].Donnee = Reader.GetDateTime(j);
                                            }
                                            break;

                                        case ColumnCasing.Integer10:
                                            {
                                                // Integer values are stored as long and also added
                                                // to TotPlus as double for the total row.
                                                long l = BListView.ConvertEntier(Reader.GetValue(j));
                                                row.data[i].Donnee = l;
                                                TotPlus[i]+=l;
                                            }
                                            break;

                                        case ColumnCasing.Decimal:
                                        case ColumnCasing.Decimal5:
                                            {
                                                double d = BListView.ConvertDouble(Reader.GetValue(j));
                                                row.data[i].Donnee = d;
                                                TotPlus[i]+=d;
                                            }
                                            break;

                                        case ColumnCasing.Integer19:
                                            {
                                                long l = BListView.ConvertEntier(Reader.GetValue(j));
                                                row.data[i].Donnee = l;
                                                TotPlus[i]+=l;
                                            }
                                            break;

                                        case ColumnCasing.Decimal3:
                                            {
                                                double d = BListView.ConvertDouble(Reader.GetValue(j));
                                                row.data[i].Donnee = d;
                                                TotPlus[i]+=d;
                                            }
                                            break;

                                        case ColumnCasing.Monnaie:
                                            // Plain currency values are stored but not added to
                                            // TotPlus, so the automatic total leaves them out.
                                            row.data[i].Donnee = BListView.ConvertDouble(Reader.GetValue(j));
                                            break;

                                        case ColumnCasing.Unknown:
                                        case ColumnCasing.UnknowNull:
                                        case ColumnCasing.Icone:
                                        case ColumnCasing.MonnaieConverti:
                                        case ColumnCasing.MonnaieConvertieString:
                                            {
                                                // These formats always store their NBChamp fields as
                                                // an object[], even when NBChamp is 1, and j skips
                                                // the extra fields.
                                                object[] SousChamp = new object[Columns[i].NBChamp];
                                                for (int k=0; k<Columns[i].NBChamp; k++) SousChamp[k] = Reader.GetValue(j+k);
                                                j += (Columns[i].NBChamp - 1);
                                                row.data[i].Donnee = SousChamp;
                                                
                                                if (Columns[i].FormatChamp == ColumnCasing.MonnaieConverti)
                                                {
	                                                    this.AddMonnaies((object[]) row.data[i].Donnee, i);
                                                }
                                            }
                                            break;

                                        case ColumnCasing.Boolean:
                                            row.data[i].Donnee = Reader.GetBoolean(j);
                                            // A true value also checks the cell; a false one
                                            // leaves the check state at its default.
                                            if ((Boolean) row.data[i].Donnee) row.data[i].Check = CheckState.Checked;
                                            break;

                                        case ColumnCasing.Entier:
                                        case ColumnCasing.Entier0:
                                        case ColumnCasing.Numeric:
                                        case ColumnCasing.Numeric0:
                                        case ColumnCasing.Monetaire:
                                            // The designers' number formats of 058 Listes, of one
                                            // field: read as they come and totalled, as 058
                                            // BrowseMem totals them.
                                            if (Columns[i].procStyle == null && Columns[i].NBChamp == 1)
                                            {
                                                row.data[i].Donnee = Reader.GetValue(j);
                                                TotPlus[i] += BListView.ConvertDouble(row.data[i].Donnee);
                                                break;
                                            }
                                            goto default;

                                        default:
                                            // A column formatted by its procStyle (a code, a store:
                                            // code, name, town, company) keeps its fields as an array
                                            // for it, as above; 002 ListeCDE/ListeREC read it so.
                                            if (Columns[i].procStyle != null || Columns[i].NBChamp > 1)
                                            {
                                                object[] SousChamp = new object[Columns[i].NBChamp];
                                                for (int k=0; k<Columns[i].NBChamp; k++) SousChamp[k] = Reader.GetValue(j+k);
                                                j += (Columns[i].NBChamp - 1);
                                                row.data[i].Donnee = SousChamp;
                                                // An amount with its currency totalled: per currency, the
                                                // total row giving the selected row's (058 ListeAvecBouton).
                                                if (Columns[i].FormatChamp == ColumnCasing.ProcMonnaies && Columns[i].AutoTotal)
                                                    this.AddMonnaies(SousChamp, i);
                                            }
                                            else
                                                row.data[i].Donnee = Reader.GetValue(j);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Slots beyond the visible columns hold the reference,
                                    // quarantine flag, size-grid and extra fields, read raw in
                                    // SELECT order.
                                    row.data[i].Donnee = Reader.GetValue(j);
                                    // Slot Columns.Count holds the reference. A row matching the
                                    // remembered reference becomes the selection, but only in flat
                                    // mode; tree mode also checks the level further down.
                                    if (i == this.Columns.Count && row.data[i].Text == _SelectReference.ToString() && Selection == null && !Reader.IsDBNull(j))
                                        if (this.TreeColumn == null) Selection = row;
                                }
                            }
                            row.Height = this.Tailleligne;
							// Without size grids every row is its own item. With them, rows that
							// share a reference are merged into the first one, and AutoGT
							// accumulates their values into it.
							if (!this._CreeGT) // Sans grille de taille
							{
								if (TreeColumn == null)
									items.Add(row);
								else if ((branchstobetween[branchstobetween.Length - 1] != null) && (branchstobetween[branchstobetween.Length - 1].ToString().Length > 0))
								{
									items.AddTree(row, vSeauEntr[vSeauEntr.Count - 1] as BListViewItem);
									if ((row.data[this.Columns.Count].Text == _SelectReference.ToString()) && (Selection == null))
										if (row.NiveauAbs == SelectNiveauTree) Selection = row;
								}
							} // Cas de la grille de taille activée
							else if (numeroReference != row.data[this.Columns.Count].Text.Trim())
							{
								if (TreeColumn == null)
									items.Add(row);
								else if (branchstobetween[branchstobetween.Length - 1] != null)
								{
									items.AddTree(row, vSeauEntr[vSeauEntr.Count - 1] as BListViewItem);
									if ((row.data[this.Columns.Count].Text == _SelectReference.ToString()) && (Selection == null))
										if (row.NiveauAbs == SelectNiveauTree) Selection = row;
								}

								numeroReference = row.data[this.Columns.Count].Text.Trim();
							}
							else if (this._AutoGT)
							// On Cumule la valeur
							{
								// Only numeric and currency columns are summed into the merged
								// row; text, boolean and date columns keep the first row's values.
								for (int indexColonne = 0; indexColonne < Columns.Length; indexColonne++)
								{
									if (Columns[indexColonne].FormatChamp != ColumnCasing.String 
									    && Columns[indexColonne].FormatChamp != ColumnCasing.StringMulti
									    && Columns[indexColonne].FormatChamp != ColumnCasing.AlphaNumeric
									    && Columns[indexColonne].FormatChamp != ColumnCasing.AlphaNumericUpper
									    && Columns[indexColonne].FormatChamp != ColumnCasing.PlainText
									    && Columns[indexColonne].FormatChamp != ColumnCasing.Boolean 
									    && Columns[indexColonne].FormatChamp != ColumnCasing.DateOnly 
									    && Columns[indexColonne].FormatChamp != ColumnCasing.TimeOnly 
									    && Columns[indexColonne].FormatChamp != ColumnCasing.TimestampISO
									    && Columns[indexColonne].FormatChamp != ColumnCasing.TimestampUS)
									{
										switch (Columns[indexColonne].FormatChamp)
										{
											case ColumnCasing.Integer10:
											case ColumnCasing.Integer19:
												// Numeric cells of the merged row are summed through
												// their typed Int64 or Double accessors.
												items[items.Count - 1].data[indexColonne].Int64 += row.data[indexColonne].Int64;
                                                break;
                                            
                                            case ColumnCasing.Decimal:
											case ColumnCasing.Decimal3:
											case ColumnCasing.Decimal5:
												items[items.Count - 1].data[indexColonne].Double += row.data[indexColonne].Double;
                                                break;

                                            case ColumnCasing.MonnaieConverti:
                                                ((object[])items[items.Count - 1].data[indexColonne].Donnees)[0] = System.Convert.ToDecimal(((object[])items[items.Count - 1].data[indexColonne].Donnees)[0]) + System.Convert.ToDecimal(((object[])row.data[indexColonne].Donnees)[0]);
                                                this.AddMonnaies((object[])row.data[indexColonne].donnee, indexColonne);
                                                break;

                                        }
                                    }
                                }
                            }
                            
                            // Quarantined rows (flag other than "0") get Apparence 1 on every
                            // cell. This runs on the last added item, which is the merged one when
                            // size grids combine rows.
                            if (_Quarantaine && this.ChampDeQuarantaine(items.Count-1, items) != "0")
                            	for (int k=0; k<items[items.Count-1].data.Length; k++) items[items.Count-1].data[k].Apparence = 1;

                            // procAutoGT runs for every row, including merged ones, and always
                            // writes into the last item, so each position of a reference lands in
                            // its own size column.
                            if (AutoGT) this.procAutoGT(Reader, this.TableColAdd, items);

                            // procGT receives j, the reader ordinal reached after this row's
                            // fields.
                            if (this.procGT != null) this.procGT(Reader, j, this.TableColAdd, items);
                        }
						
						// Si on gère les totaux, on peut récuperer les données suivantes:
                    	if (this.LigneTotal)
                        {
                        	foreach (BrowseColumnHeader Col in this.Columns) {
                        		if (Col.AutoTotal) {
                        			switch (Col.FormatChamp)
                        			{
						                case ColumnCasing.Integer10:
                        				case ColumnCasing.Integer19:	
                        					// TotPlus is summed as double; integer totals are
                        					// converted back, so very large Int64 sums may lose
                        					// precision.
                        					this.donneeTotal.data[Col.Index].Donnee = System.Convert.ToInt64(TotPlus[Col.Index]);
                        					break;
                        					
                        				case ColumnCasing.Decimal:
                        				case ColumnCasing.Decimal3:
                        				case ColumnCasing.Decimal5:
                        					this.donneeTotal.data[Col.Index].Donnee = TotPlus[Col.Index];
                        					break;
                        					
                        				case ColumnCasing.MonnaieConverti:
                        					// Converted-currency totals are kept per currency
                        					// through AddMonnaies, so the single total cell is
                        					// left empty.
                        					this.donneeTotal.data[Col.Index].Donnee = null;
                        					break;

                        				case ColumnCasing.Entier:
                        				case ColumnCasing.Entier0:
                        					if (Col.procStyle == null && Col.NBChamp == 1)
                        						this.donneeTotal.data[Col.Index].Donnee = System.Convert.ToInt64(TotPlus[Col.Index]);
                        					break;

                        				case ColumnCasing.Numeric:
                        				case ColumnCasing.Numeric0:
                        				case ColumnCasing.Monetaire:
                        					if (Col.procStyle == null && Col.NBChamp == 1)
                        						this.donneeTotal.data[Col.Index].Donnee = TotPlus[Col.Index];
                        					break;

                        				default:
                        					break;
                        			}
                        		}
                        	}
                        	
                        	// The event receives the raw column sums, the total row and the built
                        	// items, and can adjust the total row before display.
                        	if (EventDataTotal != null) EventDataTotal(this, new EventDataTotalArgs(TotPlus, this.donneeTotal, items));
                        }
                        #endregion
                    }
                    finally { Reader.Close(); Reader = null; }
					
					// The connection's optimiser settings are restored and the connection released
					// here on success. It is nulled afterwards so the finally block does not
					// release it a second time.
					if (Connexion != null)
					{
						try
						{
							SGBDM.ListeConnexions.RestaureOptimisation(Connexion);
						}
						catch
						{
						}
						SGBDM.ListeConnexions.Delock(Connexion);
					}
					Connexion = null;
				
                    // The override point can replace the selection or alter the items before they
                    // are shown.
                    this.OnAppelTraitement(Source, Stats, ref Selection, items);

                    if (Sortie) return;

                    // The built items and selection are handed to the list on the UI thread, where
                    // FinDeConstruction replaces the displayed rows.
                    if (System.Threading.Thread.CurrentThread != this._ThreadGraph) WindowsManager.Manager.MainWindow.Invoke(new ListDelegateOrder(this.FinDeConstruction), Selection, items);
					else this.FinDeConstruction(ref Selection, items);
				}
                catch (CancelException) { }
                catch(Exception ee)
                {
                	// A query cancelled by the user is not logged as an error.
                	if (ee is System.Data.Common.DbException && StringSQL.GetSqlCommonError((System.Data.Common.DbException)ee) == StringSQL.SqlCommonError.UserCancel)
						return;


					// Socket failures are logged with an extra wrapped error so a lost connection
					// is recorded apart from SQL errors; the failed query text and browse name are
					// included.
					if (ee.InnerException!=null && ee.InnerException is System.Net.Sockets.SocketException)
						RensarenLogs.logs.AddError(new UEG_Exception(new UEG_Exception(ee, 0x20000A3), 0x100000B, sql, this.Name));
					else
						RensarenLogs.logs.AddError(new UEG_Exception(ee, 0x100000B, sql, this.Name));
                }
                finally
                {
					// Fermeture du Reader.
					if (Reader != null)
					{
						// On the success path the reader is already closed and nulled, so this
						// only runs after an error or early return.
						Reader.Close();
					}
					
					#region Passage en verrou de la connexion
					// On the success path Connexion was nulled after its release, so this only
					// releases a connection left by an error or early return.
					if (Connexion != null)
					{
						try
						{
							SGBDM.ListeConnexions.RestaureOptimisation(Connexion);
						}
						catch
						{
						}
						SGBDM.ListeConnexions.Delock(Connexion);
					}
					#endregion
					
					#region MAJ de l'affichage
					// On passe l'état sortie à false pour le core.
					this.Sortie = false;
					// On met à l'état chargé l'affichage d'information.
					this.UIInformLoaded();
					// When the load was stopped through "Affiner la recherche", the filter window
					// is reopened with the previous filter once the UI is re-enabled.
					if (_ChargeFiltre)
					{
						// BeginInvoke does not wait for the UI thread, so the loading thread ends
						// without blocking on the filter window.
						if (System.Threading.Thread.CurrentThread != this._ThreadGraph) WindowsManager.Manager.MainWindow.BeginInvoke(new ThreadStart(this._EndCancel));
						else this._EndCancel();
					}
					else
					{
						if (System.Threading.Thread.CurrentThread != this._ThreadGraph) WindowsManager.Manager.MainWindow.BeginInvoke(new ThreadStart(this._End));
						else this._End();
					}
					#endregion
					


                }
            }
            /// <summary>
            /// Re-enables the browse, restores the filter the user had before this load and reopens
            /// the filter window.
            /// </summary>
            private void _EndCancel()
            {
            	this.vAfficher.Visible = false;
            	this.Enabled = true;
            	this._MiniFiltre.ResetOldFiltre();
            	this._MiniFiltre.ShowDirect();
            }
            /// <summary>
            /// Normal end of a load: hides the refine button and re-enables the browse.
            /// </summary>
            private void _End()
            {
            	this.vAfficher.Visible = false;
            	this.Enabled = true;
            }

            #region Evènement EVForm
            /// <summary>
            /// Saves the column layout and filters first, then removes the handlers attached in
            /// VBrowse_Load so the user parameter object no longer refers to this browse.
            /// </summary>
            protected override void VBrowse_Closed(Object sender, EventArgs e)
            {
                this.SauveBrowse();
                if (!Params.DesignMode)
                {

                    Parametre.CurrentUser.EventLoad -= this.Params_EventLoad;
                    Parametre.CurrentUser.EventSauv -= this.Params_EventSauv;

                    if (this._MiniFiltre != null)
                    {
                        this._MiniFiltre.FilterChange -= this._MiniFiltre_FilterChange;
                    }
                    this.vAfficher.Click -= this.vAfficher_Click;
                    
                    this.CloseBrowse(sender, e);
                }
            }
            /// <summary>
            /// False until VBrowse_Load starts, which keeps the SqlAddTable setter from configuring
            /// the filter component during initialisation.
            /// </summary>
            private bool _LoadCompleted;
			protected override void VBrowse_Load(Object sender, System.EventArgs e)
			{
				// Set first so a SqlAddTable change made by a Load handler or later reconfigures
				// the filter component itself.
				this._LoadCompleted = true;
				this.HeaderImageList = this.EnteteList;

                if (!Params.DesignMode)
                {
                    //Creation de la table Generale.
                    if (this._CreeGT && this.TableColAdd == null)
                    {
                        // Size columns are created once per browse and appended after the
                        // configured columns, so their indexes follow them.
                        this.TableColAdd = new BrowseColumnHeader[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
                        for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
                        {
                            this.TableColAdd[i] = this.CreateColTaille();
                            this.TableColAdd[i].Width = Parametre.CurrentUser.Params.Comportement.TailleDefaut;
                            this.TableColAdd[i].SauvWidth = Parametre.CurrentUser.Params.Comportement.TailleDefaut;
                            if (this.AvantAddColonneTaille != null) this.AvantAddColonneTaille(this, new BrowseEventColonnneTaille(this.TableColAdd[i]));
                        }
                        // Added once, after the configured columns, so the size columns' indexes
                        // follow them.
                        this.Columns.AddRange(this.TableColAdd);
                    }

                    //Info Column.
                    this.SauvOriginalPosCol();
                    this.LoadBrowse();
                    
                    // event
                    this.CreatePopUp();
                    // Subscribed here and removed in VBrowse_Closed.
                    Parametre.CurrentUser.EventLoad += this.Params_EventLoad;
                    Parametre.CurrentUser.EventSauv += this.Params_EventSauv;

                    // The filter component needs the FROM clause before saved filters can be
                    // turned into SQL.
                    if (this._SqlAddTable != "")
                    {
                    	this._Browse_filters.ActiveHaving = this.ActiveGroupeBy;
                        this._Browse_filters.FilterQuery("FROM " + this._SqlAddTable + " WHERE");
                        this.UpdateForFilter();
                    }

                    // When reading is active the list loads as soon as the control is loaded.
                    if (this._ActiveLecture)
                    {
                        this.ActiveFocus = true;
                        this.GeneListe();
                    }
                }

                // Event de fin.
                if (this.Load != null) this.Load(this, EventArgs.Empty);
           }
           #endregion
           
            /// <summary>
            /// Applies the XML filter and reloads the list in one call.
            /// </summary>
            public void SetFilters(string Filters)
            {
            	this.XMLFilters = Filters;
            	this.GeneListe();
            }
            
			/// <summary>
			/// When filtering is disabled or in design mode, the filter fragments keep their
			/// previous values; ConstructionSQL still ignores the advanced WHERE while
			/// DesActiveFiltre is set.
			/// </summary>
			public void UpdateForFilter()
			{
				if (!Params.DesignMode && !this._DesActiveFiltre)
				{
					this.SqlAddWhereAvancer = this._Browse_filters.SQLFilter;
					this.SqlHavingFiltre = this._Browse_filters.SQLFilterHaving;
					
					if (this._MiniFiltre != null)
					{
						this._MiniFiltre.bFilterActive = this._Browse_filters.FilterActive;
						this._MiniFiltre.UpdateUI();
					}
						
				}
			}
			/// <summary>
			/// Report text for the active filters, in the current culture; design mode returns an
			/// empty array.
			/// </summary>
			protected override FilterShowData[] GetTextualsFilters(Traitment ReportComputeTraitment)
			{
				if (Params.DesignMode)
					return new FilterShowData[0];

				return this._Browse_filters.GetTextualFilters(ReportComputeTraitment, LoadPack.CurrentCulture);
			}

			/// <summary>
			/// Besides the base notification, the linked tab forms are told that the context
			/// changed.
			/// </summary>
			public override void AnnounceNewSelection()
			{
				base.AnnounceNewSelection();
				
				if (this._LinkedTabForms!=null) this._LinkedTabForms.PublishContextChanged(this);
			}
			
			

			#region Synchronisation des Browses
			/// <summary>
			/// Runs on each selection change: enables the linked tab forms, reloads the child
			/// browse and switches the delete button's mode.
			/// </summary>
			private void Browse_SelectedIndexChanged(object sender, EventArgs e)
			{
				if (this._LinkedTabForms!=null)
				{
					if (this.Selected>-1) this._LinkedTabForms.Enabled = true;
					else this._LinkedTabForms.Enabled = false;
				}
				// Repaints the control before the child browse reload begins.
				this.Refresh();
				
				if (this.BLien != null)
				{
					// The child browse is filtered on the selected reference, with quotes doubled.
					// With no valid selection it receives "false" so it lists nothing rather than
					// everything.
					if ((String)this.ChampDeReference != "" && this.SelectValide())
						this.BLien.SqlAddWhereBLien = this.SQLLien + " = '" + this.ChampDeReference.ToString().Replace("'", "''") + "'";
					else 
						this.BLien.SqlAddWhereBLien = "false";
					// The child reloads on every selection change, including when it now receives
					// "false".
					this.BLien.GeneListe();	
				}

                // The delete button switches to "restore" when the selected record is already
                // quarantined.
                if (this.Quarantaine && this.BSupprimer != null && this.BSupprimer is VButtonTemplate)
                {
                    if (ChampDeQuarantaine() == "0")
                    {
                        if ((this.BSupprimer as VButtonTemplate).ButtonTemplate != VButtonTemplateType.Delete)
                            (this.BSupprimer as VButtonTemplate).ButtonTemplate = VButtonTemplateType.Delete;
                    }
                    else
                    {
                        if ((this.BSupprimer as VButtonTemplate).ButtonTemplate != VButtonTemplateType.Restauration)
                            (this.BSupprimer as VButtonTemplate).ButtonTemplate = VButtonTemplateType.Restauration;
                    }
                }
				
				
			}
			#endregion

			#region Paramètre utilisateur
			/// <summary>
			/// The limit setters take _MutexSQL like other SQL settings; the new limit applies from
			/// the next load.
			/// </summary>
			public override void UpdateIU()
			{
				if (Params.DesignMode) return;
				
				base.UpdateIU();
				
				this.SqlLimite = Parametre.CurrentUser.Params.Comportement.LimteDeBrowse;
				this.ActiveLimite = Parametre.CurrentUser.Params.Comportement.ActiveLimiteDeBrowse;
				
				// When the base class calls for it, the current items are re-sorted with
				// myReverserClass without a new query.
				if (this.DoitOnTrier())
				{
					System.Collections.IComparer myReverserClass = new myReverserClass(this);
					this.Items.Sort(myReverserClass);
				}
			}
			#endregion
			
			/// <summary>
			/// Sets every visible calculated column to the width of the right-clicked one; columns
			/// of width 0 are left hidden. Other formats do nothing.
			/// </summary>
			void menuMenuAutoTaille_Click(object sender, EventArgs e)
			{
				BColumnHeader Entete = this.ActiveColumn;
				if (Entete.FormatChamp == ColumnCasing.Calcule)
				{
					int size = Entete.Width;
        			this.SuspendLayout();
					for (int i = 0; i<this.Columns.Count; i++)
					{
						if (this.Columns[i].FormatChamp == ColumnCasing.Calcule && this.Columns[i].Width!=0)
						{
							this.Columns[i].Width = size;
						}
					}
					this.ResumeLayout();
					this.Invalidate();
				}
			}
			
			/// <summary>
			/// Example: deleting the last of five rows (index 4) reselects index 3; deleting index
			/// 1 reselects index 2, which is found again by its reference after the reload.
			/// </summary>
			public override void RefreshAfterDelete(object Source, EventArgs args)
			{
				int newSelect = this.Selected;
				// After a real delete the selection moves to a neighbour; for a quarantine-flag
				// toggle it stays on the same row. The last row steps back instead of forward.
				if (!this.Quarantaine || this.ChampDeQuarantaine() == "0")
				{
					if (this.Selected == this.Items.Count-1) 
						newSelect--;
					else 
						newSelect++;
				}
		        this._Selected = 0;
		        
                this.ActiveFocus = true;
                // Reload and reselect by reference, since indexes change after the reload.
                this.GeneListe(this.retourneRef(newSelect));
			}
			
			
			/// <summary>
			/// Multiple quarantine returns at once; single quarantine and restore messages fall
			/// through to the return at the end.
			/// </summary>
			protected override string MessageSuppression(bool Multi)
			{
				string strMessage = "";
				if (!this.Quarantaine)
				{
					if (Multi) return LoadPack.Translate("[Attention multi-suppression demandée]\nVous êtes sur le point de placer des enregistrements en quarantaine. Ceux-ci seront supprimés dès que possible. Souhaitez-vous continuer?");
					else strMessage = LoadPack.Translate("Vous êtes sur le point de placer un enregistrement en quarantaine. Celui-ci sera supprimé dès que possible. Souhaitez-vous continuer?");
				}
				else 
				{
					if (this.ChampDeQuarantaine()=="0")
					{
						if (Multi) return LoadPack.Translate("[Attention multi-suppression demandée]\nVous êtes sur le point de placer des enregistrements en quarantaine. Ceux-ci seront supprimés dès que possible. Souhaitez-vous continuer?");
						else strMessage = LoadPack.Translate("Vous êtes sur le point de placer un enregistrement en quarantaine. Celui-ci sera supprimé dès que possible. Souhaitez-vous continuer?");
					}
					else 
					{
						if (Multi) strMessage = LoadPack.Translate("Souhaitez-vous réellement restaurer ces enregistrements?");
						else strMessage = LoadPack.Translate("Souhaitez-vous réellement restaurer cet enregistrement?");
					}
				}
				return  strMessage;
			}
			
   			/// <summary>
   			/// Reads the reference slot of the selected item's Node; it needs a tree column and
   			/// returns an empty string otherwise.
   			/// </summary>
   			public string GetNodeChampDeReference()
			{
				if ((this.Items.Count > 0)
				    && (this.Selected >= 0)
				    && (this.TreeColumn != null))
				    {
				    	if (this.Items[this.Selected].data.Length > this.Columns.Count)
						{
				    		if (this.Items[this.Selected].Node != null)
				    			return this.Items[this.Selected].Node.data[this.Columns.Count].Text.Trim();
				    		else
				    			return "";
				    	}
				    	else
				    		return "";
				    }
				return "";
			}
   			/// <summary>
   			/// Index picks the item, but the selection must also be valid and a tree column set, or
   			/// an empty string is returned.
   			/// </summary>
   			public string GetNodeChampDeReference(int Index)
			{
   				if ((this.Items.Count > 0) && (this.Selected >= 0) && (this.TreeColumn != null))
				    {
				    	if (this.Items[Index].data.Length > this.Columns.Count)
						{
				    		if (this.Items[Index].Node != null)
				    			return this.Items[Index].Node.data[this.Columns.Count].Text.Trim();
				    		else
				    			return "";
				    	}
				    	else
				    		return "";
				    }
				return "";
			}
   			/// <summary>
   			/// Returns the trimmed reference text of the item at Index, or an empty string for a
   			/// negative index, an empty list or a row without a reference slot.
   			/// </summary>
   			public override object GetChampDeReference(int Index)
			{
				if (this.Items.Count > 0 && Index >= 0)
				{
					if (this._SqlChampDeReference.Length <= 0) new UEG_Exception(0x1000013, "SqlChampDeReference");
					if (this.Items[Index].data.Length > this.Columns.Count)
						return this.Items[Index].data[this.Columns.Count].Text.Trim();
					else
						return "";
				}
				else
					return "";
			}
            /// <summary>
            /// Returns the raw reference object without bounds checks, so the item must have more
            /// than Columns.Count slots.
            /// </summary>
            public object GetNoReference(BListViewItem item)
            {
                return item.data[this.Columns.Count].donnee;
            }
   			
   			
			#region Quarantaine
			#region Accesseur
			/// <summary>
			/// "0" means not quarantined. It is returned whenever quarantine is off or the row has
			/// no flag slot.
			/// </summary>
			public override string ChampDeQuarantaine(int Index)
			{
				if (this.Items.Count > 0 && Index >= 0 && this.Quarantaine)
				{
					if (this._SqlChampDeReference.Length < 0) new UEG_Exception(0x1000013, "ChampDeReference");
					if (this.Items[Index].data.Length > this.Columns.Count+1)
						return this.Items[Index].data[this.Columns.Count+1].Text.Trim();
					else
						return "0";
				}
				else
					return "0";
			}

            /// <summary>
            /// Takes the item itself, so it also works for items held outside the displayed list.
            /// </summary>
            public override string ChampDeQuarantaine(BListViewItem Item)
            {
                if (this.Items.Count > 0 && Item != null && this.Quarantaine)
                {
                    if (this._SqlChampDeReference.Length < 0) new UEG_Exception(0x1000013, "ChampDeReference");
                    if (Item.data.Length > this.Columns.Count + 1)
                        return Item.data[this.Columns.Count + 1].Text.Trim();
                    else
                        return "0";
                }
                else
                    return "0";
            }

			/// <summary>
			/// Reads the selected item; ThreadProc and RefreshAfterDelete rely on "0" meaning not
			/// quarantined.
			/// </summary>
			public override string ChampDeQuarantaine()
			{
				if (this.Items.Count > 0 && this.Selected >= 0 && this.Quarantaine)
				{
					if (this._SqlChampDeReference.Length < 0) new UEG_Exception(0x1000013, "ChampDeReference");
					if (this.Items[this.Selected].data.Length > this.Columns.Count+1)
						return this.Items[this.Selected].data[this.Columns.Count+1].Text.Trim();
					else
						return "0";
				}
				else
					return "0";
			}

            /// <summary>
            /// Works on a collection being built, so ThreadProc can test rows before they are
            /// displayed.
            /// </summary>
            public string ChampDeQuarantaine(int Index, BListViewItemCollection items)
            {
                if (items.Count > 0 && Index >= 0 && this.Quarantaine)
                {
                    if (this._SqlChampDeReference.Length < 0) new UEG_Exception(0x1000013, "ChampDeReference");
                    if (items[Index].data.Length > this.Columns.Count + 1)
                        return items[Index].data[this.Columns.Count + 1].Text.Trim();
                    else
                        return "0";
                }
                else
                    return "0";
            }

			#endregion
			#endregion
			
            /// <summary>
            /// Returns the first row whose reference text, trimmed, equals no_reference, or -1 when
            /// none does.
            /// </summary>
            public int GetIndexForChampDeReference(string no_reference)
			{
            	// Linear scan in list order; with duplicate references the first index wins.
            	if (this._SqlChampDeReference.Length<=0) new UEG_Exception(0x1000013, "SqlChampDeReference");
            	int MaCol = this.Columns.Count;

				for (int i=0; i< this.Items.Count;i++)
				{
					BListViewItem Ligne = this.Items[i];
                    if (Ligne.data.Length > MaCol && Ligne.data[MaCol].Text.Trim() == no_reference) return i;
				}
				return -1;
			}
            #region CustomIndex
			/// <summary>
			/// Example: with 4 columns, a reference and quarantine on, Index 0 reads slot 6 of the
			/// selected row. It returns null when nothing is selected.
			/// </summary>
			public object GetCustomData(int Index)
			{
				try
				{
					if (this.Selected >= 0)
					{
						// Custom data starts after the visible columns, the reference and the
						// quarantine flag (see CustomDatasIndex); Index is relative to that start.
						int Col = this.CustomDatasIndex;
						if (Col >= 0)
						{
							Col += Index;
							return this.Items[this.Selected].data[Col].donnee;
						}
					}
				}
				catch (System.IndexOutOfRangeException ex)
				{
					// The exception is rethrown with the method name and the requested index added
					// to its message.
					throw new IndexOutOfRangeException(ex.Message + "/GetCustomData(" + Index + ")");
				}
				return null;
			}
			
			/// <summary>
			/// Same offset as above, for the row at Ligne rather than the selection; a negative
			/// Ligne returns null.
			/// </summary>
			public object GetCustomData(int Ligne, int Index)
			{
				try
				{
					if (Ligne >= 0)
					{
						int Col = this.CustomDatasIndex;
						if (Col >= 0)
						{
							Col += Index;
							return this.Items[Ligne].data[Col].donnee;
						}
					}
				}
				catch (System.IndexOutOfRangeException ex)
				{
					throw new IndexOutOfRangeException(ex.Message + "/GetCustomData(" + Index + ")");
				}
				return null;
			}

			/// <summary>
			/// Only IndexOutOfRangeException is rewrapped; a null row throws its own exception
			/// unchanged.
			/// </summary>
			public object GetCustomData(BListViewItem Ligne, int Index)
			{
				try
				{
					int Col = this.CustomDatasIndex;
					if (Col >= 0)
					{
						Col += Index;
						return Ligne.data[Col].donnee;
					}
				}
				catch (System.IndexOutOfRangeException ex)
				{
					throw new IndexOutOfRangeException(ex.Message + "/GetCustomData(" + Index + ")");
				}
				return null;
			}

            /// <summary>
            /// Reads from a supplied collection, for use while items are being built and before
            /// they are displayed.
            /// </summary>
            public object GetCustomData(BListViewItemCollection ItemsCollection, int Ligne, int Index)
            {
                try
                {
                    if (Ligne >= 0)
                    {
                        int Col = this.CustomDatasIndex;
                        if (Col >= 0)
                        {
                            Col += Index;
                            return ItemsCollection[Ligne].data[Col].donnee;
                        }
                    }
                }
                catch (System.IndexOutOfRangeException ex)
                {
                    throw new IndexOutOfRangeException(ex.Message + "/GetCustomData(" + Index + ")");
                }
                return null;
            }
			#endregion

            /// <summary>
            /// Unlike GetCustomData, the column offset comes before the row number in these
            /// setters.
            /// </summary>
            public void SetCustomData(BListViewItemCollection ItemsCollection, int Index, int Ligne, object Donnee)
            {
                try
                {
                    if (Ligne >= 0)
                    {
                        int Col = this.CustomDatasIndex;
                        if (Col >= 0)
                        {
                            Col += Index;
                            ItemsCollection[Ligne].data[Col].donnee = Donnee;
                        }
                    }
                }
                catch (System.IndexOutOfRangeException ex)
                {
                    throw new IndexOutOfRangeException(ex.Message + "/SetCustomData(" + Index + ")");
                }
            }

			/// <summary>
			/// Writes into the displayed items at row Ligne; a negative Ligne does nothing.
			/// </summary>
			public void SetCustomData(int Index, int Ligne, object Donnee)
			{
				try
				{
					if (Ligne >= 0)
					{
						int Col = this.CustomDatasIndex;
						if (Col >= 0)
						{
							Col += Index;
							this.Items[Ligne].data[Col].donnee = Donnee;
						}
					}
				}
				catch (System.IndexOutOfRangeException ex)
				{
					throw new IndexOutOfRangeException(ex.Message + "/SetCustomData(" + Index + ")");
				}
			}
			/// <summary>
			/// Writes into the selected row; nothing is written when no row is selected.
			/// </summary>
			public void SetCustomData(int Index, object Value)
			{
				try
				{
					if (this.Selected >= 0)
					{
						int Col = this.CustomDatasIndex;
						if (Col >= 0)
						{
							Col += Index;
							this.Items[this.Selected].data[Col].donnee = Value;
						}
					}
				}
				catch (System.IndexOutOfRangeException ex)
				{
					throw new IndexOutOfRangeException(ex.Message + "/SetCustomData(" + Index + ")");
				}
			}
			#endregion

   			#region Méthode EVForm
			#region Méthode Abstraite
			/// <summary>
			/// The base class uses this to know whether rows carry a reference.
			/// </summary>
			protected override bool IsReference()
			{
				return (this.SqlChampDeReference != "");
			}

            /// <summary>
            /// Compares every row's reference text with No_Interne, returning at the first match.
            /// </summary>
            public virtual bool ExistChampRef(string No_Interne)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (this.GetChampDeReference(i) as string == No_Interne) return true;
                }

                return false;
            }
			#endregion
			
			#region Nouveau sauvegarde et chargemement des colonnes
			
			/// <summary>
			/// The base layout is restored first, then the saved filter through XMLFilters, which
			/// fills the SQL filter fields without reloading.
			/// </summary>
			protected override void LoadBrowse()
			{
				base.LoadBrowse();
				// Saved filters are restored through XMLFilters, which also pushes them into the
				// SQL filter fields.
				if (this._SauveFiltre) this.XMLFilters = Parametre.CurrentUser.ConfortParams.GetParam(this.NomDeSauveGarde, "Filters", "") as String;

			}
			
			/// <summary>
			/// Failures are logged as warnings so closing the browse is not interrupted.
			/// </summary>
			protected override void SauveBrowse()
			{
				try
				{
					// On débarasse l'objet des grilles de taille si elles sont là.
					if (this._CreeGT && this.TableColAdd != null)
					{
						// Size columns are made visible before the base save, so their saved state
						// does not record them as hidden.
						for (int i = Parametre.CurrentUser.Params.Comportement.NombreMaxTaille - 1; i >= 0; i--)
							this.TableColAdd[i].Montrer();
					}
					
					// Appel
					base.SauveBrowse();
					// XMLFilters returns an empty string when filtering is disabled, so an empty
					// filter is stored then.
					if (this._SauveFiltre) Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "Filters", this.XMLFilters);
				}
				catch(Exception ex)
				{
					RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Erreur à la sauvegarde des positions de colonnes"), ex));
				}
			}

            /// <summary>
            /// Each time the menu opens, the same-width item follows the active column's format and
            /// the filter item is hidden while filtering is disabled.
            /// </summary>
            protected override void MBrowse_Popup()
            {
                base.MBrowse_Popup();
                BColumnHeader bch = this.ActiveColumn;

                if (bch == null)
                {
                    this.menuMenuAutoTaille.Visible = false;
                }
                else if (bch.FormatChamp == ColumnCasing.Calcule) this.menuMenuAutoTaille.Visible = true;
                else this.menuMenuAutoTaille.Visible = false;
            	
                if (this._DesActiveFiltre)
                { 	this.menuItemFiltre.Visible = false;
                }
            	else
            	{
            		this.menuItemFiltre.Visible = true;
            	}
            }
           
            #endregion
           #endregion

			/// <summary>
			/// When this list ends up empty, the child's items are cleared directly, without a
			/// reload.
			/// </summary>
			private void Browse_ApresConstructionListe(object sender, EventBrowseArgs e)
			{
				if (this.BLien != null)
				{
					if (this.Items.Count == 0)
						this.BLien.Items.Clear();
				}
			}

			/// <summary>
			/// Same object as CurrentFilter; null in design mode.
			/// </summary>
			public FilterComponent GetFilterComponent()
			{
				return this._Browse_filters;
			}

            private void Browse_Resize(object sender, EventArgs e)
            {
                if (this.vAfficher.Visible)
                {
                    // The refine button is centred over the browse and placed 30 pixels below
                    // centre in the parent's coordinates, since it belongs to the parent's control
                    // collection.
                    this.vAfficher.SetBounds(this.Location.X + ((this.Size.Width - this.vAfficher.Width) / 2),
                        this.Location.Y + ((this.Size.Height - this.vAfficher.Height) / 2) + 30,
                        this.vAfficher.Width,
                        this.vAfficher.Height);
                }
            }

            /// <summary>
            /// Raised while loading: the button is placed over the browse and brought to the front,
            /// and hidden when filtering is disabled since it opens the filter window.
            /// </summary>
            private void Browse_EvAffichageProgress(object sender, EventArgs e)
            {
                if (this.Parent != null)
                {
                    // The button is added to the parent lazily so that it can be drawn over the
                    // browse while it loads.
                    if (!this.Parent.Controls.Contains(this.vAfficher))
                        this.Parent.Controls.Add(this.vAfficher);
                    this.vAfficher.Visible = !this.DesActiveFiltre;
                    this.vAfficher.BringToFront();
                    this.Browse_Resize(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Keeps the refine button centred when the browse moves, with the same placement as
            /// Browse_Resize.
            /// </summary>
            private void Browse_Move(object sender, EventArgs e)
            {
            	if (this.vAfficher.Visible)
            	{
            		this.vAfficher.SetBounds(this.Location.X + ((this.Size.Width - this.vAfficher.Width) / 2),
            		                         this.Location.Y + ((this.Size.Height - this.vAfficher.Height) / 2) + 30,
            		                         this.vAfficher.Width,
            		                         this.vAfficher.Height);
            	}
            }

            /// <summary>
            /// The cancel mutex keeps the flag, Sortie and the cancel consistent with the command
            /// ThreadProc is publishing or clearing.
            /// </summary>
            private void vAfficher_Click(object sender, EventArgs e)
            {
                this._MutexAnnulation.WaitOne();
            	try { this._ChargeFiltre = true;
					this.Sortie = true;
					// Stopping the load to refine the filter: Sortie stops the reading loop and
					// Cancel interrupts a query already running. _ChargeFiltre makes the end of
					// the load reopen the filter window.
					if (this._CommandeAnnulation != null) this._CommandeAnnulation.Cancel();
				}
				finally {this._MutexAnnulation.ReleaseMutex();}
            }

			/// <summary>
			/// Stops the current load without reopening the filter window, since _ChargeFiltre is
			/// left unchanged.
			/// </summary>
			public void CancelRecherche()
			{
				this._MutexAnnulation.WaitOne();
            	try {this.Sortie = true;
					if (this._CommandeAnnulation != null) this._CommandeAnnulation.Cancel();
					// The short pause gives the cancel request time to reach the server while the
					// cancellation mutex is still held.
					System.Threading.Thread.Sleep(10);
				}
				finally {this._MutexAnnulation.ReleaseMutex();}
            }

            /// <summary>
            /// Cancels the running command, if any, before the base class handles the close
            /// cancellation; Sortie is not set here.
            /// </summary>
            protected override void CancelClose()
            {
                if (!Params.DesignMode)
                {
                    this._MutexAnnulation.WaitOne();
                    try
                    {
                        if (this._CommandeAnnulation != null)
                            this._CommandeAnnulation.Cancel();
                    }
                    finally { this._MutexAnnulation.ReleaseMutex(); }
                }
                base.CancelClose();
            }
		}

}
