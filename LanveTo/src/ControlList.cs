using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet;

namespace LanveTo
{
	/// <summary>
	/// Liste à cocher d'un titre : les valeurs données par SetDatas (ou le constructeur) sont
	/// cochées ou non ; une fois ActiveSorting appelé, deux boutons changent leur ordre. RawValue
	/// rend les valeurs cochées dans l'ordre de la liste, Value leur forme texte, une par ligne
	/// (l'identifiant unique d'une entrée de plug-in, sinon le nom de la valeur).
	/// </summary>
	public class ControlList : VUserControl
	{
		private System.ComponentModel.IContainer components = null;
		private VGroupBox vGroupBox;
		private CheckedListBox checkedListBox;
		private VButton vButtonUp;
		private VButton vButtonDown;
		private bool _Loading;
		private bool _Sorting;

		/// <summary>
		/// Se produit quand une valeur est cochée, décochée ou déplacée.
		/// </summary>
		[Category("ControlList")]
		public event EventHandler CheckChanged;

		[Category("ControlList"), DefaultValue("")]
		public string Title
		{
			get { return vGroupBox.Text; }
			set { vGroupBox.Text = value; }
		}

		/// <summary>
		/// Valeurs cochées, dans l'ordre de la liste. L'affectation coche les valeurs données (dans
		/// leur ordre quand le tri est actif) et décoche les autres.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Array RawValue
		{
			get
			{
				List<object> Result = new List<object>();
				foreach (object Item in checkedListBox.CheckedItems)
					Result.Add(((Entry)Item).Data);
				return Result.ToArray();
			}
			set
			{
				List<string> Keys = new List<string>();
				if (value != null)
					foreach (object Data in value)
						Keys.Add(Key(Data));
				_Apply(Keys);
			}
		}

		/// <summary>
		/// Forme texte de RawValue : une valeur par ligne.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Value
		{
			get
			{
				List<string> Keys = new List<string>();
				foreach (object Item in checkedListBox.CheckedItems)
					Keys.Add(Key(((Entry)Item).Data));
				return string.Join("\n", Keys.ToArray());
			}
			set
			{
				List<string> Keys = new List<string>();
				foreach (string Current in (value ?? "").Split('\n'))
					if (Current != "")
						Keys.Add(Current);
				_Apply(Keys);
			}
		}

		public ControlList()
		{
			InitializeComponent();
		}

		public ControlList(string Title, object[] Datas) : this()
		{
			this.Title = Title;
			SetDatas(Datas);
		}

		/// <summary>
		/// Remplace les valeurs proposées ; aucune n'est cochée.
		/// </summary>
		public void SetDatas(Array Datas)
		{
			checkedListBox.Items.Clear();
			if (Datas != null)
				foreach (object Data in Datas)
					checkedListBox.Items.Add(new Entry(Data));
		}

		/// <summary>
		/// Montre les boutons qui changent l'ordre des valeurs.
		/// </summary>
		public void ActiveSorting()
		{
			_Sorting = true;
			vButtonUp.Visible = vButtonDown.Visible = true;
			checkedListBox.Width = vGroupBox.DisplayRectangle.Width - vButtonUp.Width - 6;
		}

		private static string Key(object Data)
		{
			if (Data is PlugIns.PluginEntry)
				return ((PlugIns.PluginEntry)Data).GetUniqueIdentifier();
			return Convert.ToString(Data);
		}

		/// <summary>
		/// Coche les valeurs des clés données et décoche les autres ; avec le tri actif, les valeurs
		/// cochées remontent en tête dans l'ordre des clés.
		/// </summary>
		private void _Apply(List<string> Keys)
		{
			try
			{
				_Loading = true;
				if (!_Sorting)
				{
					for (int i = 0; i < checkedListBox.Items.Count; i++)
						checkedListBox.SetItemChecked(i, Keys.Contains(Key(((Entry)checkedListBox.Items[i]).Data)));
					return;
				}
				List<Entry> Checked = new List<Entry>();
				List<Entry> Others = new List<Entry>();
				foreach (string K in Keys)
					foreach (Entry E in checkedListBox.Items)
						if (Key(E.Data) == K && !Checked.Contains(E))
							Checked.Add(E);
				foreach (Entry E in checkedListBox.Items)
					if (!Checked.Contains(E))
						Others.Add(E);
				checkedListBox.Items.Clear();
				foreach (Entry E in Checked)
					checkedListBox.Items.Add(E, true);
				foreach (Entry E in Others)
					checkedListBox.Items.Add(E, false);
			}
			finally
			{
				_Loading = false;
			}
		}

		private void _Move(int Delta)
		{
			int Index = checkedListBox.SelectedIndex;
			int Target = Index + Delta;
			if (Index < 0 || Target < 0 || Target >= checkedListBox.Items.Count)
				return;
			object Item = checkedListBox.Items[Index];
			bool Check = checkedListBox.GetItemChecked(Index);
			checkedListBox.Items.RemoveAt(Index);
			checkedListBox.Items.Insert(Target, Item);
			checkedListBox.SetItemChecked(Target, Check);
			checkedListBox.SelectedIndex = Target;
			OnCheckChanged();
		}

		private void OnCheckChanged()
		{
			if (!_Loading && CheckChanged != null)
				CheckChanged(this, EventArgs.Empty);
		}

		private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck se produit avant le changement : la notification attend qu'il soit fait.
			if (!_Loading)
				BeginInvokeIfPossible(new MethodInvoker(OnCheckChanged));
		}

		private void BeginInvokeIfPossible(MethodInvoker Call)
		{
			if (IsHandleCreated)
				BeginInvoke(Call);
			else
				Call();
		}

		private void vButtonUp_Click(object sender, EventArgs e)
		{
			_Move(-1);
		}

		private void vButtonDown_Click(object sender, EventArgs e)
		{
			_Move(1);
		}

		/// <summary>
		/// Une valeur de la liste : affichée par sa description (énumérations) ou son texte.
		/// </summary>
		private class Entry
		{
			public readonly object Data;

			public Entry(object Data)
			{
				this.Data = Data;
			}

			public override string ToString()
			{
				if (Data is Enum)
					return EnumDescription.ReturnDescription(Data);
				return Convert.ToString(Data);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vGroupBox = new VGroupBox();
			this.checkedListBox = new CheckedListBox();
			this.vButtonUp = new VButton();
			this.vButtonDown = new VButton();
			this.vGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBox
			// 
			this.vGroupBox.Controls.Add(this.vButtonDown);
			this.vGroupBox.Controls.Add(this.vButtonUp);
			this.vGroupBox.Controls.Add(this.checkedListBox);
			this.vGroupBox.Dock = DockStyle.Fill;
			this.vGroupBox.Name = "vGroupBox";
			this.vGroupBox.TabStop = false;
			// 
			// checkedListBox
			// 
			this.checkedListBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.checkedListBox.CheckOnClick = true;
			this.checkedListBox.IntegralHeight = false;
			this.checkedListBox.Location = new System.Drawing.Point(6, 19);
			this.checkedListBox.Name = "checkedListBox";
			this.checkedListBox.Size = new System.Drawing.Size(188, 75);
			this.checkedListBox.TabIndex = 0;
			this.checkedListBox.ItemCheck += new ItemCheckEventHandler(this.checkedListBox_ItemCheck);
			// 
			// vButtonUp
			// 
			this.vButtonUp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.vButtonUp.Location = new System.Drawing.Point(170, 19);
			this.vButtonUp.Name = "vButtonUp";
			this.vButtonUp.Size = new System.Drawing.Size(24, 23);
			this.vButtonUp.TabIndex = 1;
			this.vButtonUp.Text = "▲";
			this.vButtonUp.Visible = false;
			this.vButtonUp.Click += new EventHandler(this.vButtonUp_Click);
			// 
			// vButtonDown
			// 
			this.vButtonDown.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.vButtonDown.Location = new System.Drawing.Point(170, 46);
			this.vButtonDown.Name = "vButtonDown";
			this.vButtonDown.Size = new System.Drawing.Size(24, 23);
			this.vButtonDown.TabIndex = 2;
			this.vButtonDown.Text = "▼";
			this.vButtonDown.Visible = false;
			this.vButtonDown.Click += new EventHandler(this.vButtonDown_Click);
			// 
			// ControlList
			// 
			this.Controls.Add(this.vGroupBox);
			this.Name = "ControlList";
			this.Size = new System.Drawing.Size(200, 104);
			this.vGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
