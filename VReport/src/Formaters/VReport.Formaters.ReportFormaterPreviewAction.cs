/*
 * A named action offered in a preview, with a test delegate and a value that is read and written
 * through events rather than stored. SetValue raises SetValueEvent. GetValue raises GetValueEvent
 * and returns whatever the handlers put in the args, or null when no handler is attached.
 */
#region Using Directives

using System;

#endregion


namespace VReport.Formaters
{
	/// <summary>
	/// Action that can be done in preview
	/// </summary>
	public class ReportFormaterPreviewAction
	{
		public enum TypeAction
		{
			Integer
		}

		#region Events & Eargs
		public class ValueEventArgs
		{
			public object Value=0;
			public ValueEventArgs(object Value)
			{
				this.Value=Value;
			}
		}
		public delegate void ValueEventHandler(ReportFormaterPreviewAction Source,ValueEventArgs Args);
		public event ValueEventHandler SetValueEvent;
		public event ValueEventHandler GetValueEvent;
		#endregion
		#region public delegate
		public delegate bool TestEventHandler();
		#endregion
		public TypeAction Action;
		public string Name="";
		public TestEventHandler TestMethod;

		public ReportFormaterPreviewAction(string Name,TypeAction Action,TestEventHandler TestAction)
		{
			this.Name=Name;
			this.Action=Action;
			this.TestMethod=TestAction;
		}

		public void SetValue(object Value)
		{
			if (SetValueEvent!=null)
				SetValueEvent(this,new ValueEventArgs(Value));
		}

		public object GetValue()
		{
			// Value starts as null, and the handlers must write Args.Value. When several handlers
			// are attached, the last write wins.
			ValueEventArgs Args=new ValueEventArgs(null);
			if (GetValueEvent!=null)
				GetValueEvent(this,Args);
			return Args.Value;
		}
	}
}
