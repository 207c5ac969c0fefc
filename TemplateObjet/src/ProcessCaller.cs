/*
 * Runs an external program with standard input, output and error redirected, and reports its
 * output to event listeners. Run starts the process and two reader threads. WaitForExit polls
 * until the process ends, killing it if a cancel was flagged, then joins the readers. Execute
 * chains Run and WaitForExit. The overload that takes a parent registers this caller with that
 * parent while it runs, so cancelling the parent reaches it. The _running flag rejects a second
 * Run while one is active.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace TemplateObjet
{
	/// <summary>Effectue et suit un appel à une application externe</summary>
	public class ProcessCaller : ProgressTraitment
	{
		public readonly string FileName;
		public readonly string Arguments;
		public readonly string WorkingDirectory;

		public ISynchronizeInvoke PostEventSynchronizeObject;

		public delegate void DataReceivedEventHandler(ProcessCaller Caller, string Text);
		public delegate void ExceptionOnReceiveReceivedEventHandler(ProcessCaller Caller, Exception ex);

		/// <summary>
		/// Returns 0 before any Run; read it after WaitForExit, since Process.ExitCode throws while
		/// the process is still running.
		/// </summary>
		public int ExitCode { get { return (_process == null ? 0 : _process.ExitCode); } }

		public Encoding OutputEncoding;
		public Encoding OutputErrorEncoding = System.Text.Encoding.Default;
		/// <summary>
		/// When set, ReadStdOut reads raw bytes into this buffer instead of text lines, and raises
		/// StdOutReceived with null text. Handlers take the chunk from BinaryReadBuffer and
		/// BinaryReadBufferLen, and must consume it before returning, because the next read
		/// overwrites it.
		/// </summary>
		public System.Byte[] BinaryReadBuffer;
		public int BinaryReadBufferLen;

		private Process _process;

		private bool _running;

		private Thread _stdOutThread;
		private Thread _stdErrThread;

		public event DataReceivedEventHandler StdOutReceived;
		public event DataReceivedEventHandler StdErrReceived;
		public event ExceptionOnReceiveReceivedEventHandler ExceptionOnReceived;

		public class AlreadyInRunException : Exception
		{
			public AlreadyInRunException()
				: base("Traitement déjà en cours !") { }
		}

		public ProcessCaller(string ApplicationFileName, string Args, string WorkingDir)
		{
			FileName = ApplicationFileName;
			Arguments = Args;
			WorkingDirectory = WorkingDir;
		}

		public override void Execute(ProgressTraitment Traitment, params object[] Donnees)
		{
			// Registration comes first so that a cancel on the parent is passed down to this
			// caller. Register can throw CancelException before the try, in which case there is
			// nothing to unregister.
			Traitment.Register(this);
			try
			{
				Execute(Donnees);
			}
			finally
			{
				Traitment.Unregister(this);
			}
		}

		public override void Execute(params object[] Donnees)
		{
			Run();
			WaitForExit();
		}

		public virtual void Run()
		{
			// A caller runs one process at a time. It can run again only after WaitForExit has
			// seen the process exit, or after Start returned false or threw.
			if (_running)
				throw new AlreadyInRunException();

			_running = true;

			_process = new Process();
			_process.StartInfo.UseShellExecute = false;
			_process.StartInfo.RedirectStandardOutput = true;
			_process.StartInfo.RedirectStandardError = true;
			_process.StartInfo.RedirectStandardInput = true;
			_process.StartInfo.CreateNoWindow = true;
			_process.StartInfo.FileName = FileName;
			_process.StartInfo.Arguments = Arguments;
			_process.StartInfo.WorkingDirectory = WorkingDirectory;
			if (OutputEncoding != null)
				_process.StartInfo.StandardOutputEncoding = OutputEncoding;
			if (OutputErrorEncoding != null)
				_process.StartInfo.StandardErrorEncoding = OutputErrorEncoding;

			bool Started;
			try
			{
				Started = _process.Start();
			}
			catch
			{
				_running = false;
				throw;
			}
            if (Started)
			{
				// Separate threads drain each pipe, so the child cannot block on one full pipe
				// while the other is being read.
				_stdOutThread = new Thread(new ThreadStart(ReadStdOut));
				_stdErrThread = new Thread(new ThreadStart(ReadStdErr));
				_stdOutThread.Start();
				_stdErrThread.Start();
			}
			else
				_running = false;
		}

		public virtual void WaitForExit()
		{
			if (_process == null)
				return;

			while (!_process.HasExited)
			{
				Thread.Sleep(500);
				// Cancellation is seen only after each 500 ms sleep. The process is then killed
				// and CancelCheck throws, so the reader threads are not joined on this path.
				if (_CancelFlag != CancelExecutionFlag.NoAbort)
				{
					_process.Kill();
					_running = false;
					CancelCheck();
				}
			}
			if (_stdOutThread != null)
				_stdOutThread.Join();
			if (_stdErrThread != null)
				_stdErrThread.Join();
			_running = false;
		}
		
		protected virtual void ReadStdOut()
		{
			try
			{
				if (BinaryReadBuffer != null)
				{
					int CurReadLength = 0;
					do
					{
						CurReadLength = _process.StandardOutput.BaseStream.Read(BinaryReadBuffer, 0, BinaryReadBuffer.Length);
						BinaryReadBufferLen = CurReadLength;
						// A zero-length read marks end of stream and ends the loop.
						if ((CurReadLength > 0) && (StdOutReceived != null))
						{
							if (PostEventSynchronizeObject == null)
								StdOutReceived(this, null);
							else PostEventSynchronizeObject.Invoke(StdOutReceived, new object[] { this, null });
						}
					} while (CurReadLength > 0);
				}
				else
				{
					string Elem;
					while ((Elem = _process.StandardOutput.ReadLine()) != null)
					{
						if (StdOutReceived != null)
						{
							if (PostEventSynchronizeObject == null)
								StdOutReceived(this, Elem);
							else PostEventSynchronizeObject.Invoke(StdOutReceived, new object[] { this, Elem });
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Raised directly on the reader thread, not through PostEventSynchronizeObject.
				if (ExceptionOnReceived != null)
					ExceptionOnReceived(this, ex);
			}
		}

		/// <summary>
		/// Always reads text lines, even when BinaryReadBuffer is set. Its exceptions are swallowed
		/// without raising ExceptionOnReceived.
		/// </summary>
		protected virtual void ReadStdErr()
		{
			try
			{
				string Elem;
				while ((Elem = _process.StandardError.ReadLine()) != null)
				{
					if (StdErrReceived != null)
					{
						if (PostEventSynchronizeObject == null)
							StdErrReceived(this, Elem);
						else PostEventSynchronizeObject.Invoke(StdErrReceived, new object[] { this, Elem });
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>Ecrit dans le canal d'entrée standard du processus</summary>
		public void WriteLine(string Txt)
		{
			// Does nothing before the first Run. Flushing makes the child see the line
			// immediately.
			if (_process == null)
				return;
			_process.StandardInput.WriteLine(Txt);
			_process.StandardInput.Flush();
		}

		/// <summary>Ecrit dans le canal d'entrée standard du processus</summary>
		public void WriteBytes(byte[] Buffer, int Pos, int Length)
		{
			if (_process == null)
				return;
			_process.StandardInput.BaseStream.Write(Buffer, Pos, Length);
			_process.StandardInput.BaseStream.Flush();
		}
	}
}
