/*
 * Lets the user build a list of ranges of document codes, each row holding a start and an end
 * value. Typing a start code pre-fills the end code, and validating a non-empty end code while
 * both values are above zero adds the range, clears both inputs and returns focus to the start
 * input. The two ? buttons open a list window chosen by TypeBon and feed the picked code back into
 * the matching input. GetSelection and SetSelection convert between the rows and Plage objects,
 * and DataChange is raised after each add, delete or replace.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RepCommon;
using MelnoBex;
using Listes;
using ObnoTor;
using RepClient;
using System.ComponentModel;

namespace LanveTo
{
    public partial class AvBonsSelect : VUserControl
    {
        public AvBonsSelect()
        {
            InitializeComponent();

            // Both columns can only receive their formatter after InitializeComponent has created
            // them; the code values in each row are formatted through ProcedureFormatage.PCode.
            bColumnHeader1.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatage.PCode);
            bColumnHeader2.procStyle = new ProcedureFormatage.PTransform(ProcedureFormatage.PCode);
        }

        #region Propriétés

        /// <summary>
        /// Obtient ou définit le type des bons géré par cet objet
        /// </summary>
        [Category("Comportement")]
        [Description("Obtient ou définit le type des bons géré par cet objet")]
        public TypeBon TypeBon
        {
            get { return _TypeBon; }
            set { _TypeBon = value; }
        } private TypeBon _TypeBon;


        /// <summary>
        /// Obtient ou définit la collection des bons à sélectionner
        /// </summary>
        [Category("Comportement")]
        [Description("Obtient ou définit la collection des bons à sélectionner")]
        public string NoCollection
        {
            get { return _NoCollection; }
            set
            {
                _NoCollection = value;
                // A null or empty collection is stored as an empty string and disables both ?
                // buttons, so the list windows are only opened with a collection to pass them.
                if (_NoCollection == "" || _NoCollection == null)
                {
                    _NoCollection = "";
                    vButton1.Enabled = false;
                    vButton2.Enabled = false;
                }
                else
                {
                    vButton1.Enabled = true;
                    vButton2.Enabled = true;
                }
            }
        } private string _NoCollection = "";

        #endregion

        #region Evenements

        /// <summary>
        /// Valeur modifiée
        /// </summary>
        [Category("Comportement")]
        [Description("Valeur modifiée")]
        public event EventHandler DataChange;


        #endregion


        /// <summary>
        /// Retourne les plages à prendre en considération
        /// </summary>
        /// <returns></returns>
        public Plage[] GetSelection()
        {
            List<Plage> lstPlages = new List<Plage>();

            Plage plage;
            foreach (BListViewItem item in listeBons.Items)
            {
                plage = new Plage();
                // Each row holds, in its first and second module, an object array whose first
                // element is the boxed long written by SetSelection or controlCode2_Validated; the
                // unboxing cast requires that element to be a long.
                plage.Start = (long)((object[])item.data[0].donnee)[0];
                plage.End = (long)((object[])item.data[1].donnee)[0];
                lstPlages.Add(plage);
            }

            return lstPlages.ToArray();
        }

        public void SetSelection(Plage[] Plage)
        {

            // The previous rows are always dropped, so a null array leaves the list empty, and
            // DataChange is raised in both cases.
            listeBons.Items.Clear();

            if (Plage != null)
            {
                BListViewItem newItem;

                foreach (Plage plage in Plage)
                {
                    // The third module carries a start-end text, for example 12-40, next to the
                    // two values that GetSelection reads back.
                    newItem = new BListViewItem(
                       new BListViewModule(new object[] { plage.Start }),
                       new BListViewModule(new object[] { plage.End }),
                       new BListViewModule(plage.Start.ToString() + "-" + plage.End.ToString()));

                    listeBons.Items.Add(newItem);
                }
            }

            if (DataChange != null) DataChange(this, EventArgs.Empty);
        }

        #region Evenements

        private void controlCode2_Validated(object sender, EventArgs e)
        {
            // A blank end input adds nothing, so leaving it empty just moves on.
            if (controlCode2.Text == "")
            {
                return;
            }

            // Spécificité Gestion commerciale
            if(controlCode2.Text == "*" )
            {
                // A star stands for the highest end code: it takes the start input's Replicateur
                // with code 999999.
                controlCode2.SetValue(controlCode1.Replicateur, 999999L);
            }

            if (controlCode1.Value > 0 && controlCode2.Value > 0)
            {
                if (controlCode1.Replicateur != controlCode2.Replicateur)
                {
                    // The end code is moved onto the start code's Replicateur while keeping its
                    // own Code, so both bounds of a range share one Replicateur.
                    controlCode2.SetValue(controlCode1.Replicateur,
                        controlCode2.Code);
                }

                BListViewItem newItem =
                    new BListViewItem(
                       new BListViewModule(new object[] { controlCode1.Value }),
                       new BListViewModule(new object[] { controlCode2.Value }),
                       new BListViewModule(controlCode1.Value.ToString() + "-" + controlCode2.Value.ToString()));

                listeBons.Items.Add(newItem);
                // Both inputs go back to 0 and focus returns to the start input, ready for the
                // next range.
                controlCode1.Value = 0;
                controlCode2.Value = 0;
                controlCode1.Focus();
                if (DataChange != null) DataChange(this, EventArgs.Empty);
            }
        }

        private void vButtonDelBon_Click(object sender, EventArgs e)
        {
            try
            {
                // Layout is resumed in the finally block even if a removal throws; after a normal
                // finish DataChange is raised whether or not any row was selected.
                this.SuspendLayout();
                if (listeBons.MultiSelect)
                {
                    List<BListViewItem> Sels = listeBons.GetMultiSelect();

                    foreach (BListViewItem i in Sels)
                    {
                        listeBons.Items.Remove(i);
                    }
                }
                else
                {
                    // In single-select mode a row is removed only when SelectValide reports a
                    // valid current selection.
                    if (listeBons.SelectValide())
                    {
                        listeBons.Items.RemoveAt(listeBons.Selected);
                    }
                }
            }
            finally
            {
                this.ResumeLayout();
            }

            if (DataChange != null) DataChange(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Set by a Tab press in an empty start input and cleared once the start input is validated
        /// with text; while set, leaving the start input sends focus outside this control.
        /// </summary>
        bool _leavingCtrl;

        private void controlCode1_Leave(object sender, EventArgs e)
        {
            if (_leavingCtrl)
            {
                _leavingCtrl = false;
                // Focus goes to the control after this whole user control in the form's tab order,
                // wrapping to the form's first control when none follows, so Tab in an empty start
                // input skips the end input and the list.
                Control NextCtrl = FindForm().GetNextControl(this, true);
                if (NextCtrl == null) NextCtrl = FindForm().GetNextControl(null, true);
                if (NextCtrl != null)
                {
                    NextCtrl.Focus();
                    NextCtrl.Select();
                }
            }
        }

        private void controlCode1_Validated(object sender, EventArgs e)
        {
            if (controlCode1.Text != "")
            {
                // on desactive le tab sur toute la grille
                _leavingCtrl = false;

                if (controlCode1.Value > 0)
                {
                    // A start code above zero is copied into the end input with the same
                    // Replicateur, so a single document is added by validating the end input
                    // unchanged.
                    controlCode2.DefaultRep = controlCode1.Replicateur;
                    controlCode2.Value = controlCode1.Value;
                }
            }
        }

        private void controlCode1_PressTabKey_1(object sender, VTextBox.EventArgTab e)
        {
            // si vide on quitte vers la grille
            if (controlCode1.Text == "")
                _leavingCtrl = true;
        }

        private void vButton1_Click(object sender, EventArgs e)
        {
            // Each click creates a new window, so the handler is attached to that window only; it
            // is shown owned by the parent form.
            VForm frmDoc = GetSelectWindow();

            if (frmDoc is IListeMvts)
                ((IListeMvts)frmDoc).SetCollection(_NoCollection);
                            
            frmDoc.ApresParentReactive += mvts_ApresParentReactive1;
            frmDoc.ShowOwned(FindForm());
        }

        /// <summary>
        /// Retour de la collection des mvts
        /// </summary>
        void mvts_ApresParentReactive1(object sender, EventArgs e)
        {
            // The sender is read through IListeMvts; an empty code means nothing was picked and
            // the inputs stay as they are.
            string NoDoc = ((IListeMvts)sender).GetSelectedCode();
            if (NoDoc != "")
            {
                controlCode1.Text = NoDoc;
                // OnValidating makes the start input process the text just set before focus moves
                // to the end input.
                controlCode1.OnValidating();
                controlCode2.Focus();
            }
        }

        private void vButton2_Click(object sender, EventArgs e)
        {
            VForm frmDoc = GetSelectWindow();

            if (frmDoc is IListeMvts)
                ((IListeMvts)frmDoc).SetCollection(_NoCollection);

            frmDoc.ApresParentReactive += mvts_ApresParentReactive2;
            frmDoc.ShowOwned(FindForm());
        }

        /// <summary>
        /// Retour de la collection des mvts
        /// </summary>
        void mvts_ApresParentReactive2(object sender, EventArgs e)
        {
            string NoDoc = ((IListeMvts)sender).GetSelectedCode();
            if (NoDoc != "")
            {
                controlCode2.Text = NoDoc;
                controlCode2.OnValidating();
                // The Validated handler is called directly so the range is added as soon as a code
                // is picked, without waiting for focus to leave the end input.
                controlCode2_Validated(null, null);
                controlCode2.Focus();
            }
        }

        private VForm GetSelectWindow()
        {
            // Each handled TypeBon value opens its own list window; any other value throws
            // NotSupportedException out of the ? button click.
            switch (_TypeBon)
            {
                case TypeBon.Commande:
                    return new ListeCDE();
                case TypeBon.Reception:
                    return new ListeREC();
                case TypeBon.Transfert:
                    return new ListeTRA();
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Contract for the list windows: SetCollection receives the collection before the window
        /// is shown, and GetSelectedCode returns the picked code, which the handlers treat as no
        /// pick when empty.
        /// </summary>
        internal interface IListeMvts
        {
            string GetSelectedCode();

            void SetCollection(string NoCollection);
        }

        /// <summary>
        /// One range as read from or written to the list: Start comes from the first column and End
        /// from the second.
        /// </summary>
        public class Plage
        {
            public long Start;
            public long End;
        }
    }
}
