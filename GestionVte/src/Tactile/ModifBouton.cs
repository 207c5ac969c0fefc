/*
 * Gives a browse of touch buttons a record handler whose working part is deletion.
 * SetBrowseContext supplies the ToucheTactiles collection, and DeleteRecord later removes the
 * chosen buttons from it.
 */
using System;
using System.Collections.Generic;
using Listes;
using ObnoTor;
using System.Windows.Forms;

namespace GestionVte.Tactile
{
    public class ModifBouton : IBrowseRecordFormTemplate
    {
        ToucheTactiles _ToucheTactiles;

        /// <summary>
        /// Returns a new empty VForm on each call; no record data is loaded into it.
        /// </summary>
        public VForm CreateRecordWindow(Form Parent)
        {
            return new ObnoTor.VForm();
        }

        /// <summary>
        /// Casts each element of reference to ToucheTactile and removes it from the collection set
        /// by SetBrowseContext, so that call must come first. Quarantaine is not read, and
        /// WhenFinishCall runs once after all removals.
        /// </summary>
        public void DeleteRecord(object[] reference, object[] Quarantaine, EventHandler WhenFinishCall)
        {
            foreach (ToucheTactile o in reference)
            {
                _ToucheTactiles.Remove(o);
            }
            WhenFinishCall(this, EventArgs.Empty);
        }

        public object GetActiveReference()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool GetIfRecordValidated()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool GetIfWantToBeRecalled()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public VForm GetWindow()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LoadData(object Reference)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetAgainFlag(bool Value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetBrowseContext(object Data)
        {
            _ToucheTactiles = (ToucheTactiles)Data;
        }

        public string[] No_Magasins
        {
            get { return null; }
        }
    }
}
