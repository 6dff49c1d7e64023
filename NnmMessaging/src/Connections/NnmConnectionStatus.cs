/*
 * Declares the callback signatures for connection status changes, incoming network messages and
 * transfer progress, along with the four states a transfer can report.
 */
using Trident;
using System.Timers;

namespace NnmMessaging.Connections
{
    public delegate void NetConStatusChangedHandler(object sender, NetConStatusChangedEventArgs args);
    public delegate void NnmConnectionStatus();
    public delegate void NnmHandler(object sender, MelderiaNetMsg msg);


    public enum NnmTransState {IDLE, WAITING, TIMEOUT, RECEIVED}
    public delegate void NnmTransferProgress(int sent);
    public delegate void TransStateHandler(NnmTrans sender, NnmTransState state);
}
