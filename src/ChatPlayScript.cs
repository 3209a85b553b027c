/*
 * Runs the operator chat during play, using the Username label as the sender and for polling. The
 * greeting, fetched with status "PLAY", loads only when PesanChat is called. It is appended
 * without the "Operator : " prefix and followed by a blank line. Update polls every
 * interpolationPeriod seconds whenever the component is enabled, whether or not PesanChat has run.
 * Empty messages raise a popup through PeringatanPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ChatPlayScript : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI Username;
    [SerializeField] private TextMeshProUGUI Chatting;
    [SerializeField] private InputField Pesan;
    string Penerima = "Operator";
    /// <summary>
    /// Starts equal to the default period, so polling begins on the first frame.
    /// </summary>
    private float time = 3f;
    public float interpolationPeriod = 3;
    [SerializeField] private GameObject loading;

    void Update()
    {
      time += Time.deltaTime;
      if (time >= interpolationPeriod)
      {
        time -= interpolationPeriod;
        StartCoroutine(UpdatePesanChatCoroutine());
      }
    }
    public void PesanChat()
    {
      // Clears the log before the greeting is appended, so reopening the chat does not repeat
      // earlier lines.
      Chatting.text = "";
      StartCoroutine(GetFirstChat());
    }
    IEnumerator GetFirstChat()
    {
      loading.SetActive(true);
      WWWForm form = new WWWForm();
      form.AddField("status",AESEncrypt.Encrypt("PLAY"));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PesanPertamaChat,form);
      yield return www.SendWebRequest();
      if(www.result == UnityWebRequest.Result.Success)
      {
        Chatting.text += AESEncrypt.Decrypt(www.downloadHandler.text)+"\n\n";
      }
      yield return null;
      loading.SetActive(false);
    }
    IEnumerator UpdatePesanChatCoroutine()
    {
      WWWForm form = new WWWForm();
      // Polls messages addressed to the current Username text.
      form.AddField("user",AESEncrypt.Encrypt(Username.text));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.TerimaPesanChat,form);
      yield return www.SendWebRequest();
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
        PeringatanPlay.instance.PopupText("PESAN BELUM DIISI\nTERIMA KASIH");
      }
    }
    IEnumerator KirimPesan()
    {
      WWWForm form = new WWWForm();
      form.AddField("dari",AESEncrypt.Encrypt(Username.text));
      form.AddField("ke",AESEncrypt.Encrypt(Penerima));
      form.AddField("pesan",AESEncrypt.Encrypt(Pesan.text));
      using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KirimPesanChat,form);
      yield return www.SendWebRequest();
      if(www.result == UnityWebRequest.Result.Success && www.downloadHandler.text != "null")
      {
        // The reply is "sender>message", shown as "sender : message", and the input is cleared
        // only then.
        string[] s = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        Chatting.text += s[0]+" : "+s[1]+"\n";
        Pesan.text = "";
      }
      yield return null;
    }
}
