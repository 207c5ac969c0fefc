/*
 * Gathers a shop's sale options. It exposes the OptionsBon objects held by a ParamCaisse and the
 * bons cadeaux of an OptionsClientMagasin as properties. The constructor also fills an OptionsBons
 * collection with those same objects, and TBon gives the five kinds, each with a display
 * description.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [Serializable()]
    public class OptionsVenteMagasin : AutoObject
    {
        #region propriétés
        /******************************** Caisse *******************************/
        private ParamCaisse _ParamCaisse = new ParamCaisse();
        public OptionsBon ChequeCadeaux { get { return _ParamCaisse._ChequeCadeaux; } }
        public OptionsBon Avoir { get { return _ParamCaisse._Avoir; } }
        public OptionsBon Arrhes { get { return _ParamCaisse._Arrhes; } }
        public OptionsBon Acompte { get { return _ParamCaisse._Acompte; } }
        /******************* Client Magasin *******************/
        private OptionsClientMagasin _Fidelisation = new OptionsClientMagasin();
        public OptionsBonCadeaux BonCadeaux { get { return _Fidelisation.BonCadeaux; } }
        public OptionsClientMagasin Fidelisation { get { return _Fidelisation; } }
        OptionsBons _OptionsBons = new OptionsBons();
        public OptionsBons OptionsBons { get { return _OptionsBons; } }
        #endregion


        #region class
        /// <summary>
        /// The values 0 to 4 follow the order in which the constructor adds the matching objects to
        /// OptionsBons.
        /// </summary>
        public enum TBon
        {
            [Description("Chèques cadeaux")]
            ChequeCadeaux=0,
            [Description("Avoirs")]
            Avoir=1,
            [Description("Arrhes")]
            Arrhes=2,
            [Description("Acomptes")]
            Acompte=3,
            [Description("Bons cadeaux")]
            BonCadeaux=4,
        }
        #endregion

        public OptionsVenteMagasin()
        {
            // Passes the very instances that the properties return rather than new ones, so each
            // property and its entry start as the same object.
            _OptionsBons.Add(_ParamCaisse._ChequeCadeaux);
            _OptionsBons.Add(_ParamCaisse._Avoir); 
            _OptionsBons.Add(_ParamCaisse._Arrhes);
            _OptionsBons.Add(_ParamCaisse._Acompte);            
            _OptionsBons.Add(_Fidelisation.BonCadeaux);
        }
    }
}
