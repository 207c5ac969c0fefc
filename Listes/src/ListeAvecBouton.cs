/*
 * Turns a BListView into a browse list with create, modify, delete and select buttons, matching
 * popup menu entries, an asynchronous reload and a CSV export of the visible columns. GeneListe
 * starts a thread that runs PGeneListe, which records the focused child control, raises
 * EventAvantGesliste and restarts _Traitment. The treatment calls ThreadProc, which builds rows
 * through the ThreadStart and AppelTraitement hooks. ThreadProc then hands the rows to
 * FinDeConstruction on the main window to order them, refresh the buttons and restore focus.
 * Button clicks open an entry window of the type named by TypeFormSaisie, and that window's
 * ApresParentReactive handler either chains to another record or reloads the list on the saved
 * reference. Each row carries hidden cells past the visible columns: the record reference at
 * Columns.Count and, with Quarantaine, a flag at Columns.Count+1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using MelnoBex;
using ObnoTor;
using DesignProgress;
using logger;
using LoadResources;

namespace Listes
{
	public class ListeAvecBouton : Listes.BListView
	{
		/// <summary>
		/// Read by PControlfocus: when false, that reload does not remember the focused child
		/// control, so PControlSelect has nothing to hand focus back to afterwards.
		/// </summary>
		public bool AutoFocus=true;
		/// <summary>
		/// When true, ThreadProc calls UIInformLoading and UIInformLoaded around the load and
		/// disables the list through the main window while rows are built off the UI thread.
		/// </summary>
		protected bool _LongTime=true;
		/// <summary>
		/// Running currency totals keyed first by column index, then by currency code. AddMonnaies
		/// adds to them, ThreadProc clears them at the start of each reload, and the selection
		/// handler and CalculToolTipMonnaies read them. Each access in this class locks on the
		/// dictionary itself, because filling and reading can happen on different threads.
		/// </summary>
		protected Dictionary<int, Dictionary<string, decimal>> _TotalMonnaie=new Dictionary<int, Dictionary<string, decimal>>();
		/// <summary>
		/// Treatment whose work procedure is ThreadProc, subscribed in the constructor. PGeneListe
		/// restarts it, CancelClose cancels it and CloseBrowse sets it to null, after which no
		/// further reload can be started.
		/// </summary>
		protected DesignProgress.Traitment _Traitment=new DesignProgress.Traitment();
		/// <summary>
		/// Arguments passed to EventCanModif: Ligne holds the index of the row about to be edited,
		/// and a handler sets CanModify to false so that ClickModification skips that row.
		/// </summary>
		public class EventCanModifEventArgs
		{
			public int Ligne;
			public bool CanModify = true;

			public EventCanModifEventArgs()
			{
			}
		}

		public delegate void EventCanModifEventHandler(ListeAvecBouton Source, EventCanModifEventArgs Args);
		/// <summary>
		/// Shared shape of the ThreadStart hook and FinDeConstruction. The row to select is passed
		/// by ref so that a hook can choose it, and ItemsTrie is the collection that the hooks fill
		/// and that FinDeConstruction then gives to OrderList.
		/// </summary>
		public delegate void ListDelegateOrder(ref Listes.BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie);

        /// <summary>
        /// Null means no multi-row modification is in progress, and the next ClickModification
        /// builds the list again from GetMultiSelect.
        /// </summary>
        private List<BListViewItem> _TempsListeMulti;
        /// <summary>
        /// Thread recorded in the constructor. ThreadProc and PGeneListe compare the current thread
        /// with it to decide whether UI work must go through the main window's Invoke or can run
        /// directly.
        /// </summary>
        protected Thread _ThreadGraph;

        /// <summary>
        /// Handlers run by ThreadProc after ThreadStart, with the treatment and its progress stats,
        /// to fill ItemsTrie. The add and remove accessors are synchronized, so concurrent
        /// subscriptions from different threads are serialized.
        /// </summary>
        private PAppelTraitement _AppelTraitement;
		public event PAppelTraitement AppelTraitement{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add{
                _AppelTraitement += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove{
                _AppelTraitement -= value;
            }
        }
		/// <summary>
		/// Form found by the last GeneListe or GeneListeNonThread call. PGeneListe restarts the
		/// treatment against it and stops when it is null or disposed.
		/// </summary>
		protected System.Windows.Forms.Form _ParentForm;

		/// <summary>
		/// Child control that held focus inside the list before a reload. PControlfocus sets it and
		/// PControlSelect focuses it again at the end of FinDeConstruction.
		/// </summary>
		protected System.Windows.Forms.Control _FocusControl;
		private bool _ValideModif = false;
        /// <summary>
        /// AppelCreation clears this flag and the create-again path sets it, so cancelling a single
        /// plain creation window never triggers a reload.
        /// </summary>
        private bool _FlagBuild;
        private object _RefBuild;

		/// <summary>
		/// Null until the first column move. It is reallocated whenever the number of columns
		/// changes, so stale indexes from another column layout are not compared.
		/// </summary>
		private int[] _Sauvlistorder=null;

        /// <summary>
        /// Header icons: the constructor adds the down arrow at index 0 and the up arrow at index
        /// 1, and VBrowse_Load assigns the list as HeaderImageList so that sort indicators appear.
        /// </summary>
        public ImageList EnteteList;
		protected int _SelectNiveauTree = -1;
		public int SelectNiveauTree{
			get{ return _SelectNiveauTree;}
			set{ _SelectNiveauTree = value;}
		}
		/// <summary>
		/// Hook called by ThreadProc on the loading thread when the reload came from GeneListe, so
		/// any control access from it would need marshalling. It runs before AppelTraitement and
		/// fills the same ItemsTrie.
		/// </summary>
		public ListDelegateOrder ThreadStart;
		/// <summary>
		/// When true, VBrowse_Load starts an asynchronous reload with focus as soon as the control
		/// has loaded.
		/// </summary>
		protected bool _ActiveLecture = true;
		[Browsable(true)]
        [Category("ListeAvecBouton.Démarrage")]
        [DefaultValue(true)]
		[Description("Retourne ou définit le fait que les données soient automatiquement lues à l'ouverture de la fenêtre")]
		public bool ActiveLecture{get{ return _ActiveLecture;}set{ _ActiveLecture=value; }}
		/// <summary>
		/// Reference of the row to select after the next reload. It starts as "", FinDeConstruction
		/// sets it back to "", and ThreadProc replaces it with the current row's reference only
		/// when it is null.
		/// </summary>
		protected object _SelectReference = "";
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object ChampDeReference
		{
			get
			{
				if(_Selected>=0 && _Selected<Items.Count)
				{
					// The reference value sits in the hidden cell just past the last visible
					// column (index Columns.Count); every row is expected to carry it, so a row
					// with only Columns.Count cells throws here.
					return Items[_Selected].data[Columns.Count].donnee;
				}
				// Returns null when nothing is selected or when _Selected no longer falls inside
				// the current rows.
				return null;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object[] ChampsDeReference
		{
			get
			{
				object[] ret=null;

				if(_MultiSelect)
				{
					// In multi-select mode each entry comes from GetMultiSelect, whatever
					// _Selected holds, and the raw cell values are kept.
					List<BListViewItem> ListItems=GetMultiSelect();
					ret=new object[ListItems.Count];
					int IndexRet=0;

					foreach(Listes.BListViewItem item in ListItems)
					{
						ret[IndexRet++]=item.data[Columns.Count].donnee;
					}
				}
				else if(_Selected>=0 && _Selected<Items.Count)
				{
					// Single selection returns the reference as a string, while multi-selection
					// returns the raw values, so callers may see either type depending on
					// _MultiSelect.
					ret=new object[] {Items[_Selected].data[Columns.Count].donnee.ToString() };
				}
				else
				{
					// Returns an empty array rather than null when nothing is selected, so callers
					// can read Length without a null check.
					ret=new object[]{};
				}

				return ret;
			}
		}
		/// <summary>
		/// Returns null for an index outside the rows instead of throwing; a row inside the range
		/// must still carry its reference cell.
		/// </summary>
		public virtual object GetChampDeReference(int Index)
		{
			if(Index>=0 && Index<Items.Count)
			{
				return Items[Index].data[Columns.Count].donnee;
			}
			return null;
		}
		/// <summary>
		/// Does no bounds or null check: the item must carry a cell at index Columns.Count.
		/// </summary>
		public virtual object GetChampDeReference(BListViewItem Item)
		{
			return Item.data[Columns.Count].donnee;
		}
		/// <summary>
		/// GeneListe(object) and GeneListeNonThread(object) set this before reloading; ThreadProc
		/// keeps a non-null value and only falls back to the current row's reference when it is
		/// null.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Retourne ou définit la valeur du champ de référence pour la ligne devant être sélectionnée")]
		public virtual object SelectReference{get{ return _SelectReference;}set{ _SelectReference=value;}}

		//bouton ----------------
		private MelnoBex.VButton _BCreer;
		private MelnoBex.VButton _BModifier;
		private MelnoBex.VButton _BSupprimer;
		private MelnoBex.VButton _BSelect;

		/// <summary>
		/// Popup entries that mirror the buttons. Each stays null until CreatePopUp finds the
		/// matching button, and GestionBouton and MBrowse_Popup copy the button's enabled state
		/// onto it.
		/// </summary>
		public MelnoBex.VMenuItem menuItemCreate;
		public MelnoBex.VMenuItem menuItemModifier;
		public MelnoBex.VMenuItem menuItemSupprimer;
		public MelnoBex.VMenuItem menuItemSelecter;
		public MelnoBex.VMenuItem menuItemSeparateur2;
		public MelnoBex.VMenuItem menuItemRefrech;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// A button assigned after CreatePopUp has run gets its menu entry and click handler only
		/// if CreatePopUp runs again, because wiring happens only there.
		/// </summary>
		[Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit le bouton de sélection")]
		public MelnoBex.VButton BSelect{get{ return _BSelect;}set{_BSelect=value;}}
		[Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit le bouton de création")]
		public MelnoBex.VButton BCreer{get{ return _BCreer;}set{_BCreer=value;}}
		[Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit le bouton de modification")]
		public MelnoBex.VButton BModifier{get{ return _BModifier;}set{_BModifier=value;}}
		[Browsable(true)]
        [Description("Retoune ou définit le bouton de suppression")]
        [Category("ListeAvecBouton.Bouton")]
		public MelnoBex.VButton BSupprimer
		{
			get{ return _BSupprimer;}
			set{_BSupprimer=value;}
		}
		/// <summary>
		/// Right required to modify. Any value other than NoRightsNeeded makes GestionBouton read
		/// the current user's rights table and replace AutorisationDeModification with the result.
		/// </summary>
		private JaldaNex.CSTRights _Rights = JaldaNex.CSTRights.NoRightsNeeded;
        [DefaultValue(JaldaNex.CSTRights.NoRightsNeeded)]
        [Description("Retourne ou définit le droit de modification du browse")]
        [Category("ListeAvecBouton.Bouton")]
        [Browsable(true)]
		public JaldaNex.CSTRights Rights
		{
			get{ return _Rights;}
			set
			{
				_Rights = value;
				// Refreshes the button states at once; in design mode GestionBouton returns
				// without touching anything.
				GestionBouton();
			}
		}
		/// <summary>
		/// Gate for the create, modify and delete buttons and their menu entries; it has no effect
		/// on the select button.
		/// </summary>
		private bool _AutorisationDeModification = true;
        [DefaultValue(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Browsable(true)]
		[Description("Retourne ou définit si le browse autorise la modification des tables")]
		public bool AutorisationDeModification
		{
			get{ return _AutorisationDeModification;}
			set
			{
				_AutorisationDeModification = value;
				GestionBouton();
			}
		}
		
		/// <summary>
		/// Style added first to StyleCase in InitializeComponent; the quarantine style is added
		/// second.
		/// </summary>
		private BStyle StyleNormal;

		//mis en quarantaine
		protected bool _Quarantaine = true;
		/// <summary>
		/// Row style for quarantined rows: GhostWhite background and a struck-through font, with a
		/// regular font when the row is selected.
		/// </summary>
		private BStyle StyleQuarantaineNormal;

		/// <summary>
		/// Type name of the entry window. The setter resolves it at once with Type.GetType, which
		/// returns null for a name it cannot resolve, and a null _TypeFormSaisie makes the create,
		/// modify and delete handlers open no window.
		/// </summary>
		private string _STypeFormSaisie = "";
        [Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit le type de la fenêtre de création/modification des éléments du browse")]
		public string TypeFormSaisie
        {
			get{ return _STypeFormSaisie;}
			set
            { _STypeFormSaisie = value; _TypeFormSaisie=Type.GetType(value);}
		}
        protected Type _TypeFormSaisie;
        /// <summary>
        /// Serializes writes to _ActiveFocus through the ActiveFocus setter; reads of _ActiveFocus
        /// in FinDeConstruction take no lock.
        /// </summary>
        public System.Threading.Mutex _MutexSelect = new System.Threading.Mutex();
		/// <summary>
		/// Serializes writes to _Sortie through the Sortie setter; the getter reads the field
		/// without waiting on the mutex.
		/// </summary>
		protected System.Threading.Mutex _MutexDeSorti = new System.Threading.Mutex();
		/// <summary>
		/// Exit flag: CancelClose sets it, ThreadProc tests it between steps, and ThreadProc's
		/// finally block clears it.
		/// </summary>
		private bool _Sortie = false;

		protected bool _ActiveFocus = false;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Sortie
		{
			get
			{
				return _Sortie;
			}
			set
			{
				try
				{
					_MutexDeSorti.WaitOne();
					_Sortie=value;
				}
				finally
				{
					_MutexDeSorti.ReleaseMutex();
				}
			}
		}

        /// <summary>
        /// Write-only: FinDeConstruction reads the flag, focuses the list when it is set and then
        /// clears it. The refresh menu, GeneListe(object) and the reload after validation all set
        /// it first.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public bool ActiveFocus
        {
            set
            {
                try
                {
                    _MutexSelect.WaitOne();
                    _ActiveFocus = value;
                }
                finally
                {
                    _MutexSelect.ReleaseMutex();
                }
            }
        }
        /// <summary>
        /// Also set by ControlMono(). CreatePopUp hides the refresh entry when both this flag and
        /// MonoLecture are set.
        /// </summary>
        protected bool _ControlMono = false;
        private bool _MonoLecture = false;

        [Browsable(true)]
        [Category("ListeAvecBouton.Browse")]
        [DefaultValue(false)]
        [Description("Retourne ou définit si le browse ne rafraîchit la liste qu'une seule fois.")]
        public bool MonoLecture
        {
            get { return _MonoLecture; }
            // Assigning MonoLecture, even to the same value, clears _ControlMono, so one more load
            // is allowed.
            set { _MonoLecture = value; _ControlMono = false; }
        }
        protected bool _StartThread = false;

        /// <summary>
        /// With quarantine on, rows carry the flag cell at Columns.Count+1, which ClickModification
        /// tests and InverseQuarantaine toggles.
        /// </summary>
        [Browsable(true)]
		[Category("ListeAvecBouton.Browse")]
		[Description("Retourne ou définit si le browse génére une colonne Quarantaine à droite de la colonne champ de référence")]
		[DefaultValue(true)]
		public virtual bool Quarantaine{get{ return _Quarantaine;}set{ _Quarantaine=value;}}


        private EventCanModifEventHandler _EventCanModif;
		[Browsable(true)]
        [Category("ListeAvecBouton.Action")]
		[Description("Obtient ou définit l'évènement produit pour demander si une ligne de la liste en particulier peut être modifiée")]	
		public event EventCanModifEventHandler EventCanModif{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{
				_EventCanModif += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{
				_EventCanModif -= value;
			}
        }
        /// <summary>
        /// Raised at the end of GestionBouton, after every button and menu entry has its state, so
        /// handlers can adjust the states further.
        /// </summary>
        private EventHandler _EvGestionBouton;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Gestion des boutons lier à la liste")]	
		public event EventHandler EvGestionBouton{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{
				_EvGestionBouton += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{
				_EvGestionBouton -= value;
			}
        }
        /// <summary>
        /// Raised by ClickSuppression before the confirmation dialog; setting Cancel stops the
        /// deletion without any message.
        /// </summary>
        private EventHandler<CancelEventArgs> _EvAvantDemandeSuppression;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Evénement ce produisant avant la demande de suppression")]	
		public event EventHandler<CancelEventArgs> EvAvantDemandeSuppression{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{
				_EvAvantDemandeSuppression += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{
				_EvAvantDemandeSuppression -= value;
			}
        }
        /// <summary>
        /// Raised in ThreadProc right after the totals are cleared and before ThreadStart builds
        /// any row, on whatever thread runs the load.
        /// </summary>
        private EventHandler _ApresGenerationList;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'événement se produisant après la génération de la liste")]
		public event EventHandler ApresGenerationList{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{
				_ApresGenerationList += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{
				_ApresGenerationList -= value;
			}
        }
        /// <summary>
        /// Raised with HandledEventArgs after an entry window was validated or a deletion finished,
        /// just before the reload starts.
        /// </summary>
        private EventHandler _EventApresValidation;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'événement se produisant à la validation de la fenêtre de saisie. Juste avant le rafraîchissement de la liste")]
        public event EventHandler EventApresValidation{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventApresValidation += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventApresValidation -= value;}}
        /// <summary>
        /// Raised after the creation window is built and before LoadData, with the window's
        /// template, so handlers can prepare it.
        /// </summary>
        private PEventArpreConstructeur _EventApresCreation;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'événement se produisant après création de la fenêtre de création d'un enregistrement")]
        public event PEventArpreConstructeur EventApresCreation{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventApresCreation += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventApresCreation -= value;}}
        /// <summary>
        /// Raised in ClickModification after the window is built and before LoadData loads the
        /// selected reference.
        /// </summary>
        private PEventArpreConstructeur _EventApresModification;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'événement se produisant après la création de la fenêtre de modification d'un enregistrement")]
        public event PEventArpreConstructeur EventApresModification{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventApresModification += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventApresModification -= value;}}
        /// <summary>
        /// Raised in ClickSuppression after the window is built and before DeleteRecord is called.
        /// </summary>
        private PEventArpreConstructeur _EventApresSuppression;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'événement se produisant après la création de la fenêtre de suppression d'un enregistrement")]
        public event PEventArpreConstructeur EventApresSuppression{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventApresSuppression += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventApresSuppression -= value;}}
        /// <summary>
        /// Raised before each creation window opens, including each window of a create-again chain.
        /// A handler can cancel it or supply a BrowseContext that is passed on to the window.
        /// </summary>
        private EventData _EventCreation;
		[Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit l'événement se produisant après une demande de création d'un enregistrement")]
        public event EventData EventCreation{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventCreation += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventCreation -= value;}}
        /// <summary>
        /// Receives ChampsDeReference for the selection. Cancelling stops the window and ends any
        /// multi-row chain, because _TempsListeMulti is cleared.
        /// </summary>
        private EventData _EventModification;
		[Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit l'événement se produisant après une demande de modification d'un enregistrement")]
        public event EventData EventModification{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventModification += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventModification -= value;}}
        /// <summary>
        /// Receives the reference and quarantine value of every selected row; cancelling stops the
        /// deletion window.
        /// </summary>
        private EventData _EventSuppression;
		[Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit l'événement se produisant après une demande de suppression d'un enregistrement")]
        public event EventData EventSuppression{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventSuppression += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventSuppression -= value;}}
        private EventData _EventSelection;
		[Browsable(true)]
		[Category("ListeAvecBouton.Bouton")]
		[Description("Retourne ou définit l'événement se produisant après une demande de sélection d'un enregistrement")]
        public event EventData EventSelection{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventSelection += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventSelection -= value;}}
        /// <summary>
        /// Raised by PControlfocus before each reload, threaded or not, and on the UI thread. In
        /// the threaded path this happens before _StartThread is tested.
        /// </summary>
        private EventHandler _EventAvantGesliste;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'événement se produisant avant le lancement du thread de génération de la liste")]
        public event EventHandler EventAvantGesliste{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]add{_EventAvantGesliste += value;}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]remove{_EventAvantGesliste -= value;}}
		
        /// <summary>
        /// Raised by FinDeConstruction with the final Items. An exception from a handler is logged,
        /// and the rest of FinDeConstruction still refreshes the buttons and handles focus.
        /// </summary>
        private EventBrowse _ApresConstructionListe;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'événement se produisant après la construction de la liste et son tri")]
		public event EventBrowse ApresConstructionListe{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{
				_ApresConstructionListe += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{
				_ApresConstructionListe -= value;
			}
        }
		
        private EventHandler<TemplateObjet.TemplateEventArgs<bool>> _EvModificationBouton;
		[Browsable(true)]
		[Category("ListeAvecBouton.Action")]
		[Description("Retourne ou définit l'état du mouton modifier et supprimer apres un changement d'index")]
		public event EventHandler<TemplateObjet.TemplateEventArgs<bool>> EvModificationBouton{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{
				_EvModificationBouton += value;
			}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{
				_EvModificationBouton -= value;
			}
		}

        /// <summary>
        /// Outside design mode, the constructor loads the two sort arrows and, when the rights
        /// allow it, adds the CSV export entries. In every mode it makes ThreadProc the treatment's
        /// work procedure and records the constructing thread.
        /// </summary>
        public ListeAvecBouton()
        {
            InitializeComponent();
            if (!Parametre.Params.DesignMode)
            {
                this.EnteteList.Images.Add(LoadResources.LoadPack.Images("FlecheDown"));
                this.EnteteList.Images.Add(LoadResources.LoadPack.Images("FlecheUp"));
                // CurrentRights is tested for null first, so no export entry is added while no
                // rights are loaded.
                if (LienSGBDM.SGBDM.Replicateur.CurrentRights != null && LienSGBDM.SGBDM.Replicateur.CurrentRights[JaldaNex.CSTRights.PermitBrowseDataExportation])
                {
                    // Export entries are placed at menu index 16 onward, after the base menu
                    // items; they are added only when the current rights allow CSV export.
                    int Compteur=16;
                    VMenuItem menuItem = new MelnoBex.VMenuItem();
                    menuItem = new MelnoBex.VMenuItem("-");
                    menuItem.Index = Compteur++;
                    this.MBrowse.MenuItems.Add(menuItem);

                    VMenuItem menuItemExport = new MelnoBex.VMenuItem();
                    menuItemExport = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Exporter les données au format CSV..."));
                    menuItemExport.Index = Compteur++;
                    menuItemExport.Click += new EventHandler(this.menuItemDataExport_Click);
                    this.MBrowse.MenuItems.Add(menuItemExport);
                }
            }
            // ThreadProc becomes the treatment's work procedure, and the Restart call in
            // PGeneListe runs it.
            _Traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(this.ThreadProc);
            _Traitment.DeactiveLesSaisie = false;
            // A long timeout before the progress feedback appears (300000 in the treatment's own
            // unit), with input left enabled during loading.
            _Traitment.QuietTime = 300000;
            _ThreadGraph=Thread.CurrentThread;
            this._TriePossible = true;
        }
        private void menuItemDataExport_Click(object sender, EventArgs e)
		{
			ExportToCSV();
		}
        /// <summary>
        /// Asks for a target file and exports only when the dialog returns OK; cancelling writes
        /// nothing.
        /// </summary>
        public void ExportToCSV()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = LoadResources.LoadPack.Translate("Sauver les données sous...");
			saveFileDialog.AddExtension = true;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.DefaultExt = ".csv";
			saveFileDialog.Filter = "Fichiers CSV (*.csv)|*.csv";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				ExportToCSV(saveFileDialog.FileName);
			}
        }
        /// <summary>
        /// Writes UTF-8 CSV: a header of visible column titles, then one line per item in the order
        /// of Items, skipping hidden columns. A money column (ProcMonnaies) takes two fields,
        /// amount and currency, so the header adds the translated Symbole column to keep fields
        /// aligned. Example: visible columns Name and Price as ProcMonnaies give a header
        /// "Name","Price","Symbole" and rows such as "Widget",&lt;amount&gt;,"EUR".
        /// </summary>
        public void ExportToCSV(string szFilename)
        {
            string szSep = ",";

            // With no columns it returns before any file is created or overwritten.
            if (this.Columns == null)
				return;
			try
			{
				System.IO.StreamWriter streamWriter = null;
				// false makes the writer replace an existing file rather than append to it.
				streamWriter = new System.IO.StreamWriter(szFilename, false, System.Text.Encoding.UTF8);
				try
				{
					int Compteur = 0;
					StringBuilder sb = new System.Text.StringBuilder();

					foreach (Listes.BColumnHeader col in this.Columns)
					{
                        // Header and rows skip hidden columns with the same IsCacher test, so
                        // header fields and data fields stay in step.
                        if (col.IsCacher() == false)
                        {
                            // Compteur counts the fields written so far, so the separator goes
                            // only between fields and never before the first one.
                            if (Compteur > 0)
                                sb.Append(szSep);

                            Compteur ++;

                            Listes.ColumnCasing FormatChamp = col.FormatChamp;

                            if (FormatChamp == ColumnCasing.ProcMonnaies)
                            {
                                sb.Append("\"");
                                // Header titles are always quoted, and any quote inside a title is
                                // doubled as CSV requires.
                                sb.Append(col.Text.Replace("\"", "\"\""));
                                sb.Append("\"");
                                sb.Append(szSep);
                                sb.Append("\"");
                                sb.Append(LoadResources.LoadPack.Translate("Symbole"));
                                sb.Append("\"");
                            }
                            else
                            {
                                sb.Append("\"");
                                sb.Append(col.Text.Replace("\"", "\"\""));
                                sb.Append("\"");
                            }
                        }
					}

					// A line is written only when some column is visible; with every column hidden
					// the file is created but stays empty.
					if (sb.Length > 0)
						streamWriter.WriteLine(sb.ToString());

                    // Invariant culture with no group separator gives numbers like 1234.5, so
                    // thousands are never split by a comma that would clash with the field
                    // separator.
                    System.Globalization.CultureInfo cul = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
                    cul.NumberFormat.NumberGroupSeparator = "";
                    foreach(Listes.BListViewItem item in this.Items)
					{
						sb = new System.Text.StringBuilder();
						Compteur = 0;
						foreach(Listes.BColumnHeader col in this.Columns)
						{
                            if (col.IsCacher() == false)
                            {
                                if (Compteur > 0)
                                    sb.Append(szSep);

                                Compteur ++;

                                Listes.ColumnCasing FormatChamp = col.FormatChamp;

                                switch (FormatChamp)
                                {
                                    case ColumnCasing.Entier:
                                    case ColumnCasing.Entier0:
                                        // Integer columns are written unquoted with no decimals;
                                        // with the group separator emptied, 12345.6 is written as
                                        // 12346.
                                        sb.Append(String.Format(cul, "{0:n0}", item.data[col.Index].donnee));
                                        break;
                                    case ColumnCasing.Numeric:
                                    case ColumnCasing.Monetaire:
                                    case ColumnCasing.Pourcentage:
                                    case ColumnCasing.Numeric0:
                                        // Numeric, money and percentage values share the list's
                                        // _FormatDecimal format and are written unquoted.
                                        sb.Append(String.Format(cul, BListView._FormatDecimal, item.data[col.Index].donnee));
                                        break;
                                    case ColumnCasing.ProcMonnaies:
                                        // A ProcMonnaies cell holds an array in Donnees: index 0
                                        // is the amount, written as a number, and index 1 is the
                                        // currency code, written quoted, which gives two fields.
                                        sb.Append(String.Format(cul, BListView._FormatDecimal, item.data[col.Index].Donnees[0]));
                                        sb.Append(szSep);
                                        sb.Append("\"");
                                        sb.Append(item.data[col.Index].Donnees[1].ToString());
                                        sb.Append("\"");
                                        break;
                                    default:
                                        sb.Append("\"");
                                        // Text values are quoted and inner quotes are doubled.
                                        sb.Append(item.data[col.Index].formatText(col).Trim().Replace("\"", "\"\""));
                                        sb.Append("\"");
                                        break;
                                }
                            }
						}

						if (sb.Length > 0)
							streamWriter.WriteLine(sb.ToString());
					}
				}
				finally
				{
					// Close runs in finally, so the file handle is released even when formatting a
					// value throws.
					streamWriter.Close();
				}
			}
			catch (Exception EG)
			{
                // Socket errors are wrapped twice so callers can tell a network failure from other
                // export errors.
                if (EG.InnerException != null && EG.InnerException is System.Net.Sockets.SocketException)
                    throw new UEG_Exception(new UEG_Exception(EG, 33554595), 16777229);
                else
                    throw new UEG_Exception(EG, 16777229);
			}
        }
		/// <summary>
		/// Adds the entries that mirror the buttons after the base menu items, starting at the
		/// index the base left in Compteur. It then adds a separator and Actualiser (F5), and hands
		/// the next free index back through Compteur.
		/// </summary>
		protected override void CreatePopUp(ref int Compteur)
		{
			base.CreatePopUp(ref Compteur);

			// Menu items are created only once (each is null-checked), so repeated popup builds do
			// not re-add items or subscribe the button clicks again.
			int Compteur2= Compteur;

			if(_BCreer!=null && menuItemCreate==null)
			{
				menuItemCreate = new MelnoBex.VMenuItem(_BCreer.Text);
				// The menu icon comes from the button's Image or else from its ImageList at
				// ImageIndex; an ImageIndex of -1 leaves the entry without an icon.
				if(_BCreer.Image!=null)
				{
					menuItemCreate.Image = _BCreer.Image;
				}
				else if(_BCreer.ImageIndex>=0 && _BCreer.ImageIndex<_BCreer.ImageList.Images.Count)
				{
					menuItemCreate.Image = _BCreer.ImageList.Images[_BCreer.ImageIndex];
				}
				menuItemCreate.Click += new System.EventHandler(this.menuItemCreate_Click);
				this.MBrowse.MenuItems.Add(menuItemCreate);
				menuItemCreate.Index = Compteur2++;
				_BCreer.Click +=new EventHandler(this.ClickCreation);
			}
			if(_BModifier!=null && menuItemModifier==null)
			{
				menuItemModifier = new MelnoBex.VMenuItem(_BModifier.Text);
				if(_BModifier.Image!=null)
				{
					menuItemModifier.Image = _BModifier.Image;
				}
				else if(_BModifier.ImageIndex>=0 && _BModifier.ImageIndex<_BModifier.ImageList.Images.Count)
				{
					menuItemModifier.Image = _BModifier.ImageList.Images[_BModifier.ImageIndex];
				}
				menuItemModifier.Click += new System.EventHandler(this.menuItemModifier_Click);
				this.MBrowse.MenuItems.Add(menuItemModifier);
				// Modify, delete and select start disabled until GestionBouton sees a valid
				// selection.
				menuItemModifier.Enabled = false;
				_BModifier.Enabled = false;
				menuItemModifier.Index = Compteur2++;
				// Handlers on a multicast event run in the order they were subscribed, so each
				// press runs _BModifier_Click first, clearing the pending list, and then
				// ClickModification, which rebuilds it from the current selection.
				_BModifier.Click +=new EventHandler(this._BModifier_Click);
				_BModifier.Click +=new EventHandler(this.ClickModification);
			}
			if(_BSupprimer!=null && menuItemSupprimer==null)
			{
				menuItemSupprimer = new MelnoBex.VMenuItem(_BSupprimer.Text);
				if(_BSupprimer.Image!=null)
				{
					menuItemSupprimer.Image = _BSupprimer.Image;
				}
				else if(_BSupprimer.ImageIndex>=0 && _BSupprimer.ImageIndex<_BSupprimer.ImageList.Images.Count)
				{
					menuItemSupprimer.Image = _BSupprimer.ImageList.Images[_BSupprimer.ImageIndex];
				}
				menuItemSupprimer.Click += new System.EventHandler(this.menuItemSupprimer_Click);
				this.MBrowse.MenuItems.Add(menuItemSupprimer);
				menuItemSupprimer.Enabled = false;
				_BSupprimer.Enabled = false;
				menuItemSupprimer.Index = Compteur2++;
				_BSupprimer.Click +=new EventHandler(this.ClickSuppression);
			}
			if(_BSelect!=null && menuItemSelecter==null)
			{
				menuItemSelecter = new MelnoBex.VMenuItem(_BSelect.Text);
				if(_BSelect.Image!=null)
				{
					menuItemSelecter.Image = _BSelect.Image;
				}
				else if(_BSelect.ImageIndex>=0 && _BSelect.ImageIndex<_BSelect.ImageList.Images.Count)
				{
					menuItemSelecter.Image = _BSelect.ImageList.Images[_BSelect.ImageIndex];
				}
				menuItemSelecter.Click += new System.EventHandler(this.menuItemSelecter_Click);
				this.MBrowse.MenuItems.Add(menuItemSelecter);
				menuItemSelecter.Enabled = false;
				_BSelect.Enabled = false;
				menuItemSelecter.Index = Compteur2++;
				_BSelect.Click +=new EventHandler(this.ClickSelection);
			}
			// The separator is added only when at least one entry was placed; Compteur2 may
			// already be non-zero from the base items.
			if(Compteur2!=0 && menuItemSeparateur2==null)
			{
				menuItemSeparateur2 = new MelnoBex.VMenuItem("-");
				this.MBrowse.MenuItems.Add(menuItemSeparateur2);
				menuItemSeparateur2.Index = Compteur2++;
			}
			// Actualiser is created even when no button is set, so every list gets a refresh entry
			// that shows F5 as its shortcut.
			if(menuItemRefrech==null)
			{
				menuItemRefrech = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Actualiser"));
				menuItemRefrech.Shortcut = Shortcut.F5;
				menuItemRefrech.ShowShortcut = true;
				this.MBrowse.MenuItems.Add(menuItemRefrech);
				menuItemRefrech.Index = Compteur2++;
				menuItemRefrech.Click += new System.EventHandler(this.menuItemRefrech_Click);
			}
            // Once a MonoLecture list has loaded, the entry is hidden, because GeneListe would
            // ignore any further refresh; the test is made again each time CreatePopUp runs.
            if (_MonoLecture && _ControlMono)
            {
                menuItemRefrech.Visible = false;
            }
            else
            {
                menuItemRefrech.Visible = true;
            }
			// Reports the next free menu index to the caller, so later additions follow these
			// entries.
			Compteur=Compteur2;
			// Applies the enabling rules right away; this can enable again the entries disabled
			// above when a row is already selected.
			GestionBouton();
		}
		/// <summary>
		/// Clears the pending multi-row list on each press of the modify button, before
		/// ClickModification runs.
		/// </summary>
		private void _BModifier_Click(object sender, System.EventArgs e)
		{
			_TempsListeMulti=null;
		}
		/// <summary>
		/// Recomputes the enabled state of each button and its menu entry from the rights, the row
		/// count and the selection. EvModificationBouton may then override modify and delete, and
		/// EvGestionBouton is raised at the end.
		/// </summary>
		protected void GestionBouton()
		{
			if(Parametre.Params.DesignMode)
			{
				return;
			}else{}

			// When a right is set it overrides AutorisationDeModification with the current user's
			// right, so assigning AutorisationDeModification directly has no lasting effect once
			// Rights is set.
			if(_Rights!=JaldaNex.CSTRights.NoRightsNeeded)
			{
				_AutorisationDeModification = LienSGBDM.SGBDM.Replicateur.CurrentRights[(JaldaNex.CSTRights)_Rights];
			}else{}

			// Creation needs only the modification right, not a selected row.
			if(_BCreer!=null && menuItemCreate!=null)
			{
				if(AutorisationDeModification==true)
				{
					_BCreer.Enabled = true;
					menuItemCreate.Enabled=true;
				}
				else
				{
					_BCreer.Enabled = false;
					menuItemCreate.Enabled=false;
				}
			}else{}
			bool Continue = false;
			// Modify and delete need at least one row, the modification right and a valid
			// selection. Example: 3 rows, right granted and row 1 selected give true; rows present
			// but nothing selected give false.
			if(Items.Count>0 && AutorisationDeModification==true && SelectValide()==true)
			{
				Continue=true;
			}else{}

			// Subscribers of EvModificationBouton may change the enabled state computed here for
			// modify and delete.
			TemplateObjet.TemplateEventArgs<bool> args = new TemplateObjet.TemplateEventArgs<bool>(Continue);
			if(_EvModificationBouton!=null)
			{
				_EvModificationBouton(this,args);
			}
			Continue = args.Data;
			// A button is updated only once CreatePopUp has made its menu entry; before that, its
			// state is left as it is.
			if(_BModifier!=null && menuItemModifier!=null)
			{
				menuItemModifier.Enabled = Continue;
				_BModifier.Enabled = Continue;
			}else{}
			if(_BSupprimer!=null && menuItemSupprimer!=null)
			{
				menuItemSupprimer.Enabled = Continue;
				_BSupprimer.Enabled = Continue;
			}else{}

			// Continue is only ever set to true here, never reset, so select can stay enabled
			// whenever modify was enabled even without a valid selection.
			if(Items.Count>0 && Selected>=0 && Selected<Items.Count)
			{
				Continue=true;
			}else{}

			if(_BSelect!=null && menuItemSelecter!=null)
			{
				menuItemSelecter.Enabled = Continue;
				_BSelect.Enabled = Continue;
			}
			if(_EvGestionBouton!=null)
			{
				_EvGestionBouton(this,EventArgs.Empty);
			}
		}
		/// <summary>
		/// Disables creation on request. GestionBouton enables it again at its next run whenever
		/// AutorisationDeModification is true.
		/// </summary>
		protected void DisableCreer()
        {
			if(_BCreer!=null)
			{
				_BCreer.Enabled = false;
				if(menuItemCreate!=null)
				{
					menuItemCreate.Enabled=false;
				}else{}
			}else{}
		}
		/// <summary>
		/// Each menu entry forwards to its button through InvokeOnClick, so the button's own Click
		/// handlers run just as if it had been pressed.
		/// </summary>
		private void menuItemSupprimer_Click(object sender, System.EventArgs e)
		{
			if(_BSupprimer!=null)
			{
				InvokeOnClick(_BSupprimer,new EventArgs());
			}else{}
		}
		private void menuItemSelecter_Click(object sender, System.EventArgs e)
		{
			if(_BSelect!=null)
			{
				InvokeOnClick(_BSelect,new EventArgs());
			}else{}
		}
		private void menuItemCreate_Click(object sender, System.EventArgs e)
		{
			if(_BCreer!=null)
			{
				InvokeOnClick(_BCreer,new EventArgs());
			}else{}
		}
		private void menuItemModifier_Click(object sender, System.EventArgs e)
		{
			if(_BModifier!=null)
			{
				InvokeOnClick(_BModifier,new EventArgs());
			}else{}
		}
		/// <summary>
		/// A refresh from the menu also asks FinDeConstruction to focus the list once the rows are
		/// rebuilt.
		/// </summary>
		private void menuItemRefrech_Click(object sender, System.EventArgs e)
		{
			ActiveFocus = true;
			GeneListe();
		}
		/// <summary>
		/// Focuses the list, repaints it and raises Enter as if the user had entered it.
		/// </summary>
		protected void PBSelect()
		{
			Select();
			Update();
			OnEnter(new EventArgs());
		}
		/// <summary>
		/// Gives focus back to the remembered child control; it does nothing when no control was
		/// stored or when the stored control is the list itself.
		/// </summary>
		protected void PControlSelect()
		{
			if(_FocusControl!=null)
			{
				if(_FocusControl!=this)
				{
					_FocusControl.Focus();
					_FocusControl.Select();
				}else{}
			}else{}
		}
		/// <summary>
		/// Invoked on the main window from ThreadProc's finally block: it scrolls to the selected
		/// row and enables the list again.
		/// </summary>
		protected void PEnabledTrue()
		{
			EnsureVisible(Selected);
			Enabled=true;
		}
		/// <summary>
		/// Invoked on the UI thread before rows are built when _LongTime is set, which blocks input
		/// on the rows while they are being replaced.
		/// </summary>
		protected void PEnabledFalse()
		{
			Enabled=false;
		}
		/// <summary>
		/// Raises ApresConstructionListe with the current Items and logs any exception from a
		/// handler instead of letting it escape.
		/// </summary>
		protected void PApres()
		{
			try
			{
				if(_ApresConstructionListe!=null)
				{
					_ApresConstructionListe(this,new EventBrowseArgs(Items));
				}else{}
			}
			catch(Exception e){RensarenLogs.logs.AddEntry(LogType.Error,new UEG_Exception(e,50331650,new object[] {Name}));}
		}
		/// <summary>
		/// Runs one reload. It announces loading, keeps the current reference and disables the
		/// list. It then clears the totals and raises ApresGenerationList. ThreadStart and
		/// AppelTraitement fill ItemsTrie, with cancel checks between the steps, and
		/// FinDeConstruction receives the result on the UI thread. The treatment calls it on its
		/// own thread after GeneListe; GeneListeNonThread calls it inline.
		/// </summary>
		public virtual void ThreadProc(Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			try{
				try
				{
					//liste en cours de generation
					if(this._LongTime)
					{
						UIInformLoading();
					}else{}
					// Cleared at the start, so a Sortie left set by an earlier cancel does not
					// stop this run.
					Sortie = false;
					_StartThread=false;
					// Keeps the current row's reference when no reference was requested, so the
					// reload can select the same record again.
					if(Selected>=0 && Selected<Items.Count && _SelectReference==null)
					{
						_SelectReference = ChampDeReference;
					}else{}
					
					//Debut traitement de construction de la liste:
					if(Sortie==true)
					{
						return;
					}else{}

					// The loading runs on a worker thread started by GeneListe; UI changes are
					// marshalled to the main window, which is captured as _ThreadGraph in the
					// constructor.
					if(Thread.CurrentThread!=_ThreadGraph && this._LongTime==true)
					{
						ObnoTor.WindowsManager.Manager.MainWindow.Invoke(new System.Threading.ThreadStart(PEnabledFalse));
					}else{}

					//iniialisation des totaux
					lock(_TotalMonnaie)
					{
						_TotalMonnaie.Clear();
					}

					// Starts as null; either hook may set it to the item that should be selected
					// once the rows are in place.
					Listes.BListViewItem IndexDeSelection = null;
					BListViewItemCollection ItemsTrie = new BListViewItemCollection();
					if(_ApresGenerationList!=null)
				    {
					   _ApresGenerationList(this,EventArgs.Empty);
					}else{}
					// CancelCheck is expected to throw CancelException when CancelClose has
					// cancelled the treatment; that exception is swallowed below, so the load
					// simply stops.
					if(Source!=null)
					{
						Source.CancelCheck();
					}else{}
					
					// ThreadStart runs before AppelTraitement, and both write into the same
					// ItemsTrie.
					if(ThreadStart!=null)
					{
						ThreadStart(ref IndexDeSelection , ItemsTrie);
					}else{}

					if(Source!=null)
					{
						Source.CancelCheck();
					}else{}

					if(_AppelTraitement!=null)
					{
						_AppelTraitement(Source , Stats, ref IndexDeSelection , ItemsTrie);
					}else{}
				
					//A partir d'ici l'execution est pris en relai par le thread ppal.
					//les varibles ci-dessous utilisées seront détruites quand le thread sera terminé
					//elles vont donc être accédées par les commandes Invoke
			
					//suite du traitement
					if(Sortie==true)
					{
						return;
					}else{}

					// FinDeConstruction touches Items and controls, so it must run on the UI
					// thread. When ThreadProc is called directly, as GeneListeNonThread does, it
					// runs inline.
					if(Thread.CurrentThread!=_ThreadGraph)
					{
						// Invoke is synchronous, so this thread waits until FinDeConstruction has
						// finished on the main window, and ItemsTrie stays alive for the whole of
						// that call.
						ObnoTor.WindowsManager.Manager.MainWindow.Invoke( new ListeAvecBouton.ListDelegateOrder( this.FinDeConstruction),new object[]{IndexDeSelection, ItemsTrie});
					}
					else
					{
						FinDeConstruction(ref IndexDeSelection , ItemsTrie);
					}
				}
				catch(TemplateObjet.CancelException)
				{
				}
			}
			finally
			{
				// Always resets Sortie and re-enables the control, even after cancellation or an
				// early return, so the list is never left disabled.
				Sortie = false;
				//liste générée
				if(_LongTime)
				{
					UIInformLoaded();
				}else{}
				// Needed only off the UI thread; an inline run never disabled the list, and in
				// that case FinDeConstruction already sets Enabled to true.
				if(Thread.CurrentThread!=_ThreadGraph)
				{
					ObnoTor.WindowsManager.Manager.MainWindow.Invoke(new System.Threading.ThreadStart(PEnabledTrue));
				}else{}
			}
		}
        /// <summary>
        /// Body of the thread started by GeneListe. It records focus on the UI thread, then
        /// restarts the treatment unless a load is already pending. Errors are logged rather than
        /// thrown, because an exception left unhandled on this thread would end the process.
        /// </summary>
        private void PGeneListe()
        {
            try
            {
                if (!Parametre.Params.DesignMode)
                {
                    if (Thread.CurrentThread != _ThreadGraph)
                    {
                        ObnoTor.WindowsManager.Manager.MainWindow.Invoke(new System.Threading.ThreadStart(PControlfocus));
                    }
                    else
                    {
                        PControlfocus();
                    }
                    // _StartThread prevents a second Restart while one is pending; ThreadProc clears
                    // it once the treatment really starts, before it builds its SQL. Read after
                    // PControlfocus (EventAvantGesliste sets the list's SQL), the pending load reads
                    // the SQL of this request; read before, this request was dropped and its SQL lost.
                    if (_StartThread)
                    {
                        return;
                    }
                    _StartThread = true;
                    // A closed or disposed parent form aborts the reload, since the treatment is
                    // attached to that form.
                    if (_ParentForm == null || _ParentForm.IsDisposed == true)
                    {
                        return;
                    }
                    else
                    { }
                    // Restart runs ThreadProc through the treatment, attached to the parent form.
                    _Traitment.Restart(_ParentForm, -1);
                }
            }
            catch (Exception e) { RensarenLogs.logs.AddEntry(LogType.Error, new Exception(LoadResources.LoadPack.Translate("Erreur lors de la regénération du browse"), e)); }
        }
        private void PControlfocus()
        {
            // Remembers which child control had focus inside the list so PControlSelect can give
            // it back after reload; the list itself is not stored, to avoid refocusing it twice.
            if (ContainsFocus && this.AutoFocus)
            {
                ObnoTor.VForm Fm = this.FindForm() as ObnoTor.VForm;
                if (Fm != null)
                {
                    _FocusControl = Fm.GetChildFocus(this);
                    if (_FocusControl == this)
                    {
                        _FocusControl = null;
                    }
                    else
                    { }
                }
                else
                { }
            }
            else
            {
                _FocusControl = null;
            }
            // AutoFocus only affects one reload; it is always set back to true.
            this.AutoFocus = true;
            if (_EventAvantGesliste != null)
            {
                _EventAvantGesliste(this, new EventArgs());
            }
            else
            { }
        }
		/// <summary>
		/// Asynchronous reload: it records the parent form and starts a thread for PGeneListe, then
		/// returns at once, so the rows are not yet rebuilt when the call returns. Outside design
		/// mode it does nothing further once a MonoLecture list has loaded.
		/// </summary>
		public virtual void GeneListe()
		{
			this.CloseSaisieError();
			if(!Parametre.Params.DesignMode)
			{
				// With MonoLecture the list loads only once: _ControlMono is set by the first load
				// and blocks later calls until MonoLecture is assigned again.
				if(_MonoLecture==false || (_MonoLecture==true && _ControlMono==false))
				{
				// Set before the form check, so with MonoLecture a call made while the list has no
				// form still uses up the single load.
				_ControlMono=true;
				_ParentForm = this.FindForm();
				if(_ParentForm==null || _ParentForm.IsDisposed==true)
				{
					return;
				}else{}

				// Starts a plain thread whose only work is to queue the treatment; the actual
				// loading runs in ThreadProc through _Traitment.
				Thread _th= new Thread(new System.Threading.ThreadStart(this.PGeneListe));
				_th.Start();
			}
			}else{}
		}
        /// <summary>
        /// Same as GeneListe(object), except that the reload has finished when the call returns.
        /// </summary>
        public virtual void GeneListeNonThread(object ChampDeSelection)
        {
            this.CloseSaisieError();
            this.ActiveFocus = true;
            this.SelectReference = ChampDeSelection;
            this.GeneListeNonThread();
		}
        /// <summary>
        /// Runs ThreadProc on the calling thread. Called from the UI thread, the rows are built,
        /// ordered and focused before it returns, and the thread comparisons in ThreadProc take
        /// their inline branches.
        /// </summary>
        public virtual void GeneListeNonThread()
        {
            this.CloseSaisieError();
            if (!Parametre.Params.DesignMode)
            {
                if (_MonoLecture == false || (_MonoLecture == true && _ControlMono == false))
                {
                    // Inline editing is hidden during the synchronous reload and reopened on the
                    // first cell afterwards, because the rows under the editor are replaced.
                    bool visible = this.ControlSaisies.Visible;
                    if (visible == true)
                    {
                        this.ControlSaisies.SetVisibleFalse();
                    }
                    _ControlMono = true;
                    // The form is refreshed here but not tested, because this path calls
                    // ThreadProc directly and never restarts the treatment.
                    _ParentForm = this.FindForm();
                    try
                    {
                        PControlfocus();
                        // A new ProgressStats is passed, because this path does not go through
                        // Restart.
                        ThreadProc(this._Traitment, new TemplateObjet.ProgressStats());
                    }
                    catch (Exception e) { RensarenLogs.logs.AddEntry(LogType.Error, new Exception(LoadResources.LoadPack.Translate("Erreur lors de la regénération du browse"), e)); }
                    if (visible == true)
                    {
                        this.EditPremiereCase();
                    }
                }else{}
			}else{}
		}
        /// <summary>
        /// Reloads asynchronously, asks for the row with this reference to be selected, and focuses
        /// the list afterwards.
        /// </summary>
        public virtual void GeneListe(object ChampDeSelection)
		{
            this.CloseSaisieError();
            this.ActiveFocus = true;
			this.SelectReference = ChampDeSelection;
			this.GeneListe();
		}

		/// <summary>
		/// Click handler of the create button; any exception from the creation path is logged and
		/// not thrown.
		/// </summary>
		protected virtual void ClickCreation(object sender, System.EventArgs e)
		{
			try
			{
				if(_BCreer!=null)
				{
					AppelCreation(sender);
				}else{}
			}
			catch(Exception EG){RensarenLogs.logs.AddEntry(LogType.Error,EG);}

		}

		/// <summary>
		/// Raises EventCreation, then, unless it was cancelled or no form type is set, builds the
		/// entry window from TypeFormSaisie. It hooks the window's reactivation and loads the
		/// window empty, with a "" reference, for a new record.
		/// </summary>
		public void AppelCreation(object sender)
		{
			BrowseEventDataArgs args = new BrowseEventDataArgs(false , "");
			if(_EventCreation!=null){_EventCreation(sender,args);}else{}
			if(args.Cancel==false && _TypeFormSaisie !=null)
			{
				try
				{
					// as yields null when the type does not implement IBrowseRecordFormTemplate;
					// the next call then throws, and the catch logs the error.
					IBrowseRecordFormTemplate RecF = System.Activator.CreateInstance(_TypeFormSaisie) as IBrowseRecordFormTemplate;
					ObnoTor.VForm myBox = RecF.CreateRecordWindow(this.FindForm());

					myBox.Owner = this.FindForm();
					// The ApresParentReactive handler decides what follows once the window hands
					// control back: a reload, another creation window, or nothing.
					myBox.ApresParentReactive += new EventHandler(myBox_ApresParentReactivecreation);
					if(_EventApresCreation!=null){_EventApresCreation(this,new EventRecord(RecF));}else{}
					if(args.BrowseContext!=null){RecF.SetBrowseContext(args.BrowseContext);}else{}
					RecF.LoadData("");
                    // Cleared for each plain creation, so cancelling this single window only
                    // refocuses the list.
                    _FlagBuild = false;
				}
				catch(Exception EG){RensarenLogs.logs.AddEntry(LogType.Error,new UEG_Exception(EG,33554454));}
			}else{}
		}
        /// <summary>
        /// Runs when a creation window hands control back. Validated and not asking to be recalled:
        /// the list reloads on the new record. Validated and asking again: another creation window
        /// opens with SetAgainFlag. Not validated: the list reloads only when an earlier window of
        /// the chain saved a record.
        /// </summary>
        private void myBox_ApresParentReactivecreation(object sender, System.EventArgs e)
        {
            try
            {
                // sender must be the window's container; any other sender makes the cast throw,
                // and the outer catch logs it.
                IBrowseRecordFormTemplate rect = ((IBrowseRecordFormTemplateContainer)sender).GetContain();
                if (rect.GetIfRecordValidated())
                {
                    if (rect.GetIfWantToBeRecalled() == false)
                    {
                        if (_EventApresValidation != null) { _EventApresValidation(this, new System.ComponentModel.HandledEventArgs()); } else { }
                        this.ActiveFocus = true;
                        GeneListe(rect.GetActiveReference());
                    }
                    else
                    {
                        // With "create again" the reference of the record just saved is kept in
                        // _RefBuild, and _FlagBuild is set once the next window opens, so
                        // cancelling a later window still reloads the list on that saved record.
                        _RefBuild = rect.GetActiveReference();
                        BrowseEventDataArgs args = new BrowseEventDataArgs(false, "");
                        // EventCreation is raised again for each window of the chain, with the
                        // closing window as sender instead of the button.
                        if (_EventCreation != null) { _EventCreation(sender, args); } else { }
                        if (args.Cancel == false && _TypeFormSaisie != null)
                        {
                            try
                            {
                                IBrowseRecordFormTemplate RecF = System.Activator.CreateInstance(_TypeFormSaisie) as IBrowseRecordFormTemplate;
                                ObnoTor.VForm myBox = RecF.CreateRecordWindow(this.FindForm());

                                myBox.Owner = this.FindForm();
                                myBox.ApresParentReactive += new EventHandler(myBox_ApresParentReactivecreation);
                                if (_EventApresCreation != null) { _EventApresCreation(this, new EventRecord(RecF)); } else { }
                                if (args.BrowseContext != null) { RecF.SetBrowseContext(args.BrowseContext); } else { }
                                RecF.SetAgainFlag(true);
                                RecF.LoadData("");
                                _FlagBuild = true;
                            }
                            catch (Exception EG) { RensarenLogs.logs.AddEntry(LogType.Error, new UEG_Exception(EG, 33554454)); }
                        }
                        else
                        { }
                    }
                }
                else
                {
                    // Only reached when the window was not validated; _FlagBuild set means an
                    // earlier window in this create-again chain did save a record.
                    if (_FlagBuild == true)
                    {
                        if (_EventApresValidation != null) { _EventApresValidation(this, new System.ComponentModel.HandledEventArgs()); } else { }
                        this.ActiveFocus = true;
                        GeneListe(_RefBuild);
                    }
                    else
                    {
                        // Nothing was saved, so there is no reload; the list only takes focus
                        // again and repaints.
                        this.Select();
                        this.Refresh();
                    }
                }
            }
            catch (Exception EG) { RensarenLogs.logs.AddEntry(LogType.Error, EG); }
        }
        /// <summary>
        /// Hook for derived lists: returning false blocks both modify and delete clicks, whatever
        /// the state of their buttons.
        /// </summary>
        protected virtual bool IsReference() { return true; }
		/// <summary>
		/// Opens the modification window for the selected row or, with MultiSelect, for each
		/// selected row in turn. It recurses past rows that EventCanModif refuses and leaves the
		/// remaining rows to myBox_ApresParentReactive.
		/// </summary>
		protected virtual void ClickModification(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing happens without a selected row inside the current rows, or when
				// IsReference returns false.
				if(_BModifier!=null && this.Items.Count>0 && this.Selected>=0 && this.Selected<Items.Count && IsReference() == true)
				{
					try
					{
						// The quarantine flag is stored in the second hidden cell (index
						// Columns.Count+1); any value other than "0" blocks modification. A row
						// without that cell throws, and the empty catch lets modification go
						// ahead.
						if(Quarantaine==true && Convert.ToString(Items[Selected].data[Columns.Count+1].donnee)!="0")
						{
							MessageBox.Show(this.FindForm(),LoadResources.LoadPack.Translate("Il n'est pas possible de modifier des données en quarantaine"),LoadResources.LoadPack.Translate("Demande impossible"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
							return;
						}else{}
					}
					catch{}
					// _TempsListeMulti holds the rows still to edit in a multi-row modification.
					// It is built once per button press, because the modify button also runs
					// _BModifier_Click to reset it, and is consumed by the recursive calls below.
					if(_TempsListeMulti==null)
						{
						_TempsListeMulti = GetMultiSelect();
					}else{}
					// In multi-select mode the first pending row becomes the current one; the move
					// goes through the field _Selected, not the Selected property.
					if(_TempsListeMulti.Count!=0 && _MultiSelect==true)
					{
						this._Selected=Items.IndexOf(_TempsListeMulti[0]);
					}else{}
					if(_EventCanModif!=null)
					{
						EventCanModifEventArgs ARG_Event=new EventCanModifEventArgs();
						// Ligne holds the index after the move above, which is the row that would
						// be edited.
						ARG_Event.Ligne=_Selected;
						_EventCanModif(this,ARG_Event);
						if(ARG_Event.CanModify==false)
						{
							// A row refused by EventCanModif is dropped and the next remaining row
							// is tried recursively; when none is left the pending list is cleared
							// and no window opens.
							_TempsListeMulti.Remove(Items[_Selected]);
							
							if(_TempsListeMulti.Count>0)
							{
								this._Selected=Items.IndexOf(_TempsListeMulti[0]);
								ClickModification(this,e);
							}
							else
							{
								_TempsListeMulti=null;
							}
							return;
						}else{}
					}else{}
					// The reference is taken after the multi-selection loop may have moved
					// _Selected, so the window opens on the row currently being processed.
					SelectReference = ChampDeReference;

                    // Example: with rows A and B selected, the first window opens on A,
                    // ChampsDeReference holds both references, and SetAgainFlag is set because two
                    // rows are pending.
                    BrowseEventDataArgs args = new BrowseEventDataArgs(false, ChampsDeReference);
                    if (_EventModification != null) { _EventModification(sender, args); } else { }
                    if (args.Cancel == false && _TypeFormSaisie != null)
                    {
                        try
                        {
                            IBrowseRecordFormTemplate RecF = System.Activator.CreateInstance(_TypeFormSaisie) as IBrowseRecordFormTemplate;
                            ObnoTor.VForm myBox = RecF.CreateRecordWindow(this.FindForm());

                            myBox.Owner = this.FindForm();
                            myBox.ApresParentReactive += new EventHandler(myBox_ApresParentReactive);
                            if (_EventApresModification != null) { _EventApresModification(this, new EventRecord(RecF)); } else { }
                            if (args.BrowseContext != null) { RecF.SetBrowseContext(args.BrowseContext); } else { }
                            // Asks the entry window to be recalled while more selected rows
                            // remain, so myBox_ApresParentReactive can chain to the next row.
                            if (_TempsListeMulti.Count > 1 && _MultiSelect == true)
                            {
                                RecF.SetAgainFlag(true);
                            }
                            else
                            { }
                            RecF.LoadData(this.SelectReference);
                        }
                        catch (Exception EG)
                        {
                            // Any failure ends the chain, so the next press starts again from the
                            // current selection.
                            _TempsListeMulti = null;
                            RensarenLogs.logs.AddEntry(LogType.Error, new UEG_Exception(EG, 33554455));
                        }
                    }
                    else
                    {
                        _TempsListeMulti = null;
                    }
                }
                else
                { }
            }
            catch (Exception EG) { _TempsListeMulti = null; RensarenLogs.logs.AddEntry(LogType.Error, EG); }

		}

		/// <summary>
		/// Runs when a modification window hands control back. It either ends the chain, reloading
		/// if anything was validated, or removes the finished row and opens the next. Example: A
		/// and B pending, the window on A validated and asking to be recalled: _ValideModif is set,
		/// A is removed and ClickModification opens B. If the window on B does not ask to be
		/// recalled, the chain ends and the list reloads on B's reference.
		/// </summary>
		private void myBox_ApresParentReactive(object sender, System.EventArgs e)
		{
			try
			{
                IBrowseRecordFormTemplate rect = ((IBrowseRecordFormTemplateContainer)sender).GetContain();
                // Ends the chain when the window does not ask to be recalled, when single
                // selection is active, or when the pending list is empty; otherwise it moves on to
                // the next selected row.
                if ((!rect.GetIfWantToBeRecalled()) || (_MultiSelect == false) || (_TempsListeMulti != null && (int)_TempsListeMulti.Count == 0))
                {
                    // _ValideModif remembers that an earlier window in the chain was validated, so
                    // the list is reloaded even if the last window was cancelled.
                    if (rect.GetIfRecordValidated() | this._ValideModif)
                    {
                        if (_EventApresValidation != null) { _EventApresValidation(this, new System.ComponentModel.HandledEventArgs()); } else { }
                        this.ActiveFocus = true;
                        // The reload selects the reference of the record edited last, not that of
                        // the first row of the chain.
                        GeneListe(rect.GetActiveReference());
                    }
                    else
                    {
                        this.Select();
                        this.Refresh();
                    }
                    this._ValideModif = false;
                    _TempsListeMulti = null;
                    this.AnnounceNewSelection();
                }
                else
                {
                    if (rect.GetIfRecordValidated() == true)
                    {
                        this._ValideModif = true;
                    }
                    else
                    { }
                    if (_TempsListeMulti != null)
                    {
                        _TempsListeMulti.Remove(Items[_Selected]);
                    }
                    else
                    { }
                    if (_TempsListeMulti != null && _TempsListeMulti.Count > 0)
                    {
                        this._Selected = Items.IndexOf(_TempsListeMulti[0]);
                        ClickModification(this, e);
                    }
                    else
                    {
                        if (rect.GetIfRecordValidated() | this._ValideModif)
                        {
                            if (_EventApresValidation != null) { _EventApresValidation(this, new System.ComponentModel.HandledEventArgs()); } else { }
                            this.ActiveFocus = true;
                            GeneListe(rect.GetActiveReference());
                        }
                        else
                        {
                            this.Select();
                            this.Refresh();
                        }
                        this._ValideModif = false;
                        _TempsListeMulti = null;
                        this.AnnounceNewSelection();
                    }
                }
            }
			catch(Exception EG)
			{
                _TempsListeMulti = null;
				RensarenLogs.logs.AddEntry(LogType.Error,EG);
			}
		}
/// <summary>
/// Checks EvAvantDemandeSuppression, confirms with a Yes/No dialog whose default answer is No, then
/// gives every selected row's reference and quarantine value to the form type's DeleteRecord.
/// DeleteRecord calls RefreshAfterDelete when it finishes.
/// </summary>
protected virtual void ClickSuppression(object sender, System.EventArgs e)
{
	try
	{
		if(_BSupprimer!=null && this.Items.Count>0 && this.Selected>=0 && this.Selected<Items.Count && IsReference() == true)
		{
			System.ComponentModel.CancelEventArgs annulation=new CancelEventArgs();
            if (_EvAvantDemandeSuppression != null) { _EvAvantDemandeSuppression(this, annulation);}else{}
			if(annulation.Cancel==true){return;}else{}
			//nb enregistrements:
			List<BListViewItem> ListItemCollection=this.GetMultiSelect();
			string msgbox = MessageSuppression(ListItemCollection.Count > 1);
			if(MessageBox.Show(this.FindForm() , msgbox , LoadResources.LoadPack.Translate("Attention") ,MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation ,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				object[] Tableau_All_Reference=new object[ListItemCollection.Count];
				object[] Tableau_All_ReferenceQuarantaine=new object[ListItemCollection.Count];

				for (int i=0 ; i<ListItemCollection.Count ; i++)
                {
                    Items.IndexOf(ListItemCollection[i]);
                    Tableau_All_Reference[i]=GetChampDeReference(ListItemCollection[i]);
					Tableau_All_ReferenceQuarantaine[i]=ChampDeQuarantaine(ListItemCollection[i]);
				}

				// Deletion passes, per selected row, both its reference and its quarantine value;
				// RefreshAfterDelete is called back when the deletion finishes.
				BrowseEventDataArgs args = new BrowseEventDataArgs(false , Tableau_All_Reference , Tableau_All_ReferenceQuarantaine);
				if(_EventSuppression!=null){_EventSuppression(sender,args);}else{}
				if(args.Cancel==false && _TypeFormSaisie != null)
				{
					try
					{
						IBrowseRecordFormTemplate Recf = System.Activator.CreateInstance(_TypeFormSaisie) as IBrowseRecordFormTemplate;
						ObnoTor.VForm myBox = Recf.CreateRecordWindow(this.FindForm());

						// Unlike creation and modification, a null window is accepted here,
						// because DeleteRecord is called on the template rather than on the
						// window.
						if(myBox!=null){myBox.Owner = this.FindForm();}else{}
						if(_EventApresSuppression!=null){_EventApresSuppression(this,new EventRecord(Recf));}else{}
						if(args.BrowseContext!=null){Recf.SetBrowseContext(args.BrowseContext);}else{}
						Recf.DeleteRecord(Tableau_All_Reference , Tableau_All_ReferenceQuarantaine , new EventHandler(RefreshAfterDelete));
					}
					catch(SystemException EG){RensarenLogs.logs.AddEntry(LogType.Error,new UEG_Exception(EG,33554456));}
				}else{}
			}
			else
			{
				// Answering No only gives focus back to the list.
				Select();
			}
		}else{}
	}
	catch(Exception EG){ RensarenLogs.logs.AddEntry(LogType.Error,EG);}
}
/// <summary>
/// Callback handed to DeleteRecord; it does not read its Source and args parameters. It raises
/// EventApresValidation, then starts an asynchronous reload with focus, aimed at a neighbour of the
/// deleted row.
/// </summary>
public virtual void RefreshAfterDelete(object Source, EventArgs args)
{
    if (_EventApresValidation != null) { _EventApresValidation(this, new System.ComponentModel.HandledEventArgs()); } else { }
	// Picks a neighbour of the deleted row to reselect after reload: the previous row when the
	// last row was deleted, otherwise the next. Example: 5 rows, row 4 deleted gives 3; row 2
	// deleted gives 3. With the first and only row deleted, pos becomes -1 and retourneRef returns
	// "".
	int pos = Selected;
	if(Selected == (Items.Count-1))
	{
		pos--;
	}
	else
	{
		pos++;
	}
	// Clears the index so the reload selects by reference rather than by the position of the
	// deleted row.
	_Selected = -1;
	this.ActiveFocus = true;
	GeneListe(retourneRef(pos));
}
/// <summary>
/// The index must be below Items.Count; only the lower bound and a non-empty list are tested.
/// RefreshAfterDelete passes only indexes inside the current rows or -1.
/// </summary>
protected object retourneRef(int index)
{
	if(Items.Count>0 && index>=0)
	{
		if(Items[index].data.Length > Columns.Count)
		{
			object obj = Items[index].data[Columns.Count].donnee;
			// Value-type references are returned as strings, matching the string form used by
			// ChampsDeReference for single selection, so the reload can look the row up again.
			// Returns "" when the index is out of range or the row has no reference cell.
			if(obj.GetType().IsValueType)
			{
				return obj.ToString();
			}
			else
			{
				return obj;
			}
		}
		else
		{
			return "";
		}
	}
	else
	{
		return "";
	}
}

/// <summary>
/// Handler of the select button; the select menu entry and a double-click also lead here through
/// the button.
/// </summary>
protected virtual void ClickSelection(object sender, System.EventArgs e)
{
	try
	{
					
		// Selection requires an EventSelection subscriber; the host form closes only when the
		// handler does not cancel.
		if(this._EventSelection!=null && _BSelect!=null && Items.Count>0 && this.Selected>=0 && this.Selected<Items.Count)
		{
			BrowseEventDataArgs args = new BrowseEventDataArgs(false , ChampsDeReference);
			if(_EventSelection!=null){_EventSelection(sender,args);}else{}
			if(args.Cancel==false && this.FindForm()!=null)
			{
				this.FindForm().Close();
			}else{}
		}else{}
				
	}
	catch(Exception EG){RensarenLogs.logs.AddEntry(LogType.Error,EG);}
}
/// <summary>
/// Override to change the confirmation text; ClickSuppression shows the returned string unchanged
/// in its Yes/No dialog.
/// </summary>
protected virtual string MessageSuppression(bool Multi)
{
    if (Multi)
    {
        return LoadResources.LoadPack.Translate("[Attention multi-suppression demandée]\nVous allez supprimer des enregistrements. Souhaitez-vous continuer?");
    }
    else
    {
        return  LoadResources.LoadPack.Translate("Vous allez supprimer un enregistrement. Souhaitez-vous continuer?");
    }
}

/// <summary>
/// Builds the 12x16, 32-bit header image list with white as its transparent colour and the two row
/// styles, and subscribes the list's own header click, column move, selection, double-click and key
/// events.
/// </summary>
private void InitializeComponent()
{
    this.components = new System.ComponentModel.Container();
    this.EnteteList = new System.Windows.Forms.ImageList(this.components);
    this.StyleNormal = new Listes.BStyle();
    this.StyleQuarantaineNormal = new Listes.BStyle();
    this.SuspendLayout();

    this.EnteteList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
    this.EnteteList.ImageSize = new System.Drawing.Size(12, 16);
    this.EnteteList.TransparentColor = System.Drawing.Color.White;
    this.StyleNormal.BackColor = System.Drawing.Color.White;
    this.StyleNormal.CadreColor = System.Drawing.Color.Black;
    this.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.StyleNormal.ForeColor = System.Drawing.SystemColors.ControlText;
    this.StyleNormal.IconPackImg = null;
    this.StyleNormal.IconSize = 32;
    this.StyleNormal.SelectBackColor = System.Drawing.SystemColors.Highlight;
    this.StyleNormal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.StyleNormal.SelectForeColor = System.Drawing.SystemColors.ControlText;
    this.StyleQuarantaineNormal.BackColor = System.Drawing.Color.GhostWhite;
    this.StyleQuarantaineNormal.CadreColor = System.Drawing.Color.Black;
    this.StyleQuarantaineNormal.EcritureStyleDefaut = false;
    this.StyleQuarantaineNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.StyleQuarantaineNormal.ForeColor = System.Drawing.SystemColors.ControlText;
    this.StyleQuarantaineNormal.IconPackImg = null;
    this.StyleQuarantaineNormal.IconSize = 32;
    this.StyleQuarantaineNormal.SelectBackColor = System.Drawing.SystemColors.Highlight;
    this.StyleQuarantaineNormal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.StyleQuarantaineNormal.SelectForeColor = System.Drawing.SystemColors.ControlText;
    this.StyleCase.AddRange(new Listes.BStyle[] {
            this.StyleNormal,
            this.StyleQuarantaineNormal});
    this.HeaderClickColumn += new Listes.BListView.PHeaderClickColumn(this.ListeAvecBouton_HeaderClickColumn);
    this.ChangeColonneDePlace += new Listes.BListView.PChangeColonneDePlace(this.ListeAvecBouton_ChangeColonneDePlace);
    this.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.ListeAvecBouton_SelectedIndexChanged);
    this.DoubleClick += new System.EventHandler(this.ListeAvecBouton_DoubleClick);
    this.KeyUp += new KeyEventHandler(ListeAvecBouton_KeyUp);
    this.ResumeLayout(false);
}
/// <summary>
/// After the base load, it shows sort arrows through EnteteList and, when ActiveLecture is set,
/// starts the first asynchronous load with focus.
/// </summary>
protected override void VBrowse_Load(object sender, EventArgs e)
{
    base.VBrowse_Load(sender, e);
    this.HeaderImageList = this.EnteteList;
    if (this._ActiveLecture && !Parametre.Params.DesignMode)
    {
        this.ActiveFocus = true;
        GeneListe();
    }
}
/// <summary>
/// In design mode neither CloseBrowse nor the base close handler runs.
/// </summary>
protected override void VBrowse_Closed(object sender, EventArgs e)
{
    if (!Parametre.Params.DesignMode)
    {
        CloseBrowse(sender, e);
    }
}
protected virtual void CloseBrowse(object sender, EventArgs e)
{
    if (this._Traitment != null)
    {
        // Cancels any running load before dropping handlers and the treatment; after this,
        // GeneListe must not be called, since _Traitment is null.
        CancelClose();
        this._EventCreation = null;
        this._EventModification = null;
        this._EventSuppression = null;
        this._EventSelection = null;
        this._Traitment = null;
        this._ParentForm = null;
    }
    // The base handler runs even when the treatment was already gone, so a repeated close still
    // reaches it.
    base.VBrowse_Closed(sender, e);
}

private void ListeAvecBouton_HeaderClickColumn(object sender, int Index)
{
    if (this.Columns[Index].AutoTrie == true)
    {
        // Header image index cycles -1 (unsorted), 0 (down arrow), 1 (up arrow), then back to -1,
        // matching the order the two arrows were added to EnteteList.
        int ToDo = Columns[Index].ImageIndex + 1;
        if (ToDo > 1)
        {
            ToDo = -1;
        }
        Columns[Index].ImageIndex = ToDo;
        Listes.BListViewItem sel = null;
        if (this.Selected >= 0 && this.Selected < this.Items.Count)
        {
            sel = this.Items[this.Selected];
        }
        // The header icon changes in every case, but the rows are sorted only when DoitOnTrier
        // agrees.
        if (this.DoitOnTrier() == true)
        {
            System.Collections.IComparer MyComp = new Listes.BListView.myReverserClass(this);
            Items.Sort(MyComp);
        }
        // The selected row object is kept across the sort so the selection follows the record, not
        // the position.
        if (sel != null)
        {
            this.Selected = this.Items.IndexOf(sel);
        }
    }
}

/// <summary>
/// A moved column that is not sorted returns at once. Only moving a sorted column can change the
/// order of sort keys, and the items are sorted again only when the recorded order actually
/// differs.
/// </summary>
private void ListeAvecBouton_ChangeColonneDePlace(object sender, Listes.EventArgsColonneChange e)
{
    if (Columns[e.Colonne].ImageIndex != -1)
    {
        bool Trie = false;
        int Index = 0;

        if (Columns.Count > 0)
        {
            // _Sauvlistorder holds the indexes of sorted columns in display order, padded with 0.
            // A re-sort happens only when that order changes; example: sorted columns {2,5}
            // becoming {5,2} triggers it.
            if (_Sauvlistorder == null || _Sauvlistorder.Length != Columns.Count)
            {
                _Sauvlistorder = new int[Columns.Count];
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                Listes.BColumnHeader C = Columns[i];
                if (C.ImageIndex != -1)
                {
                    if (_Sauvlistorder[Index] != C.Index)
                    {
                        Trie = true;
                    }
                    _Sauvlistorder[Index] = C.Index;
                    Index++;
                }
            }
            for (; Index < Columns.Count; Index++)
            {
                _Sauvlistorder[Index] = 0;
            }
        }
        if (Trie && this.DoitOnTrier() == true)
        {
            System.Collections.IComparer MyComp = new Listes.BListView.myReverserClass(this);
            Items.Sort(MyComp);
        }
    }
}

/// <summary>
/// Nothing happens while _BMouseEnter is true. The buttons' Enabled states come from GestionBouton,
/// so a double-click follows the same rules as the buttons do.
/// </summary>
private void ListeAvecBouton_DoubleClick(object sender, System.EventArgs e)
{
	// A double-click picks the record when selection is enabled, otherwise opens it for
	// modification.
	if(_BMouseEnter==false)
	{
		if(_BSelect!=null)
		{
			if(_BSelect.Enabled==true)
			{
				// Select has priority when it is enabled; modify is the fallback, whether or not a
				// select button exists.
				_BSelect.PerformClick();
			}
			else if(_BModifier!=null && _BModifier.Enabled==true)
			{
				_BModifier.PerformClick();
			}
		}
		else if(_BModifier!=null && _BModifier.Enabled==true)
		{
			_BModifier.PerformClick();
		}	
	}
}

/// <summary>
/// Refreshes the buttons. When the total line is shown, it then sets each auto-totalled money
/// column's total cell to the selected row's currency total. Finally it updates the column
/// tooltips. Example: totals {EUR: 15, USD: 3} with a USD row selected show 3 USD on the total
/// line.
/// </summary>
private void ListeAvecBouton_SelectedIndexChanged(object sender, System.EventArgs e)
{
    GestionBouton();
    if (LigneTotal)
    {
        if (SelectValide())
        {
            foreach (Listes.BColumnHeader col in _Columns)
            {
                if (col.FormatChamp == Listes.ColumnCasing.ProcMonnaies && col.AutoTotal == true)
                {
                    lock (_TotalMonnaie)
                    {
                        // Shows, on the total line, the running total for the selected row's
                        // currency only; the tooltip lists every currency when there is more than
                        // one.
                        object[] Col = (object[])_Items[this._Selected].data[col.Index].donnee;
                        if (_TotalMonnaie.ContainsKey(col.Index) == true)
                        {
                            if (_TotalMonnaie[col.Index].ContainsKey((string)Col[1]) == true)
                            {
                                donneeTotal.data[col.Index].Donnee = new object[] { _TotalMonnaie[col.Index][(string)Col[1]], Col[1] };
                            }
                            else
                            {
                                // A currency missing from the totals shows 0 in that currency
                                // rather than leaving the cell empty.
                                donneeTotal.data[col.Index].Donnee = new object[] { (decimal)0, Col[1] };
                            }
                        }
                        else
                        {
                            donneeTotal.data[col.Index].Donnee = new object[] { (decimal)0, Col[1] };
                        }
                        CalculToolTipMonnaies(col);
                    }
                }
            }
        }
        else
        {
            foreach (Listes.BColumnHeader col in _Columns)
            {
                if (col.FormatChamp == Listes.ColumnCasing.ProcMonnaies)
                {
                    // Without a valid selection no currency is known, so every money total cell is
                    // blanked.
                    donneeTotal.data[col.Index].Donnee = null;
                    lock (_TotalMonnaie)
                    {
                        CalculToolTipMonnaies(col);
                    }
                }
            }
        }
    }
    AffecteToolTipMacroColonne();
}
/// <summary>
/// Builds one formatted line per currency, joined by newlines, using PPrix with the current user's
/// settings; for example, {EUR: 15, USD: 3} gives two lines. The caller must hold the _TotalMonnaie
/// lock, as both call sites do.
/// </summary>
private void CalculToolTipMonnaies(Listes.BColumnHeader b)
{
    StringBuilder sb = new StringBuilder();
    // The tooltip is left empty when a column holds a single currency, because the total cell
    // already shows it.
    if (_TotalMonnaie.ContainsKey(b.Index) == true && _TotalMonnaie[b.Index].Count >1)
    {
        foreach (KeyValuePair<string, decimal> de in _TotalMonnaie[b.Index])
        {
            if (sb.Length > 0)
            {
                sb.Append("\n");
            }
            else { }
            sb.Append(RepCommon.ProcedureFormatage.PPrix(Parametre.CurrentUser.Params, de.Value, de.Key));
        }
    }
    else
    { }
    b.IInfoToolTip = sb.ToString();
}
/// <summary>
/// UI-thread end of a reload. It orders ItemsTrie into the list through OrderList, raises
/// ApresConstructionListe and clears the requested reference. It then refreshes the buttons,
/// scrolls to the selection, enables the list, focuses it when asked, restores the focused child
/// control and announces the selection.
/// </summary>
public virtual void FinDeConstruction(ref Listes.BListViewItem IndexDeSelection , BListViewItemCollection ItemsTrie)
{
	try
	{
		// With no columns nothing is ordered, and the buttons and focus are left as they were.
		if(this.Columns==null)
		{
			return;
		}else{}
		OrderList(ref IndexDeSelection, ItemsTrie , false);
		//envoi evenement apres //
		try
		{
			if(_ApresConstructionListe!=null)
			{
				_ApresConstructionListe(this,new EventBrowseArgs(Items));
			}else{}
		}
		catch(Exception e){RensarenLogs.logs.AddEntry(LogType.Error,new UEG_Exception(e,50331650,new object[] {Name}));}
				 
								
		// Clears the requested reference so the next reload keeps the current selection unless a
		// new reference is given.
		this._SelectReference="";
		GestionBouton();
		EnsureVisible(Selected);
		Enabled=true;
		// Focus is taken only when the reload was requested with ActiveFocus; the flag is consumed
		// here.
		if(_ActiveFocus==true)
		{
			ActiveFocus=false;
			Select();
			Update();
			this.OnEnter(new EventArgs());
		}else{}
		// Runs after the list itself may have taken focus, so a remembered child control ends up
		// with the focus.
		PControlSelect();
		AnnounceNewSelection();
	}
	catch(Exception EG)
	{
		RensarenLogs.logs.AddEntry(LogType.Error,new UEG_Exception(EG,16777345));
	}
}
/// <summary>
/// Copies each button's enabled state onto its menu entry each time the popup opens, so changes
/// made directly on the buttons since the last GestionBouton are shown.
/// </summary>
protected override void MBrowse_Popup()
{
	base.MBrowse_Popup();
	if(this.menuItemCreate!=null && _BCreer!=null)
	{
		this.menuItemCreate.Enabled = _BCreer.Enabled;
	}else{}
	if(this.menuItemModifier!=null && _BModifier!=null)
	{
		this.menuItemModifier.Enabled = _BModifier.Enabled;
	}else{}
	if(this.menuItemSelecter!=null && _BSelect!=null)
	{
		this.menuItemSelecter.Enabled = _BSelect.Enabled;
	}else{}
	if(this.menuItemSupprimer!=null && _BSupprimer!=null)
	{
		this.menuItemSupprimer.Enabled = _BSupprimer.Enabled;
	}else{}
}
/// <summary>
/// Toggles the row's quarantine flag between "0" and "1", sets each visible cell's Apparence to
/// match (1 in quarantine, 0 otherwise), then repaints. It does nothing when Quarantaine is off or
/// the row has no flag cell.
/// </summary>
public void InverseQuarantaine(int Index)
{
	if(Items.Count>0 && Index>=0 && Quarantaine==true && Items[Index].data.Length>Columns.Count + 1)
	{
		// Only the exact text "0", after trimming, counts as not quarantined; any other text
		// switches back to "0".
		if(Items[Index].data[Columns.Count+1].Text.Trim()=="0")
		{
			Items[Index].data[Columns.Count+1].Text="1";
			for(int i=0; i<Columns.Count; i++)
			{
				Items[Index].data[i].Apparence=1;
			}
		}
		else
		{
			Items[Index].data[Columns.Count+1].Text="0";
			for(int i=0; i<Columns.Count; i++)
			{
				Items[Index].data[i].Apparence=0;
			}
		}
		Invalidate();
	}else{}
}
/// <summary>
/// Sortie is set before the cancel, so ThreadProc stops at its next Sortie test even where it
/// reaches no CancelCheck.
/// </summary>
protected virtual void CancelClose()
{
	if(!Parametre.Params.DesignMode)
	{
		Sortie = true;
		_Traitment.Cancel();
	}else{}
}
/// <summary>
/// Linear search from the top that returns the first row whose reference equals No_Interne, or -1
/// when no row matches.
/// </summary>
public int IndexReference(string No_Interne)
{
	for(int i=0;i<Items.Count;i++)
	{
		// The cast assumes reference values are strings; a non-string reference throws
		// InvalidCastException rather than being skipped.
		if(No_Interne == (string)GetChampDeReference(i))
		{
			return i;
		
		}
	}
	return -1;
}
/// <summary>
/// Selects by reference; an unknown reference assigns -1 to Selected.
/// </summary>
public void SetSelected(string No_Interne)
{
	Selected = IndexReference(No_Interne);
}
/// <summary>
/// Follows the same selection rules as ChampsDeReference, but converts each reference to a string
/// in both modes.
/// </summary>
public string[] GetSelectedNoInterne()
{
	string[] ret=null;

	if(_MultiSelect==true)
	{
		List<BListViewItem> ListItems=GetMultiSelect();
		ret=new string[ListItems.Count];
		int IndexRet=0;

		foreach(Listes.BListViewItem item in ListItems)
		{
			ret[IndexRet++]=item.data[Columns.Count].donnee.ToString();
		}
	}
	else if(_Selected>=0 && _Selected<Items.Count)
	{
		ret=new string[] {Items[_Selected].data[Columns.Count].donnee.ToString() };
	}
	else
	{
		ret=new string[]{};
	}

	return ret;
}
/// <summary>
/// ColIndex must name a cell present on every selected row; Convert.ToString turns a null value
/// into an empty string.
/// </summary>
public string[] GetSelectedColumnStringValue(int ColIndex)
{
	string[] ret=null;

	if(_MultiSelect==true)
	{
		List<BListViewItem> ListItems=GetMultiSelect();
		ret=new string[ListItems.Count];
		int IndexRet=0;

		foreach(Listes.BListViewItem item in ListItems)
		{
			ret[IndexRet++]=Convert.ToString(item.data[ColIndex].donnee);
		}
	}
	else if(_Selected>=0 && _Selected<Items.Count)
	{
		ret=new string[] {Convert.ToString(Items[_Selected].data[ColIndex].donnee) };
	}
	else
	{
		ret=new string[]{};
	}

	return ret;
}
public object[] GetSelectedColumnValue(int ColIndex)
{
	object[] ret=null;

	if(_MultiSelect==true)
	{
		List<BListViewItem> ListItems=GetMultiSelect();
		ret=new object[ListItems.Count];
		int IndexRet=0;

		foreach(Listes.BListViewItem item in ListItems)
		{
			ret[IndexRet++]=item.data[ColIndex].donnee;
		}
	}
	else if(_Selected>=0 && _Selected<Items.Count)
	{
		ret=new object[] { Items[_Selected].data[ColIndex].donnee };
	}
	else
	{
		ret=new object[]{};
	}

	return ret;
}
/// <summary>
/// Lets derived lists raise AppelTraitement with their own collection; inside this method the Items
/// parameter hides the control's Items property.
/// </summary>
protected void OnAppelTraitement(DesignProgress.Traitment Source , TemplateObjet.ProgressStats Stats, ref Listes.BListViewItem IndexDeSelection , BListViewItemCollection Items)
{
	if(this._AppelTraitement!=null)
	{
		_AppelTraitement(Source , Stats, ref IndexDeSelection , Items);
	}else{}
}
/// <summary>
/// Marks the single MonoLecture load as done without loading, so later GeneListe calls are ignored
/// while MonoLecture stays set.
/// </summary>
public void ControlMono()
{
	_ControlMono=true;
}
/// <summary>
/// Template for one grid-size column: the user's theme fonts when they are set, the default width,
/// ProcGT format, no automatic sort and no style.
/// </summary>
public BColumnHeader CreateColTaille()
{
	BColumnHeader NewCol = new Listes.BColumnHeader();
    if (Parametre.CurrentUser.Params.Theme.ParamsFontEntete != null)
    {
        NewCol.Font = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontEntete, FontStyle.Regular);
    }
    if (Parametre.CurrentUser.Params.Theme.ParamsFontLigne != null)
    {
        NewCol.ColFont = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, FontStyle.Regular);
    }
	NewCol.Text="";
	NewCol.Width=Parametre.CurrentUser.Params.Comportement.TailleDefaut;
	NewCol.FormatChamp = Listes.ColumnCasing.ProcGT;
	if(NewCol.FormatChamp==Listes.ColumnCasing.Entier || NewCol.FormatChamp==Listes.ColumnCasing.Numeric || NewCol.FormatChamp==Listes.ColumnCasing.Entier0 || NewCol.FormatChamp==Listes.ColumnCasing.Numeric0 || NewCol.FormatChamp==Listes.ColumnCasing.Monetaire || NewCol.FormatChamp==Listes.ColumnCasing.ProcMonnaies)
	{
		NewCol.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
	}
	else
	{
		NewCol.ColAlign = System.Drawing.ContentAlignment.MiddleLeft;
	}
	NewCol.procStyle = null;
	NewCol.AutoTrie = false;
	return NewCol;
}
public BColumnHeader[] ColonnesDeGrille()
{
    return ColonnesDeGrille(0);
}
public BColumnHeader[] ColonnesDeGrille(int PlusTaille)
{
	// One column template per allowed grid size, all using the user's default width plus
	// PlusTaille.
	BColumnHeader[] Tableau = new BColumnHeader[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
	for(int i=0;i<Parametre.CurrentUser.Params.Comportement.NombreMaxTaille;i++) 
	{
		Tableau[i] = CreateColTaille();
		Tableau[i].Width =Parametre.CurrentUser.Params.Comportement.TailleDefaut + PlusTaille;
        Tableau[i].SauvWidth = Parametre.CurrentUser.Params.Comportement.TailleDefaut + PlusTaille;
	}
	return Tableau;
}
protected void AddTableColAdd(BColumnHeader[] TableColAdd , string[] TmpTableColAdd)
{
	// TmpTableColAdd must have at least NombreMaxTaille entries; empty or blank labels hide the
	// matching column.
	for(int i=Parametre.CurrentUser.Params.Comportement.NombreMaxTaille-1;i>=0;i--)
	{
		if(TmpTableColAdd[i]==null)
		{
			TableColAdd[i].Text="";
			TableColAdd[i].Cacher();
		}else if(TmpTableColAdd[i].Trim()=="")
		{
			TableColAdd[i].Text="";
			TableColAdd[i].Cacher();
		}
		else
		{
			TableColAdd[i].Text=TmpTableColAdd[i];
			TableColAdd[i].Montrer();
		}
	}
	InitTotal();
}
/// <summary>
/// Same as the string overload, but labels come from ChampsGrille and extra fields go to Tag. A
/// hidden column also loses its Tag, while a shown column whose AutreChamp is null keeps the Tag it
/// had.
/// </summary>
protected void AddTableColAdd(BColumnHeader[] TableColAdd , ChampsGrille[] TmpTableColAdd )
{
	for(int i=Parametre.CurrentUser.Params.Comportement.NombreMaxTaille-1 ; i>=0 ; i--)
	{
		if(TmpTableColAdd[i]==null)
		{
			TableColAdd[i].Text="";
			TableColAdd[i].Cacher();
			TableColAdd[i].Tag = null;
		}else if(TmpTableColAdd[i].Libelle.Trim()=="")
		{
			TableColAdd[i].Text="";
			TableColAdd[i].Cacher();
			TableColAdd[i].Tag = null;
		}
		else
		{
			TableColAdd[i].Text = TmpTableColAdd[i].Libelle;
			TableColAdd[i].Montrer();
			if(TmpTableColAdd[i].AutreChamp!=null)
			{
				TableColAdd[i].Tag=TmpTableColAdd[i].AutreChamp;
			}
		}
	}
	InitTotal();
}
/// <summary>
/// Adds one money value to the running totals of column Pos. Values holds the amount at index 0 and
/// the currency code at index 1, like a ProcMonnaies cell; a currency that is not a string throws
/// at the cast.
/// </summary>
protected void AddMonnaies(object[] Values , int Pos)
{
	Dictionary<string, decimal> hs;
	lock(_TotalMonnaie)
	{
		// Null or DBNull amounts count as 0 and a missing currency as "", so such rows are
		// totalled under the empty currency key. The Values array passed in is changed in place.
		if(Values[0] == System.DBNull.Value || Values[0]==null)
		{
			Values[0]=0;
		}
		if(Values[1] == System.DBNull.Value || Values[1]==null)
		{
			Values[1]="";
		}
		if(_TotalMonnaie.ContainsKey(Pos)==true)
		{
			if(_TotalMonnaie[Pos].ContainsKey((string)Values[1])==true)
			{
				// Totals are kept per column position, then per currency code. Example: 10 EUR and
				// 5 EUR give {EUR: 15}; 3 USD adds a separate key.
				_TotalMonnaie[Pos][(string)Values[1]] = _TotalMonnaie[Pos][(string)Values[1]]  + Convert.ToDecimal(Values[0]);
			}
			else
			{
				_TotalMonnaie[Pos].Add((string)Values[1],Convert.ToDecimal(Values[0]));
			}
		}
		else
		{
			// The first value seen for a column creates that column's currency dictionary.
			hs = new Dictionary<string, decimal>();
			hs.Add((string)Values[1],Convert.ToDecimal(Values[0]));
			_TotalMonnaie.Add(Pos,hs);
		}
	}
}
/// <summary>
/// F5 reloads without asking for focus, unlike the refresh menu entry, which sets ActiveFocus
/// first.
/// </summary>
private void ListeAvecBouton_KeyUp(object sender, KeyEventArgs e)
{
	if(e.KeyCode==Keys.F5)
	{
		GeneListe();
	}
}
/// <summary>
/// Label and extra values for one grid column, read either from a data reader row or from a plain
/// label.
/// </summary>
protected class ChampsGrille
{
	public object[] AutreChamp;
	public string Libelle="";
	public ChampsGrille(IDataReader Reader)
	{
		// Field 2 holds the label; any fields after index 2 are kept in AutreChamp and stored on
		// the column Tag.
		Libelle = Reader.GetString(2).ToUpper().Trim();
		if(Reader.FieldCount>3)
		{
			AutreChamp = new object[Reader.FieldCount-3];
			for(int i=0 ; i<Reader.FieldCount-3 ; i++)
			{
				AutreChamp[i]= Reader.GetValue(i+3);
			}
		}else{}
	}
	/// <summary>
	/// Keeps the label as given, without upper-casing or trimming, and leaves AutreChamp null.
	/// </summary>
	public ChampsGrille(string Libelle)
	{
		this.Libelle = Libelle;
	}
}

		

		// Named by 009 FicheStock (Lots' designer): the detail of a line as the list's default
		// action; the lists that set it have no button of their own, so nothing else follows.
		[System.ComponentModel.DefaultValue(false)]
		public bool BDetailParDefaut { get; set; }
	}
}
