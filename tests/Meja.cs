/*
 * Exercises AllTable's room table list, sitting at a table through its TableDetail rows, and a
 * table's history in HistoryDetail and its TableHistory rows. Rows are found among PlayerLoop's
 * objects and narrowed to the active ones. The tables come from the shipped data: room 10c holds
 * 007, 042 with sari on it and 123, and room x5 holds 008 and 055. Baris()[i] is the row that
 * TableDetail#(i+1) commands act on, so row 3 is table 123.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The room's table list, sitting at a table, and a table's history.</summary>
public class Meja
{
    /// <summary>
    /// Only the active rows count, the ones the selected room currently shows.
    /// </summary>
    static TableDetail[] Baris() => PlayerLoop.Objects.OfType<TableDetail>().Where(t => t.gameObject.activeInHierarchy).ToArray();

    [Fact]
    public void DaftarMejaSatuRoom()
    {
        using var p = new Permainan();
        p.Main();
        p.Do("open AllTable", "AllTable.ActivateWindowRoom10c");
        var baris = Baris();
        Assert.Equal(new[] { "007", "042", "123" }, baris.Select(b => b.meja.text));
        Assert.Equal(new[] { "", "sari", "" }, baris.Select(b => b.username.text));
        // The four bonus figures of table 007, from royal flush down to four of a kind.
        Assert.Equal(new[] { "400", "200", "100", "50" }, new[] { baris[0].royalflush, baris[0].fiveking, baris[0].strflush, baris[0].fourking }.Select(t => t.text));
        Assert.Equal(" <color=red>RF¹</color> <color=black>FH</color> <color=black>4K</color> <color=red>5K²</color> <color=black></color>", baris[0].history.text);
        // Room sprite 0 marks 10c as the selected room.
        Assert.Equal("PilihanRoom 0", Permainan.Field<Image>(AllTable.instance, "Room").sprite.name);

        // Switching to x5 leaves only 008 and 055 showing.
        p.Do("AllTable.ActivateWindowRoomx5");
        Assert.Equal(new[] { "008", "055" }, Baris().Select(b => b.meja.text));
        Assert.Equal(" <color=red>STRM</color> <color=black></color>", Baris()[0].history.text);
    }

    [Fact]
    public void RoomKeduaSaatMemuatDiabaikan()
    {
        using var p = new Permainan();
        p.Main();
        p.Do("open AllTable");
        // Both room commands are queued before a frame runs. The second arrives while 10c is still
        // loading and is ignored, so three rows show and 10c stays selected.
        p.Scene.Command("AllTable.ActivateWindowRoom10c");
        p.Scene.Command("AllTable.ActivateWindowRoomx5");
        p.Scene.Run(1);
        Assert.Equal(3, Baris().Length);
        Assert.Equal("10c", DataGlobal.instance.RoomTableSelected);
    }

    [Fact]
    public void DaftarDanHistoriGagalDimuat()
    {
        using var p = new Permainan();
        p.Main();
        // A failed list request must hide AllTable's loading overlay, and asking again then loads
        // all three rows.
        p.Server.Operator("gagal PilihRoom");
        p.Do("open AllTable", "AllTable.ActivateWindowRoom10c");
        Assert.False(Permainan.Field<GameObject>(AllTable.instance, "loading").activeSelf);
        p.Do("AllTable.ActivateWindowRoom10c");
        Assert.Equal(3, Baris().Length);

        // The same holds for a failed history request and HistoryDetail's overlay.
        p.Server.Operator("gagal HistoriMeja");
        p.Do("TableDetail#1.SelectHistory");
        Assert.False(Permainan.Field<GameObject>(HistoryDetail.instance, "loading").activeSelf);
    }

    [Fact]
    public void DudukDiMejaKosong()
    {
        using var p = new Permainan();
        p.Main();
        // Row 3 of 10c is the empty table 123, and sitting there without coining in fills the play
        // screen.
        p.Duduk("10c", 3);
        var m = p.Menu;
        Assert.Equal("123", m.Meja.text);
        Assert.Equal("10c", m.Room.text);
        Assert.Equal("A", m.AngkaFull.text);
        Assert.Equal("400", m.NilaiBonusRoyalFlush.text);
        // The l fields hold the seven positions as two-digit strings, and the b fields hold the
        // seven cards of the deal split out of eData.
        Assert.Equal(new[] { "01", "02", "03", "04", "05", "06", "07" }, new[] { m.lSatu, m.lDua, m.lTiga, m.lEmpat, m.lLima, m.lEnam, m.lTujuh });
        Assert.Equal("s2h7c9dJsQh4d6 NONE 67", m.eData);
        Assert.Equal(new[] { "s2", "h7", "c9", "dJ", "sQ", "h4", "d6" }, new[] { m.bSatu, m.bDua, m.bTiga, m.bEmpat, m.bLima, m.bEnam, m.bTujuh });
        // In 10c the coin values are 10, 100 and a factor of 1; in x5, below, they are 50, 100 and
        // 5.
        Assert.Equal(new[] { "10", "100", "1" }, new[] { m.bPlay, m.bPlay1, m.lbKali });
        Assert.True(m.TombolCoinIn.interactable);
        Assert.True(m.IsInvoking("KartuFlash"));
        // Sitting closes the table list and shows the play logo; the server log line is matched
        // only by its prefix.
        Assert.False(AllTable.instance.gameObject.activeSelf);
        Assert.True(AllTable.instance.LogoPlay.activeSelf);
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("MasukTipe user=budi meja=123 room=10c"));
        p.Do("open AllTable", "AllTable.ActivateWindowRoom10c");
        // The list then shows budi on table 123, and the table image switches to sprite 1.
        Assert.Equal("budi", Baris()[2].username.text);
        Assert.Equal("Meja10cSprites 1", Permainan.Field<Image>(AllTable.instance, "Meja10cImage").sprite.name);
    }

    [Fact]
    public void NilaiKoinTiapRoom()
    {
        using var p = new Permainan();
        p.Main();
        p.Duduk("x5", 2);
        Assert.Equal(new[] { "50", "100", "5" }, new[] { p.Menu.bPlay, p.Menu.bPlay1, p.Menu.lbKali });
        Assert.Equal("x5", p.Menu.BetRoom.text);
        Assert.Equal("055", p.Menu.Meja.text);
    }

    [Fact]
    public void TigaPenolakanDuduk()
    {
        using var p = new Permainan();
        // andi, with no deposit, cannot sit at all.
        p.Main("andi", "0");
        p.Duduk("10c", 1);
        Assert.Equal("DEPOSIT TIDAK CUKUP\nSILAHKAN ISI DEPOSIT TERLEBIH DAHULU", Permainan.Popup());
        Assert.Equal("", p.Menu.Meja.text);

        p.Main();
        // Table 042 is taken by sari, and the popup writes its number as 42.
        p.Duduk("10c", 2);
        Assert.Equal("MEJA 42 SEDANG DIPAKAI\nSILAHKAN PILIH MEJA LAIN", Permainan.Popup());
        Assert.Equal("", p.Menu.Meja.text);

        // Once budi holds credit at 007, moving to 123 is refused and he stays at 007.
        p.Duduk("10c", 1, 0.05f);
        p.Duduk("10c", 3);
        Assert.Equal("TIDAK BISA MASUK MEJA\nSILAHKAN 0 KREDIT TERLEBIH DAHULU", Permainan.Popup());
        Assert.Equal("007", p.Menu.Meja.text);
    }

    [Fact]
    public void HistoriMejaDanSorotan()
    {
        // These three deals are used in order for the games played below.
        using var p = new Permainan("hAhKhQhJh0c2d3 RFNJ 67", "sAsKsQsJs0c2d3 RF 12", "s2h7c9dJsQh4d6 NONE 67");
        p.Main();
        p.Duduk("10c", 1, 0.05f);
        // Each round bets four times, waits 10 s, bets again and waits 2 s. Two rounds leave two
        // entries in table 007's history.
        for (int i = 0; i < 2; i++)
            p.Do("MenuPanel.bet", "MenuPanel.bet", "MenuPanel.bet", "MenuPanel.bet", "wait 10", "MenuPanel.bet", "wait 2");
        p.Do("open AllTable", "AllTable.ActivateWindowRoom10c", "TableDetail#1.SelectHistory");
        Assert.True(Permainan.Field<GameObject>(HistoryDetail.instance, "WindowHistory").activeSelf);
        var baris = PlayerLoop.Objects.OfType<TableHistory>().Where(t => t.gameObject.activeInHierarchy).ToArray();
        Assert.Equal(2, baris.Length);
        Assert.EndsWith(" RFM", baris[0].text.text);
        Assert.EndsWith(" RF", baris[1].text.text);

        // Selecting row 1 shows the player and the seven cards, dims the last two (their red
        // channel below 1) and highlights that row yellow.
        p.Do("TableHistory#1.ButtonClickedFunction");
        Assert.Equal("budi", Permainan.Field<TMPro.TextMeshProUGUI>(HistoryDetail.instance, "Nama").text);
        var kartu = Permainan.Field<SpriteRenderer[]>(HistoryDetail.instance, "Kartu");
        Assert.Equal(new[] { "heart 1", "heart 12", "heart 11", "heart 10", "heart 0", "club 2", "diamond 3" }, kartu.Select(k => k.sprite.name));
        Assert.Equal(new[] { false, false, false, false, false, true, true }, kartu.Select(k => k.color.r < 1));
        Assert.Equal(new[] { Color.yellow, Color.white }, baris.Select(b => b.text.color));
        // Selecting row 2 moves the highlight to it and shows that hand, this time with its first
        // two cards dimmed.
        p.Do("TableHistory#2.ButtonClickedFunction");
        Assert.Equal(new[] { Color.white, Color.yellow }, baris.Select(b => b.text.color));
        Assert.Equal("spade 1", kartu[0].sprite.name);
        Assert.Equal(new[] { true, true, false, false, false, false, false }, kartu.Select(k => k.color.r < 1));

        p.Do("open AllTable", "AllTable.ActivateWindowRoom10c", "TableDetail#3.SelectHistory");
        Assert.Equal(2, PlayerLoop.Objects.OfType<TableHistory>().Count(t => t.gameObject.activeInHierarchy));
    }
}
