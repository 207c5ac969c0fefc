/*
 * A drop-down list of the resources held by the reader assigned to ClassXML, each shown by its
 * Name. Assigning ClassXML rebuilds the items through _ConstructEnum: it wraps each resource in a
 * ComboBoxFormatter, optionally sorts them by label, widens the drop-down to fit the longest label
 * and selects the first entry. SelectedItem and SelectedXML hide the wrapper and hand back or take
 * the resource itself. Each selection change puts the selected resource's Name in the tooltip.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace RenraLix
{
	#region AvComboBoxEnum
	/// <summary>
	/// Description résumée de AvComboBoxEnum.
	/// </summary>
	public class AvComboXML<TClass1, TClass2> : MelnoBex.VComboBox  where TClass1 : TemplateObjet.SerializableRessouces.LecteurXML<TClass2> where TClass2 : class,TemplateObjet.SerializableRessouces.IRessourceXML
	{
		/// <summary>
		/// Tooltip for the control itself; it shows the Name of the current selection, or an empty
		/// text when nothing is selected.
		/// </summary>
		private MelnoBex.VTooltip vTooltip1;
		#region Propriétés Données
		TClass1 _ClassXML = default(TClass1);
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TClass1 ClassXML
		{
			get
			{
				return _ClassXML;
			}
			// Assigning rebuilds the list at once, so Trie must be set before ClassXML for the
			// sort to apply.
			set
			{
				_ClassXML = value;
				_ConstructEnum();
			}
		}
		bool _Trie = false;
		[System.ComponentModel.DefaultValue(false),System.ComponentModel.Description("Trier la liste lors de l'affichage"),System.ComponentModel.Browsable(true),System.ComponentModel.Category("AvComboBoxEnum.Données")]
		public bool Trie
		{
			get{return _Trie;}
			// Changing this alone does not rebuild or re-sort the items already loaded.
			set{_Trie = value;}
		}
		#endregion Propriétés Données

		#region Interface
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ComboBox.ObjectCollection Items
		{
			get
			{
				return base.Items;
			}
		}
		#endregion Interface

		#region ComboBoxFormatter
		/// <summary>
		/// The object actually stored in the items: the combo shows it through ToString, which
		/// returns Label, and Value keeps the resource it stands for.
		/// </summary>
		public class  ComboBoxFormatter
		{
			public readonly TClass2 Value;

			public readonly string Label;

			public ComboBoxFormatter(string Label, TClass2 Value)
			{
				this.Value = Value;
				this.Label = Label;
			}
			public override string ToString()
			{
				return Label;
			}
		}
		#endregion

		#region sorter

		private class _Sorter : Comparer<ComboBoxFormatter>
		{
			public override int Compare(ComboBoxFormatter x, ComboBoxFormatter y)
			{
				return (x.Label.CompareTo(y.Label));
			}
		}
		#endregion

		#region _ConstructEnum
		/// <summary>
		/// Clears the items and refills them from _ClassXML.List; a null reader leaves the list
		/// empty and the selection untouched.
		/// </summary>
		private void _ConstructEnum()
		{
			// On vide la liste
			base.Items.Clear();

			// Puisqu'on travaille avec un objet non défini l'on verifie qu'il l'est avant
			if (this._ClassXML != null)
			{
				//Construction des strings
				float MaxWidth = 0.0f;
				// Measured on the screen until the list has its window (as 092 AvComboBoxEnum).
				Graphics g = IsHandleCreated ? this.CreateGraphics() : Graphics.FromHwnd(IntPtr.Zero);
				try
				{
					// On dit au combobox de ne pas se redessiner
					base.BeginUpdate();
					try
					{
						// on itère à travers la liste, on l'ajoute et on calcule la largeur max occupée.
						List<ComboBoxFormatter> formatterList = new List<ComboBoxFormatter>();
						foreach(TClass2 classXML in _ClassXML.List)
						{ 
							ComboBoxFormatter cbbf = new ComboBoxFormatter(classXML.Name,classXML);
							formatterList.Add(cbbf);
						}
						if(_Trie)
						{
							formatterList.Sort(new _Sorter());
						}
						foreach(ComboBoxFormatter cbbf in formatterList)
						{
							base.Items.Add(cbbf);
							// The width uses the control's current Font, so a later font change
							// does not resize the drop-down.
							float CurrWidth = g.MeasureString(cbbf.Label, this.Font).Width;
							if (CurrWidth > MaxWidth) MaxWidth = CurrWidth;

						}

					}
					finally
					{
						// on fait l'affichage
						base.EndUpdate();
						g.Dispose();
					}
				}
				finally
				{
					if (g != null) ((IDisposable)g).Dispose();
				}

				//Resize du dropdown
				this.DropDownWidth = (int)Math.Ceiling(MaxWidth) + SystemInformation.VerticalScrollBarWidth * 2;

				// Selecting index 0 also raises SelectedIndexChanged, which sets the tooltip to
				// the first resource's Name.
				if (base.Items.Count > 0)
				{
					SelectedIndex = 0;
				}
				else
				{
					SelectedIndex = -1;
				}
			}
		}

		#endregion

		public AvComboXML()
		{
			// Requis pour la prise en charge de Windows Form Designer
			InitializeComponent();
			this.SelectedIndexChanged += new EventHandler(AvComboBoxEnum_SelectedIndexChanged);
		}
		private void AvComboBoxEnum_SelectedIndexChanged(object sender, EventArgs e)
		{
			object item = SelectedItem;
			if (item != null)
			{
				// The cast holds because the hiding SelectedItem below returns the wrapped
				// resource, not the formatter.
				vTooltip1.SetToolTip(this,((TClass2) item).Name);
			}
			else 
			{
				vTooltip1.SetToolTip(this, "");
			}
		}
		/// <summary>
		/// Returns the resource rather than its wrapper; the setter picks the first item whose
		/// resource Equals the value, and leaves the selection as it was when none matches.
		/// </summary>
		public new object SelectedItem
		{
			get
			{
				if (base.SelectedItem != null)
				{
					return (base.SelectedItem as ComboBoxFormatter).Value;
				}
				else
				{
					return null;
				}
			}
			set
			{
				foreach (ComboBoxFormatter formatter in base.Items)
				{
					TClass2 RessourceXml = formatter.Value;
					if (RessourceXml.Equals(value))
					{
						base.SelectedItem = formatter;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Works like SelectedItem but typed as the resource class, so callers need no cast.
		/// </summary>
		public TClass2 SelectedXML
		{
			get
			{
				if (base.SelectedItem != null)
				{
					return (base.SelectedItem as ComboBoxFormatter).Value;
				}
				else
				{
					return null;
				}
			}
			set
			{
				foreach (ComboBoxFormatter formatter in base.Items)
				{
					TClass2 RessourceXml = formatter.Value;
					if (RessourceXml.Equals(value))
					{
						base.SelectedItem = formatter;
						break;
					}
				}
			}
		}
		/// <summary>
		/// DropDownList restricts the user to choosing an existing entry instead of typing text.
		/// </summary>
		private void InitializeComponent()
		{
			this.vTooltip1 = new MelnoBex.VTooltip();
			this.SuspendLayout();
			// 
			// AvComboBoxEnum
			// 
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vTooltip1.SetToolTip(this, "");
			this.ResumeLayout(false);
		}
	}
	#endregion
}
