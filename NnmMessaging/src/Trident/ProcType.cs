/*
 * Byte order choices: most significant byte first, or least significant byte first.
 */
namespace Trident
{
    public enum ProcType {BigEndian, LittleEndian};
}
