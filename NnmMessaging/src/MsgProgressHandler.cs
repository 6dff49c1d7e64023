/*
 * Callback reporting how much of a message of a given type and length has been received.
 */
namespace NnmMessaging
{
    public delegate void MsgProgressHandler(int msgType, int msgLen, int received);
}
