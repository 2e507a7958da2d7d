// Stand-in for the PC/SC reader library: one simulated reader holding one simulated card read from card.txt
// The simulated card: its data comes from card.txt in the current directory (no file = no card).
// The PIN try counter lives on the card; the selected application is session state.
using System;
using System.Collections.Generic;
using System.IO;

namespace SpringCardPCSC
{
    internal class StandInCard
    {
        internal const string ReaderName = "Stand-in Reader 0";
        internal const string FileName = "card.txt";

        private static StandInCard held;

        internal byte[] Atr;

        private string pin = "";
        private int triesMax = 3;
        private int tries = 3;
        private Dictionary<string, byte[]> fcis = new Dictionary<string, byte[]>();
        private Dictionary<string, byte[]> gpos = new Dictionary<string, byte[]>();
        private Dictionary<string, byte[]> records = new Dictionary<string, byte[]>();
        private HashSet<int> sfis = new HashSet<int>();

        // session state
        private string selected;

        internal static StandInCard Held
        {
            get { return held; }
        }

        // The card in the reader: read from card.txt when none is held yet; null when there is no file.
        internal static StandInCard Insert()
        {
            if (held == null && File.Exists(FileName))
                held = Load(FileName);
            return held;
        }

        internal static void Eject()
        {
            held = null;
        }

        internal void ResetSession()
        {
            selected = null;
        }

        private static StandInCard Load(string path)
        {
            StandInCard card = new StandInCard();
            string[] lines = File.ReadAllLines(path);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                int hash = line.IndexOf('#');
                if (hash >= 0)
                    line = line.Substring(0, hash);
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string rest = line.Substring(words[0].Length).Trim();
                try
                {
                    switch (words[0].ToUpperInvariant())
                    {
                        case "ATR":
                            card.Atr = Hex(rest);
                            break;
                        case "PIN":
                            card.pin = rest;
                            break;
                        case "TRIES":
                            card.triesMax = int.Parse(rest);
                            card.tries = card.triesMax;
                            break;
                        case "SELECT":
                        case "GPO":
                            int slash = rest.IndexOf('/');
                            if (slash < 0)
                                throw new FormatException("'/' missing between name and answer");
                            string name = Key(Hex(rest.Substring(0, slash)));
                            byte[] answer = Hex(rest.Substring(slash + 1));
                            if (words[0].ToUpperInvariant() == "SELECT")
                                card.fcis[name] = answer;
                            else
                                card.gpos[name] = answer;
                            break;
                        case "RECORD":
                            int sfi = int.Parse(words[1]);
                            int record = int.Parse(words[2]);
                            card.sfis.Add(sfi);
                            card.records[sfi + ":" + record] = Hex(string.Join("", words, 3, words.Length - 3));
                            break;
                        default:
                            throw new FormatException("unknown entry " + words[0]);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidDataException(path + " line " + (n + 1) + ": " + e.Message, e);
                }
            }
            if (card.Atr == null)
                throw new InvalidDataException(path + ": no ATR line");
            return card;
        }

        private static byte[] Hex(string hex)
        {
            return new CardBuffer(hex).GetBytes();
        }

        private static string Key(byte[] name)
        {
            return new CardBuffer(name).AsString("");
        }

        private static byte[] Answer(byte[] data, int sw)
        {
            if (data == null)
                data = new byte[0];
            byte[] r = new byte[data.Length + 2];
            Array.Copy(data, r, data.Length);
            r[data.Length] = (byte)(sw >> 8);
            r[data.Length + 1] = (byte)sw;
            return r;
        }

        // Carries out one command APDU and returns data + SW1 SW2. The CLA is not checked.
        internal byte[] Process(byte[] apdu)
        {
            if (apdu.Length < 4)
                return Answer(null, 0x6700);
            byte ins = apdu[1], p1 = apdu[2], p2 = apdu[3];
            byte[] data = new byte[0];
            if (apdu.Length > 5)
            {
                int lc = apdu[4];
                if (apdu.Length != 5 + lc && apdu.Length != 6 + lc)
                    return Answer(null, 0x6700);
                data = new byte[lc];
                Array.Copy(apdu, 5, data, 0, lc);
            }

            switch (ins)
            {
                case 0xA4:
                    return Select(p1, p2, data);
                case 0xB2:
                    return ReadRecord(p1, p2);
                case 0xA8:
                    return GetProcessingOptions(data);
                case 0xCA:
                    if (p1 == 0x9F && p2 == 0x17)
                        return Answer(new byte[] { 0x9F, 0x17, 0x01, (byte)tries }, 0x9000);
                    return Answer(null, 0x6A88);
                case 0x20:
                    return Verify(p2, data);
                default:
                    return Answer(null, 0x6D00);
            }
        }

        private byte[] Select(byte p1, byte p2, byte[] name)
        {
            // Only a first-occurrence select by name is served; P2 02 (next occurrence), which EMV
            // cards accept, gives 6A86 here.
            if (p1 != 0x04 || p2 != 0x00)
                return Answer(null, 0x6A86);
            string key = Key(name);
            if (!fcis.ContainsKey(key))
                return Answer(null, 0x6A82);
            selected = key;
            return Answer(fcis[key], 0x9000);
        }

        private byte[] ReadRecord(byte record, byte p2)
        {
            if ((p2 & 0x07) != 0x04)
                return Answer(null, 0x6A86);
            int sfi = p2 >> 3;
            if (!sfis.Contains(sfi))
                return Answer(null, 0x6A82);
            string key = sfi + ":" + record;
            if (!records.ContainsKey(key))
                return Answer(null, 0x6A83);
            return Answer(records[key], 0x9000);
        }

        private byte[] GetProcessingOptions(byte[] data)
        {
            if (selected == null || !gpos.ContainsKey(selected))
                return Answer(null, 0x6985);
            // Only the empty command template 83 00 is accepted; an EMV card whose PDOL asks for
            // terminal data expects that data inside tag 83.
            if (data.Length != 2 || data[0] != 0x83 || data[1] != 0x00)
                return Answer(null, 0x6A80);
            return Answer(gpos[selected], 0x9000);
        }

        // Plaintext PIN block: 2N, N BCD digits, padded with F to 8 bytes.
        private byte[] Verify(byte p2, byte[] block)
        {
            if (p2 != 0x80)
                return Answer(null, 0x6A86);
            if (tries <= 0)
                return Answer(null, 0x6983);
            if (block.Length != 8)
                return Answer(null, 0x6700);
            int count = block[0] & 0x0F;
            if ((block[0] >> 4) != 2 || count < 4 || count > 12)
                return Answer(null, 0x6A80);
            string digits = "";
            for (int i = 2; i < 16; i++)
            {
                int nibble = (i % 2 == 0) ? block[i / 2] >> 4 : block[i / 2] & 0x0F;
                if (i < 2 + count)
                {
                    if (nibble > 9)
                        return Answer(null, 0x6A80);
                    digits += nibble.ToString();
                }
                else if (nibble != 0x0F)
                    return Answer(null, 0x6A80);
            }
            if (digits == pin)
            {
                tries = triesMax;
                return Answer(null, 0x9000);
            }
            tries--;
            return Answer(null, 0x63C0 | Math.Min(tries, 15));
        }
    }
}
