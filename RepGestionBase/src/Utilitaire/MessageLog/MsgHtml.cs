using System;
using System.Collections.Generic;
using TemplateObjet.ParamsControl;

namespace RepGestionBase.Utilitaire.MessageLog
{
    /// <summary>
    /// A log message that can render itself for HTML display and for CSV export.
    /// </summary>
    public abstract class MsgHtml: IMsgHtml
    {
        /// <summary>
        /// contient la date/heure d'écriture du message.
        /// </summary>
        public System.DateTime DateTime;
        /// <summary>
        /// Retourne le message sous forme d'un string pour l'affichage Html
        /// </summary>
        /// <returns></returns>
        public abstract string ToStringForHtml(ParamsValues UserParam);

        /// <summary>
        /// Returns a list because one message may produce several CSV lines, each starting with the
        /// given header.
        /// </summary>
        public abstract List<string> ToStringForCSV(ParamsValues UserParam, DateTime datetime, Typeligne typeligne, string entete);


        protected MsgHtml()
        { }
    }
}
