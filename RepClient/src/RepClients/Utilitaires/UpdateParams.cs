/*
 * Carries the settings used to apply an update patch from one process to another. CreateParams
 * turns an instance into XML, then UTF-8 bytes, then Base64, so it fits on one line, and GetFrom
 * undoes those steps in reverse. SaveIntoArgsFile writes that line to a new temporary file and
 * returns its path, and ReadFromArgsFile reads it back and deletes the file, so the two hand the
 * settings over through disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Text;
using LoadResources;

namespace RepClients.Utilitaires
{
	/// <summary>
	/// Configuration utilisée pour l'application du patch de mise à jour.
	/// </summary>
	[Serializable]
	public class UpdateParams
	{
		/// <summary>Nom du service de réplication.</summary>
		public static string SERVICE_NAME = LoadPack.StringFormat("Service de réplication {0}", LoadPack.ProductName);

		/// <summary>
		/// Array view over Patches; the setter replaces the whole list rather than appending to it.
		/// </summary>
		public string[] Patcher {
			get {
				return this.Patches.ToArray();
			}
			set {
				this.Patches.Clear();
				this.Patches.AddRange(value);
			}
		}

		public string WorkingDir = "";

		public enum ExecutingMethod : int { FrontEnd, Console, Service }
		/// <summary>De quelle manière a été lancé le patcheur ?</summary>
		public ExecutingMethod ExeMode = ExecutingMethod.Console;

		public string ExeFullFile = "";

		public string ServiceName = "";

		public string ConfFile = "";

		/// <summary>
		/// Set from the running process at construction; XML deserialization runs the constructor
		/// first, so a serialized value replaces it.
		/// </summary>
		public int ProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;

		public string Host = "";
		public int Port = 3000;
		public string User = "";
		public string Password = "";

		public List<string> Patches = new List<string>();

		public UpdateParams()
		{
			this.ServiceName = SERVICE_NAME;
		}

		public string  CreateParams()
		{
			System.IO.StringWriter writer = new System.IO.StringWriter();
			try {
				XmlSerializer xmlOut = new XmlSerializer(typeof(UpdateParams));
				xmlOut.Serialize(writer, this);
				return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(writer.GetStringBuilder().ToString()));
			} finally {
				writer.Close();
			}
		}

		public static UpdateParams ReadFromArgsFile(string Filename)
		{
			try {
				System.IO.StreamReader str = new System.IO.StreamReader(Filename, System.Text.Encoding.UTF8);
				try {
					string args = str.ReadLine();
					// An empty file makes ReadLine return null, so GetFrom throws; the outer
					// finally still deletes the file.
					return GetFrom(args);
				} finally {
					str.Close();
				}
			} finally {
				File.Delete(Filename);
			}
		}

		/// <summary>
		/// Sauvegard les arguments dans un fichier temporaire. Le fichier contenant les arguments est à libéré
		/// par l'utilisateur de cette méthode.
		/// </summary>
		/// <returns></returns>
		public string SaveIntoArgsFile()
		{
			string TempFile = System.IO.Path.GetTempFileName();
			try {
				System.IO.StreamWriter str = new System.IO.StreamWriter(TempFile, false, System.Text.Encoding.UTF8);
				try {
					str.WriteLine(CreateParams());
				} finally {
					str.Close();
				}
			} catch (Exception ex) {
				// On any failure the temporary file is removed before rethrowing, so the caller
				// owns a file only when a path is returned.
				File.Delete(TempFile);
				throw ex;
			}
			return TempFile;
		}



		public static UpdateParams GetFrom(string args)
		{
			System.IO.StringReader reader = new System.IO.StringReader(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(args)));
			try {
				XmlSerializer xmlIn = new XmlSerializer(typeof(UpdateParams));
				UpdateParams param = (UpdateParams)xmlIn.Deserialize(reader);
				// Any ServiceName carried in the XML is dropped in favour of the local static
				// value.
				param.ServiceName = SERVICE_NAME;
				return param;
			} finally {
				reader.Close();
			}
		}
	}
}
