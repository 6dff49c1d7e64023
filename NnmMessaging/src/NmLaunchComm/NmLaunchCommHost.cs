/*
 * Hosts a WCF service on a named pipe at a fixed local address, with pipe security set to None.
 * Start creates one service object holding the current LaunchParameters and forwards its
 * LaunchParametersRequested event as this host's own event; Stop and Dispose both run the same
 * close-and-release routine.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace NnmMessaging.NmLaunchComm
{
    public class NmLaunchCommHost : IDisposable
    {
        public const String ADDRESS = "net.pipe://localhost/PritatroSolutions/ConnectPlusNetworkManagerConnectionTool";
        public NmLaunchParameters LaunchParameters { get; set; }
        public event EventHandler LaunchParametersRequested;

        private ServiceHost serviceHost;
        /// <summary>
        /// Three seconds is the time Close is given; a timeout there leads to Abort.
        /// </summary>
        private TimeSpan alottedCloseTs = new TimeSpan(0, 0, 3);

        /// <summary>
        /// Returns false instead of throwing when creating, configuring or opening the host fails.
        /// </summary>
        public bool Start()
        {
            bool result = false;

            try
            {
                NetNamedPipeBinding namedPipeBinding = 
                    new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

                NmLaunchCommService service = new NmLaunchCommService();
                // The value is handed over once; assigning a different object to this property
                // after Start does not reach the running service.
                service.LaunchParameters = this.LaunchParameters;
                service.LaunchParametersRequested += new EventHandler(service_LaunchParametersRequested);

                // Passing an instance makes WCF use this one service object for every call.
                serviceHost =
                    new ServiceHost(service);
                    
     
                serviceHost.AddServiceEndpoint(typeof(INmLaunchCommContract),
                    namedPipeBinding, ADDRESS);

                serviceHost.Open();

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        private void service_LaunchParametersRequested(object sender, EventArgs e)
        {
            if (LaunchParametersRequested != null)
            {
                // The host, not the service, is passed as sender.
                LaunchParametersRequested(this, EventArgs.Empty);
            }
        }

        public void Stop()
        {
            CleanUp();
        }

        public void Dispose()
        {
            CleanUp();
        }

        /// <summary>
        /// Closes with the three-second limit unless already closed, then disposes; communication
        /// and timeout failures abort the host instead, and any other exception aborts and is
        /// rethrown.
        /// </summary>
        private void CleanUp()
        {
            if (serviceHost != null)
            {
                try
                {
                    if (serviceHost.State != CommunicationState.Closed)
                    {
                        serviceHost.Close(this.alottedCloseTs);
                    }

                    ((IDisposable)serviceHost).Dispose();
                }
                catch (CommunicationException)
                {
                    if (serviceHost != null)
                    {
                        serviceHost.Abort();
                    }
                }
                catch (TimeoutException)
                {
                    if (serviceHost != null)
                    {
                        serviceHost.Abort();
                    }
                }
                catch (Exception)
                {
                    if (serviceHost != null)
                    {
                        serviceHost.Abort();
                    }

                    throw;
                }
            }
        }
    }
}
