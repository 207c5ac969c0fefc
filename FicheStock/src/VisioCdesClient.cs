using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using ObnoTor.FormFlottante;
using Browse;
using Listes;
using RepCommon;
using sydaZo;
using LoadResources;
using sydaZo.GestionCdes;
using System.Data.SqlClient;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using TelleLio;
using ImpressionDirect;
using LanveTo;

namespace FicheStock
{
    /// <summary>
    /// Formulaire de recensement des commandes client
    /// </summary>
    internal partial class VisioCdesClient : TabForm
    {
        #region Variable

        /// <summary>
        /// Cache needed for validate the reference of the browse
        /// </summary>
        private string _cacheRef = "";

        /// <summary>
        /// Sql statement need for the browse
        /// </summary>
        private string _baseQuery = "";

        /// <summary>
        /// Pos of the order type column
        /// </summary>
        int _Pos1 = -1;

        /// <summary>
        /// Template for the preview
        /// </summary>
        public IModele infoModele1;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public VisioCdesClient()
        {
            InitializeComponent();

            // Creation of the preview
            infoModele1 = new IModele();
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            // The panel is 4 pixels taller than the preview, leaving a margin below the top-docked
            // preview.
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = DockStyle.Top;
            bColCdeEtatCde.procStyle = FormatCdeState;

            // BColHeader styles
            AutoFormat.ForceFormat(bColCdeNoCde, FormatHeaderType.Code_Ent, new string[] { "entete" });
            AutoFormat.ForceFormat(bColCdeTotalTTC, FormatHeaderType.MonnaieMag, new string[] { "mon" });
            AutoFormat.ForceFormat(bColCdeFdP, FormatHeaderType.MonnaieMag, new string[] { "mon" });
            AutoFormat.ForceFormat(bColCdeRemise, FormatHeaderType.MonnaieMag, new string[] { "mon" });

            // Set needed sql field
            bColCdeNoCde.ChampSQL = "entete.no_si_entcdecli, entete.code_ent, entete.date_cde, entete.typecommande, entete.no_external";

            // FormatNum reads all five fields set in ChampSQL just above, so that list must be in
            // place before the column formats a row.
            bColCdeNoCde.procStyle = FormatNum;

            // Load and add Image to browse
            imageList1.Images.Add(LoadPack.Images("CdeCliInternet"));
            imageList1.Images.Add(LoadPack.Images("CdeCliReservation"));
            imageList1.Images.Add(LoadPack.Images("CdeCliNegoce"));
            imageList1.Images.Add(LoadPack.Images("CdeCliDevis"));

            // GT for the style and image
            browse2.procGT = (Reader, l, TmpTableColAdd, items) =>
                {
                    // Get the last added element
                    BListViewItem I = items[items.Count - 1];

                    // The ordinal is looked up on the first row only and reused for every later
                    // row and later list, so the column position of typecommande must not change
                    // between queries.
                    if (_Pos1 == -1)
                        _Pos1 = Reader.GetOrdinal("typecommande");
                    int TypCde = Reader.GetInt32(_Pos1);

                    // Check element content
                    switch ((TypeCdeClient)TypCde)
                    {
                        // The Apparence values are fixed numbers, so the order of the four
                        // Images.Add calls in the constructor must stay unchanged. Order types not
                        // listed in this switch keep their current Apparence.
                        case TypeCdeClient.Internet:
                            I.data[0].Apparence = 2;
                            break;
                        case TypeCdeClient.Reservation:
                            I.data[0].Apparence = 3;
                            break;
                        case TypeCdeClient.Negoce:
                            I.data[0].Apparence = 4;
                            break;
                        case TypeCdeClient.Devis:
                            I.data[0].Apparence = 5;
                            break;
                    }
                };

            // The names in the ?IMG<...> tags match the names of the images loaded above.
            bColCdeNoCde.InfoToolTip = LoadPack.Translate("Numéro\n" +
                    "?IMG<CdeCliInternet> Commandes clients internet\n" +
                    "?IMG<CdeCliReservation> Réservation clients magasins\n" +
                    "?IMG<CdeCliNegoce> Commandes clients\n" +
                    "?IMG<CdeCliDevis> Devis");

            // The save name includes the type name, so each form type keeps its own saved list
            // settings.
            browse2.NomDeSauveGarde = "browse2" + GetType().ToString();
        }

        /// <summary>
        /// Change the context
        /// </summary>
        /// <param name="ContextControl"></param>
        /// <param name="IsVisible"></param>
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            // Check if the context control is visible
            if (IsVisible && ContextControl is Browse.Browse)
            {
                Form F = ContextControl.FindForm();

                // Check if it in the main form
                if (F is FSMere)
                {
                    FSMere Fs = F as FSMere;

                    Browse.Browse B = ContextControl as Browse.Browse;

                    // Save the previews browse pointer
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;
                    // The preview takes its model from the main form's current model, and the list
                    // title comes from that model.
                    infoModele1.ModifInfo(Fs.InfoCurrentModele);
                    browse2.Text = infoModele1.NomDuModele();

                    // Get the ref of the browse
                    string REf = B.ChampDeReference.ToString();

                    // An empty reference is replaced by "0" so the literal built below is never
                    // empty.
                    if (REf == "")
                        REf = "0";

                    // Search statement 
                    StringBuilder SBuild = new StringBuilder();

                    // The parenthesis opened here closes after the last state at 168, so the
                    // product filter added at 170 applies to every listed state, not only the last
                    // one.
                    SBuild.AppendFormat("(entete.etat = {0}",
                        (int)CdeClientState.EnPreparation);
                    SBuild.AppendFormat(" OR entete.etat = {0}",
                        (int)CdeClientState.PaiementComplet);
                    SBuild.AppendFormat(" OR entete.etat = {0}",
                        (int)CdeClientState.Nouvelle);
                    SBuild.AppendFormat(" OR entete.etat = {0}",
                        (int)CdeClientState.PaiementPartiel);
                    SBuild.AppendFormat(" OR entete.etat = {0}",
                        (int)CdeClientState.PartiellementEnvoyee);
                    SBuild.AppendFormat(" OR entete.etat = {0})",
                        (int)CdeClientState.AttenteEnvoi);
                    // Single quotes are doubled so the reference stays inside one SQL string
                    // literal.
                    SBuild.AppendFormat(" AND l.no_critmod = '{0}'", REf.Replace("'", "''"));

                    // Search statement for the browse
                    browse2.SqlAddWhere = SBuild.ToString();

                    // Cache current Sql statement
                    _baseQuery = browse2.SqlAddWhere;

                    // Update the data
                    UpdateData();
                }
            }

            // The base handler always runs, including when the context control is not a Browse on
            // the main form.
            base.ContextControlChanged(
                ContextControl,
                IsVisible);
        }

        /// <summary>
        /// Process event on the state element
        /// </summary>
        /// <param name="UserParams">User params of the control</param>
        /// <param name="args">Args, all sorted element from select</param>
        /// <returns>Returns the description of the enumaration</returns>
        private string FormatCdeState(
            ParamsControl.ParamsValues UserParams,
            object[] args)
        {
            // With no value, the state column shows "?".
            if (args.Length > 0)
                return EnumDescription.ReturnDescription((CdeClientState)args[0]);

            return "?";
        }

        /// <summary>
        /// Process event on Num de cde
        /// </summary>
        /// <param name="UserParams">User params of the control</param>
        /// <param name="args">Args, all sorted element from select</param>
        /// <returns>Returns the formated int</returns>
        private string FormatNum(
            ParamsControl.ParamsValues UserParams,
            object[] args)
        {
            // The indexes follow the field order of bColCdeNoCde.ChampSQL: 0 no_si_entcdecli, 1
            // code_ent, 2 date_cde, 3 typecommande, 4 no_external. Reordering that list breaks
            // these casts. A null external number becomes "0" and a null code_ent becomes 0.
            return CommandeClient.FormatNoCde(args[0].ToString(),
                args[4] == null || args[4] == DBNull.Value ? "0" : args[4].ToString(),
                args[1] == null || args[1] == DBNull.Value ? 0 : (long)args[1],
                (DateTime)args[2], (TypeCdeClient)args[3]);
        }

        /// <summary>
        /// Update data
        /// </summary>
        private void UpdateData()
        {
            // Get Sql statement
            string SqlStatement = _baseQuery;

            // Check if base query is valid, and we care
            // the cache query
            if (_baseQuery != "" && _cacheRef != SqlStatement)
            {
                // Update ref and query
                browse2.SqlAddWhere = SqlStatement;
                // Storing the clause means a later call with the same clause skips GeneListe, so
                // reselecting the same product does not reload the list.
                _cacheRef = SqlStatement;

                // Update the datas.
                browse2.GeneListe();
            }
        }

        private void vButton1_Click(object sender, EventArgs e)
        {
            CloseFlotante();
        }

        #region Flottante

        /// <summary>
        /// Detach the flottante mode
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
        private void Transfert_EventEncrage(object sender, EventArgs e)
        {
            // The preview and the close button are hidden while the panel is docked.
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        /// <summary>
        /// Active the flottante mode
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
        private void Transfert_EventFlotant(object sender, EventArgs e)
        {
            // The preview and the close button are shown only in floating mode.
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }

        #endregion

        #region Edite Event

        private void browse2_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
            // Every column the list adds is right-aligned.
            e.ColonneTaille.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        #endregion
    }
}
