/*
 * Parameter controls for a settings screen, each wrapping the value held in the base class's
 * ParamValue. The first two classes point an inherited file-search control at a fixed table. The
 * last two build their own controls in ConstructControl, stack them inside the parent and copy
 * user changes back into ParamValue through event handlers. ConstructControl returns the height it
 * used plus an 8-pixel gap, so the caller can place the next control below it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using TemplateObjet.ParamsControl;
using MelnoBex.Templates;
using MelnoBex;
using System.Collections.Generic;
using System.Windows.Forms;
using LienSGBDM;

namespace Parametrage.Controls
{
    internal class CParamTypeClaviers : CParamRenraLix
    {
        /// <summary>
        /// Always true here. CParamDepot does not override this, so it keeps the base class's
        /// result.
        /// </summary>
        public override bool NeedSQLConnection
        {
            get
            {
                return true;
            }
        }
        public CParamTypeClaviers(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(RenraLix.AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = RenraLix.AvRechFile.table.TypeClavier;
                // If ParamValue is not a string, the `as` cast yields null, null == "" is false,
                // and the label path runs. Only an empty string sets Choix to the fixed text
                // "16384".
                if (ParamValue as string == "")
                    AvRechFile.Choix = 16384.ToString();
                else AffichageLibelle();
            }
        }
    }

    internal class CParamDepot : CParamRenraLix
    {
        public CParamDepot(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(RenraLix.AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = RenraLix.AvRechFile.table.Depot;
                // Same rule as CParamTypeClaviers: an empty string gives Choix "16384", and
                // anything else shows the label.
                if (ParamValue as string == "")
                    AvRechFile.Choix = 16384.ToString();
                else AffichageLibelle();
            }
        }
    }
    
    internal class CParamAvSelectDay : CParam
    {
        /// <summary>
        /// Stays null until ConstructControl runs, so SetParametre throws if it is called first.
        /// </summary>
        public RenraLix.AvSelectDays AvSelectDays;
        public override Object SetParametre
        {
            set
            {
                AvSelectDays.DaysList = (string)value;
            }
        }
        

        public CParamAvSelectDay(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        public override int ConstructControl(Control pParent, MelnoBex.VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            _OriginalEnabledFlag = Right;
            GeneratedControl = new PanelIndicateur(Definition.SaveMethod, toolTip);
            AvSelectDays = new RenraLix.AvSelectDays();
                        
            // This width is later replaced by the parent-relative width set further down; only the
            // height of 63 survives.
            GeneratedControl.Size = new Size(353, 63);

            AvSelectDays.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            AvSelectDays.Top = 0;
            AvSelectDays.Left = 0;
            AvSelectDays.Size = new Size(337, 63);
            AvSelectDays.TabIndex = 0;
            
            AvSelectDays.DaysList = (string)ParamValue;
            AvSelectDays.Libelle = Definition.Title;
            if (toolTip != null)
                toolTip.SetToolTip(AvSelectDays, Definition.Description);
            // This class's handler is added before the caller's, so ParamValue already holds the
            // new DaysList when myEventHandler runs.
            AvSelectDays.DataChanged += new EventHandler(vTextBox1_ValideSelection);
            if (myEventHandler != null)
                AvSelectDays.DataChanged += myEventHandler;

            GeneratedControl.Controls.Add(AvSelectDays);

            // Placed 8 pixels in from the parent's display area and 8 below WhereIAm. For example,
            // WhereIAm 100 gives top 108, and the return of 71 puts the next control at 171.
            GeneratedControl.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            GeneratedControl.Width = pParent.DisplayRectangle.Width - 16;
            GeneratedControl.Height = 63;
            GeneratedControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // The panel's Tag points back to this CParam object.
            GeneratedControl.Tag = this;
            GeneratedControl.Enabled = Right;
            // The post-increment uses up one tab index, and the caller sees the advanced counter
            // through ref.
            GeneratedControl.TabIndex = TabIndex++;
            pParent.Controls.Add(GeneratedControl);
            return (GeneratedControl.Height + 8);

        }
        private void vTextBox1_ValideSelection(object sender, System.EventArgs e)
        {
            ParamValue = ((RenraLix.AvSelectDays)sender).DaysList;
        }
    
    }

    internal class CParamAutoParam : CParam
    {
        AutoConfigure.FonctionAutoConfigure AutoConfig;
        AutoConfigure autoConfigure;
        public override Object SetParametre
        {
            set
            {
                autoConfigure.SelectedItem = ParamValue;
            }
        }

        public CParamAutoParam(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        public override int ConstructControl(Control pParent, MelnoBex.VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right)
        {
            _OriginalEnabledFlag = Right;
            autoConfigure = new AutoConfigure();
            // Definition.DefaultValue must not be null, or GetType throws here.
            autoConfigure.Enumeration = Definition.DefaultValue.GetType().AssemblyQualifiedName;
            autoConfigure.DropDown += new EventHandler(vComboBox1_DropDown);
            autoConfigure.Title = Definition.Title;
            autoConfigure.SelectedItem = ParamValue;
            // The handler is attached after SelectedItem is set, so the initial assignment does
            // not write ParamValue back through this handler.
            autoConfigure.SelectedIndexChanged += new EventHandler(vComboBox1_SelectedIndexChanged);
            if (myEventHandler != null)
                autoConfigure.SelectedIndexChanged += myEventHandler;
            autoConfigure.EvAppliquer += new EventHandler(autoConfigure_EvAppliquer);
            autoConfigure.Location = new Point(pParent.DisplayRectangle.X + 8, WhereIAm + 8);
            autoConfigure.Width = pParent.DisplayRectangle.Width - 16;
            autoConfigure.Height = 24;
            autoConfigure.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            autoConfigure.Enabled = Right;
            autoConfigure.TabIndex = TabIndex++;
            pParent.Controls.Add(autoConfigure);
            return (autoConfigure.Height + 8);
        }

        void autoConfigure_EvAppliquer(object sender, EventArgs e)
        {
            // Definition.Configuration must be an object array whose first element is a
            // FonctionAutoConfigure delegate, otherwise the cast throws. A null first element
            // skips the call.
            AutoConfig = (AutoConfigure.FonctionAutoConfigure)((object[])Definition.Configuration)[0];
            if (AutoConfig != null)
            {
                // The delegate receives the control, every parameter control by name and the value
                // set, so applying can change other parameters.
                AutoConfig((AutoConfigure)sender, ListDesControlParametre, Valeurs);
            }
        }

        private void vComboBox1_DropDown(Object sender, EventArgs e)
        {
            (sender as VComboBox).UpdateIU();
        }


        private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is a direct cast, so a sender that is not an AvComboBoxEnum throws
            // InvalidCastException.
            AvComboBoxEnum cmb = (AvComboBoxEnum)sender;
            ParamValue = cmb.SelectedItem;
        }

    }
}
