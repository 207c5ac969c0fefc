/*
 * User control that edits one ElementCondition of a report: an active check box, a first operand
 * picked from the report's columns, an operator from the ConditionOperator enumeration, and a
 * second operand that is either a column or a typed constant. PublishDatas loads a condition and a
 * report into the controls. CheckApply then compares the controls with the condition, returns
 * which refreshes are needed and writes the values back only when asked. When the first operand
 * column shows a percentage, the constant is displayed multiplied by 100 and stored divided by
 * 100. Edits raise PropertiesChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.Common;
using System.Windows.Forms;
using VReport.Configuration;

namespace MReportDesigner.UI.Manager
{
    /// <summary>
    /// Gestion du détail d'une condition dans un rapport
    /// </summary>
    public class ConditionProperties : MelnoBex.VUserControl 
    {
        #region Variables
        /// <summary>
        /// Condition being edited; it stays null until PublishDatas supplies one, and while it is
        /// null CheckApply returns None.
        /// </summary>
        private VReport.Configuration.ElementCondition _Condition;
        private System.ComponentModel.IContainer components;
        #endregion

        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VComboBox vComboBoxOperand2;
        private MelnoBex.AvComboBoxEnum vComboBoxOp;
        private MelnoBex.VComboBox vComboBoxOperand1;
        private MelnoBex.VCheckBox vCheckBox1;
        /// <summary>
        /// indique aux composants que nous sommes dans un rapport de pourcent
        /// </summary>
        private bool percMode;


        #region accesseurs Public
        /// <summary>
        /// Reads the check box rather than the condition, so it reflects a change that has not been
        /// applied yet.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return ( vCheckBox1.Checked);
            }
        }

        /// <summary>
        /// Titre de la condition
        /// </summary>
        [Category("Design"), Description("Titre du contrôle"), Browsable(true)]
        public string Title 
        {
            get
            {
                return myTitle;
            }
            set
            {   
                // The null check lets the title be set before the group box exists; the
                // constructor copies myTitle into the group box once it has been created.
                myTitle = value;
                if(vGroupBox2 != null)
                    vGroupBox2.Text = myTitle;
            }
        }
        #endregion       
        
        #region variables privées
        /// <summary>
        /// Default title, translated when the control is built.
        /// </summary>
        private string myTitle = LoadResources.LoadPack.Translate("Condition");
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur principal de ConditionProperties
        /// </summary>
        public ConditionProperties()
        {
            InitializeComponent();

            vGroupBox2.Text = myTitle;
        }
        #endregion
      

        #region Publications des données
        /// <summary>
        /// Affecte les données
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="iCondition"></param>
        public void PublishDatas(ManagedReports.Params.EMEdition Report, ElementCondition iCondition)
        {
            try
            {
                // Layout is suspended while the lists are rebuilt; the finally block resumes it
                // even if filling throws.
                this.SuspendLayout();
                this._Condition = iCondition;
                if (_Condition != null)
                {
                    vGroupBox2.Enabled = true;
                    vCheckBox1.Checked = _Condition.IsActive;

                    // remplissage des listes
                    if (Report != null)
                    {
                        // Both lists are emptied and rebuilt from the report's columns, leaving
                        // out columns without a template element; the same column objects go into
                        // both lists.
                        this.vComboBoxOperand1.SelectedIndex = -1;
                        this.vComboBoxOperand2.SelectedIndex = -1;
                        this.vComboBoxOperand1.Items.Clear();
                        this.vComboBoxOperand2.Items.Clear();
                        foreach (ManagedReports.Params.EMEditionColumn Column in Report.Columns)
                        {
                            if (Column.TemplateElement != null)
                            {
                                this.vComboBoxOperand1.Items.Add(Column);
                                this.vComboBoxOperand2.Items.Add(Column);
                                if (_Condition != null)
                                {
                                    // A column is selected when it matches the stored operand; if
                                    // several columns match, the last one checked stays selected.
                                    if (Column.IsColumnSearchedForOperandResolution(_Condition.Operand1))
                                        this.vComboBoxOperand1.SelectedItem = Column;
                                    if (Column.IsColumnSearchedForOperandResolution(_Condition.Operand2))
                                        this.vComboBoxOperand2.SelectedItem = Column;
                                }
                            }
                        }
                    }

                    // After the lists are filled, if no column matched the first operand the first
                    // column is chosen, so operand 1 is never left unselected while columns exist.
                    this.vComboBoxOp.SelectedItem = _Condition.Operator;
                    if (vComboBoxOperand1.SelectedIndex < 0 && vComboBoxOperand1.Items.Count > 0)
                        this.vComboBoxOperand1.SelectedIndex = 0;

                    // Order matters: CheckPercMode sets percMode before ShowConstantOperand2
                    // formats the constant, and CheckDisabled uses the check box value set above.
                    CheckPercMode();
                    ShowConstantOperand2();
                    CheckDisabled();
                }
                else
                {
                    // With no condition the whole group is disabled and the lists keep their
                    // previous content.
                    vGroupBox2.Enabled = false;
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Affiche la 2e opérande en mode constante
        /// </summary>
        private void ShowConstantOperand2()
        {
            // A second operand starting with '{' is treated as a column reference and left to the
            // list selection; any other non-empty value is written as text. In percent mode a
            // stored 0.25 is shown as 25, and a value that is not a decimal is shown unchanged.
            if (_Condition.Operand2.Length > 0 && _Condition.Operand2.Substring(0, 1) != "{")
            {
                if (percMode)
                {
                    try
                    {
                        this.vComboBoxOperand2.Text = Convert.ToString(Convert.ToDecimal(_Condition.Operand2) * 100);
                    }
                    catch
                    {
                        this.vComboBoxOperand2.Text = _Condition.Operand2;
                    }
                }
                else
                    this.vComboBoxOperand2.Text = _Condition.Operand2;
            }
        }

        #endregion
        #region Accesseurs privés
        
        /// <summary>
        /// With Apply false this only reports what a change would need; with Apply true it also
        /// writes the new values into the condition. Toggling the check box alone yields
        /// NeedRefresh; changing an operand or the operator yields NeedRefresh and
        /// NeedRefreshConditions, but only while the box is checked.
        /// </summary>
        public ReportConfig.ReportNeeds CheckApply(bool Apply)
        {
            ReportConfig.ReportNeeds Result = ReportConfig.ReportNeeds.None;
            if (_Condition == null)
                return Result;

            // opération sur la condition ?
            if (vCheckBox1.Checked != _Condition.IsActive)
            {
                Result |= ReportConfig.ReportNeeds.NeedRefresh;
                if (Apply)
                    _Condition.IsActive = vCheckBox1.Checked;
            }
            
            // opérandes
            string Operand1 = "", Operand2 = "";
            // Operands are kept as the strings returned by GetUIDForOperand; an empty string means
            // nothing was chosen.
            if (vComboBoxOperand1.SelectedIndex >= 0)
                Operand1 = (vComboBoxOperand1.SelectedItem as ManagedReports.Params.EMEditionColumn).GetUIDForOperand();
            // A selected column takes priority over typed text. In percent mode the typed constant
            // is divided by 100, so 25 is stored as 0.25, and text that is not a decimal becomes
            // empty.
            if (vComboBoxOperand2.SelectedItem is ManagedReports.Params.EMEditionColumn )
                Operand2 = (vComboBoxOperand2.SelectedItem as ManagedReports.Params.EMEditionColumn).GetUIDForOperand();
            else if (percMode && vComboBoxOperand2.Text != "")
            {
                try
                {
                    Operand2 =Convert.ToString( Convert.ToDecimal(vComboBoxOperand2.Text) / 100 );
                }
                catch
                {
                    Operand2 = "";
                }
            }
            else
                Operand2 = vComboBoxOperand2.Text;
            
            // Equality is the default when no operator is selected.
            VReport.Constantes.ConditionOperator op = VReport.Constantes.ConditionOperator.Equality;
            if (this.vComboBoxOp.SelectedIndex >= 0)
                op = (VReport.Constantes.ConditionOperator)vComboBoxOp.SelectedItem;

            if (Operand1 != _Condition.Operand1 || Operand2 != _Condition.Operand2 || op != _Condition.Operator)
            {
                if (Apply)
                {
                    _Condition.Operator = op;
                    _Condition.Operand1 = Operand1;
                    _Condition.Operand2 = Operand2;
                }
                // A change to an inactive condition is still written when Apply is true, but it
                // requests no refresh.
                if(vCheckBox1.Checked)
                {
                    Result |= ReportConfig.ReportNeeds.NeedRefresh |
                        ReportConfig.ReportNeeds.NeedRefreshConditions;
                }
            }

            return Result;
        }

        /// <summary>
        /// Vérifie si on doit mettre l'UI en disabled
        /// </summary>
        private void CheckDisabled()
        {
            // The three inputs follow the check box; unchecking leaves them visible but disabled.
            bool enabled = vCheckBox1.Checked;
            this.vComboBoxOp.Enabled = enabled;
            this.vComboBoxOperand1.Enabled = enabled;
            this.vComboBoxOperand2.Enabled = enabled;
        }

        #endregion
        #region Ev UI sur user control
        /// <summary>
        /// Raises PropertiesChanged with null event arguments, so handlers must not read them.
        /// </summary>
        private void OnChange()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, null);
        }

        #region PropertiesChanged
        /// <summary>
        /// Cet évènement sert à signaler à l'utilisateur que les propriétés ont été changées 
        /// </summary>
        [Category("Comportement"), Description("Cet évènement est déclenché lorsque les propriétés sont changées"), Browsable(true)]
        public event EventHandler PropertiesChanged;
        #endregion
        private void vComboBoxOperand2_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnChange();
        }
        private void vComboBoxOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnChange();
        }
        private void vComboBoxOperand1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new first operand can switch percent mode and redisplay the constant before
            // listeners are notified.
            CheckPercMode();
            this.OnChange();
        }
        private void vCheckBox1_CheckedChanged_1(object sender, EventArgs e)
        {
            CheckDisabled();
            this.OnChange();
        }
        /// <summary>
        /// Typing a constant raises no selection change, so the change is reported when the field
        /// is validated.
        /// </summary>
        private void vComboBoxOperand2_Validated(object sender, EventArgs e)
        {
            this.OnChange();
        }
        #endregion

        /// <summary>
        /// Vérifie si on doit passer en mode 100%
        /// </summary>
        private void CheckPercMode()
        {
            // Percent mode is on when the selected first-operand column uses a relative or
            // percentage-of-mean presentation, or its template element is of Percentage type. The
            // constant is redisplayed only when the mode flips.
            bool perc = false;
            if (vComboBoxOperand1.SelectedItem != null)
            {
                ManagedReports.Params.EMEditionColumn col = (ManagedReports.Params.EMEditionColumn)vComboBoxOperand1.SelectedItem;
                if (col.Presentation == VReport.Constantes.ReportRelativeOp.RelativeFromLevel || col.Presentation == VReport.Constantes.ReportRelativeOp.PercentageEcartMoyenneFromLevel || col.Presentation == VReport.Constantes.ReportRelativeOp.RelativeFromColumn ||
                    col.Presentation == VReport.Constantes.ReportRelativeOp.RelativeFromTotal || col.Presentation == VReport.Constantes.ReportRelativeOp.PercentageEcartMoyenneFromTotal || col.TemplateElement.Type == VReport.Constantes.ElementFieldType.Percentage)
                    perc = true;
            }

            if (perc != percMode)
            {
                percMode = perc;
                ShowConstantOperand2();
            }
        }

        #region Code généré par le Concepteur de composants 
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer's component container is disposed only on explicit disposal; the base
            // class then releases the rest.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur de composants
        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vComboBoxOperand2 = new MelnoBex.VComboBox();
            this.vComboBoxOp = new MelnoBex.AvComboBoxEnum();
            this.vComboBoxOperand1 = new MelnoBex.VComboBox();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.Controls.Add(this.vComboBoxOperand2);
            this.vGroupBox2.Controls.Add(this.vComboBoxOp);
            this.vGroupBox2.Controls.Add(this.vComboBoxOperand1);
            this.vGroupBox2.Controls.Add(this.vCheckBox1);
            this.vGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(295, 74);
            this.vGroupBox2.TabIndex = 2;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Condition";
            // 
            // vComboBoxOperand2
            // 
            this.vComboBoxOperand2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vComboBoxOperand2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxOperand2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxOperand2.DrawMode = DrawMode.OwnerDrawFixed;
            this.vComboBoxOperand2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOperand2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOperand2.FormattingEnabled = true;
            this.vComboBoxOperand2.Location = new System.Drawing.Point(180, 44);
            this.vComboBoxOperand2.Name = "vComboBoxOperand2";
            this.vComboBoxOperand2.Size = new System.Drawing.Size(109, 21);
            this.vComboBoxOperand2.TabIndex = 7;
            this.vComboBoxOperand2.Validated += new System.EventHandler(this.vComboBoxOperand2_Validated);
            this.vComboBoxOperand2.SelectedIndexChanged += new System.EventHandler(this.vComboBoxOperand2_SelectedIndexChanged);
            // 
            // vComboBoxOp
            // 
            this.vComboBoxOp.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxOp.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxOp.DrawMode = DrawMode.OwnerDrawFixed;
            this.vComboBoxOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxOp.Enumeration = "VReport.Constantes.ConditionOperator, VReport";
            this.vComboBoxOp.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOp.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOp.FormattingEnabled = true;
            this.vComboBoxOp.Location = new System.Drawing.Point(113, 44);
            this.vComboBoxOp.Name = "vComboBoxOp";
            this.vComboBoxOp.Size = new System.Drawing.Size(61, 21);
            this.vComboBoxOp.TabIndex = 6;
            this.vComboBoxOp.SelectedIndexChanged += new System.EventHandler(this.vComboBoxOp_SelectedIndexChanged);
            // 
            // vComboBoxOperand1
            // 
            this.vComboBoxOperand1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxOperand1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxOperand1.DrawMode = DrawMode.OwnerDrawFixed;
            this.vComboBoxOperand1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxOperand1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOperand1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOperand1.FormattingEnabled = true;
            this.vComboBoxOperand1.Location = new System.Drawing.Point(8, 44);
            this.vComboBoxOperand1.Name = "vComboBoxOperand1";
            this.vComboBoxOperand1.Size = new System.Drawing.Size(99, 21);
            this.vComboBoxOperand1.TabIndex = 5;
            this.vComboBoxOperand1.SelectedIndexChanged += new System.EventHandler(this.vComboBoxOperand1_SelectedIndexChanged);
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(6, 19);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(283, 19);
            this.vCheckBox1.TabIndex = 4;
            this.vCheckBox1.Text = "Vérifier la condition suivante :";
            this.vCheckBox1.UseVisualStyleBackColor = true;
            this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged_1);
            // 
            // ConditionProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupBox2);
            this.Name = "ConditionProperties";
            this.Size = new System.Drawing.Size(295, 76);
            this.vGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
