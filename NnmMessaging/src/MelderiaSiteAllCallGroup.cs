/*
 * A group record that differs from its base only in reporting record type 10.
 */
namespace NnmMessaging
{
    public class MelderiaSiteAllCallGroup : MelderiaGroup
    {
        public const int RECORD_TYPE = 10;
        public override int GetRecordType()
        {
            return RECORD_TYPE;
        }
    }
}
