// Stand-in for the PC/SC reader library: one simulated reader holding one simulated card read from card.txt
// Written from the callers' needs; no real reader or card is used.
using System;
using System.Text;

namespace SpringCardPCSC
{
    /// <summary>
    /// Imitates the reader library over one simulated reader. Readers lists only StandInCard's
    /// reader name. A channel connects by taking the card that StandInCard.Insert loads from
    /// card.txt, and Transmit hands the command bytes to the card's Process and wraps the reply as
    /// an RAPDU. Disconnect resets the card's session, and with EJECT it also drops the card, so
    /// the next Connect reads card.txt again.
    /// </summary>
    public static class SCARD
    {
        // PC/SC dispositions for Disconnect
        public const uint LEAVE = 0, RESET = 1, UNPOWER = 2, EJECT = 3;

        public static string[] Readers
        {
            get { return new string[] { StandInCard.ReaderName }; }
        }
    }

    public class CardBuffer
    {
        protected byte[] bytes;

        public CardBuffer(byte[] bytes)
        {
            this.bytes = bytes == null ? new byte[0] : (byte[])bytes.Clone();
        }

        // Hex digits, spaces allowed ("00 A4 04 00"); anything else throws ArgumentException.
        public CardBuffer(string hex)
        {
            string digits = (hex ?? "").Replace(" ", "").Replace("\t", "");
            if (digits.Length % 2 != 0)
                throw new ArgumentException("odd number of hex digits: " + hex);
            bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!Uri.IsHexDigit(digits[2 * i]) || !Uri.IsHexDigit(digits[2 * i + 1]))
                    throw new ArgumentException("not hex: " + hex);
                bytes[i] = Convert.ToByte(digits.Substring(2 * i, 2), 16);
            }
        }

        public byte[] GetBytes()
        {
            return (byte[])bytes.Clone();
        }

        public string AsString(string separator)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0 && separator != null)
                    sb.Append(separator);
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }

    public class CAPDU : CardBuffer
    {
        public CAPDU(string hex) : base(hex)
        {
        }

        public byte CLA
        {
            get { return bytes.Length > 0 ? bytes[0] : (byte)0; }
            set { if (bytes.Length > 0) bytes[0] = value; }
        }
    }

    public class RAPDU : CardBuffer
    {
        public RAPDU(byte[] bytes) : base(bytes)
        {
        }

        public ushort SW
        {
            get
            {
                if (bytes.Length < 2)
                    return 0;
                return (ushort)(bytes[bytes.Length - 2] * 256 + bytes[bytes.Length - 1]);
            }
        }

        public string SWString
        {
            get { return SW.ToString("X4"); }
        }
    }

    public class SCardChannel
    {
        private string readerName;
        private StandInCard card;
        private CardBuffer cardAtr;

        public SCardChannel(string readerName)
        {
            this.readerName = readerName;
        }

        // Powers the card in the reader; false when the reader is unknown or holds no card.
        public bool Connect()
        {
            if (readerName != StandInCard.ReaderName)
                return false;
            card = StandInCard.Insert();
            if (card == null)
            {
                cardAtr = null;
                return false;
            }
            cardAtr = new CardBuffer(card.Atr);
            return true;
        }

        public CardBuffer CardAtr
        {
            get { return cardAtr; }
        }

        public bool Connected
        {
            // the card may have been ejected through another channel
            get { return card != null && card == StandInCard.Held; }
        }

        public RAPDU Transmit(CAPDU capdu)
        {
            if (!Connected || capdu == null)
                return null;
            return new RAPDU(card.Process(capdu.GetBytes()));
        }

        public bool Disconnect(uint disposition)
        {
            if (!Connected)
                return false;
            if (disposition == SCARD.RESET || disposition == SCARD.UNPOWER)
                card.ResetSession();
            else if (disposition == SCARD.EJECT)
            {
                card.ResetSession();
                StandInCard.Eject();
            }
            else if (disposition != SCARD.LEAVE)
                return false;
            card = null;
            return true;
        }
    }
}
