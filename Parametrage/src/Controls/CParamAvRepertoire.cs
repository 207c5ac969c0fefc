/*
 * Lets the user pick a directory for one parameter, and stores it as the parameter value only once
 * the path is known to exist. ConstructControl builds a panel holding a title label and a
 * directory picker, places it below WhereIAm and returns the height it used. Edits call the
 * caller's handler through DataChanged straight away. The stored value changes only in the
 * validation handler, which flags an empty or missing path on the picker instead of storing it.
 */
using System;
using System.Windows.Forms;
using MelnoBex;
using System.Drawing;
using ObnoTor;
using RenraLix;
using System.Collections.Generic;
using System.IO;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
	class CParamAvRepertoire:CParam
	{
		/// <summary>
		/// Null until ConstructControl runs, so SetParametre must not be used before the control is
		/// built.
		/// </summary>
		public RenraLix.AvRepertoire AvRepertoire;

		public override object SetParametre
		{
			set
			{
				AvRepertoire.Repertoire = (string)value;
			}
		}


		public CParamAvRepertoire( Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre )
			: base( definition, valeurs, ListDesControlParametre )
		{

		}

		public override int ConstructControl( Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right )
		{
			_OriginalEnabledFlag = Right;

			GeneratedControl = new PanelIndicateur( Definition.SaveMethod, toolTip );

			AvRepertoire = new AvRepertoire();
			VLabel vLabel = new VLabel();
			//
			// panel
			//
			GeneratedControl.Size = new System.Drawing.Size( 264, 20 );
			//
			// vTextBox1
			//
			AvRepertoire.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
									| AnchorStyles.Right;
			AvRepertoire.Location = new System.Drawing.Point( 54, 0 );
			AvRepertoire.Size = new System.Drawing.Size( 194, 23 );
			AvRepertoire.TabIndex = 0;
			// Shows the stored value; a ParamValue that is not a string makes this cast throw.
			AvRepertoire.Repertoire = (string)ParamValue;
			if ( myEventHandler != null )
			{
				AvRepertoire.DataChanged += myEventHandler;
			}
			
			if ( toolTip != null ) toolTip.SetToolTip( AvRepertoire, Definition.Description );
			AvRepertoire.DataValidated += new EventHandler( vTextBox1_ValideSelection );
			//
			// vLabel1
			//
			vLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
					| AnchorStyles.Left | AnchorStyles.Right;
			vLabel.Location = new System.Drawing.Point( 0, 4 );
			vLabel.Size = new System.Drawing.Size( 48, 20 );
			vLabel.TabIndex = 1;
			vLabel.Text = Definition.Title;
			if ( toolTip != null ) toolTip.SetToolTip( vLabel, Definition.Description );
			//
			// panel
			//
			GeneratedControl.Controls.Add( vLabel );
			GeneratedControl.Controls.Add( AvRepertoire );
			// Leaves an 8-pixel gap on the left and, with the width reduced by 16, on the right;
			// the top sits 8 pixels below WhereIAm.
			GeneratedControl.Location = new System.Drawing.Point( pParent.DisplayRectangle.X + 8, WhereIAm + 8 );
			GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
			GeneratedControl.Height = 26;
			GeneratedControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// Tag holds this parameter object, so it can be reached from the panel alone.
			GeneratedControl.Tag = this;
			if ( toolTip != null ) toolTip.SetToolTip( GeneratedControl, Definition.Description );
			GeneratedControl.Enabled = Right;
			GeneratedControl.TabIndex = TabIndex++;
			pParent.Controls.Add( GeneratedControl );
			// The vertical space used, for example 26 + 8 = 34 with the fixed height set above.
			return GeneratedControl.Height + 8;
		}

		private void vTextBox1_ValideSelection( object sender, EventArgs e )
		{
			AvRepertoire AvRepertoire1 = (AvRepertoire)sender;
			string Rep = AvRepertoire1.Repertoire;
			// An empty path and a path to a directory that does not exist each mark the picker
			// with a different code and return without touching ParamValue, so the previous value
			// stays.
			if ( Rep == "" )
			{
				new VCtrlHotSpot( sender as Control, 150994945 );
				return;

			}
			else
			{
				if ( !Directory.Exists( Rep ) )
				{
					new VCtrlHotSpot( sender as Control, 150994948 );
					return;
				}
			}
			
			ParamValue = Rep;
			
			
		}
	}
}
