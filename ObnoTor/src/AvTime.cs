/*
 * Provides a WinForms time-entry control that wraps a single text box. The Time setter stores the
 * value and pulls any linked lower or upper AvTime into order. It raises DataChanged only on a
 * real change, but it redraws the text on every assignment, using FormatTime or the short time
 * pattern. Typed text reaches SetTime through the text box's Validating event, and a failed parse
 * cancels validation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using MelnoBex;
using TemplateObjet.API;


namespace ObnoTor
{
	public class AvTime : MelnoBex.VUserControl, IHotModifiableCtrl
	{
		//Heures liées pour la synchronisation inférieure et supérieure
		private AvTime _TimeMin, _TimeMax;

		#region Evénements

		[Category( "Rensaren Event" ), Browsable( true ), Description( "Evénement produit lors du changement de la sélection" )]
		public event EventHandler DataChanged;

		#endregion

		private MelnoBex.VTextBox vSaisieText;
        private System.ComponentModel.Container components = null;

        private utilitaires.PopupWindowHelper popupWindowHelper = new utilitaires.PopupWindowHelper();

		private DateTime _Time = DateTime.Now;

		private string _FormatTime = "";

		#region Propriétés

		[Category( "Données" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ), Description( "Retourne ou définit l'heure" )]
		public DateTime Time
		{
			get { return _Time; }
			set
			{
				// The event and the link sync run only on a change, but the text below is always
				// rewritten, so assigning the current value just redraws the display.
				if( _Time != value )
				{
					_Time = value;

					// If this control is set to 10:00 and its lower control shows 11:00, the lower
					// one becomes 10:00. Its own check against this control then finds 10:00
					// equal, not later, so the chain stops.
					if( _TimeMin != null && _TimeMin.Time > _Time )
						_TimeMin.Time = _Time;

					if( _TimeMax != null && _TimeMax.Time < _Time )
						_TimeMax.Time = _Time;

					if( DataChanged != null ) DataChanged( this, EventArgs.Empty );
				}

				// DateTime.MinValue stands for "no time" and shows as an empty box.
				if( _Time == DateTime.MinValue )
					vSaisieText.Text = "";
				else if( _FormatTime.Length == 0 )
					vSaisieText.Text = _Time.ToShortTimeString();
				else
					vSaisieText.Text = FormatString.Style( string.Format( "{0:" + _FormatTime + "}", _Time ) );
			}
		}

		[Category( "Données" ), DefaultValue( "" ), Browsable( true ), Description( "Retourne ou définit le format de l'heure" )]
		public string FormatTime
		{
			get { return _FormatTime; }
			set
			{
				if( _FormatTime != value )
				{
					_FormatTime = value;

					if( _Time == DateTime.MinValue )
						vSaisieText.Text = "";
					else if( _FormatTime.Length == 0 )
						vSaisieText.Text = _Time.ToShortTimeString();
					else
						vSaisieText.Text = FormatString.Style( string.Format( "{0:" + _FormatTime + "}", _Time ) );
				}
			}
		}

		#endregion

		#region Constructeur

		public AvTime()
		{
			InitializeComponent();

			// The field already holds a time, so this assignment is mainly what fills the text
			// box.
			Time = DateTime.Now;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Code généré par le Concepteur de composants
		private void InitializeComponent()
		{
			this.vSaisieText = new MelnoBex.VTextBox();
			this.SuspendLayout();
			// 
			// vSaisieText
			// 
			this.vSaisieText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vSaisieText.ForceColor = false;
			this.vSaisieText.Location = new System.Drawing.Point(0, 0);
			this.vSaisieText.Name = "vSaisieText";
			this.vSaisieText.Size = new System.Drawing.Size(101, 20);
			this.vSaisieText.TabIndex = 0;
            
			this.vSaisieText.Validating += new System.ComponentModel.CancelEventHandler(this.vSaisieText_Validating);
			// 
			// AvTime
			// 
			this.Controls.Add(this.vSaisieText);
			this.Name = "AvTime";
			this.Size = new System.Drawing.Size(101, 24);
			this.Leave += new System.EventHandler(this.AvTime_Leave);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion


		//--------
		public override string ToString()
		{
			return _Time.ToShortTimeString();
		}

		public virtual bool SetTime( string pTime )
		{
			try
			{
				// An empty entry clears the time instead of being parsed.
				if( pTime == "" )
				{
					Time = DateTime.MinValue;
					return true;
				}
				else if( _FormatTime.Length == 0 )
				{
				}
				else if( vSaisieText.Text == FormatString.Style( string.Format( "{0:" + _FormatTime + "}", _Time ) ) )
				{
					return true;
				}

				DateTime d = FormatDate.GetTime( pTime.ToLower() );
				Time = d;
				return true;
			}
			catch
			{
				// Reassigning the same value restores the text of the last good time, because the
				// setter always redraws.
				Time = Time;
				SystemSounds.Beep.Play();
				return false;
			}
		}

		private void vSaisieText_Validating( object sender, CancelEventArgs e )
		{
			// Cancelling keeps the focus in the field until SetTime accepts the text.
			e.Cancel = !SetTime( vSaisieText.Text.Trim().ToLower() );
		}

		/// <summary>
		/// Selectionne tout
		/// </summary>
		public void SelectToCorrect()
		{
			vSaisieText.SelectAll();
		}

		public void SelectAll()
		{
			Focus();
			vSaisieText.SelectAll();
		}

		[Browsable( true ), Description( "Retourne l'objet AvTime servant à la sychronisation supérieure ou égale" ), Category( "Comportement" )]
		AvTime TimeMax
		{
			get { return _TimeMax; }
		}

		[Category( "Comportement" ), DefaultValue( null ), Browsable( true ), Description( "Retourne ou définit l'objet AvTime servant à la sychronisation inférieure ou égale" )]
		public AvTime TimeMin
		{
			get { return _TimeMin; }
			set
			{
				_TimeMin = value;
				// Setting the back link lets the lower control push this one up when its own time
				// rises.
				if( _TimeMin != null )
					_TimeMin._TimeMax = this;
			}
		}

		public string TextFromTime
		{
			get { return vSaisieText.Text; }
		}

		//--
		public void OnDataChanged()
		{
			// Raises DataChanged even though the time has not changed.
			if( DataChanged != null ) DataChanged( this, EventArgs.Empty );
		}

		//----
		private void AvTime_Leave(object sender, EventArgs e)
		{
			// A disabled or hidden control does not test the text it leaves.
			if (!this.Enabled || !this.Visible)
			{
				return;
			}

			try
			{
				// Fait un test sur la derniere date pour voir si c ok
				FormatDate.GetTime(this.vSaisieText.Text.Trim().ToLower());
			}
			catch
			{
				// Text that GetTime cannot parse stays as typed: the validation that follows the
				// leave refuses it and keeps the focus in the field.
			}
		}


	}
}
