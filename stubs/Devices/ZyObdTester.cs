// Stand-in for the serial OBD tester of EvdeDex.OBD_zy and OBD_zy16 (device end of a pty pair).
// Frames both ways: AA 55 lenH lenL content cs, len = content + 2, cs = byte sum of the length and
// content bytes. Every answer's content starts with the two command bytes, then the data at the
// offsets the adapters read: A1 01 VCI state (02 = ready); 33 00 00 {01 petrol|02 diesel} start, answered
// with the OBD-requirement code; 33 01 fault codes; 33 02 distance with MIL on; 33 03 MIL and
// readiness (02 = not complete); 33 05 VIN; 33 07 {01 unit name|02 CALID|03 CVN}; 33 09 IUPR;
// 33 0A odometer; 33 0B live data (the petrol layout of OBD_zy16 when Layout16 is set). It reads the
// vehicle from Vehicle and records every command with whether its checksum was right.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Stubs.Devices
{
    public class ZyObdTester : IDisposable
    {
        public ObdVehicle Vehicle = new ObdVehicle();
        /// <summary>petrol live data in the layout OBD_zy16 reads</summary>
        public bool Layout16 = false;
        /// <summary>OBD-requirement code sent at start (0x06 = EOBD)</summary>
        public byte ObdCode = 0x06;
        /// <summary>commands received (content), and whether the checksum was right</summary>
        public readonly List<KeyValuePair<byte[], bool>> Commands = new List<KeyValuePair<byte[], bool>>();
        private readonly FileStream port;
        private bool diesel = false;

        public ZyObdTester(PtyPair pty)
        {
            port = pty.OpenDevice();
            new Thread(Read) { IsBackground = true }.Start();
        }

        public static byte[] Frame(byte[] content)
        {
            int len = content.Length + 2;
            List<byte> f = new List<byte> { 0xAA, 0x55, (byte)(len >> 8), (byte)len };
            f.AddRange(content);
            byte cs = 0;
            for (int i = 2; i < f.Count; i++) cs += f[i];
            f.Add(cs);
            return f.ToArray();
        }

        private void Read()
        {
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[256];
            while (true)
            {
                int n;
                try { n = port.Read(buffer, 0, buffer.Length); }
                catch (Exception) { return; }
                if (n <= 0) return;
                for (int i = 0; i < n; i++) pending.Add(buffer[i]);
                while (pending.Count >= 5)
                {
                    if (pending[0] != 0xAA || pending[1] != 0x55) { pending.RemoveAt(0); continue; }
                    int total = pending[2] * 256 + pending[3] + 3;
                    if (pending.Count < total) break;
                    byte[] frame = pending.GetRange(0, total).ToArray();
                    pending.RemoveRange(0, total);
                    byte[] content = new byte[total - 5];
                    Array.Copy(frame, 4, content, 0, content.Length);
                    bool ok = Frame(content)[total - 1] == frame[total - 1];
                    lock (Commands) Commands.Add(new KeyValuePair<byte[], bool>(content, ok));
                    byte[] answer = ok ? Answer(content) : null;
                    if (answer == null) continue;
                    byte[] reply = Frame(answer);
                    try { port.Write(reply, 0, reply.Length); port.Flush(); }
                    catch (Exception) { return; }
                }
            }
        }

        private static void Word(List<byte> d, int v)
        {
            d.Add((byte)(v >> 8));
            d.Add((byte)v);
        }

        private byte[] Answer(byte[] c)
        {
            ObdVehicle v = Vehicle;
            List<byte> d = new List<byte>();
            d.Add(c[0]);
            if (c.Length > 1) d.Add(c[1]);
            if (c[0] == 0xA1 && c.Length == 2 && c[1] == 0x01)
            {
                d.Add(0x02);
                return d.ToArray();
            }
            if (c[0] != 0x33 || c.Length < 2) return null;
            switch (c[1])
            {
                case 0x00:
                    if (c.Length != 4) return null;
                    diesel = c[3] == 0x02;
                    Thread.Sleep(100);
                    d.Add(ObdCode);
                    break;
                case 0x01:
                    d.Add((byte)v.Dtcs.Count);
                    foreach (string[] dtc in v.Dtcs)
                    {
                        int letter = "PCBU".IndexOf(dtc[0][0]);
                        int code = Convert.ToInt32(dtc[0].Substring(1), 16);
                        d.Add((byte)((letter << 6) | (code >> 8)));
                        d.Add((byte)code);
                    }
                    break;
                case 0x02:
                    Word(d, v.MilDistance);
                    break;
                case 0x03:
                    d.Add((byte)(v.MilOn ? 1 : 0));
                    string[] monitors = diesel
                        ? new[] { "", "", "", "DOC", "SCR", "", "", "", "DPF", "EGR", "", "", "", "", "", "" }
                        : new[] { "", "", "", "CC", "", "", "", "OS", "OSH", "EGR" };
                    foreach (string m in monitors) d.Add((byte)(m != "" && v.Incomplete.Contains(m) ? 2 : 1));
                    break;
                case 0x05:
                    d.AddRange(Encoding.ASCII.GetBytes(v.VIN.PadRight(17).Substring(0, 17)));
                    break;
                case 0x07:
                    if (c.Length != 3) return null;
                    d.Add(c[2]);
                    if (c[2] == 0x01) d.AddRange(Encoding.ASCII.GetBytes("ECM*ENGINE"));
                    else if (c[2] == 0x02) { byte[] cal = new byte[16]; Encoding.ASCII.GetBytes(v.EngineCALID, 0, Math.Min(16, v.EngineCALID.Length), cal, 0); d.AddRange(cal); }
                    else if (c[2] == 0x03) { uint cvn = Convert.ToUInt32(v.EngineCVN, 16); d.AddRange(new[] { (byte)(cvn >> 24), (byte)(cvn >> 16), (byte)(cvn >> 8), (byte)cvn }); }
                    break;
                case 0x09:
                    Word(d, v.OMCEC);
                    for (int i = 0; i < (diesel ? 7 : 9); i++) { Word(d, v.IuprCompletions); Word(d, v.IuprConditions); }
                    break;
                case 0x0A:
                    d.AddRange(new[] { (byte)(v.ODO >> 24), (byte)(v.ODO >> 16), (byte)(v.ODO >> 8), (byte)v.ODO });
                    break;
                case 0x0B:
                    Dictionary<string, double> l = v.NextLive();
                    Func<string, byte> pct = k => (byte)Math.Round(l[k] * 255 / 100);
                    int rpm4 = (int)l["EngineRev"] * 4;
                    if (!diesel && !Layout16)
                    {
                        d.Add(pct("SolarTermDoorPosition")); d.Add(pct("CalculationLoad"));
                        Word(d, 0x8000 + 128);
                        d.Add((byte)l["Velocity"]); Word(d, rpm4);
                        d.Add((byte)l["MAP"]); Word(d, (int)(l["MAF"] * 100));
                    }
                    else if (!diesel)
                    {
                        d.Add(pct("SolarTermDoorPosition")); d.Add(pct("CalculationLoad"));
                        d.Add(0x00); d.Add(0x00); d.Add(0x00); d.Add(90);
                        d.Add((byte)l["Velocity"]); Word(d, rpm4);
                        d.Add(0x00); d.Add((byte)l["MAP"]); Word(d, (int)(l["MAF"] * 100));
                    }
                    else
                    {
                        d.Add(pct("ThrottlePosition")); d.Add((byte)l["Velocity"]);
                        Word(d, (int)(l["EngineOutputPower"] * 9550 / l["EngineRev"])); Word(d, rpm4);
                        Word(d, (int)(l["MAF"] * 100)); Word(d, (int)(l["ChargeAirPressure"] * 32));
                        Word(d, (int)l["NOXConcentration"]); Word(d, (int)(l["UreaInjectionVolume"] * 200));
                        Word(d, (int)l["EGT"] + 40); Word(d, (int)(l["DPFDifferentialPressure"] * 100)); Word(d, 0);
                        d.Add(pct("EGRPosition")); Word(d, (int)(l["FuelDeliveryPressure"] / 10000)); Word(d, (int)(l["FuelConsumption"] * 20));
                    }
                    break;
                default:
                    return null;
            }
            return d.ToArray();
        }

        public void Dispose()
        {
            try { port.Dispose(); }
            catch (Exception) { }
        }
    }
}
