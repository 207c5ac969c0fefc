using System.Collections.Generic;
using System.Reflection;
using Filters;
using Filters.Extractor;
using PlugIns;

namespace EditionsSpec.Tests
{
	/// <summary>
	/// A plug-in of the service's folder that brings the store filter category (Categories/*.xml),
	/// the way the plug-ins bring theirs (the built-in categories of 046 are not in the tree).
	/// </summary>
	public class CategoriesDeTest : Plugin
	{
		protected override string GetName() { return "CategoriesDeTest"; }

		protected override PluginEntry[] GetEntries() { return new PluginEntry[0]; }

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
