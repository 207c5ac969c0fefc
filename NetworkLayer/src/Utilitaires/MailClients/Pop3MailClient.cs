/*
 * Speaks POP3 over its own TCP connection to list, download and delete messages. Connect logs in
 * with USER and PASS and keeps the host, port and credentials in fields. Later commands first call
 * _AssureIsConnected, which logs in again with those values if the socket has dropped. Each
 * command writes one CRLF-terminated line, reads the reply through _ReadFromServer and checks that
 * it starts with "+OK". While a command runs, the Canceling event of the caller's progress object
 * is wired to close the socket, and finally unhooks it.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;

using LoadResources;
using TemplateObjet;

namespace NetworkLayer.Utilitaires.MailClients
{
	public class Pop3MailClient : TcpClient,IMailClient
	{
		string Host = "";
		ushort Port = 110;
		string Username = "";
		string Password = "";
		/// <summary>
		/// Set by every _ReadFromServer call when the stream ended before a line terminator.
		/// RetrieveMail uses it to tell an empty body line from a closed connection.
		/// </summary>
		bool EndOfStreamReached = false;

		#region Read/Write functions
		/// <summary>
		/// Both readers decode with ASCII, so bytes above 127 come back as '?'.
		/// </summary>
		private string _ReadHeaderLine()
		{
			return Encoding.ASCII.GetString(_ReadFromServer());
		}
		
		private string _ReadServerResponse()
		{
			return Encoding.ASCII.GetString(_ReadFromServer());
		}
		
		/// <summary>
		/// Reads one line byte by byte and returns it without its terminator, so "+OK ready\r\n"
		/// gives "+OK ready". A bare LF also ends the line, and a CR followed by any other byte
		/// keeps both bytes. If the stream ends, even right after a CR, the bytes read so far are
		/// returned and EndOfStreamReached is set.
		/// </summary>
		private byte[] _ReadFromServer()
		{
			using(MemoryStream Buffer = new MemoryStream()) {
				NetworkStream S = GetStream();
				EndOfStreamReached = false;
				
				int C = 0;
				
				do {
					C = S.ReadByte();
					
					if (C < 0) {
						EndOfStreamReached = true;
						break;
					} else if (C == 10) {
						break;
					} else if (C == 13) {
						int R = S.ReadByte();
						
						if (R < 0) { EndOfStreamReached = true; break; }
						if (R == 10) break;
						
						Buffer.WriteByte((byte) C);
						Buffer.WriteByte((byte) R);
					} else {
						Buffer.WriteByte((byte) C);
					}
				}while(true);
				
				return Buffer.ToArray();
			}
		}
		
		/// <summary>
		/// No line ending is added, so callers append "\r\n" themselves.
		/// </summary>
		private void _Write(string message)
		{
			ASCIIEncoding Encoding = new ASCIIEncoding();
			
			byte[] bytes = Encoding.GetBytes(message);
			
			NetworkStream S = GetStream();

			S.Write(bytes,0,bytes.Length);
		}
		#endregion
		
		#region IMailClient members
		/// <summary>
		/// Reconnects with the values saved by the last Connect; before any Connect these are the
		/// field defaults.
		/// </summary>
		private void _AssureIsConnected(ProgressTraitment ConnectTraitment)
		{
			if (! Connected) {
				Connect(ConnectTraitment,Host,Port,Username,Password);
			}
		}
		
		
		public void Connect(ProgressTraitment ConnectTraitment,VNWURL Url)
		{
			if (Url.Protocol.ToLower() != "pop3") {
				throw new ArgumentException(LoadPack.Translate("L'URL fournie n'est pas correcte pour le protocole POP3 !"));
			}
			
			Connect(ConnectTraitment,Url.Host,Url.Port,Url.User,Url.Password);
		}
		
		public void Connect(ProgressTraitment ConnectTraitment,string Host, ushort Port, string Username, string Password)
		{
			this.Host = Host;
			this.Port = Port;
			this.Username = Username;
			this.Password = Password;
			
			ConnectTraitment.Canceling+=this.MailTraitment_Canceling;
			
			try {
				base.Connect(Host,Port);
				
				// The server greets first, so its line is read before USER is sent.
				string Response = _ReadServerResponse();
				
				if (Response.Substring(0,3).ToUpper() != "+OK") {
					throw new Exception(LoadPack.StringFormat("Le serveur a répondu de manière inapropriée ({0})!",Response));
				}
				
				_Write("USER " + Username + "\r\n");
				Response = _ReadServerResponse();
				
				if (Response.Substring(0,3).ToUpper() != "+OK") {
					throw new Exception(LoadPack.StringFormat("Le serveur a refusé votre identification ({0})!",Response));
				}
				
				_Write("PASS " + Password + "\r\n");
				Response = _ReadServerResponse();
				
				if (Response.Substring(0,3).ToUpper() != "+OK") {
					throw new Exception(LoadPack.StringFormat("Le serveur a refusé votre mot de passe ({0})!",Response));
				}
			} finally {
				ConnectTraitment.Canceling-=this.MailTraitment_Canceling;
			}
		}
		
		public void Disconnect(ProgressTraitment DisconnectTraitment)
		{
			DisconnectTraitment.Canceling+=this.MailTraitment_Canceling;
			
			try {
				_Write("QUIT\r\n");
				string Response = _ReadServerResponse();
				
				if (Response.Substring(0,3).ToUpper() != "+OK") {
					throw new Exception(LoadPack.StringFormat("Le serveur a répondu de manière inapropriée ({0})!",Response));
				}
			} catch {
				try {
					NetworkStream S = GetStream();
					
					if (S != null) {
						S.Close();
					}
				} catch {
				}
			} finally {
				DisconnectTraitment.Canceling-=this.MailTraitment_Canceling;
			}
		}
		
		public Mail[] ListMails(ProgressTraitment ListTraitment)
		{
			List<Mail> Mails = new List<Mail>();
			
			_AssureIsConnected(ListTraitment);

			ListTraitment.Canceling+=this.MailTraitment_Canceling;
			
			try {
				_Write("LIST\r\n");
				string Response = _ReadServerResponse();
				
				if (Response.Substring(0,3).ToUpper() != "+OK") {
					throw new Exception(LoadPack.StringFormat("Le serveur a répondu de manière inapropriée ({0})!",Response));
				}
				
				// After "+OK", each line is "id size", so "2 1350" becomes Mail("2", 1350); a lone
				// "." ends the list.
				do {
					Response = _ReadServerResponse();
					
					if (Response == ".") break;
					string[] MailParts = Response.Split(' ');
					
					Mails.Add(new Mail(MailParts[0],(Convert.ToInt32(MailParts[1]))));
				}while(true);	
			} finally {
				ListTraitment.Canceling-=this.MailTraitment_Canceling;
			}
			
			return Mails.ToArray();
		}
		
		public void RetrieveMail(ProgressTraitment RetrieveTraitment,Mail MailToRetrieve)
		{
			_AssureIsConnected(RetrieveTraitment);

			RetrieveTraitment.Canceling+=this.MailTraitment_Canceling;
			
			try {
				_Write("RETR " + MailToRetrieve.Id + "\r\n");
				string Response = _ReadServerResponse();
				
				if (Response.Substring(0,3).ToUpper() != "+OK") {
					throw new Exception(LoadPack.StringFormat("Erreur à la rétribution du message {0} (le serveur a répondu : {1})!",MailToRetrieve.Id,Response));
				}
				
				// Header lines are read until the first empty line, then body lines are appended
				// as raw bytes without CRLF until a lone ".". If the connection closes during the
				// headers, the empty read switches to the body, where the next empty read with
				// EndOfStreamReached set raises the IOException.
				bool ReadingHeaders = true;
				do {
					if (ReadingHeaders) {
						string Line = _ReadHeaderLine();
						
						if (Line == "") {
							ReadingHeaders=false;
						} else {
							MailToRetrieve.AddHeader(Line);
						}
					} else {
						byte[] Line = _ReadFromServer();
						
						if (Line.Length == 1 && Line[0]=='.') break;
						if (Line.Length == 0 && EndOfStreamReached) {
							throw new IOException(LoadPack.Translate("La connexion a été fermée par le serveur !"));
						}
						
						MailToRetrieve.AppendBody(Line);
					}
				}while(true);
			} finally {
				RetrieveTraitment.Canceling-=this.MailTraitment_Canceling;
			}
		}
		
		public void Delete(ProgressTraitment DeleteTraitment,Mail MailToDelete)
		{
			_AssureIsConnected(DeleteTraitment);

			DeleteTraitment.Canceling+=this.MailTraitment_Canceling;
			
			try {
				// Under POP3, DELE only marks the message; the server removes it when the session
				// ends with QUIT.
				_Write("DELE " + MailToDelete.Id + "\r\n");
				string Response = _ReadServerResponse();
				
				if (Response.Substring(0,3).ToUpper() != "+OK") {
					throw new Exception(LoadPack.StringFormat("Erreur à l'effacement du message {0} (le serveur a répondu : {1})!",MailToDelete.Id,Response));
				}
			} finally {
				DeleteTraitment.Canceling-=this.MailTraitment_Canceling;
			}
		}
		#endregion
		
		/// <summary>
		/// Closing the client breaks a read blocked in the running command, which then ends with an
		/// exception.
		/// </summary>
		private void MailTraitment_Canceling(object sender, EventArgs e)
		{
			this.Close();
		}
		
	}
}
