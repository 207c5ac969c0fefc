/*
 * Prints customer loyalty labels for a set of card numbers, either through the CarteFidelite
 * printer or as Eltron commands written to the port. _Print queries one row per member and card,
 * and readart_DatasTraitment turns the rows into InfoClient records. The user parameter
 * "cf-peeble-use-printer" chooses the output path. On the port path, each customer gets one
 * command block that prints Qte copies, followed by a pause for each copy, and the label layout
 * depends on the configured type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Port;
using System.Threading;
using TemplateObjet;
using LoadResources;
using RepGestionSQL;
using EditionsSpec.RawPrinting;
using System.Drawing.Printing;

namespace ImpressionDirect.Eltron
{
    public class EltronCli : CodePos, IEditPort
    {
        public EltronCli()
        {
            AttentAfficheur = false;
        }

        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            this._Print(Traitment, (OptionClients)donnees[0]);
        }
        private void _Print(ProgressTraitment Traitment, OptionClients OptionClients)
        {
            //Récupération des clients
            StringBuilder SbSQL = new StringBuilder();
            // A card with no code gets '9999999999999' through COALESCE, and MIN keeps the lowest
            // code in each group; the reader drops any group whose value is still that marker.
            SbSQL.Append("SELECT MIN(COALESCE(co.code, '9999999999999')), m.ident, m.nom, m.prenom, ma.nom, c.date_validite ");
            SbSQL.Append("FROM carte AS c ");
            SbSQL.Append("LEFT JOIN codecarte AS cc ON(c.no_carte = cc.no_carte) ");
            SbSQL.Append("LEFT JOIN code AS co ON(co.no_code = cc.no_code) ");
            SbSQL.Append("LEFT JOIN membre AS m ON(c.no_membre = m.no_membre) ");
            SbSQL.Append("LEFT JOIN familleclient AS f ON(f.no_familleclient = m.no_familleclient) ");
            SbSQL.Append("LEFT JOIN magasin AS ma ON(f.no_magasin = ma.no_magasin) ");
            SbSQL.Append("LEFT JOIN adresses AS ad ON(ad.no_adresses = f.no_adresses) ");
            // IN_No_Carte is placed as-is between the parentheses, so it must already be a
            // comma-separated list.
            SbSQL.AppendFormat("WHERE c.no_carte IN({0}) ", OptionClients.IN_No_Carte);
            SbSQL.Append("GROUP BY m.ident, m.nom, m.prenom, ma.nom, c.date_validite ");
            // With TrieCodePostal, customers sort by the lowest postal code of their family
            // address, then by name and first name.
            if (OptionClients.TrieCodePostal)
            {
                SbSQL.Append("order BY MIN(ad.code_postal), m.nom, m.prenom ");
            }
            else
            {
                SbSQL.Append("order BY m.nom, m.prenom ");
            }
            SQLDirectReader sqlreader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, SbSQL.ToString());
            sqlreader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readart_DatasTraitment);
            sqlreader.Execute(Traitment);
            // Here ContextReturnData holds the list itself, not an object array.
            List<InfoClient> ListeClientsAEditer = (List<InfoClient>)sqlreader.ContextReturnData;
            // Each customer is added Qte times, so two customers with Qte 3 give six entries, all
            // printed in one call; the port is not opened on this path.
            if (Parametre.CurrentUser.Params.GetBool("cf-peeble-use-printer"))
            {
                CarteFidelite CarteFidelite = new CarteFidelite(Parametre.CurrentUser.Params);
                List<CarteFidelite.Data> Data = new List<CarteFidelite.Data>();
                foreach (InfoClient InfoClient in ListeClientsAEditer)
                {
                    for (int i = 0; i < OptionClients.Qte; i++)
                    {
                        Data.Add(new CarteFidelite.Data(InfoClient.Ident, InfoClient.Nom, InfoClient.Prenom, InfoClient.CodeBarres, InfoClient.DateValidite));
                    }
                }
                CarteFidelite.SetData(Data.ToArray());
                CarteFidelite.Print();
            }
            else
            {
                if (!IsPort())
                {
                    throw new logger.UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
                }
                Open();
                try
                {
                    foreach (InfoClient InfoClient in ListeClientsAEditer)
                    {
                        // Qte is copied into each record because the P command in the layout
                        // prints all copies from a single block.
                        InfoClient.Qte = OptionClients.Qte;
                        this._PrintInfoClient(InfoClient);
                        // This loop only waits: it sleeps EltronDelayCli milliseconds per copy, so
                        // the pause grows with the number of copies, and it checks for
                        // cancellation before each wait.
                        for (int i = 0; i < OptionClients.Qte; i++)
                        {
                            Traitment.CancelCheck();
                            Thread.Sleep(ParamIDirect.OptionIDirect.EltronDelayCli);
                        }
                    }
                }
                finally
                {
                    Close();
                }
            }
        }
        /// <summary>
        /// Columns 1 to 5 are read only when they are not null, and the name and first name are
        /// read under the same test as the ident. A missing member, store or validity date leaves
        /// the InfoClient defaults in place.
        /// </summary>
        private void readart_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<InfoClient> ListeClientsAEditer = new List<InfoClient>();

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                InfoClient InfoClientSelect = new InfoClient();
                InfoClientSelect.CodeBarres = SqlDataResult.DataReader.GetString(0);
                if (InfoClientSelect.CodeBarres != "9999999999999")
                {
                    if (!SqlDataResult.DataReader.IsDBNull(1))
                    {
                        InfoClientSelect.Ident = SqlDataResult.DataReader.GetString(1);
                        InfoClientSelect.Nom = SqlDataResult.DataReader.GetString(2);
                        InfoClientSelect.Prenom = SqlDataResult.DataReader.GetString(3);
                    }
                    if (!SqlDataResult.DataReader.IsDBNull(4))
                    {
                        InfoClientSelect.NomMagasin = SqlDataResult.DataReader.GetString(4);
                    }
                    if (!SqlDataResult.DataReader.IsDBNull(5))
                    {
                        InfoClientSelect.DateValidite = SqlDataResult.DataReader.GetDateTime(5);
                    }
                    ListeClientsAEditer.Add(InfoClientSelect);
                }
            }
            Reader.ContextReturnData = ListeClientsAEditer;
        }

        /// <summary>
        /// Any type other than 1 or 2 sends nothing for that customer, though the caller's pause
        /// loop still runs.
        /// </summary>
        private void _PrintInfoClient(InfoClient InfoClient)
        {
            switch (ParamIDirect.OptionIDirect.EltronTypeCli)
            {
                case 1:
                    this._Type1(InfoClient);
                    break;
                case 2:
                    this._Type2(InfoClient);
                    break;
            }
        }

        /// <summary>
        /// EPL-style block: N clears the image buffer, D15 sets print density, each A draws text at
        /// an offset from the configured X and Y origin, and B draws an EAN-13 (E30) barcode from
        /// the code padded to 13 digits. P then prints Qte copies. Type 1 stacks the store name,
        /// the ident with the upper-cased name, and the first name at Y+160, Y+135 and Y+110, above
        /// a 70-dot barcode at Y+80.
        /// </summary>
        private void _Type1(InfoClient InfoClient)
        {
            Write("N\nD15\n");
            Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", ParamIDirect.OptionIDirect.EltronXCli + 337, ParamIDirect.OptionIDirect.EltronYCli + 160, TemplateObjet.API.FormatString.Max(TemplateObjet.API.FormatString.StylePrenom(InfoClient.NomMagasin), 20)));
            Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", ParamIDirect.OptionIDirect.EltronXCli + 337, ParamIDirect.OptionIDirect.EltronYCli + 135, TemplateObjet.API.FormatString.Max(TemplateObjet.API.FormatString.Style(InfoClient.Ident.Trim()) + " " + InfoClient.Nom.Trim().ToUpper(), 20)));
            Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", ParamIDirect.OptionIDirect.EltronXCli + 337, ParamIDirect.OptionIDirect.EltronYCli + 110, TemplateObjet.API.FormatString.Max(TemplateObjet.API.FormatString.StylePrenom(InfoClient.Prenom), 20)));	// 20 Caratéres
            Write(String.Format("B{0},{1},2,E30,2,1,70,B,\"{2}\"\n", ParamIDirect.OptionIDirect.EltronXCli + 290, ParamIDirect.OptionIDirect.EltronYCli + 80, InfoClient.CodeBarres.PadLeft(13, '0')));
            Write(String.Format("P{0}\n", InfoClient.Qte));
        }

        /// <summary>
        /// Type 2 drops the store name, moves the two text lines to Y+155 and Y+130, and prints a
        /// taller 80-dot barcode at Y+100.
        /// </summary>
        private void _Type2(InfoClient InfoClient)
        {
            Write("N\nD15\n");
            Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", ParamIDirect.OptionIDirect.EltronXCli + 337, ParamIDirect.OptionIDirect.EltronYCli + 155, TemplateObjet.API.FormatString.Max(TemplateObjet.API.FormatString.Style(InfoClient.Ident.Trim()) + " " + InfoClient.Nom.Trim().ToUpper(), 20)));
            Write(String.Format("A{0},{1},2,3,1,1,N,\"{2}\"\n", ParamIDirect.OptionIDirect.EltronXCli + 337, ParamIDirect.OptionIDirect.EltronYCli + 130, TemplateObjet.API.FormatString.Max(TemplateObjet.API.FormatString.StylePrenom(InfoClient.Prenom), 20)));
            Write(String.Format("B{0},{1},2,E30,2,1,80,B,\"{2}\"\n", ParamIDirect.OptionIDirect.EltronXCli + 290, ParamIDirect.OptionIDirect.EltronYCli + 100, InfoClient.CodeBarres.PadLeft(13, '0')));
            Write(String.Format("P{0}\n", InfoClient.Qte));
        }

        /// <summary>
        /// Fields default to empty strings, DateTime.MinValue and one copy, so skipped null columns
        /// still leave values that Trim and ToUpper accept in the layouts.
        /// </summary>
        private class InfoClient
        {
            public string Ident = "";
            public string Nom = "";
            public string Prenom = "";
            public string CodeBarres = "";
            public DateTime DateValidite = DateTime.MinValue;
            public int Qte = 1;
            public string NomMagasin = "";
        }
    }
}
