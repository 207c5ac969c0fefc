/*
 * Parses semicolon-separated counter files. Rows before a header whose first column is 'date' are
 * ignored, and each later row gives a date, a time and one count per sensor column. All readings
 * of a file are buffered and passed to Enregistre once the file ends, so each file gives one
 * comparison against the stored rows.
 */
using System;
using System.Collections.Generic;
using RepGestionBase;
using melnoZo.GestionCompter;
using RepGestionSQL;
using mellaNia.EDI;
using RepCommon;
using RepGestionBase.Replication;
using TemplateObjet;
using LoadResources;
using RepGestionBase.Utilitaire;
using System.Data;
using mellaNia.Common;
using Port;
using NetworkLayer.Utilitaires;

namespace melnoZo.TypeCompter
{
    public class FichieriComptipix : ACompterFichier
    {
        public FichieriComptipix(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection)
            : base(OptionCompter, ProgressTraitment, RepEnvironment, SqlConnection)
        {
        }

        protected override void Lecture()
        {
            List<DonneeCompter> bufferDonnee = new List<DonneeCompter>();
            bool fond = false;
            while (!_File.EndOfStream)
            {
                string Ligne = _File.ReadLine();
                List<string> Colonnes = LecteurFile.AvSplit(Ligne, TSeparateur.PointVirgule);
                // The header only switches reading on; any later row with a date shorter than 10
                // characters or a time shorter than 8 is skipped.
                if (Colonnes.Count > 0 && Colonnes[0].ToLower() == "date")
                {
                    fond = true;
                }
                else if (fond && Colonnes.Count >= 2 && Colonnes[0].Length >= 10 && Colonnes[1].Length >= 8)
                {
                    string DateC = Colonnes[0];
                    string HeureC = Colonnes[1];
                    for (int n = 2; n < Colonnes.Count; n++)
                    {
                        string Passage = Colonnes[n];
                        if (Passage == "") continue;
                        DonneeCompter Donnee = new DonneeCompter();
                        // The date is read as day at 0, month at 3 and four-digit year at 6, and
                        // the time as hour, minute and second at 0, 3 and 6; a non-numeric part
                        // throws out of Lecture.
                        Donnee.Date = new DateTime(Convert.ToInt32(DateC.Substring(6, 4)), Convert.ToInt32(DateC.Substring(3, 2)), Convert.ToInt32(DateC.Substring(0, 2)));
                        Donnee.Heure = new DateTime(Donnee.Date.Year, Donnee.Date.Month, Donnee.Date.Day, Convert.ToInt32(HeureC.Substring(0, 2)), Convert.ToInt32(HeureC.Substring(3, 2)), Convert.ToInt32(HeureC.Substring(6, 2)), 0);
                        // Columns from index 2 are sensors 0, 1, 2 and so on; empty cells are
                        // skipped without shifting the numbering.
                        Donnee.IdCapteur = Convert.ToInt32(n - 2);
                        Donnee.IdMachine = _OptionCompter.IdMachine;
                        Donnee.Mo_Magasin = _OptionCompter.No_Magasin;
                        Donnee.Passage = Convert.ToInt32(Passage);
                        // Even columns are entries and odd columns exits, so sensor 0 counts in,
                        // sensor 1 counts out, and an exit count of 4 is stored as -4.
                        Donnee.Sens = ((n & 1) == 0) ? TSens.Enter : TSens.Sortie;
                        if (Donnee.Passage != 0)
                        {
                            switch (Donnee.Sens)
                            {
                                case TSens.Bidirectionnel:
                                    Donnee.Passage = Math.Abs(Donnee.Passage / 2);
                                    if (Donnee.Passage == 0) Donnee.Passage++;
                                    break;
                                case TSens.Enter:
                                    Donnee.Passage = Math.Abs(Donnee.Passage);
                                    break;
                                case TSens.Sortie:
                                    Donnee.Passage = -Math.Abs(Donnee.Passage);
                                    break;
                            }
                        }
                        // Zero counts are kept here, leaving Enregistre to send them only where a
                        // stored row differs.
                        bufferDonnee.Add(Donnee);
                    }
                }
            }
            if (bufferDonnee.Count > 0) Enregistre(bufferDonnee);
        }
    }
}
