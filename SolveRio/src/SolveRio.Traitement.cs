/*
 * Writes one retrieved handheld file into the barcode-entry tables in a single pass: it resolves
 * the stores the file names, builds the header instruction for the file type from the first data
 * row, writes it with WriteEntetes to get its number, then writes the remaining rows against that
 * number in blocks and finally sets maj to 0 on the header. When automatic update is checked, the
 * header number is kept in _BonsToUpdate under its type, and _Answers supplies a per-file reply
 * when one was recorded.
 */
namespace SolveRio
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using GestionBase;
    using LoadResources;
    using RepCommon;
    using RepGestionBase.Replication;

    public partial class SolveRio
    {
        /// <summary>
        /// Ecrit dans le Rensaren un fichier rapatrié du portable : son entête (entête de saisie par
        /// codes barres du type du fichier, dans le magasin du fichier) puis ses lignes par blocs de
        /// _BlocInstructions. Le bon créé est mis à jour ensuite (_BonsToUpdate) quand l'utilisateur
        /// l'a demandé. Infos : les lignes du .SPD (code, puis quantité ou prix).
        /// </summary>
        private void TraitementFichier(DesignProgress.Traitment Source, toEntete Fichier, ArrayList Infos)
        {
            // An empty list writes nothing, since there is no first row to build a header from.
            if (Infos.Count == 0)
            {
                return;
            }

            // "%nil%" stays when no store applies, as for a price change on all stores.
            string NoMagasin = "%nil%";
            string NoMagasinC = "%nil%";
            if (Fichier.Type == WMTypeFile.Transfert)
            {
                // "D005C012" : magasin émetteur puis récepteur
                int MagE = Convert.ToInt32(Fichier.Magasin.Substring(Fichier.Magasin.IndexOf('D') + 1, 3));
                int MagR = Convert.ToInt32(Fichier.Magasin.Substring(Fichier.Magasin.IndexOf('C') + 1, 3));
                // For "D005C012", IndexOf('D') is 0 so "005" gives 5 and IndexOf('C') is 4 so
                // "012" gives 12, and "5,12" is loaded; fewer than three characters after either
                // letter makes Substring throw.
                this.LoadMagasins(Source, MagE + "," + MagR);
                NoMagasin = this.GetMagasin(MagE);
                NoMagasinC = this.GetMagasin(MagR);
            }
            else if (!(Fichier.Type == WMTypeFile.ChgPrix && Fichier.AllMags))
            {
                // Every other type, Vente included, expects Magasin to be a plain number; Convert
                // throws otherwise.
                int Mag = Convert.ToInt32(Fichier.Magasin);
                this.LoadMagasins(Source, Mag.ToString());
                NoMagasin = this.GetMagasin(Mag);
            }

            string Reponse = "%nil%";
            if (this._Answers.ContainsKey(Fichier.Filename))
            {
                Reponse = this._Answers[Fichier.Filename];
            }

            // The first row goes into the header itself, which is why the line loop below starts
            // at index 1.
            string[] Premiere = (string[])Infos[0];
            string Table;
            Instruction Entete;
            switch (Fichier.Type)
            {
                case WMTypeFile.Inventaire:
                    Table = "entinvbar";
                    Entete = Add.EntInvBar(Fichier.Libelle, Reponse, NoMagasin, Fichier.Date, Premiere[0], Convert.ToInt32(Premiere[1]));
                    break;
                case WMTypeFile.Transfert:
                    Table = "enttrabar";
                    Entete = Add.EntTraBar(Fichier.Libelle, "%nil%", Fichier.Date, 1.0m, OpTra.TD, Premiere[0], Convert.ToInt32(Premiere[1]), NoMagasin, NoMagasinC);
                    break;
                case WMTypeFile.Reception:
                    Table = "entrecbar";
                    Entete = Add.EntRecBar(Fichier.Libelle, "%nil%", NoMagasin, Fichier.Date, 1.0m, OpRec.RD, Premiere[0], Convert.ToInt32(Premiere[1]), 0.0m, 0.0m, new List<string>());
                    break;
                case WMTypeFile.RetourFournisseur:
                    Table = "entmvtbar";
                    Entete = Add.EntMvtBar(Fichier.Libelle, "%nil%", NoMagasin, Fichier.Date, OpMvt.RT, Premiere[0], Convert.ToInt32(Premiere[1]));
                    break;
                case WMTypeFile.ChgPrix:
                    Table = "entprixbar";
                    Entete = Add.EntPrixBar(Fichier.Libelle, "%nil%", NoMagasin, Fichier.Date, Reponse, Parametre.CurrentUser.Params.Comportement.TarificationDefaut, Premiere[0], StringSQL.SQLToDecimal(Premiere[1]));
                    break;
                // Vente reaches here after its store has been loaded, and the file produces no
                // header and no lines.
                default:
                    // Les ventes du portable ne s'écrivent pas en saisie par codes barres.
                    logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Fichier «{0}» : les ventes du portable ne sont pas reprises", Fichier.Filename)));
                    return;
            }

            // WriteEntetes returns the header's number, which every line and the final update
            // refer to.
            string NoEntete = this.WriteEntetes(Source, Entete, Table);

            Instructions Lignes = new Instructions();
            for (int i = 1; i < Infos.Count; i++)
            {
                Source.CancelCheck();
                string[] Ligne = (string[])Infos[i];
                // Only the five types that got a header reach this loop, because the default case
                // above returns.
                switch (Fichier.Type)
                {
                    case WMTypeFile.Inventaire:
                        Lignes.Add(Add.InvCode(Ligne[0], Convert.ToInt32(Ligne[1]), NoEntete));
                        break;
                    case WMTypeFile.Transfert:
                        Lignes.Add(Add.TraCode(Ligne[0], Convert.ToInt32(Ligne[1]), NoMagasin, NoMagasinC, NoEntete));
                        break;
                    case WMTypeFile.Reception:
                        Lignes.Add(Add.RecCode(Ligne[0], Convert.ToInt32(Ligne[1]), 0.0m, 0.0m, NoEntete));
                        break;
                    case WMTypeFile.RetourFournisseur:
                        Lignes.Add(Add.MvtCode(Ligne[0], Convert.ToInt32(Ligne[1]), NoEntete));
                        break;
                    case WMTypeFile.ChgPrix:
                        Lignes.Add(Add.PrixCode(Ligne[0], StringSQL.SQLToDecimal(Ligne[1]), NoEntete));
                        break;
                }
                // With a block of 50 and 121 rows, the 120 lines are written after 50 and 100
                // lines, and the last 20 after the loop.
                if (Lignes.Count >= _BlocInstructions)
                {
                    this.WriteBarCodes(Source, Lignes);
                    Lignes = new Instructions();
                }
            }
            // Skipped when the lines filled their last block exactly.
            if (Lignes.Count > 0)
            {
                this.WriteBarCodes(Source, Lignes);
            }

            // La saisie est close : le bon peut être mis à jour (maj 0)
            Instructions Fin = new Instructions();
            // Sent on its own after every line block, so maj changes only once all lines are
            // written.
            Fin.Add(new InstUpdateNoInterne(Table, new Field[] { new Field("maj", 0) }, NoEntete));
            this.WriteBarCodes(Source, Fin);

            if (this.vCheckBoxUpdateAuto.Checked)
            {
                // The list for a type is created on first use; header numbers then accumulate in
                // processing order.
                if (!this._BonsToUpdate.ContainsKey(Fichier.Type))
                {
                    this._BonsToUpdate.Add(Fichier.Type, new List<string>());
                }
                this._BonsToUpdate[Fichier.Type].Add(NoEntete);
            }
        }
    }
}
