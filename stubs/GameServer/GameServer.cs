// Stand-in for the game's server, which can't be had here: a small HTTP server on 127.0.0.1 with
// in-memory state, answering every DataStatic address in the form the calling script parses.
// Deals are read from deals.txt in turn, not computed. The operator's side comes in through
// Operator(), one typed line at a time. Not the real server's code; written from the scripts.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer
{
    class User { public string password, deposit, bank, namarekening, nomerrekening; public string[] penerima; }
    class Meja { public string room, nomor, user, royalflush, fiveking, strflush, fourking, colok, nilai, kodeJP = "B"; public List<string> kode = new List<string>(); public List<Dictionary<string, string>> histori = new List<Dictionary<string, string>>(); }

    readonly Dictionary<string, User> users = new Dictionary<string, User>();
    readonly List<Meja> meja = new List<Meja>();
    readonly Dictionary<string, string> pesan = new Dictionary<string, string>();
    readonly List<string> pengumuman = new List<string>(), pemenang = new List<string>();
    readonly List<string> deals;
    int dealBerikut;
    readonly Dictionary<string, string> simpan = new Dictionary<string, string>();
    readonly Dictionary<string, Queue<string>> kiriman = new Dictionary<string, Queue<string>>(), chat = new Dictionary<string, Queue<string>>();
    readonly HashSet<string> dipanggil = new HashSet<string>(), portTutup = new HashSet<string>(), gagal = new HashSet<string>();
    /// <summary>What the game sent, one line a call, for the operator to read.</summary>
    public readonly List<string> Catatan = new List<string>();
    readonly HttpListener listener = new HttpListener();

    public GameServer(int port, string folder)
    {
        foreach (var l in Baris(folder, "users.txt"))
        {
            var f = l.Split('|');
            users[f[0]] = new User { password = f[1], deposit = f[2], bank = f[3], namarekening = f[4], nomerrekening = f[5], penerima = f[6].Split(',', StringSplitOptions.RemoveEmptyEntries) };
        }
        foreach (var l in Baris(folder, "tables.txt"))
        {
            var f = l.Split('|');
            meja.Add(new Meja { room = f[0], nomor = f[1], user = f[2], royalflush = f[3], fiveking = f[4], strflush = f[5], fourking = f[6], colok = f[7], nilai = f[8], kode = f[9].Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList() });
        }
        foreach (var l in Baris(folder, "messages.txt"))
        {
            var f = l.Split('=', 2);
            if (f[0] == "pengumuman") pengumuman.Add(f[1]); else pesan[f[0]] = f[1];
        }
        deals = Baris(folder, "deals.txt").ToList();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Prefixes.Add($"http://localhost:{port}/");
    }

    static IEnumerable<string> Baris(string folder, string file) =>
        File.ReadAllLines(Path.Combine(folder, file)).Where(l => l.Trim() != "" && !l.StartsWith("#"));

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch (Exception) { return; }
                string jawab;
                try
                {
                    lock (this) jawab = gagal.Remove(c.Request.Url.AbsolutePath.Trim('/')) ? null : Jawab(c.Request);
                }
                catch (Exception)
                {
                    jawab = "Fail";
                }
                if (jawab == null)
                {
                    c.Response.StatusCode = 500;
                    jawab = "Internal Server Error";
                }
                var body = Encoding.UTF8.GetBytes(jawab);
                c.Response.ContentType = "text/plain; charset=utf-8";
                c.Response.Close(body, false);
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() => listener.Close();

    static string E(string s) => AESEncrypt.Encrypt(s);

    string Jawab(HttpListenerRequest r)
    {
        NameValueCollection form = System.Web.HttpUtility.ParseQueryString(new StreamReader(r.InputStream).ReadToEnd());
        string F(string name) => form.GetValues(name) is string[] v ? AESEncrypt.Decrypt(v[0]) : "";
        string alamat = r.Url.AbsolutePath.Trim('/');
        Catatan.Add(alamat + " " + string.Join(" ", form.AllKeys.Select(k => k + "=" + F(k))));
        string user = F("user");
        Meja m = meja.FirstOrDefault(t => F("meja") != "" && int.TryParse(F("meja"), out int n) && t.nomor == n.ToString());
        switch (alamat)
        {
            case "CekTanggal":
                return E(DateTime.Now.ToString("yyyy-MM-dd") + ">" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
            case "AwalMain":
                return simpan.TryGetValue(user, out var s) ? E(s) : "null";
            case "PesanPertama":
                return E(string.Join(">", Enumerable.Range(1, 11).Select(i => pesan["pesan" + i])));
            case "PesanPertamaChat":
                return E(pesan["chat" + F("status")]);
            case "Pengumuman":
                int noPeng = int.Parse(F("NoPeng")), noWin = int.Parse(F("NoWin"));
                if (noWin < pemenang.Count)
                    return E($"{noPeng}#{noWin + 1}#{pemenang[noWin]}");
                noPeng = noPeng % pengumuman.Count + 1;
                return E($"{noPeng}#{noWin}#{pengumuman[noPeng - 1]}");
            case "CekPort":
                return portTutup.Contains(F("port")) ? "0" : "1";
            case "CekPesan":
                return dipanggil.Remove(user) ? "1" : "0";
            case "CekDeposit":
                return kiriman.TryGetValue(user, out var q) && q.Count > 0 ? E(q.Dequeue()) : E("KOSONG");
            case "Pembukuan":
            case "MasukCoin":
            case "KeluarCoin":
                users[user].deposit = F("deposit");
                return "Success";
            case "PilihRoom":
                return JsonSerializer.Serialize(new
                {
                    meja = meja.Where(t => t.room == F("room")).Select(t => new Dictionary<string, string>
                    {
                        ["meja"] = E(t.nomor), ["username"] = E(t.user), ["royalflush"] = E(t.royalflush), ["fiveking"] = E(t.fiveking),
                        ["strflush"] = E(t.strflush), ["fourking"] = E(t.fourking), ["histori"] = E(t.kode.Count == 0 ? "- " : string.Join("", t.kode.Select(k => k + " ")))
                    })
                });
            case "MasukMeja":
                var d = new Dictionary<string, string>
                {
                    ["meja"] = E(m.nomor), ["user"] = E(m.user == "null" || m.user == user ? "" : m.user), ["colok"] = E(m.colok), ["royalflush"] = E(m.royalflush),
                    ["fiveking"] = E(m.fiveking), ["strflush"] = E(m.strflush), ["fourking"] = E(m.fourking), ["data"] = E(Deal())
                };
                for (int i = 0; i < 7; i++) d["l" + (i + 1)] = E(m.nilai.Substring(i * 2, 2));
                return JsonSerializer.Serialize(new { Meja = new[] { d } });
            case "MasukTipe":
                m.user = user;
                return "Success";
            case "UbahColok":
                m.colok = F("colok");
                return "Success";
            case "MasukKartu":
                simpan[user] = string.Join(">", new[] { "meja", "colok", "credit", "bet1", "bet2", "bet3", "bet4", "bnsroyal", "bns5", "bnsstr", "bns4", "bnsfull", "royalflush", "akindof5", "strflush", "akindof4", "fullhouse", "flush", "straight", "akindof3", "pair2", "acepair", "deposit", "play", "data", "mouse", "klik", "coin", "playcoin", "kali", "bet", "jp" }.Select(F));
                return "Success";
            case "Step":
            case "Step2":
                return E(Deal());
            case "RefreshWin":
                m.histori.Add(new[] { "status", "data", "namanya", "coinmenang", "tutup" }.ToDictionary(k => k, F));
                m.histori[^1]["tanggal"] = DateTime.Now.ToString("dd-MM-yyyy");
                m.histori[^1]["waktu"] = DateTime.Now.ToString("HH:mm:ss");
                m.kode.Add(F("status"));
                pemenang.Add(F("keterangan").Replace("(#)", "di"));
                goto case "Refresh";
            case "Refresh":
                users[user].deposit = F("deposit");
                string kode = m.kodeJP;
                m.kodeJP = "B";
                return E("KIRIMAN>" + Deal() + ">" + kode);
            case "KeluarMeja":
            case "Keluar":
            case "Logout":
                users[user].deposit = (int.Parse(F("deposit")) + (F("credit") == "" ? 0 : int.Parse(F("credit")))).ToString();
                foreach (var t in meja.Where(t => t.user == user)) t.user = "null";
                simpan.Remove(user);
                return "Success";
            case "Gantung":
                return "Success";
            case "InformasiRekening":
                return E(pesan["rekening"]);
            case "KonfirmasiDeposit":
                return E(users[user].bank + ">" + users[user].namarekening + ">" + users[user].nomerrekening);
            case "KirimKonfirmasiDeposit":
                return "Success";
            case "KirimPenarikanDeposit":
            case "KirimTransferDeposit":
                if (F("password") != users[user].password) return "Salah";
                int jumlah = int.Parse(alamat == "KirimTransferDeposit" ? F("transfer") : F("debet"));
                string penerima = F("penerima");
                if (jumlah > int.Parse(users[user].deposit) || alamat == "KirimTransferDeposit" && !users[user].penerima.Contains(penerima)) return "Fail";
                users[user].deposit = (int.Parse(users[user].deposit) - jumlah).ToString();
                if (alamat == "KirimTransferDeposit") Kirim(penerima, jumlah + ">" + user);
                return "Success";
            case "PenerimaDeposit":
                return users[user].penerima.Length == 0 ? "kosong" : JsonSerializer.Serialize(new { transfer = users[user].penerima.Select(p => new { username = E(p) }) });
            case "TerimaPesanChat":
                return chat.TryGetValue(user, out var c) && c.Count > 0 ? E(c.Dequeue()) : "null";
            case "KirimPesanChat":
                return E(F("dari") + ">" + F("pesan"));
            case "HistoriMeja":
                return JsonSerializer.Serialize(new
                {
                    histori = m.histori.Select(h => new Dictionary<string, string>
                    {
                        ["histori"] = E(h["status"]), ["data"] = E(h["data"]), ["nama"] = E(h["namanya"]), ["win"] = E(h["coinmenang"]),
                        ["tanggal"] = E(h["tanggal"]), ["waktu"] = E(h["waktu"]), ["tutup"] = E(h["tutup"])
                    })
                });
        }
        return "Fail";
    }

    string Deal() => deals[dealBerikut++ % deals.Count];

    void Kirim(string user, string jumlahDari)
    {
        if (!kiriman.ContainsKey(user)) kiriman[user] = new Queue<string>();
        kiriman[user].Enqueue("KIRIMAN>" + jumlahDari);
    }

    /// <summary>
    /// One line of the operator's side: "deposit USER AMOUNT" (top-up, or correction when
    /// negative), "amplop USER AMOUNT" (red envelope), "pesan USER TEXT" (chat message),
    /// "panggil USER" (call to chat), "pengumuman TEXT", "tutup PORT" (close a port),
    /// "jackpot MEJA CODE" (code of that table's next refresh), "gagal ADDRESS" (the next call to
    /// that address fails with an HTTP 500 error).
    /// </summary>
    public void Operator(string line)
    {
        var f = line.Split(' ', 3);
        lock (this)
            switch (f[0])
            {
                case "deposit": Kirim(f[1], f[2] + ">tidak ada"); break;
                case "amplop": Kirim(f[1], f[2] + ">AM"); break;
                case "pesan":
                    if (!chat.ContainsKey(f[1])) chat[f[1]] = new Queue<string>();
                    chat[f[1]].Enqueue(f[2]);
                    break;
                case "panggil": dipanggil.Add(f[1]); break;
                case "pengumuman": pengumuman.Add(line.Substring(11)); break;
                case "tutup": portTutup.Add(f[1]); break;
                case "jackpot": meja.First(t => t.nomor == f[1]).kodeJP = f[2]; break;
                case "gagal": gagal.Add(f[1]); break;
            }
    }
}
