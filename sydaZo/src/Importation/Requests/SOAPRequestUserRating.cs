/*
 * Handles a SOAP request that creates, updates or removes a user rating on a product model for a
 * web site. The public fields carry the request values. Process validates the identifiers and,
 * when a rating id is given, fills blank values from the stored rating. It then checks that the
 * site exists and accepts ratings, and passes one insert, update or quarantine instruction to
 * TraitmentInstruction.
 */
using System;
using System.Text;
using System.Data;

using LoadResources;
using RepCommon;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Replication;
using RepGestionSQL;
using sydaZo.GestionCdes;
using Enums = sydaZo.GestionCdes.Enums;

namespace sydaZo.Importation.Requests
{
    public class SOAPRequestUserRating : SOAPRequest
    {
        #region Params
        public string IdModele = "";
        public string IdMembre = "";
        public string IdSite = "";
        public string IdUserRating = "";
        /// <summary>
        /// Defaults to the time the request object is created, in SQL date format.
        /// </summary>
        public string Date = RepCommon.StringSQL.FormatSQLDateTime(DateTime.Now);
        public string Libelle = "";
        public string Texte = "";
        /// <summary>
        /// -1 means no rate was sent; Process then takes the stored rate of an existing rating.
        /// </summary>
        public int Note = -1;
        public bool Remove = false;
        #endregion

        public override void SetIdSite(string IdSite)
        {
            this.IdSite = IdSite;
        }

        public override string HumanName()
        {
            return LoadResources.LoadPack.Translate("Avis internaute");
        }

        public override void Process(ContexteMetier Context, StringBuilder ReturnMsg)
        {
            _AssureIsANo("IdModele", IdModele);
            _AssureIsANo("IdMembre", IdMembre);
            _AssureIsANo("IdSite", IdSite);

            // With an existing id, the stored row is read and only the values the caller left
            // empty, or a negative Note, are taken from it, so values sent by the caller take
            // precedence.
            if (IdUserRating != "")
            {
                _AssureIsANo("IdUserRating", IdUserRating);

                // Single quotes are doubled so the id stays inside the SQL string literal.
                SQLDirectReader Reader = new SQLDirectReader(Context.Pool, string.Format("SELECT * FROM si_userrating WHERE no_si_userrating = '{0}'", IdUserRating.Replace("'", "''")));
                Reader.DatasTraitment += delegate(SQLDirectReader CurrentReader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        CurrentReader.CancelCheck();

                        if (Libelle == null || Libelle == "")
                            Libelle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libelle"));
                        if (Texte == null || Texte == "")
                            Texte = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("avis"));
                        if (Note < 0)
                            Note = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("rate"));
                    }
                };
                Reader.Execute(Context.ProgressTraitment);

                // Libelle still empty after the read is taken to mean that no row matched.
                if (Libelle == "")
                    throw new SOAPException(LoadResources.LoadPack.StringFormat("L'avis internaute {0} n'a pas été trouvé !", IdUserRating));
            }
            else
            {
                if (Remove)
                    _AssureIsANo("IdUserRating", IdUserRating);

                // A new rating needs both a label and a text.
                if(Texte == "" || Libelle == "")
                    throw new SOAPException(LoadResources.LoadPack.StringFormat("Le libellé ou le texte de l'avis n'a pas été renseigné !"));
            }

            ConfigSiteInternet Site = ConfigSiteInternet.CreateFromNo(Context.ProgressTraitment, Context.Pool, IdSite);
            if (Site == null)
                throw new SOAPException(LoadResources.LoadPack.StringFormat("Le site {0} n'a pas été trouvé !", IdSite));
            // Ratings are refused unless the site has the RatingEnabled flag.
            if((Site.Options & Enums.FlagsConfigSite.RatingEnabled) == 0)
                throw new SOAPException(LoadResources.LoadPack.Translate("La configuration du site n'accepte pas les avis utilisateurs !"));

            Instructions Instructions = new Instructions();
            // Removal quarantines the existing row instead of deleting or updating it.
            if (Remove)
                Instructions.Add(new InstructionQuarantaine("si_userrating", IdUserRating, RepCommon.TypeQuarantaine.Enable));
            else
            {
                // The same values serve insert and update. The date is parsed and formatted again,
                // so the caller's string is normalised. published is 1 when the site has the
                // RatingPostModeration flag, and 0 otherwise.
                Field[] Fields = new Field[]{
                    new Field("no_si_site", IdSite),
                    new Field("no_modele", IdModele),
                    new Field("no_membre", IdMembre),
                    new Field("date_rating", RepCommon.StringSQL.FormatSQLDateTime(StringSQL.FromSQLDateTime(Date))),
                    new Field("rate", Note),
                    new Field("libelle", Libelle),
                    new Field("avis", Texte),
                    new Field("published", Convert.ToInt32((Site.Options & Enums.FlagsConfigSite.RatingPostModeration) == Enums.FlagsConfigSite.RatingPostModeration))
                };

                if (IdUserRating != "")
                    Instructions.Add(new InstructionUpdate("si_userrating", Fields, IdUserRating));
                else
                    Instructions.Add(new InstructionInsert("si_userrating", Fields));
            }

            TraitmentInstruction(Context, Instructions);
        }
    }
}
