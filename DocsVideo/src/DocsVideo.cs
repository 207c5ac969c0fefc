/*
 * Registers a plugin that puts a video help window in the application menu, and declares the
 * metadata records for those videos. PlugInfos returns a name, one menu entry and a priority to
 * its Plugin base, while VideoAttributeFile groups VideoAttributes entries under a generic
 * XML-serializable base.
 */
using System;
using PlugIns;
using ObnoTor;
using RepCommon;
using LoadResources;
using RepClient;
using JaldaNex;
using System.Collections.Generic;
using AxWMPLib;
using DesignProgress;
namespace DocsVideo
{
	public class PlugInfos : PlugIns.Plugin
	{
		
		protected override string GetName()
		{
			// The plugin name is a fixed literal and is not passed through LoadPack.Translate,
			// unlike the menu labels.
			return "Aide";
		}
		
		public override void SetParamsList(TemplateObjet.ParamsControl.ParamsSet Params)
		{
			
			// Only forwards to the base, so no parameters are handled here.
			base.SetParamsList(Params);
		}
		
		protected override PlugIns.PluginEntry[] GetEntries()
		{
			// The menu path is built as translated parent and entry joined by "|"; the window
			// opens only for connected users.
			return new PlugIns.PluginEntry[]{new ObnoTor.VFormPluginEntry("", LoadPack.Translate("&?")+"|"+LoadPack.Translate("&Aide vidéo"), "", typeof (DocsVideo.Windoc), CSTRights.Connected)};
		}
		
		protected override int GetPriority()
		{
			return 10001;
		}
	}
	
	
	public class VideoAttributes
	{
		public string Filename;
		public string Nom;
		public string Description;
		public string Category;
		public int Duree;
		public RepCommon.VideoAideNiveau Niveau;
		public DateTime DateCreation;
		public List<string> Keywords;
		public VideoAttributes()
		{
		}
		/// <summary>
		/// Category and DateCreation are left unset here, so they keep null and DateTime.MinValue.
		/// </summary>
		public VideoAttributes(string filename, string nom, string desc, int duree, RepCommon.VideoAideNiveau niveau, List<string> keywords)
		{
			this.Filename = filename;
			this.Nom=nom;
			this.Description=desc;
			this.Duree=duree;
			this.Niveau=niveau;
			this.Keywords=keywords;
		}
	}

	/// <summary>
	/// The class passes its own type to the generic base.
	/// </summary>
	public class VideoAttributeFile : TemplateObjet.SerializableXml<VideoAttributeFile> {
		public VideoAttributes[] VideosAttributes;
		public VideoAttributeFile() {}
	}

}
