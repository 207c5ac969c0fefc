/*
 * Resolves the transformation options that apply to a receiving store: UseChgPrix, UsePAMP,
 * UseCatalogue and ForceNegTra. Lecture loads per-store values from params_magasin into _DicMag
 * once, through either a direct connection or a connection pool. ReturnInfo then chooses between a
 * shared instance built from the base or profile settings of ParamsValues.Comportement and the
 * per-store entry. Per-store values are used only if Lecture ran before ReturnInfo; otherwise
 * defaults come back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using RepGestionSQL;
using System.Data;


namespace RepGestionBase.Utilitaire
{
    /// <summary>
    /// Classe pour récupérer les options de transformation.
    /// </summary>
    public class OptionTra
    {
        #region InfoOptionTra
        /// <summary>
        /// These initial values hold for any store, or any key, that params_magasin does not set:
        /// UseChgPrix and UsePAMP true, UseCatalogue and ForceNegTra false.
        /// </summary>
        public class InfoOptionTra
        {
            public bool UseChgPrix = true; // Utilise le prix catalogue magasin
            public bool UsePAMP = true; // Utilise le pamp catalogue magasin
            public bool UseCatalogue = false; // Utilise le catalogue magasin
            public bool ForceNegTra = false; // Force une transformation négative si il existe un magasin inconnue
            public string No_Magasin = ""; // Numéro de magasin
        }
        #endregion

        #region Variables
        /// <summary>
        /// Null until the first Lecture call; once it is non-null, later Lecture calls do nothing.
        /// </summary>
        Dictionary<string, InfoOptionTra> _DicMag = null;

        ParamsValues _ParamsValues; // Propriétés de transformations
        /// <summary>
        /// Built the first time ReturnInfo needs it and then reused, so whichever branch builds it
        /// first fixes its values for this instance.
        /// </summary>
        InfoOptionTra _Generic = null; // Contient les informations d'option de transformation récupérer dans ParamsValues.
        #endregion

        #region Constructor
        public OptionTra(ParamsValues ParamsValues)
        {
            _ParamsValues = ParamsValues;
        }
        #endregion

        #region Lecture
        /// <summary>
        /// Fonction de lecture des option de transformation sur une connexion d'un magasin.
        /// </summary>
        /// <param name="ProgressTraitment">Interface de traitment</param>
        /// <param name="IDbConnection">Connexion de la base de donnée</param>
        public void Lecture(ProgressTraitment ProgressTraitment, IDbConnection IDbConnection)
        {
            // Loads only once per instance; a second call, even with another connection, keeps the
            // first result.
            if (_DicMag == null)
            {
                _DicMag = new Dictionary<string, InfoOptionTra>();
                // The test on pa.quarantaine rejects rows where the left join found no
                // params_magasin row. Stores without parameters therefore get no entry here and
                // fall back to defaults in ReturnInfo.
                SQLDirectReader SQLDirectReader = new SQLDirectReader(IDbConnection, "SELECT m.no_magasin, params_key, params_value FROM magasin AS m LEFT JOIN params_magasin AS pa ON(pa.no_magasin = m.no_magasin) WHERE pa.quarantaine = 0 and m.quarantaine = 0");
                SQLDirectReader.DatasTraitment += (Reader, SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        string No_Magasin = SqlDataResult.DataReader.GetString(0);
                        InfoOptionTra InfoOptionTra;
                        // A store has one row per key, so its entry is created on its first row
                        // and completed by the later ones.
                        if (!_DicMag.ContainsKey(No_Magasin))
                        {
                            InfoOptionTra = new InfoOptionTra();
                            _DicMag.Add(No_Magasin, InfoOptionTra);
                        }
                        // Keys are compared lower-cased, so any letter case in params_key matches,
                        // and unknown keys are ignored. Convert.ToBoolean accepts "true" or
                        // "false" in any case and throws FormatException for other text.
                        switch (SqlDataResult.DataReader.GetString(1).ToLower())
                        {
                            case "usechgprixmagasin":
                                _DicMag[No_Magasin].UseChgPrix = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                            case "usepampmagasin":
                                _DicMag[No_Magasin].UsePAMP = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                            case "usecataloguemagasin":
                                _DicMag[No_Magasin].UseCatalogue = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                            case "forcenegtramagasin":
                                _DicMag[No_Magasin].ForceNegTra = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                        }
                    }
                };
                SQLDirectReader.Execute(ProgressTraitment);
            }
        }

        /// <summary>
        /// Fonction de lecture des option de transformation sur un pool de connexion.
        /// </summary>
        /// <param name="ProgressTraitment">Interface de traitment</param>
        /// <param name="ISqlConnectionsPool">Pool de connexion pour la replication</param>
        public void Lecture(ProgressTraitment ProgressTraitment, ISqlConnectionsPool ISqlConnectionsPool)
        {
            // Same one-time load as the connection overload, but the query goes through the
            // replication pool; whichever overload runs first fills _DicMag.
            if (_DicMag == null)
            {
                _DicMag = new Dictionary<string, InfoOptionTra>();
                SQLDirectReader SQLDirectReader = new SQLDirectReader(ISqlConnectionsPool, "SELECT m.no_magasin, params_key, params_value FROM magasin AS m LEFT JOIN params_magasin AS pa ON(pa.no_magasin = m.no_magasin) WHERE pa.quarantaine = 0 and m.quarantaine = 0");
                SQLDirectReader.DatasTraitment += (Reader, SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        string No_Magasin = SqlDataResult.DataReader.GetString(0);
                        InfoOptionTra InfoOptionTra;
                        if (!_DicMag.ContainsKey(No_Magasin))
                        {
                            InfoOptionTra = new InfoOptionTra();
                            _DicMag.Add(No_Magasin, InfoOptionTra);
                        }
                        switch (SqlDataResult.DataReader.GetString(1).ToLower())
                        {
                            case "usechgprixmagasin":
                                _DicMag[No_Magasin].UseChgPrix = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                            case "usepampmagasin":
                                _DicMag[No_Magasin].UsePAMP = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                            case "usecataloguemagasin":
                                _DicMag[No_Magasin].UseCatalogue = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                            case "forcenegtramagasin":
                                _DicMag[No_Magasin].ForceNegTra = Convert.ToBoolean(SqlDataResult.DataReader.GetString(2));
                                break;
                        }
                    }
                };
                SQLDirectReader.Execute(ProgressTraitment);
            }
        }
        #endregion

        #region ReturnInfo (fonction pour récupérer les OptionTra entre magasin destinataire et magasin émetteur)
        /// <summary>
        /// Precedence: when OptionsTraBase is set, the base settings apply; otherwise, when
        /// OptionsTraMagasin is false, the profile settings apply; otherwise the entry of receiving
        /// store No_MagasinR applies. Example: with OptionsTraBase false, OptionsTraMagasin true
        /// and store "12" loaded, the call returns that store's entry.
        /// </summary>
        public InfoOptionTra ReturnInfo(string No_MagasinE, string No_MagasinR)
        {
            // Prend pour généric OptionsTraBase = rempli une instance générique avec les 
            // informations de paramTransformation pour le générique
            if (_ParamsValues.Comportement.OptionsTraBase)
            {
                if (_Generic == null)
                {
                    _Generic = new InfoOptionTra();
                    _Generic.UseChgPrix = _ParamsValues.Comportement.UseChgPrixBase;
                    _Generic.UsePAMP = _ParamsValues.Comportement.UsePAMPBase;
                    _Generic.UseCatalogue = _ParamsValues.Comportement.UseCatalogueBase;
                    _Generic.ForceNegTra = _ParamsValues.Comportement.ForceNegTraBase;
                }
                return _Generic;
            }
            else if (!_ParamsValues.Comportement.OptionsTraMagasin)
            {
                if (_Generic == null)
                {
                    _Generic = new InfoOptionTra();
                    _Generic.UseChgPrix = _ParamsValues.Comportement.UseChgPrixProfil;
                    _Generic.UsePAMP = _ParamsValues.Comportement.UsePAMPProfil;
                    _Generic.UseCatalogue = _ParamsValues.Comportement.UseCatalogueProfil;
                    _Generic.ForceNegTra = _ParamsValues.Comportement.ForceNegTraProfil;
                }
                return _Generic;
            }
            // initialisation de ParamTransformation 
            if (_DicMag == null || No_MagasinR == "")
            {
                // Reached when Lecture has not run or the receiving store code is empty; returns
                // _Generic, creating it with default values if it was not built yet.
                if (_Generic == null)
                    _Generic = new InfoOptionTra();
                return _Generic;
            }


            // A store missing from _DicMag gets a default entry that is kept there, so later calls
            // for that store return the same object.
            if (!_DicMag.ContainsKey(No_MagasinR))
            {
                InfoOptionTra InfoOptionTra = new InfoOptionTra();
                _DicMag.Add(No_MagasinR, InfoOptionTra);
            }
            return _DicMag[No_MagasinR];
        }
        #endregion
    }
}
