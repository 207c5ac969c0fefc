using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;

namespace HttpServer
{
    /// <summary>
    /// One reusable connection handler; after Clean it is returned to the server's pool of free
    /// clients.
    /// </summary>
    public class HttpClient
    {
        public const int _ReadBufferSize = 0x2000;

        /// <summary>
        /// Communication avec le client en cours...
        /// </summary>
        internal ClientState _State = ClientState.Clean;
        /// <summary>
        /// Indique que le client est déjà ok pour fonctionner
        /// </summary>
        private bool _IsBusy = false;
        internal HttpServer _HttpServer;
        /// <summary>
        /// Socket de connexion au Client
        /// </summary>
        internal Socket _ClientSocket;
        /// <summary>
        /// Buffer de lecture du Socket
        /// </summary>
        private byte[] _ReadBuffer;
        /// <summary>
        /// Chrono de lancement de reception des données
        /// </summary>
        private DateTime _StartReceive;

        private HttpRequest _Request;

        private Mutex _StateMutex = new Mutex();
        private Mutex _SocketMutex = new Mutex();

        /// <summary>
        /// Indique si le client est en train de faire une action.
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
        }

        public ClientState State
        {
            get { return _State; }
        }

        public HttpClient(HttpServer Parent)
        {
            _HttpServer = Parent;
        }

        private class AsyncWriteArgs
        {
            public byte[] SendBuffer = new byte[_ReadBufferSize];
            public Stream Source;
            public HttpResponse Response;

            public AsyncWriteArgs(Stream Source, HttpResponse Response)
            {
                this.Source = Source;
                this.Response = Response;
            }
        }

        /// <summary>
        /// Prépare l'object pour un nouveau client
        /// </summary>
        /// <param name="ClientSocket">Socket connexion client</param>
        internal void Prepare(Socket ClientSocket)
        {
            Console.WriteLine("Nouvelle connexion !");
            _IsBusy = true;
            _State = ClientState.Initing;
            _ClientSocket = ClientSocket;

            _ReadBuffer = new byte[_ReadBufferSize];
            _Request = new HttpRequest(this);
            _StartReceive = DateTime.Now;

            StartReading();
        }

        /// <summary>
        /// Ferme la connexion avec le client
        /// </summary>
        public void Close()
        {
            // The socket is detached under its mutex so that concurrent Close calls shut it down
            // only once. Clean runs after the mutex is released: it takes the server's mutex, which
            // Stop holds while it closes every slot.
            bool DoClean = false;
            _SocketMutex.WaitOne();
            try
            {
                Socket _s = _ClientSocket;
                _ClientSocket = null;
                if (_s != null)
                {
                    try
                    {
                        _s.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException)
                    {
                    }
                    _s.Close();
                    // While reading, the failing receive path runs Clean itself; Cleaning means
                    // cleanup is already under way.
                    if (_State != ClientState.Cleaning && _State != ClientState.Reading)
                    {
                        DoClean = true;
                    }
                }
            }
            finally
            {
                _SocketMutex.ReleaseMutex();
            }
            if (DoClean)
                Clean();
        }

        /// <summary>
        /// Nettoy les ressources
        /// </summary>
        private void Clean()
        {
            try
            {
                _StateMutex.WaitOne();
                try
                {
                    // Guards against a double cleanup, so the client is pushed back to the pool
                    // only once for each connection.
                    if ((_State == ClientState.Clean) || (_State == ClientState.Cleaning))
                        return;
                    _State = ClientState.Cleaning;
                }
                finally
                {
                    _StateMutex.ReleaseMutex();
                }

                Console.WriteLine("Cleaning...");
                _Request = null;
            }
            catch
            {
            }
            finally
            {
                _StateMutex.WaitOne();
                try
                {
                    _IsBusy = false;
                    // Etat de nettoyage...
                    _State = ClientState.Clean;
                }
                finally
                {
                    _StateMutex.ReleaseMutex();
                }
            }
            _HttpServer.PushClientToFreeClients(this);
        }

        /// <summary>
        /// Fonctionalité interne start send, permet de lancer la sequence d'envoi des données
        /// </summary>
        /// <param name="WriteArgs"></param>
        private void _StartSend(AsyncWriteArgs WriteArgs)
        {
            // Sends the source in buffer-sized blocks; each completion callback starts the next
            // read, and end of data or an error finishes the request.
            bool Finished = false;
            try
            {
                int l = WriteArgs.Source.Read(WriteArgs.SendBuffer, 0, WriteArgs.SendBuffer.Length);
                if (l > 0)
                {
                    WriteArgs.Response.BeginWrite(WriteArgs.SendBuffer, 0, l, OnSentCompleted, WriteArgs);
                }
                else
                    Finished = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Finished = true;
            }

            if (Finished)
            {
                // Clean de la Structure de données
                try
                {
                    WriteArgs.Source.Close();
                }
                catch
                {
                }
                OnRequestFinished(WriteArgs.Response);
            }
        }

        /// <summary>
        /// Cette fonction est appelée par le pool de thread de socket pour notifier
        /// que le client a reçu les données envoyées.
        /// On appel le start send suivant...
        /// </summary>
        /// <param name="ar">AsyncResult contenant les parametres</param>
        private void OnSentCompleted(IAsyncResult ar)
        {
            AsyncWriteArgs _arg = (AsyncWriteArgs)ar.AsyncState;

            try
            {
                _arg.Response.EndWrite(ar);
                _StartSend(_arg);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Clean de la Structure de données
                try
                {
                    _arg.Source.Close();
                }
                catch
                {
                }
                OnRequestFinished(_arg.Response);
            }
        }

        private void StartReading()
        {
            Socket s;

            _SocketMutex.WaitOne();
            try
            {
                s = _ClientSocket;
            }
            finally
            {
                _SocketMutex.ReleaseMutex();
            }
            if (s != null)
            {
                _StateMutex.WaitOne();
                try
                {
                    _State = ClientState.Reading;
                }
                finally
                {
                    _StateMutex.ReleaseMutex();
                }

                // The socket is passed as the state, so the callback uses the same socket even if
                // _ClientSocket is cleared in the meantime.
                s.BeginReceive(_ReadBuffer, 0, _ReadBufferSize, SocketFlags.None, OnReadFromSocket, s);
            }
            else
                Clean();
        }

        private void OnRequestFinished(HttpResponse Response)
        {
            try
            {
                Response.Close();
            }
            catch
            {
            }
            TimeSpan span = (DateTime.Now - Response._ResponseStartDate);
            // The log assumes Position is the size before compression and Length the size sent;
            // with Position at zero the ratio divides by zero.
            Console.WriteLine("Transfered: {0:F0} kB, Sent: {1:F0} kB, Zip %: {2:P2}, served in : {3:F2}ms", Response.Position / 1024, Response.Length / 1024, 1 - ((double)Response.Length / (double)Response.Position), span.TotalMilliseconds);
            Close();
        }

        private void OnReadFromSocket(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            try
            {
                int ret = s.EndReceive(ar);
                // Zero bytes: the client closed the connection before a whole request came.
                if (ret == 0)
                {
                    Close();
                    Clean();
                    return;
                }
                // Traitement de la requete
                if (_Request.ReadRequestFromBuffer(_ReadBuffer, ret))
                {
                    StartReading();
                    return;
                }
                _StateMutex.WaitOne();
                try
                {
                    _State = ClientState.Working;
                }
                finally
                {
                    _StateMutex.ReleaseMutex();
                }
                Console.WriteLine("Process query time : {0:F2}ms", (DateTime.Now - _StartReceive).TotalMilliseconds);

                HttpRequest _req = _Request;
                HttpResponse _resp = new HttpResponse(_req, s);

                // Request handling runs on a pool thread, so the socket callback thread is not
                // held up by the handler.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        _HttpServer._ExecuteHTTPRequest(_req, _resp);
                        // With no async stream the response is finished right away; otherwise it
                        // is streamed block by block and finished at the end.
                        if (_resp._ASyncSendStream == null)
                            OnRequestFinished(_resp);
                        else
                            _StartSend(new AsyncWriteArgs(_resp._ASyncSendStream, _resp));
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine(exc.Message);
                        Close();
                    }
                });
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                Close();
                Clean();
            }
        }

        public enum ClientState
        {
            Clean,
            Initing,
            Reading,
            Cleaning,
            Working,
            Writing
        }
    }
}
