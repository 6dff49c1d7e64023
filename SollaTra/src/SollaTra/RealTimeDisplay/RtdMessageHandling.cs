/*
 * Tracks live radio sessions reported by the server and turns each incoming message into session
 * updates and UI events. Start subscribes to the connection and asks the server to begin streaming
 * these messages; Stop reverses both steps. Each message goes through ProcessMsg, which, under a
 * lock on sessionList, updates the matching RtdSession and raises NewSession or SessionChanged
 * before returning. Sessions are keyed by the Base64 form of their SessionId bytes. The returned
 * session is then used to file the raw message in the static debugSessionList.
 */
using System;
using System.Collections.Generic;
using NnmMessaging.Connections;
using NnmMessaging.rtd;
using NnmMessaging;
using NnmMessaging.Util.ComEnum;

namespace SollaTra.RealTimeDisplay
{
	// The handler for all RTD related messages from the NM Server.  
	// This will be persistent as long as the user is connected
	internal class RtdMessageHandling
	{
		MelderiaConnection con;
		/// <summary>
		/// Keyed by Convert.ToBase64String of SessionId.val, because byte arrays compare by
		/// reference and can't serve as dictionary keys directly.
		/// </summary>
		Dictionary<String, RtdSession> sessionList;

		// A list of sessions and their received messages
		public static Dictionary<String, List<MelderiaRtdMsg>> debugSessionList;

		public event NewSessionHandler NewSession;
		public event SessionChangedHandler SessionChanged;
		public event ResourceAddedHandler ResourceAdded;
		public event ResourceRemovedHandler ResourceRemoved;
		public event InterferenceDetectedHandler InterferenceDetected;
		public event BsiTransmittingHandler BsiTransmitting;

		public RtdMessageHandling(MelderiaConnection con)
		{
			this.con = con;
			sessionList = new Dictionary<string, RtdSession>();
			// The static debug list is replaced with an empty one each time an instance is
			// constructed, so a new connection discards earlier message history.
			debugSessionList = new Dictionary<string, List<MelderiaRtdMsg>>();
		}

		public void Start()
		{
			con.NnmReceived += new NnmHandler(con_NnmReceived);
			InitRtdStream();
		}

		public void Stop()
		{
			// Removal matches by target and method, so a fresh delegate still detaches the one
			// added in Start.
			con.NnmReceived -= new NnmHandler(con_NnmReceived);
			StopRtdStream();
		}

		private void InitRtdStream()
		{
			NnmTrans trans = new NnmTrans(con);
			NnmWatchRtd msg = new NnmWatchRtd();

			trans.Send(msg);
		}

		private void StopRtdStream()
		{
			NnmTrans trans = new NnmTrans(con);
			NnmUnwatchRtd msg = new NnmUnwatchRtd();

			trans.Send(msg);
		}

		// This is the handler that the NNM client lib calls when messages are intiated on the server.
		void con_NnmReceived(object sender, NnmMessaging.MelderiaNetMsg msg)
		{
			if ( msg is MelderiaRtdMsg )
			{
				// Only session-bearing messages get a non-null session back; resource,
				// interference and BSI messages, and duplicate new-session messages, are not
				// recorded here.
				RtdSession session = ProcessMsg((MelderiaRtdMsg)msg);

				if ( session != null )
				{
					List<MelderiaRtdMsg> msgList = null;

					if ( RtdMessageHandling.debugSessionList.TryGetValue(Convert.ToBase64String(session.SessionId.val), out msgList) )
					{
						msgList.Add((MelderiaRtdMsg)msg);
					}
					else
					{
						msgList = new List<MelderiaRtdMsg>();

						msgList.Add((MelderiaRtdMsg)msg);
						RtdMessageHandling.debugSessionList.Add(Convert.ToBase64String(session.SessionId.val), msgList);
					}
				}
			}
		}

		private RtdSession ProcessMsg(MelderiaRtdMsg melderiaRtdMsg)
		{
			RtdSession session = null;

			// The session events below fire inside this lock, so their handlers hold up processing
			// of the next message until they return.
			lock ( sessionList )
			{
				if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmNewSessionRtd )
				{
					session = new RtdSession((NnmNewSessionRtd)melderiaRtdMsg);

					// A second new-session message with an already known id is ignored and yields
					// null, so no duplicate NewSession event fires.
					if ( !sessionList.ContainsKey(Convert.ToBase64String(session.SessionId.val)) )
					{
						session.msgStatus = RtdSession.MsgStatus.New;

						// If we are already off, this is a finished session from the archive.
						if ( session.ShutdownReason != SessionShutdownEnum.Unset )
							session.msgState = RtdSession.MsgState.Done;
						// Else, session is in the buffer.
						else if ( session.SessionState == SessionStateEnum.Pending )
							session.msgState = RtdSession.MsgState.Busy;
						else
							session.msgState = RtdSession.MsgState.Active;


						sessionList.Add(Convert.ToBase64String(session.SessionId.val), session);
					}
					else
					{
						session = null;
					}
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmEndSessionRtd )
				{
					NnmEndSessionRtd msg = (NnmEndSessionRtd)melderiaRtdMsg;

					if ( sessionList.TryGetValue(Convert.ToBase64String(msg.SessionId.val), out session) )
					{
						session.msgStatus = RtdSession.MsgStatus.Change;
						session.changedMsg = RtdSession.ChangedMsg.Unset;

						// The transition is taken from the state before SessionEnded applies the
						// end message; a session already Done keeps Unset.
						if ( session.msgState == RtdSession.MsgState.Active )
						{
							session.changedMsg = RtdSession.ChangedMsg.ActiveToDone;
						}
						else if ( session.msgState == RtdSession.MsgState.Busy )
						{
							session.changedMsg = RtdSession.ChangedMsg.BusyToDone;
						}

						session.SessionEnded(msg);
					}
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmUnkeyRtd )
				{
					NnmUnkeyRtd msg = (NnmUnkeyRtd)melderiaRtdMsg;

					if ( sessionList.TryGetValue(Convert.ToBase64String(msg.SessionId.val), out session) )
					{
						session.msgStatus = RtdSession.MsgStatus.Change;

						// This MUST GO BEFORE Unkey call, so it's the proper status.
						session.changedMsg = GetChanges(session);

						session.Unkey(msg);
					}
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmKeyupRtd )
				{
					NnmKeyupRtd msg = (NnmKeyupRtd)melderiaRtdMsg;

					if ( sessionList.TryGetValue(Convert.ToBase64String(msg.SessionId.val), out session) )
					{
						session.msgStatus = RtdSession.MsgStatus.Change;

						// This MUST GO BEFORE Keyup call, so it's the proper status.
						session.changedMsg = GetChanges(session);

						session.Keyup(msg);
					}
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmResourceAddedRtd )
				{
					if ( ResourceAdded != null )
						ResourceAdded(melderiaRtdMsg.RepeaterId + ":" + melderiaRtdMsg.RepeaterSlot);
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmResourceRemovedRtd )
				{
					if ( ResourceRemoved != null )
						ResourceRemoved(melderiaRtdMsg.RepeaterId + ":" + melderiaRtdMsg.RepeaterSlot);
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmInterferenceRtd )
				{
					if ( InterferenceDetected != null )
						InterferenceDetected(melderiaRtdMsg.RepeaterId + ":" + melderiaRtdMsg.RepeaterSlot, ((NnmInterferenceRtd)melderiaRtdMsg).InterferenceDetected);
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmSessionStateChange )
				{
					NnmSessionStateChange msg = (NnmSessionStateChange)melderiaRtdMsg;

					if ( sessionList.TryGetValue(Convert.ToBase64String(msg.SessionId.val), out session) )
					{
						session.msgStatus = RtdSession.MsgStatus.Change;
						// Here the state change is applied first, so GetChanges sees the new
						// SessionState, e.g. Busy moving out of Pending becomes BusyToActive.
						session.SessionChanged(msg);
						session.changedMsg = GetChanges(session);
					}
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmEmergencyDeclarer )
				{
					NnmEmergencyDeclarer msg = (NnmEmergencyDeclarer)melderiaRtdMsg;

					if ( sessionList.TryGetValue(Convert.ToBase64String(msg.SessionId.val), out session) )
					{
						session.msgStatus = RtdSession.MsgStatus.Change;
						// Same order as a state change: the declarer is applied first, then the
						// transition is worked out from the updated session.
						session.EmergencyDeclarer(msg);
						session.changedMsg = GetChanges(session);
					}
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmBsiTransmittingRtd )
				{
					if ( BsiTransmitting != null )
						BsiTransmitting(melderiaRtdMsg.RepeaterId + ":" + melderiaRtdMsg.RepeaterSlot, ((NnmBsiTransmitting)melderiaRtdMsg).BsiTransmitting);
				}
				else if ( melderiaRtdMsg.OpCode == (ushort)NetworkManagerServer.RtdOpCodes.NnmUpdateSessionId )
				{
					NnmUpdateSessionId msg = (NnmUpdateSessionId)melderiaRtdMsg;

					if ( sessionList.TryGetValue(Convert.ToBase64String(msg.oldSessionId.val), out session) )
					{
						// The dictionary entry is moved from the old id to the new one, so later
						// lookups by the new id find this same session object.
						session.UpdateSessionId(msg);
						session.msgStatus = RtdSession.MsgStatus.Change;
						session.changedMsg = RtdSession.ChangedMsg.Unset;

						// Now, let's fix some lookups!
						sessionList.Remove(Convert.ToBase64String(msg.oldSessionId.val));
						sessionList.Add(Convert.ToBase64String(msg.newSessionId.val), session);
					}
				}



				if ( session != null )
				{
					// msgStatus was set in the branch above, so this picks NewSession for a
					// freshly added session and SessionChanged for an update.
					if ( session.msgStatus == RtdSession.MsgStatus.New )
					{
						if ( NewSession != null )
							NewSession(session);
					}
					else if ( session.msgStatus == RtdSession.MsgStatus.Change )
					{
						if ( SessionChanged != null )
							SessionChanged(session);
					}
				}
			}

			// A session returned for UpdateSessionId is reported as a change with no state
			// transition.
			return session;
		}

		/// <summary>
		/// Works out the transition from the stored msgState and the session's current fields, and
		/// also advances msgState for a Busy session, so a second call on the same session can
		/// return Unset. An Active session reports ActiveToDone once a shutdown reason is set, but
		/// its msgState is not changed here. A Busy session stays put while Pending; otherwise
		/// Shutdown leads to BusyToDone and any other state to BusyToActive. A Done session always
		/// yields Unset.
		/// </summary>
		private RtdSession.ChangedMsg GetChanges(RtdSession session)
		{
			RtdSession.ChangedMsg retVal = RtdSession.ChangedMsg.Unset;

			if ( session.msgState == RtdSession.MsgState.Active )
			{
				if ( session.ShutdownReason != SessionShutdownEnum.Unset )
					retVal = RtdSession.ChangedMsg.ActiveToDone;
			}
			else if ( session.msgState == RtdSession.MsgState.Busy )
			{
				if ( session.SessionState != SessionStateEnum.Pending )
				{
					if ( session.SessionState == SessionStateEnum.Shutdown )
					{
						retVal = RtdSession.ChangedMsg.BusyToDone;
						session.msgState = RtdSession.MsgState.Done;
					}
					else
					{
						retVal = RtdSession.ChangedMsg.BusyToActive;
						session.msgState = RtdSession.MsgState.Active;
					}
				}
			}
			Console.WriteLine("ChangeMsg : " + retVal);

			Console.WriteLine(@"--------test diaplay end(GetChanges)-------------------" + "\n\n");
			return retVal;
		}
	}
}
