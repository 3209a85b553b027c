/*
 * Runs the chat with the operator before login, using the device's IPv4 address from IPManager as
 * the sender name. Enabling the object clears the log and fetches a greeting with status "LOGIN".
 * After that, Update polls for new operator messages every interpolationPeriod seconds while the
 * object is active, and KirimPesanChat posts the typed message. All fields are AES-encrypted, and
 * replies are decrypted before being appended to Chatting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ChatLogin : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI Chatting;
    [SerializeField] private InputField Pesan;
    string Penerima = "Operator";
    string Pengirim = IPManager.GetIpv4();
    /// <summary>
    /// Starts equal to the default period, so the first Update polls at once.
    /// </summary>
    private float time = 3f;
    public float interpolationPeriod = 3;
    [SerializeField] private GameObject loading;

    void Update()
    {
      time += Time.deltaTime;
      if (time >= interpolationPeriod)
      {
        // Subtracting instead of resetting keeps the leftover time; for example, with period 3 and
        // time 3.02, 0.02 carries over.
        time -= interpolationPeriod;
        StartCoroutine(UpdatePesanChatCoroutine());
      }
    }
    void OnEnable()
    {
      Chatting.text = "";
      StartCoroutine(GetFirstChat());
    }
    IEnumerator GetFirstChat()
    {
      loading.SetActive(true);
      WWWForm form = new WWWForm();
      form.AddField("status",AESEncrypt.Encrypt("LOGIN"));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PesanPertamaChat,form);
      yield return www.SendWebRequest();
      if(www.result == UnityWebRequest.Result.Success)
      {
        Chatting.text += "Operator : "+AESEncrypt.Decrypt(www.downloadHandler.text)+"\n";
      }
      yield return null;
      loading.SetActive(false);
    }
    IEnumerator UpdatePesanChatCoroutine()
    {
      WWWForm form = new WWWForm();
      form.AddField("user",AESEncrypt.Encrypt(Pengirim));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.TerimaPesanChat,form);
      yield return www.SendWebRequest();
      // A reply of "null" means no new message, so nothing is appended.
      if(www.result == UnityWebRequest.Result.Success && www.downloadHandler.text != "null")
      {
        Chatting.text += "Operator : "+AESEncrypt.Decrypt(www.downloadHandler.text)+"\n";
      }
      yield return null;
    }
    public void KirimPesanChat()
    {
      if(Pesan.text != "")
      {
        StartCoroutine(KirimPesan());
      }
      else
      {
        Peringatan.instance.PopupText("PESAN BELUM DIISI\nTERIMA KASIH");
      }
    }
    IEnumerator KirimPesan()
    {
      WWWForm form = new WWWForm();
      form.AddField("dari",AESEncrypt.Encrypt(Pengirim));
      form.AddField("ke",AESEncrypt.Encrypt(Penerima));
      form.AddField("pesan",AESEncrypt.Encrypt(Pesan.text));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimPesanChat,form);
      yield return www.SendWebRequest();
      if(www.result == UnityWebRequest.Result.Success && www.downloadHandler.text != "null")
      {
        // The reply is "sender>message", shown as "sender : message"; the input is cleared only
        // after this succeeds.
        string[] s = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        Chatting.text += s[0]+" : "+s[1]+"\n";
        Pesan.text = "";
      }
      yield return null;
    }
}
