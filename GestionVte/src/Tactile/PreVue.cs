/*
 * Tool window that previews touch keys. Refrech rebuilds the preview control from ToucheTactiles,
 * Taille and the chosen orientation, and runs when the window is shown, on Refresh, and when
 * either radio button changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MelnoBex;

namespace GestionVte.Tactile
{
  internal sealed partial class PreVue : ObnoTor.VForm
  {
    #region Varibas

    public int Taille = 4;
    public ToucheTactiles ToucheTactiles;

    #endregion

    public PreVue()
    {
      InitializeComponent();
    }

    #region Private

    private void vClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void vButton1_Click(object sender, EventArgs e)
    {
      Refrech();
    }

    private void vVertical_CheckedChanged(object sender, EventArgs e)
    {
      Refrech();
    }

    #endregion

    public void Refrech()
    {
      vTactile.Build(ToucheTactiles, Taille, vVertical.Checked);

      // Keeps the form's margin around the panel constant, so the panel just fits the rebuilt
      // control.
      Size = new Size(vTactile.Width + Size.Width - vPanel1.Size.Width, vTactile.Height + Size.Height - vPanel1.Size.Height);
    }

    private void PreVue_Shown(object sender, EventArgs e)
    {
      Refrech();
    }

  }
}
