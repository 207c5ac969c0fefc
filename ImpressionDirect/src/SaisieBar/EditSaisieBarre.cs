/*
 * Prints a barcode-entry document (inventory, reception, supplier return, transfer or price
 * change) on the ticket printer inherited from CodePos. _Print opens the port and prints the
 * heading from a header query. It then runs the line query twice, first for codes linked to a
 * model criterion and then for codes without one, and ends with the footer from
 * TicketEpson.FinTicket and a cut. genereRequete both builds the SQL and prints the document
 * title, so it must run after Open and after _Params is set. readerligne_DatasTraitment stores
 * each row's model fields in instance fields, which editeEnteteModele compares with the last
 * printed values to avoid repeated headings. Every line goes through the WriteLn override, which
 * counts lines to cut at a set count.
 */
using System;
using System.Globalization;
using System.Text;
using ImpressionDirect.Ticket;
using Port;
using Port.Params;
using RepGestionSQL;
using LienSGBDM;
using logger;
using LoadResources;
using TemplateObjet;
using TemplateObjet.API;
using JaldaNex;

namespace ImpressionDirect.SaisieBar
{
    /// <summary>
    /// Printer commands and output come from CodePos; the fields below carry state from one row to
    /// the next during a print.
    /// </summary>
    public class EditSaisieBarre : CodePos, IEditPort
    {
        /// <summary>
        /// Options of the print in progress, set first in _Print and read by genereRequete,
        /// FormatMonnaie, tri_choisi and editeEnteteModele.
        /// </summary>
        private OptionSaisieBarre _Params;
        /// <summary>
        /// Number of lines written through WriteLn, compared with SautFin to cut the ticket.
        /// </summary>
        private int _CptCut;
        /// <summary>
        /// Width in characters of each right-aligned amount and of the total quantity.
        /// </summary>
        private int TailleMontant = 8;
        /// <summary>
        /// Model code whose heading was printed last; it starts empty, so the first model with a
        /// non-empty code prints its heading.
        /// </summary>
        private string _last_codeModele = "";
        /// <summary>
        /// Labels of the current recognized row, filled by readerligne_DatasTraitment before
        /// editeEnteteModele reads them.
        /// </summary>
        private string _libmodele;
        private string _libniv1;
        private string _libniv2;
        private string _libniv3;
        private string _libniv4;
        private string _libtaille;
        private string _code_modele;
        private string _libcrit;
        private string _marque;
        private string _code_rfs;
        /// <summary>
        /// The two criterion lines built for the previous row, kept so they are printed again only
        /// when they change.
        /// </summary>
        private string[] _last_libcrit = new string[] { "", "" };

        /// <summary>
        /// Donne en paramètre l'option d'édition
        /// donnees[0] = OptionSaisieBarre
        /// </summary>
        /// <param name="Traitment"></param>
        /// <param name="donnees"></param>
        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            // Only donnees[0] is used; it must be an OptionSaisieBarre, or the cast throws.
            _Print((OptionSaisieBarre)donnees[0]);
        }

        /// <summary>
        /// Sets _Params before anything else, because every query and formatting step below reads
        /// it.
        /// </summary>
        public void _Print(OptionSaisieBarre param)
        {
            _Params = param;

            // The port is checked before Open, so a bad setup fails without opening the port.
            if (!IsPort())
            {
                throw new UEG_Exception(150994989, LoadResources.LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }
            Open();
            try
            {
                //Configuration pour l'epson
                Command(InitPrint);
                CommandCodePage();
                Command(SelectTicket);
                Command(FontBNormal);
                // Economy mode only adds one line feed before the heading.
                if (ParamIDirect.OptionIDirect.Economique)
                {
                    Command(SautLigne);
                }

                // genereRequete with mode 0 prints the bold title at once and returns the header
                // query; the handler prints date and label and puts the maj column in
                // ContextReturnData.
                SQLDirectReader Reader1 = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, genereRequete(param.TypeSaisie, 0));
                Reader1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
                Reader1.Execute(Source, param.TypeSaisie);
                // A negative maj value stops the print with a "file in use" error before any
                // detail line is printed.
                if ((int)Reader1.ContextReturnData < 0)
                {
                    throw new Exception(LoadResources.LoadPack.Translate("Impossible de continuer, le fichier est en cours d'utilisation"));
                }

                // Query mode 1 lists codes linked to a criterion and runs with context (type, 0);
                // mode 2 lists codes without one and runs with (type, 1). The handler reads the
                // second value as ModeTri, so mode 1 pairs with ModeTri 0 and mode 2 with ModeTri
                // 1.
                SQLDirectReader Reader2 = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, genereRequete(param.TypeSaisie, 1));
                Reader2.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerligne_DatasTraitment);
                Reader2.Execute(Source, param.TypeSaisie, 0);

                Reader2 = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, genereRequete(param.TypeSaisie, 2));
                Reader2.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerligne_DatasTraitment);
                Reader2.Execute(Source, param.TypeSaisie, 1);

                Command(SautLigne);

                OptionVente Option = new OptionVente();

                // The footer's store comes from the ticket info when it is set, otherwise from the
                // replicator's current service.
                if ((TicketEpson._InfoTicket.No_Magasin == ""))
                {
                    Option.No_Magasin = SGBDM.Replicateur.CurrentService.NoMagasin;
                }
                else
                {
                    Option.No_Magasin = TicketEpson._InfoTicket.No_Magasin;
                }

                //Pied de page
                TicketEpson.FinTicket(this, Option);

                //Découpe
                CutTicket();
            }
            finally
            {
                // Close sits in the finally block, so it runs also when a query fails or the kit
                // exception is thrown.
                Close();
            }
        }

        /// <summary>
        /// Échappe une valeur insérée dans une requête
        /// </summary>
        private static string EchapperSql(object valeur)
        {
            // Doubles single quotes so a value fits inside a '...' SQL literal, e.g. l'été becomes
            // l''été; Convert.ToString turns a null object into an empty string.
            return Convert.ToString(valeur).Replace("'", "''");
        }

        /// <summary>
        /// Cette méthode génère une requête
        /// </summary>
        /// <param name="typeSaisie"></param>
        /// <returns></returns>
        private string genereRequete(TypeSaisie typeSaisie, int mode)
        {
            // Mode 0 prints the title and returns the header query; modes 1 and 2 return the line
            // query for recognized and unrecognized codes; any other mode, or a type with no case,
            // gives an empty string.
            string requete = string.Empty;

            if (mode == 0)
            {
                requete = "";
                // The title is written in bold, and FontBNormal is restored before returning so
                // the header rows print in the normal font.
                Command(FontAGras);
                // Every header query selects date, libelle and maj in that order, matching the
                // positions read by reader_DatasTraitment.
                switch (typeSaisie)
                {
                    case TypeSaisie.Inventaire:
                        {
                            // Edition Inventaire
                            this.WriteLn(LoadResources.LoadPack.Translate("Inventaire"));
                            // Requête sur entete inventaire barre
                            requete = string.Format("SELECT date, libelle, maj FROM entinvbar WHERE no_entinvbar = '{0}'"
                                , EchapperSql(_Params.No_Entete));
                            break;
                        }
                    case TypeSaisie.Reception:
                        {
                            // Edition réception
                            this.WriteLn(LoadResources.LoadPack.Translate("Réception"));
                            // Requête sur entete réception barre
                            requete = string.Format("SELECT date, libelle, maj FROM entrecbar WHERE no_entrecbar = '{0}'"
                                , EchapperSql(_Params.No_Entete));
                            break;
                        }
                    case TypeSaisie.RetourFournisseur:
                        {
                            // Edition Retour Fournisseur
                            this.WriteLn(LoadResources.LoadPack.Translate("Retour Fournisseur"));
                            // Requête sur entete retour fournisseur barre
                            requete = string.Format("SELECT date, libelle, maj FROM entmvtbar WHERE no_entmvtbar = '{0}'"
                                , EchapperSql(_Params.No_Entete));
                            break;
                        }
                    case TypeSaisie.Transfert:
                        {
                            // Edition transfert
                            this.WriteLn(LoadResources.LoadPack.Translate("Transfert"));
                            // Requête sur entete transfert barre
                            requete = string.Format("SELECT date, libelle, maj FROM enttrabar WHERE no_enttrabar = '{0}'"
                                , EchapperSql(_Params.No_Entete));
                            break;
                        }
                    case TypeSaisie.ChangementDePrix:
                        {
                            // Edition changement de prix
                            this.WriteLn(LoadResources.LoadPack.Translate("Changement de prix"));
                            // Requête sur entete changement de prix barre
                            requete = string.Format("SELECT date, libelle, maj FROM entprixbar WHERE no_entprixbar = '{0}'"
                                , EchapperSql(_Params.No_Entete));
                            break;
                        }
                }
                Command(FontBNormal);
                return requete;
            }
            else if (mode == 1 || mode == 2)
            {
                //requête concernant les lignes (type de document dépendant)
                string requeteDeBase = "";
                string requeteCritere = "";
                string type_saisie = "";
                string jointure = "";
                string whereKit = "";
                string triCritere = "";

                // Mode 1 keeps codes that have a criterion row and puts ten label columns in front
                // of the code; mode 2 keeps codes without one and selects only code, quantity and
                // type flag, read at positions 0, 1 and 2.
                if (mode == 1)
                {
                    //Codes reconnus
                    whereKit = "(Critcode.No_Code IS NOT NULL)";
                    // The list ends with a comma so it can be placed directly before c.code in the
                    // SELECT.
                    type_saisie = "modele.libelle, niveau1.libelle, niveau2.libelle, niveau3.libelle, niveau4.libelle, libtaille.libelle, modele.code_modele, critmod.libelle, marque.nom, sous_famille.code_rfs,";
                    jointure = "LEFT JOIN Critcode ON (Critcode.No_Code = Code.No_Code)"
                        + " LEFT JOIN libtaille ON (Critcode.No_libtaille = libtaille.No_libtaille)"
                        + " LEFT JOIN critmod ON (critcode.no_critmod = critmod.no_critmod)"
                        + " LEFT JOIN modele ON (Critmod.No_modele = Modele.No_modele)"
                        + " LEFT JOIN niveau1 ON (Critmod.No_niveau1 = Niveau1.No_niveau1)"
                        + " LEFT JOIN niveau2 ON (Critmod.No_Niveau2 = Niveau2.No_niveau2)"
                        + " LEFT JOIN niveau3 ON (Critmod.No_Niveau3 = Niveau3.No_niveau3)"
                        + " LEFT JOIN niveau4 ON (critmod.No_niveau4 = niveau4.no_niveau4)"
                        + " LEFT JOIN marque ON (modele.no_marque = marque.no_marque)"
                        + " LEFT JOIN sous_famille ON (sous_famille.no_sous_famille = modele.no_sous_famille)";
                    // Every selected label must also be grouped, so triCritere repeats the list in
                    // GROUP BY and adds libtaille.ordre for the later ORDER BY: ", modele.libelle,
                    // …, sous_famille.code_rfs,libtaille.ordre".
                    triCritere = ", " + type_saisie + "libtaille.ordre";
                }
                else
                {
                    //Codes non reconnus
                    whereKit = "(Critcode.No_Code IS NULL)";
                    type_saisie = "";
                    jointure = "LEFT JOIN Critcode ON (Critcode.No_Code = Code.No_Code) ";
                    triCritere = "";
                }
                // Selected as a boolean right after the quantity: column 12 in mode 1 and column 2
                // in mode 2; a true value in mode 1 sets Kit in readerligne_DatasTraitment.
                string Type = "(code.type = " + 10.ToString() + ")";

                // Each case selects labels, code, summed quantity and the type flag, then the
                // extras its line needs: pa and pv for reception, departure and arrival store
                // codes for transfer, and pv for price change, which selects a constant 0 as
                // quantity. Only rows with quarantaine = 0 are kept.
                switch (typeSaisie)
                {
                    case TypeSaisie.Inventaire:
                        {
                            //requête inventaire barre
                            requeteDeBase = "SELECT " + type_saisie + "c.code, SUM(c.qte_d), " + Type;
                            requeteDeBase += "FROM invcode AS c LEFT JOIN code ON (c.code = code.code) " + jointure;
                            requeteDeBase += string.Format(" WHERE " + whereKit + " AND c.no_entinvbar = '{0}' AND c.quarantaine = 0", EchapperSql(_Params.No_Entete))
                                + " GROUP BY c.code," + Type + triCritere;
                            break;
                        }
                    case TypeSaisie.Reception:
                        {
                            //requête réception barre
                            requeteDeBase = "SELECT " + type_saisie + "c.code, SUM(c.qte_d), " + Type + ", pa, pv ";
                            requeteDeBase += "FROM reccode AS c LEFT JOIN code ON (c.code = code.code) " + jointure;
                            requeteDeBase += string.Format("WHERE " + whereKit + " AND c.no_entrecbar = '{0}' AND c.quarantaine = 0 ", EchapperSql(_Params.No_Entete));
                            requeteDeBase += " GROUP BY c.code, pa, pv," + Type + triCritere;
                            break;
                        }
                    case TypeSaisie.RetourFournisseur:
                        {
                            //requête retour fournisseur barre
                            requeteDeBase = "SELECT " + type_saisie + "c.code, SUM(c.qte_d), " + Type + " FROM mvtcode AS c LEFT JOIN code ON (c.code = code.code) " + jointure;
                            requeteDeBase += string.Format(" WHERE " + whereKit + " AND c.no_entmvtbar = '{0}' AND c.quarantaine = 0 ", EchapperSql(_Params.No_Entete));
                            requeteDeBase += " GROUP BY c.code," + Type + triCritere;
                            break;
                        }
                    case TypeSaisie.Transfert:
                        {
                            //requête transfert barre
                            requeteDeBase = "SELECT " + type_saisie + "c.code, SUM(c.qte_d), " + Type + ", magd.code_magasin, magc.code_magasin ";
                            requeteDeBase += "FROM tracode AS c LEFT JOIN code ON (c.code = code.code) LEFT JOIN magasin AS magd ON(magd.no_magasin = c.no_magasinD) LEFT JOIN magasin AS magc ON(magc.no_magasin = c.no_magasinC) " + jointure;
                            requeteDeBase += string.Format("WHERE " + whereKit + " AND c.no_enttrabar = '{0}' AND c.quarantaine = 0 ", EchapperSql(_Params.No_Entete));
                            requeteDeBase += " GROUP BY c.code, magd.code_magasin, magc.code_magasin," + Type + triCritere;
                            break;
                        }
                    case TypeSaisie.ChangementDePrix:
                        {
                            //requête change prix barre
                            requeteDeBase = "SELECT " + type_saisie + "c.code, 0, " + Type + ", c.pv FROM prixcode AS c LEFT JOIN code ON (c.code = code.code) " + jointure;
                            requeteDeBase += string.Format("WHERE " + whereKit + " AND c.no_entprixbar = '{0}' AND c.quarantaine = 0", EchapperSql(_Params.No_Entete));
                            requeteDeBase += " GROUP BY c.code, c.pv," + Type + triCritere;
                            break;
                        }
                }
                // Recognized codes follow the user's sort from tri_choisi; unrecognized codes are
                // sorted by code.
                if (mode == 1)
                {
                    requeteCritere = requeteDeBase + " " + tri_choisi();
                }
                else
                {
                    requeteCritere = requeteDeBase + " ORDER BY c.code";
                }
                return requeteCritere;
            }
            return "";
        }

        /// <summary>
        /// Formats an amount as currency with the user's number of decimals. It works on a copy of
        /// the culture's format so the shared one is not changed, then strips normal and
        /// non-breaking spaces: a culture writing "1 234,50 €" gives "1234,50€".
        /// </summary>
        private string FormatMonnaie(decimal Value)
        {
            NumberFormatInfo NumberFormat = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();

            NumberFormat.CurrencyDecimalDigits = _Params.UserParam.Comportement.TailleDecimal;
            string Req = string.Format(NumberFormat, "{0:C}", Value);
            return Req.Replace('\x00A0'.ToString(), "").Replace(" ", "").Trim();
        }

        /// <summary>
        /// Prints the lines of one query run. ContextDatas holds (type, ModeTri) from Execute:
        /// ModeTri 0 reads the long layout with labels and ModeTri 1 the short one. The run ends
        /// with the total quantity, and throws after that total when a recognized row had the type
        /// flag set.
        /// </summary>
        private void readerligne_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            TypeSaisie type = (TypeSaisie)((object[])Reader.ContextDatas)[0];
            int ModeTri = (int)((object[])Reader.ContextDatas)[1];
            int TotalQte = 0;
            // Cleared on the first row read in either mode, but only ModeTri 1 prints the
            // "unrecognized codes" heading, so that heading appears only when such a row exists.
            bool CodeNonReconnu = true;
            bool Kit = false;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                string Code;
                int qte;
                int NbrCol;

                if (ModeTri == 0)
                {
                    // Columns 0-9 are the labels in the order of type_saisie, 10 the code, 11 the
                    // summed quantity and 12 the type flag.
                    _libmodele = SqlDataResult.DataReader.GetString(0);
                    _libniv1 = SqlDataResult.DataReader.GetString(1);
                    _libniv2 = SqlDataResult.DataReader.GetString(2);
                    _libniv3 = SqlDataResult.DataReader.GetString(3);
                    _libniv4 = SqlDataResult.DataReader.GetString(4);
                    _libtaille = SqlDataResult.DataReader.GetString(5).ToUpper();
                    _code_modele = SqlDataResult.DataReader.GetString(6);
                    _libcrit = SqlDataResult.DataReader.GetString(7);
                    _marque = SqlDataResult.DataReader.GetString(8);
                    _code_rfs = SqlDataResult.DataReader.GetString(9);
                    Code = SqlDataResult.DataReader.GetString(10).Trim();
                    qte = SqlDataResult.DataReader.GetInt32(11);

                    // A flagged row is neither printed nor counted; Kit is raised and the
                    // exception is thrown after the loop and the total.
                    if (SqlDataResult.DataReader.GetBoolean(12))
                    {
                        Kit = true;
                        continue;
                    }

                    // The type's extra columns start at 13 here and at 3 in the short layout; a
                    // reception reads pa at NbrCol and pv at NbrCol + 1.
                    NbrCol = 13;
                }
                else
                {
                    Code = SqlDataResult.DataReader.GetString(0).Trim();
                    qte = SqlDataResult.DataReader.GetInt32(1);
                    // Unrecognized rows carry no size, so the size part of the printed line stays
                    // empty.
                    _libtaille = "";
                    NbrCol = 3;
                }

                if (CodeNonReconnu)
                {
                    CodeNonReconnu = false;
                    if (ModeTri == 1)
                    {
                        Command(SautLigne);
                        Command(FontAGras);
                        WriteLn(LoadResources.LoadPack.Translate("Code(s) non reconnu(s) :"));
                        Command(FontBNormal);
                    }
                }

                // In ModeTri 0 every type prints the model heading first, then one line with code
                // and size on the left and a value on the right.
                switch (type)
                {
                    case TypeSaisie.RetourFournisseur:
                        {
                            if (ModeTri == 0)
                            {
                                editeEnteteModele();
                            }
                            string Nom = "    " + Code + "    " + _libtaille;
                            _WriteLigne(Nom, qte.ToString());
                            break;
                        }
                    case TypeSaisie.Inventaire:
                        {
                            if (ModeTri == 0)
                            {
                                editeEnteteModele();
                            }
                            string Nom = "    " + Code + "    " + _libtaille;
                            _WriteLigne(Nom, qte.ToString());
                            break;
                        }
                    case TypeSaisie.Reception:
                        {
                            // pa is shown only when it is non-zero and the user holds PaFicheST;
                            // pv is shown only when it is non-zero. Empty amounts still take
                            // TailleMontant columns, so prices stay aligned.
                            decimal pa = SqlDataResult.DataReader.GetDecimal(NbrCol);
                            decimal pv = SqlDataResult.DataReader.GetDecimal(NbrCol + 1);
                            string NewPa;
                            string NewPv;

                            if ((pa != 0) && (_Params.UserRights.ContainsAll(new CSTRights[] { CSTRights.PaFicheST })))
                            {
                                NewPa = this.FormatMonnaie(pa);
                            }
                            else
                            {
                                NewPa = "";
                            }

                            if (pv != 0)
                            {
                                NewPv = this.FormatMonnaie(pv);
                            }
                            else
                            {
                                NewPv = "";
                            }

                            if (ModeTri == 0)
                            {
                                editeEnteteModele();
                            }

                            // E.g. code 123, size M, pa "12,50€" and pv "25,00€" give "    123
                            // M      12,50€      25,00€", each amount padded to 8 characters.
                            string Nom = "    " + Code + "    " + _libtaille + "    " + NewPa.PadLeft(TailleMontant, ' ') + "    " + NewPv.PadLeft(TailleMontant, ' ');
                            _WriteLigne(Nom, qte.ToString());
                            break;
                        }
                    case TypeSaisie.Transfert:
                        {
                            if (ModeTri == 0)
                            {
                                editeEnteteModele();
                            }
                            int md = SqlDataResult.DataReader.GetInt32(NbrCol);
                            int mc = SqlDataResult.DataReader.GetInt32(NbrCol + 1);
                            // Store codes are read as integers and printed on three digits: 7 and
                            // 12 give "    007 -> 012".
                            string Nom = "    " + Code + "    " + _libtaille + string.Format("    {0:D3} -> {1:D3}", md, mc);
                            _WriteLigne(Nom, qte.ToString());
                            break;
                        }
                    case TypeSaisie.ChangementDePrix:
                        {
                            // The selling price is read as a decimal amount.
                            decimal pv = SqlDataResult.DataReader.GetDecimal(NbrCol);
                            if (ModeTri == 0)
                            {
                                editeEnteteModele();
                            }
                            // The right column shows the new price instead of a quantity; the
                            // query's quantity is the constant 0, and no total is printed for this
                            // type.
                            string Nom = "    " + Code + "    " + _libtaille;
                            _WriteLigne(Nom, this.FormatMonnaie(pv));
                            break;
                        }
                    default:
                        break;
                }
                TotalQte += Convert.ToInt32(qte);
            }
            if (type != TypeSaisie.ChangementDePrix)
            {
                // The recognized section always ends with a total, even when it is 0; the
                // unrecognized section gets one only when its quantities add up to something other
                // than 0.
                if ((TotalQte != 0) || (ModeTri == 0))
                {
                    Command(SautLigne);
                    // The label is padded to PoliceB - TailleMontant - 1 and the number to
                    // TailleMontant, so with the space between them the line is PoliceB wide; e.g.
                    // PoliceB 42 gives 33 + 1 + 8.
                    this.WriteLn(string.Format("{0} {1}", FormatString.PadRight(LoadResources.LoadPack.Translate("Quantité totale"), ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - TailleMontant - 1), FormatString.PadLeft(TotalQte.ToString(), TailleMontant)));
                }
            }
            if (Kit)
            {
                throw new UEG_Exception(0x3000008, new object[0]);
            }
        }

        private void _WriteLigne(string Donnee, string Number)
        {
            // The text fills PoliceB - 10 characters and the value is right-aligned in the last
            // 10, e.g. 32 + 10 for PoliceB 42; PadRight never shortens, so a longer text pushes
            // the value to the right.
            this.WriteLn(Donnee.PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - 10, ' ') + Number.PadLeft(10, ' '));
        }

        private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Only the first header row is used: it prints the date in short format and the styled
            // label, then hands maj back through ContextReturnData for _Print to check.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                //Date
                this.WriteLn(string.Format("{0:d}"
                    , SqlDataResult.DataReader.GetDateTime(0)
                    ));

                //Titre - style
                this.WriteLn(string.Format("{0}"
                    , FormatString.Style(SqlDataResult.DataReader.GetString(1))
                    ));
                Reader.ContextReturnData = SqlDataResult.DataReader.GetInt32(2);
                break;
            }
        }

        //Méthode pour choisir le tri
        private string tri_choisi()
        {
            // The main key comes from TriCriteres, and each main key ends with model code and size
            // order; AffichageCriteres then appends the criterion and level labels. E.g.
            // ModeTriMarque with ModeAffichageLibelleCritere gives "ORDER BY marque.nom,
            // modele.code_modele, libtaille.ordre, critmod.libelle".
            string tri = "";
            switch (_Params.OptionsEdition.TriCriteres)
            {
                //Tri fiche modèle
                case ModesTriAffichageCritere.ModeTriTypeFamille:
                    tri = "ORDER BY modele.code_modele, libtaille.ordre";
                    break;
                //Tri marque
                case ModesTriAffichageCritere.ModeTriMarque:
                    tri = "ORDER BY marque.nom, modele.code_modele, libtaille.ordre";
                    break;
                //Tri rayons
                case ModesTriAffichageCritere.ModeTriRayon:
                    tri = "ORDER BY sous_famille.code_rfs, modele.code_modele, libtaille.ordre";
                    break;
            }
            switch (_Params.OptionsEdition.AffichageCriteres)
            {
                //Affichage de tous les critères
                case ModesAffichageCritere.ModeAffichageTousLesCriteres:
                    tri += ", critmod.libelle, niveau1.libelle, niveau2.libelle, niveau3.libelle, niveau4.libelle";
                    break;
                //Affichage critère du code barre choisit
                case ModesAffichageCritere.ModeAffichageCritereCodeBarre:
                    tri += ", critmod.libelle, niveau1.libelle, niveau2.libelle, niveau3.libelle, niveau4.libelle";
                    break;
                //Affichage libellé du critère
                case ModesAffichageCritere.ModeAffichageLibelleCritere:
                    tri += ", critmod.libelle";
                    break;
                //Affichage niveaux du critère
                case ModesAffichageCritere.ModeAffichageNiveau:
                    tri += ", niveau1.libelle, niveau2.libelle, niveau3.libelle, niveau4.libelle";
                    break;
            }
            return tri;
        }

        /// <summary>
        /// Prints the heading lines above a recognized code: the model code and label when the
        /// model changes, then the criterion lines chosen by AffichageCriteres when they differ
        /// from the previous row's.
        /// </summary>
        private void editeEnteteModele()
        {
            if (_code_modele != _last_codeModele)
            {
                if (_Params.OptionsEdition.AfficherCodeModele)
                {
                    this.WriteLn(_code_modele.ToUpper());
                }
                if ((_libmodele != string.Empty) && _Params.OptionsEdition.AfficherLibelleModele)
                {
                    this.WriteLn("  " + FormatString.Style(_libmodele));
                }
            }
            string libNiveau = FormatString.SansChaineVide(new string[] { FormatString.Style(_libniv1), FormatString.Style(_libniv2), FormatString.Style(_libniv3), FormatString.Style(_libniv4) });
            string[] newList = new string[] { "", "" };

            // Barcode mode prints the criterion label, or the levels when there is no label; label
            // and level modes fill slot 0; all-criteria mode may fill both slots; the
            // ModeTriTypeFamille value prints none, and any other value throws.
            switch (_Params.OptionsEdition.AffichageCriteres)
            {
                case ModesAffichageCritere.ModeAffichageCritereCodeBarre:
                    if (_libcrit != string.Empty)
                    {
                        newList[0] = "  " + FormatString.Style(_libcrit);
                    }
                    else if (libNiveau != string.Empty)
                    {
                        newList[1] = "  " + libNiveau;
                    }
                    break;
                case ModesAffichageCritere.ModeAffichageLibelleCritere:
                    if (_libcrit != string.Empty)
                    {
                        newList[0] = "  " + FormatString.Style(_libcrit);
                    }
                    break;
                case ModesAffichageCritere.ModeAffichageNiveau:
                    if (libNiveau != string.Empty)
                    {
                        newList[0] = "  " + libNiveau;
                    }
                    break;
                case ModesAffichageCritere.ModeAffichageTousLesCriteres:
                    if (_libcrit != string.Empty)
                    {
                        newList[0] = "  " + FormatString.Style(_libcrit);
                    }
                    if (libNiveau != string.Empty)
                    {
                        newList[1] = "  " + libNiveau;
                    }
                    break;
                case ModesAffichageCritere.ModeTriTypeFamille:
                    break;
                default:
                    throw new NotSupportedException(LoadResources.LoadPack.StringFormat("L'impression des codes barres ne gère pas l'option «{0}»", _Params.OptionsEdition.AffichageCriteres));
            }

            // Lines are printed again only when one of the two slots differs from the previous
            // row's, so codes sharing a criterion share one heading. Entries already start with
            // two spaces and WriteLn adds two more, indenting criteria by four, below the model
            // label's two.
            if ((newList[0] != _last_libcrit[0]) || (newList[1] != _last_libcrit[1]))
            {
                foreach (string Critere in newList)
                {
                    if (Critere != string.Empty)
                    {
                        this.WriteLn("  " + Critere);
                    }
                }
            }
            // Stored even when nothing was printed, so the next row is compared with this row's
            // lines.
            _last_libcrit = newList;

            _last_codeModele = _code_modele;
        }

        /// <summary>
        /// Sous methode pour écrire une ligne de séparation
        /// </summary>
        public void SeparateurZB()
        {
            // A full-width row of dashes, PoliceB characters long.
            this.WriteLn("".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB, '-'));
        }

        /// <summary>
        /// Surcharge de la méthode WriteLn de la classe
        /// </summary>
        /// <param name="donnne"></param>
        public override void WriteLn(string donnne)
        {
            // Counts every line written; when the count equals SautFin the ticket is cut before
            // this line is written. _CptCut only ever increases, so this cut happens at most once
            // per instance.
            this._CptCut++;
            if (ParamIDirect.OptionIDirect.InformationEpson.SautFin == this._CptCut)
            {
                this.CutTicket();
            }
            base.WriteLn(donnne);
        }
    }
}
