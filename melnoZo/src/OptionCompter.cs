/*
 * Holds the settings of one counter import; it is carried inside CronArgsCompter and handed to the
 * reader's constructor.
 */
using System.Collections.Generic;


using TemplateObjet;
using LoadResources;
using logger;
using NetworkLayer;
using NetworkLayer.Utilitaires;
using Port;

namespace melnoZo
{
    public class OptionCompter
    {
        public string Nom = "";

        public int IdMachine;
        /// <summary>
        /// Number of sensors of the model (InfoCompter.NbCapteur): CCX reads that many counts per hour.
        /// </summary>
        public int NbCapteur = 0;

        public VNWURL URL;
        public bool DeleteServeur = false;
        public bool Archive = false;

        /// <summary>
        /// Per-sensor direction; FichierICEV2 applies only the first entry's Sens to every line and
        /// falls back to Bidirectionnel when the list is empty.
        /// </summary>
        public List<OptionCapteur> OptionsCapteurs = new List<OptionCapteur>();

        public SerialiseurOption SerialiseurOption = SerialiseurOption.Default;

        public string No_Magasin = "";

        public string NameFiles = "";
        public string CheminArchive = "";
        public string Chemin = "";
        public string TypeFichier = "*.*";

        public class OptionCapteur
        {
            public int IdCapteur;
            public TSens Sens = TSens.Bidirectionnel;
        }

    }
}
