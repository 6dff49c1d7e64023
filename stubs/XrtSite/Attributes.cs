// Stand-in XRT 9000 site controller: the attributes that join an area's code to the site.
using System;

namespace XrtSite
{
    /// <summary>
    /// Marks a method of Site, void Name(Session s, Request r), as the handler of a request op code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class HandlesAttribute : Attribute
    {
        public int OpCode;

        public HandlesAttribute(int opCode)
        {
            OpCode = opCode;
        }
    }

    /// <summary>
    /// Marks a method of Site, void Name(string dataDir), that loads an area's data file at start.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class OnLoadAttribute : Attribute
    {
    }
}
