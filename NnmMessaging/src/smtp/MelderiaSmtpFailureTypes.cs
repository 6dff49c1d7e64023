/*
 * Outcomes of an SMTP send attempt. NONE is 0 and means no failure; the other values name the step
 * that failed.
 */
using System.Security.Cryptography;

namespace NnmMessaging.smtp
{
    public enum MelderiaSmtpFailureTypes
    {
        NONE = 0,
        UNKNOWN,
        NO_CONFIGURATION,
        AUTHENTICATION_FAILED,
        ADDRESS_FAILED,
        PARSING_FAILED,
        SEND_TIMEOUT,
        SEND_FAILED,
        SSL_CONN_FAILED
    };
}
