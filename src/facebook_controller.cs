/*
 * Connects menu UI to the Facebook SDK. It initializes the SDK in Awake and logs the user in.
 * After a successful login, two Graph API calls fill a picture and a first-name label. Other
 * methods share a link or send app requests, with Turkish, English or Russian text chosen by the
 * saved float preference "dil" (0, 1 or 2). Two flows end by calling
 * menu_controller.aracSatinAlFacebook: a share that returns a post id, and opening the game's
 * page.
 */
using Facebook.MiniJSON;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class facebook_controller : MonoBehaviour {

    /// <summary>
    /// textName receives the first name from the Graph reply; textMesaj shows share errors and raw
    /// app-request replies.
    /// </summary>
    public Text textName, textMesaj;
    public RawImage image;
    public GameObject loginBtn, panelFacebook;

    /// <summary>
    /// Init is given no callbacks, so nothing here reacts when initialization finishes; an already
    /// initialized SDK only gets ActivateApp.
    /// </summary>
    void Awake () {
        if (!FB.IsInitialized){
            FB.Init(null, null, null);
        }else{
            FB.ActivateApp();
        }
    }

    /// <summary>
    /// Facebook login
    /// </summary>
    public void Login()
    {
        // No explicit permission list is passed; on_login receives the outcome.
        FB.LogInWithReadPermissions(null, on_login);

    }

    /// <summary>
    /// login durumu
    /// </summary>
    /// <param name="result">Sonuç paremetresi</param>
    private void on_login(ILoginResult result)
    {
        // The result object is not read: the UI switches only if the SDK reports a logged-in user,
        // so a cancelled login changes nothing.
        if (FB.IsLoggedIn){
            panelFacebook.SetActive(true);
            loginBtn.SetActive(false);
            resimVeIsimGetir();
            //  kullanıcı ismini ve resmini getirir.
        }
    }

    /// <summary>
    /// facebook resim isim al
    /// </summary>
    public void resimVeIsimGetir()
    {
        //resmi indir
        FB.API("/me/picture", HttpMethod.GET, delegate (IGraphResult result)
        {
            // If no texture comes back, the previous image stays.
            if (result.Texture != null){
                image.texture = result.Texture;
            }
        });

        //ismi indiriyor.
        FB.API("/me?fields=first_name", HttpMethod.GET, isimGetirCallback);

    }
    /// <summary>
    /// facebook share
    /// </summary>
    public void paylas()
    {
        try
        {
            // A missing key reads as 0 and picks Turkish; any other value outside 0, 1 and 2
            // shares nothing and sets no message.
            if (PlayerPrefs.GetFloat("dil") == 0)
            {
                FB.ShareLink(
                    new System.Uri("https://www.facebook.com/ExampleGamePage/"),
                    "Harika Oyun Hemen Sizde Oynayın.",
                    "Extreme Bus Simulator Harika Bir Otobüs Sürme Oyunudur.",
                    new System.Uri("https://cdn.example/share-image.png"),
                    OnPaylas);
            }

            if (PlayerPrefs.GetFloat("dil") == 1)
            {

                FB.ShareLink(
                    new System.Uri("https://www.facebook.com/ExampleGamePage/"),
                    "Great Game Play Now!",
                    "It's a Great Bus Driving Game Extreme Bus Simulator.",
                    new System.Uri("https://cdn.example/share-image.png"),
                    OnPaylas);

            }

            if (PlayerPrefs.GetFloat("dil") == 2)
            {
                FB.ShareLink(
                    new System.Uri("https://www.facebook.com/ExampleGamePage/"),
                    "Только в больших играх вы играете.",
                    "Экстремальный Bus Simulator это большой автобус вождения игры.",
                    new System.Uri("https://cdn.example/share-image.png"),
                    OnPaylas);

            }

            
        }
        catch(System.Exception e)
        {
            // Only exceptions thrown while starting a share land here; a failed share reported
            // later goes to OnPaylas.
            textMesaj.text = "Error Share";
        }
        
    }

    /// <summary>
    /// The same three-language share as paylas, but its callback acts only on success.
    /// </summary>
    public void paylasAracAl()
    {
        try
        {
            if (PlayerPrefs.GetFloat("dil") == 0)
            {
                FB.ShareLink(
                    new System.Uri("https://www.facebook.com/ExampleGamePage/"),
                    "Harika Oyun Hemen Sizde Oynayın.",
                    "Extreme Bus Simulator Harika Bir Otobüs Sürme Oyunudur.",
                    new System.Uri("https://cdn.example/share-image.png"),
                    OnPaylasAracAl);
            }

            if (PlayerPrefs.GetFloat("dil") == 1)
            {

                FB.ShareLink(
                    new System.Uri("https://www.facebook.com/ExampleGamePage/"),
                    "Great Game Play Now!",
                    "It's a Great Bus Driving Game Extreme Bus Simulator.",
                    new System.Uri("https://cdn.example/share-image.png"),
                    OnPaylasAracAl);

            }

            if (PlayerPrefs.GetFloat("dil") == 2)
            {
                FB.ShareLink(
                    new System.Uri("https://www.facebook.com/ExampleGamePage/"),
                    "Только в больших играх вы играете.",
                    "Экстремальный Bus Simulator это большой автобус вождения игры.",
                    new System.Uri("https://cdn.example/share-image.png"),
                    OnPaylasAracAl);

            }

        }
        catch (System.Exception e)
        {
            textMesaj.text = "Error Share";
        }
    }


    /// <summary>
    /// facebook'ta kullanıcının adını alıyor.
    /// </summary>
    /// <param name="result">Sonuç paremetresi</param>
    private void isimGetirCallback(IResult result)
    {
        if (result != null)
        {
            // The cast gives null when the reply is not a JSON object, so the null checks skip the
            // update instead of throwing.
            var deger = Json.Deserialize(result.RawResult) as System.Collections.IDictionary;
            if (deger != null && deger["first_name"] != null)
            {
                textName.text = deger["first_name"].ToString();
            }
        }
    }

    /// <summary>
    /// facebook Arkadaşlarına oyun isteği gönderir.
    /// </summary>
    public void arkadaslaraTavsiyeEt()
    {
        string mesaj = "Harika Otobüs Sürme Oyunu Hemen Sende Oyna.";
        // The message starts in Turkish, so every value other than 1 or 2, including a missing
        // key, keeps it.
        if (PlayerPrefs.GetFloat("dil") == 1)
        {
            mesaj = "Great Bus Driving Game Play Now.";
        }if (PlayerPrefs.GetFloat("dil") == 2)
        {
            mesaj = "Круто Bus Driving Game Просто получил его.";
        }
        // Only the message and title are set; the callback writes the raw reply into textMesaj
        // whether it succeeded or not.
        FB.AppRequest(
        mesaj, //text to show
        null,
        null,
        null,
        null,
        null,
        "Extreme Bus Simulator",
        delegate (IAppRequestResult result){
            textMesaj.text = result.RawResult;
        });

    }

    /// <summary>
    /// Paylaş ınca geri dönen değer.
    /// </summary>
    /// <param name="result">Sonuç paremetresi</param>
    private void OnPaylas(IShareResult result)
    {
        // A null or empty post id counts as failure, and the appended id is empty, so the label
        // reads just "Error Share".
        if (string.IsNullOrEmpty(result.PostId))
        {
            textMesaj.text = "Error Share" + result.PostId;
        }
    }

    /// <summary>
    /// Paylaş ınca geri dönen değer.
    /// </summary>
    /// <param name="result">Sonuç paremetresi</param>
    private void OnPaylasAracAl(IShareResult result)
    {
        // A share that returns a post id triggers the menu call; a menu_controller must exist in
        // the scene.
        if (!string.IsNullOrEmpty(result.PostId))
        {
            menu_controller menu= FindObjectOfType<menu_controller>();
            menu.aracSatinAlFacebook();
        }
    }

    /// <summary>
    /// Oyunun Facebook sayfasının beğenisini artırmamızı sağlıyor
    /// </summary>
    public void begenAracAc(){
        //Facebook uygulaması varmı diye kontrol ediliyor.
        if (checkPackageAppIsPresent("com.facebook.katana"))
        {
            Application.OpenURL("fb://page/000000000000000");
            
        }else{
            Application.OpenURL("https://www.facebook.com/ExampleGamePage/");
        }

        // This runs right after the URL opens, in both branches, with no check of what the user
        // did on the page.
        menu_controller menu = FindObjectOfType<menu_controller>();
        menu.aracSatinAlFacebook();
    }

    /// <summary>
    /// uygulamalar arasına uygulamanın varolup olmadığını kontrol eder
    /// </summary>
    /// <param name="package">uygulama ismi</param>
    /// <returns>durum</returns>
    private bool checkPackageAppIsPresent(string package)
    {
        // Goes through the Android Java bridge: current activity, then its PackageManager, then
        // the installed package list.
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca =  up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);

        int size = appList.Call<int>("size");
        for (int i = 0; i < size; i++)
        {
            AndroidJavaObject appHandle = appList.Call<AndroidJavaObject>("get", i);
            string packageNew = appHandle.Get<string>("packageName");
            // A linear scan that returns true at the first package name equal to the argument.
            if (packageNew.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }

}
