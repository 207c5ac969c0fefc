using System;

namespace System.Select.Attribut
{
	/// <summary>
	/// Marks a class with the version in which its selection (saved settings) took its present form.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class SelectAttributVersionAttribute : Attribute
	{
		public SelectAttributVersionAttribute(string Version)
		{
		}
	}
}
