/*
 * Static logging helpers. Two of them write to the local JLogger at debug or error level.
 * WriteServerLog writes an error entry locally and then sends the same text to the server as a
 * LogManageAction.AddClientLog request.
 */
using System;


using XFrame.Data;

using Zenberex.BelreMex.Contract.Data;

using Client.QPY.AppModel;

namespace Client.QPY
{
    public class Loger
    {
        public static void WriteLog(string debugstr)
        {
            JLogger.Current.Debug(debugstr);
        }

        public static void WriteErrorLog(string err)
        {
            JLogger.Current.Error(err);
        }

        /// <summary>
        /// The result is false only when building or sending the request throws; a response with a
        /// non-positive State still returns true. The local error log is written first, so it is
        /// recorded even when the server cannot be reached.
        /// </summary>
        public static bool WriteServerLog(string log, string action, Exception ex)
        {
            bool issuccess = true;

            JLogger.Current.Error(log, ex);
            try
            {
                EPCServerCaller er = new EPCServerCaller();
                RequestPacket requestpacket = new RequestPacket("LogManageAction.AddClientLog");
                requestpacket.SetParameter("log", log);
                requestpacket.SetParameter("actionname", action);
                // A null exception is sent as an empty string.
                requestpacket.SetParameter("logex", ex == null ? "" : ex.ToString());
                ResponsePacket rp = er.Entrance(requestpacket);
                if (rp.State > 0)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                issuccess = false;
            }
            return issuccess;
        }
    }
}
