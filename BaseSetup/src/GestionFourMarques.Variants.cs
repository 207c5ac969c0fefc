/*
 * Defines two variants of GestionFourMarques that differ only in the window title GetWindowsName
 * returns, each passing a fixed label through LoadResources.LoadPack.Translate.
 */
using System.Windows.Forms;

using MelnoBex;
using MelnoBex.Templates;

using Browse;

using ObnoTor;

using RenraLix;

using LanveTo;

using Listes;

using RepCommon;

using RepCommon.Constantes;

using TemplateRecord;

using RepGestionBase.Replication;

using GestionBase;

namespace BaseSetup
{
	public class GestionFournisseurs : GestionFourMarques
	{
        /// <summary>
        /// Translate runs on every call, so the title follows the currently loaded language pack.
        /// </summary>
        protected override string GetWindowsName()
        {
            return LoadResources.LoadPack.Translate("Gestion des fournisseurs");
        }
	}
	public class GestionMarques : GestionFourMarques
	{
        protected override string GetWindowsName()
        {
            return LoadResources.LoadPack.Translate("Gestion des marques");
        }
	}
}
