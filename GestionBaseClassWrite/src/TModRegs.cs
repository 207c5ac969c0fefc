using System;
using System.Windows;
using RepGestionSQL;
using RepCommon;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Payments of a document, searched by behaviour group through the Type_Reglement mask. The
    /// first match wins.
    /// </summary>
    public class TModRegs : TClassWrites<TModReg>
    {
        /// <summary>
        /// Recherche un règlement
        /// </summary>
        /// <param name="RC">Comportement du règlement</param>
        /// <returns>Le règlement trouvé ou null si non trouvé</returns>
        public TModReg RechercherRegPlus(ComportementReglement RC)
        {
            foreach (TModReg Tmr in this)
            {
                // Also requires a zero or positive amount. A zero amount satisfies this search and
                // RechercherRegMoins alike.
                if (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)RC && Tmr.Rg >= 0)
                    return Tmr;
            }
            return null;
        }

        /// <summary>
        /// Recherche un règlement
        /// </summary>
        /// <param name="RC">Comportement du règlement</param>
        /// <returns>Le règlement trouvé ou null si non trouvé</returns>
        public TModReg RechercherRegMoins(ComportementReglement RC)
        {
            foreach (TModReg Tmr in this)
            {
                if (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)RC && Tmr.Rg <= 0)
                    return Tmr;
            }
            return null;
        }

        /// <summary>
        /// Recherche un règlement
        /// </summary>
        /// <param name="RC">Comportement du règlement</param>
        /// <param name="autre">Autre comportement du règlement</param>
        /// <returns>Le règlement trouvé ou null si non trouvé</returns>
        public TModReg RechercherReg(ComportementReglement RC, ComportementReglement autre)
        {
            foreach (TModReg Tmr in this)
            {
                if (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)RC && (Tmr._Reglement.ComportementReglement & autre) == autre)
                    return Tmr;
            }
            return null;
        }

        /// <summary>
        /// Recherche un règlement
        /// </summary>
        /// <param name="RC">Comportement du règlement</param>
        /// <returns>Le règlement trouvé ou null si non trouvé</returns>
        public TModReg RechercherReg(ComportementReglement RC)
        {
            foreach (TModReg Tmr in this)
            {
                if (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)RC)
                    return Tmr;
            }
            return null;
        }

        /// <summary>
        /// Recherche un règlement
        /// </summary>
        /// <param name="Type">Type de règlement</param>
        /// <returns>Le règlement trouvé ou null si non trouvé</returns>
        public TModReg RechercherReg(string Type)
        {
            foreach (TModReg Tmr in this)
            {
                // Compares the raw type code exactly, with case mattering.
                if (Tmr._Reglement._C_Type_Reg == Type)
                    return Tmr;
            }
            return null;
        }

        /// <summary>
        /// Recherche la remise dans les règlements
        /// </summary>
        /// <returns>Le montant de tous les règlement effectuer avec remise</returns>
        public decimal RechercherRemise(Boolean RbRemise)
        {
            decimal Mt = 0;

            foreach (TModReg Tmr in this)
            {
                // Quarantined payments are left out of the total.
                if (Tmr.Quarantaine != TypeQuarantaine.Enable)
                    if (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)ComportementReglement.Remise ||
                        ((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)ComportementReglement.RemiseNegGB ||
                        ((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)(ComportementReglement.RemiseNeg | ComportementReglement.RemiseNegGB) ||
                        (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)ComportementReglement.RemiseNeg && RbRemise == true))
                    {
                        Mt += Tmr.Rg;
                    }
            }

            return Mt;
        }

        /// <summary>
        /// Recherche la remise dans les règlements
        /// </summary>
        /// <returns>Le montant de tous les règlement effectuer avec remise</returns>
        public decimal RechercherRemiseCaisse()
        {
            decimal Mt = 0;

            foreach (TModReg Tmr in this)
            {
                if (Tmr.Quarantaine != TypeQuarantaine.Enable)
                    if (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)ComportementReglement.Remise)
                    {
                        Mt += Tmr.Rg;
                    }
            }

            return Mt;
        }

        /// <summary>
        /// Only the three discount groups and the automatic discount (RemiseAuto) are searched;
        /// any other value returns null.
        /// </summary>
        public TModReg RechercherRemise(ComportementReglement Remise)
        {
            switch (Remise)
            {
                case ComportementReglement.Remise:
                case ComportementReglement.RemiseNegGB:
                case (ComportementReglement.RemiseNeg | ComportementReglement.RemiseNegGB):
                case ComportementReglement.RemiseAuto:
                    TModReg myTModReg = null;
                    foreach (TModReg Tmr in this)
                    {
                        if (((int)Tmr._Reglement.ComportementReglement & (int)ComportementReglement.Type_Reglement) == (int)Remise)
                        {
                            myTModReg = Tmr;
                            break;
                        }
                    }
                    return myTModReg;
            }
            return null;
        }
    }
}
