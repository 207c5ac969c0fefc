using System.Collections.Generic;

using TemplateObjet;
using TemplateObjet.API;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    /// <summary>
    /// Scripts utilisateur de traitement de code barre
    /// </summary>
    public class ScriptGencodParams : SerializableXml<ScriptGencodParams>
    {
        /// <summary>
        /// Scripts de traitement code barre
        /// </summary>
        public List<ScriptGencod> ScriptGencods = new List<ScriptGencod>();
    }
}
