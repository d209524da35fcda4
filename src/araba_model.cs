using UnityEngine;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class araba_model  {

    /// <summary>
    /// araba objesi
    /// </summary>
    public GameObject go;
    /// <summary>
    /// araba hızı
    /// </summary>
    [Range(1, 6)]
    public int hiz;
    /// <summary>
    /// araba manevra kabiliyeti
    /// </summary>
    [Range(1, 6)]
    public int manevra;
    /// <summary>
    /// araba kapasitesi
    /// </summary>
    [Range(1, 6)]
    public int yolcu;
    /// <summary>
    /// araba ücreti
    /// </summary>
    public float ucret;
    /// <summary>
    /// Satınalma tipi değişkeni
    /// </summary>
    public int satinAlmaTip;

    /// <summary>
    /// aracın özelliklerini gir
    /// </summary>
    public araba_model(GameObject g, int h, int m, int y, float u, int s) {
        go = g; hiz = h; manevra = m; yolcu = y; ucret = u; satinAlmaTip = s;
    }

    /// <summary>
    /// Leaves every field at its default: go null and all numbers 0.
    /// </summary>
    public araba_model() {
    }
}
