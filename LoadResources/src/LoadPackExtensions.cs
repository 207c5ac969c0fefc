namespace LoadResources
{
	/// <summary>
	/// The translation calls of LoadPack written on the text itself ("Bonjour,".Translate()), as
	/// 004, 070 and 075 call them.
	/// </summary>
	public static class LoadPackExtensions
	{
		public static string Translate(this string value)
		{
			return LoadPack.Translate(value);
		}

		public static string StringFormat(this string Txt, params object[] args)
		{
			return LoadPack.StringFormat(Txt, args);
		}
	}
}
