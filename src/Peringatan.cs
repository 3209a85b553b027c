using UnityEngine;
using TMPro;

// The warning popup of the login screen; PeringatanPlay and PeringatanAmplopMerah are the table
// screen's and the red envelope's.
public class Peringatan : MonoBehaviour
{
    public static Peringatan instance;
    [SerializeField] GameObject Popup;
    [SerializeField] TextMeshProUGUI Pesan;

    void Awake()
    {
        instance = this;
    }

    public void PopupText(string text)
    {
        Pesan.text = text;
        Popup.SetActive(true);
    }
}

public class PeringatanPlay : Peringatan
{
    public static new PeringatanPlay instance;

    void Awake()
    {
        instance = this;
    }
}

public class PeringatanAmplopMerah : Peringatan
{
    public static new PeringatanAmplopMerah instance;

    void Awake()
    {
        instance = this;
    }
}
