using System;
using System.IO;

using System.Text;
using System.Xml.Serialization;
using System.Xml;
using TemplateObjet;
using LoadResources;

namespace Filters.Extractor
{
    /// <summary>
    /// e qui est différent pour cette requête
    /// </summary>
    [Serializable]
    public class ExtractCategoryInfos
    {

        public bool DoNotSort = false;            //ne pas trier le résultat
        public bool Special = false;              //Attention: Requete du consommateur 
        //                                                            alors on doit prendre des hypothèse:
        //																le nom de la colonne dans le dataset est UserId
        public string Id = "";
        public string RetrieveDataSqlQuery = "";  //Comment va-t-on mettre à jour le filtre
        public string RetrieveFromEnum = "";      //Faut-il passer par une enum
        public string ExtractTitle = "";          //titre à afficher
        public string IconFile = "";              //si il existe un icone particulier à utiliser
        /// <summary>
        /// Default text for the "all" entry.
        /// </summary>
        public string TopLevelTitle = "Tous/Toutes";          //titre à afficher
        public bool bNeedCache = true;      //les données chargée doivent elle être mises en cache

        public string MappageTable = "";
        public bool Coalesce = false;

        public ExtractFieldInfos[] ConcernedFields;  //si cette colonne existe dans la requete sql, quel est l'expression de references à l'intérieur de la requete
        
        public bool Having = false;

        public ExtractDataRow[] CustomizedDatas;

        /// <summary>
        /// Serializes to a UTF-8 string, which may start with a byte order mark from the encoder.
        /// </summary>
        public string SaveToXML()
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ExtractCategoryInfos));
            MemoryStream ms = new MemoryStream();
            ser.Serialize(ms, this);

            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// Replaces the first "%%name" token in the title with that user parameter's value. For
        /// example, "Sales %%Site" becomes "Sales {0}" formatted with UserParams["Site"].
        /// </summary>
        public string GetLocalizedTitle(TemplateObjet.ParamsControl.ParamsValues UserParams)
        {
            string localizedTitle = ExtractTitle;
            string addOn = "";

            try
            {
                if (localizedTitle.IndexOf("%%") > -1)
                {
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\%\%([a-zA-Z0-9]+)");
                    string[] tokens = reg.Split(localizedTitle);
                    if(tokens.Length>1)
                    {
                        addOn = UserParams[tokens[1]].ToString();
                        localizedTitle = localizedTitle.Replace("%%" + tokens[1], "{0}");
                    }
                }
            }
            catch
            { }
            return LoadPack.StringFormat(localizedTitle, addOn);
        }

        /// <summary>
        /// Returns null if the stream does not hold this type.
        /// </summary>
        public static ExtractCategoryInfos LoadFromXML(Stream XmlStream)
        {
            ExtractCategoryInfos Infos = null;

            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ExtractCategoryInfos));
            Infos = ser.Deserialize(XmlStream) as ExtractCategoryInfos;
            return Infos;
        }
    }
}
