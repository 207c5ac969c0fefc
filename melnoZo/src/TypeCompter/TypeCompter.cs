/*
 * Parses counter export files into DonneeCompter records and passes each file's records to
 * Enregistre in one batch. Each reader overrides Lecture, reads the inherited _File stream to its
 * end and stamps every record with the machine id and store number from _OptionCompter. The
 * Rensaren format is semicolon-separated with a direction letter per line, ICEV2 is fixed-width
 * and takes its direction from configuration, and CC4 needs a header and spreads four sensor
 * counts over one line. A malformed date, time or number makes Convert or the DateTime constructor
 * throw out of Lecture.
 */
using System;
using System.Collections.Generic;

using TemplateObjet;
using LoadResources;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using logger;
using melnoZo.GestionCompter;
using mellaNia.EDI;
using mellaNia.Common;
using System.Data;

namespace melnoZo.TypeCompter
{
    /// <summary>
    /// Lecteur des compters archivés par rensaren.
    /// </summary>
    public class FichierRensaren : ACompterFichier
    {
        /// <summary>
        /// Signature matches the four arguments TacheCompter.Run passes through
        /// Activator.CreateInstance.
        /// </summary>
        public FichierRensaren(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection) :
            base(OptionCompter, ProgressTraitment, RepEnvironment, SqlConnection) { }

        /// <summary>
        /// Lance la lecture du fichier en cours
        /// </summary>
        override protected  void Lecture()
        {
            List<DonneeCompter> Donees = new List<DonneeCompter>();
            while (!_File.EndOfStream)
            {

                string Ligne = _File.ReadLine();
                // Expects at least five semicolon-separated fields: date yyyyMMdd, time HHmmss,
                // sensor id, count and direction letter; a line with fewer fields throws on the
                // list index.
                List<string> ParseDonne = LecteurFile.AvSplit(Ligne, TSeparateur.PointVirgule);
                string Date = ParseDonne[0];
                string Heure = ParseDonne[1];
                string IdCapteur = ParseDonne[2];
                string NBPassage = ParseDonne[3];
                string Sens = ParseDonne[4].ToLower();

                // Lines with an empty count are skipped entirely.
                if(NBPassage != "")
                {

                DonneeCompter Donne = new DonneeCompter();
                Donne.Date = new DateTime(
                   Convert.ToInt32(Date.Substring(0, 4)),
                   Convert.ToInt32(Date.Substring(4, 2)),
                   Convert.ToInt32(Date.Substring(6, 2)));

                // Heure repeats the day from Date and adds hours, minutes and seconds read from
                // the HHmmss field.
                Donne.Heure = new DateTime(Donne.Date.Year, Donne.Date.Month, Donne.Date.Day, Convert.ToInt32(Heure.Substring(0, 2)), Convert.ToInt32(Heure.Substring(2, 2)), Convert.ToInt32(Heure.Substring(4, 2)), 0);

                Donne.IdCapteur = Convert.ToInt32(IdCapteur);
                Donne.IdMachine = _OptionCompter.IdMachine;
                Donne.Mo_Magasin = _OptionCompter.No_Magasin;

                Donne.Passage = Convert.ToInt32(NBPassage);
                // 'e' and 's' (in either case, since the field was lowercased) map to entry and
                // exit; any other letter means both directions.
                if (Sens == "e") Donne.Sens = TSens.Enter;
                else if (Sens == "s") Donne.Sens = TSens.Sortie;
                else Donne.Sens = TSens.Bidirectionnel;

                // A zero count stays zero. Bidirectional counts are halved with integer division,
                // made positive and given a floor of 1: 7 gives 3, -5 gives 2, 1 gives 0 and then
                // 1. Entries become positive and exits negative, so 4 leaving is stored as -4.
                if (Donne.Passage != 0)
                {
                    switch (Donne.Sens)
                    {
                        case TSens.Bidirectionnel:
                            Donne.Passage = Math.Abs(Donne.Passage / 2);
                            if (Donne.Passage == 0) Donne.Passage++;
                            break;
                        case TSens.Enter:
                            Donne.Passage = Math.Abs(Donne.Passage);
                            break;
                        case TSens.Sortie:
                            Donne.Passage = -Math.Abs(Donne.Passage);
                            break;
                    }
                }

                    Donees.Add(Donne);
                }
            }

            // Enregistre is called once per file, and not at all when no line produced a record.
            if(Donees.Count > 0)
                Enregistre(Donees);
        }
    }


    public class FichierICEV2 : ACompterFichier
    {
        public FichierICEV2(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection) :
            base(OptionCompter, ProgressTraitment, RepEnvironment, SqlConnection) { }

        /// <summary>
        /// Lance la lecture du fichier en cours
        /// </summary>
        override protected void Lecture()
        {

            List<DonneeCompter> Donees = new List<DonneeCompter>();
            while (!_File.EndOfStream)
            {

                string Ligne = _File.ReadLine();
                // Fixed-width layout: lines under 23 characters are skipped and anything past
                // column 23 is ignored; sensor id is in columns 0-4, date in 5-12 as ddMMyyyy,
                // time in 13-17 and count in 18-22.
                if (Ligne.Length >= 23)
                {
                    List<string> ParseDonne = new List<string>();

                    ParseDonne.Add(Ligne.Substring(0, 5));
                    ParseDonne.Add(Ligne.Substring(5, 8));
                    ParseDonne.Add(Ligne.Substring(13, 5));
                    ParseDonne.Add(Ligne.Substring(18, 5));

                    string Date = ParseDonne[1];
                    string Heure = ParseDonne[2];
                    string NBPassage = ParseDonne[3];

                    DonneeCompter Donne = new DonneeCompter();
                    Donne.Date =
                        new DateTime(Convert.ToInt32(Date.Substring(4, 4)),
                        Convert.ToInt32(Date.Substring(2, 2)),
                        Convert.ToInt32(Date.Substring(0, 2)));

                    // The time is read as two hour digits, one separator character, then two
                    // minute digits; seconds are always zero.
                    Donne.Heure = new DateTime(Donne.Date.Year, Donne.Date.Month, Donne.Date.Day, Convert.ToInt32(Heure.Substring(0, 2)), Convert.ToInt32(Heure.Substring(3, 2)), 0, 0);

                    Donne.IdCapteur = Convert.ToInt32(ParseDonne[0]);
                    Donne.IdMachine = _OptionCompter.IdMachine;
                    Donne.Mo_Magasin = _OptionCompter.No_Magasin;

                    Donne.Passage = Convert.ToInt32(NBPassage);

                    // The file carries no direction, so the first configured sensor's Sens applies
                    // to every line whatever its sensor id.
                    if (_OptionCompter.OptionsCapteurs.Count > 0)
                        Donne.Sens = _OptionCompter.OptionsCapteurs[0].Sens;
                    else
                        Donne.Sens = TSens.Bidirectionnel;

                    // Same adjustment as the Rensaren reader: bidirectional counts are halved with
                    // a minimum of 1, entries forced positive and exits negative.
                    if (Donne.Passage != 0)
                    {
                        switch (Donne.Sens)
                        {
                            case TSens.Bidirectionnel:
                                Donne.Passage = Math.Abs(Donne.Passage / 2);
                                if (Donne.Passage == 0) Donne.Passage++;
                                break;
                            case TSens.Enter:
                                Donne.Passage = Math.Abs(Donne.Passage);
                                break;
                            case TSens.Sortie:
                                Donne.Passage = -Math.Abs(Donne.Passage);
                                break;
                        }
                    }

                    Donees.Add(Donne);
                }
            }
            if(Donees.Count > 0)
                Enregistre(Donees);
        }
    }

    /// <summary>
    /// Reads CC4 exports: a '#TCC4' first line, a header block ending at a 'magasin' line, then one
    /// semicolon-separated line per time slot holding four sensor counts.
    /// </summary>
    public class FichierCC4 : ACompterFichier
    {
        public FichierCC4(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection) :
            base(OptionCompter, ProgressTraitment, RepEnvironment, SqlConnection) 
        { 
        }

        /// <summary>
        /// Lance la lecture du fichier en cours
        /// </summary>
        override protected void Lecture()
        {


            List<DonneeCompter> Donees = new List<DonneeCompter>();



            int NbLigne = 0;
            string Ligne;

            // Recherche le debut des donnees;
            while (!_File.EndOfStream)
            {
                Ligne = _File.ReadLine();
                // The very first line must be exactly '#TCC4'; otherwise an error is logged and
                // the method returns with nothing saved.
                if (NbLigne == 0 && Ligne != "#TCC4") {
                    _LogWriter.Add(LoadPack.StringFormat("Le fichier {0} n'est pas une fichier de comptage pour les CC4", new Object[] { _FileName }), Typeligne.Erreur);
                    return;
                }
                NbLigne++;
                // A line starting with 'magasin' (case ignored) ends the header; the line after it
                // is read and discarded before data begins. If no such line exists, this loop
                // consumes the whole file and no data is read.
                if (Ligne.ToLower().IndexOf("magasin") == 0)
                {
                    Ligne = _File.ReadLine();
                    break;
                }
            }

            while (!_File.EndOfStream)
            {
                Ligne = _File.ReadLine();

                // Shorter lines are skipped; each kept line needs at least seven fields: machine
                // number, date with day at 0-1, month at 3-4 and year at 6-9, time as hour,
                // separator, minute, then four counts.
                if (Ligne.Length >= 23)
                {
                    List<string> ParseDonne = LecteurFile.AvSplit(Ligne, TSeparateur.PointVirgule);

                    string NoMachine = ParseDonne[0].Trim();
                    string Date = ParseDonne[1].Trim();
                    string Heure = ParseDonne[2].Trim();

                    string[] NBPassage = new string[] {ParseDonne[3].Trim(),
                                                          ParseDonne[4].Trim(),
                                                          ParseDonne[5].Trim(),
                                                          ParseDonne[6].Trim()
                    };


                    // Each line yields four records, one per count column, with IdCapteur 0 to 3
                    // and direction Bidirectionnel; unlike the other readers, the counts are
                    // stored as read, without halving.
                    for (int i = 0; i < 4; i++)
                    {

                        DonneeCompter Donne = new DonneeCompter();
                        Donne.Date =
                            new DateTime(Convert.ToInt32(Date.Substring(6, 4)),
                            Convert.ToInt32(Date.Substring(3, 2)),
                            Convert.ToInt32(Date.Substring(0, 2)));

                        Donne.Heure = new DateTime(Donne.Date.Year, Donne.Date.Month, Donne.Date.Day, Convert.ToInt32(Heure.Substring(0, 2)), Convert.ToInt32(Heure.Substring(3, 2)), 0, 0);

                        Donne.IdCapteur = i;
                        Donne.IdMachine = _OptionCompter.IdMachine;
                        Donne.Mo_Magasin = _OptionCompter.No_Magasin;

                        Donne.Passage = Convert.ToInt32(NBPassage[i]);
                        Donne.Sens = TSens.Bidirectionnel;

                        Donees.Add(Donne);
                    }
                }
            }

            if (Donees.Count > 0)
                Enregistre(Donees);
        }
    }
}
