using System;

namespace Filters.Extractor {
    /// <summary>
    /// Représente un item tel qu'on peut le retrouver dans une extraction ClientView.
    /// </summary>
    public class ExtractItem {
        /// <summary>
        /// Identifiant de l'item.
        /// </summary>
        public string Identifier;
        /// <summary>
        /// Branches qui utilise cet item.
        /// </summary>
        public int[] Branches;

        /// <summary>
        /// Titre héberger.
        /// </summary>
        private object _Title;

        /// <summary>
        /// Type de formattage d'un item.
        /// </summary>
        public enum TypeFormat {
            /// <summary>
            /// Formattage non spécial.
            /// </summary>
            Normal=0,
            /// <summary>
            /// Format magasin.
            /// </summary>
            Magasin,
            /// <summary>
            /// Format vendeur.
            /// </summary>
            Vendeur
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ExtractItem() {
        }

        /// <summary>
        /// Retourne le titre de l'item.
        /// </summary>
        /// <param name="UserParam">Paramètres de l'utilisateur.</param>
        /// <returns>Titre de l'item.</returns>
        public string GetTitre(TemplateObjet.ParamsControl.ParamsValues UserParam) {
            return Format(UserParam,_Title);
        }

        /// <summary>
        /// Retourne le format
        /// </summary>
        /// <param name="UserParam">Paramètres de l'utilisateur.</param>
        /// <param name="Donnee">Donnée à formater.</param>
        /// <returns>Texte formaté.</returns>
        public static string Format(TemplateObjet.ParamsControl.ParamsValues UserParam,object Donnee) {
            // An object[] is read as a format code at index 0 followed by its arguments; any other
            // value is used as plain text.
            string s;
            if(Donnee is object[]) {
                object[] Params = (object[])Donnee;
                // Params[0] must convert to an int that names a TypeFormat; a code outside the
                // enum falls to the default case and yields an empty string.
                ExtractItem.TypeFormat tf = (ExtractItem.TypeFormat)Convert.ToInt32(Params[0]);
                switch(tf) {
                    case TypeFormat.Normal:
                        return Convert.ToString(Params[1]);
                    case TypeFormat.Magasin:
                        // Magasin needs at least five entries (code plus four arguments), so a
                        // shorter array throws IndexOutOfRangeException.
                        return RepCommon.ProcedureFormatage.PMagasin(UserParam,new object[] { Convert.ToInt32(Params[1]), Params[2], Params[3], Params[4] });
                    case TypeFormat.Vendeur:
                        // Vendeur needs at least four entries (code plus three arguments).
                        return RepCommon.ProcedureFormatage.PVendeur(UserParam,new object[] { Convert.ToInt32(Params[1]), Params[2], Params[3] });
                    default:
                        break;
                }
            } else {
                // A null title converts to an empty string, so it also ends up with the translated
                // default label.
                s=Convert.ToString(Donnee).Trim();
                if(s!="")
                    return s;
                return LoadResources.LoadPack.Translate("Par défaut");
            }
            return "";
        }

        /// <summary>
        /// Constructeur avec paramètres.
        /// </summary>
        /// <param name="id">Identifiant de l'item.</param>
        /// <param name="title">Titre de l'item.</param>
        /// <param name="rubr">Branches.</param>
        public ExtractItem(string id,object title,int[] rubr) {
            Identifier=id;
            _Title=title;
            Branches=rubr;
        }

        /// <summary>
        /// Méthode texte.
        /// </summary>
        /// <returns>Titre de l'item.</returns>
        public override string ToString()
        {
            // Unlike GetTitre, this applies no formatting: an object[] title prints as its type
            // name, and a null title throws.
            return _Title.ToString();
        }
    }
}
