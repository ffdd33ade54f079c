/*
 * Sends and receives length-prefixed messages over Unix domain sockets. Each frame is a 4-byte
 * length produced by BitConverter in the machine's byte order, followed by that many payload
 * bytes. SendAll writes frames and ReceiveAll reads one into a caller-supplied buffer.
 * SendtoBroker opens a fresh connection to the controller socket for each request, sends one
 * frame, reads one frame back and returns the trimmed payload. WorkerThread also uses ReceiveAll
 * on accepted worker connections.
 */
using System;
using System.Net.Sockets;
using System.IO;

using Google.Protobuf;

namespace Obrotro.Cds.LegacyCbp
{
    public class UDS
    {
      //Currently set to 1MB
      private static int SocketBufferSize = 1048576;
      /// <summary>
      /// Returns the payload byte count. When the prefix is negative, it returns that negative
      /// length itself; when the length exceeds buff, it returns -1 without reading the payload.
      /// </summary>
      public static int ReceiveAll(Socket s, byte[] buff)
      {
         byte[] msgLenBytes = new byte[4];
         int len = s.Receive(msgLenBytes);
         Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("ReceiveAll: receive length bytes, size: {0}", len);

         int msgLen = BitConverter.ToInt32(msgLenBytes, 0);
         if (msgLen < 0)
         {
            Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("ReceiveAll: Invalid byte length: {0}, return", msgLen);
            return msgLen;
         }
         if (msgLen > buff.Length)
         {
            Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("ReceiveAll: Invalid byte length: {0}, exceeds buffer size {1}, return", msgLen, buff.Length);
            return -1;
         }
         int totalReceived = 0;
         int received = 0;
         try{
            // Each Receive asks only for the bytes still missing, so it never reads past the
            // frame. The loop also stops when Receive returns 0 at end of stream. Example: a
            // length of 10 arriving as 6 then 4 bytes ends with totalReceived at 10.
            while ((received = s.Receive(buff, totalReceived, msgLen - totalReceived, SocketFlags.None)) > 0)
            {
               totalReceived += received;

               Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("ReceiveAll: receive data, size: {0}", totalReceived);
               if (totalReceived == msgLen)
               {
                  Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("ReceiveAll: receive all bytes.");
                  break;
               }
            }
         }
         catch (SocketException e)
         {
            // A socket error ends the read, and the count received so far is returned.
            Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation(e.Message);
         }
	 return totalReceived;
      }

      /// <summary>
      /// Writes the length prefix, then the whole buffer. The returned count is what the payload
      /// Send reported; the prefix byte count is only logged.
      /// </summary>
      public static int SendAll(Socket s, byte[] buff)
      {
         int msgLen = buff.Length;
         int sent = s.Send(BitConverter.GetBytes(msgLen));
         Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("SendAll: send length bytes, size: {0}", sent);
         int totalSent = s.Send(buff);

         Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("SendAll: send data bytes, size: {0}", totalSent);
         return totalSent;
      }

      //Send request to Broker and get reply message from Broker.
      public static ProtobufCommon.ProtobufMessage SendtoBroker(CBPTypes.ToControllerMessage message)
      {
         byte[] msg = message.ToByteArray();

         // A new socket per call, so each broker request uses its own connection, which is closed
         // when the exchange ends or fails.
         Socket s = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);

         s.ReceiveBufferSize = SocketBufferSize;
         s.SendBufferSize = SocketBufferSize;
         UnixDomainSocketEndPoint ep = new UnixDomainSocketEndPoint(ProtobufCommon.controllerSocketFile);

         // The buffer size ProtobufCommon.MSG_LEN caps the reply length ReceiveAll will accept.
         byte[] receivedData = new byte[ProtobufCommon.MSG_LEN];

         ProtobufCommon.ProtobufMessage reply = new ProtobufCommon.ProtobufMessage();
         try
         {
            s.Connect(ep);

            // Send the packet to Broker
            int sentSize = SendAll(s, msg);
            Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("SendtoBroker: Sending message to Broker. total size: {0}, sent size: {1}",
                  msg.Length, sentSize);

            // receive it
               int receivedSize = ReceiveAll(s, receivedData);
            Obrotro.Cds.BrokerAgent.Log.CBP.TraceInformation("SendtoBroker: Receiving message from Broker, size {0}.", receivedSize);

            // Trim extra data.
            byte[] trimmedData = new byte[receivedSize];
            // Copies exactly the received bytes, so the payload can be parsed without the unused
            // tail of the fixed buffer.
            Array.Copy(receivedData, 0, trimmedData, 0, receivedSize);
            reply.MsgLen = receivedSize;
            reply.Data = trimmedData;
            s.Close();
         }
         catch (Exception e)
         {
            // On any failure the reply is returned as initialized, plus any fields already set,
            // and the socket is closed here as well.
            Obrotro.Cds.BrokerAgent.Log.CBP.TraceError(e.Message);
            Obrotro.Cds.BrokerAgent.Log.CBPDebug.TraceInformation(e.StackTrace);
            if (s != null)
               s.Close();
         }

         return reply;
      }
   }
}
