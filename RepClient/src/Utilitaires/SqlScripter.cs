using System;
using System.IO;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Exécuteur de fichier SQL
	/// </summary>
	public abstract class SqlScripter
	{
		/// <summary>
		/// Reports the current progress counter; compare it with _Lines, the line count of the
		/// script.
		/// </summary>
		public delegate void SqlScripterProgressionEventHandler(SqlScripter Scripter, int Progression);

		public event SqlScripterProgressionEventHandler Progress;

		public virtual void Close() { }

		/// <summary>
		/// Point de départ de l'objet SqlScripter. Utilisation de StreamReader.ReadLine(), mais peut être renommée dans les objets filles si nécessaires. Gère la comptabilisation des lignes.
		/// </summary>
		/// <param name="Stream"></param>
		public SqlScripter(Stream Stream)
		{
			// Reads the whole stream once only to count lines, then rewinds, so the stream must
			// support seeking.
			StreamReader sr = new StreamReader(Stream);
			while (!sr.EndOfStream)
			{
				sr.ReadLine();
				_Lines++;
			}
			// Rewinds so that Execute reads the script from the start.
			Stream.Seek(0, SeekOrigin.Begin);
			// An empty script counts as one line so that a progress computed against _Lines never
			// divides by zero.
			if (_Lines == 0)
				_Lines++;
		}

		protected int _Progress = 0;
		protected readonly int _Lines;

		public object Tag = null;

		public bool IgnoreErrors;

		protected void OnProgress()
		{
			// Checks for subscribers, since raising an event with none attached would throw.
			if (Progress != null)
				Progress(this, _Progress);
		}

		public virtual void Execute() { }
	}
}
