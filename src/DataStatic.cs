/*
 * Builds each endpoint address by appending a fixed name to one base address, so every request the
 * game makes moves together when that base changes. Nothing is cached: each property builds its
 * string again on every read.
 */
using System;

// Addresses of the game server's calls, all under the one server address that the setting
// GAME_SERVER gives.
public static class DataStatic
{
    /// <summary>
    /// The variable is read on every access, so a value set while running takes effect on the next
    /// request; when it is unset a built-in local default applies. Names are appended with no
    /// separator, so the base has to end in a slash for the endpoint name to form its own path
    /// segment.
    /// </summary>
    static string Server => Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://localhost:5080/";

    /// <summary>
    /// Each endpoint name is the same as its property name, for example MasukKartu and Step2.
    /// </summary>
    public static string AwalMain => Server + "AwalMain";
    public static string CekDeposit => Server + "CekDeposit";
    public static string CekPesan => Server + "CekPesan";
    public static string CekPort => Server + "CekPort";
    public static string CekTanggal => Server + "CekTanggal";
    public static string Gantung => Server + "Gantung";
    public static string HistoriMeja => Server + "HistoriMeja";
    public static string InformasiRekening => Server + "InformasiRekening";
    public static string Keluar => Server + "Keluar";
    public static string KeluarCoin => Server + "KeluarCoin";
    public static string KeluarMeja => Server + "KeluarMeja";
    public static string KirimKonfirmasiDeposit => Server + "KirimKonfirmasiDeposit";
    public static string KirimPenarikanDeposit => Server + "KirimPenarikanDeposit";
    public static string KirimPesanChat => Server + "KirimPesanChat";
    public static string KirimTransferDeposit => Server + "KirimTransferDeposit";
    public static string KonfirmasiDeposit => Server + "KonfirmasiDeposit";
    public static string Logout => Server + "Logout";
    public static string MasukCoin => Server + "MasukCoin";
    public static string MasukKartu => Server + "MasukKartu";
    public static string MasukMeja => Server + "MasukMeja";
    public static string MasukTipe => Server + "MasukTipe";
    public static string Pembukuan => Server + "Pembukuan";
    public static string PenerimaDeposit => Server + "PenerimaDeposit";
    public static string Pengumuman => Server + "Pengumuman";
    public static string PesanPertama => Server + "PesanPertama";
    public static string PesanPertamaChat => Server + "PesanPertamaChat";
    public static string PilihRoom => Server + "PilihRoom";
    public static string Refresh => Server + "Refresh";
    public static string RefreshWin => Server + "RefreshWin";
    public static string Step => Server + "Step";
    public static string Step2 => Server + "Step2";
    public static string TerimaPesanChat => Server + "TerimaPesanChat";
    public static string UbahColok => Server + "UbahColok";
}
