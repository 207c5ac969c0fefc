/*
 * Groups four OptionsBon objects, an OrdreSurCheque and two Arrondi values in ParamCaisse, which
 * is serializable through its base class and type converter. The file also holds ArrondireA with
 * its list type ArrondireAs, and ScriptGencod.
 */
using System;
using System.ComponentModel;
using TemplateObjet.ParamsControl;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [Serializable(), TypeConverter(typeof(TemplateObjet.ParamsControl.TypeParametre.TypeConverterXml<ParamCaisse>))]
    public class ParamCaisse : SerializableXml<ParamCaisse>
    {
        #region Propriétés
        /// <summary>
        /// The fields are internal so that OptionsVenteMagasin can read them directly. The
        /// read-only properties return these same instances.
        /// </summary>
        internal OptionsBon _ChequeCadeaux = new OptionsBon();
        public OptionsBon ChequeCadeaux { get { return _ChequeCadeaux; } }

        internal OptionsBon _Avoir = new OptionsBon();
        public OptionsBon Avoir { get { return _Avoir; } }

        internal OptionsBon _Arrhes = new OptionsBon();
        public OptionsBon Arrhes { get { return _Arrhes; } }

        internal OptionsBon _Acompte = new OptionsBon();
        public OptionsBon Acompte { get { return _Acompte; } }


        internal OrdreSurCheque _OrdreSurCheque = new OrdreSurCheque();
        public OrdreSurCheque OrdreSurCheque { get { return _OrdreSurCheque; } }


        /// <summary>
        /// These two have no public property, so only code in the same assembly can reach them.
        /// </summary>
        internal Arrondi ArrondiSurSolde = new Arrondi();
        internal Arrondi ArrondiSurRemise = new Arrondi();
        #endregion
    }

    
    [Serializable()]
    public class ArrondireAs : ListeClone<ArrondireA>
    {

    }
    [Serializable()]
    public class ArrondireA : AutoObject
    {
        #region Propriétés
        bool _Terminer = false;
        public bool Terminer { get { return _Terminer; } set { _Terminer = value; } }
        int _FinirPar = 0;
        public int FinirPar { get { return _FinirPar; } set { _FinirPar = value; } }


        /// <summary>
        /// Defaults to 1, while the other two settings default to false and 0.
        /// </summary>
        decimal _PositionVirgule=1M;
        public decimal PositionVirgule { get { return _PositionVirgule; } set { _PositionVirgule = value; } }

        #endregion
        

    }



   

   

   

    public class ScriptGencod
    {
        #region propriétés
        /// <summary>
        /// Plain public fields; MaskGencod and Filtre start empty rather than null.
        /// </summary>
        public bool FiltreALaTaille;
        public String MaskGencod =  "";
        public String Filtre= "";
        #endregion
    }
}
