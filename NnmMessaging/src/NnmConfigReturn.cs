using System.IO;

namespace NnmMessaging
{
    public class NnmConfigReturn : MelderiaNetMsg
    {
        public const int OP_CODE = 0x11;
        public byte[] config;
        
        public override int OpCode
        {
            get { return OP_CODE; }
        }

        /// <summary>
        /// invokes encode in MelderiaNetMsg, 
        /// adds config to network message
        /// </summary>
        /// <param name="s"></param>
        public override void Encode(Stream s)
        {
            // Len changes only when config is set. The payload is the raw config bytes, with no
            // length prefix of their own.
            if(null != config)
    		    Len = config.Length;
            base.Encode(s);
            s.Write(config, 0, config.Length);
        }

        /// <summary>
        /// decodes network configuration
        /// </summary>
        /// <param name="s">stream containing network configuration file</param>
        public override void Decode(Stream s)
        {
            base.Decode(s);
            // The buffer size comes from the header Len alone.
            config = new byte[Len];
            s.Read(config,0,config.Length);
        }
    }
}
