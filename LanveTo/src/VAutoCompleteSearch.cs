/*
 * Offers a search box that raises a Search event from a Traitment run and shows the collected
 * matches in a popup list. Typing restarts an 800 ms timer. Its tick, the Tab key or a click on
 * the icon calls BeginSearch, which keeps a running search for the same text, or else cancels it
 * and starts a new SearchThread. That run calls OnSearch, whose handlers add items to a
 * FoundObjects. Sorted interim snapshots reach ShowResults at most about once a second, and the
 * full set arrives when the run ends unless it was cancelled. Choosing a row by click or Return
 * raises FoundSelected and closes the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using Listes;
using System.Threading;
using TemplateObjet;
using utilitaires;
using DesignProgress;
using LoadResources;

namespace LanveTo
{
	public partial class VAutoCompleteSearch : UserControl
	{
		public VAutoCompleteSearch()
		{
			InitializeComponent();
			// Tab starts a search at once instead of waiting for the timer.
			this.searchTB.PressTabKey += new EventHandler<VTextBox.EventArgTab>(searchTB_PressTabKey);
		}

		void searchTB_PressTabKey(object sender, VTextBox.EventArgTab e)
		{
			timerSaisie.Stop();
			this.BeginSearch();
		}

		private void timerSaisie_Tick(object sender, EventArgs e)
		{
			timerSaisie.Stop();
			this.BeginSearch();
		}

		private void vPictureBox_Click(object sender, EventArgs e)
		{
			timerSaisie.Stop();
			this.BeginSearch();
		}

		private void searchTB_TextChanged(object sender, EventArgs e)
		{
			timerSaisie.Stop();
			// Restarting the countdown means a search fires only after typing pauses for the 800
			// ms interval.
			timerSaisie.Start();
		}

		#region Recherche
		class SearchThread
		{
			public SearchThread(VAutoCompleteSearch Parent, string Search)
			{
				_Parent = Parent;
				SearchString = Search;
			}
			private VAutoCompleteSearch _Parent;
			private Traitment _SearchTraitment;
			public string SearchString = "";

			private bool _Canceled;
			/// <summary>
			/// Set at construction, so no interim display happens in the first second of a run.
			/// </summary>
			private DateTime _LastResultsShown = DateTime.Now;
			public void Cancel()
			{
				// The flag also keeps Start from executing a run cancelled before it began, and it
				// suppresses that run's final display.
				_Canceled = true;
				if (_SearchTraitment != null)
				{
					_SearchTraitment.BeginCancel();
				}
			}
			public void Start()
			{
				FoundObjects FoundObjects = new FoundObjects();
				FoundObjects.CollectionChanged += delegate(object sender, EventArgs e)
				{
					// Throttles interim results: items added at 0.4 s and 1.3 s are shown together
					// at 1.3 s, and the next display needs another full second.
					TimeSpan SinceLastResult = DateTime.Now - _LastResultsShown;
					if (SinceLastResult.TotalSeconds > 1)
					{
						// Enumerating FoundObjects sorts it first, so the copy is in name order
						// and separate from the list the search keeps filling.
						FoundObjects Snapshot = new FoundObjects();
						foreach (FoundableObject Item in FoundObjects)
						{
							Snapshot.Add(Item);
						}
						// BeginInvoke queues the display on the control's thread and returns
						// without waiting.
						_Parent.BeginInvoke((ThreadStart)delegate()
						{
							_Parent.ShowResults(Snapshot);
						});
						_LastResultsShown = DateTime.Now;
					}
				};
				_SearchTraitment = new Traitment(LoadPack.Translate("Recherche"));
				_SearchTraitment.ContextReturnData = FoundObjects;
				_SearchTraitment.QuietTime = -1;
				_SearchTraitment.DeactiveLesSaisie = false;
				_SearchTraitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
				{
					// Empty text runs no handler, so the run ends with no items and ShowResults
					// closes any popup.
					if (SearchString!="")
						_Parent.OnSearch(Source, SearchString, (FoundObjects)Source.ContextReturnData);
				};
				_SearchTraitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
				{
					// Also runs for cancelled runs; EndSearch ignores them once a newer search is
					// current.
					_Parent.EndSearch(this);
					if (!_Canceled)
						_Parent.ShowResults((FoundObjects)Source.ContextReturnData);
				};
				if (!_Canceled)
					_SearchTraitment.BeginExecute(_Parent.FindForm());
			}
		}
		private SearchThread _SearchThread;
		
		private void EndSearch(SearchThread search)
		{
			// Keeps an older, cancelled run from clearing the newer search or resetting its busy
			// icon.
			if (ReferenceEquals(_SearchThread,search))
			{
				_SearchThread = null;
				vPictureBox.ImageFromIconPack = "filtre";
			}
		}
		public void BeginSearch()
		{
			SearchThread search = _SearchThread;
			if (search != null)
			{
				if (search.SearchString == searchTB.Text)
				{//Inutile de continuer. on poursuit la rechreche en cours
					return;
				}
				search.Cancel();
			}
			search = new SearchThread(this, searchTB.Text);
			_SearchThread = search;
			vPictureBox.ImageFromIconPack = "working";
			search.Start();
		}
		#endregion Recherche

		#region AutoComplete
		public class FoundableObject
		{
			public string Nom = "";
			public object Ref;
			public FoundableObject(string Nom, object Reference)
			{
				this.Nom = Nom;
				this.Ref = Reference;
			}
			public static int Comparer(FoundableObject O1, FoundableObject O2)
			{
				return O1.Nom.CompareTo(O2.Nom);
			}
		}
		public class FoundObjects : System.Collections.Generic.IEnumerable<FoundableObject>
		{
			private List<FoundableObject> _IList = new List<FoundableObject>();
			public event EventHandler CollectionChanged;
			public void Add(FoundableObject FoundItem)
			{
				_IList.Add(FoundItem);
				// Sorting waits for the next enumeration, so many adds cost one sort.
				_NeedSort = true;
				if (CollectionChanged != null)
				{
					CollectionChanged(this, EventArgs.Empty);
				}
			}
			public int Count
			{
				get
				{
					return _IList.Count;
				}
			}
			private bool _NeedSort;
			public IEnumerator<FoundableObject> GetEnumerator()
			{
				if (_NeedSort)
				{
					Sort();
				}
				return _IList.GetEnumerator();
			}
			IEnumerator IEnumerable.GetEnumerator()
			{
				if (_NeedSort)
				{
					Sort();
				}
				return _IList.GetEnumerator();
			}
			public void Sort()
			{
				if (_NeedSort)
				{
					_IList.Sort(FoundableObject.Comparer);
					_NeedSort = false;
				}
			}
		}
		private PopupWindowHelper popHelper = new PopupWindowHelper();
		private VAutoCompleteSearchWindow _WindowResults;

		public void ShowResults(FoundObjects Results)
		{
			if (Results == null || Results.Count == 0)
			{
				if (_WindowResults != null)
				{
					_WindowResults.Close();
				}
				return;
			}
			// The popup is created and placed once; later calls only refill its list.
			if (_WindowResults == null)
			{
				_WindowResults = new VAutoCompleteSearchWindow();
				Form parent = this.FindForm();
				_WindowResults.Owner = parent;
				_WindowResults.Closed += new EventHandler(this._WindowResults_Closed);
				_WindowResults.bListView.Click += new EventHandler(bListView_Click);
				_WindowResults.bListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.bListView_KeyUp);
				Screen screen = Screen.FromControl(this);
				Point Popup = new Point();
				Point screenLoc = this.PointToScreen(new Point(0, this.Height));
				// Opens below the control, left-aligned, unless it would pass the screen's right
				// edge; then it is right-aligned. E.g. control X 1800 and width 150, popup width
				// 300, screen right 1920: X = 1800 + 150 - 300 = 1650.
				if (screenLoc.X + _WindowResults.Width <= screen.Bounds.Right)
				{
					Popup.X = screenLoc.X;
				}
				else
				{
					Popup.X = screenLoc.X + this.Width - _WindowResults.Width;
				}
				// If it would pass the bottom edge it goes above instead, with its bottom on the
				// control's top.
				if (screenLoc.Y + _WindowResults.Height <= screen.Bounds.Bottom)
				{
					Popup.Y = screenLoc.Y;
				}
				else
				{
					Popup.Y = this.PointToScreen(new Point(0, 0 - _WindowResults.Height)).Y;
				}

				popHelper.ShowPopup(parent, _WindowResults, Popup);
			}
			_WindowResults.bListView.Items.Clear();
			foreach (FoundableObject FoundItem in Results)
			{
				BListViewItem Item = new BListViewItem(FoundItem.Nom);
				Item.Tag = FoundItem;
				_WindowResults.bListView.Items.Add(Item);
			}
		}

		private void bListView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (_WindowResults != null)
				{
					FoundableObject SelectedObject = null;
					if (_WindowResults.bListView.SelectValide())
					{
						// With no valid selection, FoundSelected is still raised, with a null
						// SelectedItem.
						SelectedObject = (FoundableObject)_WindowResults.bListView.Items[_WindowResults.bListView.Selected].Tag;
					}
					if (FoundSelected != null)
					{
						FoundSelectedEventArgs Arg = new FoundSelectedEventArgs();
						Arg.SelectedItem = SelectedObject;
						FoundSelected(this, Arg);
					}
					_WindowResults.Close();
				}
				e.Handled = true;
			}

		}

		private void bListView_Click(object sender, EventArgs e)
		{
			if (_WindowResults != null)
			{
				FoundableObject SelectedObject = null;
				if (_WindowResults.bListView.SelectValide())
				{
					SelectedObject = (FoundableObject)_WindowResults.bListView.Items[_WindowResults.bListView.Selected].Tag;
				}
				if (FoundSelected != null)
				{
					FoundSelectedEventArgs Arg = new FoundSelectedEventArgs();
					Arg.SelectedItem = SelectedObject;
					FoundSelected(this, Arg);
				}
				_WindowResults.Close();
			}
		}

		private void _WindowResults_Closed(object sender, EventArgs e)
		{
			// Clearing it makes the next ShowResults build and place a new popup.
			_WindowResults = null;
		}
		public delegate void FoundSelectedEventHandler(VAutoCompleteSearch Source, FoundSelectedEventArgs Args);
		public event FoundSelectedEventHandler FoundSelected;
		public class FoundSelectedEventArgs
		{
			public FoundableObject SelectedItem;
		}
		#endregion

		#region Recach
		public class SearchEventArgs
		{
			public string SearchString = "";
			public ProgressTraitment SearchTraitment;
			public FoundObjects FoundObjects;
		}
		public delegate void SearchEventHandler(VAutoCompleteSearch Source, SearchEventArgs Args);
		public event SearchEventHandler Search;
		/// <summary>
		/// A derived control may override this instead of handling Search; the base forwards the
		/// arguments so handlers add matches to FoundObjects.
		/// </summary>
		public virtual void OnSearch(ProgressTraitment SearchTraitment, string SearchString, FoundObjects FoundObjects)
		{
			SearchEventArgs Arg = new SearchEventArgs();
			Arg.SearchTraitment = SearchTraitment;
			Arg.SearchString = SearchString;
			Arg.FoundObjects = FoundObjects;
			if (Search != null)
			{
				Search(this, Arg);
			}

		}
		#endregion Search
	}


}
