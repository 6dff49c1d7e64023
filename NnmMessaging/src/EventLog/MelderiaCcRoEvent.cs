/*
 * An event-log entry for a rollover, holding its outcome type plus the old and new ids, each
 * stored as a single byte. Details picks translated text for the type and formats it together with
 * both ids.
 */
using System;
using System.IO;

namespace NnmMessaging.EventLog
{
    public class MelderiaCcRoEvent : MelderiaEvent
    {

        //Event Type
        new public const int EV_TYPE = 0x0a;

        //Rollover Type
        public const int RO_EV_NO_ELIGIBLE_RPTR = 1;   //Control Channel did not rollover, no eligible repeater
        public const int RO_EV_NO_EMERGENCY = 2;       //Emergency alert queue was empty
        public const int RO_EV_COMPLETE = 3;           //Control Channel successfully rolled over            

        /// <summary>
        /// Expected to be one of the RO_EV constants; any other value gives empty outcome text in
        /// Details.
        /// </summary>
        public int RollOverType;
        public int OldCcId;
        public int NewCcId;



        public MelderiaCcRoEvent()
            : base()
        {
        }

        public MelderiaCcRoEvent(int roType)
            : base()
        {
            this.RollOverType = roType;
        }

        public override string Details
        {
            get
            {
                string retVal = "";
                switch (RollOverType)
                {
                    case RO_EV_NO_ELIGIBLE_RPTR:
                        retVal = Translator.Lang.Get("@MelderiaCcRoEvent_KEY_1");
                        break;
                    case RO_EV_NO_EMERGENCY:
                        retVal = Translator.Lang.Get("@MelderiaCcRoEvent_KEY_2");
                        break;
                    case RO_EV_COMPLETE:
                        retVal = Translator.Lang.Get("@MelderiaCcRoEvent_KEY_3");
                        break;
                }

                // The outcome text, OldCcId and NewCcId fill the three slots of the translated
                // template, in that order.
                return string.Format(Translator.Lang.Get("@MelderiaCcRoEvent_KEY_4"), retVal, OldCcId, NewCcId);
            }
        }
      
        public override int EventType { get { return EV_TYPE; } }

        public override void EncodeBody(Stream os)
        {           
            // Each value is cut to its low byte, so values must stay within 0–255; 300 would
            // encode as 44.
            os.WriteByte((byte)this.RollOverType);
            os.WriteByte((byte)this.OldCcId);
            os.WriteByte((byte)this.NewCcId);
        }

        public override void DecodeBody(Stream ios)
        {           
            // Reads the same three bytes in the same order; ReadByte returns -1 at end of stream,
            // and that value is stored as it is.
            this.RollOverType = (int)ios.ReadByte();
            this.OldCcId = (int)ios.ReadByte();
            this.NewCcId = (int)ios.ReadByte();
        }

        public override string Title
        {
            get
            {
                return Translator.Lang.Get("@MelderiaCcRoEvent_KEY_5");
            }
        }
    }
}
