/*
 * Turns a verified frame into a typed message object chosen by its opcode and hands it to
 * consumers through the inherited readMsgs queue. The base class's Read calls ProcessMsg once for
 * each frame whose CRCs matched, with msg holding the header and payload, and the chosen type's
 * Decode reads from the start of that stream. Opcodes with no case, and 0xE002, yield no message,
 * so the frame is dropped and false is returned.
 */
using NnmMessaging.rtd;
using NnmMessaging.auth;
using NnmMessaging.FileXfer;
using NnmMessaging.Adcc;
using NnmMessaging.Features;
using NnmMessaging.Failover;

namespace NnmMessaging
{
    /// <summary>
    /// Concrete factory for the opcode set below; both constructors only forward to the base, and
    /// the bool one selects the serial reset rule.
    /// </summary>
    public class XrtNetMsgFactory : NetMsgFactory
    {
        public XrtNetMsgFactory()
        {
        }
        public XrtNetMsgFactory(bool isSerialConn) : base(isSerialConn)
        {
        }

        /// <summary>
        /// Runs on the thread that calls Read, once per verified frame, with msgOpCode and msg
        /// already set by Read.
        /// </summary>
        public override bool ProcessMsg()
        {
            bool parsed = false;
            // Read left msg's position at its end. Rewinding lets Decode start at the opcode byte,
            // so each Decode parses the header as well, which matches the layout Encode produces
            // for PrepMelderiaNetMsg.
            msg.Position = 0;
            // ResetState also clears this, and Read calls it right after this method returns.
            payRead = 0;
            MelderiaNetMsg melderiaMsg = null;

            // msgOpCode is built from two bytes, so it ranges from 0x0000 to 0xFFFF. Case labels
            // must be distinct, so each opcode maps to at most one type. Adding a type means
            // adding a case with an unused value, and case order has no effect.
            switch (msgOpCode)
            {
                // Every case has the same shape: create an empty message of the type for this
                // opcode, then fill it with Decode from msg. Nothing here catches a Decode
                // exception, so one propagates out through Read.
                case 0x0001:
                    melderiaMsg = new NnmGetUser();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0002:
                    melderiaMsg = new NnmUserReturn();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0028:
                    melderiaMsg = new NnmPing();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0029:
                    melderiaMsg = new NnmPong();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0011:
                    melderiaMsg = new NnmConfigReturn();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0021:
                    melderiaMsg = new NnmSiteReturn();
                    melderiaMsg.Decode(msg);
                    break;
                
                case 0x0031:
                    melderiaMsg = new NnmNetworkResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0037:
                    melderiaMsg = new NnmFirmwareFileListResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x003A:
                    melderiaMsg = new NnmSiteStatusReq();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x003B:
                    melderiaMsg = new NnmSiteStatus();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0042:
                    melderiaMsg = new NnmXrtInfoReq();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0043:
                    melderiaMsg = new NnmXrtInfoResp();
                    melderiaMsg.Decode(msg);
                    break;

                // Cases are not in numeric order; for example 0x003D comes after 0x0043, and
                // 0x0056 comes after 0x0084.
                case 0x003D:
                    melderiaMsg = new NnmNewSessionRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0045:
                    melderiaMsg = new NnmEndSessionRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0046:
                    melderiaMsg = new NnmKeyupRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0047:
                    melderiaMsg = new NnmUnkeyRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0048:
                    melderiaMsg = new NnmResourceAddedRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0049:
                    melderiaMsg = new NnmResourceRemovedRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x004A:
                    melderiaMsg = new NnmSessionStateChange();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0054:
                    melderiaMsg = new NnmWatchRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0055:
                    melderiaMsg = new NnmUnwatchRtd();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0057:
                    melderiaMsg = new NnmTimeSet();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0058:
                    melderiaMsg = new NnmTimeGet();
                    melderiaMsg.Decode(msg);
                    break;
                        
                case 0x0059:
                    melderiaMsg = new NnmTimeReturn();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0060:
                    melderiaMsg = new NnmAirLoggerGet();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0061:
                    melderiaMsg = new NnmAirLoggerClear();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0062:
                    melderiaMsg = new NnmAirLoggerReturn();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0070:
                    melderiaMsg = new NnmChallengeRequest();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0071:
                    melderiaMsg = new NnmChallengeAnswer();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0072:
                    melderiaMsg = new NnmChallengeResponse();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0073:
                    melderiaMsg = new NnmTokenRequest();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0074:
                    melderiaMsg = new NnmTokenResponse();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0075:
                    melderiaMsg = new NnmNetworkManagerGet();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0076:
                    melderiaMsg = new NnmNetworkManagerReturn();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0077:
                    melderiaMsg = new NnmAccessRequest();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0078:
                    melderiaMsg = new NnmAccessResponse();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0079:
                    melderiaMsg = new NnmSnmpReq();
                    melderiaMsg.Decode(msg);
                    break;

                // Labels are hexadecimal, so 0x0080 (128) follows 0x0079 (121) with six values
                // between them. Of those six, 0x007A, 0x007B, 0x007D and 0x007E have cases further
                // down, and 0x007C and 0x007F have none.
                case 0x0080:
                    melderiaMsg = new NnmSnmpResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0081:
                    melderiaMsg = new NnmSnmpSave();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0082:
                    melderiaMsg = new NnmUserRolesReq();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0083:
                    melderiaMsg = new NnmUserRolesResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0084:
                    melderiaMsg = new NnmUserRolesSave();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0056:
                    melderiaMsg = new NnmInterferenceRtd();
                    melderiaMsg.Decode(msg);
                    break;
                
                // The 0X prefix is the same hexadecimal literal as 0x, so this label is opcode
                // 133; the next four labels are 134 to 137.
                case 0X0085:
                    melderiaMsg = new NnmFileXferHdr();
                    melderiaMsg.Decode(msg);
                    break;
                
                case 0X0086:
                    melderiaMsg = new NnmFileBlockReq();
                    melderiaMsg.Decode(msg);
                    break;
                
                case 0X0087:
                    melderiaMsg = new NnmFileBlockResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0X0088:
                    melderiaMsg = new NnmFileXferComplete();
                    melderiaMsg.Decode(msg);
                    break;

                case 0X0089:
                    melderiaMsg = new NnmFileXferReq();
                    melderiaMsg.Decode(msg);
                    break;

                // 0x66 is the same value as 0x0066 (102); leading zeros do not change a label.
                case 0x66:
                    melderiaMsg = new NnmBsiTransmitting();
                    melderiaMsg.Decode(msg);
                    break;
                    
                case 0x00AE: 
                    melderiaMsg = new NnmXrtChallengeConnect();
                    melderiaMsg.Decode(msg);
                    break;

                // 0x93 and 0x94 are 147 and 148, written without leading zeros.
                case 0x93: 
                    melderiaMsg = new NnmEventLogInfoResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x94: 
                    melderiaMsg = new NnmQueueOtaFile();
                    melderiaMsg.Decode(msg);
                    break;
                
                // For opcodes above 0x00FF the high byte, here 0x02, is the first opcode byte on
                // the wire.
                case 0x0201:
                    melderiaMsg = new EnmUserListResponse();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0204:
                    melderiaMsg = new AnmAdccConfigurationReturn();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x007A:
                    melderiaMsg = new NnmSignedUserRoleReq();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x007B:
                    melderiaMsg = new NnmSignedUserRoleResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x007D:
                    melderiaMsg = new NnmFeaturesResp();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x007E:
                    melderiaMsg = new NnmUpdateSessionId();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x0097:
                    melderiaMsg = new NnmEmergencyDeclarer();
                    melderiaMsg.Decode(msg);
                    break;

                case 0x00AC:
                    melderiaMsg = new NnmFailoverConfigResp();
                    melderiaMsg.Decode(msg);
                    break;
                
                // 0xFFFF and 0xFFFE are the two largest values a two-byte opcode can hold.
                case 0xFFFF:
                    melderiaMsg = new NnmNak();
                    melderiaMsg.Decode(msg);
                    break;

                case 0xFFFE:
                    melderiaMsg = new NnmAck();
                    melderiaMsg.Decode(msg);
                    break;
                
                case 0xE001:
                    melderiaMsg = new NnmLoginResponse();
                    melderiaMsg.Decode(msg);
                    break;

                // Matched but given no type: melderiaMsg stays null, so the frame is consumed,
                // nothing is queued and false is returned, the same outcome as an opcode with no
                // case.
                case 0xE002:
                    break;

                case 0xE003:
                    melderiaMsg = new NnmChangePasswordResponse();
                    melderiaMsg.Decode(msg);
                    break;
            }

            // Only a decoded message is queued; otherwise parsed stays false.
            if (melderiaMsg != null)
            {
                // Queue<T> is not synchronized, so code that dequeues from readMsgs on another
                // thread has to lock the same queue object for this lock to keep it consistent.
                lock (readMsgs)
                {
                    readMsgs.Enqueue(melderiaMsg);
                    parsed = true;
                }
            }

            // Read turns true here into its own true result; frames that return false still reset
            // the parser.
            return parsed;
        }
    }
}
