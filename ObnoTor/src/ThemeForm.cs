using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelnoBex;
using PlugIns;
using TemplateObjet;

namespace ObnoTor
{
    /// <summary>
    /// Base des fenêtres (VForm) : fond aux couleurs du thème de l'utilisateur, lancement par une
    /// entrée de plug-in (IPluggable) et verrouillage des saisies pendant un traitement.
    /// </summary>
    public class ThemeForm : Form, IUpdateIU, IPluggable
    {
        bool _DegradeActif = true;
        bool _BarTitreActif = true;

        /// <summary>
        /// Traitements en cours qui verrouillent les saisies, et saisies qu'ils ont désactivées.
        /// </summary>
        List<object> _Traitements = new List<object>();
        List<Control> _SaisiesDesactivees = new List<Control>();

        PluginEntry _PluginEntry = null;
        object _ParamPlug = null;

        public ThemeForm()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            if (!Parametre.Params.DesignMode)
            {
                Parametre.Params.ModificationTheme += new EventHandler(Params_ModificationTheme);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !Parametre.Params.DesignMode)
            {
                Parametre.Params.ModificationTheme -= new EventHandler(Params_ModificationTheme);
            }
            base.Dispose(disposing);
        }

        #region Thème

        [Category("Apparence"), Browsable(true), DefaultValue(true), Description("Retourne ou definie si un dégradé de couleur est affiché dans la fenêtre")]
        public bool DegradeActif
        {
            get { return _DegradeActif; }
            set
            {
                _DegradeActif = value;
                Invalidate();
            }
        }

        [Category("Apparence"), Browsable(true), DefaultValue(true), Description("Retourne ou définit si la base sous le titre est affiché")]
        public bool BarTitreActif
        {
            get { return _BarTitreActif; }
            set
            {
                _BarTitreActif = value;
                Invalidate();
            }
        }

        private void Params_ModificationTheme(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                UpdateIU();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Parametre.Params.DesignMode)
            {
                UpdateIU();
            }
        }

        /// <summary>
        /// Applique le thème de l'utilisateur à la fenêtre puis à tous ses contrôles
        /// </summary>
        public virtual void UpdateIU()
        {
            if (Parametre.Params.DesignMode) return;

            BackColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1;
            _UpdateIU(Controls);
            Invalidate();
        }

        private void _UpdateIU(Control.ControlCollection Controles)
        {
            foreach (Control Controle in Controles)
            {
                if (Controle is IUpdateIU)
                {
                    ((IUpdateIU)Controle).UpdateIU();
                }
                _UpdateIU(Controle.Controls);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle Zone = ClientRectangle;
            if (Parametre.Params.DesignMode || Zone.Width <= 0 || Zone.Height <= 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            TemplateObjet.ParamsControl.PreParamsTheme Theme = Parametre.CurrentUser.Params.Theme;
            // Le dégradé demande les deux réglages : celui de la fenêtre et celui du thème.
            if (_DegradeActif && Theme.ParamsDegrade)
            {
                using (Brush Fond = new LinearGradientBrush(Zone, Theme.ParamsCouleurfond1, Theme.ParamsCouleurfond2, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(Fond, Zone);
                }
            }
            else
            {
                using (Brush Fond = new SolidBrush(Theme.ParamsCouleurfond1))
                {
                    e.Graphics.FillRectangle(Fond, Zone);
                }
            }
            if (_BarTitreActif)
            {
                using (Brush Barre = new SolidBrush(Theme.ParamsCouleurSeparateur1))
                {
                    e.Graphics.FillRectangle(Barre, 0, 0, Zone.Width, 3);
                }
            }
        }

        #endregion

        #region Verrouillage des saisies

        /// <summary>
        /// Un traitement commence : au premier, les saisies actives de la fenêtre sont désactivées
        /// </summary>
        public void IncInterface(object Traitement)
        {
            if (_Traitements.Contains(Traitement)) return;
            _Traitements.Add(Traitement);
            if (_Traitements.Count == 1)
            {
                _DesactiveSaisies(Controls);
            }
        }

        /// <summary>
        /// Un traitement se termine : après le dernier, les saisies qu'il a désactivées et que la fenêtre n'a pas changées sont réactivées.
        /// Un traitement déjà terminé est ignoré.
        /// </summary>
        public void DecInterface(object Traitement)
        {
            if (!_Traitements.Remove(Traitement)) return;
            if (_Traitements.Count == 0)
            {
                foreach (Control Saisie in _SaisiesDesactivees)
                {
                    Saisie.EnabledChanged -= _SaisieModifiee;
                    Saisie.Enabled = true;
                }
                _SaisiesDesactivees.Clear();
            }
        }

        /// <summary>
        /// La fenêtre a changé l'état d'une saisie pendant le traitement : la fin du traitement le lui laisse.
        /// </summary>
        private void _SaisieModifiee(object sender, EventArgs e)
        {
            ((Control)sender).EnabledChanged -= _SaisieModifiee;
            _SaisiesDesactivees.Remove((Control)sender);
        }

        private void _DesactiveSaisies(Control.ControlCollection Controles)
        {
            foreach (Control Controle in Controles)
            {
                if (Controle is IHotModifiableCtrl)
                {
                    if (Controle.Enabled)
                    {
                        Controle.Enabled = false;
                        _SaisiesDesactivees.Add(Controle);
                        Controle.EnabledChanged += _SaisieModifiee;
                    }
                }
                else
                {
                    _DesactiveSaisies(Controle.Controls);
                }
            }
        }

        #endregion

        #region IPluggable

        /// <summary>
        /// Entrée de plug-in qui a lancé la fenêtre (null si elle a été ouverte autrement)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PluginEntry PluginEntry
        {
            get { return _PluginEntry; }
        }

        /// <summary>
        /// Paramètre reçu au lancement par le plug-in
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ParamPlug
        {
            get { return _ParamPlug; }
            set { _ParamPlug = value; }
        }

        public event EventHandler EvPlugIn;

        /// <summary>
        /// Lancement par une entrée de plug-in : EvPlugIn reçoit le paramètre avant le chargement,
        /// puis la fenêtre s'ouvre dans le gestionnaire de fenêtres.
        /// </summary>
        public virtual void RunPlug(PluginEntry Options, object Param)
        {
            _PluginEntry = Options;
            _ParamPlug = Param;
            if (EvPlugIn != null)
            {
                EvPlugIn(this, EventArgs.Empty);
            }
            WindowsManager.Manager.Open(null, this);
        }

        #endregion
    }
}
