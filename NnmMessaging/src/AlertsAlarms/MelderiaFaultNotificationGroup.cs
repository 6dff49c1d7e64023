/*
 * Stores one fault notification group: a title, sender address, semicolon-separated recipient
 * list, subject prefix, a set of trigger flags and an enabled switch. Encode writes these as a
 * version 2 record, and Decode reads them back in the same order, so the two methods must change
 * together. Length gives the size that record is expected to take. Decode also accepts version 1
 * records, which have no enabled byte, and marks them enabled. Equals compares the four text
 * fields and the trigger flags, and IsEnabled takes no part in it.
 */
using System;
using System.IO;
using System.Text;
using Trident;


namespace NnmMessaging.AlertsAlarms
{
	public class MelderiaFaultNotificationGroup
	{
		public const int FAULT_NOTIFICATION_VERSION = 2;
		public const char EMAIL_ADDR_SEPARATION_CHAR = ';';

		protected string title = "";
		protected string emailFromAddress = "";
		protected string emailRecipients = "";
		protected string emailSubjectPrefix = "";
		protected MelderiaAlarmsAlertsContainer triggers = new MelderiaAlarmsAlertsContainer();
		protected bool isEnabled = false;

		public string Title
		{
			get{return title;} 
			set{title = value;}
		}

		public string FromAddress
		{
			get{ return emailFromAddress; }
			set{emailFromAddress = value;}
		}

		public string[] EmailRecipientsArr
		{
			get
			{
				// Every ';' splits the list and empty parts are kept, so "a;b;" yields three
				// entries with the last one empty, and an empty list yields one empty string.
				return emailRecipients.Split(EMAIL_ADDR_SEPARATION_CHAR);
			}
		}
		
		public string EmailRecipients
		{
			get{ return emailRecipients; }
			set{emailRecipients = value;}
		}

		public string EmailSubjectPrefix
		{
			get{ return emailSubjectPrefix; }
			set{emailSubjectPrefix = value;}
		}

		public MelderiaAlarmsAlertsContainer Triggers
		{
			get{ return triggers; }
			set{triggers  = value;}
		}

		public bool IsEnabled
		{
			get{return isEnabled;}
			set{isEnabled = value;}
		}

		public MelderiaFaultNotificationGroup()
		{}

		public void Encode(Stream os)
		{
			// An exception while writing is caught and dropped, and any bytes already written stay
			// in the stream.
			try
			{
				// version
				Trident.ByteShift.PutUint16(FAULT_NOTIFICATION_VERSION, os);

				StringByteShift.PutString (title,  os);
				StringByteShift.PutString(emailFromAddress, os);
				StringByteShift.PutBigStringInBuf(emailRecipients, os);
				StringByteShift.PutString(emailSubjectPrefix, os);
				Trident.ByteShift.PutUint64(triggers.Flags, os);
				os.WriteByte ((byte)(IsEnabled?1:0));
			}
			catch(Exception ex)
			{
			}
		}

		public void Decode(Stream ios)
		{
			try
			{
				// version
				int ver = Trident.ByteShift.GetUint16(ios);

				if(ver >= 1)
				{
					title = StringByteShift.GetString (ios);
					emailFromAddress = StringByteShift.GetString(ios);
					emailRecipients = StringByteShift.GetBigStringFromBuf(ios);
					emailSubjectPrefix = StringByteShift.GetString(ios);
					triggers.Flags = Trident.ByteShift.GetUint64(ios);
				}

				// Records older than version 2 end after the flags, so they are treated as
				// enabled. A version 0 record also leaves every other field unchanged.
				if(ver >= 2)
					IsEnabled = ios.ReadByte() == 0 ? false : true;
				else
					IsEnabled = true;
			}
			catch(Exception ex)
			{}
		}
		
		public int Length
		{
			get
			{
				// Adds 2 for the version, each string's characters plus one overhead byte (two for
				// the recipients), 8 for the flags and 1 for the enabled byte. A title of "A",
				// recipients "x;y" and all other strings empty give 2+2+1+5+1+8+1 = 20.
				int len = 0;

				len += 2;
				len += title.Length + 1;
				len += emailFromAddress.Length + 1;
				len += emailRecipients.Length + 2;
				len += emailSubjectPrefix.Length + 1;
				len += 8;
				len += 1;
				return len;
			}
		}

		public override string ToString()
		{	
			return title;
		}

		public override bool Equals(Object obj)
		{
			bool equal = false;

			MelderiaFaultNotificationGroup notificationEqualObj = obj as MelderiaFaultNotificationGroup;

			equal = Equals(notificationEqualObj);

			return equal;
		}

		
		public bool Equals(MelderiaFaultNotificationGroup notification)
		{
			bool equal = false;

			if(notification != null)
			{
				if(	title.Equals(notification.Title) && 
					emailFromAddress.Equals(notification.FromAddress) &&
					emailRecipients.Equals(notification.EmailRecipients) &&
					EmailSubjectPrefix.Equals(notification.EmailSubjectPrefix) &&
					Triggers.Flags == notification.Triggers.Flags )
				{
					equal = true;
				}
			}

			return equal;
		}


		public override int GetHashCode()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(title);
			sb.Append(emailFromAddress);
			sb.Append(emailRecipients);
			sb.Append(emailSubjectPrefix);
			sb.Append(triggers);

			return sb.ToString().GetHashCode();
		}
	}
}
