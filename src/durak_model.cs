using UnityEngine;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class durak_model {
	/// <summary>
	/// çıkacak çıkacak olan yolcu sayısı
	/// </summary>
	[Range(1,6)]
	public int yolcuSayisi;
	/// <summary>
	/// Güzergah indexi
	/// </summary>
	public int durakIndex;
	/// <summary>
	/// durak objesi
	/// </summary>
	public GameObject go;
	/// <summary>
	/// Only h and d are stored, as yolcuSayisi and durakIndex. m and y are ignored.
	/// </summary>
	public durak_model(GameObject g, int h,int m,int y,int d){
		go=g;yolcuSayisi=h;durakIndex=d;
	}
	public durak_model(){
	}
}
