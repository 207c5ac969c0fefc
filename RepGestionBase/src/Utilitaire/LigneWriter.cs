/*
 * Holds one log line, either plain text or a serialized MsgSerialliseur in XML, and renders it for
 * HTML or CSV. TypeMessage chooses the path: String returns the stored text, and any other value
 * parses Donnees as XML and hands rendering to the parsed message. LigneWriters is a plain list of
 * these lines.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RepCommon;
using TemplateObjet;
using System.Runtime.CompilerServices;
using RepGestionSQL;
using logger;
using TemplateObjet.ParamsControl;
using RepGestionBase.Utilitaire.MessageLog;

namespace RepGestionBase.Utilitaire
{
    public class LigneWriter : RepGestionBase.Utilitaire.MessageLog.IMsgHtml
    {

        public Typeligne Typeligne;
        /// <summary>
        /// MinValue marks a line built with the parameterless constructor; the text constructors
        /// stamp UTC time.
        /// </summary>
        public DateTime DateTime = DateTime.MinValue;
        public string Donnees = "";
        public long RefSolution;
        public TypeMessage TypeMessage;


        public LigneWriter()
        {
        }
        public LigneWriter(string Donnees)
        {
            this.Donnees = Donnees;
            this.DateTime = DateTime.UtcNow;
        }
        public LigneWriter(string Donnees, Typeligne Typeligne)
        {
            this.Donnees = Donnees;
            this.Typeligne = Typeligne;
            this.DateTime = DateTime.UtcNow;
        }
        public LigneWriter(string Donnees, Typeligne Typeligne, DateTime DateTime,long RefSolution,TypeMessage TypeMessage)
        {
            this.Donnees = Donnees;
            this.Typeligne = Typeligne;
            this.DateTime = DateTime;
            this.RefSolution = RefSolution;
            this.TypeMessage = TypeMessage;
        }

        public string ToStringForHtml(ParamsValues UserParam)
        {
            switch (TypeMessage)
            {
                case TypeMessage.String:
                    return Donnees;
                default:
                    // Any type other than String expects Donnees to hold MsgSerialliseur XML.
                    MsgSerialliseur Msg = TemplateObjet.SerializableXml<MsgSerialliseur>.LoadFromXML(Donnees);
                    return Msg.ToStringForHtml(UserParam);
            }
        }
        public List<string> ToStringForCSV(ParamsValues UserParam, string entete)
        {
            switch (TypeMessage)
            {
                case TypeMessage.String:
                    // Emits "T;" then the date as yyyyMMdd and the long time in local time, then
                    // the first letter of the Typeligne name, then the header and the text with
                    // bold tags removed.
                    return new List<string>() { string.Format("T;{0:yyyyMMdd} {0:T};{1};", this.DateTime.ToLocalTime(), this.Typeligne.ToString()[0]) + entete + Donnees.Replace("<b>", "").Replace("</b>", "") };
                default:
                    MsgSerialliseur Msg = TemplateObjet.SerializableXml<MsgSerialliseur>.LoadFromXML(Donnees);
                    return Msg.ToStringForCSV(UserParam, this.DateTime, this.Typeligne, entete);
            }
        }
    }
    public class LigneWriters : List<LigneWriter>
    {

        public LigneWriters()
        {
        }
    }
}
