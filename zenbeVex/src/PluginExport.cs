/*
 * Registers MAJTransfert as the plugin's one update job, available to users who hold the RawImport
 * right.
 */
using PlugIns;
using RepCommon;
using static LoadResources.LoadPack;
using JaldaNex;

namespace zenbeVex
{
	public class PluginExport : Plugin
	{
		protected override string GetName()
		{
			return "zenbeVex";
		}

		protected override PluginEntry[] GetEntries()
		{
			return new PluginEntry[]
			{
				new PluginMAJTraitment("MAJTransfert", typeof(MAJTransfert),
									   new CSTRights[] { CSTRights.RawImport }),
			};
		}
	}
}
