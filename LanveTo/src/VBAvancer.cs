/*
 * Implements a button-style check box that switches a window between a normal and an advanced
 * layout. When unchecked it shows the Normal panel and hides Avance; when checked it does the
 * reverse. The hosting form, and the optional ControlReTaille, then grows or shrinks by the height
 * difference, and DeltaWidth is added or removed when the checked state really changes. The host
 * form is found once the control's topmost ancestor is a Form. If that form is a VForm, the mode
 * is saved and restored through the current user's parameters around its XML save and load.
 */
using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;
using MelnoBex;
using ObnoTor ;
using Parametre ;

namespace LanveTo
{
  /// <summary>
  /// Description résumée de VBAvancer.
  /// </summary>
  public class VBAvancer : MelnoBex.VCheckBox
  {
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components ;
		private System.Windows.Forms.ImageList vIList ;
    private System.Windows.Forms.Panel _Normal ;
    private System.Windows.Forms.Panel _Avance ;
    private Form _WinParent ;
    private Control _ControlReTaille ;
    /// <summary>
    /// Pixels added to the width of the form and of ControlReTaille in advanced mode, and removed
    /// in normal mode; 0 turns width changes off.
    /// </summary>
    private int _DeltaWidth = 0 ;
    
    /// <summary>
    /// _TAv and _TN record whether the advanced and normal panel heights are currently counted in
    /// the window height. Both start true, as if both panels were laid out, so the first switch to
    /// normal mode only removes the advanced panel height. They also make a repeated call in the
    /// same mode compute an offset of 0.
    /// </summary>
    private bool _TAv = true ;
    private bool _TN = true ;
    /// <summary>
    /// Checked state after the last completed switch. Width changes only apply while Checked
    /// differs from it, so the delta is not applied twice for the same state.
    /// </summary>
    private bool _OldCheched = false;

    /// <summary> 
    /// Nettoyage des ressources utilisées.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose() ;
      }
      base.Dispose( disposing ) ;
    }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vIList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// vIList
			// 
			this.vIList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.vIList.ImageSize = new System.Drawing.Size(32, 32);
			this.vIList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// VBAvancer
			// 
			this.Appearance = System.Windows.Forms.Appearance.Button;
			this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ImageList = this.vIList;
			this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ParentChanged += new System.EventHandler(this.VBAvancer_ParentChanged);
			this.CheckedChanged += new System.EventHandler(this.VBAvancer_CheckedChanged);
			this.ResumeLayout(false);

		}
		
    [DefaultValue(0)]
    [Category("Comportement")]
    [Description("Delta d'affichage de la largeur du contrôle")]
    public int DeltaWidth 
		{
			get
			{
				return this._DeltaWidth ;
			}
			set
			{
				this._DeltaWidth = value ;
			}
		}

    [Category("Lien")]
    [Description("Panel affiché en mode normal")]
    public Panel Normal
    {
			set
			{
				this._Normal = value ;
			}
      get
      {
        return this._Normal ;
      }
    }

    [Category("Lien")]
    [Description("Panel affiché en mode avancé")]
    public Panel Avance
    {
      set
      {
        this._Avance = value ;
      }
      get
      {
        return this._Avance ;
      }
    }

    [Category("Lien")]
    [Description("Contrôle à re-tailler en plus de la fenêtre")]
    public Control ControlReTaille
    {
      set
      {
        this._ControlReTaille = value ;
      }
      get
      {
        return this._ControlReTaille ;
      }
    }
    
    public VBAvancer()
    {
      InitializeComponent() ;

      // The order matters: "Normal" lands at index 0 and "Avance" at index 1, the indices the mode
      // methods select.
      this.vIList.Images.Add(LoadResources.LoadPack.Images("Normal"));
      this.vIList.Images.Add(LoadResources.LoadPack.Images("Avance"));
    }

    private void _ModeNormal()
    {
      // The button shows the image and label of the mode it switches to, not of the current one.
      this.ImageIndex = 1;
			this.Checked = false ;
			this.Text = LoadResources.LoadPack.Translate("Avancé");
      // Height offset for the window. For example, with Normal 40 and Avance 120 pixels high, the
      // first call gives -120, and coming back from advanced mode gives +40 - 120 = -80.
      int Decalage = 0 ;
      if (this._Normal != null)
      {
        if (!this._TN)
        {
          Decalage = Decalage + this._Normal.Height ;
        }
        this._Normal.Visible = true ;
        this._TN = true ;
      }
      if (this._Avance != null)
      {
        if (this._TAv)
        {
          Decalage = Decalage - this._Avance.Height ;
        }
        this._Avance.Visible = false ;
        this._TAv = false ;
      }

      if (this._WinParent != null)
      {
        // The minimum height is lowered first, otherwise the form would clamp the new height at
        // its old minimum; exceptions from this assignment are ignored and the height is still
        // set.
        if (this._WinParent.MinimumSize.Height > (this._WinParent.Height + Decalage))
        {
          try
          {
            this._WinParent.MinimumSize = new Size(this._WinParent.MinimumSize.Width, this._WinParent.Height + Decalage);
          }
          catch
          {}
        }
        // A maximum height of 0 means no limit; otherwise the maximum is raised when the new
        // height would exceed it.
        if (this._WinParent.MaximumSize.Height != 0 && this._WinParent.MaximumSize.Height < this._WinParent.Height + Decalage)
        {
          this._WinParent.MaximumSize = new Size(this._WinParent.MaximumSize.Width, this._WinParent.Height + Decalage);
        }
        this._WinParent.Height = this._WinParent.Height + Decalage;
        // The width only shrinks when the state changed since the last switch; the minimum width
        // is lowered first, never below 0, so it does not block the shrink.
        if (this._DeltaWidth != 0 && this._OldCheched != this.Checked)
        {
          if (this._WinParent.MinimumSize.Width > (this._WinParent.Width - this._DeltaWidth))
          {
            this._WinParent.MinimumSize = new Size(Math.Max(this._WinParent.Width - this._DeltaWidth, 0), this._WinParent.MinimumSize.Height);
          }
          this._WinParent.Width = this._WinParent.Width - this._DeltaWidth;
        }
      }
      if (this._ControlReTaille != null)
      {
        // Only container controls get their minimum size adjusted here; any control gets its
        // height, and possibly its width, changed below.
        if (this._ControlReTaille is ContainerControl)
        {
          ContainerControl CC = this._ControlReTaille as ContainerControl;
          if (CC.MinimumSize.Height > (CC.Height + Decalage))
          {
            CC.MinimumSize = new Size(CC.MinimumSize.Width, CC.Height + Decalage);
          }
          if (this._DeltaWidth != 0 && this._OldCheched != this.Checked)
          {
            if (CC.MinimumSize.Width > (CC.Width - this._DeltaWidth))
            {
              CC.MinimumSize = new Size(CC.Width - this._DeltaWidth, CC.MinimumSize.Height);
            }
          }
        }
        this._ControlReTaille.Height = this._ControlReTaille.Height + Decalage;
        if (this._DeltaWidth != 0 && this._OldCheched != this.Checked)
        {
          this._ControlReTaille.Width = this._ControlReTaille.Width - this._DeltaWidth;
        }
      }
    }

    private void _ModeAvance()
    {
		this.ImageIndex = 0 ;
		this.Checked = true ;
		this.Text = LoadResources.LoadPack.Translate("Normal");

      // Mirror of the normal-mode offset: with the same heights, switching from normal gives -40 +
      // 120 = +80.
      int Decalage = 0 ;
      if (this._Normal != null)
      {
        if (this._TN)
        {
          Decalage = Decalage - this._Normal.Height ;
        }
        this._Normal.Visible = false ;
        this._TN = false ;
      }
      if (this._Avance != null)
      {
        if (!this._TAv)
        {
          Decalage = Decalage + this._Avance.Height ;
        }
        this._Avance.Visible = true ;
        this._TAv = true ;
      }

      if (this._WinParent != null)
      {
        if (this._WinParent.MinimumSize.Height > (this._WinParent.Height + Decalage))
        {
          this._WinParent.MinimumSize = new Size(this._WinParent.MinimumSize.Width, this._WinParent.Height + Decalage);
        }
        if (this._WinParent.MaximumSize.Height != 0 && this._WinParent.MaximumSize.Height < this._WinParent.Height + Decalage)
        {
          this._WinParent.MaximumSize = new Size(this._WinParent.MaximumSize.Width, this._WinParent.Height + Decalage);
        }
        this._WinParent.Height = this._WinParent.Height + Decalage;
        // The width grows by DeltaWidth only on a real state change, after lowering a minimum
        // width that would exceed the new width.
        if (this._DeltaWidth != 0 && this._OldCheched != this.Checked)
        {
          if (this._WinParent.MinimumSize.Width > (this._WinParent.Width + this._DeltaWidth))
          {
            this._WinParent.MinimumSize = new Size(this._WinParent.Width + this._DeltaWidth, this._WinParent.MinimumSize.Height);
          }
          this._WinParent.Width = this._WinParent.Width + this._DeltaWidth;
        }
      }
      if (this._ControlReTaille != null)
      {
        if (this._ControlReTaille is ContainerControl)
        {
          ContainerControl CC = this._ControlReTaille as ContainerControl;
          if (CC.MinimumSize.Height > (CC.Height + Decalage))
          {
            CC.MinimumSize = new Size(CC.MinimumSize.Width, CC.Height + Decalage);
          }
          // Unlike normal mode, the container's maximum height is raised here too, since the
          // offset is usually positive.
          if (CC.MaximumSize.Height != 0 && CC.MaximumSize.Height < CC.Height + Decalage)
          {
            CC.MaximumSize = new Size(CC.MaximumSize.Width, CC.Height + Decalage);
          }
          if (this._DeltaWidth != 0 && this._OldCheched != this.Checked)
          {
            if (CC.MinimumSize.Width > (CC.Width + this._DeltaWidth))
            {
              CC.MinimumSize = new Size(CC.Width + this._DeltaWidth, CC.MinimumSize.Height);
            }
          }
        }
        this._ControlReTaille.Height = this._ControlReTaille.Height + Decalage;
        if (this._DeltaWidth != 0 && this._OldCheched != this.Checked)
        {
          this._ControlReTaille.Width = this._ControlReTaille.Width + this._DeltaWidth;
        }
      }
    }

    /// <summary>
    /// Unsubscribes from whichever control raised the event, then looks for the root of the control
    /// tree. If the root is not yet a Form, it subscribes to that root's ParentChanged instead. The
    /// search is then repeated each time the tree is attached higher, until a Form is reached.
    /// </summary>
    private void VBAvancer_ParentChanged(object sender, EventArgs e)
    {
      ((Control)sender).ParentChanged -= new System.EventHandler(this.VBAvancer_ParentChanged);
      Control T = this._ReturnParent((Control)sender) ;
      if (T is Form)
      {
        this._WinParent = (Form)T ;
        // The window starts in normal mode. _OldCheched is set to false afterwards so that the next
        // switch to advanced counts as a real change and applies the width delta.
        this._ModeNormal() ;
        this._OldCheched = false;
        // Only VForm hosts persist the mode, keyed by the form's NomDeSauveGarde under "TypeMode".
        if (this._WinParent is VForm)
        {
          ((VForm)this._WinParent).AvantSauvegardXml += new System.EventHandler(this.VBAvancer_AvantSauvegardXml) ;
          ((VForm)this._WinParent).ApresLectureXml += new System.EventHandler(this.VBAvancer_ApresLectureXml) ;
        }
      }
      else
      {
        T.ParentChanged += new EventHandler(this.VBAvancer_ParentChanged) ;
      }
    }

    /// <summary>
    /// Restores the saved mode after the form reads its XML, with normal mode as the default when
    /// nothing is stored. If the assignment changes Checked, CheckedChanged already switches the
    /// layout. The explicit call that follows then computes an offset of 0 and, with _OldCheched
    /// already equal to Checked, makes no width change.
    /// </summary>
    private void VBAvancer_ApresLectureXml(object sender, EventArgs e)
    {
			VForm WFP = (VForm)this._WinParent;
			if (Parametre.CurrentUser.ConfortParams != null)
				this.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParamStruct(WFP.NomDeSauveGarde, "TypeMode", false);
      if (this.Checked)
      {
        this._ModeAvance() ;
      }
      else
      {
        this._ModeNormal() ;
      }
      this._OldCheched = this.Checked;
    }

    /// <summary>
    /// Stores the current checked state before the form writes its XML; it expects ConfortParams to
    /// be set.
    /// </summary>
    private void VBAvancer_AvantSauvegardXml(object sender, EventArgs e)
    {
			VForm WFP = (VForm)this._WinParent;
			Parametre.CurrentUser.ConfortParams.SetParamStruct(WFP.NomDeSauveGarde, "TypeMode", this.Checked);
    }

    /// <summary>
    /// Follows Parent links recursively and returns the topmost control, which is the control
    /// itself when it has no parent.
    /// </summary>
    private Control _ReturnParent(Control control)
    {
      if (control.Parent != null)
      {
        return this._ReturnParent(control.Parent) ;
      }
      else
      {
        return control ;
      }
    }

    /// <summary>
    /// Switches the layout on each toggle, then records the state so the width delta is applied
    /// once per change.
    /// </summary>
    private void VBAvancer_CheckedChanged(object sender, EventArgs e)
    {
      if (this.Checked)
      {
        this._ModeAvance() ;
      }
      else
      {
        this._ModeNormal() ;
      }
      this._OldCheched = this.Checked;
    }
	}
}
