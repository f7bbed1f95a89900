/*
 * Runs a broadcast configuration exchange over one connector. It finds devices, authenticates
 * against one, and reads or writes its basic settings. Each operation opens the shared
 * communication if needed, loads the request into the packet factory with a Set…FuncParam call,
 * then packs and sends it. It then unpacks each broadcast reply and picks the one whose header MAC
 * matches the target. Every UnPack overwrites the factory's ResponseBlock, so results kept past
 * the loop are deep clones. A ScanInfo returned by Scan supplies the header that the other
 * operations address.
 */
using Obledex.PLC.Common.Communication;
using Obledex.PLC.Common.Communication.Connector;
using Obledex.PLC.Common.Communication.Protocol.EZConfig;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Language;
using System.Collections.Generic;
using System.Linq;

namespace Obledex.PLC.Communication.EzConfig
{


    public sealed class EzConfig
    {
        /// <summary>
        /// Every method reuses this one instance, so they share its connection and packet factory;
        /// only Scan closes it.
        /// </summary>
        private Obledex.PLC.Common.Communication.Communication _communication;

        public EzConfig(IConnector connector) => _communication = new Obledex.PLC.Common.Communication.Communication(connector);

        public class ScanInfo
        {
            public string Comment { get; set; }
            public Header Header { get; set; } = new Header();
            public AppendedFrame_Basic AppendedFrame_Basic { get; set; } = new AppendedFrame_Basic();
        }

        /// <summary>
        /// Runs lazily as an iterator, so nothing is sent until the caller enumerates. The Close at
        /// the end runs only when enumeration reaches it.
        /// </summary>
        public IEnumerable<ScanInfo> Scan()
        {
            List<ScanInfo> scanInfos = new List<ScanInfo>();
            if (!_communication.IsConnected())
                _communication.Open();

            // The do-while sends first and tests retry-- > 0 afterwards. Starting from 3, the
            // checks at 3, 2 and 1 pass and the check at 0 fails, so the request goes out four
            // times.
            int retry = 3;

            _communication.EzPacketFactory.SetScanFuncParam();

            do
            {
                _communication.Send(_communication.EzPacketFactory.Pack());
                List<byte[]> receiveDataList = _communication.ReceiveAllBroadcast();
                foreach (var data in receiveDataList)
                {
                    ScanInfo scanInfo = new ScanInfo();
                    // Here a reply that fails to unpack is dropped without a result. The other
                    // methods instead return its error when its MAC is the target's.
                    if (!_communication.EzPacketFactory.UnPack(data))
                        continue;

                    scanInfo.Header = _communication.EzPacketFactory.ResponseBlock.Header.DeepClone();
                    scanInfo.AppendedFrame_Basic = _communication.EzPacketFactory.ResponseBlock.AppendedFrame_Basic.DeepClone();
                    // Devices answer in every round, so a MAC already seen is skipped. Each device
                    // is yielded once, in order of its first reply.
                    if (!scanInfos.Any(x => x.Header.Mac_Address.SequenceEqual(scanInfo.Header.Mac_Address)))
                    {
                        // The list keeps its own clones, apart from the yielded object, so a
                        // caller changing a yielded ScanInfo does not affect the MAC check.
                        scanInfos.Add(new ScanInfo()
                        {
                            Header = _communication.EzPacketFactory.ResponseBlock.Header.DeepClone(),
                            AppendedFrame_Basic = _communication.EzPacketFactory.ResponseBlock.AppendedFrame_Basic.DeepClone()
                        });
                        yield return scanInfo;
                    }
                }
            } while (retry-- > 0) ;

            _communication.Close();
        }

        public MyResult Authenticate(ScanInfo targetScanInfo)
        {
            if (!_communication.IsConnected())
                _communication.Open();

            // The target's header, as returned by Scan, addresses the request.
            _communication.EzPacketFactory.SetAuthenticateFuncParam(targetScanInfo.Header);

            //不確定何時收到廣播，所以送廣播封包多次
            bool isSuccess = false;
            int retry = 3;
            do
            {
                _communication.Send(_communication.EzPacketFactory.Pack());
                List<byte[]> receiveDataList = _communication.ReceiveAllBroadcast();
                foreach (var data in receiveDataList)
                {
                    if (!_communication.EzPacketFactory.UnPack(data))
                    {
                        // A reply that fails to unpack is treated as the target's answer when its
                        // MAC matches, and the factory's last error is returned at once. Such
                        // failures from other MACs are passed over.
                        if (_communication.EzPacketFactory.ResponseBlock.Header.Mac_Address.SequenceEqual(targetScanInfo.Header.Mac_Address))
                            return MyResult.Failure(_communication.EzPacketFactory.GetLastError());
                    }
                    // The first reply from the target's MAC ends the batch, so a later packet
                    // from another MAC cannot clear the match.
                    isSuccess = _communication.EzPacketFactory.ResponseBlock.Header.Mac_Address.SequenceEqual(targetScanInfo.Header.Mac_Address);
                    if (isSuccess)
                        break;
                }
            } while (retry-- > 0 && !isSuccess);

            // The 740F code is returned when no reply from the target's MAC arrives in any of the
            // four rounds.
            if (isSuccess)
                return MyResult.OK();
            else
                return MyResult.Failure(PlcExceptionCode.EXCEPTION_740F);
        }

        public MyResult WriteBasic(ScanInfo targetScanInfo)
        {
            if (!_communication.IsConnected())
                _communication.Open();

            _communication.EzPacketFactory.SetWriteBasicFuncParam(targetScanInfo.Header, targetScanInfo.AppendedFrame_Basic);
            bool isSuccess = false;
            int retry = 3;
            // Unlike Authenticate and ReadBasic, the write is sent once. The loop only listens
            // again, up to four times, for the target's reply.
            _communication.Send(_communication.EzPacketFactory.Pack());
            do
            {
                List<byte[]> receiveDataList = _communication.ReceiveAllBroadcast();
                foreach (var data in receiveDataList)
                {
                    if (!_communication.EzPacketFactory.UnPack(data))
                    {
                        if (_communication.EzPacketFactory.ResponseBlock.Header.Mac_Address.SequenceEqual(targetScanInfo.Header.Mac_Address))
                            return MyResult.Failure(_communication.EzPacketFactory.GetLastError());
                    }
                    // The check runs even after a failed unpack from another MAC. It is false
                    // then, so the loop keeps reading the batch.
                    isSuccess = _communication.EzPacketFactory.ResponseBlock.Header.Mac_Address.SequenceEqual(targetScanInfo.Header.Mac_Address);
                    if (isSuccess)
                        break;
                }
            } while (retry-- > 0 && !isSuccess);

            if (isSuccess)
                return MyResult.OK();
            else
                return MyResult.Failure(PlcExceptionCode.EXCEPTION_740F);
        }

        public MyResult ReadBasic(ScanInfo targetScanInfo)
        {
            if (!_communication.IsConnected())
                _communication.Open();

            // Only the target's header goes into the request. On success the reply's header and
            // basic frame replace those in the caller's ScanInfo.
            _communication.EzPacketFactory.SetReadBasicFuncParam(targetScanInfo.Header);
            //不確定何時收到廣播，所以送廣播封包多次
            bool isSuccess = false;
            int retry = 3;
            do
            {
                _communication.Send(_communication.EzPacketFactory.Pack());
                List<byte[]> receiveDataList = _communication.ReceiveAllBroadcast();
                foreach (var data in receiveDataList)
                {
                    if (!_communication.EzPacketFactory.UnPack(data))
                    {
                        if (_communication.EzPacketFactory.ResponseBlock.Header.Mac_Address.SequenceEqual(targetScanInfo.Header.Mac_Address))
                            return MyResult.Failure(_communication.EzPacketFactory.GetLastError());
                    }
                    // Matching works as in Authenticate: the first reply carrying the target's MAC
                    // stops the batch and the retries.
                    isSuccess = _communication.EzPacketFactory.ResponseBlock.Header.Mac_Address.SequenceEqual(targetScanInfo.Header.Mac_Address);
                    if (isSuccess)
                        break;
                }
            } while (retry-- > 0 && !isSuccess);

            if (isSuccess)
            {
                // On success the response blocks are cloned, so the caller's object does not
                // share them with the factory and a later unpack cannot change them.
                targetScanInfo.Header = _communication.EzPacketFactory.ResponseBlock.Header.DeepClone();
                targetScanInfo.AppendedFrame_Basic = _communication.EzPacketFactory.ResponseBlock.AppendedFrame_Basic.DeepClone();
                return MyResult.OK();
            }
            else
                return MyResult.Failure(PlcExceptionCode.EXCEPTION_740F);
        }
    }
}
