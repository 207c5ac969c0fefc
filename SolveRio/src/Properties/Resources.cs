namespace SolveRio.Properties
{
	/// <summary>
	/// Les images de la fenêtre SolveRio. The picture itself is not in the tree: a blank
	/// placeholder of the picture box's size.
	/// </summary>
	internal static class Resources
	{
		internal static System.Drawing.Bitmap memor_ico
		{
			get { return new System.Drawing.Bitmap(64, 60); }
		}
	}
}
