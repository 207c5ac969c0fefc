/*
 * Carries the parameters of one bulk price change. The target stores, criteria and sizes are
 * combined with each other, while NoMagasinRef and CritKeyRef are read only by the copy and
 * fill-empty operations.
 */
using System;
using System.Collections.Generic;

namespace quaveZa
{
    public class ManagePricesArgs
    {
        public List<String> ListNoMagasins = new List<String>();
        public List<CritKey> ListKeyCriteres = new List<CritKey>();
        public List<String> ListNoTailles = new List<String>();
        //Pour modif a la ligne
        public String NoMagasinRef = "";
        public CritKey CritKeyRef;
        //Parametres communs
        public Decimal Multiplicateur;
        public String NoTarificationRef = "";
        public TypePrix TypePrix;
        public Decimal Prix;
        public Boolean AllowModifPR;
        public Boolean AllowModifPAMP;
    }
}
