/*
 * Drives BankScript's bank screen through a Permainan game: account details, the deposit
 * confirmation form, withdrawing and transferring deposit. Each test starts as budi with a deposit
 * of 1000, sends commands that press buttons or fill fields, and reads the texts, popups and
 * server log lines that result. Texts and fields are fetched by reflection, so the tests depend on
 * BankScript's private field names. The transfer test switches users on one server, so what the
 * server stores carries over between Main calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The bank's account information, deposit confirmation, withdraw and transfer.</summary>
public class Bank
{
    /// <summary>
    /// Reads a TextMeshProUGUI field of the live BankScript by name; Field throws ArgumentException
    /// when no type in its chain declares that field.
    /// </summary>
    static string Teks(string name) => Permainan.Field<TMPro.TextMeshProUGUI>(Object(), name).text;
    /// <summary>
    /// Takes the first BankScript among the loop's objects; First throws when there is none, so
    /// this only works after Main has built the scene.
    /// </summary>
    static BankScript Object() => (BankScript)System.Linq.Enumerable.First(PlayerLoop.Objects, o => o is BankScript);

    [Fact]
    public void InformasiDanKonfirmasiDeposit()
    {
        using var p = new Permainan();
        p.Main();
        p.Do("open BankScript.CanvasBank", "BankScript.InformasiRekening");
        Assert.Equal("BCA 1234567 a/n PT MESIN", Teks("InfoRekening"));

        // Sending before KonfirmasiDeposit has loaded the user's bank details is refused with the
        // empty-bank popup.
        p.Do("BankScript.KirimKonfirmasiDeposit");
        Assert.Equal("BANK BELUM DIISI", Permainan.Popup());
        p.Do("open BankScript.CanvasKonfirmasiDeposit", "BankScript.KonfirmasiDeposit");
        // After KonfirmasiDeposit the form shows the user name in capitals, the bank, the account
        // name and number, and bank and number joined by a slash.
        Assert.Equal(new[] { "BUDI", "BCA", "BUDI SANTOSO", "1234567890", "BCA / 1234567890" },
            new[] { Teks("UsernameKonfirmasiDeposit"), Teks("BankKonfirmasiDeposit"), Teks("NamaRekeningKonfirmasiDeposit"), Teks("NomerRekeningKonfirmasiDeposit"), Teks("BankNomerRekeningKonfirmasiDeposit") });
        p.Do("BankScript.KirimKonfirmasiDeposit");
        Assert.Equal("NILAI DEPOSIT BELUM DIISI", Permainan.Popup());
        // Setting the rupiah field raises its onValueChanged, which recomputes the coin text:
        // 150000 rupiah gives 1500 coins, a hundredth, while 99000 leaves the coin text empty.
        p.Do("BankScript.NilaiRupiahKonfirmasiDeposit=99000");
        Assert.Equal("", Teks("NilaiCoinKonfirmasiDeposit"));
        p.Do("BankScript.NilaiRupiahKonfirmasiDeposit=150000");
        Assert.Equal("1500", Teks("NilaiCoinKonfirmasiDeposit"));

        // A successful send logs both the rupiah amount and the coin deposit, then clears the
        // rupiah field and closes both bank canvases.
        p.Do("BankScript.KirimKonfirmasiDeposit");
        Assert.Equal("KONFIRMASI DEPOSIT BERHASIL", Permainan.Popup());
        Assert.Contains(p.Server.Catatan, c => c == "KirimKonfirmasiDeposit user=budi namarekening=BUDI SANTOSO nomerrekening=1234567890 rupiah=150000 deposit=1500");
        Assert.Equal("", Permainan.Field<InputField>(Object(), "NilaiRupiahKonfirmasiDeposit").text);
        Assert.False(Permainan.Field<GameObject>(Object(), "CanvasKonfirmasiDeposit").activeSelf);
        Assert.False(Permainan.Field<GameObject>(Object(), "CanvasBank").activeSelf);
    }

    [Fact]
    public void PenarikanDenganPemeriksaannya()
    {
        using var p = new Permainan();
        p.Main();
        p.Do("BankScript.PenarikanDeposit");
        Assert.Equal("1000", Teks("SaldoPenarikanDeposit"));
        // Each pair sets the amount and sends. An empty amount, one above the balance of 1000, and
        // amounts that are not a whole multiple of 1000, 0 included, are all refused before the
        // password is looked at; only 1000 gets as far as the password check.
        foreach (var (nilai, pesan) in new[] { ("", "NILAI WITHDRAW BELUM DIISI"), ("2000", "WITHDRAW GAGAL! NILAI MELEBIHI BALANCE"), ("0", "WITHDRAW HARUS KELIPATAN 1,000"), ("500", "WITHDRAW HARUS KELIPATAN 1,000"), ("1000", "PASSWORD BELUM DIISI") })
        {
            p.Do("BankScript.PenarikanSaldoDeposit=" + nilai, "BankScript.KirimPenarikanDeposit");
            Assert.Equal(pesan, Permainan.Popup());
        }
        // A wrong password is refused without touching the deposit.
        p.Do("BankScript.PasswordPenarikanDeposit=salah", "BankScript.KirimPenarikanDeposit");
        Assert.Equal("PASSWORD SALAH", Permainan.Popup());
        Assert.Equal("1000", p.Menu.Deposit.text);
        // With the right password the whole 1000 is withdrawn, the popup shows the new balance of
        // 0 in markup, and the password field is cleared.
        p.Do("BankScript.PasswordPenarikanDeposit=rahasia", "BankScript.KirimPenarikanDeposit");
        Assert.Equal("WITHDRAW DEPOSIT BERHASIL!\nNEW BALANCE : <color=green><size=16>0</size></color>", Permainan.Popup());
        Assert.Equal("0", p.Menu.Deposit.text);
        Assert.Equal("", Permainan.Field<InputField>(Object(), "PasswordPenarikanDeposit").text);
    }

    [Fact]
    public void TransferSampaiKePenerima()
    {
        using var p = new Permainan();
        p.Main();
        // Clicking the dropdown loads the recipients: a placeholder row first, then the other
        // users, which leaves budi out.
        p.Do("open BankScript.CanvasTransferDeposit", "DropdownEventHandller.OnPointerClick");
        var daftar = Permainan.Field<Dropdown>(Object(), "NamaPenerimaTransferDeposit");
        Assert.Equal(new[] { "PILIH USERNAME", "sari", "andi" }, System.Linq.Enumerable.Select(daftar.options, o => o.text));
        Assert.Equal("BackgroundBankSprites 0", Permainan.Field<Image>(daftar.GetComponent<DropdownEventHandller>(), "BackgroundBank").sprite.name);
        // With the placeholder at index 0 still selected, sending is refused.
        p.Do("BankScript.KirimTransferDeposit");
        Assert.Equal("SILAHKAN PILIH USERNAME TUJUAN", Permainan.Popup());
        p.Do("BankScript.NamaPenerimaTransferDeposit=1");
        // Against a balance of 1000, 5000 is over it, 0 is refused as not above zero, and 10 is
        // not a multiple of 1000, so only 1000 reaches the password check.
        foreach (var (nilai, pesan) in new[] { ("", "NILAI TRANSFER BELUM DIISI"), ("5000", "TRANSFER GAGAL! NILAI MELEBIHI BALANCE"), ("0", "TRANSFER HARUS LEBIH DARI 0"), ("10", "TRANSFER HARUS KELIPATAN 1,000"), ("1000", "PASSWORD BELUM DIISI") })
        {
            p.Do("BankScript.TransferSaldoDeposit=" + nilai, "BankScript.KirimTransferDeposit");
            Assert.Equal(pesan, Permainan.Popup());
        }
        // The transfer empties budi's deposit and resets both the dropdown and the amount field.
        p.Do("BankScript.PasswordTransferDeposit=rahasia", "BankScript.KirimTransferDeposit");
        Assert.Equal("0", p.Menu.Deposit.text);
        Assert.Equal(0, daftar.value);
        Assert.Equal("", Permainan.Field<InputField>(Object(), "TransferSaldoDeposit").text);

        // Starting again as sari with 500 on the same server, the transfer arrives within three
        // seconds: 500 plus 1000 shows as 1500, and a popup names the sender.
        p.Main("sari", "500");
        p.Do("wait 3");
        Assert.Equal("1500", p.Menu.Deposit.text);
        Assert.Equal("TRANSFER DEPOSIT DARI : BUDI\nSEBESAR : 1000c", Permainan.Popup());

        // Logged in as andi with a zero deposit, the recipient list holds only the placeholder.
        p.Main("andi", "0");
        p.Do("BankScript.PenerimaDeposit");
        Assert.Equal(new[] { "PILIH USERNAME" }, System.Linq.Enumerable.Select(Permainan.Field<Dropdown>(Object(), "NamaPenerimaTransferDeposit").options, o => o.text));
    }

    [Fact]
    public void PermintaanGagalMenutupLoading()
    {
        using var p = new Permainan();
        p.Main();
        // Each pair names the server request to fail and the button that sends it; withdrawing
        // uses the KonfirmasiDeposit request. After each failure the loading overlay must be
        // hidden again.
        foreach (var (alamat, tombol) in new[] { ("InformasiRekening", "InformasiRekening"), ("KonfirmasiDeposit", "KonfirmasiDeposit"), ("KonfirmasiDeposit", "PenarikanDeposit"), ("PenerimaDeposit", "PenerimaDeposit") })
        {
            p.Server.Operator("gagal " + alamat);
            p.Do("BankScript." + tombol);
            Assert.False(Permainan.Field<GameObject>(Object(), "loading").activeSelf);
        }
    }

    [Fact]
    public void TampilkanSandi()
    {
        using var p = new Permainan();
        p.Main();
        var sandi = Permainan.Field<InputField>(Object(), "PasswordTransferDeposit");
        // The Image on the eye button shows which state the password field is in.
        var tombol = Permainan.Field<Button>(Object(), "tombolPasswordTransferDeposit").GetComponent<Image>();
        // The first press reveals the password and switches to sprite 1, and the second hides it
        // again with sprite 0. The withdraw password has its own toggle.
        p.Do("BankScript.ShowHintPasswordTransferDeposit");
        Assert.Equal(InputField.ContentType.Standard, sandi.contentType);
        Assert.Equal("gambarTombolShowHintPassword 1", tombol.sprite.name);
        p.Do("BankScript.ShowHintPasswordTransferDeposit");
        Assert.Equal(InputField.ContentType.Password, sandi.contentType);
        Assert.Equal("gambarTombolShowHintPassword 0", tombol.sprite.name);
        p.Do("BankScript.ShowHintPasswordPenarikanDeposit");
        Assert.Equal(InputField.ContentType.Standard, Permainan.Field<InputField>(Object(), "PasswordPenarikanDeposit").contentType);
    }
}
