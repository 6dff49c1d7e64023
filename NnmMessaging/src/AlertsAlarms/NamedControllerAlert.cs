/*
 * Pairs a numeric alert code with a display name. A new instance starts with code 1 and a name
 * fetched through Translator.Lang when it is built, and the two-argument constructor replaces
 * both.
 */
using System;
using System.Linq;
using System.Text;
using NnmMessaging.Util;

namespace NnmMessaging.AlertsAlarms
{
    public class NamedControllerAlert
    {        

        private int alertCode = 1;
        private String alertName = Translator.Lang.Get("@NamedControllerAlert_KEY_1");      

        public NamedControllerAlert()
        {
        }

        public NamedControllerAlert(int alertIndex, string alertName)        
        {
            AlertCode = alertIndex;
            this.alertName = alertName;
        }      

        public int AlertCode
        {
            get { return alertCode; }
            set { alertCode = value; }
        }

        public String AlertCodeStr
        {
            get
            {
                StringBuilder s = new StringBuilder();
                s.Append("0x");
                // X2 pads the code to at least two uppercase hex digits, so code 10 gives 0x0A and
                // code 300 gives 0x12C.
                s.Append(String.Format("{0:X2}", alertCode));
                return s.ToString();
            }
        }
        
        public String AlertName
        {
            get { return alertName; }
            set { alertName = value; }
        }
    }
}
