/*
 * Imports store rows into the magasin table through the shared import base. The constructor loads
 * the nom and ville column descriptions once. For each kept row, ImportSuite sizes the active name
 * and city values with those descriptions and stores them in a _Magasin. GenerationField later
 * reads that object back and adds only the columns it set, while GenerationFieldInsert adds the
 * user's defaults when a row is new.
 */
using System.Data.SqlClient;
using RepGestionSQL;
using RepCommon;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using logger;
using LoadResources;
using mellaNia.Common;
using RepGestionBase.Replication;

namespace mellaNia.Importateur
{
	/// <summary>
	/// Store import: the local and supplier codes both use code_magasin; name and city are optional
	/// extras.
	/// </summary>
	public class IMagasin : IBaseGeneral
	{
        #region Class

        /// <summary>
        /// Per-row data passed from ImportSuite to GenerationField. The empty-string defaults are
        /// always replaced, since ImportSuite sets each field to a sized value or to null.
        /// </summary>
        protected class _Magasin : _DonneeSup
        {
            public string Nom = "";
            public string Ville = "";
        }
		#endregion

        #region Variable
        /// <summary>
        /// Description of the magasin table and its nom and ville columns. These are looked up once
        /// in the constructor and reused for every row to size the name and city values.
        /// </summary>
        InfoTable _ITable=null;
        DescriptionChamp _IVille=null;
        DescriptionChamp _INom=null;
        #endregion

        #region Propriété
        public override TImp TypeImport
		{
			get { return TImp.Magasin; }
		}

		public override string TitreTraitement
		{
			get 
			{
				return LoadPack.Translate("Importation des magasins");
			}
		}

		public override string ActionTraitement
		{
			get
			{
				return LoadPack.Translate("Traitement des magasins");
			}
		}

		public override string Table
		{
			get
			{
				return "magasin";
			}
		}

		public override string Nom
		{
			get
			{
				return "code_magasin";
			}
		}

		public override string Code
		{
			get
			{
				return "code_magasin";
			}
		}

		    

		#endregion

        public IMagasin(mellaNia.Utilitaire.IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier)
            : base(IExtracteur,UserParams,OptionImp,No_Param_Referencier)
        {
            // These lookups run once per importer, so the per-row ImportSuite does not search the
            // table description again.
            this._ITable = this._IExtracteur.InfoTables.ReturnObject("magasin");
            this._INom = this._ITable.Champs.ReturnObject("nom");
            this._IVille = this._ITable.Champs.ReturnObject("ville");
        }


        /// <summary>
        /// An inactive column gives null, which GenerationField reads as leave unchanged, unlike an
        /// empty string, which would overwrite.
        /// </summary>
        protected override _DonneeSup ImportSuite(ProgressTraitment Source, int Cpt, string Ligne)
        {
            _Magasin MagasinSup = new _Magasin();
            // _InfoImportation gives each import field's settings, including whether it is active
            // and its raw text. LigneEnrg is reused below for the city.
            InfoChamp LigneEnrg = this._InfoImportation[ChampDImportation.NomMagasin];

            if (LigneEnrg.Actif)
            {
                // The nom column description is passed with the raw text so the stored value
                // matches that column.
                MagasinSup.Nom = ALaBonneTaille(LigneEnrg.Champ, _INom);
            }
            else
            {
                MagasinSup.Nom = null;
            }

            LigneEnrg = this._InfoImportation[ChampDImportation.VilleMagasin];

            if (LigneEnrg.Actif)
            {
                MagasinSup.Ville = ALaBonneTaille(LigneEnrg.Champ, _IVille);
            }
            else
            {
                MagasinSup.Ville = null;
            }


            return MagasinSup;
        }

        protected override void GenerationField(_ImportBase ImportBase, RepGestionBase.Replication.Fields Fields)
        {
            // DonneeSup is always a _Magasin here because ImportSuite is called for every kept
            // row.
            _Magasin MagasinSup = (_Magasin)ImportBase.DonneeSup;

            // The two checks are independent, so a row with only the city active writes ville and
            // leaves nom unchanged.
            if (MagasinSup.Nom != null)
            {
                Fields.Add(new Field("nom", MagasinSup.Nom));
            }
            if (MagasinSup.Ville != null)
            {
                Fields.Add(new Field("ville", MagasinSup.Ville));
            }
        }

        /// <summary>
        /// New stores take the user's default country, company and currency; updates leave these
        /// untouched.
        /// </summary>
        protected override void GenerationFieldInsert(_ImportBase ImportBase, RepGestionBase.Replication.Fields Fields)
        {
            Fields.Add(new Field("no_pays", _UserParams.Comportement.PaysDefaut));
            Fields.Add(new Field("no_societe", _UserParams.Comportement.SocieteDefaut));
            Fields.Add(new Field("no_monnaies", _UserParams.Comportement.MonnaieDefaut));
        }
 	}
}
