using System;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Classe en ÉCRITURE du Libelle de Taille du produit. Cette classe se charge de lire les informations sur
    /// la source donnée. Elle se charge aussi de générer les instructions de réplication.
    /// 
    /// Instance de la classe TLibTaille.
    /// </summary>    
    public class TLibTaille : TClassWrite
    {
        #region attributs internes

        internal string _C_Libelle = "";
        internal int _C_Ordre;
        internal string _I_No_LibTaille = "";
        internal string _C_No_Grille_Taille = "";

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe TLibTaille.
        /// </summary>
        public TLibTaille() { }

        /// <summary>
        /// Initialise une nouvelle instance de la classe TLibTaille.
        /// </summary>
        /// <param name="Libelle">Valeur du Libelle</param>
        /// <param name="Ordre">Valeur de l'Ordre</param>
        public TLibTaille(string Libelle, int Ordre)
        {
            // Text is always kept in lower case; a null Libelle throws before any field is set.
            _C_Libelle = Libelle.ToLower();
            _C_Ordre = Ordre;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe TLibTaille.
        /// </summary>
        /// <param name="Libelle">Valeur du Libelle</param>
        /// <param name="Ordre">Valeur de l'Ordre</param>
        /// <param name="No_LibTaille">Valeur du No_LibTaille.</param>
        public TLibTaille(string Libelle, int Ordre, string No_LibTaille)
        {
            _C_Libelle = Libelle.ToLower();
            _C_Ordre = Ordre;
            _I_No_LibTaille = No_LibTaille;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe TLibTaille.
        /// </summary>
        /// <param name="Libelle">Valeur du Libelle</param>
        /// <param name="Ordre">Valeur de l'Ordre</param>
        /// <param name="No_LibTaille">Valeur du No_LibTaille.</param>
        /// <param name="No_Grille_Taille">Valeur du No_Grille_Taille.</param>
        public TLibTaille(string Libelle, int Ordre, string No_LibTaille, string No_Grille_Taille)
        {
            _C_Libelle = Libelle.ToLower();
            _C_Ordre = Ordre;
            _I_No_LibTaille = No_LibTaille;
            _C_No_Grille_Taille = No_Grille_Taille;
        }


        /// <summary>
        /// Recherche une instance de TLibtaille à partir de un No_LibTaille dans la source donnée.
        /// </summary>
        /// <param name="No_LibTaille">No de Libelle de taille à rechercher</param>
        /// <param name="Source">Source dans laquelle rechercher</param>
        /// <returns>Instance si trouvée sinon null</returns>
        public static TLibTaille CreateOnLibTaille(string No_LibTaille, SQLDirectReader Source)
        {
            TLibTaille Tmp = new TLibTaille();
            Tmp.Traitment = Source;
            // Quotes in the number are doubled so the value stays inside the SQL string literal; a
            // null number is searched as an empty string. Read is not shown, so whether a missing
            // row leaves the instance empty or returns null is not settled here.
            Tmp.Read(string.Format("libtaille.no_libtaille = '{0}'", (No_LibTaille ?? "").Replace("'", "''")));
            return Tmp;
        }

        /// <summary>
        /// AutoClean runs first so the fields are in their final state before being copied into the
        /// instruction.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();

            Instructions MyInstructions = new Instructions();

            // When IsCreateInstruction returns false, the returned list is empty and nothing is
            // replicated.
            if (IsCreateInstruction())
            {
                Instruction MyInstruction = null;
                Fields MyFields = new Fields();
                MyFields.Add(new Field("Libelle", _C_Libelle.ToLower()));
                MyFields.Add(new Field("Ordre", _C_Ordre.ToString()));
                MyFields.Add(new Field("No_Grille_Taille", _C_No_Grille_Taille));
                // A label with empty text is still written, but flagged Quarantaine = 1 so it can
                // be set aside; any other text gives 0.
                if (_C_Libelle.Length == 0)
                    MyFields.Add(new Field("Quarantaine", 1.ToString()));
                else
                    MyFields.Add(new Field("Quarantaine", 0.ToString()));
                // An empty number means the record has not been stored yet, so an insert is
                // produced; otherwise the same fields plus the number feed an update keyed on that
                // number.
                if (_I_No_LibTaille.Length == 0)
                    MyInstruction = new InstructionInsert("Libtaille", MyFields);
                else
                {
                    MyFields.Add(new Field ("No_LibTaille",_I_No_LibTaille));
                    MyInstruction = new InstructionUpdate("Libtaille", MyFields, _I_No_LibTaille);
                }
                MyInstructions.Add(MyInstruction);
            }
            return MyInstructions;
        }

        public string Libelle
        {
            get { return _C_Libelle; }
            set { 
                // Comparison is made against the lower-case form, so assigning the same text in
                // another case does not mark the instance as modified. A null value throws here.
                if (_C_Libelle != value.ToLower())
                {
                    _C_Libelle = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public string No_LibTaille
        {
            // Changing the number does not set _Modifier, since it selects which record is updated
            // rather than holding label data.
            get { return _I_No_LibTaille; }
            set { _I_No_LibTaille = value; }
        }

        public int Ordre
        {
            get { return _C_Ordre; }
            set { 
                if (_C_Ordre != value)
                {
                    _C_Ordre = value;
                    _Modifier = true;
                }
            }
        }

        public string No_Grille_Taille
        {
            get { return _C_No_Grille_Taille; }
            set
            {
                // Unlike Libelle, the grid number is compared and stored as given, with no case
                // change.
                if (_C_No_Grille_Taille != value)
                {
                    _C_No_Grille_Taille = value;
                    _Modifier = true;
                }
            }
        }
    }
}
