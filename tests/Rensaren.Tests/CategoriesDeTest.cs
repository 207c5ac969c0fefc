using System.Collections.Generic;
using System.Reflection;
using Filters;
using Filters.Extractor;
using PlugIns;

namespace Rensaren.Tests
{
	/// <summary>
	/// A plug-in of the test assembly, which the client's plug-in scan finds in its folder: it
	/// gives the filter categories embedded in this assembly (Categories/*.xml).
	/// </summary>
	public class CategoriesDeTest : Plugin
	{
		protected override PluginEntry[] GetEntries()
		{
			return new PluginEntry[0];
		}

		public override object[] GetFiltersCategories()
		{
			Assembly Asm = typeof(CategoriesDeTest).Assembly;
			List<ExtractCategory> Categories = new List<ExtractCategory>();
			foreach (string Res in FilterComponent.AutoDetectBuildInCategories(Asm))
				Categories.Add(new ExtractCategory(Asm, Res));
			return Categories.ToArray();
		}
	}
}
