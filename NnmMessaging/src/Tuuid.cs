/*
 * A 16-byte identifier built from a new random Guid, an existing Guid or another Tuuid, compared
 * and hashed by its bytes, written and read as the raw 16 bytes. ToString prints the bytes in
 * array order, so for an id made from a Guid the first three groups differ from Guid.ToString,
 * which shows those fields byte-reversed.
 */
using System;
using System.Text;
using System.IO;
using NnmMessaging;

namespace NnmMessaging
{
    public class Tuuid
    {
        /// <summary>
        /// Every constructor replaces this array, so its zeroed start is never seen.
        /// </summary>
        public byte[] val = new byte[16];

        public Tuuid()
        {
            Guid uuid = Guid.NewGuid();
            val = uuid.ToByteArray();
        }

        public Tuuid(Guid clone)
        {
            val = clone.ToByteArray();
        }

        public Tuuid(Tuuid clone)
        {
            // The array is copied, so the new id and the source never share bytes.
            val = (byte[])clone.ToByteArray().Clone();
        }

        public byte[] ToByteArray()
        {
            // Returns the internal array itself; writing into it changes this id and its hash.
            return val;
        }

        /// <summary>
        /// Computed from the bytes, so equal ids hash the same in dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing.
            unchecked
            {
                int hash = 17;
                foreach (byte b in val)
                    hash = hash * 31 + b;
                return hash;
            }
        }

        public override bool Equals(Object obj)
        {
            bool result = false;
            Tuuid testObj = obj as Tuuid;

            if (testObj != null)
            {
                byte [] b1 = this.ToByteArray();
                byte [] b2 = testObj.ToByteArray();

                result = true;
                for (int i = 0; i < b1.Length; i++)
                {
                    if (b1[i] != b2[i])
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            int position = 0;
            // Groups of 4, 2, 2, 2 and 6 bytes give the 8-4-4-4-12 pattern in uppercase hex.
            for (int i = 0; i < 4; i++, position++)
                builder.Append(String.Format("{0:X2}", val[position]));
            builder.Append("-");
            for (int i = 0; i < 2; i++, position++)
                builder.Append(String.Format("{0:X2}", val[position]));
            builder.Append("-");
            for (int i = 0; i < 2; i++, position++)
                builder.Append(String.Format("{0:X2}", val[position]));
            builder.Append("-");
            for (int i = 0; i < 2; i++, position++)
                builder.Append(String.Format("{0:X2}", val[position]));
            builder.Append("-");
            for (int i = 0; i < 6; i++, position++)
                builder.Append(String.Format("{0:X2}", val[position]));

            return builder.ToString();
        }

        public virtual void Encode(Stream os)
        {
            os.Write(val, 0, val.Length);
            return;
        }

        public virtual void Decode(Stream ios)
        {
            // Fills the existing array in place rather than replacing it.
            StringByteShift.ReadInput(ios, val, 0, val.Length);
            return;
        }

        /// <summary>
        /// Create a deep copy of this ID.
        /// </summary>
        public virtual Tuuid Clone()
        {
            return new Tuuid(this);
        }
    }
}
