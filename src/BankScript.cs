/*
 * Runs the bank panels: showing account info, confirming a deposit, withdrawing the balance and
 * transferring it to another user. Each step is a coroutine that posts AES-encrypted form fields
 * to an endpoint held in DataStatic and reads back either encrypted text or a plain status word.
 * The loader methods (KonfirmasiDeposit, PenarikanDeposit, PenerimaDeposit) fill a panel's labels
 * from the server, and each matching Kirim method checks those labels and inputs before starting
 * its send coroutine. The Deposit label is the shared balance: loaders copy it into each panel's
 * Saldo label, and a successful send writes the reduced value back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class BankScript : MonoBehaviour
{
    [SerializeField] private GameObject CanvasBank;
    [SerializeField] private GameObject CanvasKonfirmasiDeposit;
    [SerializeField] private GameObject CanvasPenarikanDeposit;
    [SerializeField] private GameObject CanvasTransferDeposit;
    [SerializeField] private TextMeshProUGUI Username;
    [SerializeField] private TextMeshProUGUI Deposit;
    [SerializeField] private TextMeshProUGUI Credit;
    [SerializeField] private TextMeshProUGUI InfoRekening;
    [SerializeField] private TextMeshProUGUI UsernameKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI BankNomerRekeningKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI BankKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI NamaRekeningKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI NomerRekeningKonfirmasiDeposit;
    [SerializeField] private InputField NilaiRupiahKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI NilaiCoinKonfirmasiDeposit;
    [SerializeField] private TextMeshProUGUI BankNomerRekeningPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI UsernamePenarikanDeposit;
    [SerializeField] private TextMeshProUGUI BankPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI NamaRekeningPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI NomerRekeningPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI SaldoPenarikanDeposit;
    [SerializeField] private InputField PenarikanSaldoDeposit;
    [SerializeField] private InputField PasswordPenarikanDeposit;
    [SerializeField] private TextMeshProUGUI UsernameTransferDeposit;
    [SerializeField] private Dropdown NamaPenerimaTransferDeposit;
    [SerializeField] private TextMeshProUGUI SaldoTransferDeposit;
    [SerializeField] private InputField TransferSaldoDeposit;
    [SerializeField] private InputField PasswordTransferDeposit;
    [SerializeField] private GameObject loading;
    /// <summary>
    /// Holds the last parsed recipient list; PenerimaDepositProgress overwrites its usernames in
    /// place with their decrypted text.
    /// </summary>
    private NamaPenerima DaftarPenerima;
    [SerializeField] private Button tombolPasswordPenarikanDeposit;
    [SerializeField] private Button tombolPasswordTransferDeposit;
    /// <summary>
    /// Index 0 is the sprite used while a password field is masked, index 1 while it shows plain
    /// text; both toggle methods share this pair.
    /// </summary>
    [SerializeField] private Sprite[] gambarTombolShowHintPassword;
    /// <summary>
    /// Option strings for the recipient dropdown, rebuilt on each load; index 0 is always the
    /// placeholder, so a dropdown value of 0 means no recipient is chosen.
    /// </summary>
    List<string> transfer = new List<string>();
    /// <summary>
    /// Flips the withdraw password field between masked and plain text and sets the button sprite
    /// to match, then puts focus back on the field after the button press.
    /// </summary>
    public void ShowHintPasswordPenarikanDeposit()
    {
      if(PasswordPenarikanDeposit.contentType == InputField.ContentType.Password)
      {
        PasswordPenarikanDeposit.contentType = InputField.ContentType.Standard;
        tombolPasswordPenarikanDeposit.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
        PasswordPenarikanDeposit.Select();
      }
      else
      {
        PasswordPenarikanDeposit.contentType = InputField.ContentType.Password;
        tombolPasswordPenarikanDeposit.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
        PasswordPenarikanDeposit.Select();
      }
    }
    /// <summary>
    /// Same toggle for the transfer password field and its own button.
    /// </summary>
    public void ShowHintPasswordTransferDeposit()
    {
      if(PasswordTransferDeposit.contentType == InputField.ContentType.Password)
      {
        PasswordTransferDeposit.contentType = InputField.ContentType.Standard;
        tombolPasswordTransferDeposit.GetComponent<Image>().sprite = gambarTombolShowHintPassword[1];
        PasswordTransferDeposit.Select();
      }
      else
      {
        PasswordTransferDeposit.contentType = InputField.ContentType.Password;
        tombolPasswordTransferDeposit.GetComponent<Image>().sprite = gambarTombolShowHintPassword[0];
        PasswordTransferDeposit.Select();
      }
    }
    public void InformasiRekening()
    {
      StartCoroutine(InformasiRekeningProgress());
    }
    /// <summary>
    /// Shows the account info from a GET request as decrypted text; if the request fails, the label
    /// keeps its previous text and only the loading overlay is hidden.
    /// </summary>
    IEnumerator InformasiRekeningProgress()
    {
      loading.SetActive(true);
      using UnityWebRequest www = UnityWebRequest.Get(DataStatic.InformasiRekening);
      yield return www.SendWebRequest();
      if(www.result != UnityWebRequest.Result.Success)
      {
        loading.SetActive(false);
        yield break;
      }
      InfoRekening.text = AESEncrypt.Decrypt(www.downloadHandler.text);
      yield return null;
      loading.SetActive(false);
    }
    public void KonfirmasiDeposit()
    {
      StartCoroutine(KonfirmasiDepositProgress());
    }
    /// <summary>
    /// Posts the encrypted username and splits the decrypted reply on '&gt;' into bank, account
    /// name and account number. For example, the reply "abc&gt;def&gt;123" shows bank "ABC", name
    /// "DEF", number "123" and the combined label "ABC / 123".
    /// </summary>
    IEnumerator KonfirmasiDepositProgress()
    {
      loading.SetActive(true);
      WWWForm form = new WWWForm();
      form.AddField("user",AESEncrypt.Encrypt(Username.text));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KonfirmasiDeposit,form);
      yield return www.SendWebRequest();
      if(www.result != UnityWebRequest.Result.Success)
      {
        loading.SetActive(false);
        yield break;
      }
      string[] word = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
      UsernameKonfirmasiDeposit.text = Username.text.ToUpper();
      BankKonfirmasiDeposit.text = word[0].ToUpper();
      NamaRekeningKonfirmasiDeposit.text = word[1].ToUpper();
      NomerRekeningKonfirmasiDeposit.text = word[2];
      BankNomerRekeningKonfirmasiDeposit.text = word[0].ToUpper() + " / " + word[2];
      yield return null;
      loading.SetActive(false);
    }
    /// <summary>
    /// Recomputes the coin value from the rupiah input using integer division by 100. For example,
    /// 250000 gives 2500 and 100050 gives 1000. Text that is empty, not a number or below 100000
    /// leaves the coin label empty, and KirimKonfirmasiDeposit then treats that as not filled in.
    /// </summary>
    public void NilaiCoin()
    {
      if(NilaiRupiahKonfirmasiDeposit.text.Length == 0)
      {
        NilaiCoinKonfirmasiDeposit.text = "";
      }
      else
      {
        if(int.TryParse(NilaiRupiahKonfirmasiDeposit.text, out int rupiah) && rupiah >= 100000)
        {
          int hasil = rupiah/100;
          // Writing the parsed number back normalises the text, so "0100000" becomes "100000".
          NilaiRupiahKonfirmasiDeposit.text = rupiah.ToString();
          NilaiCoinKonfirmasiDeposit.text = hasil.ToString();
        }
        else
        {
          NilaiCoinKonfirmasiDeposit.text = "";
        }
      }
    }
    /// <summary>
    /// Checks the bank, account name, account number and both amount fields in that order, shows a
    /// popup for the first empty one, and sends only when all are filled. The first three are
    /// filled only by a successful KonfirmasiDeposit load, so an empty one means that load has not
    /// completed.
    /// </summary>
    public void KirimKonfirmasiDeposit()
    {
      if(BankKonfirmasiDeposit.text.Length == 0)
      {
        PeringatanPlay.instance.PopupText("BANK BELUM DIISI");
      }
      else
      {
        if(NamaRekeningKonfirmasiDeposit.text.Length == 0)
        {
          PeringatanPlay.instance.PopupText("NAMA REKENING BELUM DIISI");
        }
        else
        {
          if(NomerRekeningKonfirmasiDeposit.text.Length == 0)
          {
            PeringatanPlay.instance.PopupText("NOMER REKENING BELUM DIISI");
          }
          else
          {
            if(NilaiRupiahKonfirmasiDeposit.text.Length == 0 || NilaiCoinKonfirmasiDeposit.text.Length == 0)
            {
              PeringatanPlay.instance.PopupText("NILAI DEPOSIT BELUM DIISI");
            }
            else
            {
              StartCoroutine(KirimKonfirmasiDepositProgress());
            }
          }
        }
      }
    }
    /// <summary>
    /// Sends the confirmation with every value encrypted separately. The reply is compared as plain
    /// text: "Success" clears both amounts and closes the bank canvases, and "Fail" shows a popup.
    /// Any other reply, including a failed request, only hides the loading overlay.
    /// </summary>
    IEnumerator KirimKonfirmasiDepositProgress()
    {
      loading.SetActive(true);
      WWWForm form = new WWWForm();
      form.AddField("user",AESEncrypt.Encrypt(Username.text));
      form.AddField("namarekening",AESEncrypt.Encrypt(NamaRekeningKonfirmasiDeposit.text));
      form.AddField("nomerrekening",AESEncrypt.Encrypt(NomerRekeningKonfirmasiDeposit.text));
      form.AddField("rupiah",AESEncrypt.Encrypt(NilaiRupiahKonfirmasiDeposit.text));
      form.AddField("deposit",AESEncrypt.Encrypt(NilaiCoinKonfirmasiDeposit.text));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimKonfirmasiDeposit,form);
      yield return www.SendWebRequest();
      loading.SetActive(false);
      if(www.downloadHandler.text == "Success")
      {
        NilaiRupiahKonfirmasiDeposit.text = "";
        NilaiCoinKonfirmasiDeposit.text = "";
        CanvasBank.SetActive(false);
        CanvasKonfirmasiDeposit.SetActive(false);
        PeringatanPlay.instance.PopupText("KONFIRMASI DEPOSIT BERHASIL");
      }
      else if(www.downloadHandler.text == "Fail")
      {
        PeringatanPlay.instance.PopupText("KONFIRMASI DEPOSIT GAGAL");
      }
      yield return null;
    }
    public void PenarikanDeposit()
    {
      StartCoroutine(PenarikanDepositProgress());
    }
    /// <summary>
    /// Loads the same account details as KonfirmasiDepositProgress from the same endpoint.
    /// </summary>
    IEnumerator PenarikanDepositProgress()
    {
      loading.SetActive(true);
      WWWForm form = new WWWForm();
      form.AddField("user",AESEncrypt.Encrypt(Username.text));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KonfirmasiDeposit,form);
      yield return www.SendWebRequest();
      if(www.result != UnityWebRequest.Result.Success)
      {
        loading.SetActive(false);
        yield break;
      }
      string[] word = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
      UsernamePenarikanDeposit.text = Username.text.ToUpper();
      BankPenarikanDeposit.text = word[0].ToUpper();
      NamaRekeningPenarikanDeposit.text = word[1].ToUpper();
      NomerRekeningPenarikanDeposit.text = word[2];
      BankNomerRekeningPenarikanDeposit.text = word[0].ToUpper() + " / " + word[2];
      // Copies the current balance into the panel, so KirimPenarikanDeposit checks the withdrawal
      // against the value from the last load.
      SaldoPenarikanDeposit.text = Deposit.text;
      yield return null;
      loading.SetActive(false);
    }
    /// <summary>
    /// Validates a withdrawal. The account labels, balance and amount must be non-empty, and the
    /// amount must be no more than the balance, above zero and a multiple of 1000. A password must
    /// also be entered. For example, with balance 5000, 3000 passes, 3500 fails the multiple check
    /// and 6000 fails the balance check.
    /// </summary>
    public void KirimPenarikanDeposit()
    {
      if(BankPenarikanDeposit.text.Length == 0)
      {
        PeringatanPlay.instance.PopupText("BANK BELUM DIISI");
      }
      else
      {
        if(NamaRekeningPenarikanDeposit.text.Length == 0)
        {
          PeringatanPlay.instance.PopupText("NAMA REKENING BELUM DIISI");
        }
        else
        {
          if(NomerRekeningPenarikanDeposit.text.Length == 0)
          {
            PeringatanPlay.instance.PopupText("NOMER REKENING BELUM DIISI");
          }
          else
          {
            if(SaldoPenarikanDeposit.text.Length == 0)
            {
              PeringatanPlay.instance.PopupText("NILAI SALDO BELUM DIISI");
            }
            else
            {
              if(PenarikanSaldoDeposit.text.Length == 0)
              {
                PeringatanPlay.instance.PopupText("NILAI WITHDRAW BELUM DIISI");
              }
              else
              {
                int nilaiWithdraw = int.Parse(PenarikanSaldoDeposit.text);
                int nilaiSaldo = int.Parse(SaldoPenarikanDeposit.text);
                if(nilaiWithdraw > nilaiSaldo)
                {
                  PeringatanPlay.instance.PopupText("WITHDRAW GAGAL! NILAI MELEBIHI BALANCE");
                }
                else if(nilaiWithdraw <= 0)
                {
                  PeringatanPlay.instance.PopupText("WITHDRAW HARUS KELIPATAN 1,000");
                }
                else if(nilaiWithdraw%1000 != 0)
                {
                  PeringatanPlay.instance.PopupText("WITHDRAW HARUS KELIPATAN 1,000");
                }
                else
                {
                  if(PasswordPenarikanDeposit.text.Length == 0)
                  {
                    PeringatanPlay.instance.PopupText("PASSWORD BELUM DIISI");
                  }
                  else
                  {
                    StartCoroutine(KirimPenarikanDepositProgress());
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Computes the new balance on the client as Deposit minus the amount and sends it together
    /// with the starting balance. For example, Deposit 5000 and a withdrawal of 2000 send deposit
    /// 3000 and depositawal 5000.
    /// </summary>
    IEnumerator KirimPenarikanDepositProgress()
    {
      loading.SetActive(true);
      int depo = int.Parse(Deposit.text);
      int tarikPenarikan = int.Parse(PenarikanSaldoDeposit.text);
      int DepositSekarang = depo-tarikPenarikan;
      // Multiplies the two parsed values; for example, lbKali "10" and Credit "4" send creditkali
      // 40.
      int parseCredit = int.Parse(MenuPanel.instance.lbKali) * int.Parse(Credit.text);
      WWWForm form = new WWWForm();
      form.AddField("user",AESEncrypt.Encrypt(Username.text));
      form.AddField("debet",AESEncrypt.Encrypt(PenarikanSaldoDeposit.text));
      form.AddField("nomerrekening",AESEncrypt.Encrypt(NomerRekeningPenarikanDeposit.text));
      form.AddField("deposit",AESEncrypt.Encrypt(DepositSekarang.ToString()));
      form.AddField("credit",AESEncrypt.Encrypt(Credit.text));
      form.AddField("password",AESEncrypt.Encrypt(PasswordPenarikanDeposit.text));
      form.AddField("depositawal",AESEncrypt.Encrypt(Deposit.text));
      form.AddField("credit",AESEncrypt.Encrypt(Credit.text));
      form.AddField("creditkali",AESEncrypt.Encrypt(parseCredit.ToString()));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimPenarikanDeposit,form);
      yield return www.SendWebRequest();
      loading.SetActive(false);
      // The new balance is written back to Deposit and the panel only on "Success"; "Salah"
      // reports a wrong password and leaves every field as it was.
      if(www.downloadHandler.text == "Success")
      {
        Deposit.text = DepositSekarang.ToString();
        SaldoPenarikanDeposit.text = DepositSekarang.ToString();
        PenarikanSaldoDeposit.text = "";
        PasswordPenarikanDeposit.text = "";
        CanvasBank.SetActive(false);
        CanvasPenarikanDeposit.SetActive(false);
        PeringatanPlay.instance.PopupText("WITHDRAW DEPOSIT BERHASIL!\nNEW BALANCE : <color=green><size=16>"+DepositSekarang.ToString()+"</size></color>");
      }
      else if(www.downloadHandler.text == "Fail")
      {
        PeringatanPlay.instance.PopupText("WITHDRAW DEPOSIT GAGAL");
      }
      else if(www.downloadHandler.text == "Salah")
      {
        PeringatanPlay.instance.PopupText("PASSWORD SALAH");
      }
      yield return null;
    }
    public void PenerimaDeposit()
    {
      StartCoroutine(PenerimaDepositProgress());
    }
    /// <summary>
    /// Loads transfer recipients for the current user. The reply "kosong" gives a dropdown holding
    /// only the placeholder. Any other reply is parsed as JSON into NamaPenerima, and each username
    /// is decrypted and appended after the placeholder, so option i (for i of 1 or more) is
    /// recipient i-1. A failed request leaves the dropdown and balance label unchanged.
    /// </summary>
    IEnumerator PenerimaDepositProgress()
    {
      loading.SetActive(true);
      WWWForm form = new WWWForm();
      form.AddField("user",AESEncrypt.Encrypt(Username.text));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PenerimaDeposit,form);
      yield return www.SendWebRequest();
      if(www.result != UnityWebRequest.Result.Success)
      {
        loading.SetActive(false);
        yield break;
      }
      UsernameTransferDeposit.text = Username.text;
      if(www.downloadHandler.text == "kosong")
      {
        transfer.Clear();
        transfer.Add("PILIH USERNAME");
        NamaPenerimaTransferDeposit.ClearOptions ();
        NamaPenerimaTransferDeposit.AddOptions (transfer);
      }
      else
      {
        DaftarPenerima = JsonUtility.FromJson<NamaPenerima>(www.downloadHandler.text);
        transfer.Clear();
        transfer.Add("PILIH USERNAME");
        foreach(var getTransfer in DaftarPenerima.transfer)
        {
          getTransfer.username = AESEncrypt.Decrypt(getTransfer.username);
          transfer.Add (getTransfer.username);
        }
        NamaPenerimaTransferDeposit.ClearOptions ();
        NamaPenerimaTransferDeposit.AddOptions (transfer);
        yield return null;
      }
      // Copies the balance into the transfer panel, so the later check compares against it.
      SaldoTransferDeposit.text = Deposit.text;
      loading.SetActive(false);
    }
    /// <summary>
    /// A dropdown value of 0 is the placeholder, so it counts as no recipient; the amount and
    /// password checks then follow the withdraw rules.
    /// </summary>
    public void KirimTransferDeposit()
    {
      if(NamaPenerimaTransferDeposit.value == 0)
      {
        PeringatanPlay.instance.PopupText("SILAHKAN PILIH USERNAME TUJUAN");
      }
      else
      {
        if(SaldoTransferDeposit.text.Length == 0)
        {
          PeringatanPlay.instance.PopupText("NILAI SALDO BELUM DIISI");
        }
        else
        {
          if(TransferSaldoDeposit.text.Length == 0)
          {
            PeringatanPlay.instance.PopupText("NILAI TRANSFER BELUM DIISI");
          }
          else
          {
            int nilaiTransfer = int.Parse(TransferSaldoDeposit.text);
            int nilaiSaldo = int.Parse(SaldoTransferDeposit.text);
            if(nilaiTransfer > nilaiSaldo)
            {
              PeringatanPlay.instance.PopupText("TRANSFER GAGAL! NILAI MELEBIHI BALANCE");
            }
            else if(nilaiTransfer <= 0)
            {
              PeringatanPlay.instance.PopupText("TRANSFER HARUS LEBIH DARI 0");
            }
            else if(nilaiTransfer%1000 != 0)
            {
              PeringatanPlay.instance.PopupText("TRANSFER HARUS KELIPATAN 1,000");
            }
            else
            {
              if(PasswordTransferDeposit.text.Length == 0)
              {
                PeringatanPlay.instance.PopupText("PASSWORD BELUM DIISI");
              }
              else
              {
                StartCoroutine(KirimTransferDepositProgress());
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Sends the transfer, using the text of the selected option, which is the decrypted username,
    /// as the recipient. It sends the same new-balance, credit and creditkali values as
    /// KirimPenarikanDepositProgress.
    /// </summary>
    IEnumerator KirimTransferDepositProgress()
    {
      loading.SetActive(true);
      int depo = int.Parse(Deposit.text);
      int nilaiTransfer = int.Parse(TransferSaldoDeposit.text);
      int DepositSekarang = depo-nilaiTransfer;
      int parseCredit = int.Parse(MenuPanel.instance.lbKali) * int.Parse(Credit.text);
      WWWForm form = new WWWForm();
      form.AddField("user",AESEncrypt.Encrypt(Username.text));
      form.AddField("penerima",AESEncrypt.Encrypt(NamaPenerimaTransferDeposit.options[NamaPenerimaTransferDeposit.value].text));
      form.AddField("transfer",AESEncrypt.Encrypt(TransferSaldoDeposit.text));
      form.AddField("deposit",AESEncrypt.Encrypt(DepositSekarang.ToString()));
      form.AddField("credit",AESEncrypt.Encrypt(Credit.text));
      form.AddField("password",AESEncrypt.Encrypt(PasswordTransferDeposit.text));
      form.AddField("depositawal",AESEncrypt.Encrypt(Deposit.text));
      form.AddField("credit",AESEncrypt.Encrypt(Credit.text));
      form.AddField("creditkali",AESEncrypt.Encrypt(parseCredit.ToString()));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimTransferDeposit,form);
      yield return www.SendWebRequest();
      loading.SetActive(false);
      if(www.downloadHandler.text == "Success")
      {
        // On success the dropdown resets to the placeholder, so the next transfer needs a fresh
        // selection.
        NamaPenerimaTransferDeposit.value = 0;
        Deposit.text = DepositSekarang.ToString();
        SaldoTransferDeposit.text = DepositSekarang.ToString();
        TransferSaldoDeposit.text = "";
        PasswordTransferDeposit.text = "";
        CanvasBank.SetActive(false);
        CanvasTransferDeposit.SetActive(false);
        PeringatanPlay.instance.PopupText("TRANSFER DEPOSIT BERHASIL!\nNEW BALANCE : <color=green><size=16>"+DepositSekarang.ToString()+"</size></color>");
      }
      else if(www.downloadHandler.text == "Fail")
      {
        PeringatanPlay.instance.PopupText("TRANSFER DEPOSIT GAGAL");
      }
      else if(www.downloadHandler.text == "Salah")
      {
        PeringatanPlay.instance.PopupText("PASSWORD SALAH");
      }
      yield return null;
    }
}
/// <summary>
/// The JSON shape JsonUtility expects from the recipient endpoint: an object with a "transfer"
/// array.
/// </summary>
[System.Serializable]
public class NamaPenerima
{
  public penerima[] transfer;
}
/// <summary>
/// One recipient entry; username arrives encrypted, and PenerimaDepositProgress replaces it with
/// the decrypted text.
/// </summary>
[System.Serializable]
public class penerima
{
  public string username;
}
