/*
 * Tests helpers that run without a Permainan game: OneLongClick's long and single press, the AES
 * round trip, the MD5 hex digest and the local IPv4 address.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

/// <summary>The UI helpers and the library calls.</summary>
public class Pembantu
{
    [Fact]
    public void TekanLamaDanTekanSekali()
    {
        // With no Permainan here, the loop's shared state is reset by hand.
        PlayerLoop.Reset();
        var tombol = new GameObject("TombolCoinIn").AddComponent<OneLongClick>();
        int lama = 0, sekali = 0;
        tombol.OnLongClick = new UnityEvent();
        tombol.OnOneClick = new UnityEvent();
        tombol.OnLongClick.AddListener(() => lama++);
        tombol.OnOneClick.AddListener(() => sekali++);

        // After 1.9 s held no long click has fired yet; by 2.1 s it fires once, and the release
        // after it gives no single click.
        tombol.OnPointerDown(null);
        Input.SetMouseButton(true);
        PlayerLoop.Run(1.9f);
        Assert.Equal(0, lama);
        PlayerLoop.Run(0.2f);
        Input.SetMouseButton(false);
        tombol.OnPointerUp(null);
        PlayerLoop.Run(0.5f);
        Assert.Equal((1, 0), (lama, sekali));

        // A 1.5 s hold counts as one click on the mouse release alone, without an OnPointerUp
        // call.
        tombol.OnPointerDown(null);
        Input.SetMouseButton(true);
        PlayerLoop.Run(1.5f);
        Input.SetMouseButton(false);
        PlayerLoop.Run(0.5f);
        Assert.Equal((1, 1), (lama, sekali));
    }

    [Fact]
    public void EnkripsiBolakBalik()
    {
        string sandi = AESEncrypt.Encrypt("KIRIMAN>500>tidak ada");
        Assert.NotEqual("KIRIMAN>500>tidak ada", sandi);
        Assert.Equal("KIRIMAN>500>tidak ada", AESEncrypt.Decrypt(sandi));
        Assert.Equal("", AESEncrypt.Decrypt(AESEncrypt.Encrypt("")));
    }

    [Fact]
    public void Md5HurufKecil()
    {
        // This is the well-known digest of hello in lower-case hex, and MD5Script gives the same
        // result as MD5.
        Assert.Equal("5d41402abc4b2a76b9719d911017c592", MD5.Encrypt("hello"));
        Assert.Equal(MD5.Encrypt("rahasia"), MD5Script.Encrypt("rahasia"));
    }

    [Fact]
    public void AlamatIpv4()
    {
        Assert.Equal(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.IPAddress.Parse(IPManager.GetIpv4()).AddressFamily);
    }
}
