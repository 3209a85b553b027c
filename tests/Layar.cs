/*
 * Checks the machine screen that MenuPanel.Start builds at each Main: a fresh start with no saved
 * table, a saved table restored after quitting, starts whose first requests fail, the rotating
 * text with its win announcement, and the game ending when the server closes the player's port.
 * Values are read from MenuPanel fields, by name where they are private.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The machine screen that MenuPanel.Start builds.</summary>
public class Layar
{
    [Fact]
    public void MulaiTanpaSimpanan()
    {
        using var p = new Permainan();
        p.Main();
        Assert.Equal("budi", p.Menu.Username.text);
        Assert.Equal("1000", p.Menu.Deposit.text);
        Assert.False(p.Menu.TombolCoinIn.interactable);
        // Without a table every play button is disabled, not only coin-in.
        foreach (var t in new[] { "TombolCoinOut", "TombolGantung", "TombolBigSmall", "TombolBetCollect", "TombolDeal" })
            Assert.False(Permainan.Field<UnityEngine.UI.Button>(p.Menu, t).interactable);
        Assert.True(Permainan.Field<GameObject>(p.Menu, "PesanPertamaCanvas").activeSelf);
        Assert.Equal("SELAMAT DATANG\nSELAMAT BERMAIN\nSEMOGA BERUNTUNG", p.Teks("PesanPertamaText"));
        // The second message is checked only by its line count.
        Assert.Equal(8, p.Teks("PesanKeduaText").Split('\n').Length);
        Assert.Equal("Selamat datang di meja kami", p.Teks("TextBerjalan"));
        // CekPesan stays scheduled as an invoke after the start.
        Assert.True(p.Menu.IsInvoking("CekPesan"));
    }

    [Fact]
    public void MejaKembaliSepertiDisimpan()
    {
        using var p = new Permainan();
        p.Main();
        // Sitting at x5 row 2, coining in, betting once and quitting leaves a saved table for the
        // next start.
        p.Duduk("x5", 2, 0.05f);
        p.Do("MenuPanel.bet", "quit");
        p.Main();
        Assert.Equal("055", p.Menu.Meja.text);
        Assert.Equal("x5", p.Menu.Room.text);
        Assert.Equal("x5", p.Menu.BetRoom.text);
        Assert.Equal("50", p.Menu.AngkaCredit.text);
        Assert.Equal("50", p.Menu.BetSatu.text);
        Assert.Equal("Q", p.Menu.AngkaFull.text);
        Assert.Equal("500", p.Menu.Deposit.text);
        var kartu = Permainan.Field<SpriteRenderer[]>(p.Menu, "Kartu");
        // Card 0 is skipped. Of the shipped deal s2 h7 c9, the first and third cards come back
        // face up, the second comes back as the face-down sprite, and the fourth slot has no
        // sprite.
        Assert.Equal(new[] { "spade 2", "tutup 0", "club 9", null }, kartu.Skip(1).Take(4).Select(k => k.sprite?.name));
        Assert.True(p.Menu.TombolCoinIn.interactable);
        Assert.True(Permainan.Field<UnityEngine.UI.Button>(p.Menu, "TombolDeal").interactable);
    }

    [Fact]
    public void PermintaanAwalGagal()
    {
        using var p = new Permainan();
        // With the first two requests failing, the start must still show the first message, hide
        // the loading overlay and raise no errors.
        p.Server.Operator("gagal CekTanggal");
        p.Server.Operator("gagal PesanPertama");
        p.Main();
        Assert.True(Permainan.Field<GameObject>(p.Menu, "PesanPertamaCanvas").activeSelf);
        Assert.False(Permainan.Field<GameObject>(p.Menu, "loading").activeSelf);
        p.Duduk("x5", 2, 0.05f);
        p.Do("MenuPanel.bet", "quit");
        Assert.Empty(PlayerLoop.errors);

        // With AwalMain failing the saved table is not restored, but it is not lost either: the
        // next start brings back table 055.
        p.Server.Operator("gagal AwalMain");
        p.Main();
        Assert.Equal("", p.Menu.Meja.text);
        Assert.Empty(PlayerLoop.errors);
        p.Main();
        Assert.Equal("055", p.Menu.Meja.text);
    }

    [Fact]
    public void PengumumanBergantiDanLaguMenang()
    {
        using var p = new Permainan();
        p.Server.Operator("pengumuman Selamat kepada sari - 5 of a Kind 40c");
        p.Main();
        var musik = Permainan.Field<AudioSource>(DataGlobal.instance, "Musik");
        // Times count from the scene's start, with 1 second run in Main. At 10 s the second
        // rotating text shows and no music plays; at 19.5 s the announcement shows with one of the
        // win tunes playing; at 30.5 s the welcome text is back.
        p.Scene.Run(9);
        Assert.Equal("Deposit dan withdraw buka 24 jam", p.Teks("TextBerjalan"));
        Assert.False(musik.isPlaying);
        p.Scene.Run(9.5f);
        Assert.Equal("Selamat kepada sari - 5 of a Kind 40c", p.Teks("TextBerjalan"));
        Assert.Contains(musik.clip.name, new[] { "Win1", "Win2", "Win3" });
        Assert.True(musik.isPlaying);
        p.Scene.Run(11);
        Assert.Equal("Selamat datang di meja kami", p.Teks("TextBerjalan"));
    }

    [Fact]
    public void PortDitutupMengakhiriGame()
    {
        using var p = new Permainan();
        p.Main();
        p.Scene.Run(3);
        Assert.False(p.Scene.Selesai);
        // Closing port 7001, the one Main passes by default, ends the game within about three
        // seconds.
        p.Server.Operator("tutup 7001");
        p.Scene.Run(3.1f);
        Assert.True(p.Scene.Selesai);
    }
}
