/*
 * Base for EDI exporters. The constructor resolves the export date and indexes the selected stores
 * and brands. InitEDI builds the interchange header (UNB) and raises EvUNB. Export runs the
 * subclass's Query, hands the buffered rows to Enregistrement, then writes the UNB tree to a file.
 * Export reads _UNB and _Cpt: in the shown code _UNB is set by InitEDI, and _Cpt is left to the
 * subclass during Enregistrement, so InitEDI has to run before Export whenever rows are found.
 * Segments are written as UNA, UNB, optional UNG, each UNH with its segments, then the closing
 * trailers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TemplateObjet;
using TemplateObjet.API;
using RepGestionSQL;
using RepGestionBase.Replication;
using mellaNia.EDI.Block;
using mellaNia.TacheCron;

namespace mellaNia.ExportationEDI
{
    /// <summary>
    /// Base des exportateurs EDI
    /// </summary>
    abstract class ExportateurEDI
    {
        #region Variables
        /// <summary>
        /// Nombre d'éléments exportés
        /// </summary>
        protected int _Cpt;

        /// <summary>
        /// Entête de l'interchange
        /// </summary>
        protected UNB _UNB;

        /// <summary>
        /// Paramètres de l'exportation
        /// </summary>
        protected ParamExportEdi _ParamExportEdi;

        /// <summary>
        /// Date de l'exportation
        /// </summary>
        protected DateTime _Date = DateTime.UtcNow;

        /// <summary>
        /// Liste des No_Magasin à exporter
        /// </summary>
        protected List<string> _Magasin = new List<string>();

        /// <summary>
        /// Liste des No_Marque à exporter
        /// </summary>
        protected List<string> _Marque = new List<string>();

        /// <summary>
        /// Données par magasin
        /// </summary>
        protected Dictionary<string, CronArgsExportEDI.DonneParMagasin> _DMagasin = new Dictionary<string, CronArgsExportEDI.DonneParMagasin>();

        /// <summary>
        /// Données par marque
        /// </summary>
        protected Dictionary<string, CronArgsExportEDI.DonneParMarque> _DMarque = new Dictionary<string, CronArgsExportEDI.DonneParMarque>();

        /// <summary>
        /// Déclenché après l'initialisation de l'UNB
        /// </summary>
        protected event EventHandler EvUNB;
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="ParamExportEdi"></param>
        public ExportateurEDI(ParamExportEdi ParamExportEdi)
        {
            _ParamExportEdi = ParamExportEdi;
            // The whole date text is lowercased before the '<date>' token is replaced by today's
            // short date in the current culture, so '<Date>' also matches; the result is written
            // back into the shared CronArgsExportEDI.
            ParamExportEdi.CronArgsExportEDI.Date = ParamExportEdi.CronArgsExportEDI.Date.ToLower().Replace("<date>", DateTime.Now.ToString("d"));
            // Any text that FormatDate.GetDate cannot parse falls back to the local current time,
            // which also replaces the UtcNow field default.
            try
            {
                _Date = FormatDate.GetDate(ParamExportEdi.CronArgsExportEDI.Date);
            }
            catch
            {
                _Date = DateTime.Now;
            }

            // Dictionary.Add throws ArgumentException for a repeated No_Magasin, so duplicate
            // stores abort construction; _Magasin keeps the configured order.
            foreach (CronArgsExportEDI.DonneParMagasin DonneParMagasin in _ParamExportEdi.CronArgsExportEDI.Magasins)
            {
                _Magasin.Add(DonneParMagasin.No_Magasin);
                _DMagasin.Add(DonneParMagasin.No_Magasin, DonneParMagasin);
            }

            // Same rule for brands: a repeated No_Marque throws and stops construction.
            foreach (CronArgsExportEDI.DonneParMarque DonneParMarque in _ParamExportEdi.CronArgsExportEDI.Marques)
            {
                _Marque.Add(DonneParMarque.No_Marque);
                _DMarque.Add(DonneParMarque.No_Marque, DonneParMarque);
            }
        }
        #endregion

        #region Init
        /// <summary>
        /// Initialise l'entête de l'interchange
        /// </summary>
        public virtual void InitEDI()
        {
            // A fresh header with a default UNA. Syntax UNOA, version 3 and qualifier 14 for both
            // parties are fixed; only the two identifiers come from the cron arguments.
            _UNB = new UNB(new UNA());
            _UNB.IdentifiantDeSyntaxe = "UNOA";
            _UNB.NumeroDeLaVersion = "3";
            _UNB.S002.IdentificationDeLEmetteur = _ParamExportEdi.CronArgsExportEDI.IdentificationDeLEmetteur;
            _UNB.S002.QualifiantDuCodeIdentificationEmetteur = "14";
            _UNB.S003.IdentificationDuDestinataire = _ParamExportEdi.CronArgsExportEDI.IdentificationDuDestinataire;
            _UNB.S003.QualifiantDuCodeIdentificationDestinataire = "14";
            // Preparation date and time come from the resolved _Date in 24-hour form, e.g. 14:05
            // is written as 1405.
            _UNB.S004.DateDePreparation = String.Format("{0:yyMMdd}", _Date);
            _UNB.S004.HeureDePreparation = String.Format("{0:HHmm}", _Date);
            // Each InitEDI call draws a new control reference from the replicator, so calling it
            // twice numbers the interchange twice.
            _UNB.ReferenceDeControleDeLInterchange = CalCulNoEdi();

            // Raised only after the header is complete, so subscribers see every header field
            // already set.
            if (EvUNB != null)
                EvUNB(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initialise avec un entête existant
        /// </summary>
        /// <param name="UNB"></param>
        public virtual void InitEDI(UNB UNB)
        {
            // Reuses a header built elsewhere without drawing a new reference number.
            _UNB = UNB;

            if (EvUNB != null)
                EvUNB(this, EventArgs.Empty);
        }
        #endregion

        #region Export
        /// <summary>
        /// Recherche les informations et écrit le fichier EDI
        /// </summary>
        /// <returns>nombre d'éléments exportés</returns>
        public int Export()
        {
            // When Enregistrement leaves _Cpt at 0, no file is opened, so an existing file at that
            // path stays as it was, and 0 is returned.
            RechercheInformation();

            if (_Cpt != 0)
            {
                // Passing false overwrites any existing file; Encoding.ASCII writes each non-ASCII
                // character as '?'.
                StreamWriter Writer = new StreamWriter(_ParamExportEdi.NameFileComplet, false, Encoding.ASCII);
                try
                {
                    _Writer(Writer, _UNB.UNA.WriteEDI());
                    _Writer(Writer, _UNB.WriteEDI());

                    // Group segments are written only when there are two or more groups; with one
                    // group, its messages sit directly under UNB.
                    foreach (UNG UNG in _UNB.UNGs)
                    {
                        if (_UNB.UNGs.Count > 1)
                            _Writer(Writer, UNG.WriteEDI());

                        foreach (UNH UNH in UNG.UNHs)
                        {
                            // Each message is its UNH header, then its segment tree depth-first,
                            // then its trailer.
                            _Writer(Writer, UNH.WriteEDI());
                            _WriterMessageEDI(Writer, UNH.WriteEDIs);
                            _Writer(Writer, UNH.FinUN());
                        }

                        if (_UNB.UNGs.Count > 1)
                            _Writer(Writer, UNG.FinUN());
                    }

                    _Writer(Writer, _UNB.FinUN());
                }
                finally
                {
                    // Closing in finally releases the file even when writing throws, leaving
                    // whatever lines were already written.
                    Writer.Close();
                }
            }
            return _Cpt;
        }

        /// <summary>
        /// écrit la ligne si elle existe
        /// </summary>
        /// <param name="File"></param>
        /// <param name="Ligne"></param>
        private void _Writer(StreamWriter File, string Ligne)
        {
            // A segment that returns null produces no line at all rather than an empty line.
            if (Ligne != null)
                File.WriteLine(Ligne);
        }

        /// <summary>
        /// écrit les segments du message et leurs enfants
        /// </summary>
        /// <param name="File"></param>
        /// <param name="List"></param>
        private void _WriterMessageEDI(StreamWriter File, ListUNA<IWriteEDIs> List)
        {
            // Pre-order recursion: a segment is written before its children, and all its children
            // before the next sibling.
            foreach (IWriteEDIs WriteEDIs in List)
            {
                _Writer(File, WriteEDIs.WriteEDI());
                _WriterMessageEDI(File, WriteEDIs.WriteEDIs);
            }
        }

        /// <summary>
        /// Lit les données de la requête et les enregistre
        /// </summary>
        public void RechercheInformation()
        {
            // All rows are held in memory before Enregistrement sees any of them.
            List<object[]> listDonnee = new List<object[]>();
            SQLDirectReader reader = new SQLDirectReader(_ParamExportEdi.SqlConnection, Query());
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
            {
                while (SqlDataResult.DataReader.Read())
                {
                    // Checked on every row so a cancelled cron can stop the read between rows.
                    Reader.CancelCheck();
                    // A new array per row, sized by FieldCount, so each stored row keeps its own
                    // values.
                    object[] Donnee = new object[SqlDataResult.DataReader.FieldCount];
                    SqlDataResult.DataReader.GetValues(Donnee);
                    listDonnee.Add(Donnee);
                }
            });
            reader.Execute(_ParamExportEdi.CronTraitment);
            // Enregistrement receives the rows the handler gathered during Execute, in the order
            // the query returned them.
            Enregistrement(_ParamExportEdi.CronTraitment, listDonnee);
        }

        /// <summary>
        /// Obtient un nouveau numéro d'interchange
        /// </summary>
        /// <returns></returns>
        protected string CalCulNoEdi()
        {
            string No_Edi = "";
            // Inserting an empty row into refedi and reading back its internal number yields the
            // interchange reference.
            InstructionInsert Instruction = new InstructionInsert("refedi", new Field[0]);
            NoReturns Returns = _ParamExportEdi.IEReplicateur.SendToReplicateur(_ParamExportEdi.CronTraitment, Instruction);
            No_Edi = Returns.ReturnNo_Interne("refedi");
            return No_Edi;
        }
        #endregion

        #region Abstract
        /// <summary>
        /// Enregistre les données lues
        /// </summary>
        /// <param name="Traitment"></param>
        /// <param name="ListDonnee"></param>
        protected abstract void Enregistrement(ProgressTraitment Traitment, List<object[]> ListDonnee);

        /// <summary>
        /// Requête de recherche des données
        /// </summary>
        /// <returns></returns>
        protected abstract string Query();
        #endregion
    }
}
