/*
 * Printing options for a voucher. They hold the support it is printed on, a number of days, a
 * title, and text for the start and end of the ticket. The properties store values with no checks,
 * so NombreJours may be zero or negative. All strings start null until they are set.
 */
using System;
using System.ComponentModel;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [Serializable]
    public class OptionsBon : AutoObject
    {
        #region Enum
        /// <summary>
        /// The Description attributes give the display label for each value. Ticket is the first
        /// value, so a new instance defaults to it.
        /// </summary>
        public enum TSupport
        {
            [DescriptionAttribute("Bande-tickets")]
            Ticket,
            [DescriptionAttribute("Chéques/Facturettes")]
            Chéque
        }
      
        #endregion

        #region Membre
        /// <summary>
        /// Days count, left at 0 when never set. Its meaning is decided by the code that reads it.
        /// </summary>
        private int _NombreJours;
        private TSupport _Support;
        /// <summary>
        /// Text printed at the end of the ticket. It is stored as given, including null.
        /// </summary>
        private string _TextFinTicket;
        private string _TextDebutTicket;
        private string _Titre;
        #endregion

        #region Propriete
        public TSupport Support
        {
            get
            {
                return _Support;
            }
            set
            {
                _Support = value;
            }
        }
        public int NombreJours
        {
            get
            {
                return _NombreJours;
            }
            set
            {
                _NombreJours = value;
            }
        }
        public string Titre
        {
            get
            {
                return _Titre;
            }
            set
            {
                _Titre = value;
            }
        }
        public string TextFinTicket
        {
            get
            {
                return _TextFinTicket;
            }
            set
            {
                _TextFinTicket = value;
            }
        }
        public string TextDebutTicket
        {
            get
            {
                return _TextDebutTicket;
            }
            set
            {
                _TextDebutTicket = value;
            }
        } 
        #endregion
    }
}
