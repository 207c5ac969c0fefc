/*
 * Declares two list types. CronTaches is a plain list of CronTache. AutoCalCuls is a serializable
 * list of AutoCalCul, and its XmlInclude attributes let XmlSerializer read and write the listed
 * derived types as elements of the list.
 */
using System;
using System.Collections.Generic;

namespace RepGestionBase.Utilitaire.TacheCron
{
    //##############################################################
    public class CronTaches : List<CronTache>
    {
        public CronTaches()
        {
        }
    }
}
namespace RepGestionBase.Replication
{
    //##############################################################
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(AutoCodeBarres))]
    [System.Xml.Serialization.XmlInclude(typeof(AutoNumFacture))]
    [System.Xml.Serialization.XmlInclude(typeof(AutoCode))]
    [System.Xml.Serialization.XmlInclude(typeof(AutoCalCul))]
    [System.Xml.Serialization.XmlInclude(typeof(AutoMulti))]
    public class AutoCalCuls : System.Collections.Generic.List<AutoCalCul>
    {
        public AutoCalCuls()
        {
        }
    }
}
