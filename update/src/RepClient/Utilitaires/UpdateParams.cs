using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Diagnostics;

namespace RepClient.Utilitaires
{
    /// <summary>
    /// Paramètres de passage pour le programme update.exe
    /// </summary>
    [Serializable()]
    public class UpdateParams
    {
        /// <summary>
        /// Mode de lancement de l'exécutable à la fin de la mise à jour
        /// </summary>
        public enum ExecutingMethod
        {
            /// <summary>
            /// Exécutable graphique qui demande des paramètres
            /// </summary>
            FrontEnd,

            /// <summary>
            /// Serveur lancé en tâche de fond classique
            /// </summary>
            Console,

            /// <summary>
            /// Service windows (utiliser le nom du service)
            /// </summary>
            Service
        }

        public ExecutingMethod ExeMode;
        /// <summary>
        /// Array view of Patches; XmlSerializer stores the list through both members, and the
        /// setter replaces its contents.
        /// </summary>
        public string[] Patcher
        {
            get { return Patches.ToArray(); }
            set
            {
                Patches.Clear();
                Patches.AddRange(value);
            }
        }
        public string WorkingDir = "";
        public string ExeFullFile = "";
        public string ServiceName = "";
        public string ConfFile = "";

        /// <summary>
        /// Evaluated when the object is created, so it is the caller's own process id unless the
        /// serialized value replaces it.
        /// </summary>
        public int ProcessId = Process.GetCurrentProcess().Id;

        public string Host = "";
        public int Port = 3000;
        public string User = "";
        public string Password = "";

        public List<string> Patches = new List<string>();

        /// <summary>
        /// Process d'instanciation d'une configuration venant d'un paramètre
        /// </summary>
        public UpdateParams()
        {
        }

        /// <summary>
        /// Création de la configuration courante
        /// </summary>
        public string CreateParams()
        {
            StringWriter sw = new StringWriter();
            try
            {
                XmlSerializer xsc = new XmlSerializer(typeof(UpdateParams));
                xsc.Serialize(sw, this);

                // The XML is Base64-encoded so it fits into a single command-line argument without
                // quoting problems.
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(sw.GetStringBuilder().ToString()));
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// The file is deleted even when reading or parsing fails, so the parameters are read once
        /// only.
        /// </summary>
        public static UpdateParams ReadFromArgsFile(string Filename)
        {
            try
            {
                StreamReader sr = new StreamReader(Filename, Encoding.UTF8);
                try
                {
                    // Only the first line is read; this works because CreateParams output is
                    // Base64 with no line breaks.
                    string content = sr.ReadLine();
                    return GetFrom(content);
                }
                finally
                {
                    sr.Close();
                }
            }
            finally
            {
                File.Delete(Filename);
            }
        }

        public string SaveIntoArgsFile()
        {
            // Creates a uniquely named empty file in the user's temp folder; it is removed if
            // writing fails.
            string tmpFile = Path.GetTempFileName();
            try
            {
                StreamWriter sw = new StreamWriter(tmpFile, false, Encoding.UTF8);
                try
                {
                    sw.Write(CreateParams());
                }
                finally
                {
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                File.Delete(tmpFile);
                throw ex;
            }

            return tmpFile;
        }

        /// <summary>
        /// Ramène la config à partir d'un paramètre d'appel
        /// </summary>
        public static UpdateParams GetFrom(string args)
        {
            // Bad Base64 throws FormatException and bad XML throws InvalidOperationException; both
            // reach the caller.
            StringReader sr = new StringReader(Encoding.UTF8.GetString(Convert.FromBase64String(args)));
            try
            {
                XmlSerializer xsc = new XmlSerializer(typeof(UpdateParams));
                return (UpdateParams)xsc.Deserialize(sr);
            }
            finally
            {
                sr.Close();
            }
        }
    }
}
