using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SocialPlatforms;

///<summary>
///Oyun boyunca static değişkenlerin tutulduğu sınıf
///</summary>
public static class Singleton {
	/// <summary>
	/// Starts null, so getAktifAraba returns null until setAktifAraba has been called.
	/// </summary>
	private static araba_model aktifArac = null;
	public static int indiSayisi;
	public static int bindiSayisi;
	public static int yolcuMutlulukSeviyesi;
	private static oyun_durum oyunDurum;
	private static int otobusYolcuSayisi = 0;
	/// <summary>
	/// Null until setPuan is called, and getPuan returns it as is.
	/// </summary>
	private static puan_model puanlar;

	public static int aktifGuzergahIndex;
	/// <summary>
	/// getPara reads PlayerPrefs, not this field, so writing the field directly never changes what
	/// getPara returns.
	/// </summary>
	public static int para;

	private static oyun_modu oyunModu;

	/// <summary>
	/// Mevcut otobüs deki yolcu sayısını döndürür
	/// </summary>
	/// <returns>Yolcu Sayısı</returns>
	public static int getYolcuSayisi () {
		return otobusYolcuSayisi;
	}

	/// <summary>
	/// Otobüse yolcu ekler.
	/// </summary>
	/// <param name="v">eklenecek yolcu sayısı</param>
	public static void setYolcuSayisi (int v) {
		otobusYolcuSayisi += v;
	}

	/// <summary>
	/// Seçili durak için gerekli değişken
	/// </summary>
	public static int aktifDurakIndex;

	/// <summary>
	/// Seçili aracı döndürür
	/// </summary>
	/// <returns>seçili araç</returns>
	public static araba_model getAktifAraba () {
		return aktifArac;
	}

	/// <summary>
	/// Seçili aracı değiştirmek için kullanılır
	/// </summary>
	/// <param name="v">Mevcut araç</param>
	public static void setAktifAraba (araba_model v) {
		aktifArac = v;
	}

	/// <summary>
	/// Oyun durumu döndürür
	/// </summary>
	/// <returns>Oyun durumu</returns>
	public static oyun_durum getOyunDurum () {
		return oyunDurum;
	}

	/// <summary>
	/// oyun durumunu değiştirir
	/// </summary>
	/// <param name="v">oyun durumu</param>
	public static void setOyunDurum (oyun_durum v) {
		oyunDurum = v;
	}

	/// <summary>
	/// Oyun skorunu döndürür
	/// </summary>
	/// <returns>oyun skoru</returns>
	public static puan_model getPuan () {
		return puanlar;
	}

	/// <summary>
	/// Oyun skoru belirlemek için kullanılır
	/// </summary>
	/// <param name="v">Oyun skoru</param>
	public static void setPuan (puan_model v) {
		puanlar = v;
	}

	/// <summary>
	/// toplam parayı belirlemek için kullanılır
	/// </summary>
	/// <param name="p">eklenecek para miktarı</param>
	public static void setPara (int p) {
		para = PlayerPrefs.GetInt("para") + p;
		PlayerPrefs.SetInt("para",para);
	}

	/// <summary>
	/// mevcut parayı döndürür
	/// </summary>
	/// <returns>para miktarı</returns>
	public static int getPara () {
		// Always reads the saved value, so it reflects the last setPara even when a different
		// scene set it.
		return PlayerPrefs.GetInt("para");
	}

	/// <summary>
	/// Oyun modunu set etmek için kullanılır
	/// </summary>
	/// <param name="m">Oyun modu</param>
	public static void setOyunModu (oyun_modu m) {
		oyunModu = m;
	}

	/// <summary>
	/// Oyun modunu döndürür
	/// </summary>
	/// <returns>Oyun modu</returns>
	public static oyun_modu getOyunModu () {
		return oyunModu;
	}
}
