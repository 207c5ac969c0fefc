/*
 * Turns an import file into field values. A static factory picks a reader subclass from the EDI
 * norm option. Run resets the error counter and calls that subclass's Traitement. The Eancom line
 * reader below parses the file with NextGenEDI and checks the UNB/UNG/UNH/UNT/UNE/UNZ envelope
 * order, reference numbers and segment counts. It drops messages of another EDI type, turns the
 * remaining blocks into quoted rows, and passes each row first to _ExtactionChamps and then to the
 * caller's TraitmentEntete callback. Readers share the InfoImportation options, the InfoChamp list
 * that every row overwrites, and the error counter that Run returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using TemplateObjet;
using logger;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using mellaNia.Common;
using mellaNia.NextGenEDI;
using mellaNia.Utilitaire;
using mellaNia.NextGenEDI.Structure;
using LoadResources;




namespace mellaNia.EDI
{
    /// <summary>
    /// Base of the file readers: subclasses implement Traitement, and callers go through Run so
    /// that the error counter is reset before each pass.
    /// </summary>
    public abstract class LecteurFile
    {
        /// <summary>
        /// Callback run once per accepted line, after that line's fields have been extracted into
        /// the InfoChamp list, so the callback can read the fresh values.
        /// </summary>
        public delegate void TraitmentEntete(ProgressTraitment Source, string Ligne);
        /// <summary>
        /// Import options indexed by OptionImportion (encoding, separator, EDI norm, skipped lines
        /// and so on) plus the InfoChamp list that _ExtactionChamps fills.
        /// </summary>
        protected InfoImportation _InfoImportation;
        protected TraitmentEntete _TraitmentEntete;
        /// <summary>
        /// Gives access to the LogWriter that every warning and error of the readers is written to.
        /// </summary>
        protected IExtracteur _IExtracteur;
        protected TImp _TypeImport;
        /// <summary>
        /// Number of MessageErr calls since the last Run; Run returns it.
        /// </summary>
        protected int _CptError;
        /// <summary>
        /// Reads the whole file and reports progress through Source; called only from Run.
        /// </summary>
        protected abstract void Traitement(ProgressTraitment Source);
        protected String _NameFile = "";
        /// <summary>
        /// Only stores its arguments; nothing is read from the file until Run is called.
        /// </summary>
        public LecteurFile(String NameFile,InfoImportation InfoImportation, TraitmentEntete TraitmentEntete, IExtracteur IExtracteur, TImp TypeImport)
        {
            _NameFile = NameFile;
            _InfoImportation = InfoImportation;
            _TraitmentEntete = TraitmentEntete;
            _IExtracteur = IExtracteur;
            _TypeImport = TypeImport;

        }


        /// <summary>
        /// Returns how many errors were logged through MessageErr during this pass; warnings
        /// written straight to LogWriter are not counted.
        /// </summary>
        public virtual int Run(ProgressTraitment Source)
        {
            // Reset first so a reader reused for a second Run does not carry over the previous
            // count.
            _CptError = 0;
            Traitement(Source);
            return _CptError;
        }

        /// <summary>
        /// Maps the Encoding import option to a .NET Encoding instance, which is then used when the
        /// file is read.
        /// </summary>
        protected System.Text.Encoding _Encoding()
        {
            InfoParam tmp = _InfoImportation[mellaNia.Common.OptionImportion.Encoding];

            // The option value is cast directly; a Donnee that is not a TEncoding throws an
            // InvalidCastException here rather than reaching the default branch.
            switch ((TEncoding)tmp.Donnee)
            {
                case TEncoding.Default:
                    return System.Text.Encoding.Default;
                case TEncoding.ASCII:
                    return System.Text.Encoding.ASCII;
                case TEncoding.BigEndianUnicode:
                    return System.Text.Encoding.BigEndianUnicode;
                case TEncoding.Unicode:
                    return System.Text.Encoding.Unicode;
                case TEncoding.UTF32:
                    return System.Text.Encoding.UTF32;
                case TEncoding.UTF7:
                    return System.Text.Encoding.UTF7;
                case TEncoding.UTF8:
                    return System.Text.Encoding.UTF8;
                default:
                    // Any enum value without a matching case ends the read with this exception,
                    // carrying the value's name.
                    throw new UEG_Exception(16777316, ((TEncoding)tmp.Donnee).ToString());
            }
        }
        /// <summary>
        /// Counts the error and logs it at error level; Run's return value is built only from these
        /// calls.
        /// </summary>
        protected void MessageErr(string Msg)
        {
            _CptError++;
            _IExtracteur.LogWriter.Add(Msg, Typeligne.Erreur);
        }


        /// <summary>
        /// Factory choosing the reader class from the NormeEDI option; all constructors receive the
        /// same arguments.
        /// </summary>
        static public LecteurFile ReturnLecteurEDI(String NameFile,InfoImportation InfoImportation, TraitmentEntete TraitmentEntete, IExtracteur IExtracteur, TImp TypeImport)
        {
            NormeEDI tmp;
            try
            {
                // A missing option or a value that cannot be cast lands in the catch and selects
                // the plain reader.
                tmp = (NormeEDI)InfoImportation[OptionImportion.NormeEDI].Donnee;
            }
            catch
            {
                tmp = NormeEDI.Aucune;
            }
            // Only the three listed norms have a reader; any other NormeEDI value throws.
            switch (tmp)
            {
                case NormeEDI.Aucune:
                    return new LecteurNormal(NameFile,InfoImportation, TraitmentEntete, IExtracteur, TypeImport);
                case NormeEDI.Eancom_D96A:
                    return new EanComD96A(NameFile,InfoImportation, TraitmentEntete, IExtracteur,TypeImport);
                case NormeEDI.Eancom_D96A_Ligne:
                    return new EanComD96A_Ligne(NameFile,InfoImportation, TraitmentEntete, IExtracteur, TypeImport);





                default:
                    throw new UEG_Exception(16777335);
            }



        }

        /// <summary>
        /// Fills every InfoChamp.Champ from one line, either by 1-based column after splitting or
        /// by a 1-based inclusive character range, then normalises it with MiseEnBonneForme.
        /// </summary>
        protected void _ExtactionChamps(string Ligne)
        {
            // The split is done once per line, before the loop, and each field reads its column
            // from the same list.
            TSeparateur Separateur = (TSeparateur)_InfoImportation[OptionImportion.Separateur].Donnee;
            List<string> TabChamps = null;
            if (Separateur != TSeparateur.Aucun)
            {
                TabChamps = AvSplit(Ligne, Separateur);
            }

            foreach (InfoChamp tmp in _InfoImportation.InfoChamps)
            {
                // Cleared first so a field whose column or range falls outside this line ends up
                // empty instead of keeping the previous line's value.
                tmp.Champ = "";
                try
                {
                    if (Separateur != TSeparateur.Aucun)
                    {
                        // With a separator, Colonne 0 or less leaves the field empty, and a column
                        // past the end of the split list also leaves it empty.
                        if (tmp.Colonne > 0)
                        {
                            if (tmp.Colonne > 0 && TabChamps.Count > (tmp.Colonne - 1))
                            {
                                tmp.Champ = TabChamps[tmp.Colonne - 1];
                                // An optional range inside the column: it applies only when both
                                // Debut and Fin are positive.
                                if (tmp.Debut > 0 && tmp.Fin > 0)
                                {
                                    if (tmp.Debut <= tmp.Fin)
                                    {
                                        if (tmp.Debut <= tmp.Champ.Length)
                                        {
                                            // Example: Debut 3, Fin 5 on "ABCDEFG" gives
                                            // Substring(2, min(3, 5)) = "CDE"; on "ABCD" it gives
                                            // Substring(2, min(3, 2)) = "CD", so a range that runs
                                            // past the end is cut short.
                                            tmp.Champ = tmp.Champ.Substring(tmp.Debut - 1, Math.Min(tmp.Fin - tmp.Debut + 1, tmp.Champ.Length - tmp.Debut + 1));
                                        }
                                        else
                                        {
                                            tmp.Champ = "";
                                        }
                                    }
                                    else
                                    {
                                        // Debut greater than Fin is a configuration error; it is
                                        // wrapped by the catch below together with the line text.
                                        throw new UEG_Exception(16777323);
                                    }
                                }
                            }
                        }
 
                    }
                    else
                    {
                        // Without a separator, a field that names a column cannot be served, so it
                        // stops the line with an exception.
                        if (tmp.Colonne > 0)
                        {
                            throw new UEG_Exception(16777324);
                        }
                        // Fixed-width mode: with Debut or Fin at 0 the field stays empty.
                        if (tmp.Debut > 0 && tmp.Fin > 0)
                        {
                            if (tmp.Debut <= tmp.Fin)
                            {
                                if (tmp.Debut <= Ligne.Length)
                                {
                                    // Same clamping as the column case, applied to the whole line,
                                    // e.g. Debut 1, Fin 10 on a 4-character line takes all 4
                                    // characters.
                                    tmp.Champ = Ligne.Substring(tmp.Debut - 1, Math.Min(tmp.Fin - tmp.Debut + 1, Ligne.Length - tmp.Debut + 1));
                                }
                                else
                                {
                                    tmp.Champ = "";
                                }
                            }
                            else
                            {
                                throw new UEG_Exception(16777323);
                            }
                        }
                    }
                    // Runs for every field, including those left empty above.
                    tmp.MiseEnBonneForme();
                }
                catch (Exception e)
                {
                    // Any failure, including the configuration exceptions above, is rewrapped with
                    // the line so the log shows the line that failed; the remaining fields of the
                    // line are not processed.
                    throw new UEG_Exception(e, 16777318, Ligne);
                }



            }
        }




        /// <summary>
        /// Splits a line on the separator char while ignoring separators inside double quotes, and
        /// strips one leading and one trailing quote from each field.
        /// </summary>
        static public List<string> AvSplit(string Ligne, TSeparateur Separateur)
        {
            List<string> Tab = new List<string>();
            // 0 outside quotes, 1 inside; every quote char flips it, so the quotes of "a;b" shield
            // the semicolon.
            int SplitEtat = 0;
            char CarSeparateur;
            switch (Separateur)
            {
                case TSeparateur.Espace:
                    CarSeparateur = ' ';
                    break;
                case TSeparateur.PointVirgule:
                    CarSeparateur = ';';
                    break;
                case TSeparateur.Tabulation:
                    CarSeparateur = '\t';
                    break;
                case TSeparateur.Tube:
                    CarSeparateur = '|';
                    break;
                case TSeparateur.Virgule:
                    CarSeparateur = ',';
                    break;
                // An unknown separator, including Aucun, returns the whole line as a single field.
                default:
                    Tab.Add(Ligne);
                    return Tab;
            }
            try
            {
		        // The field under construction keeps its quote chars until it is closed, so a
		        // quote inside a field stays in it; "a""b" comes out as a""b, not a"b.
		        String tmp = "";
                foreach (char car in Ligne)
                {

                    // Only a separator met outside quotes closes the field.
                    if (car == CarSeparateur && SplitEtat == 0)
                    {
                        // An empty field between two separators is still added as "", so ";a"
                        // gives ["", "a"].
                        if (tmp.Length > 0)
                        {
                            if (tmp[0] == '"')
                            {
                                tmp = tmp.Substring(1);
                            }
                            if (tmp[tmp.Length - 1] == '"')
                            {
                                tmp = tmp.Substring(0, tmp.Length - 1);
                            }
                        }
                        // The quote check is on the first and last char separately, so a field
                        // with only a leading quote loses just that quote.
                        Tab.Add(tmp);
                        tmp = "";
                        SplitEtat = 0;
                    }
                    else
                    {
                        if (car == '"')
                        {
                            // (x + 1) & 1 toggles between 0 and 1.
                            SplitEtat = (SplitEtat + 1) & 1;
                        }
                        tmp += car;
                    }

                }
                // Only a non-empty tail is added, so a trailing separator adds no last field:
                // "a;b;" gives ["a", "b"].
                if (tmp.Length > 0)
                {
                    if (tmp[0] == '"')
                    {
                        tmp = tmp.Substring(1);
                    }
                    if (tmp[tmp.Length - 1] == '"')
                    {
                        tmp = tmp.Substring(0, tmp.Length - 1);
                    }
                    Tab.Add(tmp);
                }
            }

            catch (Exception e)
            {
                // Same error code and line as in _ExtactionChamps, so split and extraction
                // failures are reported alike.
                throw new UEG_Exception(e, 16777318, Ligne);
            }
            return Tab;
        }
    }



    //Classe de lecture de fichier Eancom D96A 
    public class EanComD96A_Ligne : LecteurFile
    {
        /// <summary>
        /// Last row recognised as a header when header merging is on; it is appended to each
        /// following data row until another header row replaces it. It persists for the life of the
        /// instance.
        /// </summary>
        string _ligneEntete = "";
        /// <summary>
        /// Adds no state; every setting comes through the base constructor.
        /// </summary>
        public EanComD96A_Ligne(String NameFile,InfoImportation InfoImportation, TraitmentEntete TraitmentEntete, IExtracteur IExtracteur,TImp TypeImport)
            :base(NameFile,InfoImportation,TraitmentEntete,IExtracteur,TypeImport)
        {
        }

        /// <summary>
        /// Two stages: NextGenEDI parses and validates the interchange into blocks and then into
        /// value rows, and the rows are then turned into quoted lines and sent through extraction
        /// and the callback. Any validation failure logs a warning and returns without importing
        /// any row.
        /// </summary>
        protected override void Traitement(ProgressTraitment Source)
        {
            // Declares the two progress steps before any work; the second is entered with
            // ChangeToStep(1, ...) once the rows exist.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Lecture des données"), LoadPack.Translate("Construction de l'arbre EDI"), true));
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Traitement"), LoadPack.Translate("Importation des EDI"), true));
            Source.Stats.Invalidate();
            // The import type maps to a comma-separated list of EDI message tags; an empty result
            // means this import type has no EDI support.
            string FormatEDI = TagEdi.Return(_TypeImport);
            if (FormatEDI == "")
            {
                this._IExtracteur.LogWriter.Add(LoadPack.Translate("Edi non supporté"), Typeligne.Warning);
                return;
            }
            // The first tag is the fallback; the loop below prefers a tag found in the upper-cased
            // file name, e.g. tags "ORDERS,DESADV" and a file named "x_desadv.edi" select DESADV.
            string[] tags = FormatEDI.ToUpper().Split(',');
            FormatEDI = tags[0];
            bool found = false;
            foreach (string tag in tags)
            {
                if (_NameFile.ToUpper().IndexOf(tag) >= 0)
                {
                    FormatEDI = tag;
                    found = true;
                    break;
                }
            }
            // The DefautEDI option overrides the fallback only when no tag matched the file name;
            // a name match wins over it.
            if (_InfoImportation[OptionImportion.DefautEDI].String.Trim() != "" && !found)
                FormatEDI = _InfoImportation[OptionImportion.DefautEDI].String.Trim().ToUpper();


            NextGenEDI.NextGenEDI ngEDI = null;
            List<string[]> TabValeurs = null;
            List<BloqueSegment> lstBloques = null;
            try
            {
                ngEDI = new NextGenEDI.NextGenEDI(FormatEDI);

                try
                {
                    // Without loadable XML parameters the file cannot be parsed, so the read stops
                    // with a warning instead of an error.
                    ngEDI.LoadParamXml((string)_InfoImportation[OptionImportion.ParametreXMLEdi].Donnee);

                }
                catch
                {
                    this._IExtracteur.LogWriter.Add(LoadPack.Translate("Paramétre Edi non définie"), Typeligne.Warning);
                    return;
                }

                // Must be set before Analyse, which reads the file.
                ngEDI.SetEncoding(_Encoding());

                lstBloques = ngEDI.Analyse(Source, this._NameFile, true, true, false);

                // Expected sender and receiver identifiers, compared with the UNB header below.
                String Ean_fournisseur = (String)_InfoImportation[OptionImportion.ID_Fourniseur].Donnee;
                String Ean_client = (String)_InfoImportation[OptionImportion.ID_Client].Donnee;

                // No blocks means nothing was parsed, which is treated as an empty file.
                if (lstBloques.Count == 0)
                {
                    this._IExtracteur.LogWriter.Add(LoadPack.Translate("Edi erreur format. le ficher est vide"), Typeligne.Warning);
                    return;
                }


                // Envelope state: interchange is set once UNB passes its checks, ArbreGroupe holds
                // the open UNG reference and ArbreMessage the open UNH reference; an empty string
                // means nothing is open.
                Boolean interchange = false;
                String ArbreGroupe = "";
                String ArbreMessage = "";


                // nbTotalSegment counts the open message from UNH to UNT for the UNT check;
                // nbTotalSegmentEAN counts the group from UNG to UNE for the UNE check.
                int nbTotalSegmentEAN = 0;
                int nbTotalSegment = 0;

                // Blocks of messages whose type differs from FormatEDI; they are removed only
                // after the whole list has been checked, so the loop index stays valid.
                List<BloqueSegment> listAsupprimer = new List<BloqueSegment>();
                bool EnModeSupprission = false;

                for (int i = 0; i < lstBloques.Count; i++)
                {
                    // The UNA service string advice is neither counted nor checked.
                    if (lstBloques[i].Code == "UNA")
                        continue;
                    if (lstBloques[i].Code == "UNB")
                    {
                        // A second UNB stops the read; only one interchange is accepted per file.
                        if (interchange)
                        {
                            this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNB est déjà définit"), Typeligne.Warning);
                            return;
                        }

                        Segment SegEAN = (Segment)lstBloques[i];
                        // Element keys follow the pattern composite-element-occurrence, as used by
                        // DicSElements; a missing key is treated like a mismatch.
                        string indexElement = "S002-0004-1";
                        Boolean fonction_erreur = false;

                        if (SegEAN.DicSElements.ContainsKey(indexElement))
                        {
                            fonction_erreur = SegEAN.DicSElements[indexElement].Valeur != Ean_fournisseur;
                        }
                        else
                            fonction_erreur = true;

                        if (fonction_erreur)
                        {
                            this._IExtracteur.LogWriter.Add(LoadPack.Translate("Ean émetteur ne correspond pas"), Typeligne.Warning);
                            return;
                        }

                        // The receiver is checked only after the sender has matched.
                        indexElement = "S003-0010-1";
                        fonction_erreur = false;

                        if (SegEAN.DicSElements.ContainsKey(indexElement))
                        {
                            fonction_erreur = SegEAN.DicSElements[indexElement].Valeur != Ean_client;
                        }
                        else
                            fonction_erreur = true;

                        if (fonction_erreur)
                        {
                            this._IExtracteur.LogWriter.Add(LoadPack.Translate("Ean récepteur ne correspond pas"), Typeligne.Warning);
                            return;
                        }

                        // The interchange reference must be present on UNB and equal to the one on
                        // the last block, which must be UNZ; the UNZ check happens here, before
                        // the segments between them are read.
                        indexElement = "0020-1";
                        string lec_interechange = "";
                        if (SegEAN.DicSElements.ContainsKey(indexElement))
                        {
                            lec_interechange = SegEAN.DicSElements[indexElement].Valeur;
                        }
                        else
                        {
                            this._IExtracteur.LogWriter.Add(LoadPack.Translate("Aucune numéro d'interéchange sur UNB"), Typeligne.Warning);
                            return;
                        }

                        if (lstBloques[lstBloques.Count - 1].Code == "UNZ")
                        {
                            SegEAN = (Segment)lstBloques[lstBloques.Count - 1];
                            indexElement = "0020-1";
                            if (SegEAN.DicSElements.ContainsKey(indexElement))
                            {
                                if (lec_interechange != SegEAN.DicSElements[indexElement].Valeur)
                                {
                                    this._IExtracteur.LogWriter.Add(LoadPack.StringFormat("Le numéro interéchange ne correspond pas UNZ {0} a lieu de {1}", lec_interechange, SegEAN.DicSElements[indexElement].Valeur), Typeligne.Warning);
                                    return;
                                }
                            }
                            else
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("Aucune numéro d'interéchange sur UNZ"), Typeligne.Warning);
                                return;
                            }
                        }
                        else
                        {
                            this._IExtracteur.LogWriter.Add(LoadPack.Translate("Edi erreur sur UNZ"), Typeligne.Warning);
                            return;
                        }
                        // From here on every block other than UNA may be read; UNB itself is not
                        // counted in either segment counter.
                        interchange = true;
                        continue;
                    }
                    // Any segment before UNB, other than UNA, stops the read.
                    if (!interchange)
                    {
                        this._IExtracteur.LogWriter.Add(LoadPack.Translate("Edi erreur sur UNB"), Typeligne.Warning);
                        return;
                    }




                    string indexElementALire;

                    // Every block after UNB is cast to Segment.
                    Segment seg = (Segment)lstBloques[i];

                    switch (lstBloques[i].Code)
                    {
                        // UNZ was already checked while handling UNB.
                        case "UNZ":
                            continue;
                        // A new group may not open while a group or a message is still open; its
                        // reference is kept for the UNE check.
                        case "UNG":
                            if (ArbreGroupe != "" || ArbreMessage != "")
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNG non terminer"), Typeligne.Warning);
                                return;
                            }
                            indexElementALire = "0038-1";
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                ArbreGroupe = seg.DicSElements[indexElementALire].Valeur;
                            }
                            else
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("Identification de groupe fonctionnel inconnue"), Typeligne.Warning);
                                return;
                            }
                            nbTotalSegmentEAN++;
                            continue;
                        // Each message first clears the drop flag, so only messages whose own type
                        // differs are removed.
                        case "UNH":
                            EnModeSupprission = false;
                            if (ArbreMessage != "")
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNH non terminer"), Typeligne.Warning);
                                return;
                            }
                            indexElementALire = "0062-1";
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                ArbreMessage = seg.DicSElements[indexElementALire].Valeur;
                            }
                            else
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("En-tête de message inconnue"), Typeligne.Warning);
                                return;
                            }
                            //Vérification de la norme                            
                            indexElementALire = "S009-0054-1";
                            // Only version 96A is accepted; any other version, or none, stops the
                            // whole read and not only this message.
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                if (seg.DicSElements[indexElementALire].Valeur.ToUpper() != "96A")
                                {
                                    this._IExtracteur.LogWriter.Add(LoadPack.StringFormat("Version {0} Incompatible", seg.DicSElements[indexElementALire].Valeur.ToUpper()), Typeligne.Warning);
                                    return;
                                }
                            }
                            else
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("En-tête de message S009-0054 incomplète"), Typeligne.Warning);
                                return;
                            }
                            indexElementALire = "S009-0065-1";
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                // A message of another type is not an error: it is still checked
                                // and counted, but its UNH, BGM and UNT blocks are queued for
                                // removal.
                                if (seg.DicSElements[indexElementALire].Valeur.ToUpper() != FormatEDI)
                                {
                                    EnModeSupprission = true;
                                    //Type d'EDI différent
                                    listAsupprimer.Add(lstBloques[i]);
                                }
                            }
                            else
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("En-tête de message S009-0065 incomplète"), Typeligne.Warning);
                                return;
                            }
                            nbTotalSegmentEAN++;
                            nbTotalSegment++;
                            continue;
                        // Closes the open message: the reference must match the UNH one and the
                        // segment count must match the number in UNT.
                        case "UNT":
                            if (ArbreMessage == "")
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNH inconnu"), Typeligne.Warning);
                                return;
                            }

                            indexElementALire = "0062-1";
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                if (ArbreMessage != seg.DicSElements[indexElementALire].Valeur)
                                {
                                    this._IExtracteur.LogWriter.Add(LoadPack.StringFormat("Fin de message différent UNT {0} au lieu de {1}", ArbreMessage, seg.DicSElements[indexElementALire].Valeur), Typeligne.Warning);
                                    return;
                                }
                            }
                            else
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("Fin de message UNT"), Typeligne.Warning);
                                return;
                            }
                            // Counts UNT itself, so the total includes both UNH and UNT; e.g. UNH,
                            // a BGM counting 5 and UNT give 1 + 5 + 1 = 7, which must equal the
                            // UNT value.
                            nbTotalSegment++;
                            int NbSegment_message = 0;
                            indexElementALire = "0074-1";
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                try
                                {
                                    // An unparsable count stays 0, which never matches because the
                                    // total is at least 2 here.
                                    NbSegment_message = Convert.ToInt32(seg.DicSElements[indexElementALire].Valeur);
                                }
                                catch
                                {
                                }
                            }
                            if (NbSegment_message != nbTotalSegment)
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.StringFormat("Le nombre des segments est insuffisant UNH {0} au lieu de {1} , Total {2}",NbSegment_message,nbTotalSegment,ngEDI.CptSegment), Typeligne.Warning);
                                return;
                            }

                            if (EnModeSupprission)
                            {
                                //Type d'EDI différent
                                listAsupprimer.Add(lstBloques[i]);
                            }



                            // Reset for the next message; the group counter keeps running until
                            // UNE.
                            ArbreMessage = "";
                            nbTotalSegment = 0;
                            nbTotalSegmentEAN++;
                            continue;
                        // Closes the open group; it needs an open group and no open message.
                        case "UNE":
                            if (ArbreGroupe == "" || ArbreMessage != "")
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNG inconnu"), Typeligne.Warning);
                                return;
                            }
                            indexElementALire = "0020-1";
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                if (ArbreGroupe != seg.DicSElements[indexElementALire].Valeur)
                                {
                                    this._IExtracteur.LogWriter.Add(LoadPack.StringFormat("Identification de groupe fonctionnel différent UNG {0} au lieu de {1}", ArbreGroupe, seg.DicSElements[indexElementALire].Valeur), Typeligne.Warning);
                                    return;
                                }
                            }
                            else
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("Aucune numéro identification de groupe fonctionnel UNG"), Typeligne.Warning);
                                return;
                            }
                            // Counts UNE itself before comparing, so the group total covers UNG,
                            // every counted message segment and UNE; e.g. UNG, UNH, 3 segments,
                            // UNT and UNE give 7.
                            nbTotalSegmentEAN++;
                            int NbSegment_Fonctionnel = 0;
                            indexElementALire = "0036-1";
                            if (seg.DicSElements.ContainsKey(indexElementALire))
                            {
                                try
                                {
                                    NbSegment_Fonctionnel = Convert.ToInt32(seg.DicSElements[indexElementALire].Valeur);
                                }
                                catch
                                {
                                }
                            }
                            // An unparsable count stays 0 and fails this check, since the total is
                            // at least 2.
                            if (NbSegment_Fonctionnel != nbTotalSegmentEAN)
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.StringFormat("Le nombre des segments est unsuffisant UNG {0} au lieu de {1}", NbSegment_Fonctionnel, nbTotalSegmentEAN), Typeligne.Warning);
                                return;
                            }
                            // Reset for the next group; without any UNG the group counter is never
                            // compared.
                            ArbreGroupe = "";
                            nbTotalSegmentEAN = 0;

                            continue;
                        // BGM may appear only inside an open message and adds its own segment
                        // count to both counters, not just 1.
                        case "BGM":
                            if (ArbreMessage == "")
                            {
                                this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNH inconnu"), Typeligne.Warning);
                                return;
                            }
                            int cpt = seg.CptSegment();
                            nbTotalSegmentEAN += cpt;
                            nbTotalSegment += cpt;

                            if (EnModeSupprission)
                            {
                                //Type d'EDI différent
                                listAsupprimer.Add(lstBloques[i]);
                            }
                            continue;
                        // Every other segment counts as one for both the message and the group.
                        default:
                            nbTotalSegmentEAN++;
                            nbTotalSegment++;
                            continue;

                    }






                }
                // Removal by reference after the loop, so the indexes used during the scan were
                // not shifted.
                foreach (BloqueSegment bs in listAsupprimer)
                {
                    lstBloques.Remove(bs);
                }

                // A group or message still open at the end means the envelope was cut short, and
                // nothing is imported.
                if (ArbreGroupe != "")
                {
                    this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNG non terminer"), Typeligne.Warning);
                    return;
                }
                if (ArbreMessage != "")
                {
                    this._IExtracteur.LogWriter.Add(LoadPack.Translate("UNH non terminer"), Typeligne.Warning);
                    return;
                }

                // Turns the remaining blocks into rows of string values; no rows is logged at
                // error level, unlike the envelope warnings.
                TabValeurs = ngEDI.CalculCSV(lstBloques);
                if (TabValeurs.Count == 0)
                {
                    this._IExtracteur.LogWriter.Add(LoadPack.Translate("Aucune donnée à importer"), Typeligne.Erreur);
                    return;
                }

                // The block list is released once the rows exist.
                lstBloques = null;
            }
            catch (Exception)
            {
                // The references are cleared before the exception is rethrown unchanged to the
                // caller.
                lstBloques = null;
                TabValeurs = null;
                ngEDI = null;
                throw;
            }

            // Number of leading rows to skip.
            int nbSautLigne = Convert.ToInt32(_InfoImportation[OptionImportion.SautLigne].Donnee);
            Source.Stats.ChangeToStep(1, TabValeurs.Count);
            // Skipped rows are counted as done, so progress still reaches the row total.
            Source.Stats.CurrentNbMade += nbSautLigne;
            for (int i = nbSautLigne; i < TabValeurs.Count; i++)
            {
                Source.Stats.CurrentNbMade++;
                // Each value is written as a quoted field with doubled inner quotes and a trailing
                // semicolon; e.g. values A and B"C give "A";"B""C";.
                System.Text.StringBuilder Ligne = new System.Text.StringBuilder();
                foreach (string chp in TabValeurs[i])
                {

                    Ligne.Append("\"");
                    Ligne.Append(chp.Replace("\"", "\"\""));
                    Ligne.Append("\";");
                }
                String Ligne2;

                Ligne2 = Ligne.ToString();
                // Header merging runs only when the FusionEntete option exists and is true.
                if (_InfoImportation.ContainsKey(OptionImportion.FusionEntete) && _InfoImportation[OptionImportion.FusionEntete].TBool == TBool.True)
                {

                    // Compared in lower case with the start of the built row; since every row
                    // starts with a double quote, the Entete value matches only if it begins with
                    // that quote too.
                    String tmpEntete = _InfoImportation[OptionImportion.Entete].String.Trim().ToLower();
                    if (tmpEntete.Length > 0 && Ligne2.Length >= tmpEntete.Length)
                    {
                        if (Ligne2.Substring(0, tmpEntete.Length).ToLower() == tmpEntete)
                        {
                            // A header row is only stored; it goes to neither extraction nor the
                            // callback.
                            _ligneEntete = Ligne2;
                            continue;
                        }
                        // The glue uses the configured separator, not the semicolon the row was
                        // built with; an unlisted separator value appends nothing.
                        TSeparateur Separateur = (TSeparateur)_InfoImportation[OptionImportion.Separateur].Donnee;

                        switch (Separateur)
                        {
                            case TSeparateur.Aucun:
                                // Before any header row has been seen, _ligneEntete is empty, so
                                // only the separator is appended.
                                Ligne2 += _ligneEntete;
                                break;
                            case TSeparateur.Espace:
                                Ligne2 += " " + _ligneEntete;
                                break;
                            case TSeparateur.PointVirgule:
                                Ligne2 += ";" + _ligneEntete;
                                break;
                            case TSeparateur.Tabulation:
                                Ligne2 += '\t' + _ligneEntete;
                                break;
                            case TSeparateur.Tube:
                                Ligne2 += "|" + _ligneEntete;
                                break;                                
                            case TSeparateur.Virgule:
                                Ligne2 += "," + _ligneEntete;
                                break;
                        }

                    }
                }
                // Rows of 10 chars or fewer are skipped; an empty values row built as above is 3
                // chars per field, so a row with fewer than 4 fields can fall under this limit.
                if (Ligne2.Length > 10)
                {
                    // Extraction gets a copy without NUL chars, while the callback below gets the
                    // row as built.
                    this._ExtactionChamps(FiltreZero(Ligne2));

                    // Called after extraction so the callback sees this row's field values.
                    _TraitmentEntete(Source, Ligne2);
                }
            }

            // Releases the row list once every row has been handed on.
            TabValeurs = null;

        }

        /// <summary>
        /// Returns the text with every NUL char removed, e.g. "A\0B" gives "AB"; other chars keep
        /// their order.
        /// </summary>
        private String FiltreZero(String donnee)
        {
            String net = "";

            foreach (char car in donnee)
            {
                if (car == 0)
                    continue;
                net += car;
            }

            return net;
        }




    }


}
