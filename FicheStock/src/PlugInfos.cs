/*
 * Registers the stock-sheet analysis screens with the host by overriding PlugIns.Plugin's name,
 * entry and priority methods. GetEntries builds translated menu paths from segments that end in
 * "|". It returns three kinds of entries: menu items, add-on tabs and model selectors. Most tabs
 * attach to the "conteneurTabForm1" container of FSMere, and one attaches to the "vTabControlMain"
 * control of ParamModeleModif. Each entry carries the CSTRights values tied to it.
 */
using System.Data.SqlClient;
using MelnoBex;
using GestionnaireStocks = FicheStock;

namespace FicheStock {
	public class PlugInfos : PlugIns.Plugin {
		/// <summary>
		/// The name is a fixed literal and is not passed through Translate, unlike every label
		/// built in GetEntries.
		/// </summary>
		protected override string GetName() { return "Analyses" ; }

		protected override PlugIns.PluginEntry[] GetEntries() {
			// Each prefix ends in "|" so that appending a translated leaf label yields a path; for
			// example, the translated "&Analyses", then "|", then the translated "&Fiche Stock"
			// gives a two-segment path.
			string strAnalyse = LoadResources.LoadPack.Translate("&Analyses") + "|" ;
			string strBaseTravail = LoadResources.LoadPack.Translate("&Base de travail") + "|" ;
			// This segment is only used after strBaseTravail, giving the three-segment path for
			// the mass-modification menu item.
			string strRobotsMasse = LoadResources.LoadPack.Translate("&Robots de modification de masse") + "|";
			// The FicheStock and FichesPhoto types here get GestionnaireStocks, the alias for
			// FicheStock declared above. The Fiche Stock menu item and its model selector list
			// both read and write rights. Both entries for ModificationMassif list only the write
			// right. All tabs list only the read right. ModificationMassif and FSMere each appear
			// as both a model selector and a menu item. The "Editions photos" item is the only
			// entry with a non-empty first argument and an extra true flag.
			return new PlugIns.PluginEntry[] { 
				new ObnoTor.PluginMenuEntry("", strAnalyse + LoadResources.LoadPack.Translate("&Fiche Stock") , "fstock", typeof(GestionnaireStocks.FSMere), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock, JaldaNex.CSTRights.Params_WriteFicheStock}),
				new ObnoTor.PluginMenuEntry(strAnalyse + LoadResources.LoadPack.Translate("&Gestionnaire d'analyses")  , strAnalyse + LoadResources.LoadPack.Translate("Editions &photos"), typeof(FichesPhoto.EditionsPhotoMenu), true, new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock }),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.GeneralMagasin), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Detail), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Commande), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Reception), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.CodeArticle), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Transfert), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Vente), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.PrixSolde), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Magasin), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Critere), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Ecoulement), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.Lots), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginSelectModele( LoadResources.LoadPack.Translate("Modification massive des modèles"), typeof(FicheStock.Masse.ModificationMassif), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_WriteFicheStock}),
				new PlugIns.PluginSelectModele(LoadResources.LoadPack.Translate("Fiche Stock"), typeof(GestionnaireStocks.FSMere), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock, JaldaNex.CSTRights.Params_WriteFicheStock}),
				new ObnoTor.PluginMenuEntry("", strBaseTravail + strRobotsMasse +LoadResources.LoadPack.Translate("Modification modèles") , "", typeof(FicheStock.Masse.ModificationMassif), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_WriteFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(GestionnaireStocks.FSMere).ToString(), "conteneurTabForm1", "-",typeof(GestionnaireStocks.VisioCdesClient), new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Params_ReadFicheStock}),
				new PlugIns.PluginWindowsAddonTab(typeof(FicheStock.ParamModeleModif).ToString(), "vTabControlMain", "-",typeof(FicheStock.Modele.TabFormPhoto), new JaldaNex.CSTRights[]{ JaldaNex.CSTRights.Params_ReadFicheStock}),
			};
		}

		/// <summary>
		/// Returns the same constant on every call, and none of the entries above depend on it.
		/// </summary>
		protected override int GetPriority() {
			return 300;
		}
	}
}
