/*
 * Finds postal-code rows that lack coordinates, geocodes each city and writes the found latitude
 * and longitude back in one batch. Run reads up to 2500 rows into villeALocaliser records and asks
 * GeoLocalisation for each position. Each success becomes an update instruction and each failure
 * becomes a log line. The updates and the log's write instructions then go to one Operation.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Text;

using TemplateObjet;

using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;

using RepGestionSQL;

using RepCommon;

using Filters;

using LoadResources;

using System.Data;

#endregion

namespace norteRo.GeoLocalisation
{
    class TacheCronCoordonnees : CronTache
    {
        public override bool NeedUserParams
        {
            get { return false; }
        }

        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
        {
            OutArgs.IsError = false;

            // Stockage des informations du code postal (no, (code_postal, ville, ...))
            List<villeALocaliser> villes = new List<villeALocaliser>();
            // A row qualifies when either coordinate is null or zero. The country join is a LEFT
            // JOIN, so a code with no country still comes back, with null country columns.
            string query = "SELECT cp.no_code_postal, cp.code_poste, cp.ville, p.pays, p.codeiso " +
                           "FROM code_postal AS cp " +
                           "LEFT JOIN pays AS p ON (cp.no_pays=p.no_pays) " +
                           "WHERE cp.lat IS NULL OR cp.lat = 0 OR cp.lng IS NULL OR cp.lng = 0 LIMIT 2500";

            // Execution de la requete SELECT
            SQLDirectReader reader = new SQLDirectReader(SqlConnection, query);
            // The handler only fills villes. Geocoding starts after Execute returns, once every
            // row has been read.
            reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    villeALocaliser tmpville = new villeALocaliser();
                    tmpville.no_code_postal = SqlDataResult.DataReader.GetString(0);
                    tmpville.code_postal = SqlDataResult.DataReader.GetString(1);
                    tmpville.ville = SqlDataResult.DataReader.GetString(2);
                    tmpville.pays = SqlDataResult.DataReader.IsDBNull(3) ? "" : SqlDataResult.DataReader.GetString(3);
                    if (!SqlDataResult.DataReader.IsDBNull(4))
                    {
                        string isoPays = SqlDataResult.DataReader.GetString(4);
                        // Only the last two characters of the stored ISO code are kept. When the
                        // column is null, isoPays keeps its empty default.
                        tmpville.isoPays = isoPays.Substring(isoPays.Length - 2, 2);
                    }
                    villes.Add(tmpville);
                }
            };
            reader.Execute(CronTraitment);
                
            Instructions listeModifs = new Instructions();
            LogWriter log = new LogWriter(LoadPack.Translate("Résultat de traitement"), TypeLogApplicatif.LocalisationVilles);

            StringBuilder journalVilles = new StringBuilder();
            journalVilles.Append("Localisation des villes : ");

            
            foreach (villeALocaliser ville in villes)
            {
                GeoLocalisation gl = new GeoLocalisation(ville.code_postal, ville.ville, ville.pays, ville.isoPays);
                Localisation loc = gl.LocaliseVille();

                // A position of exactly 0,0 counts as a failed lookup, so the city is logged and
                // no update is queued. Its coordinates stay null or zero, so the same WHERE clause
                // selects it again on the next run.
                if(loc.lng == 0 && loc.lat == 0)
                {
                    log.Add(LoadPack.StringFormat("La ville {0} - {1} n'a pas pu être localisée ! Vous devriez vérifier l'orthographe de la ville et son code postal !", ville.ville, ville.code_postal));
                    continue;
                }

                // Construction des champs de modification à faire
                Fields lstFields = new Fields();
                lstFields.Add(new Field("lat", loc.lat));
                lstFields.Add(new Field("lng", loc.lng));

                InstructionUpdate instrUpdate = new InstructionUpdate("code_postal", lstFields, ville.no_code_postal);

                // Each success adds "ville - code, " to the summary. The trailing comma and space
                // are cut before logging. When there is no success, that cut removes the ": " from
                // the header instead.
                journalVilles.Append(ville.ville + " - " + ville.code_postal + ", ");

                listeModifs.Add(instrUpdate);
            }

            // Suppression de la dernière virgule + espace
            log.Add(journalVilles.Remove(journalVilles.Length - 2, 2).ToString(), Typeligne.Information);

            // Updates and log entries are written through a single Operation, and only when at
            // least one city was located. If every lookup fails, neither the failure lines nor the
            // summary reach the database.
            if (listeModifs.Count > 0)
            {
                Operation CodepostalCritUpdates = new Operation();
                CodepostalCritUpdates.Instructions.Add(listeModifs);
                CodepostalCritUpdates.Instructions.Add(log.InstructionsWrite());
                CodepostalCritUpdates.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
            }

            OutArgs.Message = "";
        }
    }

    public class villeALocaliser
    {
        public string no_code_postal = "";
        public string code_postal = "";
        public string ville = "";
        public string pays = "";
        public string isoPays = "";
    }
}
