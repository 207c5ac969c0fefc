/*
 * Extends the voucher options with a calculation method, tier handling, an article section flag, a
 * tier list and a rounding setting. Each new instance gets its rounding from GetDefaultArrondi
 * during field initialisation. GetDefaultArrondi raises the static GetDefaultArrondiEvent, so
 * subscribers attached before construction decide the default. Instances made earlier keep their
 * own Arrondi object.
 */
using System;
using System.ComponentModel;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [Serializable]
    public class OptionsBonCadeaux : OptionsBon
    {
        public enum TypeCal
        {
            [DescriptionAttribute("Aucun")]
            Aucun,
            [DescriptionAttribute("Sans solde")]
            SansSolde,
            [DescriptionAttribute("Sans solde pour les calculs")]
            SansSoldePourCal
        }

        /// <summary>
        /// Receives the default by ref, so a handler may modify it or swap it for another Arrondi
        /// object.
        /// </summary>
        public delegate void GetDefaultArrondiEventHandler(ref Arrondi DefaultArrondi);

        /// <summary>
        /// Static, so one subscription affects the default of every instance constructed
        /// afterwards.
        /// </summary>
        public static event GetDefaultArrondiEventHandler GetDefaultArrondiEvent;

        public enum TypePalier
        {
            [DescriptionAttribute("Désactivé")]
            Desactive,
            [DescriptionAttribute("En pourcentage")]
            EnPorcentage,
            [DescriptionAttribute("En montant fixe")]
            EnFix,
            [DescriptionAttribute("Selon les articles achetés")]
            SelonArticle
        }

        #region Membre

        private GroupePaliers _GroupePaliers = new GroupePaliers();
        /// <summary>
        /// Runs as a field initialiser, before any constructor body.
        /// </summary>
        private Arrondi _Arrondi = GetDefaultArrondi();
        /// <summary>
        /// Defaults to Aucun, the first TypeCal value.
        /// </summary>
        private TypeCal _MetodeCal;
        private bool _SectionArticle;
        /// <summary>
        /// Defaults to Desactive, the first TypePalier value.
        /// </summary>
        private TypePalier _GestionPalier;
        #endregion

        /// <summary>
        /// Starts from a new Arrondi. With no subscribers that object is returned as is. With
        /// several handlers, each sees the variable as the previous one left it, so the last
        /// assignment wins.
        /// </summary>
        private static Arrondi GetDefaultArrondi()
        {
            Arrondi tmpArrondi = new Arrondi();
            if (GetDefaultArrondiEvent != null)
            {
                GetDefaultArrondiEvent(ref tmpArrondi);
            }
            return tmpArrondi;
        }

        #region Propriete
        public TypePalier GestionPalier
        {
            get
            {
                return _GestionPalier;
            }
            set
            {
                _GestionPalier = value;
            }
        }

        public Arrondi Arrondi
        {
            get
            {
                return _Arrondi;
            }
            set
            {
                _Arrondi = value;
            }
        }

        public TypeCal MetodeCal
        {
            get
            {
                return _MetodeCal;
            }
            set
            {
                _MetodeCal = value;
            }
        } 

        public bool SectionArticle
        {
            get
            {
                return _SectionArticle;
            }
            set
            {
                _SectionArticle = value;
            }
        }        

        /// <summary>
        /// No setter: callers edit the list created with the instance but cannot replace it.
        /// </summary>
        public GroupePaliers GroupePaliers
        {
            get
            {
                return _GroupePaliers;
            }
        }
        #endregion        
     }
}
