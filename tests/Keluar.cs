using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Leaving the table, hanging it, logging out, exit and the automatic close.</summary>
public class Keluar
{

    [Fact]
    public void TinggalkanMeja()
    {
        using var p = new Permainan();
        p.Main();
        p.Duduk("10c", 1, 0.05f);
        // Coining out first moves the credit back, so the leave log shows deposit 1000 and credit
        // 0.
        p.Do("MenuPanel.coinOut", "MenuPanel.KeluarMeja");
        Assert.False(p.Menu.Meja.gameObject.activeSelf);
        Assert.Equal("", p.Menu.Meja.text);
        Assert.Equal("A", p.Menu.AngkaFull.text);
        Assert.False(p.Menu.AngkaCredit.gameObject.activeSelf);
        Assert.False(p.Menu.TombolCoinIn.interactable);
        Assert.True(Permainan.Field<Image>(p.Menu, "BackgroundLogoLogin").gameObject.activeSelf);
        Assert.True(p.Menu.ButtonAfteLogin.activeSelf);
        Assert.Equal("Intro", Permainan.Field<AudioSource>(DataGlobal.instance, "Musik").clip.name);
        Assert.Contains(p.Server.Catatan, c => c == "KeluarMeja user=budi deposit=1000 credit=0 meja=7");
        // Reopening the room list shows table 007's row with no user on it.
        p.Do("open AllTable", "AllTable.ActivateWindowRoom10c");
        Assert.Equal("", PlayerLoop.Objects.OfType<TableDetail>().First(t => t.gameObject.activeInHierarchy).username.text);
    }

    [Fact]
    public void PenolakanKeluarDanGantung()
    {
        using var p = new Permainan("s2h7c9dJsQh4d6 NONE 67");
        p.Main();
        p.Duduk("10c", 1, 0.05f);
        // With credit still on the table, leaving is refused.
        p.Do("MenuPanel.KeluarMeja");
        Assert.Equal("KREDIT MASIH TERSISA\nSILAHKAN 0 KAN KREDIT DAHULU", Permainan.Popup());
        // Once a bet is placed, leaving is refused until the game is played on, and the player
        // stays at table 007.
        p.Do("MenuPanel.bet", "MenuPanel.KeluarMeja");
        Assert.Equal("SEBELUM DIMATIKAN\nLANJUTKAN PERMAINAN DAHULU", Permainan.Popup());
        Assert.Equal("007", p.Menu.Meja.text);

        // sari, with a deposit of 10, plays her credit down to 0 at table 123, and hanging is then
        // refused while the game keeps running.
        p.Main("sari", "10");
        p.Duduk("10c", 3, 0.05f);
        p.Do("MenuPanel.bet", "MenuPanel.deal", "wait 2");
        Assert.Equal("0", p.Menu.AngkaCredit.text);
        p.Scene.Command("MenuPanel.Gantung");
        p.Scene.Run(1);
        Assert.Equal("GANTUNG MEJA GAGAL\nCREDIT TIDAK BOLEH 0", Permainan.Popup());
        Assert.False(p.Scene.Selesai);

        // For user tamu the logout fails: the game shows the connection-failure popup and does not
        // end.
        p.Main("tamu", "100");
        p.Do("MenuPanel.Logout");
        Assert.Equal("KONEKSI GAGAL\nTIDAK BISA TERKONEKSI DENGAN SERVER\nPERIKSA KONEKSI INTERNET ANDA", Permainan.Popup());
        Assert.False(p.Scene.Selesai);
    }

    [Fact]
    public void GantungLaluKembali()
    {
        using var p = new Permainan();
        p.Main();
        p.Duduk("10c", 3, 0.05f);
        // Hanging ends the game within a second and is logged with the player's port.
        p.Scene.Command("MenuPanel.Gantung");
        p.Scene.Run(1);
        Assert.True(p.Scene.Selesai);
        Assert.Contains(p.Server.Catatan, c => c == "Gantung user=budi port=7001");

        // While it hangs, table 123 is refused to sari.
        p.Main("sari", "500");
        p.Duduk("10c", 3);
        Assert.Equal("MEJA 123 SEDANG DIPAKAI\nSILAHKAN PILIH MEJA LAIN", Permainan.Popup());

        // budi's next start brings him straight back to table 123 with the 100 credit he left on
        // it.
        p.Main();
        Assert.Equal("123", p.Menu.Meja.text);
        Assert.Equal("100", p.Menu.AngkaCredit.text);
        Assert.True(p.Menu.AngkaCredit.gameObject.activeSelf);
    }

    [Fact]
    public void LogoutDanExit()
    {
        using var p = new Permainan();
        p.Main();
        // Logout ends the game within a second and logs the deposit and port; Exit ends it within
        // a tenth of a second.
        p.Scene.Command("MenuPanel.Logout");
        p.Scene.Run(1);
        Assert.True(p.Scene.Selesai);
        Assert.Contains(p.Server.Catatan, c => c == "Logout user=budi deposit=1000 port=7001");

        p.Main();
        p.Scene.Command("MenuPanel.Exit");
        p.Scene.Run(0.1f);
        Assert.True(p.Scene.Selesai);
    }

    [Fact]
    public void TutupOtomatisSetelahDuaJam()
    {
        using var p = new Permainan();
        p.Main();
        p.Duduk("x5", 1, 0.05f);
        p.Menu.AngkaCredit.text = "130";
        // About 5 seconds have already run (1 in Main, 3 for Duduk's commands, 1.05 coining), so
        // 7180 more stays under the 7200 seconds of two hours, whether counted from Main or from
        // sitting down, and 20 more crosses it.
        p.Scene.Run(7180);
        Assert.False(p.Scene.Selesai);
        p.Scene.Run(20);
        Assert.True(p.Scene.Selesai);
        Assert.Equal("2 JAM TELAH BERLALU\nGAME DITUTUP OTOMATIS\nSILAHKAN LOGIN ULANG", Permainan.Popup());
        // StartsWith lets the line carry more fields after the table number.
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("Keluar user=budi deposit=500 credit=600 meja=8"));
    }
}
