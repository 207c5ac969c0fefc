using System;
using System.Linq;
using System.Text;

namespace mellaNia.EDI.Block
{
    /// <summary>
    /// Bloc fonctionnel
    /// </summary>
    class UNG : UN
    {
        ListUNA<UNH> _UNHs = null;
        public ListUNA<UNH> UNHs { get { return _UNHs; } }
        /// <summary>
        /// Identification de Groupe fonctionnel (OBLIGATOIRE)
        /// A1..35
        /// </summary>
        public string IdentificationDeGroupeFonctionnel = "";
        /// <summary>
        /// Identification de l'émetteur (OBLIGATOIRE)
        /// </summary>
        public S006 S006 = new S006();
        /// <summary>
        /// Identifiacation du destinataire
        /// </summary>
        public S007 S007 = new S007();
        /// <summary>
        /// Date et heure de préparation (OBLIGATOIRE)
        /// </summary>
        public S004 S004 = new S004();
        /// <summary>
        /// Numéro de référence du groupe fonctionnel (OBLIGATOIRE)
        /// AN1..14
        /// </summary>
        public string NumDeReferenceDuGroupeFonctionnel = "";
        /// <summary>
        /// Agence de controle (LIMITEE : EN accepté tel quel, UN conseillé)
        /// A1..2
        /// </summary>
        public string AgenceDeControle = "";
        /// <summary>
        /// Version 
        /// </summary>
        public S008 S008 = new S008();
        /// <summary>
        /// Mot de passe de l'application(CONSEILLEE)
        /// AN1..14
        /// </summary>
        public string MotDePasseDeLApplication = "";
        public UNG(UNA UNA) : base(UNA)
        {
            // The message list shares this group's separators.
            _UNHs = new ListUNA<UNH>(_UNA);
        }
        /// <summary>
        /// En-tête du groupe fonctionnel
        /// </summary>
        public override string WriteEDI()
        {
            // Without separators no text can be produced, so null is returned.
            if (UNA == null)
                return null;

            StringBuilder builder = new StringBuilder();
            builder.Append("UNG");
            builder.Append(UNA.Separateur);

            // FiltreService is given the maximum length of each field, matching the sizes noted on
            // the fields.
            builder.Append(UNA.FiltreService(IdentificationDeGroupeFonctionnel, 35));

            builder.Append(S006.WriteEDI(UNA));
            builder.Append(S007.WriteEDI(UNA));
            builder.Append(S004.WriteEDI(UNA));

            builder.Append(UNA.Separateur);
            builder.Append(UNA.FiltreService(NumDeReferenceDuGroupeFonctionnel, 14));
            builder.Append(UNA.Separateur);
            builder.Append(UNA.FiltreService(AgenceDeControle, 2));
            builder.Append(S008.WriteEDI(UNA));
            builder.Append(UNA.Separateur);
            builder.Append(UNA.FiltreService(MotDePasseDeLApplication, 14));

            // Trailing separators left by empty optional fields are trimmed before the segment
            // terminator is added.
            string value = builder.ToString().TrimEnd(new char[] { _UNA.Separateur, _UNA.SerparateurInterne });
            return value + _UNA.FinSegment;
        }
        public override string FinUN()
        {
            if (UNA == null)
                return null;
            // The trailer reports how many messages the group holds, followed by the same
            // reference as the header so the two can be matched.
            int NumeroMessage = _UNHs.Count;
            StringBuilder builder = new StringBuilder();
            builder.Append("UNE");
            builder.Append(UNA.Separateur);
            builder.Append(UNA.FiltreService(NumeroMessage.ToString(), 6));
            builder.Append(UNA.Separateur);

            builder.Append(UNA.FiltreService(NumDeReferenceDuGroupeFonctionnel, 14));


            string value = builder.ToString().TrimEnd(new char[] { _UNA.Separateur, _UNA.SerparateurInterne });
            return value + _UNA.FinSegment;
        }
    }
}
