/*
 * Wraps a standard progress bar in a user control, passes its range, value and step properties and
 * its step and increment calls straight through to that inner bar, and resizes the inner bar to
 * fill the control each time the control is resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelnoBex
{
	/// <summary>
	/// Description rsume de VProgressBar.
	/// </summary>
	public class VProgressBar : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ProgressBar Bar;
		public int Maximum{get{return Bar.Maximum;}set{Bar.Maximum = value;}}
		public int Minimum{get{return Bar.Minimum;}set{Bar.Minimum = value;}}
		public int Value{get{return Bar.Value;}set{Bar.Value = value;}}
		public int Step{get{return Bar.Step;}set{Bar.Step = value;}}
		public VProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.Bar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// Bar
			// 
			this.Bar.Location = new System.Drawing.Point(0, 0);
			this.Bar.Name = "Bar";
			this.Bar.Size = new System.Drawing.Size(150, 24);
			this.Bar.TabIndex = 0;
			this.Controls.Add(this.Bar);
			this.Name = "VProgressBar";
			this.Size = new System.Drawing.Size(150, 24);
			this.Resize += new System.EventHandler(this.VProgressBar_Resize);
			this.ResumeLayout(false);
		}
		public virtual void VProgressBar_Resize(System.Object sender, System.EventArgs e)
		{
			// Keeps the inner bar the same size as the control, which both start at 150 by 24.
			Bar.Size = Size;
		}
		public virtual void PerformStep()
		{
			Bar.PerformStep();
		}
		public virtual void Increment(int value)
		{
			Bar.Increment(value);
		}
	}
}
