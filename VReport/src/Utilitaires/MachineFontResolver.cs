using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Fonts;

namespace VReport.Utilitaires
{
	/// <summary>
	/// Trouve les polices des rapports et étiquettes parmi celles de la machine. PDFsharp ne trouve
	/// seul que les polices de Windows : ailleurs, Arial, Times New Roman et Courier New sont prises
	/// chez leurs jumelles métriques Liberation (fonts-liberation), et toute autre famille absente
	/// chez Liberation Sans.
	/// </summary>
	public class MachineFontResolver : IFontResolver
	{
		private static readonly object _Lock = new object();
		private readonly Dictionary<string, string> _Files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Installe le résolveur une fois pour toutes, avant la première police créée.
		/// </summary>
		public static void Register()
		{
			lock (_Lock)
			{
				if (GlobalFontSettings.FontResolver == null)
					GlobalFontSettings.FontResolver = new MachineFontResolver();
			}
		}

		private MachineFontResolver()
		{
			string[] Folders = new string[] {
				Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
				"/usr/share/fonts", "/usr/local/share/fonts",
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".fonts") };
			foreach (string Folder in Folders)
			{
				if (Folder == "" || !Directory.Exists(Folder))
					continue;
				foreach (string File in Directory.GetFiles(Folder, "*.ttf", SearchOption.AllDirectories))
				{
					string Face = Path.GetFileNameWithoutExtension(File);
					if (!_Files.ContainsKey(Face))
						_Files.Add(Face, File);
				}
			}
		}

		private static string Twin(string FamilyName)
		{
			switch (FamilyName.Replace(" ", "").ToLowerInvariant())
			{
				case "arial":
				case "helvetica":
				case "microsoftsansserif":
					return "LiberationSans";
				case "timesnewroman":
				case "times":
					return "LiberationSerif";
				case "couriernew":
				case "courier":
					return "LiberationMono";
			}
			return FamilyName.Replace(" ", "");
		}

		public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
		{
			string Style = isBold ? (isItalic ? "BoldItalic" : "Bold") : (isItalic ? "Italic" : "Regular");
			string Face = Twin(familyName) + "-" + Style;
			if (_Files.ContainsKey(Face))
				return new FontResolverInfo(Face);
			// Under Windows the family is found among the Windows fonts.
			FontResolverInfo Platform = PlatformFontResolver.ResolveTypeface(familyName, isBold, isItalic);
			if (Platform != null)
				return Platform;
			Face = "LiberationSans-" + Style;
			if (_Files.ContainsKey(Face))
				return new FontResolverInfo(Face);
			return null;
		}

		public byte[] GetFont(string faceName)
		{
			return File.ReadAllBytes(_Files[faceName]);
		}
	}
}
