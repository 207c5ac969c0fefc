/*
 * Holds one field's value as read from the database next to its current value, so a change is
 * found by comparing the two. Setting Lecture or calling SetLecture makes both equal again, and
 * SetLecture also clears the MagicField.
 */
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;

namespace RepMetier.Lecteur
{
    internal class ChampDonnee
    {
        internal MagicField _MagicField;
        private object _Valeur = null;
        private object _Lecture = null;
        internal object Lecture { set { this._Lecture = value; this._Valeur = value; } }
        public object Valeur
        {
            set { this._Valeur = value; }
            get { return this._Valeur; }
        }
        /// <summary>
        /// Retourne vrai si la table doit être rafraichit
        /// </summary>
        /// <returns></returns>
        public bool IsModification()
        {
            // A pending MagicField counts as a change whatever the values are.
            if (this._MagicField != null)
                return true;

            return !Equals(this._Lecture, this._Valeur);
        }
        /// <summary>
        /// Retourne vrai si la table doit être rafraichit
        /// </summary>
        /// <returns></returns>
        public bool IsModification(bool EnCreation)
        {
            if (this._MagicField != null)
                return true;

            // For a new row there is nothing read to compare with, so any non-null value counts as
            // changed.
            if (EnCreation)
                return this._Valeur != null;
            else
                return this.IsModification();
        }
        internal void SetLecture(object Valeur)
        {
            this._MagicField = null;
            this._Lecture = Valeur;
            this._Valeur = Valeur;
        }
        internal void SetLecture()
        {
            this._MagicField = null;
            this._Lecture = this._Valeur;
        }
    }
}
