using System;

namespace WMR100WxStation
{
    /// <summary>
    /// Calculates CRC (Cyclical Redundancy Checks) using ushort's (as opposed to uint's)
    /// in order to save 2 bytes.  This CRC uses a byte-lookup table, requiring 256x2 bytes
    /// for the lookup table.
    /// </summary>
    class CRC16
    {
        // Define some constants
        private ushort[] mTable;
        private ushort mPolynomial;
        private ushort mInitialValue;
        private ushort mCookedInitialValue;

        /// <summary>
        /// CRC constructor with the default polynomial and initial value
        /// </summary>
        public CRC16()
        {
            Initialize(0x1021, 0xffff);
        }

        /// <summary>
        /// CRC constructor with a non-standard Polynomial
        /// and a non-standard Initial value
        /// </summary>
        /// <param name="Polynomial">The "Poly" factor</param>
        /// <param name="InitialValue">The starting CRC</param>
        public CRC16(ushort Polynomial, ushort InitialValue)
        {
            Initialize(Polynomial, InitialValue);
        }

        public CRC16(ushort Polynomial, ushort InitialValue,
                    bool InitialValueIsCooked)
        {
            if (InitialValueIsCooked)
            {
                InitializeWithCookedInitialValue(Polynomial, InitialValue);
            }
            else
            {
                Initialize(Polynomial, InitialValue);
            }
        }

        private void Initialize(UInt16 Polynomial, UInt16 InitialValue)
        {
            // Cache the parameters.
            mPolynomial = Polynomial;

            // Generate the lookup table.
            GenerateTable(Polynomial);

            // Cook the initial value now so we won't have to repeatedly do it later.
            SetInitialValue(InitialValue);
        }

        private void InitializeWithCookedInitialValue(UInt16 Polynomial, UInt16 CookedInitialValue)
        {
            // Cache the parameters.
            mPolynomial = Polynomial;
            mCookedInitialValue = CookedInitialValue;

            // Generate the lookup table.
            GenerateTable(Polynomial);

            // Reverse-cook the initial value
            // To do this, let's try all possible 16-bit values (every value from 0000-FFFF)
            // until we find one that cooks up to the CookedInitialValue.
            // This is not the greatest algorithm and may be slow for some people.
            for (mInitialValue = 0; mInitialValue <= 0xFFFF; mInitialValue++)
            {
                // Cooking and caching the initial values is the same as in the Initialize() routine
                // so here it is...
                int rem = mInitialValue;
                rem = (rem << 8) ^ mTable[(rem >> 8) & 0xFF];
                rem = (rem << 8) ^ mTable[(rem >> 8) & 0xFF];

                // because the shifts operate on a 32-bit integer, we'll need to mask off
                // the uppermost 2 bytes

                if ((rem & 0xFFFF) == mCookedInitialValue)
                {
                    // We've found the uncooked value for the CookedInitialValue parameter.
                    // Now that it has been cached, we can stop looking for it.

                    break;
                }
            } // for initial value == 0000 to FFFF

        } // InitializeWithCookedInitialValue()

        /// <summary>
        /// Each entry is the 16-bit remainder of the table index placed in the high byte, divided
        /// by the polynomial with MSB-first bit order.
        /// </summary>
        private void GenerateTable(UInt16 Polynomial)
        {
            // High-order bits are on the left side,
            // so the "1 implied" is in the MSB.

            mTable = new ushort[256];

            for (int i = 0; i < 256; i++)
            {
                // for each byte...
                int rem = (i << 8);  // assume high-order byte so I don't have to shft all the time

                for (int j = 0; j < 8; j++)
                {
                    // for each bit...

                    rem <<= 1;

                    // Bit 16 is the bit shifted out of the 16-bit register, so the polynomial is
                    // applied whenever it is set.
                    if ((rem & 0x10000) != 0) // it's a 16-bit value so AND off the rest of those uppermost bits that get shifted to the left
                    {
                        rem ^= Polynomial; // apply the polynomial
                    }
                }

                // found the remainder for this byte, put it in the table
                mTable[i] = (ushort)(rem & 0xFFFF); // 16 bits because I'll be XORing it with a 16-bit value
            }
        } // New generate_crc_table()

        /// <summary>
        /// Calculates the CRC of a message made of nibbles
        /// </summary>
        /// <param name="Message">The message to which the CRC will be calculated.</param>
        /// <returns>The CRC as 4 nibbles, least significant nibble first.</returns>
        public byte[] NibbleChecksum(byte[] Message)
        {
            return NibbleChecksum(Message, Message.Length);
        } // byte[] NibbleChecksum(byte[] Message)

        /// <summary>
        /// Each element of Message holds one nibble in its low 4 bits. Nibbles are paired
        /// high-first into bytes, so nibbles 3, A become 0x3A.
        /// </summary>
        public byte[] NibbleChecksum(byte[] Message, int Length)
        {
            // checks the Message against the mod-2 division algorithm

            if (Message == null || Length < 1)
            {
                return null;
            }

            //
            // Since I'm dealing with nibbles and a mod-16 CRC, I'll need to chop my nibble
            // into bytes on the fly, pack those bytes  back into an array for Checksum,
            // parse the returned ushort back into nibbles, and return.
            //

            int MsgLen = Math.Min(Length, Message.Length); // if Message is longer than Length, chop off the ends
            // With an odd nibble count the last nibble is left out of the pairing and handled
            // below.
            int nBytes = MsgLen >> 1;
            byte[] MessageBytes = new byte[nBytes];

            int MsgNI = 0;
            int i;
            for (i = 0; i < nBytes; i++)
            {
                MessageBytes[i] = (byte)((Message[MsgNI] << 4) | Message[MsgNI + 1]);
                MsgNI += 2;
            }

            ushort CrcUshort;
            if (MsgLen % 2 != 0)
            {
                // There's one nibble leftover that is fed up top.
                // Need to normalize that in case it's not fed into here as 4 MSB's.

                CrcUshort = PartialChecksum(MessageBytes);

                // Process the last nibble...
                byte CurrentByte = (byte)(Message[MsgLen - 1] << 4);
                // The last nibble goes in as the high half of a byte. A further zero byte and four
                // zero bits are then shifted through, which gives the same augmentation that cooking
                // gives the even path.
                CrcUshort = (ushort)((CrcUshort << 8) ^ CurrentByte ^ mTable[(CrcUshort >> 8) & 0xFF]);
                CrcUshort = (ushort)((CrcUshort << 8) ^ mTable[(CrcUshort >> 8) & 0xFF]);
                CrcUshort = (ushort)((CrcUshort << 4) ^ mTable[(CrcUshort >> 12) & 0x0F]);

                CrcUshort &= 0xFFFF; // truncate
            }
            else
            {
                CrcUshort = Checksum(MessageBytes);
            }

            // Now chop the ushort into 4 nibbles.
            byte[] CrcNibbles = new byte[4];
            // The nibbles are least significant first, so 0x1234 becomes 4, 3, 2, 1.
            for (int j = 0; j < 4; j++)
            {
                CrcNibbles[j] = (byte)(CrcUshort & 0x0F);
                CrcUshort >>= 4;
            }

            return CrcNibbles;

        } // byte NibbleChecksum(byte[] Message, ushort CRC16)

        /// <summary>
        /// Solves for the non-standard offset to bring a general message from its augmented
        /// message (the message augmented with the right number of zero bits) up to the
        /// correct CRC residual.
        /// </summary>
        /// <param name="Message">byte array of the augmented message</param>
        /// <param name="Length">length of byte array to send to checksum, (not the length
        /// of the array Message, but the actual number of 4-bit nibbles (not 8-bit bytes)</param>
        /// <param name="CrcIndex">Byte index of where the CRC nibbles are found</param>
        /// <returns>CRC offset that solves the equation</returns>
        public ushort NibbleFindInitialValue(byte[] Message, int Length, int CrcIndex)
        {
            int x;
            ushort SavedInitialValue = mInitialValue;
            ushort SavedCookedInitialValue = mCookedInitialValue;
            // If nothing matches, x ends at 0x10000 and the cast returns 0.
            for (x = 0; x <= 0xFFFF; x++)
            {
                SetInitialValue(x);
                byte[] NewCrc = NibbleChecksum(Message, Length);
                if ((NewCrc[0] == Message[CrcIndex]) && (NewCrc[1] == Message[CrcIndex + 1]))
                {
                    break;
                }
            }
            mInitialValue = SavedInitialValue;
            mCookedInitialValue = SavedCookedInitialValue;

            return (ushort)x;

        } // NibbleFindStartValue()

        /// <summary>
        /// Tries each initial value x until Checksum matches CorrectCrc; if nothing matches the loop
        /// runs out and the cast gives 0.
        /// </summary>
        public ushort FindInitialValue(byte[] Message, ushort CorrectCrc)
        {
            int x;
            ushort SavedInitialValue = mInitialValue;
            ushort SavedCookedInitialValue = mCookedInitialValue;
            for (x = 0; x <= 0xFFFF; x++)
            {
                SetInitialValue(x);
                ushort NewCrc = Checksum(Message);
                if (NewCrc == CorrectCrc)
                {
                    break;
                }
            }
            mInitialValue = SavedInitialValue;
            mCookedInitialValue = SavedCookedInitialValue;

            return (ushort)x;

        } // FindInitialValue()

        private void SetInitialValue(int InitialValue)
        {
            mInitialValue = (ushort)InitialValue;
            int rem = mInitialValue;
            // Cooking runs the initial value through two table steps as if two zero bytes were fed
            // in, so Checksum can start from the cooked value and look up the table with the
            // message byte directly.
            rem = (rem << 8) ^ mTable[(rem >> 8) & 0xFF];
            rem = (rem << 8) ^ mTable[(rem >> 8) & 0xFF];
            // The shifts work on a 32-bit int, so only the low 16 bits are kept.
            mCookedInitialValue = (ushort)(rem & 0xFFFF);
        }

        /// <summary>
        /// Calculates the partial CRC of a message using its last partial-CRC as a starting point
        /// </summary>
        /// <param name="Message">A new unprocessed part of the message</param>
        /// <returns>A 16-bit partial checksum (uncooked)</returns>
        private ushort PartialChecksum(byte[] Message)
        {
            if (Message == null)
            {
                return 0;
            }

            int remainder = this.mInitialValue;

            for (int b = 0; b < Message.Length; b++)
            {
                // This adds the byte after the shift rather than indexing the table with it, which
                // is the uncooked form that matches mInitialValue as its start.
                remainder = (ushort)((remainder << 8) ^ Message[b] ^ mTable[(remainder >> 8) & 0xFF]);
            }

            return (ushort)(remainder & 0xFFFF);
        }

        /// <summary>
        /// Returns the CRC16 of a message
        /// </summary>
        /// <param name="Message">Array of bytes for the message to be summed</param>
        /// <returns>Calculated CRC of the Message</returns>
        public ushort Checksum(byte[] Message)
        {
            if (Message == null)
            {
                return 0;
            }

            int remainder = this.mCookedInitialValue;

            foreach (byte b in Message)
            {
                // Starting from the cooked value lets each byte be XORed into the table index in a
                // single step.
                remainder = (remainder << 8) ^ mTable[((remainder >> 8) & 0xFF) ^ b];
            }

            // because the shifts operate on a 32-bit integer, we'll need to mask off the uppermost 2 bytes
            return (ushort)(remainder & 0xFFFF);
        }
    }
    // class
} // namespace
