// The start: does the Unity player's and the machine scene's part. It creates the scripts' objects,
// gives every serialized field an object as a saved scene would, wires what the scene shares,
// sets the values the login scene hands over, runs frames and carries out typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Instance fields of any visibility; Isi, Field and the wiring below rely on it to reach the
    /// private SerializeField members the scripts declare.
    /// </summary>
    const BindingFlags Semua = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// Every GameObject made through Baru, including the children Isi creates for fields; Find
    /// falls back to this list for names that no component in PlayerLoop.Objects carries.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Keyed "MenuPanel.&lt;method&gt;", for example "MenuPanel.deal" to TombolDeal; Command
    /// refuses to call a listed method while its button is not interactable, and Show prints each
    /// button's state.
    /// </summary>
    readonly Dictionary<string, Button> tombol = new Dictionary<string, Button>();
    readonly GameObject root;
    public MenuPanel Menu;

    /// <summary>
    /// Element counts for the serialized arrays Isi builds, looked up first by bare field name and
    /// then by "Type.field"; any other array gets 2. MenuPanel.Kartu gets 8, so slots posisiBerapa
    /// * 7 + 1 to + 7 exist when posisiBerapa is 0, and with 13 sprites per suit and one in tutup,
    /// the indexes modeBerapa * 13 + 12 and tutup[modeBerapa] stay in range only when modeBerapa is
    /// 0.
    /// </summary>
    static readonly Dictionary<string, int> panjang = new Dictionary<string, int>
    {
        ["club"] = 13, ["diamond"] = 13, ["heart"] = 13, ["spade"] = 13, ["tutup"] = 1, ["PilihanRoom"] = 7, ["MenuPanel.Kartu"] = 8, ["HistoryDetail.Kartu"] = 7
    };

    /// <summary>
    /// The root stays inactive while every object is made, filled and wired, and is activated only
    /// as the last step, so the scripts' objects become active only once the fields they read are
    /// in place.
    /// </summary>
    public Scene(string user, string deposit, string port)
    {
        PlayerLoop.Reset();
        root = new GameObject("Scene");
        root.SetActive(false);
        Baru("Main Camera", root.transform).AddComponent<Camera>();
        // The session values are set right after DataGlobal is made, well before the root is
        // activated.
        var global = Buat<DataGlobal>("DataGlobal");
        global.Username = user;
        global.Deposit = deposit;
        global.Port = port;
        Buat<MusicManager>("MusicManager");
        Menu = Buat<MenuPanel>("MenuPanel");
        var meja = Buat<AllTable>("AllTable");
        var bank = Buat<BankScript>("BankScript");
        Buat<ChatLogin>("ChatLogin");
        var chat = Buat<ChatPlayScript>("ChatPlayScript");
        Buat<Peringatan>("Peringatan");
        Buat<PeringatanPlay>("PeringatanPlay");
        Buat<PeringatanAmplopMerah>("PeringatanAmplopMerah");
        var histori = Buat<HistoryDetail>("HistoryDetail");

        // What the scene shares between the scripts.
        foreach (var f in new[] { "Username", "Deposit" }) Set(bank, f, Get(Menu, f));
        // BankScript gets the very objects MenuPanel holds for Username, Deposit and AngkaCredit,
        // so a change made by either script shows in the same label; the chat script likewise
        // reads MenuPanel's Username label.
        Set(bank, "Credit", Menu.AngkaCredit);
        Set(chat, "Username", Menu.Username);
        // MenuPanel's ChatCanvas is the chat script's own object, so hiding the chat below also
        // hides what MenuPanel refers to.
        Set(Menu, "ChatCanvas", chat.gameObject);
        meja.LogoLogin = Get<Image>(Menu, "BackgroundLogoLogin").gameObject;
        meja.LogoPlay = Get<Image>(Menu, "BackgroundLogoPlay").gameObject;
        // The window AllTable activates and the area it spawns rows into are both its tableDetail
        // object.
        Set(meja, "WindowToActivate", meja.tableDetail);
        Set(meja, "tableArea", meja.tableDetail.transform);
        // History rows are spawned under WindowHistory, so hiding that window hides them too.
        Set(histori, "historyArea", Get<GameObject>(histori, "WindowHistory").transform);
        // Row templates are built outside the root, inactive, and filled by Isi like scene
        // objects; AllTable and HistoryDetail clone them.
        var baris = Prefab<TableDetail>();
        Set(meja, "tableToSpawn", baris);
        Set(histori, "historyToSpawn", Prefab<TableHistory>());
        foreach (var f in new[] { "tombolPasswordPenarikanDeposit", "tombolPasswordTransferDeposit" })
            Get<Button>(bank, f).gameObject.AddComponent<Image>();
        // Marked as password fields, which Show reports with "(hidden)".
        foreach (var f in new[] { "PasswordPenarikanDeposit", "PasswordTransferDeposit" })
            Get<InputField>(bank, f).contentType = InputField.ContentType.Password;
        // NilaiCoin reruns on every change of that field's text, including a change made by a
        // typed "BankScript.NilaiRupiahKonfirmasiDeposit=..." command.
        Get<InputField>(bank, "NilaiRupiahKonfirmasiDeposit").onValueChanged.AddListener(_ => bank.NilaiCoin());
        // Both message texts become children of PesanPertamaCanvas, so hiding that canvas below
        // hides them with it.
        foreach (var f in new[] { "PesanPertamaText", "PesanKeduaText" })
            Get<TextMeshProUGUI>(Menu, f).transform.SetParent(Get<GameObject>(Menu, "PesanPertamaCanvas").transform);
        // Each component field of BankScript moves under the canvas named by the first of these
        // words its name contains, in array order: "Rekening" fields go under CanvasBank, the
        // others under Canvas<word>Deposit. For example NilaiRupiahKonfirmasiDeposit lands in
        // CanvasKonfirmasiDeposit; a field with none of the words stays where Isi put it.
        foreach (var f in typeof(BankScript).GetFields(Semua).Where(f => f.FieldType != typeof(GameObject) && typeof(Component).IsAssignableFrom(f.FieldType)))
            foreach (var w in new[] { "Konfirmasi", "Penarikan", "Transfer", "Rekening" }.Where(w => f.Name.Contains(w)).Take(1))
                Get<Component>(bank, f.Name).transform.SetParent(Get<GameObject>(bank, w == "Rekening" ? "CanvasBank" : "Canvas" + w + "Deposit").transform);
        // Isi fills the new handler's serialized fields before a listener is added to its
        // OnClickEvent.
        var dropdown = Get<Dropdown>(bank, "NamaPenerimaTransferDeposit").gameObject.AddComponent<DropdownEventHandller>();
        Isi(dropdown);
        dropdown.OnClickEvent.AddListener(bank.PenerimaDeposit);

        // The buttons the scripts hold, and the method each one presses.
        foreach (var (method, field) in new[] { ("UbahColok", "TombolColok"), ("CoinInPressed", "TombolCoinIn"), ("coinOut", "TombolCoinOut"),
            ("Exit", "TombolExit"), ("Gantung", "TombolGantung"), ("bet", "TombolBetCollect"), ("deal", "TombolDeal") })
            tombol["MenuPanel." + method] = Get<Button>(Menu, field);
        // Coin-in starts locked, so a typed "MenuPanel.CoinInPressed" answers "button locked"
        // until a script enables the button.
        Menu.TombolCoinIn.interactable = false;

        // Labels start with the text the scripts reset them to; the table's labels and windows
        // start hidden, as they are before a table is picked.
        var judul = new Dictionary<string, string>
        {
            ["AngkaFull"] = "A", ["RoyalFlush"] = "R O Y A L  F L U S H", ["AKingOf5"] = "5  O F  A  K I N D", ["StraightFlush"] = "S T R  F L U S H",
            ["AKingOf4"] = "4  O F  A  K I N D", ["FullHouse"] = "F U L L H O U S E", ["Flush"] = "F  L  U  S  H", ["Straight"] = "S T R A I G H T",
            ["AKingOf3"] = "3  O F  A  K I N D", ["Pair2"] = "2 PAIR 10", ["AcePair"] = "PAIR AS", ["Full"] = "FULL", ["Credit"] = "CREDIT", ["Bet"] = "BET",
            ["GarisMiring"] = "/", ["GarisMiring2P"] = "/", ["eN"] = "N", ["Je"] = "J", ["eX"] = "X", ["Dua"] = "2", ["Meja"] = "", ["Room"] = "", ["BetRoom"] = ""
        };
        // Every TextMeshProUGUI field of MenuPanel except the five named below gets its title from
        // judul, or "0" when judul has no entry for it, and starts hidden; for example AngkaFull
        // shows "A".
        foreach (var f in typeof(MenuPanel).GetFields(Semua).Where(f => f.FieldType == typeof(TextMeshProUGUI)))
        {
            var t = (TextMeshProUGUI)f.GetValue(Menu);
            // Null fields are passed over, and the five named ones keep their text and stay
            // visible.
            if (t == null || new[] { "Username", "Deposit", "TextBerjalan", "PesanPertamaText", "PesanKeduaText" }.Contains(f.Name)) continue;
            t.text = judul.TryGetValue(f.Name, out var j) ? j : "0";
            t.gameObject.SetActive(false);
        }
        // Objects that start hidden; the bare ChatLogin object is reached by name through Find.
        var tersembunyi = new List<GameObject> { meja.gameObject, meja.tableDetail, meja.tablePilihan, chat.gameObject, Find("ChatLogin"), Menu.ButtonMenu,
            Get<Image>(Menu, "BackgroundLogoPlay").gameObject, Get<Image>(Menu, "BackgroundLogoJP").gameObject, Get<GameObject>(histori, "WindowHistory") };
        foreach (var f in new[] { "loading", "PesanPertamaCanvas", "BackgroundRoyalFlush", "Background5ofAKing", "BackgroundSTRFlush", "Background4ofAKing",
            "BackgroundFullHouse", "BackgroundFlush", "BackgroundStraight", "Background3ofAKing", "Background2Pairs" })
            tersembunyi.Add(Get<GameObject>(Menu, f));
        // Each of these scripts has a field named loading, which Get reads by name.
        foreach (var c in new MonoBehaviour[] { meja, bank, histori, Get<ChatLogin>("ChatLogin"), chat })
            tersembunyi.Add(Get<GameObject>(c, "loading"));
        foreach (var f in new[] { "CanvasBank", "CanvasKonfirmasiDeposit", "CanvasPenarikanDeposit", "CanvasTransferDeposit" })
            tersembunyi.Add(Get<GameObject>(bank, f));
        // PeringatanPlay and PeringatanAmplopMerah are read through Get<Peringatan>, so the cast
        // requires both to be Peringatan types; each one's Popup starts hidden.
        foreach (var p in new[] { "Peringatan", "PeringatanPlay", "PeringatanAmplopMerah" })
            tersembunyi.Add(Get<GameObject>(Get<Peringatan>(p), "Popup"));
        foreach (var o in tersembunyi) o.SetActive(false);

        root.SetActive(true);
    }

    /// <summary>
    /// Returns the first component in PlayerLoop.Objects whose object has that name; First throws
    /// when none does, and the cast throws when it is of another type.
    /// </summary>
    T Get<T>(string name) where T : MonoBehaviour => (T)PlayerLoop.Objects.First(o => o.name == name);

    /// <summary>
    /// Walks from the runtime type up through its base types, because GetField on a derived type
    /// does not return private fields declared in a base class; null when no type declares the
    /// name.
    /// </summary>
    static FieldInfo Field(object c, string field)
    {
        for (var t = c.GetType(); t != null; t = t.BaseType)
            if (t.GetField(field, Semua) is FieldInfo f) return f;
        return null;
    }
    /// <summary>
    /// Get answers null for an unknown field, while Set throws on one, since Field's null result is
    /// dereferenced.
    /// </summary>
    static object Get(object c, string field) => Field(c, field)?.GetValue(c);
    static T Get<T>(object c, string field) => (T)Get(c, field);
    static void Set(object c, string field, object value) => Field(c, field).SetValue(c, value);

    /// <summary>
    /// Every object made here is recorded in objects so Find can reach it by name later.
    /// </summary>
    GameObject Baru(string name, Transform parent)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent);
        objects.Add(o);
        return o;
    }

    T Buat<T>(string name) where T : MonoBehaviour, new()
    {
        var c = Baru(name, root.transform).AddComponent<T>();
        Isi(c);
        return c;
    }

    /// <summary>
    /// Unlike Buat, the template is not placed under the root and starts inactive, though the
    /// children Isi makes for it are still recorded in objects.
    /// </summary>
    GameObject Prefab<T>() where T : MonoBehaviour, new()
    {
        var o = new GameObject(typeof(T).Name);
        o.SetActive(false);
        Isi(o.AddComponent<T>());
        return o;
    }

    /// <summary>Gives each serialized field of c an object named after the field.</summary>
    void Isi(MonoBehaviour c)
    {
        // Walks from the script's own type up to, but not including, MonoBehaviour, reading only
        // the fields each type declares, so every field is seen once.
        for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(Semua | BindingFlags.DeclaredOnly))
            {
                // Skips fields that are neither public nor marked SerializeField, and non-array
                // fields that already hold a value, such as a Color with an initializer; arrays
                // are rebuilt even when already set. Fields of any type not handled below, such as
                // strings, stay as they are.
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(c) != null && !f.FieldType.IsArray) continue;
                var type = f.FieldType;
                object value = null;
                // Objects, transforms and components each get a new child of the script's object
                // named after the field, which is why Nama later prints "Owner.field".
                if (type == typeof(GameObject)) value = Baru(f.Name, c.transform);
                else if (type == typeof(Transform)) value = Baru(f.Name, c.transform).transform;
                else if (typeof(Component).IsAssignableFrom(type)) value = Komponen(Baru(f.Name, c.transform), type);
                else if (type == typeof(Sprite)) value = new Sprite(f.Name);
                else if (type == typeof(AudioClip)) value = new AudioClip(f.Name);
                else if (type == typeof(UnityEvent)) value = new UnityEvent();
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(type);
                else if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
                {
                    // For example HistoryDetail.Kartu gets 7 through "HistoryDetail.Kartu", club
                    // gets 13 by its bare name, and an array named in neither way gets 2.
                    var a = Array.CreateInstance(type.GetElementType(), panjang.TryGetValue(f.Name, out int n) || panjang.TryGetValue(t.Name + "." + f.Name, out n) ? n : 2);
                    // Sprite elements are new sprites named "<field> <i>"; any other element is a
                    // component on a child with that name.
                    for (int i = 0; i < a.Length; i++)
                        a.SetValue(type.GetElementType() == typeof(Sprite) ? new Sprite(f.Name + " " + i) : Komponen(Baru(f.Name + " " + i, c.transform), type.GetElementType()), i);
                    value = a;
                }
                if (value != null) f.SetValue(c, value);
            }
    }

    /// <summary>
    /// Transform and RectTransform resolve to the object's own transform rather than an added
    /// component; every other type goes through the generic AddComponent&lt;T&gt;, called by
    /// reflection.
    /// </summary>
    static object Komponen(GameObject o, Type type) =>
        type == typeof(Transform) || type == typeof(RectTransform) ? o.transform : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);

    /// <summary>
    /// "Owner.field" reads that field from the first component whose object is named Owner and
    /// answers the GameObject, or the component's own object; a plain name tries component objects
    /// first, then any object made through Baru.
    /// </summary>
    GameObject Find(string name)
    {
        var parts = name.Split('.');
        // First throws when no object carries the owner's name; only a field that is missing or of
        // another type yields null.
        if (parts.Length == 2) return Get(PlayerLoop.Objects.First(o => o.name == parts[0]), parts[1]) switch { GameObject g => g, Component k => k.gameObject, _ => null };
        return PlayerLoop.Objects.FirstOrDefault(o => o.name == name)?.gameObject ?? objects.FirstOrDefault(o => o.name == name);
    }

    public bool Selesai => PlayerLoop.quit;

    public void Run(float seconds) => PlayerLoop.Run(seconds);

    /// <summary>Carries out one typed command and answers what it prints.</summary>
    public string Command(string line)
    {
        // A split count of 2 keeps everything after the first space in kata[1], so "open
        // MenuPanel.loading" yields the target "MenuPanel.loading".
        line = line.Trim();
        var kata = line.Split(' ', 2);
        switch (kata[0])
        {
            case "": return "";
            case "quit": PlayerLoop.quit = true; return "";
            // Parsed with the invariant culture, so "wait 0.5" means half a second whatever the
            // machine's locale; a missing argument throws.
            case "wait": Run(float.Parse(kata[1], System.Globalization.CultureInfo.InvariantCulture)); return "";
            case "show": return Show();
            case "open":
            case "close":
                var o = Find(kata[1]);
                // "no window" covers only a plain name that nothing matches or a field that holds
                // no object.
                if (o == null) return "no window " + kata[1] + "\n";
                o.SetActive(kata[0] == "open");
                return "";
        }
        // Anything else has the form Type[#n].member or Type[#n].member=value; for example
        // "BankScript.PasswordTransferDeposit=1234" sets an input field and "MenuPanel#2.deal"
        // calls deal on the second active MenuPanel.
        int sama = line.IndexOf('=');
        var target = (sama < 0 ? line : line.Substring(0, sama)).Split('.');
        var nama = target[0].Split('#');
        int nomor = nama.Length > 1 ? int.Parse(nama[1]) : 1;
        // Only components on active objects count, numbered from 1 in PlayerLoop.Objects order, so
        // the script of a hidden window cannot be reached.
        var c = PlayerLoop.Objects.Where(b => b.GetType().Name == nama[0] && b.gameObject.activeInHierarchy).Skip(nomor - 1).FirstOrDefault();
        if (c == null) return "no " + target[0] + "\n";
        if (sama >= 0)
        {
            var nilai = line.Substring(sama + 1);
            // Only input fields and dropdowns can be assigned; a dropdown value must parse as an
            // integer, and a target with no member part throws.
            switch (Get(c, target[1]))
            {
                case InputField i: i.text = nilai; break;
                case Dropdown d: d.value = int.Parse(nilai); break;
                default: return "no field " + target[1] + "\n";
            }
            return "";
        }
        // The lock is checked only for buttons registered in tombol; any other method is called
        // whatever the state of the buttons.
        if (tombol.TryGetValue(nama[0] + "." + target[1], out var b) && !b.interactable) return target[1] + ": button locked\n";
        // Only public instance methods are found; a private one answers "no method".
        var m = c.GetType().GetMethod(target[1], BindingFlags.Instance | BindingFlags.Public);
        if (m == null) return "no method " + target[1] + "\n";
        // Each parameter receives null; a method returning an IEnumerator is started as a
        // coroutine on that component, so its work continues over the frames of later Run calls.
        if (m.Invoke(c, new object[m.GetParameters().Length]) is IEnumerator routine) c.StartCoroutine(routine);
        return "";
    }

    string Show()
    {
        var s = new StringBuilder();
        // Walks every component on an active object in PlayerLoop.Objects order, printing one line
        // each for non-empty texts, input fields and dropdowns.
        foreach (var b in PlayerLoop.Objects.Where(b => b.gameObject.activeInHierarchy))
        {
            // Line breaks become " | " so each label stays on one output line.
            if (b is TextMeshProUGUI t && t.text != "") s.AppendLine($"{Nama(t)}: {t.text.Replace("\n", " | ")}");
            if (b is Text x && x.text != "") s.AppendLine($"{Nama(x)}: {x.text}");
            if (b is InputField i) s.AppendLine($"{Nama(i)} [{i.text}]{(i.contentType == InputField.ContentType.Password ? " (hidden)" : "")}");
            if (b is Dropdown d) s.AppendLine($"{Nama(d)} <{string.Join(", ", d.options.Select(p => p.text))}> picked {d.value}");
        }
        // Distinct drops repeats of the same name and state.
        s.AppendLine("buttons: " + string.Join(", ", tombol.Select(p => p.Value.name + (p.Value.interactable ? " on" : " off")).Distinct()));
        var kartu = Get<SpriteRenderer[]>(Menu, "Kartu");
        // Slot 0 is skipped, leaving the seven slots TampilKartu fills when posisiBerapa is 0; a
        // card whose red channel is below 1, as with a tinted card, is marked "(dark)".
        s.AppendLine("cards: " + string.Join(" | ", kartu.Skip(1).Select(k => (k.sprite?.name ?? "-") + (k.color.r < 1 ? " (dark)" : ""))));
        foreach (var p in new[] { "Peringatan", "PeringatanPlay", "PeringatanAmplopMerah" })
            if (Get<GameObject>(Get<Peringatan>(p), "Popup").activeInHierarchy)
                s.AppendLine($"popup {p}: {Get<TextMeshProUGUI>(Get<Peringatan>(p), "Pesan").text.Replace("\n", " | ")}");
        // DataGlobal.Musik resolves through its field to the object that carries the AudioSource;
        // a sound line appears only while that source is playing.
        foreach (var p in new[] { "DataGlobal.Musik", "MusicManager.Efek" })
        {
            var a = Find(p).GetComponent<AudioSource>();
            if (a.isPlaying) s.AppendLine($"sound: {a.clip.name}");
        }
        return s.ToString();
    }

    /// <summary>
    /// Names a component "Parent.Name", which for a child Isi made reads "Owner.field", for example
    /// "MenuPanel.AngkaCredit".
    /// </summary>
    static string Nama(Component c) => c.transform.parent == null ? c.name : c.transform.parent.gameObject.name + "." + c.name;
}
