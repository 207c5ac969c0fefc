/*
 * Wraps a single MsgHtml so it can be stored as XML through SerializableXml and rendered to HTML
 * or CSV by passing both calls through to the wrapped message.
 */
using System;
using System.Collections.Generic;
using TemplateObjet;
using TemplateObjet.ParamsControl;

namespace RepGestionBase.Utilitaire.MessageLog
{
    /// <summary>
    /// XmlInclude registers these types with XmlSerializer, so a Msg whose runtime type is one of
    /// them is written and read back as that type.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgOrdre))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgRemiseBanque))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgModeRevue))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgEnAveugle))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgFondCaisse))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgDateVte))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgConnectSystem))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgDebit))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin.MsgErreurEnAveugle))]
    [System.Xml.Serialization.XmlInclude(typeof(MsgLogin))]
    public class MsgSerialliseur : SerializableXml<MsgSerialliseur>, IMsgHtml
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor when reading back.
        /// </summary>
        public MsgSerialliseur () : base()
        {
        }
        public MsgSerialliseur (MsgHtml Msg) : base()
        {
            this.Msg = Msg;
        }
        public MsgHtml Msg;

        public string ToStringForHtml(ParamsValues UserParam)
        {
            // A null Msg renders as an empty string here and as an empty list in ToStringForCSV,
            // so callers need no null check.
            if (Msg != null)
                return Msg.ToStringForHtml(UserParam);
            else
                return "";
        }
        public List<string> ToStringForCSV(ParamsValues UserParam, DateTime datetime, Typeligne typeligne, string entete)
        {
            if (Msg != null)
                return Msg.ToStringForCSV(UserParam, datetime, typeligne, entete);
            else
                return new List<string>();
        }
    }
}
