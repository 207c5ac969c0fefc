/*
 * Reads an EDIFACT file one segment at a time and turns its product lines into quoted,
 * semicolon-separated records that go to the inherited _TraitmentEntete. Traitement first reads
 * the UNA service string on a separate reader to learn the separators, or falls back to the
 * defaults. It then reopens the file and takes one segment at a time from _ReadEDI, which
 * LigneEdi, Segment and ChampSegment split into elements and components. A position counter walks
 * the envelope (UNA or UNB, then UNH, then BGM), and after that one switch fills a BuffChamp that
 * LIN and UNT flush through _Enregistrement. BGM sets the import type, and UNT and UNZ are checked
 * against counters kept while reading.
 */
using logger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace mellaNia.EDI
{
    /// <summary>
    /// Only Traitement is overridden. _NameFile, _Encoding, _InfoImportation, _IExtracteur,
    /// _TypeImport, _TraitmentEntete, _ExtactionChamps and MessageErr are not declared here and are
    /// inherited. The nested classes at the end are private, so only this reader uses them.
    /// </summary>
    public class EanComD96A : LecteurFile
    {
        #region New

        /// <summary>
        /// Order number taken from RFF with qualifier ON or VN. It is a field of the reader, not of
        /// BuffChamp, so it survives the reset after each product. Every later record carries the
        /// last one seen, across messages, until another RFF ON or VN replaces it.
        /// </summary>
        public string BonCde = "";
        /// <summary>
        /// Adds no state beyond BonCde and hands every argument to LecteurFile unchanged.
        /// </summary>
        public EanComD96A(string NameFile, mellaNia.Common.InfoImportation InfoImportation, LecteurFile.TraitmentEntete TraitmentEntete, 
            mellaNia.Utilitaire.IExtracteur IExtracteur, mellaNia.Common.TImp TypeImport) :
            base(NameFile, InfoImportation, TraitmentEntete, IExtracteur, TypeImport)
        {
        }
        #endregion

        /// <summary>
        /// Always throws. The caught exception becomes the inner exception of a UEG_Exception
        /// tagged ERR_FormatFile, with the counter and the raw segment as detail. For counter 7 and
        /// segment "QTY+21:4'" the detail reads "7 - QTY+21:4'", terminator included, because
        /// _ReadEDI keeps it. Exceptions thrown on purpose inside the loop, such as ERR_NotSupport,
        /// are wrapped the same way.
        /// </summary>
        private void _BadLLigne(int cptligne, string ligne, Exception e)
        {
            throw new UEG_Exception(e, RetourErreur.ERR_FormatFile, cptligne.ToString() + " - " + ligne);
        }

        /// <summary>
        /// Reads the whole file in one pass. It returns at UNZ, returns early when the UNB sender
        /// or recipient differs from the configured one, and otherwise stops at end of stream. Any
        /// exception on a segment leaves through _BadLLigne. In all cases the finally block closes
        /// the reader and reports a message left open without UNT, or a file that had no UNZ.
        /// </summary>
        protected override void Traitement(TemplateObjet.ProgressTraitment Source)
        {
            // Limits the wrong-type warning to once per BGM. It is set when the warning is shown
            // and cleared when a BGM arrives in the body.
            bool NotifTraitment = false;
            StreamReader sr = null;
            // Set only by UNZ. If it is still false when the finally block runs, the missing UNZ
            // is reported.
            bool FinFichier = false;
            // True while no message is open: BGM sets it false and UNT sets it back to true.
            // Because it starts true, a file without any BGM gets no missing-UNT warning.
            bool FinDeMessageNormal = true;
            UNA uNA = null;

            #region Lecture du UNA
            // The UNA is read through a reader of its own that is closed at once. The main reader
            // below therefore starts again at the first character and meets the UNA segment itself
            // in case 0.
            sr = new StreamReader(_NameFile, _Encoding());
            try
            {
                uNA = UNA.Lecture(sr);
            }
            finally
            {
                sr.Close();
            }
            #endregion

            sr = new StreamReader(_NameFile, _Encoding());
            try
            {
                #region Gestion du buffer
                BuffChamp BuffChamp = null;
                // BuffChamp starts null and the copy constructor ignores null, so this yields a
                // blank buffer: every string is empty and Filtre is false.
                _InitChamp(ref BuffChamp);
                #endregion

                // Zero-based count of non-empty segments handled, used only in the _BadLLigne
                // detail. It is bumped at the bottom of the loop body.
                int Compteur = 0;
                // Envelope step: 0 expects UNA or UNB, 1 expects UNB, 2 expects UNH and 3 the
                // first BGM. From 4 on, every segment goes to the default branch. The value only
                // grows, so the envelope is checked once per file.
                int Position = 0;
                // Segment count of the current message, used for the UNT check; the default branch
                // and the UNT case show how it is built.
                int NombreMessage = 0;
                // Counts BGM segments, that is messages, across the interchange. _TraitmentBGM
                // increments it and UNZ compares it with its first element.
                int NombreInterchange = 0;
                LigneEdi LigneEDI = null;

                #region variable BGM
                // Set by PGI and cleared by LIN. While it is true a PRI is only reported, so
                // prices are taken only between a LIN and the next PGI.
                bool BGM_LineFerm = false;
                // True when a LIN has started a product that is not yet written. _Enregistrement
                // writes only in that state and always clears it.
                bool TagLIN = false;
                // Type chosen by the last BGM; it stays Aucun until the first BGM.
                mellaNia.Common.TImp BGM_TypeImport = mellaNia.Common.TImp.Aucun;
                #endregion

                #region infor UNB
                // NumeroInterchange holds the UNH message reference that UNT must repeat. INT
                // holds the UNB control reference that UNZ must repeat.
                string NumeroInterchange = "";
                string INT = "";
                #endregion

                // The loop can also end by a return at UNZ. Near the end of the stream _ReadEDI
                // can return an empty string, for instance when only line breaks are left, and
                // that text is skipped below.
                while (!sr.EndOfStream)
                {
                    string Ligne = _ReadEDI(sr, uNA);

                    // Empty text neither reaches the switch nor advances Compteur or Position.
                    if (Ligne != "")
                    {
                        #region Traitement des lignes
                        try
                        {
                            // A file that starts with UNA, UNB, UNH, BGM goes through positions 0,
                            // 1, 2 and 3. A file without UNA still reaches 2 after its UNB,
                            // through the goto below.
                            switch (Position)
                            {
                                #region cas 0 lecture de la ligne UNA
                                case 0:
                                    // Substring throws for text shorter than three characters, and
                                    // the catch below turns that into a format error for the
                                    // segment.
                                    if (Ligne.Substring(0, 3).ToUpper() == "UNB")
                                    {
                                        // No UNA was found, so the default separators from
                                        // UNA.Lecture are in use. Position moves to 1 and goto
                                        // case 1 parses this same segment as UNB. The increment at
                                        // the bottom then brings Position to 2, ready for UNH.
                                        Position++;
                                        _IExtracteur.Message(LoadResources.LoadPack.Translate("Les sépateurs par défaut sont utilisés"));
                                        goto case 1;
                                    }
                                    else if (Ligne.Substring(0, 3).ToUpper() == "UNA")
                                    {
                                    }
                                    else
                                    {
                                        // After this report Position still advances, so the next
                                        // segment is taken as UNB.
                                        MessageErr(LoadResources.LoadPack.StringFormat("Balise UNA/UNB attendue"));

                                    }
                                    break;
                                #endregion

                                #region UNB : Lecture du segment UNB entete message
                                case 1:
                                    LigneEDI = LigneEdi.Extraction(uNA, Ligne);
                                    if (LigneEDI.NomSegment == "UNB")
                                    {
                                        // For "UNB+UNOC:3+..." data element 1 splits into "UNOC"
                                        // and "3", so Syntaxe is 3. Only 2, 3 and 4 go on. Text
                                        // that is not a number makes Convert.ToInt32 throw, and
                                        // the catch wraps that exception.
                                        int Syntaxe = Convert.ToInt32(LigneEDI.Segments[1].ChampSegments[1].Champ);
                                        switch (Syntaxe)
                                        {
                                            case 3:
                                            case 2:
                                            case 4:
                                                break;

                                            default:
                                                throw new UEG_Exception(RetourErreur.ERR_NotSupport);
                                        }

                                        #region controle des ID
                                        // An empty configured ID turns its check off. The sender
                                        // is the first component of UNB data element 2, and the
                                        // recipient the first component of element 3.
                                        string ID_Fournisseur = (string)_InfoImportation[mellaNia.Common.OptionImportion.ID_Fourniseur].Donnee;
                                        string ID_Client = (string)_InfoImportation[mellaNia.Common.OptionImportion.ID_Client].Donnee;

                                        if (ID_Fournisseur != "" && ID_Fournisseur != LigneEDI.Segments[2].ChampSegments[0].Champ)
                                        {
                                            MessageErr(LoadResources.LoadPack.StringFormat("Emetteur de l'interchange {0} n'est pas attendu", LigneEDI.Segments[2].ChampSegments[0].Champ));
                                            // Returning here skips UNZ, so FinFichier stays false.
                                            // The finally block closes the reader and also reports
                                            // the missing UNZ.
                                            return;
                                        }
                                        else if (ID_Client != "" && ID_Client != LigneEDI.Segments[3].ChampSegments[0].Champ)
                                        {
                                            MessageErr(LoadResources.LoadPack.StringFormat("Destinataire de l'interchange {0} n'est pas attendu", LigneEDI.Segments[3].ChampSegments[0].Champ));
                                            return;
                                        }
                                        #endregion

                                        // Data element 5 of UNB is kept so that UNZ can be matched
                                        // against it.
                                        INT = LigneEDI.Segments[5].ChampSegments[0].Champ;
                                    }
                                    else
                                    {
                                        // At position 1 only UNB is accepted.
                                        throw new UEG_Exception(RetourErreur.ERR_FormatFile, "UNB" + " - " + Ligne);
                                    }
                                    break;
                                #endregion

                                #region UNH : Lecture du segment UNH entete message
                                case 2:
                                    LigneEDI = LigneEdi.Extraction(uNA, Ligne);
                                    if (LigneEDI.NomSegment == "UNH")
                                    {
                                        // Data element 1 is the message reference that UNT must
                                        // repeat. Element 2, such as "ORDERS:D:96A:UN", splits
                                        // into components: the second must be D and the third 96A
                                        // or 01B, compared without case. Any other version is
                                        // reported and the file is rejected.
                                        NumeroInterchange = LigneEDI.Segments[1].ChampSegments[0].Champ;
                                        string UNH_Message = LigneEDI.Segments[2].ChampSegments[0].Champ;

                                        #region test this version is used
                                        if (LigneEDI.Segments[2].ChampSegments[1].Champ.ToUpper() != "D" ||
                                            (LigneEDI.Segments[2].ChampSegments[2].Champ.ToUpper() != "96A" && LigneEDI.Segments[2].ChampSegments[2].Champ.ToUpper() != "01B"))
                                        {
                                            MessageErr(LoadResources.LoadPack.StringFormat("La version de {0} en {1}{2} n'est pas prise en charge par le programme", UNH_Message,
                                                LigneEDI.Segments[2].ChampSegments[1].Champ.ToUpper(), LigneEDI.Segments[2].ChampSegments[2].Champ.ToUpper()));
                                            throw new UEG_Exception(RetourErreur.ERR_NotSupport);
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        throw new UEG_Exception(RetourErreur.ERR_FormatFile, "UNH" + " - " + Ligne);
                                    }
                                    break;
                                #endregion

                                #region Lecture du segment BGM
                                case 3:
                                    // The first BGM sets the import type and counts as the first
                                    // segment of the message for UNT, because UNH at position 2
                                    // was not counted.
                                    BGM_TypeImport = _TraitmentBGM(uNA, Ligne, ref NombreInterchange, ref FinDeMessageNormal);
                                    NombreMessage++;
                                    break;
                                #endregion

                                default:
                                    // Every body segment is counted before anything else. Worked
                                    // count for UNH, BGM, LIN, QTY, UNT: BGM sets 1, LIN makes 2,
                                    // QTY 3, UNT 4 here and 5 in its own case. That matches
                                    // "UNT+5", which counts UNH and UNT as well.
                                    NombreMessage++;
                                    LigneEDI = LigneEdi.Extraction(uNA, Ligne);

                                    #region cas d'un nouveau message
                                    // A later message: its reference replaces the one UNT will
                                    // check, and its version is tested like the first message's.
                                    if (LigneEDI.NomSegment == "UNH")
                                    {
                                        NumeroInterchange = LigneEDI.Segments[1].ChampSegments[0].Champ;
                                        string UNH_Message = LigneEDI.Segments[2].ChampSegments[0].Champ;

                                        #region test this version is used
                                        if (LigneEDI.Segments[2].ChampSegments[1].Champ.ToUpper() != "D" ||
                                            (LigneEDI.Segments[2].ChampSegments[2].Champ.ToUpper() != "96A" && LigneEDI.Segments[2].ChampSegments[2].Champ.ToUpper() != "01B"))
                                        {
                                            MessageErr(LoadResources.LoadPack.StringFormat("La version de {0} en {1}{2} n'est pas prise en charge par le programme", UNH_Message,
                                                LigneEDI.Segments[2].ChampSegments[1].Champ.ToUpper(), LigneEDI.Segments[2].ChampSegments[2].Champ.ToUpper()));
                                            throw new UEG_Exception(RetourErreur.ERR_NotSupport);
                                        }
                                        #endregion

                                        // With TagLIN cleared, the next LIN or UNT writes nothing
                                        // for whatever the buffer held before this UNH.
                                        TagLIN = false;
                                        // continue skips the Compteur and Position increments at
                                        // the end of the loop body. Position is already 4 or more,
                                        // so the next segment still reaches this branch.
                                        continue;
                                    }
                                    #endregion

                                    #region cas d'un nouveau type d'import
                                    else if (LigneEDI.NomSegment == "BGM")
                                    {
                                        // A new BGM sets the type again and restarts the UNT count
                                        // at 1, as in the first message where BGM counted as 1. It
                                        // also re-arms the wrong-type warning.
                                        BGM_TypeImport = _TraitmentBGM(uNA, Ligne, ref NombreInterchange, ref FinDeMessageNormal) ;
                                        NombreMessage = 1;
                                        NotifTraitment = false;
                                    }
                                    #endregion

                                    #region traitment des ligne qui ne sont pas conforme au type d'import
                                    else if (_TypeImport != BGM_TypeImport)
                                    {
                                        // While the message type differs from the configured one,
                                        // every other segment, UNT and UNZ included, is dropped
                                        // here after being counted. FinDeMessageNormal is set true
                                        // so the open message raises no missing-UNT warning, and
                                        // the type warning is shown once.
                                        FinDeMessageNormal = true;
                                        if (!NotifTraitment)
                                        {
                                            MessageErr(LoadResources.LoadPack.Translate("Le block BGM n'est pas du bon type"));
                                            NotifTraitment = true;
                                        }
                                    }
                                    #endregion

                                    else
                                    {
                                        // Segments of a message of the right type. Each case reads
                                        // fixed data element positions, so a segment shorter than
                                        // expected throws and _BadLLigne wraps the exception.
                                        // Unknown qualifiers are reported through
                                        // _IExtracteur.Message and reading goes on.
                                        switch (LigneEDI.NomSegment)
                                        {
                                            #region BMG
                                            // These segments are accepted without taking any
                                            // value.
                                            case "BGM":
                                            case "PAC":
                                            case "GPS":
                                            case "TAX":
                                            case "TDT":
                                            case "TOD":
                                            case "LOC":
                                            case "MOA":
                                            case "UNS":
                                            case "CNT":
                                            case "EUP":
                                            case "PCI":
                                            case "GIN":
                                            case "MEA":
                                            case "ALI":
                                            case "CCI":
                                            case "CAV":
                                            case "HYN":
                                            case "HAN":
                                                break;
                                            #endregion

                                            #region DTM : dates
                                            case "DTM":

                                                // Data element 1 is qualifier:value:format. Stored
                                                // values longer than two characters are cut to their
                                                // first eight, so a twelve-character date-time keeps
                                                // eight. A value must therefore have at most two
                                                // characters or at least eight; lengths in between
                                                // make Substring throw, and the segment is reported
                                                // as a format error.
                                                switch (LigneEDI.Segments[1].ChampSegments[0].Champ)
                                                {
                                                    case "2":   // Delivery requested date	
                                                        // Qualifiers 2, 69 and 63 fill DateLiv, and 171, 11
                                                        // and 137 fill DateBon. The last one in the message
                                                        // wins, and BuffChamp carries both dates to later
                                                        // products.
                                                        BuffChamp.DateLiv = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        if (BuffChamp.DateLiv.Length > 2)
                                                            BuffChamp.DateLiv = BuffChamp.DateLiv.Substring(0, 8);
                                                        break;
                                                    case "171"://ligne produit requested date
                                                        BuffChamp.DateBon = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        if (BuffChamp.DateBon.Length > 2)
                                                            BuffChamp.DateBon = BuffChamp.DateBon.Substring(0, 8);
                                                        break;
                                                    case "11"://date Enlevement
                                                        BuffChamp.DateBon = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        if (BuffChamp.DateBon.Length > 2)
                                                            BuffChamp.DateBon = BuffChamp.DateBon.Substring(0, 8);
                                                        break;
                                                    case "69"://date livraison initiale		
                                                        BuffChamp.DateLiv = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        if (BuffChamp.DateLiv.Length > 2)
                                                            BuffChamp.DateLiv = BuffChamp.DateLiv.Substring(0, 8);
                                                        break;
                                                    // Also trims the DateLiv already held before taking
                                                    // this value as DateBon. That DateLiv was set
                                                    // earlier in the message or carried over by the
                                                    // BuffChamp copy.
                                                    case "137":// Message date/time	
                                                        if (BuffChamp.DateLiv.Length > 2)
                                                            BuffChamp.DateLiv = BuffChamp.DateLiv.Substring(0, 8);
                                                        BuffChamp.DateBon = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        if (BuffChamp.DateBon.Length > 2)
                                                            BuffChamp.DateBon = BuffChamp.DateBon.Substring(0, 8);
                                                        break;
                                                    // These qualifiers are read and ignored.
                                                    case "61":// Cancel after
                                                    case "64"://cancel before	
                                                        break;
                                                    case "63":// cancel after	
                                                        BuffChamp.DateLiv = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        if (BuffChamp.DateLiv.Length > 2)
                                                            BuffChamp.DateLiv = BuffChamp.DateLiv.Substring(0, 8);
                                                        break;
                                                }
                                                break;
                                            #endregion

                                            #region NAD : adessse
                                            // Only the DP party is kept. The first component of
                                            // data element 2 becomes Code_Magasin, which BuffChamp
                                            // carries from one product to the next.
                                            case "NAD":
                                                switch (LigneEDI.Segments[1].ChampSegments[0].Champ)
                                                {
                                                    case "SU":
                                                    case "BY":
                                                    case "IV"://facturation
                                                    case "UC":
                                                    case "MF":
                                                    case "VN":
                                                    case "PO":
                                                        break;
                                                    case "DP":
                                                        BuffChamp.Code_Magasin = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    default:
                                                        // Unknown party qualifiers are only reported; the
                                                        // segment is otherwise ignored.
                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[0].Champ, Ligne));
                                                        break;
                                                }
                                                break;
                                            #endregion

                                            #region FTX : details
                                            case "FTX":
                                                // The Count checks guard the indexing. AAI with SEA
                                                // also reads the fifth data element, and is skipped
                                                // when the segment is shorter.
                                                if (LigneEDI.Segments.Count > 1)
                                                    switch (LigneEDI.Segments[1].ChampSegments[0].Champ)
                                                    {
                                                        case "AAI": //codes supplementaires
                                                            if (LigneEDI.Segments.Count > 3)
                                                                switch (LigneEDI.Segments[3].ChampSegments[0].Champ)
                                                                {
                                                                    case "SEA":// collection
                                                                        if (LigneEDI.Segments.Count > 4)
                                                                            BuffChamp.Collection = LigneEDI.Segments[4].ChampSegments[0].Champ;
                                                                        break;
                                                                    default:
                                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[3].ChampSegments[0].Champ, Ligne));
                                                                        break;

                                                                }
                                                            break;
                                                        case "ACL":
                                                            if (LigneEDI.Segments.Count > 3)
                                                                switch (LigneEDI.Segments[3].ChampSegments[0].Champ)
                                                                {
                                                                    case "QLT":// qualite
                                                                        if (BuffChamp.Matiere == "" && LigneEDI.Segments[3].ChampSegments.Count >= 4)
                                                                            BuffChamp.Matiere = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                        break;
                                                                    default:
                                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[3].ChampSegments[0].Champ, Ligne));
                                                                        break;

                                                                }
                                                            break;
                                                        case "PRD":
                                                            if (LigneEDI.Segments.Count > 3)
                                                                switch (LigneEDI.Segments[3].ChampSegments[0].Champ)
                                                                {
                                                                    case "DIV":
                                                                        BuffChamp.Code_Rayon = LigneEDI.Segments[3].ChampSegments[0].Champ;
                                                                        break;
                                                                    default:
                                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[3].ChampSegments[0].Champ, Ligne));
                                                                        break;

                                                                }
                                                            break;
                                                        case "SUR":
                                                            break;

                                                        default:
                                                            _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[0].Champ, Ligne));
                                                            break;
                                                    }
                                                break;
                                            #endregion

                                            #region CUX : monaie
                                            case "CUX":
                                                // The first component of data element 1 must be "2",
                                                // else the file is rejected. A currency other than
                                                // EUR in the second component is only reported, and
                                                // reading goes on.
                                                if (LigneEDI.Segments[1].ChampSegments[0].Champ != "2")
                                                {
                                                    MessageErr(LoadResources.LoadPack.StringFormat("Le fichier EDI n'est pas dans le monnaie de référence"));
                                                    throw new UEG_Exception(RetourErreur.ERR_NotSupport);
                                                }
                                                else if (LigneEDI.Segments[1].ChampSegments[1].Champ.ToUpper() != "EUR")
                                                {
                                                    MessageErr(LoadResources.LoadPack.StringFormat("La monnais n'est pas l'euro?!"));
                                                }
                                                break;
                                            #endregion

                                            #region PGI : fin d'entete
                                            case "PGI":
                                                // Qualifiers 2 and 3 pass silently and others are
                                                // reported. In every case PGI closes the price
                                                // window for the current product.
                                                switch (LigneEDI.Segments[1].ChampSegments[0].Champ)
                                                {
                                                    case "2":  //factures
                                                    case "3":  //price list
                                                        break;
                                                    default:
                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", "PGI", Ligne));
                                                        break;
                                                }
                                                BGM_LineFerm = true;
                                                break;
                                            #endregion

                                            #region PRI : les prix des articles
                                            case "PRI":
                                                // After a PGI and before the next LIN, PRI is
                                                // reported instead of being read.
                                                if (BGM_LineFerm)
                                                {
                                                    _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", "PRI", Ligne));
                                                }
                                                else
                                                {
                                                    #region les prix
                                                    // Data element 1 is qualifier:price::type. For
                                                    // "PRI+AAA:12.5::NTP" the components are AAA, 12.5,
                                                    // empty and NTP, so Pa becomes the text "12.5" with
                                                    // its decimal mark unchanged. A price with fewer
                                                    // than four components makes the type lookup throw.
                                                    switch (LigneEDI.Segments[1].ChampSegments[0].Champ.ToUpper())
                                                    {
                                                        case "AAB":// prix Calculés
                                                            break;
                                                        case "AAA"://prix d'achat net
                                                            switch (LigneEDI.Segments[1].ChampSegments[3].Champ.ToUpper())
                                                            {
                                                                case "NTP":// Prix du bien marqué sur l'étiquette
                                                                case "EUP":// Prix facturé pour un article non converti (unité de vente)
                                                                case "LIU":// Liste des prix de l'unité
                                                                    BuffChamp.Pa = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                                    break;
                                                                case "SRP":// pvc
                                                                    // AAA with SRP, and AAE with SRP below, put the
                                                                    // price in Pv. A later PRI of either kind overwrites
                                                                    // an earlier one in the same product.
                                                                    BuffChamp.Pv = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                                    break;
                                                                default:
                                                                    _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[3].Champ.ToUpper(), Ligne));
                                                                    break;
                                                            }
                                                            break;
                                                        case "AAE":
                                                            switch (LigneEDI.Segments[1].ChampSegments[3].Champ.ToUpper())
                                                            {
                                                                case "SRP": //Prix de vente du vendeur  - valide pour une période de tps déterminée   
                                                                    BuffChamp.Pv = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                                    break;
                                                                default:
                                                                    _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[3].Champ.ToUpper(), Ligne));
                                                                    break;
                                                            }
                                                            break;
                                                        case "INF":
                                                            switch (LigneEDI.Segments[1].ChampSegments[3].Champ.ToUpper())
                                                            {
                                                                case "DPR": //pvc
                                                                    // INF with DPR is the only source of Pvs, which only
                                                                    // the model layout of ReturnChaine writes.
                                                                    BuffChamp.Pvs = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                                    break;
                                                                default:
                                                                    _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[3].Champ.ToUpper(), Ligne));
                                                                    break;
                                                            }
                                                            break;
                                                        default:
                                                            _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[0].Champ.ToUpper(), Ligne));
                                                            break;
               
                                                    }
                                                    #endregion
                                                }
                                                    break;
                                            #endregion

                                            #region definition des lignes produits
                                            case "LIN":
                                                #region initialisation de la ligne produit
                                                // LIN opens a product. The previous product, if any,
                                                // is written first through _Enregistrement, which
                                                // also resets the buffer; only then are the new
                                                // product's values stored. Reversing these steps
                                                // would write the new barcode with the old product's
                                                // data.
                                                BGM_LineFerm = false;
                                                _Enregistrement(Source, ref TagLIN, ref BuffChamp);
                                                // Data element 3 is code:type, for example
                                                // "12345:EN". The type must be EN, UP or SRV, and
                                                // the code becomes Gencod.
                                                string LIN_Format = LigneEDI.Segments[3].ChampSegments[1].Champ.ToUpper();
                                                if (LIN_Format != "EN" && LIN_Format != "UP" && LIN_Format != "SRV")
                                                {
                                                    MessageErr(LoadResources.LoadPack.StringFormat("Format de codes barres \"{0}\" non supporté : {1}", LigneEDI.Segments[3].ChampSegments[1].Champ.ToUpper(), Ligne));
                                                    throw new UEG_Exception(RetourErreur.ERR_NotSupport);
                                                }
                                                BuffChamp.Gencod = LigneEDI.Segments[3].ChampSegments[0].Champ;
                                                // Marks the buffer as holding a product, so the next
                                                // LIN or UNT writes it.
                                                TagLIN = true;

                                                #endregion
                                                break;
                                            #endregion

                                            #region PIA : recuperation de la reference
                                            case "PIA":
                                                // Data element 2 is value:type, for example
                                                // "ABC1:SA"; the type picks the buffer field that
                                                // receives the value.
                                                switch (LigneEDI.Segments[2].ChampSegments[1].Champ.ToUpper())
                                                {
                                                    case "SA": //Fournisseur
                                                        BuffChamp.Code_Modele = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "GU":// Manufacturer's (producer's) style number,                                    
                                                        // GU, GS and GN fill their field only while it is
                                                        // empty, so the first value for the product stays.
                                                        // SA, CG, GD, MN, SZ and CL overwrite each time.
                                                        if (BuffChamp.Marque == "")
                                                            BuffChamp.Marque = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "GS":// Garment Style Number                                            
                                                        if (BuffChamp.Sous_Famille == "")
                                                            BuffChamp.Sous_Famille = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "IN"://code article                                            
                                                    case "CC"://Classification code                                            
                                                    case "HS":// Harmonized System                                            
                                                    case "ST":// Stock identification                                            
                                                    case "SRV":// Catalog number                                            
                                                        break;
                                                    case "CG": // compatible production style number
                                                        BuffChamp.Categorie1 = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;

                                                    case "GD": // garment description (long)                                            
                                                        BuffChamp.Categorie2 = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "MN":// Manufacturers catalog number                                            
                                                        BuffChamp.Categorie3 = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "GN"://Garment number- Style suffixe                                           
                                                        if (BuffChamp.Sous_Famille == "")
                                                            BuffChamp.Sous_Famille = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "SZ":// taille couleur                                            
                                                        BuffChamp.Taille = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "CL": // color identification                                            
                                                        BuffChamp.Color = LigneEDI.Segments[2].ChampSegments[0].Champ;
                                                        break;
                                                    case "EN":// Ean, Stock Reference, point de vente, reference locale
                                                        // EN marks the product as filtered. _Enregistrement
                                                        // then writes nothing for it, though the buffer is
                                                        // still reset.
                                                        BuffChamp.Filtre = true;
                                                        break;
                                                    default:
                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[2].ChampSegments[1].Champ.ToUpper(), Ligne));
                                                        break;

                                                }
                                                break;
                                            #endregion

                                            #region IMD : recuperation des caracteristiques de l'article
                                            case "IMD":
                                                // Data element 1 selects the description format and
                                                // element 2 the characteristic; the text is the
                                                // fourth component of element 3. For
                                                // "IMD+F+35+:::LONG", element 3 splits into three
                                                // empty components and LONG, so LONG becomes
                                                // LougeurJambe.
                                                switch (LigneEDI.Segments[1].ChampSegments[0].Champ.ToUpper())
                                                {
                                                    #region colors
                                                    case "A":
                                                        switch (LigneEDI.Segments[2].ChampSegments[0].Champ.ToUpper())
                                                        {
                                                            case "": break;
                                                            case "35":
                                                                // Color is taken only when no earlier source, such
                                                                // as PIA CL, has set it, and only when the fourth
                                                                // component exists.
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4 && BuffChamp.Color == "")
                                                                    BuffChamp.Color = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            case "DSC":
                                                            case "ANM":
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4 && BuffChamp.Code_Modele == "")
                                                                    BuffChamp.Code_Modele = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            default:
                                                                break;
                                                        }
                                                        break;
                                                    #endregion

                                                    #region longueur
                                                    case "B":
                                                        switch (LigneEDI.Segments[2].ChampSegments[0].Champ.ToUpper())
                                                        {
                                                            case "": break;
                                                            case "35":
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4 && BuffChamp.Color == "")
                                                                    BuffChamp.Color = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            case "UP5":
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4)
                                                                    BuffChamp.LougeurJambe = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            default:
                                                                break;
                                                        }
                                                        break;
                                                    #endregion

                                                    #region categorie/colors
                                                    case "C":
                                                        switch (LigneEDI.Segments[2].ChampSegments[0].Champ.ToUpper())
                                                        {
                                                            case "": break;
                                                            case "35":
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4 && BuffChamp.Color == "")
                                                                    BuffChamp.Color = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            case "98":
                                                                // Unlike the other cases, a missing fourth component
                                                                // clears Taille instead of leaving the earlier value
                                                                // in place.
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4)
                                                                    BuffChamp.Taille = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                else
                                                                    BuffChamp.Taille = "";
                                                                break;
                                                            case "XX6":
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4)
                                                                    BuffChamp.Collection = LigneEDI.Segments[3].ChampSegments[3].Champ;//Collection
                                                                else
                                                                    BuffChamp.Collection = "";
                                                                break;
                                                            case "TDS":
                                                                if (BuffChamp.Matiere == "" && LigneEDI.Segments[3].ChampSegments.Count >= 4)
                                                                    BuffChamp.Matiere = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            case "TPE":
                                                                if (BuffChamp.Sous_Famille == "" && LigneEDI.Segments[3].ChampSegments.Count >= 4)
                                                                    BuffChamp.Sous_Famille = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            default:
                                                                _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[2].ChampSegments[0].Champ.ToUpper(), Ligne));
                                                                break;
                                                        }
                                                        break;
                                                    #endregion

                                                    #region sous famille
                                                    case "D":
                                                        // Sous_Famille is filled here only when nothing
                                                        // earlier in the product, such as PIA GS or GN or
                                                        // another IMD, has set it.
                                                        if (BuffChamp.Sous_Famille == "")
                                                            BuffChamp.Sous_Famille = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                        break;
                                                    #endregion

                                                    case "E":
                                                    case "FC":
                                                        break;

                                                    #region code model/longueur jambe/ marque/collection/sous famille2
                                                    case "F":
                                                        switch (LigneEDI.Segments[2].ChampSegments[0].Champ.ToUpper())
                                                        {
                                                            case "35":
                                                                if (LigneEDI.Segments[3].ChampSegments.Count >= 4)
                                                                    BuffChamp.LougeurJambe = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            case "FIC": BuffChamp.LougeurJambe = LigneEDI.Segments[3].ChampSegments[3].Champ; break;
                                                            case "DSC": BuffChamp.LargeurJambe = LigneEDI.Segments[3].ChampSegments[3].Champ; break;
                                                            case "ANM": BuffChamp.LibelleModele = LigneEDI.Segments[3].ChampSegments[3].Champ; break;
                                                            case "":
                                                            case "SB":
                                                                break;
                                                            case "TPE": 
                                                                if (BuffChamp.Marque == "")
                                                                    BuffChamp.Marque = LigneEDI.Segments[3].ChampSegments[3].Champ;              //marque
                                                                break;
                                                            // Collection can also come from FTX, from IMD C with
                                                            // XX6 and from RFF SEA; whichever comes last in the
                                                            // product wins.
                                                            case "SEA": BuffChamp.Collection = LigneEDI.Segments[3].ChampSegments[3].Champ; break;    //Collection
                                                            case "2":       //sous famille
                                                                if (BuffChamp.Sous_Famille == "")
                                                                    BuffChamp.Sous_Famille = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            case "STE":       //sous famille
                                                                BuffChamp.Sous_Famille = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;
                                                            case "BRN":
                                                                // BRN replaces a Marque of at most one character. An
                                                                // earlier brand of two or more characters therefore
                                                                // wins, and an empty one is filled.
                                                                if (BuffChamp.Marque.Length <= 1)
                                                                    BuffChamp.Marque = LigneEDI.Segments[3].ChampSegments[3].Champ;
                                                                break;

                                                            default:
                                                                _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[2].ChampSegments[0].Champ.ToUpper(), Ligne));
                                                                break;
                                                        } break;
                                                    #endregion
                                                    default:
                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[0].Champ.ToUpper(), Ligne));
                                                        break;
                                                }
                                                break;
                                            #endregion

                                            #region QTY : Quantites
                                            case "QTY":
                                                // Quantities are taken only for order, reception and
                                                // RecCde messages; for other types QTY is ignored.
                                                switch (BGM_TypeImport)
                                                {
                                                    case mellaNia.Common.TImp.Commande:
                                                    case mellaNia.Common.TImp.Reception:
                                                    case mellaNia.Common.TImp.RecCde:
                                                        #region Count to three less
                                                        // A quantity with no unit, such as "QTY+21:4", gets
                                                        // "PCE" as a third component and is read as pieces.
                                                        // With a single component, the unit lookup below
                                                        // throws.
                                                        if (LigneEDI.Segments[1].ChampSegments.Count == 2) {
                                                            LigneEDI.Segments[1].ChampSegments.Add(new ChampSegment());
                                                            LigneEDI.Segments[1].ChampSegments[2].Champ = "PCE";
                                                        }
                                               
                                                        #endregion
                                                        switch (LigneEDI.Segments[1].ChampSegments[2].Champ)
                                                        {
                                                            case "PCE":
                                                                switch (LigneEDI.Segments[1].ChampSegments[0].Champ)
                                                                {
                                                                    #region qte
                                                                    case "17":   // Line item quantity
                                                                    case "21":   //  Ordered quantity
                                                                    case "12":   // Despatch quantity
                                                                    case "192":   // Supported quantity
                                                                    case "193"://workable quantity
                                                                        // Any of these qualifiers sets Qte, and a later one
                                                                        // in the same product overwrites the earlier.
                                                                        BuffChamp.Qte = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                                        break;
                                                                    #endregion
                                                                    default:
                                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[0].Champ, Ligne));
                                                                        break;
                                                                }
                                                                break;
                                                            case "KGM":
                                                            default:
                                                                // Units other than PCE, KGM included, are reported
                                                                // and the quantity is not kept.
                                                                _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[2].Champ.ToUpper(), Ligne));
                                                                break;
                                                        }
                                                    break;
                                                    default:
                                                    break;
                                                }
                                            break;
                                            #endregion

                                            #region RFF : Reference
                                            case "RFF":
                                                // Data element 1 is qualifier:value.
                                                switch (LigneEDI.Segments[1].ChampSegments[0].Champ.ToUpper())
                                                {
                                                    // ON and VN both set BonCde on the reader itself, so
                                                    // the value stays for every later product and
                                                    // message until it is replaced.
                                                    case "ON":// vendor reference numero
                                                        BonCde = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        break;

                                                    case "SEA":// collection number
                                                        BuffChamp.Collection = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        break;

                                                    case "VN": // reference messages precedants
                                                        BonCde = LigneEDI.Segments[1].ChampSegments[1].Champ;
                                                        break;
                                                    case "DQ": //articles reference numero
                                                    case "PL": // article regroupées
                                                    case "GN": // correspond a l'attachment referencé dans les promotions
                                                    case "VA": // TVA valeur ajoutée 
                                                    case "YC1":// total supply
                                                    case "SS":
                                                        break;
                                                    default:
                                                        _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Segment \"{0}\" non supporté : {1}", LigneEDI.Segments[1].ChampSegments[0].Champ.ToUpper(), Ligne));
                                                        break;
                                                }
                                                break;
                                            #endregion

                                            #region Qualificateurs
                                            case "CPS":
                                                // Only a first component of "1" passes silently; any
                                                // other is reported. Nothing is stored in either
                                                // case.
                                                if (LigneEDI.Segments[1].ChampSegments[0].Champ != "1")
                                                {
                                                    _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Descriteur CPS non supporté {0}", Ligne));
                                                }
                                                break;
                                            #endregion

                                            #region Fin de ligne
                                            case "UNT":
                                                // This second increment adds to the one at the start
                                                // of the default branch, which accounts for the
                                                // message's own UNH; see the worked count there.
                                                NombreMessage++;

                                                // Data element 2 must repeat the UNH message
                                                // reference. A mismatch is reported, but reading
                                                // goes on.
                                                if (NumeroInterchange != LigneEDI.Segments[2].ChampSegments[0].Champ)
                                                    MessageErr(LoadResources.LoadPack.Translate("Erreur sur le contrôle de message"));
                                                // The last product of the message is written before
                                                // the count check, so a count mismatch does not keep
                                                // it from being sent.
                                                _Enregistrement(Source, ref TagLIN, ref BuffChamp);

                                                // Data element 1 is the segment count. Text that is
                                                // not a number throws and is wrapped as a format
                                                // error.
                                                int UNT_simu = Convert.ToInt32(LigneEDI.Segments[1].ChampSegments[0].Champ);
                                                if (UNT_simu != NombreMessage)
                                                    MessageErr(LoadResources.LoadPack.Translate("Le nombre de message traité et le nombre de message attendu ne sont pas identique"));
                                                // Closes the message, which silences the missing-UNT
                                                // checks in _TraitmentBGM and in the finally block.
                                                FinDeMessageNormal = true;
                                                break;

                                            case "UNZ":
                                                // Data element 1 is compared with the number of BGM
                                                // segments seen; with two messages it must read 2.
                                                int IUNZ_Simu = Convert.ToInt32(LigneEDI.Segments[1].ChampSegments[0].Champ);
                                                if (IUNZ_Simu != NombreInterchange)
                                                    MessageErr(LoadResources.LoadPack.Translate("Le nombre d'interchange traité et le nombre de message attendu ne sont pas identique"));

                                                // Data element 2 must repeat the UNB control
                                                // reference kept in INT.
                                                if (INT != LigneEDI.Segments[2].ChampSegments[0].Champ)
                                                    MessageErr(LoadResources.LoadPack.Translate("Erreur sur le contrôle de l'interchange"));
                                                FinFichier = true;
                                                // Leaves Traitement at once, so nothing after UNZ is
                                                // read; the finally block closes the reader.
                                                return;
                                                #endregion

                                            default:
                                                _IExtracteur.Message(LoadResources.LoadPack.StringFormat("Le segment EDI {0} n'est pas pris en charge par le programme : {1}", LigneEDI.NomSegment, Ligne));
                                                break;
                                        }

                                    }

                                    break;
                            }
                        }
                        #region traitement des exceptions
                        catch (Exception e)
                        {
                            // Any failure while handling a segment, deliberate rejections
                            // included, leaves the method here as a format error naming the
                            // counter and the segment text.
                            _BadLLigne(Compteur, Ligne, e);
                        }
                        #endregion

                        // Reached only after a segment went through without an exception. The
                        // continue after a later UNH skips these two lines.
                        Compteur++;
                        Position++;
                        #endregion
                    }
                };
            }
            finally
            {
                // Runs on a normal end, an early return and an exception alike, and closes the
                // reader first.
                sr.Close();

                // A message opened by BGM without a matching UNT, or a file without UNZ, is
                // reported here; the checks run even after an exception or an early return.
                if (!FinDeMessageNormal)
                    MessageErr(LoadResources.LoadPack.StringFormat("Erreur de fin de message la ligne UNT n'a pas été traité"));
                if (!FinFichier)
                    MessageErr(LoadResources.LoadPack.StringFormat("Erreur de fin de fichier la ligne UNZ n'a pas été traité"));
            }
        }

        /// <summary>
        /// Parses a BGM, warns if the previous message had no UNT, opens a new message and maps the
        /// document code in the first component of data element 1 to an import type. Codes 25, 25E
        /// and 9 return the configured _TypeImport, so those messages are processed. 351 gives
        /// RecCde and 231 or 220 give Commande, and those messages are processed only when that
        /// type equals the configured one. Any other code, 345 included, is reported and rejected.
        /// </summary>
        private mellaNia.Common.TImp _TraitmentBGM(UNA Una, string Ligne, ref int NombreInterchange, ref bool FinDeMessageNormal)
        {
            LigneEdi LigneEDI = LigneEdi.Extraction(Una, Ligne);

            // Anything other than BGM where a BGM is expected is a format error.
            if (LigneEDI.NomSegment != "BGM")
                throw new UEG_Exception(RetourErreur.ERR_FormatFile, "BGM" + " - " + Ligne);

            if (!FinDeMessageNormal)
                MessageErr(LoadResources.LoadPack.StringFormat("Erreur de fin de message la ligne UNT n'a pas été traité"));
      
            string BGM_3_Fonction = LigneEDI.Segments[1].ChampSegments[0].Champ;
            string BGM_1035_EtatMessage = LigneEDI.Segments[2].ChampSegments[0].Champ;

            // Each BGM counts as one message for the UNZ check.
            NombreInterchange++;
            // Opens the message; UNT sets it back to true.
            FinDeMessageNormal = false;

            switch (BGM_3_Fonction)
            {
                #region FONCTION = 25 Commande
                case "25":
                case "25E":
                case "9":
                    return _TypeImport;
                #endregion

                #region FONCTION = 351 receive despatch advice
                case "351":
                    return mellaNia.Common.TImp.RecCde;
                #endregion

                #region FONCTION = 231 report de message
                case "231":
                case "220":
                    return mellaNia.Common.TImp.Commande;
                #endregion

                case "345":
                default:
                    MessageErr(LoadResources.LoadPack.StringFormat("Format \"{0}\" non supporté : {1}", BGM_3_Fonction, Ligne));
                    throw new UEG_Exception(RetourErreur.ERR_NotSupport);
            }
        }

        #region outil

        /// <summary>
        /// Replaces the buffer with a new one that keeps only Code_Magasin, DateBon and DateLiv
        /// from the old one. Header values such as the DP party and the dates therefore carry over
        /// to every product of the message, while product values start empty.
        /// </summary>
        private void _InitChamp(ref BuffChamp BuffChamp)
        {
            BuffChamp = new BuffChamp(BuffChamp);
        }

        /// <summary>
        /// Writes the buffered product when a LIN has been seen and the product is not filtered.
        /// The record built by ReturnChaine goes to _ExtactionChamps, then to _TraitmentEntete with
        /// the progress source. Whether or not anything was written, TagLIN is cleared and the
        /// buffer reset, so two calls in a row write a product at most once.
        /// </summary>
        private void _Enregistrement(TemplateObjet.ProgressTraitment Source, ref bool TagLIN, ref BuffChamp BuffChamp)
        {
            if (TagLIN && !BuffChamp.Filtre)
            {
                if (BuffChamp.DateLiv == "")
                    BuffChamp.ReturnChaine(_TypeImport, BonCde);

                // The layout follows _TypeImport, the configured type, not the type chosen by BGM.
                string chaine = BuffChamp.ReturnChaine(_TypeImport, BonCde);

                _ExtactionChamps(chaine);


                try
                {
                    // An exception from _TraitmentEntete leaves through this method to the loop's
                    // catch. There it becomes a format error for the LIN or UNT segment being
                    // handled.
                    _TraitmentEntete(Source, chaine);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            TagLIN = false;
            _InitChamp(ref BuffChamp);
        }
        /// <summary>
        ///  Lecture d'un fichier en mode EDI selon les caracteristique decrites dans le fichier UNA
        ///  ou les caracteristiques standard
        /// </summary>
        /// <param name="File"></param>
        /// <returns></returns>
        /// 
        private static string TagTerminaison = "<Terminaison>";
        /// <summary>
        /// The tags stand in for escaped characters between _ReadEDI and ChampSegment.Extraction.
        /// Splitting leaves them whole only if none of the separator characters declared in the UNA
        /// occurs in their text; with the defaults : + . ? ' this holds.
        /// </summary>
        private static string TagDonnee = "<Donnee>";
        private static string TagElement = "<Element>";
        private static string TagDecimal = "<Decimal>";
        private static string TagSuspensif = "<Suspensif>";
        /// <summary>
        /// Reads one segment character by character, up to and including the first terminator that
        /// is not escaped, or to end of stream. A line break clears what has been gathered, so line
        /// breaks between segments never reach the caller. Escaped pairs are then swapped for tags,
        /// and the result keeps its final terminator, which LigneEdi.Extraction splits off.
        /// </summary>
        string _ReadEDI(StreamReader File, UNA UNA)
        {
            // One character per Read, so the reader stays positioned right after the terminator
            // for the next call.
            char[] chars = new char[1];
            string RetourTexte = "";
            int suspension = 0;

            while (File.Read(chars, 0, 1) != 0)
            {
                RetourTexte += chars[0];
                // suspension is the length of the run of release characters that ends at the
                // current character. It drops back to 0 after any other character.
                if (chars[0] == UNA.Suspensif)
                    suspension++;

                // A terminator ends the segment only after an even run of release characters. In
                // "A?'B'" the first terminator follows one release character (odd) and is kept;
                // the second follows none and ends the segment. In "??'" the run is two, so that
                // terminator ends the segment.
                if (chars[0] == UNA.Terminaison && (suspension % 2) == 0)
                    break;
                else if (chars[0] == '\n' || chars[0] == '\r')
                    RetourTexte = "";

                // The reset comes after the terminator test, so the test still sees the run that
                // precedes the terminator.
                if (chars[0] != UNA.Suspensif)
                    suspension = 0;
                
            }

            // Each escaped pair is swapped for a tag, so that splitting on the separators cannot
            // cut through it. ChampSegment.Extraction turns the tags back into plain characters.
            // The release pair is handled first, so in "??:" the second release character is not
            // taken as escaping the separator.
            RetourTexte = RetourTexte.Replace(UNA.Suspensif.ToString() + UNA.Suspensif, TagSuspensif).Replace(UNA.Suspensif.ToString() + UNA.Terminaison, TagTerminaison).Replace(UNA.Suspensif.ToString() + UNA.Donnee, TagDonnee).Replace(UNA.Suspensif.ToString() + UNA.Element, TagElement).Replace(UNA.Suspensif.ToString() + UNA.Decimal, TagDecimal);
            return RetourTexte;
        }

        #endregion

        #region classe interne

        /// <summary>
        /// Holds the values of one product plus the header values carried between products. Fields
        /// hold text exactly as read, without conversion. An empty string means not set, and
        /// several setters test for it before writing.
        /// </summary>
        class BuffChamp
        {
            /// <summary>
            /// Set by PIA with EN; a filtered product is never written.
            /// </summary>
            public bool Filtre;

            public string Code_Modele = "";
            public string LibelleModele = "";

            public string Matiere = "";
            public string Color = "";
            public string LougeurJambe = "";
            public string LargeurJambe = "";

            public string Code_Rayon = "";
            public string Sous_Famille = "";
            public string Taille = "";

            public string Gencod = "";

            public string Pa = "";
            public string Pv = "";
            public string Pvs = "";

            public string Marque = "";
            public string Collection = "";


            public string Categorie1 = "";
            public string Categorie2 = "";
            public string Categorie3 = "";

            public string Code_Magasin = "";

            public string Qte = "";

            /// <summary>
            /// DateLiv and DateBon, with Code_Magasin, are the only fields the copy constructor
            /// keeps.
            /// </summary>
            public string DateLiv = "";
            public string DateBon = "";

            public BuffChamp() 
            {
            }

            /// <summary>
            /// Copies only Code_Magasin, DateBon and DateLiv, and a null source gives a blank
            /// buffer. _InitChamp relies on this both for the first buffer and for every reset.
            /// </summary>
            public BuffChamp(BuffChamp  BuffChamp)
            {
                if (BuffChamp != null)
                {
                    Code_Magasin = BuffChamp.Code_Magasin;

                    DateBon = BuffChamp.DateBon;
                    DateLiv = BuffChamp.DateLiv;
                }
            }

            /// <summary>
            /// Builds one record of double-quoted fields separated by semicolons. Order, reception
            /// and RecCde types give eight fields: DateBon, Code_Magasin, Gencod, Qte, Pa, Pv,
            /// DateLiv and BonCde. Every other type gives the eighteen-field model layout. With
            /// Gencod 123, Qte 4, Pa 12.5, BonCde B7 and the rest empty, the order record is
            /// "";"";"123";"4";"12.5";"";"";"B7".
            /// </summary>
            public string ReturnChaine(mellaNia.Common.TImp TypeImport, string BonCde)
            {
                StringBuilder sb = new StringBuilder();
                switch (TypeImport)
                {
                    case mellaNia.Common.TImp.RecCde:
                    case mellaNia.Common.TImp.Commande:
                    case mellaNia.Common.TImp.Reception:
                        #region Commande,reception,recdCde
                        sb.Append("\""); 
                        sb.Append(DateBon);            //DATEBON
                        sb.Append("\";\""); 
                        // A quote inside the value is doubled, so A"B is written as "A""B".
                        sb.Append(Code_Magasin.Replace("\"", "\"\"")); //CODEMAGASIN
                        sb.Append("\";\""); 
                        sb.Append(Gencod);             //gencod
                        sb.Append("\";\"");
                        sb.Append(Qte);            //QUANTITE
                        sb.Append("\";\""); 
                        sb.Append(Pa);             //PA
                        sb.Append("\";\""); 
                        sb.Append(Pv);             //PV
                        sb.Append("\";\""); 
                        sb.Append(DateLiv);      //DATELIV
                        sb.Append("\";\"");
                        sb.Append(BonCde); //bon de cde
                        sb.Append("\"");
                        #endregion
                        break;

                    default:
                        #region Modele
                        // Model layout: the free-text fields have their quotes doubled, while the
                        // barcode and price fields are written as read.
                        sb.Append("\"");
                        sb.Append(Code_Modele.Replace("\"", "\"\"")); 
                        sb.Append("\";\""); 
                        sb.Append(LibelleModele.Replace("\"", "\"\""));
                        sb.Append("\";\""); 
                        sb.Append(Matiere.Replace("\"", "\"\""));
                        sb.Append("\";\""); 
                        sb.Append(Color.Replace("\"", "\"\""));
                        sb.Append("\";\""); 
                        sb.Append(LougeurJambe.Replace("\"", "\"\""));
                        sb.Append("\";\""); 
                        sb.Append(LargeurJambe.Replace("\"", "\"\""));
                        sb.Append("\";\""); 
                        sb.Append(Code_Rayon.Replace("\"", "\"\"")); 
                        sb.Append("\";\""); 
                        sb.Append(Sous_Famille.Replace("\"", "\"\""));
                        sb.Append("\";\""); 
                        sb.Append(Taille.Replace("\"", "\"\""));
                        sb.Append("\";\""); 
                        sb.Append(Gencod); 
                        sb.Append("\";\""); 
                        sb.Append(Pa); 
                        sb.Append("\";\"");
                        sb.Append(Pv); 
                        sb.Append("\";\""); 
                        sb.Append(Pvs);
                        sb.Append("\";\"");
                        sb.Append(Marque.Replace("\"", "\"\""));
                        sb.Append("\";\"");
                        sb.Append(Collection.Replace("\"", "\"\""));
                        sb.Append("\";\"");
                        sb.Append(Categorie1.Replace("\"", "\"\""));
                        sb.Append("\";\"");
                        sb.Append(Categorie2.Replace("\"", "\"\""));
                        sb.Append("\";\"");
                        sb.Append(Categorie3.Replace("\"", "\"\""));
                        sb.Append("\"");
                        #endregion
                        break;
                } 
                return sb.ToString();
            }
        }

        /// <summary>
        /// Separator set for the interchange, taken from a UNA service string or from the default
        /// one.
        /// </summary>
        class UNA
        {
            public readonly char Element;
            public readonly char Donnee;
            public readonly char Decimal;
            public readonly char Suspensif;
            public readonly char Terminaison;

            /// <summary>
            /// Reads the separators by position from a string of at least nine characters that
            /// starts with UNA in any case. For "UNA:+.? '", Element is ':', Donnee '+', Decimal
            /// '.', Suspensif '?' and Terminaison the apostrophe; the character at index 7 is not
            /// read.
            /// </summary>
            public UNA(string Ligne)
            {
                if (Ligne.Substring(0, 3).ToUpper() != "UNA")
                    throw new UEG_Exception(RetourErreur.ERR_FormatFile, "UNA" + " - " + Ligne);

                Element = Ligne[3];
                Donnee = Ligne[4];
                Decimal = Ligne[5];
                Suspensif = Ligne[6];
                Terminaison = Ligne[8];
            }

            /// <summary>
            /// Default separators, used when the file has no UNA.
            /// </summary>
            public UNA()
                : this("UNA:+.? '")
            {
            }

            /// <summary>
            /// Reads the first nine characters. When all nine arrive and start with UNA, they
            /// define the separators; otherwise, including a file shorter than nine characters, the
            /// default set is returned. The reader is left after those characters, which is why
            /// Traitement closes it and opens a new one.
            /// </summary>
            public static UNA Lecture(StreamReader File)
            {
                char[] chars = new char[9];
                if (File.Read(chars, 0, 9) == 9)
                {
                    String ligne = "";
                    foreach (char c in chars)
                    {
                        ligne += (c);
                    }
                    if (ligne.Substring(0, 3).ToUpper() == "UNA")
                        return new UNA(ligne);
                }
                return new UNA();
            }

            /// <summary>
            /// Same as the reader overload, but opens the file with the given encoding and closes
            /// it even when reading fails.
            /// </summary>
            public static UNA Lecture(string Fichier, Encoding Encoding)
            {
                StreamReader File = new StreamReader(Fichier, Encoding);
                try
                {
                    return Lecture(File);
                }
                finally { File.Close(); }
            }
        }

        /// <summary>
        /// One segment split into data elements (Segments) and their components; element 0 holds
        /// the tag.
        /// </summary>
        class LigneEdi
        {
            public List<Segment> Segments;
            /// <summary>
            /// Returns the first component of element 0, such as NAD for "NAD+DP+123", or an empty
            /// string when that lookup fails.
            /// </summary>
            public string NomSegment
            {
                get
                {
                    string ret = "";
                    try{ret = Segments[0].ChampSegments[0].Champ;}catch{}
                    return ret;
                }
            }

            /// <summary>
            /// Text after the first terminator. It is empty for segments from _ReadEDI, because
            /// reading stops right after the terminator.
            /// </summary>
            public string Commentaire = "";

            /// <summary>
            /// The terminator is split off first, then the rest is split into elements. Split
            /// returns at least one piece, so element 0 exists even for empty text.
            /// </summary>
            public static LigneEdi Extraction(UNA UNA, string Ligne)
            {
                LigneEdi ret = new LigneEdi();
                string[] LigneEntiere = Ligne.Split(UNA.Terminaison);

                if (LigneEntiere.Length > 1)
                    ret.Commentaire = LigneEntiere[1];

                ret.Segments = Segment.Extraction(UNA, LigneEntiere[0]);
                return ret;
            }
        }

        class Segment
        {
            public List<ChampSegment> ChampSegments;

            /// <summary>
            /// Splits on the Donnee character, then splits each piece into components.
            /// "NAD+DP+123::9" gives elements NAD, DP and 123::9, the last with components 123,
            /// empty and 9. Empty pieces are kept, which keeps element positions stable for the
            /// index-based reads in Traitement.
            /// </summary>
            public static List<Segment> Extraction(UNA UNA, string Ligne)
            {
                List<Segment> ret = new List<Segment>();
                string[] Champs = Ligne.Split(UNA.Donnee);

                Segment Segment;
                foreach (string Champ in Champs)
                {
                    Segment = new Segment();
                    Segment.ChampSegments = ChampSegment.Extraction(UNA, Champ);
                    ret.Add(Segment);
                }

                return ret;
            }
        }

        class ChampSegment
        {
            public string Champ = "";

            /// <summary>
            /// Splits on the Element character, then turns the tags placed by _ReadEDI back into
            /// their characters. With the default separators, "A&lt;Donnee&gt;B" yields "A+B", so
            /// the release character is dropped along the way.
            /// </summary>
            public static List<ChampSegment> Extraction(UNA UNA, string Ligne)
            {
                List<ChampSegment> ret = new List<ChampSegment>();
                string[] Champs = Ligne.Split(UNA.Element);

                ChampSegment ChampSegment;
                string Champ;
                foreach (string s in Champs)
                {
                    ChampSegment = new ChampSegment();
                    Champ = s.Replace(TagTerminaison, UNA.Terminaison.ToString());
                    Champ = Champ.Replace(TagDonnee, UNA.Donnee.ToString());
                    Champ = Champ.Replace(TagElement, UNA.Element.ToString());
                    Champ = Champ.Replace(TagDecimal, UNA.Decimal.ToString());
                    Champ = Champ.Replace(TagSuspensif, UNA.Suspensif.ToString());
                    ChampSegment.Champ = Champ;

                    ret.Add(ChampSegment);
                }
                return ret;
            }
        }
        #endregion
    }
}
