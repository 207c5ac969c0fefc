/*
 * Drives a four-tab sales analysis form that breaks revenue, quantity and client counts down by
 * rayon, famille, sous-famille and vendeur. The constructor formats the first column of each list
 * and sets currency formats. It also copies every SQL string that holds a {0} placeholder into
 * fields. When blockDePassage1 raises EvActionCommande, _Lecture puts its command into fresh
 * copies of those templates and regenerates only the list on the visible tab. Loading the form and
 * switching tabs both call blockDePassage1.Lecture. For each list, EventAvantGesliste clears the
 * computed total cells and SelectedIndexChanged refills them from the summed revenue and quantity
 * columns.
 */
using System;
using System.Windows.Forms;
using Templates;
using Listes;
using MelnoBex;
using MelnoBex.Templates;
using RepCommon;
using LoadResources;
using RepClient;

namespace Ventes.Statistiques
{
    public partial class AnalyseRFS : ObnoTor.VForm
    {
        /// <summary>
        /// Design-time SQL templates for the sous-famille list, kept with their {0} placeholder.
        /// _Lecture formats from these rather than from the live properties, which no longer
        /// contain {0} after the first call.
        /// </summary>
        private string bHeaderSF3ChampSQL="";
        private string bHeaderSF5ChampSQL="";
        private string bHeaderSF8ChampSQL="";
        private string browseSFSqlAddColSelect="";
        private string browseSFSqlAddWhere="";

        /// <summary>
        /// Same role for browseF and its columns 3, 5 and 8.
        /// </summary>
        private string bHeaderF3ChampSQL = "";
        private string bHeaderF5ChampSQL = "";
        private string bHeaderF8ChampSQL = "";
        private string browseFSqlAddColSelect = "";
        private string browseFSqlAddWhere = "";

        /// <summary>
        /// Same role for browseR and its columns 3, 5 and 8.
        /// </summary>
        private string bHeaderR3ChampSQL = "";
        private string bHeaderR5ChampSQL = "";
        private string bHeaderR8ChampSQL = "";
        private string browseRSqlAddColSelect = "";
        private string browseRSqlAddWhere = "";

        /// <summary>
        /// Same role for browseV and its columns 3, 5 and 8.
        /// </summary>
        private string bHeaderV3ChampSQL = "";
        private string bHeaderV5ChampSQL = "";
        private string bHeaderV8ChampSQL = "";
        private string browseVSqlAddColSelect = "";
        private string browseVSqlAddWhere = "";

        /// <summary>
        /// Only builds the controls. With this constructor alone the template fields stay empty, so
        /// _Lecture writes empty strings into the SQL properties; the ParameCaisse overload chains
        /// here and fills them.
        /// </summary>
        public AnalyseRFS()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the designer setup first, so every control exists before it is configured
        /// below.
        /// </summary>
        public AnalyseRFS(RepCommon.ParameCaisse ParameCaisse):this()
        {
            // The selection bar receives the caisse parameters; its EvActionCommande later
            // supplies the command passed to _Lecture.
            blockDePassage1.ParameCaisse= ParameCaisse;
            // The alias array matches the sf alias used in browseSF's reference field
            // COALESCE(sf.no_sous_famille,0). procStyle is set to _TransformRFS, which returns a
            // string for each row read.
            Browse.AutoFormat.ForceFormat(bHeaderSF1, Browse.FormatHeaderType.Sous_famille, new string[] { "sf" });
            bHeaderSF1.procStyle = _TransformRFS;
            Browse.AutoFormat.ForceFormat(bHeaderF1, Browse.FormatHeaderType.Famille, new string[] { "f" });
            bHeaderF1.procStyle = _TransformF;
            Browse.AutoFormat.ForceFormat(bHeaderR1, Browse.FormatHeaderType.Rayon, new string[] { "r" });
            bHeaderR1.procStyle = _TransformR;
            Browse.AutoFormat.ForceFormat(bHeaderV1, Browse.FormatHeaderType.Vendeur, new string[] { "v" });
            bHeaderV1.procStyle = _TransformV;
            // Columns 2, 6 and 10 of every list hold amounts, so they get the shop currency format
            // with the alias mon.
            Browse.AutoFormat.ForceFormat(bHeaderF2, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderF6, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderR2, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderR6, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderSF2, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderSF6, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderV2, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderV6, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderV10, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderR10, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderF10, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            Browse.AutoFormat.ForceFormat(bHeaderSF10, Browse.FormatHeaderType.MonnaieMag, new string[] { "mon" });
            // The revenue (2) is totalled per currency (ProcMonnaies): the total row holds the
            // selected row's currency and its total, as the total handlers below read it.
            bHeaderF2.FormatChamp = bHeaderR2.FormatChamp = bHeaderSF2.FormatChamp = bHeaderV2.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
            // Copied after InitializeComponent has set the designer strings and before any
            // _Lecture, since _Lecture overwrites these properties. Only columns 3, 5 and 8 and
            // each list's extra select and where contain {0}, so only they are saved.
            bHeaderSF3ChampSQL = bHeaderSF3.ChampSQL;
            bHeaderSF5ChampSQL = bHeaderSF5.ChampSQL;
            bHeaderSF8ChampSQL = bHeaderSF8.ChampSQL;
            browseSFSqlAddColSelect = browseSF.SqlAddColSelect;
            browseSFSqlAddWhere = browseSF.SqlAddWhere;

            bHeaderF3ChampSQL = bHeaderF3.ChampSQL;
            bHeaderF5ChampSQL = bHeaderF5.ChampSQL;
            bHeaderF8ChampSQL = bHeaderF8.ChampSQL;
            browseFSqlAddColSelect = browseF.SqlAddColSelect;
            browseFSqlAddWhere = browseF.SqlAddWhere;

            bHeaderR3ChampSQL = bHeaderR3.ChampSQL;
            bHeaderR5ChampSQL = bHeaderR5.ChampSQL;
            bHeaderR8ChampSQL = bHeaderR8.ChampSQL;
            browseRSqlAddColSelect = browseR.SqlAddColSelect;
            browseRSqlAddWhere = browseR.SqlAddWhere;

            bHeaderV3ChampSQL = bHeaderV3.ChampSQL;
            bHeaderV5ChampSQL = bHeaderV5.ChampSQL;
            bHeaderV8ChampSQL = bHeaderV8.ChampSQL;
            browseVSqlAddColSelect = browseV.SqlAddColSelect;
            browseVSqlAddWhere = browseV.SqlAddWhere;

        }
        /// <summary>
        /// Text for the sous-famille column. A string first value goes through
        /// ProcedureFormatage.PSousFamille; any other value, null included, gives the translated
        /// "Article inexistant".
        /// </summary>
        private string _TransformRFS(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            if (Reader[0] is string)
            {
                return ProcedureFormatage.PSousFamille(UserParams, Reader);
            }
            return LoadPack.Translate("Article inexistant");            
        }
        /// <summary>
        /// Same rule as _TransformRFS, with PFamille.
        /// </summary>
        private string _TransformF(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            if (Reader[0] is string)
            {
                return ProcedureFormatage.PFamille(UserParams, Reader);
            }
            return LoadPack.Translate("Article inexistant");
        }
        /// <summary>
        /// Same rule as _TransformRFS, with PRayon.
        /// </summary>
        private string _TransformR(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            if (Reader[0] is string)
            {
                return ProcedureFormatage.PRayon(UserParams, Reader);
            }
            return LoadPack.Translate("Article inexistant");
        }
        /// <summary>
        /// Unlike the three others, there is no type test: every row goes to PVendeur.
        /// </summary>
        private string _TransformV(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            return ProcedureFormatage.PVendeur(UserParams, Reader);
        }
        /// <summary>
        /// Also runs on Escape, since the designer makes vFermer the form's CancelButton.
        /// </summary>
        private void vFermer_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void blockDePassage1_EvActionCommande(object sender, CommandeEventArgs e)
        {
            _Lecture(e.Commande);
        }
        /// <summary>
        /// Rebuilds all four lists' SQL from the saved templates. For example, a command of 3,7
        /// turns l.no_entvte IN({0}) into l.no_entvte IN(3,7), and the same value fills the
        /// subqueries of columns 3, 5 and 8.
        /// </summary>
        private void _Lecture(string commande)
        {
            // All four tabs get the new SQL each time, even though only one list is regenerated
            // below.
            bHeaderSF3.ChampSQL = string.Format(bHeaderSF3ChampSQL, commande);
            bHeaderSF5.ChampSQL = string.Format(bHeaderSF5ChampSQL, commande);
            bHeaderSF8.ChampSQL = string.Format(bHeaderSF8ChampSQL, commande);
            browseSF.SqlAddColSelect = string.Format(browseSFSqlAddColSelect, commande);
            browseSF.SqlAddWhere = string.Format(browseSFSqlAddWhere, commande);

            bHeaderF3.ChampSQL = string.Format(bHeaderF3ChampSQL, commande);
            bHeaderF5.ChampSQL = string.Format(bHeaderF5ChampSQL, commande);
            bHeaderF8.ChampSQL = string.Format(bHeaderF8ChampSQL, commande);
            browseF.SqlAddColSelect = string.Format(browseFSqlAddColSelect, commande);
            browseF.SqlAddWhere = string.Format(browseFSqlAddWhere, commande);

            bHeaderR3.ChampSQL = string.Format(bHeaderR3ChampSQL, commande);
            bHeaderR5.ChampSQL = string.Format(bHeaderR5ChampSQL, commande);
            bHeaderR8.ChampSQL = string.Format(bHeaderR8ChampSQL, commande);
            browseR.SqlAddColSelect = string.Format(browseRSqlAddColSelect, commande);
            browseR.SqlAddWhere = string.Format(browseRSqlAddWhere, commande);

            bHeaderV3.ChampSQL = string.Format(bHeaderV3ChampSQL, commande);
            bHeaderV5.ChampSQL = string.Format(bHeaderV5ChampSQL, commande);
            bHeaderV8.ChampSQL = string.Format(bHeaderV8ChampSQL, commande);
            browseV.SqlAddColSelect = string.Format(browseVSqlAddColSelect, commande);
            browseV.SqlAddWhere = string.Format(browseVSqlAddWhere, commande);


            // Only the selected tab's list runs GeneListe. The others keep their old rows until a
            // tab change calls blockDePassage1.Lecture.
            if  (vTabControl1.SelectedTab == vSousfamille)
                     browseSF.GeneListe();
            else if (vTabControl1.SelectedTab == vFamille)
                     browseF.GeneListe();
            else if (vTabControl1.SelectedTab == vRayon)
                     browseR.GeneListe();
            else if (vTabControl1.SelectedTab == vVendeur)
                     browseV.GeneListe();
        }

        /// <summary>
        /// Lists are only rebuilt in _Lecture, on blockDePassage1's EvActionCommande. This handler
        /// asks the bar to read again rather than calling GeneListe itself.
        /// </summary>
        private void vTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            blockDePassage1.Lecture();
        }


        /// <summary>
        /// Before the list is generated, resets the total-row cells of columns 6, 7, 9 and 10.
        /// These have no AutoTotal and are computed in browseR_SelectedIndexChanged. Columns 6 and
        /// 10 get an {amount, currency} pair, the shape that handler indexes. The null test skips
        /// the reset when no total row exists yet.
        /// </summary>
        private void browseR_EventAvantGesliste(object sender, EventArgs e)
        {
            if (browseR.donneeTotal != null)
            {
                browseR.donneeTotal.data[bHeaderR6.Index].donnee = new object[] { (decimal)0,"" };
                browseR.donneeTotal.data[bHeaderR7.Index].donnee = 0;
                browseR.donneeTotal.data[bHeaderR9.Index].donnee = (decimal)0;
                browseR.donneeTotal.data[bHeaderR10.Index].donnee = new object[] { (decimal)0, "" };
            }
        }
        /// <summary>
        /// Same reset as browseR_EventAvantGesliste, for browseF.
        /// </summary>
        private void browseF_EventAvantGesliste(object sender, EventArgs e)
        {
            if (browseF.donneeTotal != null)
            {
                browseF.donneeTotal.data[bHeaderF6.Index].donnee = new object[] { (decimal)0, "" };
                browseF.donneeTotal.data[bHeaderF7.Index].donnee = 0;
                browseF.donneeTotal.data[bHeaderF9.Index].donnee = (decimal)0;
                browseF.donneeTotal.data[bHeaderF10.Index].donnee = new object[] { (decimal)0, "" };
            }
        }
        /// <summary>
        /// Same reset as browseR_EventAvantGesliste, for browseSF.
        /// </summary>
        private void browseSF_EventAvantGesliste(object sender, EventArgs e)
        {
            if (browseSF.donneeTotal != null)
            {
                browseSF.donneeTotal.data[bHeaderSF6.Index].donnee = new object[] { (decimal)0, "" };
                browseSF.donneeTotal.data[bHeaderSF7.Index].donnee = 0;
                browseSF.donneeTotal.data[bHeaderSF9.Index].donnee = (decimal)0;
                browseSF.donneeTotal.data[bHeaderSF10.Index].donnee = new object[] { (decimal)0, "" };
            }
        }

        /// <summary>
        /// Same reset as browseR_EventAvantGesliste, for browseV.
        /// </summary>
        private void browseV_EventAvantGesliste(object sender, EventArgs e)
        {
            if (browseV.donneeTotal != null)
            {
                browseV.donneeTotal.data[bHeaderV6.Index].donnee = new object[] { (decimal)0, "" };
                browseV.donneeTotal.data[bHeaderV7.Index].donnee = 0;
                browseV.donneeTotal.data[bHeaderV9.Index].donnee = (decimal)0;
                browseV.donneeTotal.data[bHeaderV10.Index].donnee = new object[] { (decimal)0, "" };
            }
        }

        /// <summary>
        /// Recomputes the total-row cells that cannot be summed from row values. Example: total
        /// revenue 1200, quantity 300 and client count 40 give column 6 = 4, column 9 = 7.5 and
        /// column 10 = 30. Each division falls back to 0 when its divisor is 0. An empty list
        /// leaves the cells as EventAvantGesliste reset them.
        /// </summary>
        private void browseR_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browseR.Items.Count > 0)
            {
                // Columns 6 and 10 take the currency from element 1 of column 2's total pair, so
                // all three amounts show the same currency.
                browseR.donneeTotal.data[bHeaderR6.Index].donnee = new object[] { (decimal)0, ((object[])browseR.donneeTotal.data[bHeaderR2.Index].Donnees)[1] };
                browseR.donneeTotal.data[bHeaderR10.Index].donnee = new object[] { (decimal)0, ((object[])browseR.donneeTotal.data[bHeaderR2.Index].Donnees)[1] };
                // Average price is total revenue divided by total quantity (column 4), as a
                // decimal.
                if (browseR.donneeTotal.data[bHeaderR4.Index].Int64 != 0)
                    ((object[])browseR.donneeTotal.data[bHeaderR6.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseR.donneeTotal.data[bHeaderR2.Index].Donnees)[0]) / browseR.donneeTotal.data[bHeaderR4.Index].Int64;
                else
                    ((object[])browseR.donneeTotal.data[bHeaderR6.Index].Donnees)[0] = (decimal)0;  
                // The client total comes from GetCustomData(0, 0) rather than a sum.
                // COUNT(distinct d.no_ligvte) is taken per group, so a sale line is counted in
                // every group it appears in, and adding the groups would count it more than once.
                if(browseR.Items.Count>0)  
                     browseR.donneeTotal.data[bHeaderR7.Index].donnee = browseR.GetCustomData(0, 0);
                else 
                     browseR.donneeTotal.data[bHeaderR7.Index].donnee = 0;
                    
                // Quantity per client. This needs column 7 to have been set just above.
                if (browseR.donneeTotal.data[bHeaderR7.Index].Int64 != 0)
                    browseR.donneeTotal.data[bHeaderR9.Index].donnee = (decimal)browseR.donneeTotal.data[bHeaderR4.Index].Int64 / browseR.donneeTotal.data[bHeaderR7.Index].Int64;
                else
                    browseR.donneeTotal.data[bHeaderR9.Index].donnee = (decimal)0;
                // Revenue per client, using the same client total as divisor.
                if (browseR.donneeTotal.data[bHeaderR7.Index].Int64 != 0)
                    ((object[])browseR.donneeTotal.data[bHeaderR10.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseR.donneeTotal.data[bHeaderR2.Index].Donnees)[0]) / browseR.donneeTotal.data[bHeaderR7.Index].Int64;
               else
                    ((object[])browseR.donneeTotal.data[bHeaderR10.Index].Donnees)[0] = (decimal)0;
                // Repaints so the new total-row values show.
                browseR.Invalidate();
            }
        }
        /// <summary>
        /// Same computation as browseR_SelectedIndexChanged, on browseF's columns.
        /// </summary>
        private void browseF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browseF.Items.Count > 0)
            {
                browseF.donneeTotal.data[bHeaderF6.Index].donnee = new object[] { (decimal)0, ((object[])browseF.donneeTotal.data[bHeaderF2.Index].Donnees)[1] };
                browseF.donneeTotal.data[bHeaderF10.Index].donnee = new object[] { (decimal)0, ((object[])browseF.donneeTotal.data[bHeaderF2.Index].Donnees)[1] };
                if (browseF.donneeTotal.data[bHeaderF4.Index].Int64 != 0)
                    ((object[])browseF.donneeTotal.data[bHeaderF6.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseF.donneeTotal.data[bHeaderF2.Index].Donnees)[0]) / browseF.donneeTotal.data[bHeaderF4.Index].Int64;
                else
                    ((object[])browseF.donneeTotal.data[bHeaderF6.Index].Donnees)[0] = (decimal)0;
                // The client total is read from the list's custom data, not summed, for the same
                // distinct-count reason as in browseR.
                if (browseF.Items.Count > 0)
                    browseF.donneeTotal.data[bHeaderF7.Index].donnee = browseF.GetCustomData(0, 0);
                else
                    browseF.donneeTotal.data[bHeaderF7.Index].donnee = 0;

                if (browseF.donneeTotal.data[bHeaderF7.Index].Int64 != 0)
                    browseF.donneeTotal.data[bHeaderF9.Index].donnee = (decimal)browseF.donneeTotal.data[bHeaderF4.Index].Int64 / browseF.donneeTotal.data[bHeaderF7.Index].Int64;
                else
                    browseF.donneeTotal.data[bHeaderF9.Index].donnee = (decimal)0;
                if (browseF.donneeTotal.data[bHeaderF7.Index].Int64 != 0)
                     ((object[])browseF.donneeTotal.data[bHeaderF10.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseF.donneeTotal.data[bHeaderF2.Index].Donnees)[0]) / browseF.donneeTotal.data[bHeaderF7.Index].Int64;
                else
                     ((object[])browseF.donneeTotal.data[bHeaderF10.Index].Donnees)[0] = (decimal)0;   
                     browseF.Invalidate();
            }
        }
        /// <summary>
        /// Same computation as browseR_SelectedIndexChanged, on browseSF's columns.
        /// </summary>
        private void browseSF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browseSF.Items.Count > 0)
            {
                browseSF.donneeTotal.data[bHeaderSF6.Index].donnee = new object[] { (decimal)0, ((object[])browseSF.donneeTotal.data[bHeaderSF2.Index].Donnees)[1] };
                browseSF.donneeTotal.data[bHeaderSF10.Index].donnee = new object[] { (decimal)0, ((object[])browseSF.donneeTotal.data[bHeaderSF2.Index].Donnees)[1] };
                if (browseSF.donneeTotal.data[bHeaderSF4.Index].Int64 != 0)
                    ((object[])browseSF.donneeTotal.data[bHeaderSF6.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseSF.donneeTotal.data[bHeaderSF2.Index].Donnees)[0]) / browseSF.donneeTotal.data[bHeaderSF4.Index].Int64;
                else
                    ((object[])browseSF.donneeTotal.data[bHeaderSF6.Index].Donnees)[0] = (decimal)0;
                if (browseSF.Items.Count > 0)
                    browseSF.donneeTotal.data[bHeaderSF7.Index].donnee = browseSF.GetCustomData(0, 0);
                else
                    browseSF.donneeTotal.data[bHeaderSF7.Index].donnee = 0;

                // The quantity-per-client cell uses the client total set just above.
                if (browseSF.donneeTotal.data[bHeaderSF7.Index].Int64 != 0)
                    browseSF.donneeTotal.data[bHeaderSF9.Index].donnee = (decimal)browseSF.donneeTotal.data[bHeaderSF4.Index].Int64 / browseSF.donneeTotal.data[bHeaderSF7.Index].Int64;
                else
                    browseSF.donneeTotal.data[bHeaderSF9.Index].donnee = 0;
                if (browseSF.donneeTotal.data[bHeaderSF7.Index].Int64 != 0)
                     ((object[])browseSF.donneeTotal.data[bHeaderSF10.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseSF.donneeTotal.data[bHeaderSF2.Index].Donnees)[0]) / browseSF.donneeTotal.data[bHeaderSF7.Index].Int64;
                else
                     ((object[])browseSF.donneeTotal.data[bHeaderSF10.Index].Donnees)[0] = (decimal)0;   
                     browseSF.Invalidate();
            }
        }

        /// <summary>
        /// Same computation as browseR_SelectedIndexChanged, on browseV's columns.
        /// </summary>
        private void browseV_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browseV.Items.Count > 0)
            {
                browseV.donneeTotal.data[bHeaderV6.Index].donnee = new object[] { (decimal)0, ((object[])browseV.donneeTotal.data[bHeaderV2.Index].Donnees)[1] };
                browseV.donneeTotal.data[bHeaderV10.Index].donnee = new object[] { (decimal)0, ((object[])browseV.donneeTotal.data[bHeaderV2.Index].Donnees)[1] };
                if (browseV.donneeTotal.data[bHeaderV4.Index].Int64 != 0)
                    ((object[])browseV.donneeTotal.data[bHeaderV6.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseV.donneeTotal.data[bHeaderV2.Index].Donnees)[0]) / browseV.donneeTotal.data[bHeaderV4.Index].Int64;
                else
                    ((object[])browseV.donneeTotal.data[bHeaderV6.Index].Donnees)[0] = (decimal)0;
                if (browseV.Items.Count > 0)
                    browseV.donneeTotal.data[bHeaderV7.Index].donnee = browseV.GetCustomData(0, 0);
                else
                    browseV.donneeTotal.data[bHeaderV7.Index].donnee = 0;

                // The quantity-per-client cell uses the client total set just above.
                if (browseV.donneeTotal.data[bHeaderV7.Index].Int64 != 0)
                    browseV.donneeTotal.data[bHeaderV9.Index].donnee = (decimal)browseV.donneeTotal.data[bHeaderV4.Index].Int64 / browseV.donneeTotal.data[bHeaderV7.Index].Int64;
                else
                    browseV.donneeTotal.data[bHeaderV9.Index].donnee = 0m;
                if (browseV.donneeTotal.data[bHeaderV7.Index].Int64 != 0)
                     ((object[])browseV.donneeTotal.data[bHeaderV10.Index].Donnees)[0] = Convert.ToDecimal(((object[])browseV.donneeTotal.data[bHeaderV2.Index].Donnees)[0]) / browseV.donneeTotal.data[bHeaderV7.Index].Int64;
                else
                     ((object[])browseV.donneeTotal.data[bHeaderV10.Index].Donnees)[0] = (decimal)0;
                     browseV.Invalidate();
            }
        }

        /// <summary>
        /// The first read also goes through the selection bar. With SelectedIndex 0 set in the
        /// designer, the visible tab at that point is Rayon.
        /// </summary>
        private void AnalyseRFS_Load(object sender, EventArgs e)
        {
            blockDePassage1.Lecture();
        }





  }
}
