/*
 * WCF service contract with one operation that returns launch parameters to the caller.
 */
using System.ServiceModel;

namespace NnmMessaging.NmLaunchComm
{
    [ServiceContract]
    public interface INmLaunchCommContract
    {
        [OperationContract]
        NmLaunchParameters RequestLaunchParameters();
    }
}
