using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The operator chats and the deposit changes the operator makes.</summary>
public class Obrolan
{
    /// <summary>
    /// The first live component of type T; First throws if there is none.
    /// </summary>
    static T Komponen<T>() => PlayerLoop.Objects.OfType<T>().First();

    [Fact]
    public void ChatSebelumLogin()
    {
        using var p = new Permainan();
        p.Main();
        string ip = IPManager.GetIpv4();
        // The operator writes to the machine's own address, so the message reaches this login
        // chat.
        p.Server.Operator("pesan " + ip + " Halo, ada yang bisa dibantu?");
        p.Do("open ChatLogin", "wait 3");
        var chat = Permainan.Field<TMPro.TextMeshProUGUI>(Komponen<ChatLogin>(), "Chatting");
        Assert.Equal("Operator : Selamat datang, ada yang bisa dibantu?\nOperator : Halo, ada yang bisa dibantu?\n", chat.text);

        p.Do("ChatLogin.KirimPesanChat");
        // An empty message is refused through the Peringatan popup, not PeringatanPlay's.
        Assert.Equal("PESAN BELUM DIISI\nTERIMA KASIH", Permainan.Popup(Peringatan.instance));
        p.Do("ChatLogin.Pesan=Lupa password", "ChatLogin.KirimPesanChat");
        // A sent message is added with the IP as sender, the field is cleared, and the server logs
        // it.
        Assert.EndsWith($"{ip} : Lupa password\n", chat.text);
        Assert.Equal("", Permainan.Field<InputField>(Komponen<ChatLogin>(), "Pesan").text);
        Assert.Contains(p.Server.Catatan, c => c == $"KirimPesanChat dari={ip} ke=Operator pesan=Lupa password");

        // Closing and reopening resets the chat to the greeting alone.
        p.Do("close ChatLogin", "open ChatLogin");
        Assert.Equal("Operator : Selamat datang, ada yang bisa dibantu?\n", chat.text);
    }

    [Fact]
    public void ChatDiMejaDibukaOperator()
    {
        using var p = new Permainan();
        p.Main();
        p.Duduk();
        Assert.True(p.Menu.IsInvoking("KartuFlash"));
        // Calling budi opens the table chat and stops both the KartuFlash and the CekPesan
        // invokes.
        p.Server.Operator("panggil budi");
        p.Do("wait 3");
        var jendela = Komponen<ChatPlayScript>();
        Assert.True(jendela.gameObject.activeSelf);
        Assert.False(p.Menu.IsInvoking("KartuFlash"));
        Assert.False(p.Menu.IsInvoking("CekPesan"));

        p.Do("ChatPlayScript.PesanChat");
        p.Server.Operator("pesan budi Ada kendala?");
        // The second send finds the field already cleared and is refused with the empty-message
        // popup.
        p.Do("wait 3", "ChatPlayScript.Pesan=Tidak ada", "ChatPlayScript.KirimPesanChat", "ChatPlayScript.KirimPesanChat");
        Assert.Equal("Operator : Selamat bermain, ada yang bisa dibantu?\n\nOperator : Ada kendala?\nbudi : Tidak ada\n", Permainan.Field<TMPro.TextMeshProUGUI>(jendela, "Chatting").text);
        Assert.Equal("PESAN BELUM DIISI\nTERIMA KASIH", Permainan.Popup());
    }

    [Fact]
    public void PerubahanDepositDariOperator()
    {
        using var p = new Permainan();
        p.Main();
        // A failed deposit check does not stop the later ones: the change of 500 still arrives,
        // 1000 + 500 = 1500, and is booked back to the server.
        p.Server.Operator("gagal CekDeposit");
        p.Do("wait 3");
        p.Server.Operator("deposit budi 500");
        p.Do("wait 3");
        Assert.Equal("1500", p.Menu.Deposit.text);
        Assert.Equal("<size=16>DEPOSIT DITAMBAH SEBESAR :</size>\n<size=24>500c</size>\n<size=16>TERIMA KASIH</size>", Permainan.Popup());
        Assert.Contains(p.Server.Catatan, c => c == "Pembukuan user=budi deposit=1500 credit=0");
        // A correction larger than the deposit stops at 0, while the popup still names the full
        // 2000.
        p.Server.Operator("deposit budi -2000");
        p.Do("wait 3");
        Assert.Equal("0", p.Menu.Deposit.text);
        Assert.Contains("DEPOSIT DIRALAT SEBESAR :</size>\n<size=24>2000c", Permainan.Popup());

        p.Main();
        p.Duduk("10c", 1, 0.05f);
        // Deposit plus credit total 1000 here, so removing 950 leaves 50. The credit drops to 0
        // and 50 stays in the deposit, which re-enables coin-in and disables coin-out.
        p.Server.Operator("deposit budi -950");
        p.Do("wait 3");
        Assert.Equal(new[] { "50", "0" }, new[] { p.Menu.Deposit.text, p.Menu.AngkaCredit.text });
        Assert.True(p.Menu.TombolCoinIn.interactable);
        Assert.False(Permainan.Field<Button>(p.Menu, "TombolCoinOut").interactable);
        // A red envelope adds 300 and shows on its own popup.
        p.Server.Operator("amplop budi 300");
        p.Do("wait 3");
        Assert.Equal("350", p.Menu.Deposit.text);
        Assert.Equal("<size=16>SELAMAT! ANDA MENDAPATKAN\nAMPLOP MERAH</size>\n<size=24>300c</size>", Permainan.Popup(PeringatanAmplopMerah.instance));
        Assert.True(Permainan.Field<GameObject>(PeringatanAmplopMerah.instance, "Popup").activeSelf);
        // A correction above the total empties both deposit and credit and disables coin-in.
        p.Server.Operator("deposit budi -5000");
        p.Do("wait 3");
        Assert.Equal(new[] { "0", "0" }, new[] { p.Menu.Deposit.text, p.Menu.AngkaCredit.text });
        Assert.False(p.Menu.TombolCoinIn.interactable);
    }
}
