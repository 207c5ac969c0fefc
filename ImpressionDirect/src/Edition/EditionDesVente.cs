/*
 * Prints a sales-by-model report on the ticket printer for a date range and a set of stores, with
 * optional register, time and debit-number ranges. _Print first runs two SQL queries through
 * SQLDirectReader: one turns store numbers into display labels, and the other adds up sold,
 * stocked and discounted quantities per model criterion and size. The DatasTraitment handler of
 * each query stores its result in ContextReturnData, and _Print reads that result back after
 * Execute returns. It then prints a header and walks the rows in query order, breaking on supplier
 * and on model. It prints one line per size, then a total, the shared ticket footer and a cut. The
 * port stays open from Open until the finally block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Port;
using TemplateObjet;
using LoadResources;
using RepGestionSQL;
using RepCommon;

namespace ImpressionDirect.Edition
{
    public class EditionDesVente : CodePos, IEditPort
    {
        public EditionDesVente()
        {
        }

        /// <summary>
        /// The argument order differs from _Print's: donnees[2] is the store list, while [3] to [5]
        /// are the all-registers flag and the register bounds. [6] and [7] are the label and
        /// time-filter flags, [8] and [9] the time bounds, [10] the debit-filter flag, and [11] and
        /// [12] its bounds. Each value is unboxed directly, so a value of any other type throws
        /// InvalidCastException.
        /// </summary>
        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            this._Print((DateTime)donnees[0],
                        (DateTime)donnees[1],
                        (bool)donnees[3],
                        (int)donnees[4],
                        (int)donnees[5],
                        (List<string>)donnees[2],
                        (bool)donnees[6],
                        (bool)donnees[7],
                        (DateTime)donnees[8],
                        (DateTime)donnees[9],
                        (bool)donnees[10],
                        (long)donnees[11],
                        (long)donnees[12]);
        }

        public void _Print(DateTime DateDeb, DateTime DateFin, bool AllCaisse, int CaisseDeb, int CaisseFin, List<string> Mags, bool EditLibelle,
            bool FiltreH, DateTime HeureDeb, DateTime HeureFin, bool FiltreD, long CodeDeb, long CodeFin)
        {
            if (!IsPort())
            {
                throw new logger.UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }
            Open();
            try
            {
                //Récupération des magasins
                SQLDirectReader magasinreader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions,
                    string.Format("SELECT ma.code_magasin, ma.nom, ma.ville, s.nom FROM magasin AS ma LEFT JOIN societe AS s ON(s.no_societe = ma.no_societe) WHERE ma.no_magasin IN({0})",
                        RepCommon.StringSQL.GenerationIN(Mags)));
                // The handler returns the store labels as a one-element object array that holds
                // the dictionary; Execute must finish before ContextReturnDatas is read.
                magasinreader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readermagasin_DatasTraitment);
                magasinreader.Execute(Source);
                Dictionary<string, string> LibelleMags = (Dictionary<string, string>)((object[])magasinreader.ContextReturnDatas)[0];
                
                //Récupération des données de vente
                StringBuilder SbSQL = new StringBuilder();
                // reader_DatasTraitment reads the select list by position. Column 0 is the model
                // code, 1 to 4 the level labels, 5 the size label, 6 the brand name used as
                // supplier, 7 the model label and 8 the criterion label. Column 9 is the quantity
                // sold, 10 the stock, 11 the discounted quantity, 12 the size order (used only for
                // sorting), and 13 the highest code for that criterion and size, or an empty
                // string.
                SbSQL.Append("SELECT ");
                SbSQL.Append("m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle, COALESCE(lt.libelle, ''), f.nom, m.libelle, c.libelle, SUM(d.qt_vte), ");
                // Stock is summed over every article with the row's criterion and size in the
                // selected stores, whether or not it sold; this correlated subquery is why
                // a.no_critmod and a.no_libtaille are in the GROUP BY.
                SbSQL.AppendFormat("(SElECT SUM(a1.stock) FROM article AS a1 WHERE a1.no_critmod = a.no_critmod AND a1.no_magasin IN({0}) AND a1.no_libtaille = a.no_libtaille), ",
                    RepCommon.StringSQL.GenerationIN(Mags));
                // A detail line counts as discounted when the absolute value of quantity times
                // unit price exceeds the absolute line total. For example, 2 × 10.00 = 20.00
                // against a total of 15.00 adds 2 to the sum, while a full-price line adds 0.
                SbSQL.Append("SUM(CASE WHEN ABS(d.qt_vte * d.pv) > ABS(d.pvt) THEN d.qt_vte ELSE 0 END), COALESCE(lt.ordre, 0), COALESCE((SELECT MAX(co.code) FROM critcode AS cc LEFT JOIN code AS co ON(co.no_code = cc.no_code) WHERE cc.no_critmod = a.no_critmod AND a.no_libtaille = cc.no_libtaille),  '')"); 
                SbSQL.Append("FROM detvte AS d ");	
                SbSQL.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
                SbSQL.Append("LEFT JOIN entvte AS e ON(l.no_entvte = e.no_entvte) ");
                SbSQL.Append("LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) ");
                SbSQL.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
                SbSQL.Append("LEFT JOIN marque AS f ON(m.no_marque = f.no_marque) ");
                SbSQL.Append("LEFT JOIN article AS a ON(a.no_article = d.no_article) ");
                SbSQL.Append("LEFT JOIN libtaille AS lt ON(a.no_libtaille = lt.no_libtaille) ");
                SbSQL.Append("LEFT JOIN niveau1 AS n1 ON(c.no_niveau1 = n1.no_niveau1) ");
                SbSQL.Append("LEFT JOIN niveau2 AS n2 ON(c.no_niveau2 = n2.no_niveau2) ");
                SbSQL.Append("LEFT JOIN niveau3 AS n3 ON(c.no_niveau3 = n3.no_niveau3) ");
                SbSQL.Append("LEFT JOIN niveau4 AS n4 ON(c.no_niveau4 = n4.no_niveau4) ");
                // Only detail lines that have both a code and a criterion are counted.
                SbSQL.Append("WHERE d.code IS not null AND d.no_critmod IS not null ");
                // Both date bounds are inclusive.
                SbSQL.AppendFormat("AND e.date_vte >= '{0}' AND e.date_vte <= '{1}' ", RepCommon.StringSQL.FormatSQLDate(DateDeb), RepCommon.StringSQL.FormatSQLDate(DateFin));
                if (!AllCaisse)
                {
                    SbSQL.AppendFormat("AND e.caisse >= {0} AND e.caisse <= {1} ", CaisseDeb, CaisseFin);
                }
                // Both time bounds are inclusive; when the start is later than the end, no row
                // meets both conditions.
                if (FiltreH)
                {
                    SbSQL.AppendFormat("AND to_char(d.heure, 'HH24:MI:SS') >= '{0}' AND to_char(d.heure, 'HH24:MI:SS') <= '{1}' ", RepCommon.StringSQL.FormatSQLTime(HeureDeb), RepCommon.StringSQL.FormatSQLTime(HeureFin));
                }
                // Filters on the debit number of the sale line, with both bounds inclusive.
                if (FiltreD)
                {
                    SbSQL.AppendFormat("AND l.n_debit >= {0} AND l.n_debit <= {1} ", CodeDeb, CodeFin);
                }
                SbSQL.AppendFormat("AND e.no_magasin IN({0}) ", RepCommon.StringSQL.GenerationIN(Mags));
                SbSQL.Append("GROUP BY m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle, COALESCE(lt.libelle, ''), f.nom, m.libelle, c.libelle, COALESCE(lt.ordre, 0), a.no_critmod, a.no_libtaille ");
                // Sorting by brand first, then by model and levels, lets the print loop detect
                // supplier and model breaks by comparing each row with the previous one only; size
                // order then sorts the sizes within a model.
                SbSQL.Append("ORDER BY f.nom, m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle, COALESCE(lt.ordre, 0) ");
                SQLDirectReader sqlreader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, SbSQL.ToString());
                sqlreader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
                sqlreader.Execute(Source);
                List<_Info> lListeInfo = (List<_Info>)((object[])sqlreader.ContextReturnDatas)[0];
                
                //Tri de la liste des magasins
                List<string> LibellesMagasin = new List<string>(LibelleMags.Values);
                // Store labels are printed in the order given by string.CompareTo, which is a
                // culture-sensitive comparison.
                LibellesMagasin.Sort(new Comparison<string>(_ComparisonString));
                
                //Impression
                Command(InitPrint);
                CommandCodePage();
                Command(SelectTicket);
                Command(FontBNormal);
                if (ParamIDirect.OptionIDirect.Economique)
                {
                    Command(SautLigne);
                }
                WriteLn(LoadPack.StringFormat("Edition des modèles du {0:d} au {1:d}", DateDeb, DateFin));
                WriteLn(LoadPack.Translate("Magasin(s)"));
                foreach (string Libelle in LibellesMagasin)
                {
                    WriteDecaleZB(Libelle);
                }
                if (AllCaisse)
                {
                    WriteLn(LoadPack.Translate("Toutes les caisses existantes"));
                }
                else
                {
                    WriteLn(LoadPack.StringFormat("Caisse {0} a la caisse {1}", CaisseDeb, CaisseFin));
                }
                
                //Edition
                string oldCodeModele = null;
                // Every previous value starts as null, while rows hold strings read by GetString,
                // so the first row always prints both the supplier banner and the model heading.
                string oldFourn = null;
                string oldNiveau1 = null;
                string oldNiveau2 = null;
                string oldNiveau3 = null;
                string oldNiveau4 = null;
                int totalStock = 0;
                int totalVente = 0;
                int totalSolde = 0;
                foreach (_Info Info in lListeInfo)
                {
                    // The supplier banner is a rule, the name centered and upper-cased in bold
                    // font A, and another rule.
                    if (oldFourn != Info.Fournisseur)
                    {
                        Command(FontBNormal); // Lettres en B
                        SeparateurZB();
                        Command(FontAGras);
                        WriteCentreA(Info.Fournisseur.ToUpper());
                        Command(FontBNormal); // Lettres en B
                        SeparateurZB();
                    }
                    // The model heading is printed again whenever the model code, any level or the
                    // supplier changes, so a model that continues under a new supplier gets its
                    // heading again.
                    if (oldCodeModele != Info.Code_Modele || oldNiveau1 != Info.Niveau1 || oldNiveau2 != Info.Niveau2 || oldNiveau3 != Info.Niveau3 || oldNiveau4 != Info.Niveau4 || oldFourn != Info.Fournisseur)
                    {
                        Command(FontBGras);
                        WriteMaxB(TemplateObjet.API.FormatString.SansChaineVide(
                            Info.Code_Modele.ToUpper(),
                            TemplateObjet.API.FormatString.Style(Info.Niveau1),
                            TemplateObjet.API.FormatString.Style(Info.Niveau2),
                            TemplateObjet.API.FormatString.Style(Info.Niveau3),
                            TemplateObjet.API.FormatString.Style(Info.Niveau4)));
                        // With EditLibelle, the model (LM) and criterion (LC) labels print under
                        // the heading, each only when it is not empty.
                        if (EditLibelle)
                        {
                            Command(FontANormal);
                            if (Info.LibelleModele != "")
                            {
                                WriteMaxB(LoadPack.StringFormat("LM : {0}", TemplateObjet.API.FormatString.Style(Info.LibelleModele)));
                            }
                            if (Info.LibelleCritere != "")
                            {
                                WriteMaxB(LoadPack.StringFormat("LC : {0}", TemplateObjet.API.FormatString.Style(Info.LibelleCritere)));
                            }
                        }
                        oldCodeModele = Info.Code_Modele;
                        oldNiveau1 = Info.Niveau1;
                        oldNiveau2 = Info.Niveau2;
                        oldNiveau3 = Info.Niveau3;
                        oldNiveau4 = Info.Niveau4;
                        Command(FontBNormal);
                    }
                    // oldFourn is updated outside the heading block, so the supplier test above
                    // fires once for each change.
                    oldFourn = Info.Fournisseur;
                    
                    totalStock = totalStock + Info.Stock;
                    totalVente = totalVente + Info.Vente;
                    totalSolde = totalSolde + Info.Solde;
                    // The article code is left-padded with zeros to 13 characters, for example
                    // "12345" becomes "0000000012345"; longer codes stay as they are.
                    WriteLigne(Info.code.Trim().PadLeft(13, '0'), Info.Taille, Info.Vente, Info.Stock, Info.Solde);
                }
                Command(FontBNormal); // Lettres en B
                SeparateurZB();
                Command(FontBGras);
                // The total line reuses WriteLigne with an empty size, so its quantities fall in
                // the same columns as the detail lines.
                WriteLigne(LoadPack.Translate("Total : "), "", totalVente, totalStock, totalSolde);
                Command(SautLigne);
                Port.OptionVente OptionVente = new OptionVente();
                // Same store choice as in the other tickets: the current ticket's store when it is
                // set, otherwise the current service's store.
                if (Ticket.TicketEpson._InfoTicket.No_Magasin == "")
                {
                    OptionVente.No_Magasin = LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin;
                }
                else
                {
                    OptionVente.No_Magasin = Ticket.TicketEpson._InfoTicket.No_Magasin;
                }
                ImpressionDirect.Ticket.TicketEpson.FinTicket(this, OptionVente);
                CutTicket();
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// One printed row: a model criterion in one size, with its sold, stocked and discounted
        /// quantities and its code. Fields default to empty strings and zero.
        /// </summary>
        private class _Info
        {
            public string Code_Modele = "";
            public string Niveau1 = "";
            public string Niveau2 = "";
            public string Niveau3 = "";
            public string Niveau4 = "";
            public string Taille = "";
            public string Fournisseur = "";
            public string LibelleModele = "";
            public string LibelleCritere = "";
            public int Vente = 0;
            public int Stock = 0;
            public int Solde = 0;
            public string code = "";
        }

        /// <summary>
        /// Builds each label with ProcedureFormatage.PMagasin from the store code, name, city and
        /// company name. The dictionary is keyed by label, so stores that produce the same label
        /// print once.
        /// </summary>
        private void readermagasin_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, string> LibelleMags = new Dictionary<string, string>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                string LibMag = ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params,
                    SqlDataResult.DataReader.GetInt32(0), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetString(2), SqlDataResult.DataReader.GetString(3));
                if (!LibelleMags.ContainsKey(LibMag))
                {
                    LibelleMags.Add(LibMag, LibMag);
                }
            }
            Reader.ContextReturnData = new object[] { LibelleMags };
        }
        /// <summary>
        /// Reads the columns by position as laid out in the select list and skips column 12, which
        /// only drives sorting. CancelCheck runs before each row is read.
        /// </summary>
        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<_Info> lListeInfo = new List<_Info>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                _Info Info = new _Info();
                Info.Code_Modele = SqlDataResult.DataReader.GetString(0);
                Info.Niveau1 = SqlDataResult.DataReader.GetString(1);
                Info.Niveau2 = SqlDataResult.DataReader.GetString(2);
                Info.Niveau3 = SqlDataResult.DataReader.GetString(3);
                Info.Niveau4 = SqlDataResult.DataReader.GetString(4);
                Info.Taille = SqlDataResult.DataReader.GetString(5);
                Info.Fournisseur = SqlDataResult.DataReader.GetString(6);
                Info.LibelleModele = SqlDataResult.DataReader.GetString(7);
                Info.LibelleCritere = SqlDataResult.DataReader.GetString(8);
                Info.Vente = (int)SqlDataResult.DataReader.GetInt32(9);
                Info.Stock = (int)SqlDataResult.DataReader.GetInt32(10);
                Info.Solde = (int)SqlDataResult.DataReader.GetInt32(11);
                //Traitement du code
                Info.code = SqlDataResult.DataReader.GetString(13);
                lListeInfo.Add(Info);
            }
            Reader.ContextReturnData = new object[] { lListeInfo };
        }

        /// <summary>
        /// Ordering used to sort the store labels; it delegates to string.CompareTo.
        /// </summary>
        private int _ComparisonString(string X, string Y)
        {
            return X.CompareTo(Y);
        }

        /// <summary>
        /// Indents by four spaces and passes the label to FormatString.PadRight with the font B
        /// width minus those four.
        /// </summary>
        public void WriteDecaleZB(string Libelle)
        {
            WriteLn(String.Format("{0}{1}", "".PadRight(4), TemplateObjet.API.FormatString.PadRight(Libelle, ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 4)));
        }
        /// <summary>
        /// Only truncates: text beyond the font B width is dropped, with no wrapping.
        /// </summary>
        private void WriteMaxB(string Libelle)
        {
            WriteLn(Libelle.Substring(0, Math.Min(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB, Libelle.Length)));
        }
        /// <summary>
        /// Centers within the font A width. For example, a width of 42 and a 10-character name give
        /// (42 − 10) / 2 = 16 leading spaces. A name longer than the width gets no indent and is
        /// cut to the width.
        /// </summary>
        public void WriteCentreA(string Libelle) 
        {
            int Espace = (ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA - Libelle.Length) / 2;
            if (Espace < 0)
            {
                Espace = 0;
            }
            WriteLn("".PadLeft(Espace) + Libelle.Substring(0, Math.Min(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA, Libelle.Length)));
        }

        /// <summary>
        /// A null code or size becomes empty. The "code size" label goes to FormatString.PadRight
        /// with 20, and each quantity goes to PadLeft with 6, giving 38 characters when those calls
        /// pad exactly; the line is then cut to the font B width. The discounted quantity uses
        /// "s####0", where s is copied literally, so 3 prints as "s3".
        /// </summary>
        private void WriteLigne(string Code, string Taille, int Vente, int Stock, int Solde)
        {
            if (Taille == null) Taille = "";
            if (Code == null) Code = "";
            string TailleLib = string.Format("{0} {1}", Code.Trim(), Taille.ToUpper());

            string Text =
                TemplateObjet.API.FormatString.PadRight(TailleLib, 20) +
                TemplateObjet.API.FormatString.PadLeft(Vente.ToString(), 6) +
                TemplateObjet.API.FormatString.PadLeft(Stock.ToString(), 6) +
                TemplateObjet.API.FormatString.PadLeft(Solde.ToString("s####0"), 6);
            WriteLn(Text.Substring(0, Math.Min(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB, Text.Length)));
        }
        /// <summary>
        /// A dashed rule as wide as a font B line.
        /// </summary>
        public void SeparateurZB()
        {
            WriteLn("".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB, '-'));
        }
    }
}
