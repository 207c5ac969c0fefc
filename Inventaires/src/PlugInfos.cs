/*
 * Registers the inventory plugin with the host: GetName supplies its name and GetEntries builds
 * its entries, each requiring the Params_WriteFicheStock right. The ReloadTitle methods each copy
 * one category or level label from the current user's behaviour settings into an out parameter.
 */
using System;
using Parametre;
using PlugIns;
using ObnoTor;

namespace Inventaires
{
	public class PlugInfos : Plugin
	{
        protected override string GetName()
		{
			return "Inventaires";
		}

		protected override PluginEntry[] GetEntries()
        {
            String strPrefix = LoadResources.LoadPack.Translate("&Stock")+"|";
            // Builds three entries: a form opening ListeInventaires, an InventByModele tab added
            // to the conteneurTabForm1 container of FicheStock.FSMere (identified by its type name
            // string), and an InventaireDirect entry offered in model selection.
            PluginEntry[] pl = new PluginEntry[]{
                new ObnoTor.VFormPluginEntry("",strPrefix+LoadResources.LoadPack.Translate("&Inventaires"  ),         "",typeof(ListeInventaires),JaldaNex.CSTRights.Params_WriteFicheStock),
                new PlugIns.PluginWindowsAddonTab(typeof(FicheStock.FSMere).ToString(),"conteneurTabForm1","-",typeof(InventByModele) ,JaldaNex.CSTRights.Params_WriteFicheStock),
                new PlugIns.PluginSelectModele(LoadResources.LoadPack.Translate("Inventaires"),typeof(InventaireDirect),JaldaNex.CSTRights.Params_WriteFicheStock),
            };


			return pl;
		}
		/// <summary>
		/// Reads the setting on each call, so the title follows the current user's settings rather
		/// than a value captured when the entries were built.
		/// </summary>
		private void ReloadTitleCat1(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Categorie1;
		}
		private void ReloadTitleCat2(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Categorie2;
		}
		private void ReloadTitleCat3(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Categorie3;
		}
		private void ReloadTitleCat4(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Categorie4;
		}
		private void ReloadTitleNiveau1(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Niveau1;
		}
		private void ReloadTitleNiveau2(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Niveau2;
		}
		private void ReloadTitleNiveau3(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Niveau3;
		}
		private void ReloadTitleNiveau4(PluginEntry Source, out string Title)
		{
			Title = Parametre.CurrentUser.Params.Comportement.Niveau4;
		}
	}
}
