/*
 * Connection arguments holding an ordered linked list of single-connection arguments; the list
 * starts empty and the setter replaces it outright.
 */
using System.Collections.Generic;

namespace NnmMessaging.Connections
{
    public class MelderiaGroupConnectionArgs : MelderiaConnectionArgs
    {
        private LinkedList<MelderiaSingleConnectionArgs> argsList = new LinkedList<MelderiaSingleConnectionArgs>();

        public LinkedList<MelderiaSingleConnectionArgs> ArgumentsList
        {
            get { return argsList; }
            set { argsList = value; }
        }
    }
}
