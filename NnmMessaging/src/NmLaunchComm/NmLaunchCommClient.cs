/*
 * Client for a local named-pipe WCF service that supplies launch parameters. Connect builds the
 * channel factory and proxy, and RequestLaunchParameters makes the service call and turns any
 * failure into null. Disconnect or Dispose tear both down through CleanUp, which sets the fields
 * to null so that later calls do nothing.
 */
using System;
using System.ServiceModel;

namespace NnmMessaging.NmLaunchComm

{
    public class NmLaunchCommClient : IDisposable
    {
        private ChannelFactory<INmLaunchCommContract> channelFactory;

        private INmLaunchCommContract channel;

        public event System.EventHandler NmClientFinished;
        /// <summary>
        /// Each Close call in CleanUp gets this long before it throws a timeout and the object is
        /// aborted.
        /// </summary>
        private TimeSpan alottedCloseTs = new TimeSpan(0,0,3); // 3 seconds 

        public bool Connect()
        {
            bool result = false;

            try
            {
                // Transport security is turned off, so no credentials are negotiated on the pipe.
                NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                EndpointAddress address = new EndpointAddress("net.pipe://localhost/PritatroSolutions/ConnectPlusNetworkManagerConnectionTool");
                this.channelFactory = new ChannelFactory<INmLaunchCommContract>(binding, address);
                channel = this.channelFactory.CreateChannel();

                // True only means that the factory and proxy were built. Failures to reach the
                // service show up later, in RequestLaunchParameters.
                result = true;
            }
            catch (Exception)
            {
                result = false;
                // Releases anything created before the exception, so a later Connect starts from
                // scratch.
                this.CleanUp();
            }

            return result;
        }

        public NmLaunchParameters RequestLaunchParameters()
        {
            NmLaunchParameters launchParameters = null;
            // If channel doesn't exist return null. 
            if (channel != null)
            {
                try
                {
                    launchParameters = channel.RequestLaunchParameters();
                }
                catch (Exception)
                {
                    // Any exception from the call, including an unreachable service, gives null,
                    // the same result as never connecting.
                    launchParameters = null;
                }
            }
            return launchParameters;
        }

        public void Disconnect()
        {
            this.CleanUp();
        }

        public void Dispose()
        {
            this.CleanUp();
        }

        private void CleanUp ()
        {
            // Cleanup Proxy
            if (channel != null)
            {
                // A graceful Close is tried first, and communication or timeout errors fall back
                // to Abort. The proxy is then disposed and cleared in each handled case.
                IClientChannel iClientChannel = channel as IClientChannel;
                try
                {
                    if (iClientChannel.State != CommunicationState.Closed)
                    {
                        iClientChannel.Close(this.alottedCloseTs);
                    }
                }
                catch (CommunicationException)
                {
                    iClientChannel.Abort();
                }
                catch (TimeoutException)
                {
                    iClientChannel.Abort();
                }

                ((IDisposable)this.channel).Dispose();
                this.channel = null;


            }
            // Cleanup Factory
            if (channelFactory != null)
            {
                try
                {
                    if (this.channelFactory.State != CommunicationState.Closed)
                    {
                        this.channelFactory.Close(this.alottedCloseTs);
                    }
                    ((IDisposable)this.channelFactory).Dispose();
                }
                catch (CommunicationException)
                {
                    this.channelFactory.Abort();
                }
                catch (TimeoutException)
                {
                    this.channelFactory.Abort();
                }
                catch (Exception)
                {
                    // Other errors still abort the factory but are rethrown, which skips the null
                    // assignment below and leaves channelFactory set.
                    this.channelFactory.Abort();
                    throw;
                }
                this.channelFactory = null;
            }
        }
    }
}
