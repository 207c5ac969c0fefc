/*
 * Maps one row of the liste_grille_qte table, plus a collection type for such rows. Each setter
 * stores the new value and sets _Modifier only when the value actually changes, so assigning the
 * same value twice leaves the row unmodified. CreateListeGrille_Qte attaches the given
 * SQLDirectReader to a new object and then reads the row that matches the key.
 */
using System;
using System.Windows;
using RepGestionSQL;
using RepCommon;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TListe_Grille_Qtes : TClassWrites<TListe_Grille_Qte>
    {
    }

    public class TListe_Grille_Qte : TClassWrite
    {
        internal string _I_No_Liste_Grille_Qte = "";
        internal string _C_No_Grille_Qte = "";
        internal int _C_Ordre;
        internal int _C_Qt_Liv;

        /// <summary>
        /// Read-only: no public member of this class sets the key.
        /// </summary>
        public string No_Liste_Grille_Qte
        {
            get { return _I_No_Liste_Grille_Qte; }
        }

        public string No_Grille_Qte
        {
            get { return _C_No_Grille_Qte; }
            set
            {
                if (_C_No_Grille_Qte != value)
                {
                    _C_No_Grille_Qte = value;
                    _Modifier = true;
                }
            }
        }

        public int Ordre
        {
            get { return _C_Ordre; }
            set
            {
                if (_C_Ordre != value)
                {
                    _C_Ordre = value;
                    _Modifier = true;
                }
            }
        }

        public int Qt_Liv
        {
            get { return _C_Qt_Liv; }
            set
            {
                if (_C_Qt_Liv != value)
                {
                    _C_Qt_Liv = value;
                    _Modifier = true;
                }
            }
        }

        public static TListe_Grille_Qte CreateListeGrille_Qte(string No_Liste_Grille_Qte, SQLDirectReader Source)
        {
            TListe_Grille_Qte Repertoire = new TListe_Grille_Qte();

            Repertoire.Traitment = Source;

            // A null key is read as empty, and each apostrophe is doubled so it stays inside the
            // SQL literal, e.g. O'B becomes 'O''B'.
            Repertoire.Read("liste_grille_qte.no_liste_grille_qte = '" + (No_Liste_Grille_Qte ?? "").Replace("'", "''") + "'");

            return Repertoire;
        }
    }
}
