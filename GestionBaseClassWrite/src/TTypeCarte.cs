/*
 * Represents a card type with its label, serialized options, store links and selectors. On write,
 * existing cartemagasin links are deleted ahead of the type's own instructions when the record
 * already has an internal number and the store list will produce instructions. On read, the XML
 * held in ParamObject is turned into a TOptionCarte once.
 */
using System.Collections.Generic;
using System.Data;
using GestionBase.Carte;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Type de carte
    /// </summary>
    public class TTypeCarte : TClassWrite
    {
        #region Variables;

        internal string _C_Libelle;
        internal string _C_ParamObject;
        internal string _I_No_TypeCarte = "";
        #endregion
        #region Structures

        internal TCarteMagasins _CarteMagasins = new TCarteMagasins();
        internal TSelecteurs _Selecteurs = new TSelecteurs();

        #endregion

        #region Acces
        /// <summary>
        /// Options du type de carte
        /// </summary>
        private TOptionCarte _OptionCarte;

        /// <summary>
        /// Null until Construction runs; afterwards it is never null, since a failed or empty load
        /// falls back to a default TOptionCarte.
        /// </summary>
        public TOptionCarte OptionCarte
        {
            get
            {
                return _OptionCarte;
            }
        }

        /// <summary>
        /// Liste des selecteurs du type de carte
        /// </summary>
        public TSelecteurs Selecteurs
        {
            get { return _Selecteurs; }
        }

        /// <summary>
        /// Liste des cartemagasins du type de carte
        /// </summary>
        public TCarteMagasins CarteMagasins
        {
            get { return _CarteMagasins; }
        }

        /// <summary>
        /// ParamObject keeps its case, unlike Libelle, and changing it does not reload OptionCarte.
        /// </summary>
        public string ParamObject { get { return _C_ParamObject; } set { if (_C_ParamObject != value) { _C_ParamObject = value; _Modifier = true; } } }
        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value.ToLower()) { _C_Libelle = value.ToLower(); _Modifier = true; } } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Creer une classe ClassRGTypeCarte à partir d'une Reader
        /// </summary>
        /// <returns></returns>
        public static TTypeCarte CreateTypeCarte(string No_TypeCarte, SQLDirectReader Source)
        {
            var newClass = new TTypeCarte() { Traitment = Source };
            // A null number is read as empty, and single quotes are doubled for the SQL literal.
            newClass.Read("typecarte.no_typecarte = '" + (No_TypeCarte ?? "").Replace("'", "''") + "'");
            return newClass;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public TTypeCarte()
        {
            Jointure = "RIGHT";
        }

        #endregion

        #region Write

        /// <summary>
        /// Instructions à executer pour sauver la classe
        /// </summary>
        /// <returns>Objet Instructions remplis</returns>
        public override Instructions InstructionWrite()
        {
            AutoClean();
            var Instructions = new Instructions();

            // The delete of old links is placed before the base instructions in the collection,
            // and it is skipped while the internal number is empty.
            if ((_I_No_TypeCarte.Length != 0) && (_CarteMagasins.IsCreateInstruction()))
                Instructions.Add(new InstDeleteLien("cartemagasin", _I_No_TypeCarte, "No_TypeCarte"));

            Instructions.Add(base.InstructionWrite());

            return Instructions;
        }

        #endregion

        #region Lectures

        public override void Construction(System.Data.IDataReader Reader, HashTableClone ListeChampRequete,
                                          List<ITClassWrites> ListSDs)
        {
            base.Construction(Reader, ListeChampRequete, ListSDs);
            try
            {
                // This check keeps options that are already loaded from being parsed again on a
                // later Construction call.
                if (_OptionCarte == null)
                {
                    // Any exception thrown while loading is swallowed, leaving _OptionCarte null
                    // for the fallback below.
                    _OptionCarte = SerialiseurOption.LoadFromXML(_C_ParamObject).OptionCarte;
                }
            }
            catch
            {
            }

            if(_OptionCarte == null)
                _OptionCarte = new TOptionCarte();

        }

        #endregion
    }
}
