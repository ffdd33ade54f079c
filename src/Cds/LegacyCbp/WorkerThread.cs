/*
 * Runs a listener on the worker Unix socket and serves each incoming connection on its own thread.
 * StartWorkerInterfaceThread starts the listener thread, which removes any leftover socket file,
 * binds and accepts connections in an endless loop. Each accepted socket goes to a new
 * WorkerThread, whose ProcessWorkerMessage reads one framed message and parses it as a
 * ToWorkerMessage. It then hands the message and the socket to ProtobufCbp.ParseToWorkerMessage
 * before closing the socket.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace Obrotro.Cds.LegacyCbp
{
    public static class Worker
    {
        public static void StartWorkerInterfaceThread()
        {
            Thread worker = new Thread(StartWorkerInterface);
            worker.Start();
        }

        private static void StartWorkerInterface()
        {

            Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("Start worker interface in a new thread.");

            Socket s = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);

            UnixDomainSocketEndPoint ep = new UnixDomainSocketEndPoint(ProtobufCommon.workerSocketFile);

            try
            {
                // Deleting the path first lets Bind succeed when an earlier run left the socket
                // file behind; File.Delete does nothing if the file is absent.
                File.Delete(ProtobufCommon.workerSocketFile);
                s.Bind(ep);
                s.Listen(5);

                // The loop ends only when an exception escapes; the listening socket is then
                // closed and no further connections are accepted.
                while (true)
                {
                    Socket accept = s.Accept();
                    WorkerThread worker = new WorkerThread(accept);
                    Thread workerThread = new Thread(new ThreadStart(worker.ProcessWorkerMessage));
                    workerThread.Start();
                }
            }
            catch (Exception e)
            {
                Obrotro.Cds.BrokerAgent.Log.CBP.TraceError(e.Message);
                Obrotro.Cds.BrokerAgent.Log.CBPDebug.TraceInformation(e.StackTrace);
                s.Close();
            }
        }
    }

    public class WorkerThread
    {
        /// <summary>
        /// The accepted connection; ProcessWorkerMessage closes it on both success and failure.
        /// </summary>
        Socket sock;
        public WorkerThread(Socket sock)
        {
            this.sock = sock;
        }

        public void ProcessWorkerMessage()
        {
            try
            {
                byte[] receivedData = new byte[ProtobufCommon.MSG_LEN];
                int receivedSize = UDS.ReceiveAll(sock, receivedData);
                Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("Receive {0} bytes from CBP Proxy.", receivedSize);

                // Parses only the received byte count, not the whole MSG_LEN buffer.
                var request = CBPTypes.ToWorkerMessage.Parser.ParseFrom(receivedData, 0, receivedSize);
                ProtobufCbp.ParseToWorkerMessage(request, sock);

                sock.Close();
            }
            catch (Exception e)
            {
                Obrotro.Cds.BrokerAgent.Log.CBP.TraceError(e.Message);
                Obrotro.Cds.BrokerAgent.Log.CBPDebug.TraceInformation(e.StackTrace);
                if (sock != null)
                    sock.Close();
            }
        }
    }

}
