using System;
using System.Windows.Forms ;

namespace Listes
{
    /// <summary>
        ///  Modele pour demander les suppressions en lien avec la fenętre de consultation
        /// </summary>
        public abstract class BrowseDeleteFormTemplate : IBrowseRecordFormTemplate
    {
        #region IBrowseRecordFormTemplate Membres

        /// <summary>
        /// Every template member returns an empty result, so a derived class only needs to override
        /// DeleteRecord and, if needed, SetBrowseContext or No_Magasins.
        /// </summary>
        public ObnoTor.VForm CreateRecordWindow(System.Windows.Forms.Form Parent)
        {
            return null;
        }

        public ObnoTor.VForm GetWindow()
        {
            return null;
        }

        public void LoadData(object Reference)
        {
        }


        /// <summary>
        /// Reports the record as validated and not to be recalled, so the browse screen does not
        /// reopen a window.
        /// </summary>
        public bool GetIfRecordValidated()
        {
            return true;
        }

        public bool GetIfWantToBeRecalled()
        {
            return false;
        }


        public object GetActiveReference()
        {
            return null;
        }

        public void SetAgainFlag(bool Value)
        {
        }

        #endregion
        /// <summary>
        /// Modifie l'information de sélection des données dans la base de données
        /// </summary>
        /// <param name="Data">Les nouvelles informations</param>
        public virtual void SetBrowseContext(object Data)
        {
        }

        /// <summary>
        /// Demande la supression d'une référence
        /// </summary>
        /// <param name="reference">Refrence ŕ supprimer</param>
        /// <param name="Quarantaine">Table de rangement des éléments supprimés</param>
        public virtual void DeleteRecord(object[] reference, object[] Quarantaine, EventHandler WhenFinishCall)
        {
            // The callback is still invoked when nothing is deleted, so callers waiting on it are
            // always released; an override must call it too or the caller never resumes.
            if (WhenFinishCall != null)
            {
                WhenFinishCall(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Null means no store selection was made, as the interface states.
        /// </summary>
        public virtual string[] No_Magasins
        {
            get { return null; }
        }
    }
}
