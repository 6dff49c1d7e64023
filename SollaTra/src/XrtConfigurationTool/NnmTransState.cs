/*
 * Lists the states reported for an NnmTrans sender and the delegate type that passes one with its
 * sender.
 */
using System.Net.Sockets;
using Xml;
using System.Windows.Forms;
using Trident;


namespace XrtConfigurationTool
{
    public enum NnmTransState
    {
        IDLE,
        WAITING,
        TIMEOUT,
        RECEIVED
    };

    public delegate void TransStateHandler(NnmTrans sender, NnmTransState state);
}
