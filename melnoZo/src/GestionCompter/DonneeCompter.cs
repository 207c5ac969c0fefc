/*
 * Defines the plain record a file reader fills for one count of one sensor at one time, and the
 * description of a counter type read as an XML resource.
 */
using System;
using System.Xml.Serialization;
using TemplateObjet;
using LoadResources;
using logger;
using RepGestionBase;
using RepGestionSQL;
using RepCommon;
using GestionBase;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;

namespace melnoZo.GestionCompter
{
    public class DonneeCompter
    {
        public DateTime Date = DateTime.MinValue;
        public DateTime Heure = DateTime.MinValue;

        public TSens Sens;
        public int Passage = 0;

        public string Mo_Magasin = "";
        public int IdMachine;

        public int IdCapteur;
    }

    public class InfoCompter : TemplateObjet.SerializableRessouces.IRessourceXML
    {
        public string Name { get { return Nom; } }
        public string Nom = "";
        /// <summary>
        /// Type name that TacheCompter.Run resolves, ignoring case, and instantiates as the reader
        /// for this counter type.
        /// </summary>
        public string Class = "";
        public int NbCapteur;

        public string CheminDefaut = "";
        public bool TypeFile = false;

        public string TypeFichierDefaut = "*.*";


    }

}
