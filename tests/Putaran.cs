/*
 * Tests that drive a seated table through scripted server hands, checking coin transfers between
 * deposit and credit, the four-step bet that reveals cards, payouts, the colok cycle, failed
 * server calls and a chased jackpot. Each test builds a Permainan from the hand strings it will be
 * dealt in order, calls Main and Duduk before pressing any button, and then checks the menu texts
 * and the server's Catatan log. Kartu and Koin are shared read and input helpers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Coin in and out, rounds, the colok rank and jackpots.</summary>
public class Putaran
{
    const string FullHouse = "cKdKhKc4d4s9h2 FH 67", RoyalFlush = "hAhKhQhJh0c2d3 RFNJ 67", Mati = "s2h7c9dJsQh4d6 NONE 67";

    /// <summary>
    /// Skips the first renderer and lists the rest by sprite name; a null sprite gives an empty
    /// entry, and a red channel below 1 appends "*" to mark a dimmed card.
    /// </summary>
    static string[] Kartu(Permainan p) => Permainan.Field<SpriteRenderer[]>(p.Menu, "Kartu").Skip(1).Select(k => k.sprite?.name + (k.color.r < 1 ? "*" : "")).ToArray();

    /// <summary>
    /// Holds coin-in for the given seconds of scene time before releasing. A longer hold moves
    /// more: 0.25 seconds moves 300, while 0.05 seconds on "x5" moves 100.
    /// </summary>
    static void Koin(Permainan p, float detik)
    {
        p.Scene.Command("MenuPanel.CoinInPressed");
        p.Scene.Run(detik);
        p.Scene.Command("MenuPanel.CoinInUnPressed");
    }

    [Fact]
    public void SatuPutaranDariKoinSampaiPutaranBerikut()
    {
        using var p = new Permainan(FullHouse, Mati);
        p.Main();
        p.Duduk();
        Koin(p, 0.25f);
        Assert.Equal("700", p.Menu.Deposit.text);
        Assert.Equal("300", p.Menu.AngkaCredit.text);

        p.Do("MenuPanel.bet");
        // Each bet press reveals more of the hand from its string, for example cK as "club 12";
        // "tutup 0" is a card still face down.
        Assert.Equal(new[] { "club 12", "tutup 0", "heart 12", "", "", "", "" }, Kartu(p));
        p.Do("MenuPanel.bet");
        Assert.Equal(new[] { "club 12", "tutup 0", "heart 12", "tutup 0", "diamond 4", "", "" }, Kartu(p));
        p.Do("MenuPanel.bet", "MenuPanel.bet");
        Assert.Equal(new[] { "club 12", "diamond 12", "heart 12", "club 4", "diamond 4", "spade 9*", "heart 2*" }, Kartu(p));
        // Four bets of 10 take 40 from 300, leaving 260. The full house value shows 280, seven
        // times the 40 bet.
        Assert.Equal("260", p.Menu.AngkaCredit.text);
        Assert.Equal("280", p.Menu.NilaiFullHouse.text);

        // Waiting lets the win settle, 260 + 280 = 540. The round then loads the next hand, Mati,
        // and resets the bet and payout texts.
        p.Do("wait 1", "MenuPanel.bet", "wait 6");
        Assert.Equal("540", p.Menu.AngkaCredit.text);
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("Refresh ") && c.Contains("win=280 bet=40"));
        Assert.Equal(Mati, p.Menu.eData);
        Assert.Equal("0", p.Menu.BetSatu.text);
        Assert.Equal("0", p.Menu.NilaiFullHouse.text);
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("MasukKartu") && c.Contains("credit=540") && c.Contains("data=" + Mati + " mouse=0 klik=0"));
        Assert.True(Permainan.Field<Button>(p.Menu, "TombolBetCollect").interactable);
    }

    [Fact]
    public void HitunganKoinMasukDanKeluar()
    {
        using var p = new Permainan();
        p.Main();
        p.Duduk("x5", 1);
        Koin(p, 0.05f);
        Assert.Equal(new[] { "500", "100" }, new[] { p.Menu.Deposit.text, p.Menu.AngkaCredit.text });
        // Credit is set directly to 250 so coin-out starts from a known value. The log's
        // kreditakhir=250 shows 200 went back to deposit, leaving 50 credit.
        p.Menu.AngkaCredit.text = "250";
        p.Do("MenuPanel.coinOut");
        Assert.Equal(new[] { "1500", "50" }, new[] { p.Menu.Deposit.text, p.Menu.AngkaCredit.text });
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("KeluarCoin") && c.Contains("kredit=50 deposit=1500 kreditakhir=250"));

        p.Main("budi", "150");
        p.Duduk("10c", 1);
        // With only 150 deposited, a long hold moves all of it, and coin-in is then disabled
        // because the deposit is 0.
        Koin(p, 0.5f);
        Assert.Equal(new[] { "0", "150" }, new[] { p.Menu.Deposit.text, p.Menu.AngkaCredit.text });
        Assert.False(p.Menu.TombolCoinIn.interactable);
    }

    [Fact]
    public void BetPendekDanTanpaKredit()
    {
        using var p = new Permainan(FullHouse);
        p.Main("budi", "5");
        p.Duduk();
        p.Do("MenuPanel.bet");
        // A bet with no credit does not raise the bet; it starts the KartuFlash invoke instead.
        Assert.True(p.Menu.IsInvoking("KartuFlash"));
        Assert.Equal("0", p.Menu.BetSatu.text);

        Koin(p, 0.05f);
        p.Do("MenuPanel.bet");
        // Only 5 credit exists, so the bet takes all of it. The full house value scales with the
        // bet: 5 × 7 = 35.
        Assert.Equal(new[] { "5", "0" }, new[] { p.Menu.BetSatu.text, p.Menu.AngkaCredit.text });
        Assert.Equal("35", p.Menu.NilaiFullHouse.text);

        p.Server.Operator("deposit budi 8");
        p.Do("wait 3");
        Koin(p, 0.05f);
        p.Do("MenuPanel.bet");
        // After 8 more are deposited and moved, the bet goes from 5 to 10 and takes 5 of the 8,
        // leaving 3. The full house value then doubles to 70.
        Assert.Equal(new[] { "10", "3" }, new[] { p.Menu.BetSatu.text, p.Menu.AngkaCredit.text });
        Assert.Equal(new[] { "70", "5000", "100" }, new[] { p.Menu.NilaiFullHouse.text, p.Menu.NilaiRoyalFlush.text, p.Menu.NilaiBonusFullHouse.text });
        Assert.Equal("club 12", Kartu(p)[0]);
    }

    [Fact]
    public void MenangBesarDanTanganMati()
    {
        using var p = new Permainan(RoyalFlush, Mati, FullHouse);
        p.Main();
        p.Duduk("10c", 1, 0.05f);
        p.Do("MenuPanel.bet", "MenuPanel.bet", "MenuPanel.bet", "MenuPanel.bet", "wait 5");
        // A royal flush on a 40 bet shows 40000, 1000 times the bet.
        Assert.Equal("40000", p.Menu.NilaiRoyalFlush.text);
        p.Do("wait 5", "MenuPanel.bet", "wait 1");
        // Credit is the 100 coined in, minus the 40 bet, plus 400 and the 40000 payout.
        Assert.Equal(100 - 40 + 400 + 40000, int.Parse(p.Menu.AngkaCredit.text));
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("RefreshWin keterangan=budi (#) table 007 (10c) - Royal Flush Murni 40c") && c.Contains("status=RFM"));

        p.Do("MenuPanel.bet", "MenuPanel.deal", "wait 2");
        Assert.Equal(40460 - 10, int.Parse(p.Menu.AngkaCredit.text));
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("Refresh ") && c.Contains("win=0 bet=10"));
        Assert.Equal(FullHouse, p.Menu.eData);
    }

    [Fact]
    public void ColokBerputarDanMemindaiUlang()
    {
        using var p = new Permainan(Mati, "cKdKhKc4d4s9h2 X FH 67", Mati);
        p.Main();
        p.Duduk("10c", 1, 0.05f);
        p.Menu.AngkaFull.text = "K";
        // The colok steps from K to A, and each change is logged with the table and user.
        p.Do("MenuPanel.UbahColok");
        Assert.Equal("A", p.Menu.AngkaFull.text);
        Assert.Contains(p.Server.Catatan, c => c == "UbahColok meja=7 user=budi colok=A");

        p.Do("MenuPanel.bet", "MenuPanel.deal", "wait 2");
        Assert.Equal("cKdKhKc4d4s9h2 X FH 67", p.Menu.eData);
        // Two more steps reach 3, and the full-house hand is kept. Stepping to 4 rescans it and
        // the hand turns into Mati.
        p.Do("MenuPanel.UbahColok", "MenuPanel.UbahColok");
        Assert.Equal("3", p.Menu.AngkaFull.text);
        Assert.Equal("cKdKhKc4d4s9h2 X FH 67", p.Menu.eData);
        p.Do("MenuPanel.UbahColok");
        Assert.Equal("4", p.Menu.AngkaFull.text);
        Assert.Equal(Mati, p.Menu.eData);

        p.Do("MenuPanel.bet");
        // Once a bet has started the round, UbahColok leaves the colok unchanged.
        p.Do("MenuPanel.UbahColok");
        Assert.Equal("4", p.Menu.AngkaFull.text);
    }

    [Fact]
    public void PermintaanRondeGagal()
    {
        const string FullHouse4 = "cKdKhKc4d4s9h2 X FH 67";
        using var p = new Permainan(Mati, FullHouse4, Mati);
        p.Main();
        p.Duduk("10c", 1, 0.05f);
        p.Do("MenuPanel.bet", "MenuPanel.deal", "wait 2");
        p.Menu.AngkaFull.text = "3";
        // Operator "gagal" commands make the named server request fail. The table must keep its
        // current hand and raise no PlayerLoop errors.
        p.Server.Operator("gagal Step");
        p.Do("MenuPanel.UbahColok");
        p.Server.Operator("gagal Step2");
        p.Do("MenuPanel.bet");
        Assert.Equal(FullHouse4, p.Menu.eData);
        Assert.Empty(PlayerLoop.errors);

        p.Main("sari", "500");
        p.Duduk("10c", 3, 0.05f);
        // A failed Refresh still lets the next deal load the following hand.
        p.Server.Operator("gagal Refresh");
        p.Do("MenuPanel.bet", "MenuPanel.deal", "wait 2");
        Assert.Equal(Mati, p.Menu.eData);
    }

    [Fact]
    public void JackpotDikejarLaluDibayar()
    {
        using var p = new Permainan(Mati, FullHouse, Mati);
        p.Main();
        p.Duduk("10c", 1, 0.05f);
        p.Server.Operator("jackpot 7 J4K");
        p.Do("MenuPanel.bet", "MenuPanel.deal", "wait 2");
        Assert.Equal(FullHouse, p.Menu.eData);
        p.Do("MenuPanel.bet", "MenuPanel.bet", "MenuPanel.bet", "MenuPanel.bet", "wait 12");
        Assert.Equal("7", Permainan.Field<string>(p.Menu, "lbType"));
        Assert.True(Permainan.Field<GameObject>(p.Menu, "Background4ofAKing").activeSelf);
        int kredit = int.Parse(p.Menu.AngkaCredit.text), sisa = int.Parse(p.Menu.NilaiAKingOf4.text);
        // The remaining jackpot amount is only checked to lie within 1 to 1999, since its exact
        // value is not fixed.
        Assert.InRange(sisa, 1, 1999);
        p.Do("MenuPanel.bet");
        Assert.Equal("0", p.Menu.NilaiAKingOf4.text);
        p.Do("wait 8");
        // The next bet collects the remaining jackpot into credit, and the 280 full-house win is
        // added after the wait.
        Assert.Equal(kredit + sisa + 280, int.Parse(p.Menu.AngkaCredit.text));
        Assert.Contains(p.Server.Catatan, c => c.StartsWith("RefreshWin keterangan=budi (#) table 007 (10c) - Jackpot 4 of a Kind 40c"));
    }
}
