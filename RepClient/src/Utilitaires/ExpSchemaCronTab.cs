/*
 * Plain data record of one scheduled task: its schedule fields as text, plus last and next run
 * times, both set to the local time when the object is created.
 */
using System;
using TemplateObjet;

namespace RepClient.Utilitaires
{
    public class ExpSchemaCronTab
	{
        public string Libelle = "";
        public string User = "";
        public string Minutes = "";
        public string Heures = "";
        public string Jom = "";
        public string Mois = "";
        public string Annee = "";
        public string Jos = "";
        public string Operation = "";
        public string Args = "";
        public string Options = "";
        public DateTime Lastexecution = DateTime.Now;
        public DateTime Nextexecution = DateTime.Now;
	}
}
