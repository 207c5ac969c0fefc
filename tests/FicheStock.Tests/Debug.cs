using System;
using Xunit;
namespace FicheStock.Tests
{
	[Collection("Fenetres")]
	public class DebugTests
	{
		[Fact]
		public void Debug()
		{
			using (Session S = new Session())
			{
				try
				{
					FSMere f = new FSMere();
					f.Show();
					Session.Attendre(() => false, 2000);
					throw new Exception("OK visible=" + f.Visible + " " + Session.Journal);
				}
				catch (Exception e) { throw new Exception("DBG " + e.ToString() + "\n" + Session.Journal); }
			}
		}
	}
}
