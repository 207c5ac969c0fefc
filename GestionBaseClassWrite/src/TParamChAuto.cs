using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using RepGestionSQL;
using GestionBase.Carte;

namespace GestionBase.ClassWrite
{
	/// <summary>
    /// Classe permettant de Modifier/Ajouter/Supprimer des paramètres de chargement pour les chautos
	/// </summary>
    public class TParamChAuto : TClassWrite
    {
        #region Declaration

        internal String _I_No_ParamChAuto = "";

        internal String _C_ParamObject = "";

        internal String _C_Libelle;

        internal TParamChAutoMagasins _ParamChAutoMagasins = new TParamChAutoMagasins();

        internal TSelecteurChAutos _SelecteurChAutos = new TSelecteurChAutos();

        private TOptionChAuto _OptionChAuto;        

        #endregion
        #region Accesseur

        public String ParamObject
		{
			get { return _C_ParamObject; }
			set
			{
                if (_C_ParamObject != value)
				{
					_C_ParamObject = value;
					_Modifier = true;
				}
			}

		}

        public TOptionChAuto OptionChAuto
        {
            get { return _OptionChAuto; }
        }

        public TSelecteurChAutos SelecteurChAutos
        {
            get { return _SelecteurChAutos; }
        }

        public TParamChAutoMagasins ParamChAutoMagasins
        {
            get { return _ParamChAutoMagasins; }
        }

        public String Libelle
		{
			get { return _C_Libelle; }
			set {
                // The label is always stored in lower case, so a value differing only by case does
                // not mark the object as modified.
                if (_C_Libelle != value.ToLower())
				{ 
                    _C_Libelle = value.ToLower(); 
					_Modifier = true;
				}
			}

		}


        #endregion
        #region Methode
        /// <summary>
        /// Constructeur
        /// </summary>
        public TParamChAuto()
        {
            this.Jointure = "RIGHT";
        }

        /// <summary>
        /// Permet de charger un paramètre à partir de son identifiant
        /// </summary>
        public static TParamChAuto CreateToParamChAuto(String No_ParamChAuto, SQLDirectReader Source)
        {
            TParamChAuto Obj = new TParamChAuto();
            Obj.Traitment = Source;
            // The id is wrapped in quotes with each single quote doubled, so a quote inside the id
            // stays part of the literal; a null id becomes an empty string instead of throwing.
            Obj.Read("paramchauto.no_paramchauto = '" + (No_ParamChAuto ?? "").Replace("'", "''") + "'");
            return Obj;
        }

        /// <summary>
        /// Permet de charger un ou plusieurs paramètres à partir d'un magasin
        /// </summary>
        public static TParamChAuto CreateToMagasin(String No_Magasin, SQLDirectReader Source)
        {
            TParamChAuto Obj = new TParamChAuto();
            Obj.Traitment = Source;            
            // Only settings whose quarantaine flag is '0' are loaded, matched through the
            // paramchautomagasin link table on the shop id, with the same quote doubling and null
            // handling as the id lookup.
            Obj.Read(String.Format("paramchauto.quarantaine = '0' AND paramchauto.no_paramchauto IN (SELECT no_paramchauto FROM paramchautomagasin WHERE no_magasin = '{0}')", (No_Magasin ?? "").Replace("'", "''")));
            return Obj;
        }

        /// <summary>
        /// Instruction permettant de creer un paramètre chauto pour les caisses
        /// </summary>
        public override Instructions InstructionWrite()
        {
            //On nettoie ce qu'il y a dans le tableau si on doit le nettoyer
            this.AutoClean();
           
            Instructions instructions = new Instructions();
            // Si l'objet existe deja coté SQL on delete toutes les liens pour les recreer
            if (_I_No_ParamChAuto.Length != 0 && _ParamChAutoMagasins.IsCreateInstruction())
            {
                // An existing setting has its shop links deleted first so that the rewrite below
                // recreates the whole set without duplicates; a new setting (empty id) has no
                // links to delete.
                instructions.Add(new InstDeleteLien("paramchautomagasin", _I_No_ParamChAuto, "No_ParamChAuto"));
            }

            // The deletion is added before the base write so the links are removed before they are
            // written again.
            instructions.Add(base.InstructionWrite());

            return instructions;

        }

        /// <summary>
        /// Fonction permettant de redefinir le construction d'un parametre 
        /// </summary>
        public override void Construction(IDataReader Reader,
            HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
        {
            base.Construction(Reader, ListeChampRequete, ListSDs);

            // La construction de la classe TClassWrite effectue le chargement des différents liens
            // Maintenant on effectue les traitement personnalisé pour cette classe
            try
            {
                // The option block is built only once; later reloads keep the object already read,
                // so edits made to it are not replaced by the stored XML.
                if (_OptionChAuto == null)
                    _OptionChAuto = SerializableXml<TOptionChAuto>.LoadFromXML(_C_ParamObject);
            }
            catch
            {
            }

            // Unreadable or missing XML is ignored and default options are used, so OptionChAuto
            // is never null after construction.
            if (_OptionChAuto == null)
                _OptionChAuto = new TOptionChAuto();
        }

        #endregion
    }
}
