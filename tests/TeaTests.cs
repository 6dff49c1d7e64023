/*
 * Checks that Tea.Encrypt turns a fixed 16-byte input into a fixed expected byte array.
 */
using NnmMessaging.Encryption;
using Xunit;

namespace Tests
{
    public class TeaTests
    {
        [Fact]
        public void EncryptMatchesTheAlgorithmWorkedByHand()
        {
            byte[] clear = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
            byte[] expected = { 0xD3, 0xED, 0x40, 0x50, 0x8E, 0x2A, 0xFD, 0x9F };
            // Assert.Equal compares the arrays element by element, so both length and content must
            // match.
            Assert.Equal(expected, new Tea().Encrypt(clear));
        }
    }
}
