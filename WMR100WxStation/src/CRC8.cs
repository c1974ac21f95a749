using System;

namespace WMR100WxStation
{
    /// <summary>
    /// Summary description for CRC8 -- implements an 8-bit cyclical redundancy check
    /// using lookup tables to speed up calculations
    /// </summary>
    class CRC8
    {
        // Define some constants
        private byte[] mTable;
        private byte mPolynomial;

        /// <summary>
        /// Non-reflected CRC constructor.  Defaults to a non-reflected CRC with 7 as the
        /// Polynomial.
        /// </summary>
        public CRC8()
        {
            mPolynomial = 7;
            GenerateTable(mPolynomial);
        }

        /// <summary>
        /// Non-reflected CRC constructor where the Polynomial can be specified.
        /// </summary>
        /// <param name="Polynomial">An 8-bit unsigned int, usually 7</param>
        public CRC8(byte Polynomial)
        {
            mPolynomial = Polynomial;
            GenerateTable(Polynomial);
        }

        private void GenerateTable(byte Polynomial)
        {
            // MSB is highest, so 1-implied bit is on the left.

            mTable = new byte[256];

            for (int i = 0; i < 256; i++)
            {
                // for each byte...
                int rem = i;

                // Bit 8 is the bit shifted out of the 8-bit register, and it decides whether the
                // polynomial is applied.
                for (int j = 0; j < 8; j++)
                {
                    // for each bit...
                    rem <<= 1;

                    if ((rem & 0x100) != 0) // it's a 8-bit value so AND off the rest of those uppermost bits that get shifted to the left
                    {
                        rem ^= Polynomial; // apply the polynomial
                    }
                }

                // found the remainder for this byte, put it in the table
                mTable[i] = (byte)(rem & 0xFF); // 8 bits 
            }
        }


        /// <summary>
        /// Calculates the CRC of a message made of nibbles
        /// </summary>
        /// <param name="Message">The message to which the CRC will be calculated.</param>
        /// <param name="InitialValue">Starting value of the CRC register</param>
        /// <returns>The CRC as 2 nibbles, least significant nibble first.</returns>
        public byte[] NibbleChecksum(byte[] Message, byte InitialValue)
        {
            // Message must not be null here, because Message.Length is read before the null check
            // in the overload.
            return NibbleChecksum(Message, Message.Length, InitialValue);
        } // byte[] NibbleChecksum(byte[] Message)

        /// <summary>
        /// Each element of Message is one nibble in its low 4 bits. Pairs are packed high nibble
        /// first, so 3, A becomes 0x3A.
        /// </summary>
        public byte[] NibbleChecksum(byte[] Message, int Length, byte InitialValue)
        {
            // checks the Message against the mod-2 division algorithm

            if (Message == null || Length < 1)
            {
                return null;
            }

            int MsgLen = Math.Min(Length, Message.Length); // if Message is longer than Length, chop off the ends
            int nBytes = MsgLen >> 1;
            byte[] MessageBytes = new byte[nBytes];

            int MsgNI = 0;
            int i;

            for (i = 0; i < nBytes; i++)
            {
                MessageBytes[i] = (byte)((Message[MsgNI] << 4) | Message[MsgNI + 1]);
                MsgNI += 2;
            }

            int CrcUshort;
            if (MsgLen % 2 != 0)
            {
                // There's one nibble leftover that is fed up top.
                // Need to normalize that in case it's not fed into here as 4 MSB's.

                CrcUshort = PartialChecksum(MessageBytes, InitialValue);

                // Process the last nibble...
                byte CurrentByte = (byte)(Message[MsgLen - 1] << 4);
                // The register is advanced by one table step and the last nibble is placed in the
                // high half. Shifting four more zero bits through completes the division for that
                // half byte.
                CrcUshort = (CurrentByte ^ mTable[CrcUshort & 0xFF]);

                // pad 4 more bits
                for (i = 0; i < 4; i++)
                {
                    CrcUshort <<= 1;

                    // Bit 8 is the overflow out of the 8-bit register.
                    if ((CrcUshort & 0x100) != 0)
                    {
                        CrcUshort ^= mPolynomial;
                    }
                }
                CrcUshort &= 0xFF; // truncate
            }
            else
            {
                CrcUshort = Checksum(MessageBytes, InitialValue);
            }

            // Now chop the byte into 2 nibbles.
            byte[] CrcNibbles = new byte[2];
            // The CRC is returned as two nibbles, low first, so 0x5C becomes C, 5.
            CrcNibbles[0] = (byte)(CrcUshort & 0x0F);
            CrcNibbles[1] = (byte)((CrcUshort >> 4) & 0x0F);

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
        public byte NibbleFindInitialValue(byte[] Message, int Length, int CrcIndex)
        {
            byte x;
            // x is a byte, so x <= 255 always holds; the loop instead stops after trying 255.
            // The same applies to FindInitialValue.
            for (x = 0; ; x++)
            {
                byte[] NewCrc = NibbleChecksum(Message, Length, x);
                if ((NewCrc[0] == Message[CrcIndex]) && (NewCrc[1] == Message[CrcIndex + 1]))
                {
                    break;
                }
                if (x == 255)
                {
                    break;
                }
            }

            return x;

        } // NibbleFindStartValue()

        public byte FindInitialValue(byte[] Message, byte CorrectCrc)
        {
            byte x;
            for (x = 0; ; x++)
            {
                byte NewCrc = Checksum(Message, x);
                if (NewCrc == CorrectCrc)
                {
                    break;
                }
                if (x == 255)
                {
                    break;
                }
            }

            return x;

        } // FindInitialValue()

        /// <summary>
        /// Calculates the partial CRC of a message using its last partial-CRC as a starting point
        /// </summary>
        /// <param name="Message">A new unprocessed part of the message</param>
        /// <param name="InitialValue">Starting remainder for this additional calculation</param>
        /// <returns>An 8-bit partial checksum (uncooked)</returns>
        private byte PartialChecksum(byte[] Message, byte InitialValue)
        {
            if (Message == null)
            {
                return 0;
            }

            int remainder = InitialValue;

            for (int b = 0; b < Message.Length; b++)
            {
                // This matches Checksum, which starts with a table step on InitialValue and then
                // indexes by remainder ^ byte, but here the byte is XORed in after the lookup.
                remainder = (byte)(Message[b] ^ mTable[remainder & 0xFF]);
            }

            return (byte)(remainder & 0xFF);
        }

        /// <summary>
        /// Returns the CRC8 of a message
        /// </summary>
        /// <param name="Message">Array of bytes for the message to be summed</param>
        /// <returns>Calculated CRC of the Message</returns>
        public byte Checksum(byte[] Message, byte InitialValue)
        {
            if (Message == null)
            {
                return 0;
            }

            // The first lookup of InitialValue acts as the table step before any message byte is
            // read. The byte type keeps every index below 256.
            byte remainder = mTable[InitialValue];

            foreach (byte b in Message)
            {
                remainder = mTable[remainder ^ b];
            }

            return remainder;
        }

    }

    // class

}
