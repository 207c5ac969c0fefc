/*
 * Holds the state shared by one export run (sale-header keys already exported, output stream,
 * progress tracker, database connection, run arguments, user settings); GetTextASCII returns its
 * argument unchanged.
 */
namespace valsaNo
{
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using TemplateObjet;

    internal class Data
    {
        public Dictionary<string, bool> DicEnt = new Dictionary<string, bool>();
        public StreamWriter Flux;
        public ProgressTraitment CronTraitment;
        public IDbConnection SqlConnection;
        public CronArgsCompta CronArgsCompta;
        public TemplateObjet.ParamsControl.ParamsValues UserParam;

        public static string GetTextASCII(string chaine16)
        {
            return chaine16;
        }
    }
}
