// The start: does the host's part. It builds the scenes' objects in code, runs the frames
// and hands on the typed commands as input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Runs the lobby's first frame, then hands on one typed line at a time until Application.Quit
    /// sets Engine.quit or the input ends.
    /// </summary>
    public static void Main() {
        Begin();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            Command(line);
        }
    }

    public static void Begin() {
        // The list order gives the build indexes: lobby is 0 and sahne1 to sahne3 are 1 to 3,
        // which LoadLevel(int) uses. All three levels share one builder. Clearing quit lets the
        // tests begin again after a quit.
        Engine.scenes = new() { ("lobby", Lobby), ("sahne1", Level), ("sahne2", Level), ("sahne3", Level) };
        Engine.quit = false;
        Application.LoadLevel("lobby");
        // LoadLevel only marks the scene as pending. This frame builds it before running Starts,
        // so the lobby's Start output comes in this same call.
        Engine.Frame();
    }

    public static void Command(string line) {
        // Repeated spaces are dropped, and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return;
        }
        if (words[0] == "wait") {
            // Frames are 0.02 s each, rounded, so "wait 22.9" runs 1145 frames.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        } else if (words[0] == "key") {
            // The key counts as held for this one frame only.
            Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
            Engine.Frame();
            Input.keys.Clear();
        } else if (words[0] == "click") {
            Input.button = "Fire1";
            // Pixels count from the bottom-left of the 800 by 480 screen. Fire1 and the position
            // hold for one frame.
            Input.mousePosition = new Vector3(int.Parse(words[1]), int.Parse(words[2]), 0);
            Engine.Frame();
            Input.button = null;
        } else if (words[0] == "where") {
            // Hidden objects are searched too, and the first with that name is printed.
            GameObject o = Engine.objects.FirstOrDefault(g => g.name == words[1]);
            Console.WriteLine(o ? o.name + " at " + o.transform.position + " turned " + o.transform.eulerAngles : "no object " + words[1]);
        } else {
            // Any other word is taken as a UI button, pressed in the next frame after its Starts
            // and before its Updates.
            Engine.Frame(() => Button(words[0]));
        }
    }

    // Sent, as the scenes' UI buttons do, to the script in this scene that has a public method of that name.
    static void Button(string name) {
        // DeclaredOnly keeps inherited methods such as StartCoroutine_Auto from matching. Only
        // scripts on shown objects count, and the first in object order wins.
        MonoBehaviour script = Engine.Live<MonoBehaviour>().Find(b => b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null) {
            Console.WriteLine("no button " + name);
        } else {
            // Engine.Call invokes the method only if it takes no parameters. A method returning
            // IEnumerator runs as a coroutine.
            Engine.Call(script, name);
        }
    }

    /// <summary>
    /// The object and its TextMesh share the name, which prefixes each printed text change.
    /// </summary>
    static TextMesh Text(string name) => new GameObject(name).AddComponent<TextMesh>();

    static void Lobby() {
        // The tag lets Camera.main find this camera, which stays at the origin looking along +z.
        GameObject camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        menuButton menu = new GameObject("menuButton").AddComponent<menuButton>();
        menu.anaButtonlar = new GameObject("anaButtonlar");
        menu.ustButtonlar = new GameObject("ustButtonlar");
        menu.loading = new GameObject("loading", false);
        menu.levelMenu = new GameObject[3];
        for (int n = 0; n < 3; n++) {
            // Each level's menu carries its Start button, straight ahead of the camera.
            menu.levelMenu[n] = new GameObject("levelMenu" + (n + 1), false) { tag = "Start" };
            // Ten units down the camera's axis, only a click near the screen centre, such as 400
            // 240, passes within the default 0.5 radius. While the menu is hidden it is never hit.
            menu.levelMenu[n].transform.position = new Vector3(0, 0, 10);
            menu.levelMenu[n].AddComponent<Collider>();
        }
        menu.HS1 = Text("HS1");
        menu.BD1 = Text("BD1");
        menu.HS2 = Text("HS2");
        menu.BD2 = Text("BD2");
        menu.HS3 = Text("HS3");
        menu.BD3 = Text("BD3");
        new GameObject("bord1").AddComponent<bord>().type = 1;
        new GameObject("bord2").AddComponent<bord>().type = 2;
    }

    static void Level() {
        geriSayim race = new GameObject("geriSayim").AddComponent<geriSayim>();
        // The script's audio property finds this source for the countdown sounds.
        race.gameObject.AddComponent<AudioSource>();
        race.i = Text("i");
        race.sureYazi = Text("sureYazi");
        race.ses1 = new AudioClip { name = "ses1" };
        race.ses2 = new AudioClip { name = "ses2" };
        race.animasyonCamera = new GameObject("animasyonCamera");
        race.arabaCamera = new GameObject("arabaCamera", false);
        race.OyunButtonlar = new GameObject("OyunButtonlar");
        race.ustBar = new GameObject("ustBar");
        race.arabaSesler = new GameObject("arabaSesler");
        race.PauseButtonlar = new GameObject("PauseButtonlar", false);
        race.finalObje = new GameObject("finalObje", false);
        race.Son10Saniye = new GameObject("Son10Saniye", false);
        race.loading = new GameObject("loading", false);
        GameObject car = new GameObject("car");
        car.transform.position = new Vector3(20, 0, 30);
        // Eight units behind the car along z and four above it. A retried race puts the camera
        // back here.
        race.arabaCamera.transform.position = new Vector3(20, 4, 22);
        race.arabaCamera.AddComponent<CarCamAround>().target = car.transform;
        // The tests expect this prop to turn 60 degrees about y in two seconds.
        new GameObject("prop").AddComponent<Rotate>().speed = new Vector3(0, 30, 0);
    }
}
