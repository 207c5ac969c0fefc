/*
 * Keeps two VRetractGroup2 panels in one parent working as a pair. When one expands, the other is
 * collapsed and docked to its own edge while the expanded one is docked Fill; when one collapses,
 * the other is expanded and takes the Fill. The property setters hook the four handlers to each
 * group's Expanded and Collapsed events. The handlers share the _IsModification flag, so the
 * changes they make themselves do not start another rearrangement. After each change,
 * EvModificationEtat is raised with the group whose event was handled as sender.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Parametre;

namespace MelnoBex
{
    public class VRetractGroupDouble : Component
    {
        private System.ComponentModel.IContainer components;
        VRetractGroup2 _RetractHaut = null;
        VRetractGroup2 _RetractBas = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region Events des RetractWindows
        /// <summary>
        /// événement permettant de prévenir du changement l'état des volets
        /// </summary>
        public event EventHandler EvModificationEtat;
        #endregion
        #region les propriétes
        /// <summary>
        /// Définit le VRetractGroup collé en Haut
        /// </summary>
        [Browsable(true), Description("VRetractGroup2 si tué en haut du contrôle parent"), Category("VRetractGroupDouble")]
        public VRetractGroup2 RetractHaut
        {
            get { return _RetractHaut; }
            set
            {
                // Each assignment of a non-null group adds another subscription to its Expanded
                // and Collapsed events, so assigning the same group twice runs its handlers twice.
                _RetractHaut = value;
                if (_RetractHaut != null)
                {
                    _RetractHaut.Expanded += new EventHandler(RetractHaut_Expanded);
                    _RetractHaut.Collapsed += new EventHandler(RetractHaut_Collapsed);
                    if (_RetractBas != null) _RetractHaut.IsCollapsed = false;
                }
            }
        }
        /// <summary>
        /// Définit le VRetractGroup collé en bas
        /// </summary>
        [Browsable(true), Description("VRetractGroup2 si tué en bas du contrôle parent"), Category("VRetractGroupDouble")]
        public VRetractGroup2 RetractBas
        {
            get { return _RetractBas; }
            set
            {
                _RetractBas = value;
                if (_RetractBas != null)
                {
                    _RetractBas.Expanded += new EventHandler(RetractBas_Expanded);
                    _RetractBas.Collapsed += new EventHandler(RetractBas_Collapsed);
                    if (_RetractHaut != null) _RetractHaut.IsCollapsed = false;
                }
            }
        }

        /// <summary>
        /// True while one of the handlers is rearranging the groups, which is when _IsModification
        /// is false.
        /// </summary>
        [Category("VRetractGroupDouble"), Description("Returne si le contrôle est en cours de modification la forme des VRetractGroupe"), Browsable(false)]
        public bool IsModification
        {
            get
            {
                return (!_IsModification);
            }
        }
        #endregion

        /// <summary>
        /// True when no rearrangement is running. Each handler sets it false on entry and restores
        /// it in finally, so an event raised during the rearrangement returns without acting.
        /// </summary>
        bool _IsModification = true;

        public VRetractGroupDouble()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="container"></param>
        public VRetractGroupDouble(IContainer container)
        {
            ///
            /// Requis pour la prise en charge du concepteur Windows Forms
            ///
            container.Add((IComponent)this);
            InitializeComponent();
        }
        #region IRetractGroup Membres

        private void RetractHaut_Collapsed(object sender, EventArgs e)
        {
            // Every handler needs both groups set and a non-null Parent on the group that raised
            // the event, because they are used without null checks.
            if (_IsModification)
            {
                _IsModification = false;
                // Layout is suspended so the dock and z-order changes are applied in one pass. The
                // finally block resumes it even if a step throws; otherwise the parent would keep
                // its layout suspended.
                _RetractHaut.Parent.SuspendLayout(); // ça bosse... veillez à un resume impétatif avant la fin...
                try
                {
                    if (_RetractBas.IsCollapsed)
                        _RetractBas.IsCollapsed = false;
                    if (_RetractBas.Dock == DockStyle.Fill)
                        _RetractHaut.Dock = DockStyle.Bottom;
                    // Docking is applied from the back of the z-order forward, so the control
                    // brought to front is docked last. The Fill given just after then takes
                    // whatever space the Top or Bottom group leaves.
                    _RetractBas.BringToFront();
                    _RetractHaut.Dock = DockStyle.Top;
                    _RetractBas.Dock = DockStyle.Fill;
                    if (EvModificationEtat != null) EvModificationEtat(_RetractHaut, System.EventArgs.Empty);
                }
                finally
                {
                    _RetractHaut.Parent.ResumeLayout(true);
                    _IsModification = true;
                }
            }
        }

        private void RetractHaut_Expanded(object sender, EventArgs e)
        {
            if (_IsModification)
            {
                _IsModification = false;
                _RetractHaut.Parent.SuspendLayout(); // ça bosse... veillez à un resume impétatif avant la fin...
                try
                {
                    // Expanding the top group collapses the bottom one. If that raises the bottom
                    // group's Collapsed handler here, the flag makes it return at once.
                    if (!_RetractBas.IsCollapsed)
                        _RetractBas.IsCollapsed = true;
                    if (_RetractHaut.Dock == DockStyle.Fill)
                        _RetractHaut.Dock = DockStyle.Top;
                    _RetractHaut.BringToFront();
                    _RetractBas.Dock = DockStyle.Bottom;
                    _RetractHaut.Dock = DockStyle.Fill;
                    if (EvModificationEtat != null) EvModificationEtat(_RetractHaut, System.EventArgs.Empty);
                }
                finally
                {
                    _RetractHaut.Parent.ResumeLayout(true);
                    _IsModification = true;
                }
            }
        }

        /// <summary>
        /// Collapsing the bottom group gives the same final layout as expanding the top one: the
        /// top group is reopened, put in front and docked Fill, and the bottom group is docked
        /// Bottom.
        /// </summary>
        private void RetractBas_Collapsed(object sender, EventArgs e)
        {
            if (_IsModification)
            {
                _IsModification = false;
                _RetractBas.Parent.SuspendLayout(); // ça bosse... veillez à un resume impétatif avant la fin...
                try
                {
                    if (_RetractHaut.IsCollapsed)
                        _RetractHaut.IsCollapsed = false;
                    if ( _RetractHaut.Dock == DockStyle.Fill)
                        _RetractHaut.Dock = DockStyle.Top;
                    _RetractHaut.BringToFront();
                    _RetractBas.Dock = DockStyle.Bottom;
                    _RetractHaut.Dock = DockStyle.Fill;
                    if (EvModificationEtat != null) EvModificationEtat(_RetractBas, System.EventArgs.Empty);
                }
                finally
                {
                    _RetractBas.Parent.ResumeLayout(true);
                    _IsModification = true;
                }
            }
        }

        /// <summary>
        /// Expanding the bottom group gives the layout of RetractHaut_Collapsed: the top group is
        /// collapsed and docked Top, and the bottom group is put in front and docked Fill.
        /// </summary>
        private void RetractBas_Expanded(object sender, EventArgs e)
        {
            if (_IsModification)
            {
                _IsModification = false;
                _RetractBas.Parent.SuspendLayout(); // ça bosse... veillez à un resume impétatif avant la fin...
                try
                {
                    if (!_RetractHaut.IsCollapsed)
                        _RetractHaut.IsCollapsed = true;
                    if (_RetractBas.Dock == DockStyle.Fill)
                        _RetractHaut.Dock = DockStyle.Bottom;
                    _RetractBas.BringToFront();
                    _RetractHaut.Dock = DockStyle.Top;
                    _RetractBas.Dock = DockStyle.Fill;
                    if (EvModificationEtat != null) EvModificationEtat(_RetractBas, System.EventArgs.Empty);
                }
                finally
                {
                    _RetractBas.Parent.ResumeLayout(true);
                    _IsModification = true;
                }
            }
        }



        #endregion
    }
}
