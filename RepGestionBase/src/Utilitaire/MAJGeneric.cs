/*
 * Base class for update treatments. InitTraitment stores the progress object, environment,
 * connection and culture, then hands the argument string to SetParams. After that, Execute runs
 * the subclass's Run and returns its NoReturns.
 */
using System;
using System.Data;
using LoadResources;
using RepCommon;
using RepGestionSQL;
using System.Globalization;
using JaldaNex;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using TemplateObjet;

namespace RepGestionBase.Utilitaire
{
    public abstract class MAJGeneric
    {

        protected RepEnvironment _Environment;
        protected IDbConnection _SqlConnection;
        protected ProgressTraitment _MAJTraitment;

        /// <summary>
        /// Used until InitTraitment replaces it with the caller's culture.
        /// </summary>
        protected CultureInfo _SlotCulture = LoadPack.CurrentCulture;

        public MAJGeneric()
            : base()
        {
        }

        public void InitTraitment(ProgressTraitment MAJTraitment, RepEnvironment Environment, IDbConnection SqlConnection, CultureInfo SlotCulture, string Args)
        {
            _MAJTraitment = MAJTraitment;
            _Environment = Environment;
            _SqlConnection = SqlConnection;
            _SlotCulture = SlotCulture;
            // Runs after the fields are set, so an override can already read them.
            SetParams(Args);
        }

        public NoReturns Execute()
        {
            return Run();
        }

        /// <summary>
        /// Reads the datafilters of the current user's profile as a single value, or an empty
        /// string when there is none. It reads _Environment, so InitTraitment must have run first.
        /// </summary>
        public string LoadFilters(ProgressTraitment Traitment, IDbConnection SqlConnection)
        {
            SQLDirectReader sqlDirectReader = new SQLDirectReader(SqlConnection, "SELECT datafilters FROM profil WHERE no_profil = '" + SqlText(_Environment.UserParams.No_Profil) + "'");
            sqlDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadScalarDataTraitment);
            sqlDirectReader.Execute(Traitment);
            if (sqlDirectReader.ContextReturnData != null)
            {
                return Convert.ToString(sqlDirectReader.ContextReturnData);
            }
            else
            {
                return "";
            }
        }

        protected virtual void SetParams(string Args)
        {
        }
        public virtual CSTRights[] NeedRights()
        {
            // By default a treatment requires NeverAccess.
            return new CSTRights[]{CSTRights.NeverAccess};
        }
        public virtual string GetTraitmentName()
        {
            return LoadPack.Translate("Traitement de mise à jour");
        }

        protected static string SqlText(object Value)
        {
            // Converts any value to text, with null giving an empty string, and doubles single
            // quotes for a quoted SQL literal.
            return (Convert.ToString(Value) ?? "").Replace("'", "''");
        }

        protected abstract NoReturns Run();

    }
}
