/*
 * A user control that edits a point with a caption label and two numeric boxes, X and Y, each
 * limited to 0 through 10000. The Point property reads and writes both boxes as integers. A change
 * in either box is raised again as this control's DataChanged, with the control itself as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TemplateObjet.ParamsControl;
using MelnoBex;
using Parametrage.Controls.Afficheur;

namespace Parametrage.Controls
{
    public class ControlPoint : VUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private VNumericUpDown vNumericUpDown1;
        private VNumericUpDown vNumericUpDown2;
        private VLabel vLabel1;
        private VLabel vLabel2;
        private VLabel vLabel3;

        /// <summary>
        /// Hidden from the designer and from designer serialization. Get builds a new Point from
        /// both boxes. Set writes X and then Y.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Point Point
        {
            get
            {
                return new System.Drawing.Point(vNumericUpDown1.ValueInt, vNumericUpDown2.ValueInt);
            }
            set
            {
                vNumericUpDown1.ValueInt = value.X;
                vNumericUpDown2.ValueInt = value.Y;
            }
        }

        /// <summary>
        /// Write-only, and only the caption label's text changes.
        /// </summary>
        public string Label
        {
            set
            {
                this.vLabel1.Text = value;
            }
        }

        public event EventHandler DataChanged;

        public ControlPoint()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Relays the change with this control as sender and the original event arguments. The null
        /// check avoids a NullReferenceException when there are no subscribers.
        /// </summary>
        private void vNumericUpDown1_DataChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(this, e);
            }
        }

        private void vNumericUpDown2_DataChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(this, e);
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

        /// <summary>
        /// Horizontal layout: caption at 0 to 203, "X :" at 209, the X box at 236, "Y :" at 302,
        /// the Y box at 329 to 389, which matches the control width of 389. Everything right of the
        /// caption is anchored right, so only the caption stretches.
        /// </summary>
        private void InitializeComponent()
        {
            this.vNumericUpDown1 = new VNumericUpDown();
            this.vNumericUpDown2 = new VNumericUpDown();
            this.vLabel1 = new VLabel();
            this.vLabel2 = new VLabel();
            this.vLabel3 = new VLabel();
            this.SuspendLayout();
            // 
            // vNumericUpDown1
            // 
            this.vNumericUpDown1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDown1.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNumericUpDown1.Location = new System.Drawing.Point(236, 0);
            this.vNumericUpDown1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.vNumericUpDown1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown1.Name = "vNumericUpDown1";
            this.vNumericUpDown1.SelectionLength = 0;
            this.vNumericUpDown1.SelectionStart = 0;
            this.vNumericUpDown1.Size = new System.Drawing.Size(60, 20);
            this.vNumericUpDown1.TabIndex = 2;
            this.vNumericUpDown1.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown1.ValueDouble = 0D;
            this.vNumericUpDown1.ValueInt = 0;
            this.vNumericUpDown1.DataChanged += new System.EventHandler(this.vNumericUpDown1_DataChanged);
            // 
            // vNumericUpDown2
            // 
            this.vNumericUpDown2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.vNumericUpDown2.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDown2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDown2.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNumericUpDown2.Location = new System.Drawing.Point(329, 0);
            this.vNumericUpDown2.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.vNumericUpDown2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown2.Name = "vNumericUpDown2";
            this.vNumericUpDown2.SelectionLength = 0;
            this.vNumericUpDown2.SelectionStart = 0;
            this.vNumericUpDown2.Size = new System.Drawing.Size(60, 20);
            this.vNumericUpDown2.TabIndex = 4;
            this.vNumericUpDown2.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown2.ValueDouble = 0D;
            this.vNumericUpDown2.ValueInt = 0;
            this.vNumericUpDown2.DataChanged += new System.EventHandler(this.vNumericUpDown2_DataChanged);
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(0, 0);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(203, 20);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(209, 0);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(21, 20);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "X :";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel3
            // 
            this.vLabel3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(302, 0);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(21, 20);
            this.vLabel3.TabIndex = 3;
            this.vLabel3.Text = "Y :";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ControlPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vNumericUpDown2);
            this.Controls.Add(this.vNumericUpDown1);
            this.Name = "ControlPoint";
            this.Size = new System.Drawing.Size(389, 20);
            this.ResumeLayout(false);
        }
    }
}
