/*
 * Compiles source text in memory into an assembly through a CodeDom provider and can create an
 * instance of a named type from it. GetClassFrom calls GetAssembly and then
 * Assembly.CreateInstance. Compile errors are thrown as DynamicClassErrorException, which carries
 * the full CompilerResults.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;

namespace DynamicCodes
{
	public class DynamicClass
	{
		public static Assembly GetAssembly(string Code, string Provider)
		{		
			// An empty provider name falls back to C#.
			if(Provider == "") Provider = "csharp";
			CompilerParameters p = new CompilerParameters();
			p.GenerateExecutable = false;
			p.GenerateInMemory = true;
			p.CompilerOptions = "/optimize";

            // Referenced libraries are located next to this assembly, not in the working
            // directory.
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;

            p.ReferencedAssemblies.Add(dir+"TemplateObjet.dll");
			p.ReferencedAssemblies.Add(dir+"DynamicCodes.dll");
		
			CodeDomProvider CompilerPro = CodeDomProvider.CreateProvider(Provider);
			CompilerResults r = CompilerPro.CompileAssemblyFromSource(p, new string[]{Code});
			if(r.Errors.Count > 0)
			{
				string txt = "";
				foreach(CompilerError er in r.Errors)
				{
					// Each error is appended as, for example, "L3, CS1002, '; expected;".
					txt+=("L" + er.Line + ", " + er.ErrorNumber + ", '" + er.ErrorText + ";");
				}
				throw new DynamicClassErrorException(r, txt);
			}
			return r.CompiledAssembly;
		}
		
		public class DynamicClassErrorException : System.Exception
		{
			/// <summary>
			/// Kept so that callers can inspect every CompilerError, not just the joined message.
			/// </summary>
			public readonly CompilerResults CompileResults;
			internal DynamicClassErrorException(CompilerResults CompileResults, string Txt) : base(Txt)
			{
				this.CompileResults = CompileResults;
			}
		}
		
		public static object GetClassFrom(string Class, string Code, string Provider)
		{
			Assembly a = GetAssembly(Code, Provider);
			// CreateInstance returns null when no type has that name.
			if(a != null)
				return a.CreateInstance(Class);
			else return null;
		}
	}
}
