/*
 * Puts a BoutonSansFocus child over the whole cell and, when it is clicked, opens a form chosen
 * from the import option of the InfoParam held in element 0 of Donnee. The rounding and EDI forms
 * are seeded from that InfoParam's Donnee, and when they close with OK their result is written
 * back into it. Mapping forms are filtered by No_Param_Referencier, or not shown when it is empty.
 * Whenever the opened form reactivates its parent, DataChanged is raised so the hosting list can
 * refresh, which means Donnee must be set before any click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ObnoTor;
using MelnoBex;
using Listes;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using TemplateObjet.ParamsControl.TypeParametre;

using LoadResources;

using mellaNia.Common;

namespace Referencier.Objects
{
	/// <summary>
	/// Bouton contextuel dans une ligne de paramètres du mappage.
	/// </summary>
	public class SBouton :  ControlSaisie, IHotModifiableCtrl
	{
		object _value;
		BoutonSansFocus _BoutonSansFocus;
		/// <summary>
		/// Row payload set through Donnee; element 0 must be an InfoParam, since both the click
		/// handler and the return handler cast it.
		/// </summary>
		object[] _Data;

		public BoutonSansFocus BoutonSansFocus
		{
			get{return _BoutonSansFocus;}
		}

		[
			Browsable(true),
			DefaultValue(0),
			Description("Valeur"),
			Category("Données")
		] 
		public object Value
		{
			get
			{
				return _value;
			}

			set
			{
				if (_value != value)
				{
					_value = value;
				}
			}
		}

		/// <summary>
		/// Font and BackColor are forwarded to the button, so styling applied to this cell reaches
		/// the visible button rather than the container behind it.
		/// </summary>
		public override Font Font
		{
			get
			{
				return _BoutonSansFocus.Font;
			}
			set
			{
				_BoutonSansFocus.Font = value;
			}
		}

		public override Color BackColor
		{
			get
			{
				return _BoutonSansFocus.BackColor;
			}
			set
			{
				_BoutonSansFocus.BackColor = value;
			}
		}

		public override object Donnee
		{
            get { return _Data; }
            // Any value that is not an object array makes this cast throw.
            set { _Data = (object[])value; }
		}

		/// <summary>
		/// The button has no text selection, so selection values and text length report zero and
		/// writes are ignored.
		/// </summary>
		public override int SelectionStart
		{
			get { return 0; }
			set {  }
		}

		public override int SelectionLength
		{
			get { return 0; }
			set { }
		}

		public override int TextLength
		{
			get { return 0; }
		}

		/// <summary>Pour la construction des templates sur intuiciel spécifique</summary>
		public string No_Param_Referencier = "";

		public SBouton()
		{
			_BoutonSansFocus = new BoutonSansFocus();
			
			// The button is created first because the Resize handler wired here calls ISize, which
			// dereferences it.
			InitializeComponent();

			this.Controls.Add(_BoutonSansFocus);
			_BoutonSansFocus.BringToFront();
			// Sizes the button to the current bounds once; later size changes go through the
			// Resize handler.
			ISize();

			TailleMin = 23;

			_BoutonSansFocus.Click += new EventHandler(_BoutonSansFocus_Click);

			_BoutonSansFocus.Text = "?";
		}

		void _BoutonSansFocus_Click(object sender, EventArgs e)
		{
			InfoParam ip = (InfoParam)_Data[0];
			
			// The InfoParam's import option picks the form; an option with no case here returns
			// without opening anything.
			TBouton tagbouton = TagBouton.Return(ip.OptionImportion);

			VForm form=null;
			switch(tagbouton)
			{
                case TBouton.Arrondi:
                    Arrondi ar;
                    try
                    {
                        // Passes a clone rather than the stored object; a null or non-Arrondi
                        // value lands in the catch and falls back to the default rounding.
                        ar = (Arrondi)((Arrondi)ip.Donnee).Clone();
                    }
                    catch
                    {
						ar = OptionImp.DefDefautArrondi();
					}
                    form = new Parametrages.FArrondi(ar);
                    break;
                case TBouton.Ref_Categorie1:
                    form = new TableRef.RefCategorie1();
                    break;
                case TBouton.Ref_Categorie2:
                    form = new TableRef.RefCategorie2();
                    break;
                case TBouton.Ref_Categorie3:
                    form = new TableRef.RefCategorie3();
                    break;
                case TBouton.Ref_Categorie4:
                    form = new TableRef.RefCategorie4();
                    break;
                case TBouton.Ref_Collection:
                    form = new TableRef.RefCollection();
                    break;
                case TBouton.Ref_Magasin:
                    form = new TableRef.RefMagasin();
                    break;
                case TBouton.Ref_Marque:
                    form = new TableRef.RefMarque();
                    break;
                case TBouton.Ref_Sous_Famille:
                    form = new TableRef.RefRFS();
                    break;
                case TBouton.Ref_Saison:
                    form = new TableRef.RefSaison();
                    break;
				case TBouton.ParamEDI:
                    string IPadresse = "";
                    try
                    {
                        // A non-string value falls back to an empty address.
                        IPadresse = (string)ip.Donnee;
                    }
                    catch
                    {
                        IPadresse = "";
                    }
                    // Recherche du type d'EDI
					string IpEDI=TagEdi.Return(ip.Imp);
					// An empty result means ip.Imp maps to no EDI type, so a message is shown and
					// no form opens.
					if (IpEDI == "")
					{
						MessageBox.Show(FindForm(), LoadPack.Translate("Edi non supporté"), LoadPack.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
					else
					{
						form = new EDI.ParametrageEDI(IpEDI, IPadresse);
						break;
					}

				default:
					return;
			}

			// Every Ref* mapping form derives from RefMappage; it is filtered to this cell's
			// referencier, and without one the form is never shown.
			if (form is TableRef.RefMappage)
			{

				if (No_Param_Referencier != "")
				{
					((TableRef.RefMappage)form).Filtre(No_Param_Referencier);
				}
				else
				{
					MessageBox.Show(FindForm(), LoadPack.Translate("Le référencier n'existe pas. Cette action est impossible.!"),
						LoadPack.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
            // The result is read back only in this handler, which runs when the form reactivates
            // this control's parent form.
            form.ApresParentReactive += new EventHandler(from_ApresParentReactive);
			form.ShowOwned(FindForm());
		}

		void from_ApresParentReactive(object sender, EventArgs e)
		{
			// Only an OK result writes back: the rounding case stores the edited Arrondi, the EDI
			// case stores the XML from SaveParamXml.
			if (((Form)sender).DialogResult == DialogResult.OK)
			{
                InfoParam ip = (InfoParam)_Data[0];
		    
				TBouton tagbouton = TagBouton.Return(ip.OptionImportion);
				switch(tagbouton)
				{
					case TBouton.Arrondi:
						ip.Donnee = ((Parametrages.FArrondi)sender).Arrondi;
						break;

					case TBouton.ParamEDI:
						ip.Donnee = ((EDI.ParametrageEDI)sender).SaveParamXml();
						break;

					default:
						break;
				}
            }
            // Raised on cancel as well, so listeners cannot assume the value changed.
            if (DataChanged != null) DataChanged(this, new EventArgs());
		}

		void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ComboBoxEnumSaisie
			// 
			this.Name = "ComboBoxEnumSaisie";
			this.Resize += new System.EventHandler(this.AvRControlNumerique_Resize);
			this.ResumeLayout(false);
		}

		#region gestionnaires d'événements

		void AvRControlNumerique_Resize(object sender, System.EventArgs e)
		{
			ISize();
		}

		public override void SelectAll()
		{
			
		}

		#endregion

		void ISize()
		{
			_BoutonSansFocus.SetBounds(0, 0, Width, Height);
		}

		/// <summary>
		/// Widens the cell by 2 pixels on each side and trims 1 pixel top and bottom: (10, 20, 100,
		/// 25) becomes (8, 21, 104, 23).
		/// </summary>
		public override System.Drawing.Rectangle DefBounds(System.Drawing.Rectangle rectangle)
		{
			rectangle.Height-=2;
			rectangle.Y+=1;
			rectangle.X-=2;
			rectangle.Width+=4;
			return rectangle;
		}

		public override void SelectEdit(BColumnHeader Column, int Ligne)
		{
		}

		public event EventHandler DataChanged;

		public void SelectToCorrect() { }

		public void OnDataChanged()
		{
			if (DataChanged != null) DataChanged(this, new EventArgs());
		}

	}
}
