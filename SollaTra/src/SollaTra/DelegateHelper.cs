using System;

namespace SollaTra
{
    /// <summary>
    /// /// This class is to be used to invoke a Delegate function asynchronously.
    /// </summary>
    public class DelegateHelper
    {
        
        /// <summary>
        /// Runs the target delegate on a thread-pool thread through the delegate's BeginInvoke. The
        /// shared callback calls EndInvoke on every call, so the async result resources are
        /// released.
        /// </summary>
        private delegate void DelWrapper(Delegate d, object[] args);
        private static DelWrapper wrappedDel = new DelWrapper(dynamicInvoke);
        private static AsyncCallback asynCallBack = new AsyncCallback(endInvoke);

        private static void dynamicInvoke(Delegate d,object[] args)
        {
            try
            {
                d.DynamicInvoke(args);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. An exception with no InnerException throws again
                // here, and that surfaces from EndInvoke in the callback.
                Console.WriteLine("inner : " + ex.InnerException.Message);
            }
        }

        private static void endInvoke(IAsyncResult ar)
        {
            wrappedDel.EndInvoke(ar);
            ar.AsyncWaitHandle.Close();
        }

        /// <summary>
        /// Invoke the Delegate 
        /// </summary>
        /// <param name="d">The delegate function  to be invoked.</param>
        public static void FireAndForget(Delegate d)
        {
            // Passes null args, which DynamicInvoke accepts only for a delegate with no
            // parameters.
            FireAndForget(d, null);
        }

        /// <summary>
        /// Invoke the delegate with some parameters
        /// </summary>
        /// <param name="d">The delegate function to be invoked.</param>
        /// <param name="args">Any additional paramerers that are to be passed into the delegate.</param>
        public static void FireAndForget(Delegate d, params object[] args)
        {
            // Returns at once. There is no way to wait for completion or to see a result.
            wrappedDel.BeginInvoke(d, args,asynCallBack,null);
        }
    }
}
