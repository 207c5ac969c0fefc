namespace RepDaemon.Utilitaires.AdConsole
{
	using System;

	/// <summary>
	/// Couleurs proposées par les consoles étendues.
	/// </summary>
	public enum AdConsoleColors
	{
		Grey,
		Green,
		Cyan,
		DarkBlue
	}

	/// <summary>
	/// Console capable de changer la couleur du texte écrit ensuite sur la sortie standard.
	/// </summary>
	public abstract class ExtConsole
	{
		/// <summary>
		/// Couleurs vives pour tous les messages ("bcolor").
		/// </summary>
		protected readonly bool _Bright;

		protected ExtConsole(bool Bright)
		{
			_Bright = Bright;
		}

		/// <summary>
		/// Change la couleur du texte ; Bold (ou le mode vif) donne la teinte claire.
		/// </summary>
		public abstract void SetForeGroundColour(AdConsoleColors Colour, bool Bold);

		/// <summary>
		/// Revient à la couleur d'origine de la console.
		/// </summary>
		public abstract void SetDefaultForeGroundColour();
	}

	/// <summary>
	/// Terminal Unix : séquences d'échappement ANSI.
	/// </summary>
	public class TermConsole : ExtConsole
	{
		public TermConsole() : this(false) { }
		public TermConsole(bool Bright) : base(Bright) { }

		public override void SetForeGroundColour(AdConsoleColors Colour, bool Bold)
		{
			int Code;
			switch (Colour)
			{
				case AdConsoleColors.Green: Code = 32; break;
				case AdConsoleColors.Cyan: Code = 36; break;
				case AdConsoleColors.DarkBlue: Code = 34; break;
				default: Code = 37; break;
			}
			Console.Write("\x1b[" + ((Bold || _Bright) ? "1;" : "0;") + Code + "m");
		}

		public override void SetDefaultForeGroundColour()
		{
			Console.Write("\x1b[0m");
		}
	}

	/// <summary>
	/// Console Windows : couleurs de System.Console.
	/// </summary>
	public class WindowsConsole : ExtConsole
	{
		public WindowsConsole() : this(false) { }
		public WindowsConsole(bool Bright) : base(Bright) { }

		public override void SetForeGroundColour(AdConsoleColors Colour, bool Bold)
		{
			bool Light = Bold || _Bright;
			switch (Colour)
			{
				case AdConsoleColors.Green: Console.ForegroundColor = Light ? ConsoleColor.Green : ConsoleColor.DarkGreen; break;
				case AdConsoleColors.Cyan: Console.ForegroundColor = Light ? ConsoleColor.Cyan : ConsoleColor.DarkCyan; break;
				case AdConsoleColors.DarkBlue: Console.ForegroundColor = Light ? ConsoleColor.Blue : ConsoleColor.DarkBlue; break;
				default: Console.ForegroundColor = Light ? ConsoleColor.White : ConsoleColor.Gray; break;
			}
		}

		public override void SetDefaultForeGroundColour()
		{
			Console.ResetColor();
		}
	}
}
