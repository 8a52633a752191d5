// Stand-in for SQL Server's network layer: the TDS protocol as System.Data.SqlClient speaks it
// (pre-login without encryption, login, SQL batches, RPC calls, transaction requests) and the
// tokens of typed result sets, row counts, return values and errors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServer
{
    public class TdsSession
    {
        readonly Stream net;
        readonly Server server;
        Engine engine;
        int packetSize = 4096;
        uint tdsVersion = 0x74000004;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // Latin1_General, case-insensitive
        const int ProcSpExecuteSql = 10, ProcSpPrepExec = 13;

        public TdsSession(Stream net, Server server) { this.net = net; this.server = server; }

        // ---------- packets ----------
        bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            var ms = new MemoryStream();
            type = 0; status = 0; payload = null;
            byte firstStatus = 0;
            bool first = true;
            while (true)
            {
                var header = ReadExact(8);
                if (header == null) return false;
                type = header[0]; status = header[1];
                if (first) { firstStatus = status; first = false; }
                int len = (header[2] << 8) | header[3];
                var body = ReadExact(len - 8);
                if (body == null) return false;
                ms.Write(body, 0, body.Length);
                if ((status & 0x01) != 0) break;
            }
            status = firstStatus;
            payload = ms.ToArray();
            return true;
        }

        byte[] ReadExact(int n)
        {
            var b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = net.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }

        void Send(byte type, byte[] data)
        {
            int max = packetSize - 8, off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var pkt = new byte[n + 8];
                pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                pkt[6] = id++;
                Buffer.BlockCopy(data, off, pkt, 8, n);
                net.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < data.Length);
            net.Flush();
        }

        // ---------- main loop ----------
        public void Run()
        {
            try
            {
                while (ReadMessage(out byte type, out byte status, out byte[] payload))
                {
                    var w = new TdsWriter();
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: Login(payload, w); break;
                        case 0x01: if ((status & 0x08) != 0) Reset(); Batch(payload, w); break;
                        case 0x03: if ((status & 0x08) != 0) Reset(); Rpc(payload, w); break;
                        case 0x0E: if ((status & 0x08) != 0) Reset(); TransactionRequest(payload, w); break;
                        // Replies are sent one at a time, so an attention is acknowledged only
                        // after the prior reply and cancels nothing; SQL Server stops the running
                        // request.
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                        default: w.Error(new SqlError(40000, 20, "Unsupported request."), server.Name); w.Done(0xFD, 0x02, 0, 0); break;
                    }
                    Send(0x04, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                if (engine != null)
                {
                    try { if (engine.TranCount > 0) engine.RollbackTransaction(); } catch (Exception) { }
                    engine.Dispose();
                }
            }
        }

        /// <summary>
        /// Only an open transaction is undone; a SQL Server connection reset also drops temporary
        /// objects and restores session settings.
        /// </summary>
        void Reset()
        {
            // a pooled connection being reused: an open transaction is rolled back
            if (engine != null && engine.TranCount > 0) engine.RollbackTransaction();
        }

        /// <summary>
        /// Encryption is answered as not supported, so the client never starts TLS, not even for
        /// the login; SQL Server encrypts at least the login.
        /// </summary>
        void PreLogin(TdsWriter w)
        {
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
            var opts = new List<(byte token, byte[] data)>
            {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                (1, new byte[] { 2 }),
                (2, new byte[] { 0 }),
                (3, new byte[0]),
                (4, new byte[] { 0 }),
            };
            int offset = opts.Count * 5 + 1;
            var head = new MemoryStream();
            var body = new MemoryStream();
            foreach (var (token, data) in opts)
            {
                head.WriteByte(token);
                head.WriteByte((byte)(offset >> 8)); head.WriteByte((byte)offset);
                head.WriteByte((byte)(data.Length >> 8)); head.WriteByte((byte)data.Length);
                body.Write(data, 0, data.Length);
                offset += data.Length;
            }
            head.WriteByte(0xFF);
            w.Raw(head.ToArray()); w.Raw(body.ToArray());
        }

        /// <summary>
        /// User name and password are never read, so every login succeeds; SQL Server checks them.
        /// </summary>
        void Login(byte[] p, TdsWriter w)
        {
            tdsVersion = BitConverter.ToUInt32(p, 4);
            int requested = BitConverter.ToInt32(p, 8);
            string Field(int at) { int ib = BitConverter.ToUInt16(p, at), cch = BitConverter.ToUInt16(p, at + 2); return Encoding.Unicode.GetString(p, ib, cch * 2); }
            string db = Field(68);
            if (string.IsNullOrEmpty(db)) db = "master";
            try { engine = server.Open(db); }
            catch (Exception e)
            {
                w.Error(new SqlError(4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed. ({e.Message})"), server.Name);
                w.Done(0xFD, 0x02, 0, 0);
                return;
            }
            w.EnvChange(1, db, "master");
            w.EnvChangeBytes(7, Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            if (requested >= 512 && requested <= 32767) packetSize = requested;
            w.EnvChange(4, packetSize.ToString(), "4096");
            // LOGINACK
            var ack = new TdsWriter();
            ack.Byte(1);
            ack.Byte((byte)(tdsVersion >> 24)); ack.Byte((byte)(tdsVersion >> 16)); ack.Byte((byte)(tdsVersion >> 8)); ack.Byte((byte)tdsVersion);   // the client's version, high byte first
            ack.BVarChar("Microsoft SQL Server");
            ack.Byte(15); ack.Byte(0); ack.Byte(0x07); ack.Byte(0xD0);
            var ackBytes = ack.ToArray();
            w.Byte(0xAD); w.UShort((ushort)ackBytes.Length); w.Raw(ackBytes);
            w.Done(0xFD, 0, 0, 0);
        }

        static int SkipAllHeaders(byte[] p)
        {
            if (p.Length >= 4)
            {
                int total = BitConverter.ToInt32(p, 0);
                if (total >= 4 && total <= p.Length && total < 1024) return total;
            }
            return 0;
        }

        void Batch(byte[] p, TdsWriter w)
        {
            int start = SkipAllHeaders(p);
            string sql = Encoding.Unicode.GetString(p, start, p.Length - start);
            var results = new List<object>();
            SqlError error = null;
            try { engine.ExecuteBatch(sql, null, results); }
            catch (SqlError e) { error = e; }
            catch (SqliteException e) { error = Errors.Map(e); }
            catch (Exception e) { error = new SqlError(50000, 16, e.Message); }
            WriteResults(w, results, 0xFD);
            if (error != null) { w.Error(error, server.Name); w.Done(0xFD, (ushort)(0x02 | InTran), 0, 0); }
            else w.Done(0xFD, InTran, 0, 0);
        }

        ushort InTran => (ushort)(engine != null && engine.TranCount > 0 ? 0x04 : 0);

        void WriteResults(TdsWriter w, List<object> results, byte doneToken)
        {
            foreach (var r in results)
            {
                if (r is ResultSet rs) w.ResultSet(rs);
                else if (r is RowCount rc) w.Done(doneToken, (ushort)(0x01 | (rc.Counted ? 0x10 : 0) | InTran), rc.Command, rc.Count);
            }
        }

        void TransactionRequest(byte[] p, TdsWriter w)
        {
            int at = SkipAllHeaders(p);
            int req = BitConverter.ToUInt16(p, at);
            var descriptor = new byte[8];
            // The descriptor is the session thread's id plus one, the same for every transaction
            // of a session; SQL Server sends a new transaction id each time.
            BitConverter.GetBytes((long)System.Threading.Thread.CurrentThread.ManagedThreadId + 1).CopyTo(descriptor, 0);
            try
            {
                switch (req)
                {
                    case 5: engine.BeginTransaction(); w.EnvChangeBytes(8, descriptor, new byte[0]); break;
                    case 7: engine.CommitTransaction(); w.EnvChangeBytes(9, new byte[0], descriptor); break;
                    case 8: engine.RollbackTransaction(); w.EnvChangeBytes(10, new byte[0], descriptor); break;
                    // Save points and the other request types are acknowledged without effect, and
                    // isolation level and transaction names are ignored; SQL Server acts on them.
                    default: break;
                }
                w.Done(0xFD, InTran, 0, 0);
            }
            catch (SqlError e) { w.Error(e, server.Name); w.Done(0xFD, 0x02, 0, 0); }
            catch (SqliteException e) { w.Error(Errors.Map(e), server.Name); w.Done(0xFD, 0x02, 0, 0); }
        }

        class RpcParam { public string Name; public byte Status; public SqlType Type; public object Value; }

        void Rpc(byte[] p, TdsWriter w)
        {
            var r = new TdsReader(p, SkipAllHeaders(p));
            while (!r.End)
            {
                string name = null; int procId = 0;
                int nameLen = r.UShort();
                if (nameLen == 0xFFFF) procId = r.UShort(); else name = r.Chars(nameLen);
                r.UShort();   // option flags
                var prms = new List<RpcParam>();
                while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                {
                    var rp = new RpcParam { Name = r.Chars(r.Byte()), Status = r.Byte() };
                    (rp.Type, rp.Value) = r.TypedValue();
                    prms.Add(rp);
                }
                RunRpc(name, procId, prms, w);
                if (!r.End) r.Byte();
            }
        }

        void RunRpc(string name, int procId, List<RpcParam> prms, TdsWriter w)
        {
            var results = new List<object>();
            SqlError error = null;
            int status = 0;
            var frame = new Frame();
            List<RpcParam> outputs = new List<RpcParam>();
            try
            {
                if (procId == ProcSpExecuteSql || name != null && name.TrimStart('[').StartsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    string sql = Convert.ToString(prms[0].Value);
                    var declared = prms.Count > 1 ? ParseDeclarations(Convert.ToString(prms[1].Value)) : new Dictionary<string, SqlType>();
                    foreach (var rp in prms.Skip(2))
                    {
                        string vn = rp.Name.TrimStart('@');
                        var t = declared.TryGetValue(vn, out var dt) ? dt : rp.Type;
                        frame.Vars[vn] = new Variable { Type = t, Value = Engine.Coerce(rp.Value, t), Output = (rp.Status & 1) != 0 };
                        if ((rp.Status & 1) != 0) outputs.Add(rp);
                    }
                    engine.ExecuteBatch(sql, frame, results);
                }
                else if (procId != 0) throw new SqlError(2812, 16, $"Could not find stored procedure with id {procId}.");
                else
                {
                    string proc = name.Split('.').Last().Trim('[', ']');
                    foreach (var rp in prms)
                    {
                        string vn = rp.Name.TrimStart('@');
                        frame.Vars[vn] = new Variable { Type = rp.Type, Value = rp.Value, Output = (rp.Status & 1) != 0 };
                        if ((rp.Status & 1) != 0) outputs.Add(rp);
                    }
                    status = engine.CallProcedure(proc, frame, results);
                }
            }
            catch (SqlError e) { error = e; }
            catch (SqliteException e) { error = Errors.Map(e); }
            catch (Exception e) { error = new SqlError(50000, 16, e.Message); }
            WriteResults(w, results, 0xFF);
            if (error != null)
            {
                w.Error(error, server.Name);
                w.Done(0xFE, (ushort)(0x02 | InTran), 0, 0);
                return;
            }
            w.ReturnStatus(status);
            int ordinal = 0;
            foreach (var rp in outputs)
            {
                var v = frame.Vars[rp.Name.TrimStart('@')];
                w.ReturnValue((ushort)ordinal++, rp.Name.StartsWith("@") ? rp.Name : "@" + rp.Name, rp.Type, Engine.Coerce(v.Value, rp.Type));
            }
            w.Done(0xFE, InTran, 0, 0);
        }

        static Dictionary<string, SqlType> ParseDeclarations(string decl)
        {
            var d = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(decl)) return d;
            foreach (var part in System.Text.RegularExpressions.Regex.Split(decl, @",(?![^(]*\))"))
            {
                var m = System.Text.RegularExpressions.Regex.Match(part.Trim(), @"^@(\w+)\s+(.+?)(\s+(output|out))?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (m.Success) d[m.Groups[1].Value] = SqlType.Parse(m.Groups[2].Value);
            }
            return d;
        }
    }

    /// <summary>Reads the typed values of RPC parameters.</summary>
    class TdsReader
    {
        readonly byte[] p; int at;
        public TdsReader(byte[] p, int at) { this.p = p; this.at = at; }
        public bool End => at >= p.Length;
        public byte Peek() => p[at];
        public byte Byte() => p[at++];
        public int UShort() { int v = BitConverter.ToUInt16(p, at); at += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(p, at); at += 4; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(p, at, b, 0, n); at += n; return b; }
        public string Chars(int n) { var s = Encoding.Unicode.GetString(p, at, n * 2); at += n * 2; return s; }

        static long Le(byte[] b) { long v = 0; for (int i = b.Length - 1; i >= 0; i--) v = (v << 8) | b[i]; return v; }

        public (SqlType, object) TypedValue()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x1F: return (SqlType.Unknown, null);
                case 0x30: return (new SqlType(Kind.TinyInt), Byte());
                case 0x32: return (new SqlType(Kind.Bit), Byte() != 0);
                case 0x34: return (new SqlType(Kind.SmallInt), (short)UShort());
                case 0x38: return (new SqlType(Kind.Int), Int());
                case 0x7F: return (new SqlType(Kind.BigInt), BitConverter.ToInt64(Bytes(8), 0));
                case 0x3B: return (new SqlType(Kind.Real), BitConverter.ToSingle(Bytes(4), 0));
                case 0x3E: return (new SqlType(Kind.Float), BitConverter.ToDouble(Bytes(8), 0));
                case 0x3D: return (new SqlType(Kind.DateTime), DateTimeValue(Bytes(8)));
                case 0x3A: { var b = Bytes(4); return (new SqlType(Kind.DateTime), new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))); }
                case 0x3C: return (new SqlType(Kind.Decimal, 19, 4), Money(Bytes(8)));
                case 0x7A: return (new SqlType(Kind.Decimal, 10, 4), BitConverter.ToInt32(Bytes(4), 0) / 10000m);
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                    {
                        int maxLen = Byte();
                        int len = Byte();
                        var b = Bytes(len);
                        switch (type)
                        {
                            case 0x24: return (new SqlType(Kind.Guid), len == 0 ? null : (object)new Guid(b));
                            case 0x26:
                                var it = new SqlType(maxLen == 1 ? Kind.TinyInt : maxLen == 2 ? Kind.SmallInt : maxLen == 4 ? Kind.Int : Kind.BigInt);
                                if (len == 0) return (it, null);
                                long v = Le(b);
                                return (it, len == 1 ? (object)(byte)v : len == 2 ? (object)(short)v : len == 4 ? (object)(int)v : v);
                            case 0x68: return (new SqlType(Kind.Bit), len == 0 ? null : (object)(b[0] != 0));
                            case 0x6D: return (new SqlType(maxLen == 4 ? Kind.Real : Kind.Float), len == 0 ? null : len == 4 ? (object)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0));
                            case 0x6E: return (new SqlType(Kind.Decimal, 19, 4), len == 0 ? null : len == 4 ? (object)(BitConverter.ToInt32(b, 0) / 10000m) : Money(b));
                            default:
                                if (len == 0) return (new SqlType(Kind.DateTime), null);
                                if (len == 4) return (new SqlType(Kind.DateTime), new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2)));
                                return (new SqlType(Kind.DateTime), DateTimeValue(b));
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        Byte(); byte prec = Byte(), scale = Byte();
                        int len = Byte();
                        var t = new SqlType(Kind.Decimal, prec, scale);
                        if (len == 0) return (t, null);
                        byte sign = Byte();
                        var mag = Bytes(len - 1);
                        var m16 = new byte[16]; Buffer.BlockCopy(mag, 0, m16, 0, Math.Min(16, mag.Length));
                        var d = new decimal(BitConverter.ToInt32(m16, 0), BitConverter.ToInt32(m16, 4), BitConverter.ToInt32(m16, 8), sign == 0, scale);
                        return (t, d);
                    }
                case 0x28:
                    { int len = Byte(); if (len == 0) return (new SqlType(Kind.Date), null); return (new SqlType(Kind.Date), new DateTime(1, 1, 1).AddDays(Le(Bytes(3)))); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = Byte(); int len = Byte();
                        var kind = type == 0x29 ? Kind.Time : Kind.DateTime;
                        if (len == 0) return (new SqlType(kind), null);
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long units = Le(Bytes(tlen));
                        var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                        if (type == 0x29) return (new SqlType(kind), time);
                        var date = new DateTime(1, 1, 1).AddDays(Le(Bytes(3))) + time;
                        // The offset is added and then dropped, leaving local time without its
                        // offset; SQL Server keeps both.
                        if (type == 0x2B) { short offset = (short)UShort(); date = date.AddMinutes(offset); }
                        return (new SqlType(kind), date);
                    }
                case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int maxLen = UShort();
                        bool text = type != 0xA5 && type != 0xAD;
                        // The collation bytes are skipped and non-Unicode text is always read as
                        // code page 1252; SQL Server uses the code page of the sent collation.
                        if (text) Bytes(5);
                        var t = new SqlType(text ? Kind.NVarChar : Kind.VarBinary);
                        byte[] data;
                        if (maxLen == 0xFFFF)
                        {
                            long total = BitConverter.ToInt64(Bytes(8), 0);
                            if (total == -1) return (t, null);
                            var ms = new MemoryStream();
                            while (true) { int chunk = Int(); if (chunk == 0) break; ms.Write(Bytes(chunk), 0, chunk); }
                            data = ms.ToArray();
                        }
                        else
                        {
                            int len = UShort();
                            if (len == 0xFFFF) return (t, null);
                            data = Bytes(len);
                        }
                        if (!text) return (t, data);
                        return (t, type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data));
                    }
                case 0x22: case 0x23: case 0x63:
                    {
                        Int();
                        bool text = type != 0x22;
                        if (text) Bytes(5);
                        var t = new SqlType(text ? Kind.NVarChar : Kind.VarBinary);
                        int len = Int();
                        if (len == -1) return (t, null);
                        var data = Bytes(len);
                        if (!text) return (t, data);
                        return (t, type == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data));
                    }
                // Other types, such as table-valued parameters, sql_variant and xml, are rejected
                // here although SQL Server accepts them.
                default:
                    throw new SqlError(8016, 16, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{type:X2} is not supported.");
            }
        }

        static DateTime DateTimeValue(byte[] b)
        {
            int days = BitConverter.ToInt32(b, 0);
            uint ticks = BitConverter.ToUInt32(b, 4);
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (10000000m / 300m)));
        }

        static decimal Money(byte[] b) => ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
    }

    /// <summary>Writes response tokens.</summary>
    class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        public byte[] ToArray() => ms.ToArray();
        public void Raw(byte[] b) => ms.Write(b, 0, b.Length);
        public void Byte(byte b) => ms.WriteByte(b);
        public void UShort(ushort v) { Byte((byte)v); Byte((byte)(v >> 8)); }
        public void Int(int v) => Raw(BitConverter.GetBytes(v));
        public void Long(long v) => Raw(BitConverter.GetBytes(v));
        public void BVarChar(string s) { s = s ?? ""; Byte((byte)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s = s ?? ""; UShort((ushort)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, ushort status, ushort cmd, long count)
        {
            Byte(token); UShort(status); UShort(cmd); Long(count);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var n = Encoding.Unicode.GetBytes(newValue); var o = Encoding.Unicode.GetBytes(oldValue);
            Byte(0xE3); UShort((ushort)(3 + n.Length + o.Length));
            Byte(type); Byte((byte)newValue.Length); Raw(n); Byte((byte)oldValue.Length); Raw(o);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3); UShort((ushort)(3 + newValue.Length + oldValue.Length));
            Byte(type); Byte((byte)newValue.Length); Raw(newValue); Byte((byte)oldValue.Length); Raw(oldValue);
        }

        /// <summary>
        /// State and line number are always 1 and the procedure name empty; SQL Server reports the
        /// real ones.
        /// </summary>
        public void Error(SqlError e, string server)
        {
            var t = new TdsWriter();
            t.Int(e.Number); t.Byte(1); t.Byte(e.Class);
            t.UsVarChar(e.Message); t.BVarChar(server); t.BVarChar(""); t.Int(1);
            var b = t.ToArray();
            Byte(0xAA); UShort((ushort)b.Length); Raw(b);
        }

        public void ReturnStatus(int v) { Byte(0x79); Int(v); }

        public void ReturnValue(ushort ordinal, string name, SqlType type, object value)
        {
            Byte(0xAC); UShort(ordinal); BVarChar(name); Byte(0x01); Int(0); UShort(0x0001);
            TypeInfo(type, value is string s && s.Length > 4000);
            WriteValue(type, value, value is string s2 && s2.Length > 4000);
        }

        static bool Plp(ResultSet rs, int col) => rs.Rows.Any(r => r[col] is string s && s.Length > 4000 || r[col] is byte[] b && b.Length > 8000);

        public void ResultSet(ResultSet rs)
        {
            Byte(0x81); UShort((ushort)rs.Columns.Count);
            var plp = new bool[rs.Columns.Count];
            for (int i = 0; i < rs.Columns.Count; i++)
            {
                plp[i] = Plp(rs, i);
                Int(0); UShort(0x0001 | 0x0008);
                TypeInfo(rs.Columns[i].Type, plp[i]);
                BVarChar(rs.Columns[i].Name);
            }
            foreach (var row in rs.Rows)
            {
                Byte(0xD1);
                for (int i = 0; i < rs.Columns.Count; i++) WriteValue(rs.Columns[i].Type, row[i], plp[i]);
            }
        }

        /// <summary>
        /// Types go by kind only: integers as intn, text as nvarchar(4000) or nvarchar(max) chosen
        /// from the rows; SQL Server sends the declared type and length.
        /// </summary>
        void TypeInfo(SqlType t, bool plp)
        {
            switch (t.Kind)
            {
                case Kind.Bit: Byte(0x68); Byte(1); break;
                case Kind.TinyInt: Byte(0x26); Byte(1); break;
                case Kind.SmallInt: Byte(0x26); Byte(2); break;
                case Kind.Int: Byte(0x26); Byte(4); break;
                case Kind.BigInt: Byte(0x26); Byte(8); break;
                case Kind.Real: Byte(0x6D); Byte(4); break;
                case Kind.Float: Byte(0x6D); Byte(8); break;
                case Kind.Decimal: Byte(0x6A); Byte(17); Byte(t.Precision == 0 ? (byte)18 : Math.Min(t.Precision, (byte)38)); Byte(t.Scale); break;
                case Kind.DateTime: Byte(0x6F); Byte(8); break;
                case Kind.Date: Byte(0x28); break;
                case Kind.Time: Byte(0x29); Byte(7); break;
                case Kind.Guid: Byte(0x24); Byte(16); break;
                case Kind.VarBinary: Byte(0xA5); UShort(plp ? (ushort)0xFFFF : (ushort)8000); break;
                default: Byte(0xE7); UShort(plp ? (ushort)0xFFFF : (ushort)8000); Raw(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
            }
        }

        void WriteValue(SqlType t, object v, bool plp)
        {
            switch (t.Kind)
            {
                case Kind.Bit: if (v == null) Byte(0); else { Byte(1); Byte((bool)v ? (byte)1 : (byte)0); } return;
                case Kind.TinyInt: if (v == null) Byte(0); else { Byte(1); Byte(Convert.ToByte(v)); } return;
                case Kind.SmallInt: if (v == null) Byte(0); else { Byte(2); Raw(BitConverter.GetBytes(Convert.ToInt16(v))); } return;
                case Kind.Int: if (v == null) Byte(0); else { Byte(4); Int(Convert.ToInt32(v)); } return;
                case Kind.BigInt: if (v == null) Byte(0); else { Byte(8); Long(Convert.ToInt64(v)); } return;
                case Kind.Real: if (v == null) Byte(0); else { Byte(4); Raw(BitConverter.GetBytes(Convert.ToSingle(v))); } return;
                case Kind.Float: if (v == null) Byte(0); else { Byte(8); Raw(BitConverter.GetBytes(Convert.ToDouble(v))); } return;
                case Kind.Decimal:
                    {
                        if (v == null) { Byte(0); return; }
                        var d = Math.Round(Convert.ToDecimal(v), t.Scale, MidpointRounding.AwayFromZero);
                        var bits = decimal.GetBits(d);
                        int curScale = (bits[3] >> 16) & 0xFF;
                        var mag = new System.Numerics.BigInteger(new byte[] { }.Concat(BitConverter.GetBytes(bits[0])).Concat(BitConverter.GetBytes(bits[1])).Concat(BitConverter.GetBytes(bits[2])).Concat(new byte[] { 0 }).ToArray());
                        for (int s = curScale; s < t.Scale; s++) mag *= 10;
                        var bytes = mag.ToByteArray();
                        Byte(17); Byte(d < 0 ? (byte)0 : (byte)1);
                        var m16 = new byte[16]; Buffer.BlockCopy(bytes, 0, m16, 0, Math.Min(16, bytes.Length));
                        Raw(m16);
                        return;
                    }
                case Kind.DateTime:
                    {
                        if (v == null) { Byte(0); return; }
                        var d = (DateTime)v;
                        // Earlier dates are raised to 1 January 1753 instead of failing with an
                        // out-of-range error as in SQL Server.
                        if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                        var baseDate = new DateTime(1900, 1, 1);
                        int days = (int)Math.Floor((d - baseDate).TotalDays);
                        var time = d - baseDate.AddDays(days);
                        uint ticks = (uint)Math.Round(time.Ticks / (10000000m / 300m));
                        Byte(8); Int(days); Raw(BitConverter.GetBytes(ticks));
                        return;
                    }
                case Kind.Date:
                    {
                        if (v == null) { Byte(0); return; }
                        int days = (int)(((DateTime)v).Date - new DateTime(1, 1, 1)).TotalDays;
                        Byte(3); Byte((byte)days); Byte((byte)(days >> 8)); Byte((byte)(days >> 16));
                        return;
                    }
                case Kind.Time:
                    {
                        if (v == null) { Byte(0); return; }
                        long ticks = ((TimeSpan)v).Ticks;
                        Byte(5); for (int i = 0; i < 5; i++) Byte((byte)(ticks >> (8 * i)));
                        return;
                    }
                case Kind.Guid: if (v == null) Byte(0); else { Byte(16); Raw(((Guid)v).ToByteArray()); } return;
                case Kind.VarBinary:
                    {
                        var b = v as byte[];
                        if (plp) { Plp(b); return; }
                        if (b == null) UShort(0xFFFF); else { UShort((ushort)b.Length); Raw(b); }
                        return;
                    }
                default:
                    {
                        var b = v == null ? null : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        if (plp) { Plp(b); return; }
                        if (b == null) UShort(0xFFFF); else { UShort((ushort)b.Length); Raw(b); }
                        return;
                    }
            }
        }

        void Plp(byte[] b)
        {
            if (b == null) { Long(-1); return; }
            Long(b.Length);
            if (b.Length > 0) { Int(b.Length); Raw(b); }
            Int(0);
        }
    }
}
