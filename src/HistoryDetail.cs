/*
 * Asks the server for one table's history, runs every field of each entry through
 * AESEncrypt.Decrypt, and lists the entries as TableHistory rows, reusing earlier rows and
 * instantiating more only when the list grows. UpdateInfo then draws one chosen entry's seven
 * cards with MenuPanel's sprite arrays and shows its nama, win, tanggal and waktu fields, while
 * HighLightHistory colours the matching row. A history has to be fetched before UpdateInfo is
 * called, since UpdateInfo reads the entries stored in histori.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;

// The history window of a table: one TableHistory row per entry, and the entry picked in full.
public class HistoryDetail : MonoBehaviour
{
    public static HistoryDetail instance;
    [SerializeField] GameObject WindowHistory, loading;
    [SerializeField] GameObject historyToSpawn;
    [SerializeField] Transform historyArea;
    [SerializeField] SpriteRenderer[] Kartu;
    [SerializeField] TextMeshProUGUI Nama, Win, Tanggal, Waktu;
    /// <summary>
    /// Tint for cards listed in an entry's tutup; every other card is drawn white.
    /// </summary>
    [SerializeField] Color warnaGelap = new Color(0.4f, 0.4f, 0.4f);
    public List<TableHistory> DetailHistory;
    public CekHistori histori;

    void Awake()
    {
        instance = this;
    }

    public void ActivateWindow()
    {
        WindowHistory.SetActive(true);
    }

    public void OpenHistory(int meja)
    {
        StartCoroutine(ShowHistory(meja));
    }

    IEnumerator ShowHistory(int meja)
    {
        // The loading object is shown for the whole request and hidden again on both the failure
        // and the success path.
        loading.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("meja", AESEncrypt.Encrypt(meja.ToString()));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.HistoriMeja, form);
        yield return www.SendWebRequest();
        // On a failed request the earlier rows and histori are left as they were.
        if (www.result != UnityWebRequest.Result.Success)
        {
            loading.SetActive(false);
            yield break;
        }

        histori = JsonUtility.FromJson<CekHistori>(www.downloadHandler.text);

        // All rows are hidden first, so rows left over from a longer earlier history do not stay
        // visible.
        foreach (var detail in DetailHistory)
            detail.gameObject.SetActive(false);

        for (int i = 0; i < histori.histori.Length; i++)
        {
            HistoriDetail h = histori.histori[i];
            // Each field is replaced in place by its decrypted value, so histori afterwards holds
            // readable data for UpdateInfo.
            h.histori = AESEncrypt.Decrypt(h.histori);
            h.data = AESEncrypt.Decrypt(h.data);
            h.nama = AESEncrypt.Decrypt(h.nama);
            h.win = AESEncrypt.Decrypt(h.win);
            h.tanggal = AESEncrypt.Decrypt(h.tanggal);
            h.waktu = AESEncrypt.Decrypt(h.waktu);
            h.tutup = AESEncrypt.Decrypt(h.tutup);

            // Grows the list one row at a time: with 3 rows already made, entry index 3
            // instantiates a fourth under historyArea.
            if (DetailHistory.Count - 1 < i)
                DetailHistory.Add(Instantiate(historyToSpawn, historyArea).GetComponent<TableHistory>());

            DetailHistory[i].gameObject.SetActive(true);
            // A row's id is its entry index, which UpdateInfo and HighLightHistory use to pick the
            // entry and to match the row.
            DetailHistory[i].id = i;
            DetailHistory[i].text.text = h.tanggal + " " + h.waktu + " " + h.histori;
        }
        // -1 matches no row id, so every row starts white.
        HighLightHistory(-1);
        loading.SetActive(false);
    }

    /// <summary>
    /// Expects id to be a valid index into the last fetched histori, and the entry's data to hold
    /// seven two-character codes.
    /// </summary>
    public void UpdateInfo(int id)
    {
        HistoriDetail h = histori.histori[id];
        MenuPanel m = MenuPanel.instance;
        for (int i = 0; i < 7; i++)
        {
            // Card i's code starts at i * 2: its first character is the suit, its second the rank.
            string kartu = h.data.Substring(i * 2, 2);
            // The rank is its position in that string, so 'A' is 1, '9' is 9 and 'K' is 12; for
            // example "hQ" with modeBerapa 0 draws heart[11]. A joker code, 'j' followed by 'R' or
            // another letter, picks joker[modeBerapa * 2 + 1] or joker[modeBerapa * 2].
            int angka = "0A23456789JQK".IndexOf(kartu[1]);
            if (kartu[0] == 'j')
                Kartu[i].sprite = m.joker[m.modeBerapa * 2 + (kartu[1] == 'R' ? 1 : 0)];
            else
                Kartu[i].sprite = (kartu[0] == 'c' ? m.club : kartu[0] == 'd' ? m.diamond : kartu[0] == 'h' ? m.heart : m.spade)[m.modeBerapa * 13 + angka];
            // Card i is darkened when tutup contains the digit i + 1; with tutup "25" the second
            // and fifth cards are dark.
            Kartu[i].color = h.tutup.Contains((i + 1).ToString()) ? warnaGelap : Color.white;
        }
        Nama.text = h.nama;
        Win.text = h.win;
        Tanggal.text = h.tanggal;
        Waktu.text = h.waktu;
    }

    /// <summary>
    /// The row whose id matches turns yellow and all others white, so -1 clears the highlight.
    /// </summary>
    public void HighLightHistory(int id)
    {
        foreach (var detail in DetailHistory)
            detail.text.color = detail.id == id ? Color.yellow : Color.white;
    }
}
