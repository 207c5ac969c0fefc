/*
 * Describes a task to launch through the cron service: a label, the plugin and entry to run,
 * option flags and a configuration string. GetQuery serializes all of these into a query packet.
 */
using System;
using NetworkLayer.Utilitaires;
using NetworkLayer.Comm;

namespace RepGestionBase.Utilitaire.TacheCron
{
    [Serializable]
    public class CronTacheLaunchArgs : TemplateObjet.SerializableXml<CronTacheLaunchArgs>
    {
        //Paramètres variables
        public CronTabOptions    Flags            = 0;
        public string            Libelle          = "";
        public string            PluginName       = "";
        /// <summary>
        /// When the Type constructor is used, this holds the type's full name; that constructor
        /// throws on a null type before any field is set.
        /// </summary>
        public string            EntryName        = "";
        public string            ConfigurationString = "";

        //Constructeur
        public CronTacheLaunchArgs()
        {
           
        }
        //Constructeur
        public CronTacheLaunchArgs(string Libelle, string PluginName, string    EntryName, CronTabOptions Options,string Configuration)
        {
            this.Libelle     = Libelle;
            this.PluginName  = PluginName;
            this.EntryName   = EntryName;
            this.Flags       = Options;
            this.ConfigurationString = Configuration;
        }

        //Constructeur
        public CronTacheLaunchArgs(string Libelle, string PluginName, System.Type TypeOfEntry, CronTabOptions Options, string Configuration) 
            :this (Libelle,PluginName,TypeOfEntry.FullName,Options,Configuration)
        {
          
        }


        //Query envoyer ds packets
        public VNWPacket GetQuery()
        {
            // Sends the whole object, in its inherited XML form, under the command "LAUNCHCRON
            // new".
            return VNWPacket.BuildQuery("LAUNCHCRON new", ToXml());
        }
    }


}
