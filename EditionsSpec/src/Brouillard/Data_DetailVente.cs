/*
 * Turns one sale's detail records into report rows at the Detail level. A DataLine_Detail adds its
 * header row, then an optional notes row, then one row per payment through
 * DataLine_DetailReg.Linearize, then one row per article through DataLine_DetailArticle.Linearize
 * after sorting the articles by number. Each row is a DataSetLine whose ColumnsDatas are filled by
 * position with a running index, so the three row kinds line up by column. The DataSet is cast to
 * BrouillardDataSet to look up client, model and RFS references, and every row is appended to the
 * caller's Lines list in emission order.
 */
using System;
using System.Collections.Generic;
using VReport.ReportDatas;
using LoadResources;
using RepCommon;

namespace EditionsSpec.Brouillard
{
    class DataLine_Detail
    {
        public string CodeDebit = "";
        /// <summary>
        /// Numeric form of the sale code, used only by Compare; CodeDebit is the text shown in the
        /// row.
        /// </summary>
        public long nCodeDebit;
        public string CodeCaissier = "";
        public string NoClient = "";
        public string CodeClient = "";
        public string Motif = "";
        public bool DebitEnAttente = false;
        public bool DebitAnnule = false;

        public List<DataLine_DetailArticle> DetailsArticle = new List<DataLine_DetailArticle>();
        public List<DataLine_DetailReg> DetailsReglements = new List<DataLine_DetailReg>();

        /// <summary>
        /// RbRemise is not used for the header row itself; it is passed to each payment row's
        /// discount column.
        /// </summary>
        public void Linearize(DataSet Set, DateMagCaisseIndex Key, System.Collections.Generic.List<VReport.ReportDatas.DataSetLine> Lines, bool RbRemise)
        {
            DataSetLine Ligne = new DataSetLine(Set, null, 0, 0, Key, (int)DBrouillard.Niveaux_edition.Detail);
            int i = 0;

            // Column 0 is the constant 1 on every detail-level row built in this file.
            Ligne.ColumnsDatas[i++] = 1;

            string Libelle = this.CodeDebit;
            // Cancelled takes precedence over pending: with both flags set, code "12" becomes "12
            // (Annulé)" (translated) and the pending suffix is dropped.
            if ( this.DebitAnnule )
            {
                Libelle = Libelle + " " + LoadPack.Translate("(Annulé)");
            }
            else if( this.DebitEnAttente )
            {
                Libelle = Libelle + " " + LoadPack.Translate("(En attente)");
            }
            Ligne.ColumnsDatas[i++] = Libelle;

            Ligne.ColumnsDatas[i++] = this.CodeCaissier;

            // Three cases fill the last two header columns: no client with notes gives a "Notes"
            // label and the motif; no client and no notes gives two dashes; a client gives "Client
            // n°" plus the code and the reference found in Clients by NoClient.
            if (this.CodeClient == "")
            {
                if (this.Motif != "")
                {
                    Ligne.ColumnsDatas[i++] = LoadPack.Translate(Set.RenderCulture, "Notes");
                    Ligne.ColumnsDatas[i++] = this.Motif;
                }
                else
                {
                    Ligne.ColumnsDatas[i++] = "-";
                    Ligne.ColumnsDatas[i++] = "-";
                }
            }
            else
            {
                Ligne.ColumnsDatas[i++] = LoadPack.StringLangFormat(Set.RenderCulture, "Client n°{0}", CodeClient);
                Ligne.ColumnsDatas[i++] = ((BrouillardDataSet)Set).GetRef(((BrouillardDataSet)Set).Clients, this.NoClient);
            }

            Lines.Add(Ligne);

            // With a client, the client fills the header's last two columns, so the notes go on an
            // extra row whose label and cashier columns are blank.
            if (this.Motif != "" && CodeClient != "")
            {
                Ligne = new DataSetLine(Set, null, 0, 0, Key, (int)DBrouillard.Niveaux_edition.Detail);
                i = 0;

                Ligne.ColumnsDatas[i++] = 1;
                Ligne.ColumnsDatas[i++] = "";
                Ligne.ColumnsDatas[i++] = "";
                Ligne.ColumnsDatas[i++] = LoadPack.Translate(Set.RenderCulture, "Notes");
                Ligne.ColumnsDatas[i++] = this.Motif;

                Lines.Add(Ligne);
            }

            // Payment rows come before article rows and keep the list's order; only the articles
            // are sorted.
            foreach (DataLine_DetailReg DetailReg in DetailsReglements)
            {
                DetailReg.Linearize(Set, Key, Lines, RbRemise);
            }

            // Sorts the list in place, so the new order stays on this object after the call.
            DetailsArticle.Sort(DataLine_DetailArticle.Compare);

            foreach (DataLine_DetailArticle Detail in DetailsArticle)
	        {
		        Detail.Linearize(Set, Key, Lines);
	        }
        }

        /// <summary>
        /// Orders ascending by nCodeDebit, returning -1, 0 or 1; equal numbers give 0, and
        /// List.Sort may then leave those items in any relative order.
        /// </summary>
        public static int Compare(DataLine_Detail detail1, DataLine_Detail detail2)
        {
            if (detail1.nCodeDebit == detail2.nCodeDebit)
                return 0;

            if (detail1.nCodeDebit < detail2.nCodeDebit)
                return -1;
            
            return 1;
        }
    }

    class DataLine_DetailArticle
    {
        public long no_detail_article;

        public string code_vendeur = "";
        public string code_barre = "";
        /// <summary>
        /// The reference column uses the RFS lookup only when this is null; the default is "", so
        /// the model lookup is used unless null is assigned.
        /// </summary>
        public string no_critere = "";
        public string no_rfs = "";
        public string taille = "";
        public bool retour_defectueux = false;
        public int quantity;
        public decimal Brut;
        public decimal Remise;
        public decimal Solde;
        /// <summary>
        /// Net revenue is gross minus balance minus discount, e.g. Brut 100, Solde 20, Remise 10
        /// gives 70.
        /// </summary>
        public decimal CANet { get { return Brut - Solde - Remise; } }

        /// <summary>
        /// Row layout: 1, a blank label column, seller, barcode, reference, size, quantity, then
        /// Brut, Solde, Remise and CANet.
        /// </summary>
        public void Linearize(DataSet Set, DateMagCaisseIndex Key, System.Collections.Generic.List<VReport.ReportDatas.DataSetLine> Lines)
        {
            DataSetLine Ligne = new DataSetLine(Set, null, 0, 0, Key, (int)DBrouillard.Niveaux_edition.Detail);
            int i = 0;

            Ligne.ColumnsDatas[i++] = 1;
            Ligne.ColumnsDatas[i++] = "";

            Ligne.ColumnsDatas[i++] = this.code_vendeur;

            // Defective returns show the barcode with an "RD " prefix, formatted for the report
            // culture.
            if (this.retour_defectueux)
            {
                Ligne.ColumnsDatas[i++] = LoadPack.StringLangFormat(Set.RenderCulture, "RD {0}", code_barre);
            }
            else
            {
                Ligne.ColumnsDatas[i++] = code_barre;
            }

            if (no_critere == null)
            {
                Ligne.ColumnsDatas[i++] = ((BrouillardDataSet)Set).GetRef(((BrouillardDataSet)Set).RFS, this.no_rfs);
            }
            else
            {
                Ligne.ColumnsDatas[i++] = ((BrouillardDataSet)Set).GetRef(((BrouillardDataSet)Set).Modeles, this.no_critere);
            }
            Ligne.ColumnsDatas[i++] = this.taille;
            Ligne.ColumnsDatas[i++] = this.quantity;
            Ligne.ColumnsDatas[i++] = this.Brut;
            Ligne.ColumnsDatas[i++] = this.Solde;
            Ligne.ColumnsDatas[i++] = this.Remise;
            Ligne.ColumnsDatas[i++] = this.CANet;
            Lines.Add(Ligne);
        }

        /// <summary>
        /// Orders ascending by no_detail_article, returning -1, 0 or 1.
        /// </summary>
        public static int Compare(DataLine_DetailArticle detail1, DataLine_DetailArticle detail2)
        {
            if (detail1.no_detail_article == detail2.no_detail_article)
                return 0;

            if (detail1.no_detail_article < detail2.no_detail_article)
                return -1;
            
            return 1;
        }
    }

    class DataLine_DetailReg
    {
        public string Regl = "";
        public string Code;
        public ComportementReglement Flags;
        public decimal Montant;

        /// <summary>
        /// Masks the flags down to the payment type; the three discount types always return
        /// -Montant, while RemiseAuto does so only when RbRemise is true, since &amp;&amp; binds
        /// tighter than || and applies to the last test alone. A discount of 5 therefore yields -5;
        /// any other type yields 0.
        /// </summary>
        public decimal GetRemise(bool RbRemise)
        {
            if ( (Flags & ComportementReglement.Type_Reglement) == ComportementReglement.Remisefidelite
                || (Flags & ComportementReglement.Type_Reglement) == ComportementReglement.Remise
                || (Flags & ComportementReglement.Type_Reglement) == ComportementReglement.RemiseNeg
                || (Flags & ComportementReglement.Type_Reglement) == ComportementReglement.RemiseAuto && RbRemise != false )
                return -Montant;
            return 0;
        }

        /// <summary>
        /// Only the FraisCaisse payment type counts as a cash movement, returning Montant as is;
        /// every other type gives 0.
        /// </summary>
        public decimal MouvementCaisse
        {
            get
            {
                if ((Flags & ComportementReglement.Type_Reglement) == ComportementReglement.FraisCaisse)
                    return Montant;

                return 0;
            }
        }

        /// <summary>
        /// The five zero decimals fill the columns that hold quantity and amounts on article rows;
        /// the last three columns hold the discount, the cash movement and the full amount.
        /// </summary>
        public void Linearize(DataSet Set, DateMagCaisseIndex Key, System.Collections.Generic.List<VReport.ReportDatas.DataSetLine> Lines, bool RbRemise)
        {
            DataSetLine Ligne = new DataSetLine(Set, null, 0, 0, Key, (int)DBrouillard.Niveaux_edition.Detail);
            int i = 0;

            Ligne.ColumnsDatas[i++] = 1;
            Ligne.ColumnsDatas[i++] = "";
            Ligne.ColumnsDatas[i++] = "";
            // A null code gives an empty column; any other code is upper-cased.
            if (this.Code != null)
                Ligne.ColumnsDatas[i++] = this.Code.ToUpper();
            else
                Ligne.ColumnsDatas[i++] = "";

            Ligne.ColumnsDatas[i++] = this.Regl;
            Ligne.ColumnsDatas[i++] = "";
            Ligne.ColumnsDatas[i++] = 0m;
            Ligne.ColumnsDatas[i++] = 0m;
            Ligne.ColumnsDatas[i++] = 0m;
            Ligne.ColumnsDatas[i++] = 0m;
            Ligne.ColumnsDatas[i++] = 0m;
            Ligne.ColumnsDatas[i++] = this.GetRemise(RbRemise);
            Ligne.ColumnsDatas[i++] = this.MouvementCaisse;
            Ligne.ColumnsDatas[i++] = this.Montant;
            Lines.Add(Ligne);
        }
    }
}
