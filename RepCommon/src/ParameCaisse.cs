/*
 * Carries the settings a till run starts with: DateDeb and DateFin, the store lists, a till range
 * from CaisseDeb to CaisseFin or AllCaisse, flags such as NegatifOk, Retour, Lot and Cloture, and
 * the stock-correction mode. As a SerializableXml<ParameCaisse> it can be kept as XML, with
 * ServeurLocal left out.
 */
using System;
using System.Collections.Generic;

using LoadResources;

using TemplateObjet;
using System.ComponentModel;

namespace RepCommon
{
    public class ParameCaisse:SerializableXml<ParameCaisse>
    {
        public DateTime DateDeb;
        public DateTime DateFin;
        public List<string> ListMagasin;
        public int CaisseDeb;
        public int CaisseFin;
        public bool AllCaisse;
        public bool NegatifOk;
        public List<int> ListMagasinTra;
        /// <summary>
        /// The Description attribute holds each mode's displayed label; OptionAuto starts at Aucun,
        /// the mode that corrects nothing.
        /// </summary>
        public enum TOptionAuto
        {
            [Description("Ne pas corriger les erreurs de stock")]
            Aucun,
            [Description("Corriger en effectuant des transferts")]
            Transfert,
            [Description("Corriger en effectuant des ajustements")]
            Ajustement,
            [Description("Corriger en effectuant des transferts puis des ajustements")]
            TraAju
        }
        public TOptionAuto OptionAuto = TOptionAuto.Aucun;
        public string No_SousFamille;
        public bool Retour;
        public bool Lot;
        public bool Cloture;
        /// <summary>Local server of the till, read at the closing check (093 OVentes.VerifieEtCloture); not saved.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public object ServeurLocal;
    }
}
