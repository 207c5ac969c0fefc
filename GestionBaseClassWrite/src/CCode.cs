using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class CCode : ACode
    {
        /// <summary>
        /// Casts the first auto-calculation, which the constructor sets to a barcode generator. The
        /// cast gives null if that slot is replaced by another AutoCalCul type.
        /// </summary>
        public AutoCodeBarres AutoEan13
        {
            get { return this._AutoCalCul[0] as AutoCodeBarres; }
        }

        public CCode()
        {
            this._AutoCalCul = new AutoCalCul[] { new AutoCodeBarres("00<id>______<key>", TTypeDeCode.Marque, TTypeDeCode.Article) };

            _C_Type = 0;
        }
    }

    public class FLienFourMarques : TClassWrites<FLienFourMarque>, IUpdateClassWrite
    {

        private String _No_Marque = "";
        public string No_Marque
        {
            get
            {
                return this._No_Marque;
            }
            set
            {
                this._No_Marque = value;
            }



        }


        /// <summary>
        /// The new link takes whatever No_Marque holds at call time.
        /// </summary>
        public void Add(string No_Interne)
        {
            this.Add(new FLienFourMarque(No_Interne, this._No_Marque));
        }
        /// <summary>
        /// Only the first link whose supplier matches is removed; the loop returns right after, so
        /// it never steps past a removed item.
        /// </summary>
        public void Remove(String No_Interne)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].No_Fournisseur == No_Interne)
                {
                    this.Remove(this[i]);
                    return;
                }
            }
        }
    }

}
