/*
 * Callback signatures raised during event log conversion: when the whole conversion ends, when its
 * progress changes, and when one file is converted.
 */
namespace NnmMessaging.EventLog
{
    public delegate void MelderiaEvLgConversionEndedEventHandler(object source, MelderiaEvLgConversionEndedEventArgs args);
    public delegate void MelderiaEvLgConversionProgressChangedEventHandler(object source, MelderiaEvLgConversionProgressChangedEventArgs args);
    public delegate void MelderiaEvLgFileConvertedEventHandler(object source, MelderiaEvLgFileConvertedEventArgs args);
}
