/*
 * Lets the user choose a port type from an enumeration, then edit and test the settings of the
 * matching option object, which is kept inside a SerialiseurOption. A new selection in the combo
 * box builds a new option of the type named by that member's OptionAttribut, raises
 * EventApresValidation and refreshes the summary. The "?" button opens the option's own settings
 * dialog and does the same once ApresParentReactive fires. The test button runs a printing test
 * inside a progress task. The property setters only move the combo box, and AfficheDonnee updates
 * the label and the buttons.
 */
using System;
using System.Windows.Forms;
using MelnoBex;
using System.ComponentModel;
using Port;
using DesignProgress;
using TemplateObjet;
using System.Reflection;


namespace Parametrage.Controls
{
	public partial class ControlParamPort : VUserControl
    {
        #region LIBELLE
        [Category( "Event Browse" )]
		[Description( "Retourne ou définit l'événement se produisant à la validation de la fenêtre de saisie. Juste avant le rafraîchissement de la liste" )]
		[Browsable( true )]
		public event EventHandler EventApresValidation;

        private SerialiseurOption _SerialiseurOption = new SerialiseurOption();

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public TOptionPort OptionPort
        {
            get
            {
                return _SerialiseurOption.OptionPort;
            }
            set
            {
                // The option is stored before the combo box moves, so a SelectedIndexChanged
                // raised by that move finds the types equal and only refreshes the display instead
                // of building another option.
                _SerialiseurOption.OptionPort = value;
                avComboBoxEnum1.SelectedItem = value.TypeDePort;
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public SerialiseurOption SerialiseurOption
        {
            get
            {
                return _SerialiseurOption;
            }
            set
            {
                _SerialiseurOption = value;
                avComboBoxEnum1.SelectedItem = value.OptionPort.TypeDePort;
            }
        }



		#endregion

		public string Info
		{
			get
			{
				return vGroupBox1.Text;
			}
			set
			{
				vGroupBox1.Text = value;
			}
		}


		public ControlParamPort()
		{
			InitializeComponent();

		}


		public void AfficheDonnee()
		{
			// The settings and test buttons are enabled only when the option reports
			// IsParametrage.
			if ( OptionPort.IsParametrage )
			{
				vButton1.Enabled = true;
				vButtonTest.Enabled = true;
			}
			else
			{
				vButton1.Enabled = false;
				vButtonTest.Enabled = false;
			}
			vParam.Text = OptionPort.ParamToString();
			vTooltip1.SetToolTip( vParam, vParam.Text );
		}

		#region EVENT

		private void vButton1_Click( object sender, EventArgs e )
		{
            // Added just before the dialog opens and removed in the handler, so the handler reacts
            // once to the parent coming back.
            _SerialiseurOption.OptionPort.ApresParentReactive += new EventHandler( OptionPort_ApresParentReactive );
            _SerialiseurOption.OptionPort.Param (this.FindForm());
		}

        void OptionPort_ApresParentReactive( object sender, EventArgs e )
        {

            _SerialiseurOption.OptionPort.ApresParentReactive -= new EventHandler( OptionPort_ApresParentReactive );
            if ( EventApresValidation != null )
            {
                EventApresValidation( this, EventArgs.Empty );
            }
            AfficheDonnee();

        }



		private void vButtonTest_Click( object sender, EventArgs e )
		{
			Traitment Traitment = new Traitment( LoadResources.LoadPack.Translate("Test d'impression") );
			Traitment.TraitmentProc += ( DesignProgress.Traitment Source, ProgressStats Stats ) =>
			{
				// _Eltron is read when the task runs, not when the button is clicked.
				if ( _Eltron )
				{
					OptionPort.TestImpressionEltron( Source );
				}
				else
				{
					OptionPort.TestImpressionTicket( Source);
				}
			};
			Traitment.BeginExecute( this.FindForm() );
		}

		private void avComboBoxEnum1_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( (TypeDePort)avComboBoxEnum1.SelectedItem != OptionPort.TypeDePort )
			{//Si le type de Port a change
				// on change l'Option
				Type t = avComboBoxEnum1.SelectedItem.GetType();
				String val = Enum.GetName( t, avComboBoxEnum1.SelectedItem );
				FieldInfo fi = t.GetField( val );
				// Every enumeration member must carry an OptionAttribut whose type has a
				// parameterless constructor, otherwise the [0] index or CreateInstance throws.
				OptionAttribut oa = (OptionAttribut)fi.GetCustomAttributes( typeof( OptionAttribut ), false )[0];
				OptionPort = (TOptionPort)Activator.CreateInstance( oa.Option );
				if ( EventApresValidation != null )
				{
					EventApresValidation( this, EventArgs.Empty );
				}
			}
			AfficheDonnee();
		}
		#endregion





		private bool _Eltron;

		public bool Eltron 
		{
			get { return _Eltron; }
			set { _Eltron = value; }
		}

    }


}
