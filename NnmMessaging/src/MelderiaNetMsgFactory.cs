/*
 * Turns the bytes of each received message into a typed message object. ProcessMsg works on the
 * message already held in msg and on its opcode in msgOpCode, which are fields this class does not
 * declare. It rewinds msg, chooses the class for that opcode, lets the object decode itself and
 * queues it on readMsgs under a lock. An opcode with no case is dropped and the method returns
 * false. If a Decode throws, ProcessMsg ends before anything is queued and the exception reaches
 * the caller.
 */
using System.IO;
using NnmMessaging.rtd;
using NnmMessaging.AlertsAlarms;
using NnmMessaging.smtp;

namespace NnmMessaging
{
	public class MelderiaNetMsgFactory:NetMsgFactory
	{
		public MelderiaNetMsgFactory() : base(){}

		/// <summary>
		/// Passes the serial-connection flag to the base factory unchanged.
		/// </summary>
		public MelderiaNetMsgFactory(bool isSerialConn) : base(isSerialConn) {}

		/// <summary>
		/// Create a network message object from the data received on a connection.
		/// </summary>
		/// <returns>True if a message was created and queued</returns>
		public override bool ProcessMsg()
		{
			/// readMsgs queue is locked for editing so we don't try to process
			/// base class message from listen thread when it is getting whacked
			/// to command monitor
			bool res = false;   

			// The message classes shown start Decode with base.Decode, which reads the header from
			// the current position. The stream must therefore be rewound, or decoding would begin
			// wherever the last read stopped.
			msg.Position = 0;
			payRead = 0;

			// Stays null when no case matches, and that null is what makes the method return
			// false.
			MelderiaNetMsg nb = null;

			// Case labels must be distinct constants, so the compiler rejects a new message class
			// that reuses an opcode already listed here.
			switch (msgOpCode)
			{
						
				// base class messages
				case NnmGetUser.OP_CODE ://1
					nb=new NnmGetUser();
					// Every case follows the same construct-then-Decode pattern. Adding a message
					// means adding one such case keyed on that class's own OP_CODE.
					nb.Decode(msg);
					break;
				case NnmUserReturn.OP_CODE ://2
					nb=new NnmUserReturn();
					nb.Decode(msg);
					break;
				case NnmPing.OP_CODE :					// 40
					nb = new NnmPing();
					nb.Decode(msg);
					break;
				case NnmPong.OP_CODE :					// 41
					nb = new NnmPong();
					nb.Decode(msg);
					break;
				case NnmConfigReturn.OP_CODE:			// 17
					nb = new NnmConfigReturn();
					nb.Decode(msg);
					break;
				case NnmSiteReturn.OP_CODE :			// 33
					nb=new NnmSiteReturn();
					nb.Decode(msg);									
					break;
				case NnmNetworkResp.OP_CODE :		// 49
					nb=new NnmNetworkResp();
					nb.Decode(msg);					
					break;
				case NnmFirmwareFileListResp.OP_CODE:	// 55
					nb=new NnmFirmwareFileListResp();
					nb.Decode(msg);
					break;

				case NnmSiteStatusReq.OP_CODE : 	// 58
					nb=new NnmSiteStatusReq();
					nb.Decode(msg);
					break;
				case NnmSiteStatus.OP_CODE:				// 59
					nb=new NnmSiteStatus();
					nb.Decode(msg);
					break;

				case NnmMelderiaInfoReq.OP_CODE:					// 66
					nb=new NnmMelderiaInfoReq();
					nb.Decode(msg);
					break;
				case NnmMelderiaInfoResp.OP_CODE:			// 67
					nb=new NnmMelderiaInfoResp();
					nb.Decode(msg);
					break;

				/// RDAC messages
                case NnmNewSessionRtd.OP_CODE:			// 61
                    nb = new rtd.NnmNewSessionRtd();
					nb.Decode(msg);
					break;
				case NnmEndSessionRtd.OP_CODE:			// 69
					nb = new rtd.NnmEndSessionRtd();
					nb.Decode(msg);
					break;
				case NnmKeyupRtd.OP_CODE:				// 70
					nb=new rtd.NnmKeyupRtd();
					nb.Decode(msg);
					break;
				case NnmUnkeyRtd.OP_CODE:				// 71
					nb=new rtd.NnmUnkeyRtd();
					nb.Decode(msg);
					break;
				case NnmResourceAddedRtd.OP_CODE:		// 72
					nb=new rtd.NnmResourceAddedRtd();
					nb.Decode(msg);
					break;
				case NnmResourceRemovedRtd.OP_CODE:		// 73
					nb=new rtd.NnmResourceRemovedRtd();
					nb.Decode(msg);
					break;

				case NnmSessionStateChange.OP_CODE:		// 74
					nb=new rtd.NnmSessionStateChange();
					nb.Decode(msg);
					break;

				case NnmWatchRtd.OP_CODE:				// 84
					nb=new rtd.NnmWatchRtd();
					nb.Decode(msg);
					break;
				case NnmUnwatchRtd.OP_CODE:				// 85
					nb=new rtd.NnmUnwatchRtd();
					nb.Decode(msg);
					break;
				case NnmTimeSet.OP_CODE:				// 87
					nb=new NnmTimeSet();
					nb.Decode(msg);
					break;
				case NnmTimeGet.OP_CODE:				// 88
					nb=new NnmTimeGet();
					nb.Decode(msg);
					break;
				case NnmTimeReturn.OP_CODE:				// 89
					nb=new NnmTimeReturn();
					nb.Decode(msg);
					break;
				case NnmAirLoggerGet.OP_CODE:			// 96
					nb=new NnmAirLoggerGet();
					nb.Decode(msg);
					break;
				case NnmAirLoggerClear.OP_CODE:			// 97
					nb=new NnmAirLoggerClear();
					nb.Decode(msg);
					break;
				case NnmAirLoggerReturn.OP_CODE:		// 98
					nb=new NnmAirLoggerReturn();
					nb.Decode(msg);
					break;

				case auth.NnmChallengeRequest.OP_CODE : 	// 112
					nb = new auth.NnmChallengeRequest();
					nb.Decode(msg);
					break;
				case auth.NnmChallengeAnswer.OP_CODE :		// 113
					nb = new auth.NnmChallengeAnswer();
					nb.Decode(msg);
					break;
				case auth.NnmChallengeResponse.OP_CODE:		// 114
					nb=new auth.NnmChallengeResponse();
					nb.Decode(msg);					
					break;

                case auth.NnmTokenRequest.OP_CODE:				// 115
                    nb = new auth.NnmTokenRequest();
                    nb.Decode(msg);
                    break;
                case auth.NnmTokenResponse.OP_CODE:				// 116
                    nb = new auth.NnmTokenResponse();
                    nb.Decode(msg);
                    break;

				case auth.NnmNetworkManagerGet.OP_CODE :	// 117
					nb=new auth.NnmNetworkManagerGet();
					nb.Decode(msg);
					break;
				case auth.NnmNetworkManagerReturn.OP_CODE:	// 118
					nb=new auth.NnmNetworkManagerReturn();
					nb.Decode(msg);
					break;
				case auth.NnmAccessRequest.OP_CODE :		// 119
					nb = new auth.NnmAccessRequest();
					nb.Decode(msg);
					break;
				case auth.NnmAccessResponse.OP_CODE:		// 120
					nb=new auth.NnmAccessResponse();
					nb.Decode(msg);
					break;

				case NnmSnmpReq.OP_CODE:					// 121
					nb=new NnmSnmpReq();
					nb.Decode(msg);
					break;
				case NnmSnmpResp.OP_CODE:					// 128
					nb=new NnmSnmpResp();
					nb.Decode(msg);
					break;
				case NnmSnmpSave.OP_CODE:					// 129
					nb=new NnmSnmpSave();
					nb.Decode(msg);
					break;

				case auth.NnmUserRolesReq.OP_CODE:				// 130
					nb=new auth.NnmUserRolesReq();
					nb.Decode(msg);
					break;
				case auth.NnmUserRolesResp.OP_CODE:				// 131
					nb=new auth.NnmUserRolesResp();
					nb.Decode(msg);
					break;
				case auth.NnmUserRolesSave.OP_CODE:				// 132
					nb=new auth.NnmUserRolesSave();
					nb.Decode(msg);
					break;
				// The switch matches by value, so this case's position after the role cases has no
				// effect on which class is built.
				case rtd.NnmInterferenceRtd.OP_CODE:			// 86
					nb = new rtd.NnmInterferenceRtd();
					nb.Decode(msg);
					break;

				/// File Transfer
				case FileXfer.NnmFileXferHdr.OP_CODE:
					nb = new FileXfer.NnmFileXferHdr ();
					nb.Decode(msg);
					break;

				case FileXfer.NnmFileBlockReq.OP_CODE:
					nb = new FileXfer.NnmFileBlockReq ();
					nb.Decode(msg);
					break;

				case FileXfer.NnmFileBlockResp.OP_CODE:
					nb = new FileXfer.NnmFileBlockResp ();
					nb.Decode(msg);
					break;

				case FileXfer.NnmFileXferComplete.OP_CODE:
					nb = new FileXfer.NnmFileXferComplete ();
					nb.Decode(msg);
					break;
				case FileXfer.NnmFileXferReq.OP_CODE:
					nb = new FileXfer.NnmFileXferReq ();
					nb.Decode(msg);
					break;

				case NnmBsiTransmitting.OP_CODE:
					nb = new NnmBsiTransmitting ();
					nb.Decode(msg);
					break;

				case auth.NnmSignedUserRoleReq.OP_CODE:
					nb = new auth.NnmSignedUserRoleReq ();
					nb.Decode(msg);
					break;

				case auth.NnmSignedUserRoleResp.OP_CODE:
					nb = new auth.NnmSignedUserRoleResp ();
					nb.Decode(msg);
					break;

				// Opcodes 125, 126 and 154 are matched by literal numbers rather than by the
				// classes' constants. These numbers must be kept in step with those classes by
				// hand.
				case 125:
					nb = new NnmMessaging.Features.NnmFeaturesResp ();
					nb.Decode(msg);
					break;

				case 126:
					nb = new NnmUpdateSessionId ();
					nb.Decode(msg);
					break;
				
				case 154:
					nb = new NnmRptrAlrmRtd ();
					nb.Decode(msg);
					break;

				// Responses
				case NnmAck.OP_CODE :					// 65534
					nb=new NnmAck();
					nb.Decode(msg);
					break;
				case NnmNak.OP_CODE :					// 65535
					nb = new NnmNak();
					nb.Decode(msg);
					break;
				case auth.NnmChallengeConnect.OP_CODE :
					nb = new auth.NnmChallengeConnect();
					nb.Decode(msg);
					break;
				case NnmEventLogInfoResp.OP_CODE:	// 147
					nb = new NnmEventLogInfoResp();
					nb.Decode(msg);
					break;
				case NnmQueueOtaFile.OP_CODE:		//148
					nb = new NnmQueueOtaFile();
					nb.Decode(msg);
					break;
				case NnmQueueOtaCodeplugFile.OP_CODE:		//167
					nb = new NnmQueueOtaCodeplugFile();
					nb.Decode(msg);
					break;
				case NnmMessaging.rtd.NnmEmergencyDeclarer.OP_CODE :			// 151
					nb = new NnmMessaging.rtd.NnmEmergencyDeclarer();
					nb.Decode(msg);
					break;
				case NnmAlertClearRequest.OP_CODE :					// 157
					nb = new NnmAlertClearRequest();
					nb.Decode(msg);
					break;
				case AlertFaultNotificationsResponse.OP_CODE :		// 162
					nb = new AlertFaultNotificationsResponse();
					nb.Decode(msg);
					break;
				case NnmAlertNotificationsStore.OP_CODE :		// 163
					nb = new NnmAlertNotificationsStore();
					nb.Decode(msg);
					break;
				case NnmAlertNotificationTestResponse.OP_CODE :	// 165
					nb = new NnmAlertNotificationTestResponse();
					nb.Decode(msg);
					break;
				case NnmAlertsAlarmsResponse.OP_CODE :				// 156
					nb = new NnmAlertsAlarmsResponse();
					nb.Decode(msg);
					break;
				case NnmSmtpSettingsResponse.OP_CODE :				// 159
					nb = new NnmSmtpSettingsResponse();
					nb.Decode(msg);
					break;

				case NnmFindUserResponse.OP_CODE 	:
					nb = new NnmFindUserResponse();
					nb.Decode(msg);
					break;

				case Failover.NnmFailoverConfigResp.OP_CODE :	// 172
					nb = new Failover.NnmFailoverConfigResp();
					nb.Decode(msg);
					break;
				
				case rtd.NnmRtdControlChannelChange.OP_CODE :	// 176
					nb = new rtd.NnmRtdControlChannelChange();
					nb.Decode(msg);
					break;
				case rtd.NnmRepeaterLockedRtd.OP_CODE :
				nb = new rtd.NnmRepeaterLockedRtd();
				nb.Decode(msg);
				break;

				// An unknown opcode creates nothing, and the bytes in msg are not examined
				// further.
				default :
					break;				
			}
			
			if (nb != null) 
			{
				// The queue is shared with code on other threads, so the enqueue runs under its
				// lock. res is set there because queueing is what the return value reports.
				lock (readMsgs) 
				{
					readMsgs.Enqueue(nb);
					res = true;
				}
			}
			return res;
		}
	}
}
