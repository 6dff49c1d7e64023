using System;
using System.Linq;
using System.ServiceModel;
using NnmMessaging.NmLaunchComm;
using System.Timers;

namespace NnmMessaging.NmLaunchComm
{
    /// <summary>
    /// A single instance serves all calls, so LaunchParameters set by the host is what every client
    /// receives.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class NmLaunchCommService : NnmMessaging.NmLaunchComm.INmLaunchCommContract
    { 
        /// <summary>
        /// Event that gets raised it the launch parameters have been requested from the client and timerCallBackTrigger has triggered.
        /// </summary>
        public event EventHandler LaunchParametersRequested
        {
            add { launchParametersRequested += value; }
            remove { launchParametersRequested -= value; }
        }
        private EventHandler launchParametersRequested;    

        private System.Timers.Timer timerCallBackTrigger;
        public NmLaunchParameters LaunchParameters { get; set; }


        /// <summary>
        /// This is a service accessed by other clients to request launch parameters
        /// </summary>
        /// <returns>Launch Parameters to be used</returns>
        public NmLaunchParameters RequestLaunchParameters()
        {
            // The event is delayed 500 ms so the reply carrying LaunchParameters goes back before
            // subscribers react.
            timerCallBackTrigger = new Timer(500);
            timerCallBackTrigger.AutoReset = false;
            timerCallBackTrigger.Elapsed += new ElapsedEventHandler(timerCallBackTrigger_Elapsed);
            timerCallBackTrigger.Start();
            return LaunchParameters;
        }

        /// <summary>
        /// This event will be raised after timer elapsed once the timer is started.
        /// </summary>
        /// <param name="sender">Object that requested the timer elapsed</param>
        /// <param name="e">Arguments for the elaspsed timer</param>
        void timerCallBackTrigger_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //Once the timer elapsed we know that LaunchParameters has been returned and fire an event to notify the subscribers.
            if (LaunchParameters != null)
            {
                // Throws if no handler is subscribed, since the delegate is invoked without a null
                // check.
                launchParametersRequested(this, EventArgs.Empty);
            }
        }        
    }
}
