/*
 * Opens and closes CIP I/O connections through the connection manager object, using the session
 * passed in both for the connection settings and for storing results. ForwardOpen builds a
 * forward-open request from the session's connection parameters, sends it with
 * MessageRouter.SendMR_Request and, on a success-typed reply, copies the returned connection ids
 * and API values back into the session. ConnectOverControlNet only appends the router path before
 * calling ForwardOpen. ForwardOpen and ForwardClose turn any exception or non-zero status into
 * false.
 */
using System;
using Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP;
using Obledex.PLC.Common.Communication.Protocol.EIPNET.EIP;

namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    /// <summary>
    /// ConnectionManager.
    /// </summary>
    public static class ConnectionManager
    {
        /// <summary>
        /// Used for both the O2T and T2O requested packet intervals of every forward open.
        /// </summary>
        private const uint Timeout_O2T = 65535000;

        /// <summary>
        /// Begin I/O connection.
        /// </summary>
        /// <param name="si"> SessionInfo. </param>
        /// <param name="path">The connection path.</param>
        /// <param name="o2T_Params">The o2 t_ params.</param>
        /// <returns>连线是否成功</returns>
        public static bool ForwardOpen(SessionInfo si, byte[] path, short o2T_Params = 0)
        {
            try
            {
                var command = new ForwardOpenRequest(si.ConnectionParameters)
                {
                    ConnectionTimeoutMultiplier = 0,
                };

                // A zero argument selects a fixed default; either way both directions get the same
                // connection parameters.
                if (o2T_Params == 0)
                {
                    command.O2T_ConnectionParameters = 0x47FC;
                    command.T2O_ConnectionParameters = command.O2T_ConnectionParameters;
                }
                else
                {
                    command.O2T_ConnectionParameters = o2T_Params;
                    command.T2O_ConnectionParameters = o2T_Params;
                }

                command.O2T_RPI = Timeout_O2T; // 65.535s
                command.T2O_RPI = command.O2T_RPI;
                command.TransportTrigger = 0xA3;
                command.TransportTrigger = 0xA3;

                command.Connection_Path = path;

                var reply = MessageRouter.SendMR_Request(si, (byte)CipServices.ForwardOpen, CommonPaths.ConnectionManager, command.Pack());

                if (reply == null)
                {
                    return false;
                }

                // The status is stored before the reply type is checked, so a rejected open still
                // leaves its status in the session. A reply that is not a ForwardOpenReply makes
                // the cast throw, and the catch returns false.
                si.LastSessionError = (int)reply.Status;

                var result = (ForwardOpenReply)reply;

                if (result is ForwardOpenReply_Fail)
                {
                    return false;
                }

                var result_Success = (ForwardOpenReply_Success)result;

                // The ids and API values are copied even when a success-typed reply has a non-zero
                // status; only the return value then reports failure. The parameters are read into
                // a local, changed and assigned back to the session as one value.
                var client_params = si.ConnectionParameters;
                client_params.O2T_CID = result_Success.O2T_ConnectionId;
                client_params.T2O_CID = result_Success.T2O_ConnectionId;
                client_params.O2T_API = result_Success.O2T_API;
                client_params.T2O_API = result_Success.T2O_API;
                si.ConnectionParameters = client_params;

                if (reply.Status == 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Used by adapters to connect over ControlNet.
        /// </summary>
        /// <param name="si">Used to store session information.</param>
        /// <param name="path"> Path to the node that we are connecting to. </param>
        /// <param name="o2T_Params"> o2T_Params. </param>
        /// <returns> bool. </returns>
        public static bool ConnectOverControlNet(SessionInfo si, byte[] path, short o2T_Params = 0)
        {
            // The router path follows the caller's path; for example, a 4-byte path and an n-byte
            // router path give a route of 4 + n bytes. A null path throws here, outside
            // ForwardOpen's try block.
            var forward_Route = new byte[path.Length + CommonPaths.Router.Length];
            Buffer.BlockCopy(path, 0, forward_Route, 0, path.Length); // build final path
            Buffer.BlockCopy(CommonPaths.Router, 0, forward_Route, path.Length, CommonPaths.Router.Length);

            return ForwardOpen(si, forward_Route, o2T_Params);
        }

        /// <summary>
        /// End I/O connection.
        /// </summary>
        /// <param name="si">SessionInfo.</param>
        /// <param name="path">The connection path.</param>
        /// <returns>连线是否结束成功</returns>
        public static bool ForwardClose(SessionInfo si, byte[] path)
        {
            try
            {
                // The connection to close is named by the serial numbers, vendor id and timeout
                // ticks held in the session's connection parameters.
                var command = new ForwardCloseRequest()
                {
                    ConnectionSerialNumber = si.ConnectionParameters.ConnectionSerialNumber,
                    VendorId = si.ConnectionParameters.VendorID,
                    OriginatorSerialNumber = si.ConnectionParameters.OriginatorSerialNumber,
                    TimeoutTicks = si.ConnectionParameters.ConnectionTimeoutTicks,
                    Path = path,
                };

                // Unlike ForwardOpen, this does not write the reply status to LastSessionError.
                var reply = MessageRouter.SendMR_Request(si, (byte)CipServices.ForwardClose, CommonPaths.ConnectionManager, command.Pack());

                if (reply == null)
                {
                    return false;
                }

                if (reply.Status == 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
