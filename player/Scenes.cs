// The scenes "menu" and "oyun", built in code as their scene files would hold them: each object with
// its scripts and their fields wired, and the bus and traffic car prefabs that they refer to.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders for the two scenes. Engine.Load calls the one registered under the pending name after
/// it has removed every object of the scene before, so each load makes new objects and new script
/// instances.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before the first LoadScene, because Engine.Load looks the name up in its
    /// dictionary, and a name that was never registered throws KeyNotFoundException there.
    /// </summary>
    public static void Register()
    {
        Engine.Register("menu", Menu);
        Engine.Register("oyun", Oyun);
    }

    /// <summary>
    /// Every new GameObject joins Engine.objects in its constructor, so what this makes is part of
    /// the loaded scene unless Engine.Prefab takes it out. Positions lie on the ground plane: y is
    /// always 0, and x and z default to the origin.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.transform.position = new Vector3(x, 0, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The setter runs right after AddComponent and before any Awake or Start, which Engine.Step
    /// sends only on its next pass, so scripts find their fields already wired.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// A sprite carries only its name here, and Show prints that name when a button's image uses
    /// it.
    /// </summary>
    static Sprite Img(string name) => new Sprite { name = name };

    static Text Label(string name, string text = "", GameObject parent = null) => Add<Text>(Obj(name, parent), t => t.text = text);

    /// <summary>
    /// The three texts go to dil_model in the order tr, eng, rus, and the label's own text starts
    /// empty.
    /// </summary>
    static void Lang(string name, string tr, string eng, string rus) => Add<dil_controller>(Label(name).gameObject).dil = new dil_model(tr, eng, rus);

    static AudioSource Sound(string name) => Add<AudioSource>(Obj(name));

    /// <summary>A button whose click calls click, in parent.</summary>
    static GameObject Button(string name, Action click, GameObject parent = null, bool active = true, Action<GameObject> add = null)
    {
        // Image comes before Button because Button.image looks the Image up on the same object,
        // and Show reads image.overrideSprite without checking image for null.
        var go = Obj(name, parent, active);
        Add<Image>(go);
        // Press finds a button by the name of the method that click wraps, so the method name, not
        // the object name, is what a player types. For example, Button("btnBaslat", m.play) is
        // pressed with "play".
        Add<Button>(go, b => b.onClick = click);
        // add runs last, when Image and Button already exist on the object.
        add?.Invoke(go);
        return go;
    }

    /// <summary>
    /// A settings switch is a button that also carries switch_control, with sprites named acik and
    /// kapali.
    /// </summary>
    static GameObject Switch(string name, Action click, GameObject parent) =>
        Button(name, click, parent, add: go => Add<switch_control>(go, s => { s.imgOk = Img("acik"); s.imgNo = Img("kapali"); }));

    /// <summary>
    /// A stat box has no click, so Press, which compares onClick?.Method.Name, never matches it.
    /// Six sprites, seviye1 to seviye6, go to stat_control.
    /// </summary>
    static GameObject Stat(string name) => Button(name, null, add: go => Add<stat_control>(go, s =>
    {
        s.img1 = Img("seviye1"); s.img2 = Img("seviye2"); s.img3 = Img("seviye3");
        s.img4 = Img("seviye4"); s.img5 = Img("seviye5"); s.img6 = Img("seviye6");
    }));

    static GameObject Bus(string name)
    {
        // The otobus tag is what the drive and Durak commands look up. The prefab itself is out of
        // Engine.objects, so they find only a copy that Instantiate has put in the scene.
        var go = Obj(name, tag: "otobus");
        // The scale is also the box that Collider.Overlaps and Physics.Raycast use: 3 wide, 3 high
        // and 10 long.
        go.transform.localScale = new Vector3(3, 3, 10);
        Add<RCC_CarControllerV3>(go);
        Add<Rigidbody>(go);
        Add<Collider>(go);
        Add<yolcuAl>(go);
        // The wheel is a separate child object. Engine.Prefab takes children out too, and
        // Instantiate copies them along with the bus.
        Add<tekerlekCevir>(Obj("teker", go));
        return Engine.Prefab(go);
    }

    /// <summary>
    /// Each call builds four new prefabs, so menu and oyun never share bus objects. The numbers are
    /// handed to araba_model as they stand.
    /// </summary>
    static araba_model[] Buses() => new[]
    {
        new araba_model(Bus("otobus1"), 2, 2, 3, 0, 0),
        new araba_model(Bus("otobus2"), 3, 4, 4, 750, 0),
        new araba_model(Bus("otobus3"), 5, 4, 5, 2000, 1),
        new araba_model(Bus("otobus4"), 6, 5, 6, 3000, 2)
    };

    static void Menu()
    {
        // The controllers come first because every click below is a method of these instances,
        // bound to them when the Action is made.
        var m = Add<menu_controller>(Obj("menu_controller"));
        var fb = Add<facebook_controller>(Obj("facebook_controller"));
        m.spawnLoc = Obj("spawnLoc", z: 10);
        m.btnSonrakiRef = Button("btnSonraki", m.btnSonraki);
        m.btnOncekiRef = Button("btnOnceki", m.btnOnceki);
        Button("btnAyarlar", m.ayarlarPopupAc);
        Button("btnIletisim", m.iletisimPopupAc);
        Button("btnBiziDestekle", m.biziDestekle);
        Button("btnCik", m.oyundanCik);
        m.ayarlarPopup = Obj("ayarlarPopup");
        Button("btnAyarlarKapat", m.ayarlarPopupKapat, m.ayarlarPopup);
        // Starts inactive, so its close button, whose activeInHierarchy follows the parent, stays
        // out of Engine.Objects and cannot be pressed until the popup is shown. ayarlarPopup, in
        // contrast, starts shown.
        m.iletisimPopup = Obj("iletisimPopup", active: false);
        Button("btnIletisimKapat", m.iletisimPopupKapat, m.iletisimPopup);
        m.btnSesAcKapat = Switch("btnSesAcKapat", m.sesAcKapat, m.ayarlarPopup);
        m.btnMuzikAcKapat = Switch("btnMuzikAcKapat", m.muzikAcKapat, m.ayarlarPopup);
        m.btnAracKontrol1 = Switch("btnAracKontrol1", m.aracKontrol1, m.ayarlarPopup);
        m.btnAracKontrol2 = Switch("btnAracKontrol2", m.aracKontrol2, m.ayarlarPopup);
        m.btnAracKontrol3 = Switch("btnAracKontrol3", m.aracKontrol3, m.ayarlarPopup);
        m.btnDilTR = Switch("btnDilTR", m.btn_DilTR, m.ayarlarPopup);
        m.btnDilENG = Switch("btnDilENG", m.btn_DilENG, m.ayarlarPopup);
        m.btnDilRUS = Switch("btnDilRUS", m.btn_DilRUS, m.ayarlarPopup);
        m.btnTrafikYogunluk = Switch("btnTrafikYogunluk", m.trafikYogunlukAcKapat, m.ayarlarPopup);
        m.statsHiz = Stat("statsHiz");
        m.statsManevra = Stat("statsManevra");
        m.statsYolcu = Stat("statsYolcu");
        m.arabaList = Buses();
        // Hidden at first, so the four buttons under it can be pressed only after something
        // activates the panel.
        m.panel_oyunModu = Obj("panel_oyunModu", active: false);
        Button("btnGorev1Baslat", m.btn_gorev1Baslat, m.panel_oyunModu);
        Button("btnRastgeleBaslat", m.btn_rastgeleBaslat, m.panel_oyunModu);
        Button("btnSerbestBaslat", m.btn_serbestBaslat, m.panel_oyunModu);
        Button("btnOyunModuKapat", m.oyunModuPopupKapat, m.panel_oyunModu);
        m.pnlEnYuksekSkor = Obj("pnlEnYuksekSkor");
        m.txtenYuksekPuan = Label("txtenYuksekPuan", "", m.pnlEnYuksekSkor);
        m.txtPara = Label("txtPara");
        m.soundClick = Sound("soundClick");
        m.soundMenu = Sound("soundMenu");
        m.soundPara = Sound("soundPara");
        m.loading = Obj("loading", active: false);
        m.panelSatinAl = Obj("panelSatinAl", active: false);
        Label("TextAracUcret", "", m.panelSatinAl);
        Button("btnAracSatinAl", m.aracSatinAl, m.panelSatinAl);
        m.btnBaslat = Button("btnBaslat", m.play);
        // Both purchase buttons are hidden through their own active flag, not through a parent.
        m.btnPaylasAracSatinAl = Button("btnPaylasAracSatinAl", fb.paylasAracAl, active: false);
        m.btnBegenAracSatinAl = Button("btnBegenAracSatinAl", fb.begenAracAc, active: false);

        fb.textName = Label("textName");
        fb.textMesaj = Label("textMesaj");
        fb.image = Add<RawImage>(Obj("image"));
        fb.loginBtn = Button("loginBtn", fb.Login);
        fb.panelFacebook = Obj("panelFacebook", active: false);
        Button("btnPaylas", fb.paylas);
        Button("btnTavsiye", fb.arkadaslaraTavsiyeEt);

        var r = Add<reklam_controller>(Obj("reklam_controller"));
        r.btnOdulluReklam = Button("btnOdulluReklam", r.clickOdulluReklam);

        Lang("lblOyna", "Oyna", "Play", "Играть");
        Lang("lblAyarlar", "Ayarlar", "Settings", "Настройки");
    }

    /// <summary>
    /// Adding a RectTransform replaces the object's Transform in AddComponent, which carries the
    /// old position over, so the x set by Obj survives. This must happen before any child is
    /// attached, because a child hangs on the transform that exists at that moment. Height stays 0.
    /// </summary>
    static GameObject Panel(string name, float width, float x)
    {
        var go = Obj(name, x: x);
        Add<RectTransform>(go).width = width;
        return go;
    }

    static durak_model Stop(int index, int passengers, float x, float z)
    {
        // The stop starts inactive, so FindGameObjectWithTag("durak") sees none until a script
        // activates it. For example, stop 1 spans x -5 to 5 and z 33 to 47.
        var go = Obj("durak" + index, active: false, tag: "durak", x: x, z: z);
        go.transform.localScale = new Vector3(10, 4, 14);
        // The collider is a trigger because Engine.Triggers reports a pair only when at least one
        // side is a trigger, and the bus's collider is not.
        Add<Collider>(go).isTrigger = true;
        return new durak_model(go, passengers, 0, 0, index);
    }

    static GameObject Car(string name)
    {
        // The raycastBox tag and a solid 2 by 2 by 4 box, which Physics.Raycast can hit once a
        // copy is in the scene.
        var go = Obj(name, tag: "raycastBox");
        go.transform.localScale = new Vector3(2, 2, 4);
        Add<Collider>(go);
        Add<trafik_araba_controller>(go);
        return Engine.Prefab(go);
    }

    /// <summary>A traffic route: its nodes at (x, z) in order, the first a start, the last an end, and the one at light a traffic light.</summary>
    static GameObject Route(string name, int light, params (float x, float z)[] nodes)
    {
        var route = Obj(name);
        for (int i = 0; i < nodes.Length; i++)
        {
            var node = Add<trafik_Node>(Obj(name + "_" + i, route, x: nodes[i].x, z: nodes[i].z));
            node.baslangic = i == 0;
            node.bitis = i == nodes.Length - 1;
            node.trafikIsigi = i == light;
        }
        return route;
    }

    static void Oyun()
    {
        var oc = Add<oyun_control>(Obj("oyun_control"));
        // Built anew here, as in Menu, so the two scenes' lists hold different prefab objects.
        oc.arabaList = Buses();
        oc.spawn = Obj("spawn");
        oc.kamera = Add<RCC_Camera>(Obj("kamera"));
        oc.sett = Add<RCC_Settings>(Obj("RCC_Settings"));

        // A single ses_kontrol instance is shared: hud and guzergah_controller both get it.
        var ses = Add<ses_kontrol>(Obj("ses_kontrol"));
        ses.ambiyans = Sound("ambiyans");
        ses.ciglik = Sound("ciglik");
        ses.yolcuAlmak = Sound("yolcuAlmak");
        ses.click = Sound("click");
        ses.para = Sound("para");

        var h = Add<hud>(Obj("hud_control"));
        // fren_panel is centred at x 300 and is 200 wide, so its corners span x 200 to 400.
        // panel_mutluluk spans 460 to 540.
        h.fren_panel = Panel("fren_panel", 200, 300);
        h.panel_mutluluk = Panel("panel_mutluluk", 80, 500);
        h.hiz_hud = Obj("hiz_hud", x: 100);
        // fren_hud sits at the left edge of fren_panel, x 200, and hud_mutluluk sits at the centre
        // of its panel.
        h.fren_hud = Obj("fren_hud", h.fren_panel, x: 200);
        h.hud_mutluluk = Obj("hud_mutluluk", h.panel_mutluluk, x: 500);
        h.zamanText = Label("zamanText");
        // The .gameObject is needed because these hud fields hold the object, not the Text.
        h.textYolcuSayisi = Label("textYolcuSayisi").gameObject;
        h.panelGameOver = Obj("panelGameOver", active: false);
        h.panelOyunDurdur = Obj("panelOyunDurdur", active: false);
        Button("btnDevamEt", h.btnDevamEt, h.panelOyunDurdur);
        // Each panel gets its own pair of buttons with the same names and methods. Both panels
        // start hidden. If both are shown, Press takes the pause panel's buttons, because they
        // were made first and so come earlier in Engine.objects.
        foreach (var panel in new[] { h.panelOyunDurdur, h.panelGameOver })
        {
            Button("btnYenidenBaslat", h.btnYenidenBaslat, panel);
            Button("btnAnaMenuDon", h.btnAnaMenuDon, panel);
        }
        Button("btnOyunDurdur", h.btnOyunDurdur);
        h.txtSurusPuani = Label("txtSurusPuani", "", h.panelGameOver).gameObject;
        h.txtTrafikPuani = Label("txtTrafikPuani", "", h.panelGameOver).gameObject;
        h.txtSurePuani = Label("txtSurePuani", "", h.panelGameOver).gameObject;
        h.txtYolcuPuani = Label("txtYolcuPuani", "", h.panelGameOver).gameObject;
        h.txtToplamPuan = Label("txtToplamPuan", "", h.panelGameOver).gameObject;
        // The method is btnMotorCalisti, without the final r of the object's name, so that is the
        // command that presses this button.
        h.btnMotorCalistir = Button("btnMotorCalistir", h.btnMotorCalisti);
        h.bilgiMotorCalistir = Obj("bilgiMotorCalistir");
        h.txtIndi = Label("txtIndi");
        h.txtBindi = Label("txtBindi");
        h.txtPara = Label("txtPara");
        h.panelCezaMesaj = Obj("panelCezaMesaj", active: false);
        h.TextCezaMesaj = Label("TextCezaMesaj", "", h.panelCezaMesaj).gameObject;
        h.ses = ses;
        h.panelLoading = Obj("panelLoading", active: false);

        var g = Add<guzergah_controller>(Obj("durakGuzergah"));
        g.ses = ses;
        // Three stops at (0, 40), (40, 80) and (-40, 120), with 3, 4 and 2 passengers.
        g.guzergah1 = new List<durak_model> { Stop(1, 3, 0, 40), Stop(2, 4, 40, 80), Stop(3, 2, -40, 120) };
        Add<yolKlavuz>(Obj("yolKlavuz")).guzergah_cont = g;

        var t = Add<trafik_controller>(Obj("trafik_controller"));
        t.arabalar = new[] { Car("trafikAraba1"), Car("trafikAraba2") };
        // rota1 runs along z -10 with its light at node 1, (-60, -10). rota2 runs along x -10 and
        // has no light.
        t.guzergahlar = new[]
        {
            Route("rota1", 1, (-80, -10), (-60, -10), (30, -10), (80, -10)),
            Route("rota2", -1, (-10, -90), (-10, -40), (-10, 30), (-10, 90))
        };

        Add<snSonraKaybol>(Obj("efekt"));
        Lang("lblPuan", "Puan", "Score", "Очки");
    }
}
