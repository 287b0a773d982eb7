// The start: does the host's part for the game. It builds the two scenes that the game loads, in
// code, with every public field wired as the engine's inspector would, loads "Loading" and plays
// from typed commands, one a line, running a frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // Runs until input ends or a command has called Application.Quit; quit is tested first, so
        // nothing is read after quitting.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start()
    {
        // Builders run inside Engine.Frame just after it clears all objects and pending Invokes,
        // so each must create its whole scene anew.
        Engine.scenes["Loading"] = () => Add("Loading").AddComponent<LoadingAssets>();
        Engine.scenes["Scene 1"] = BuildScene;
        // Reset because the tests call Start again, and both this loop and the wait command stop
        // while quit is set.
        Engine.quit = false;
        // LoadScene only records the name; the frame below builds the scene at its end, so that
        // scene's behaviours start in the next frame.
        SceneManager.LoadScene("Loading");
        Engine.Frame();
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    /// <summary>
    /// Inactive only clears activeSelf; children of an inactive parent are inactive in the
    /// hierarchy and get no Start or Update.
    /// </summary>
    static GameObject Add(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        gameObject.SetActive(active);
        return gameObject;
    }

    // Sets each public field of the component that has a value of the same name, as the inspector does.
    static T Wire<T>(T component, object values)
    {
        // Fields are looked up on T. A property with no matching field is skipped, and one whose
        // value does not fit the field makes SetValue throw. This lets one value object, such as
        // the round values below, feed several components.
        foreach (var value in values.GetType().GetProperties())
            typeof(T).GetField(value.Name)?.SetValue(component, value.GetValue(values));
        return component;
    }

    static void BuildScene()
    {
        var canvas = Add("Canvas");
        // Property names keep the component's field spelling (Pannel), while the objects are named
        // Panel, the names the tests look up.
        var buttons = Wire(canvas.AddComponent<ButtonsCode>(), new
        {
            MainMenuPannel = Add("MainMenuPanel", canvas),
            LevelsPannel = Add("LevelsPanel", canvas, false),
            PausePannel = Add("PausePanel", canvas, false),
            ExitPannel = Add("ExitPanel", canvas, false),
            VolumePannel = Add("VolumePanel", canvas, false),
            Loading = Add("LoadingPanel", canvas, false),
            Pannels = Add("Dashboard", canvas),
            ControlButtons = Add("ControlButtons", canvas),
            AudioListener1 = Add("MenuCamera"),
            AudioListener2 = Add("RCCMainCamera"),
            volumeAudio = Add("Music").AddComponent<AudioSource>(),
            Click = new AudioClip { name = "Click" },
        });
        // One object fills both camera fields.
        buttons.RCCMainCamera = buttons.AudioListener2;
        buttons.volumeSlider = Add("VolumeSlider", buttons.VolumePannel).AddComponent<Slider>();
        buttons.volumeSlider.value = 1;
        buttons.Pannels.AddComponent<RCC_UIDashboardDisplay>();
        buttons.AudioListener1.AddComponent<AudioListener>();
        buttons.AudioListener2.AddComponent<AudioListener>();

        var locks = buttons.LevelsPannel.AddComponent<LevelsLockCode>();
        // Fills Lock2 to Lock15 by name; a missing field makes GetField return null and SetValue
        // throw. Level 1 gets no lock.
        for (int n = 2; n <= 15; n++)
            typeof(LevelsLockCode).GetField("Lock" + n).SetValue(locks, Add("Lock" + n, buttons.LevelsPannel));

        var car = Add("PlayerCar", null, false);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        var controls = Add("Contols", null, false);
        var restart = Wire(Add("RestartCode").AddComponent<RestartCode>(), new { buttons.AudioListener1, buttons.AudioListener2, PlayerCar = car, Contols = controls });
        var control = Add("Control", controls).AddComponent<Control>();
        control.Car = car;
        // None of the three groups shows until Contols is activated.
        control.CB = new[] { Add("TouchButtons", control.gameObject), Add("SteeringButtons", control.gameObject), Add("TiltButtons", control.gameObject) };
        var gas = Add("Press_Gas_Brake", controls).AddComponent<Press_Gas_Brake>();
        gas.HandBrake = Add("HandBrake", gas.gameObject);
        gas.HandBrake.AddComponent<RCC_UIController>();

        // The timer sits under Contols, so its behaviours update only while the controls are
        // shown.
        var timer = Add("GameTime", controls);
        var round = new
        {
            CarPlayer = car,
            buttons.Pannels,
            BW = Add("BW", canvas, false),
            RCC_Camera = buttons.RCCMainCamera,
            EndCamera = Add("EndCamera", null, false),
            Control_Pannel = controls,
            GameOver = Add("GameOverPanel", canvas, false),
            Level_Complete = Add("LevelCompletePanel", canvas, false),
            PlayerPrefs_Sound = Add("PlayerPrefs_Sound"),
            Time = timer,
            DisplayTime = timer.AddComponent<Text>(),
            Seconds = 60,
        };
        round.PlayerPrefs_Sound.AddComponent<AudioListener>().enabled = false;
        Wire(timer.AddComponent<GameTime>(), round);

        for (int n = 1; n <= 15; n++)
        {
            // For n = 2 the car is placed at X 20 and Z 10, with Y rotation 30.
            var level = Add("Lev" + n, null, false);
            typeof(RestartCode).GetField("Lev" + n).SetValue(restart, level);
            Wire(level.AddComponent<Car_Position>(), new { Object = car.transform, Position_X = 10f * n, Position_Z = 5f * n, Rotation_Y = 15f * n });
            var finish = Add("Finish" + n, level);
            Wire(finish.AddComponent<LevelComplete>(), round);
            // Finish n targets Lock(n+1): Finish1 names Lock2, and Finish15 names Lock16, which
            // has no lock object.
            finish.AddComponent<PlayerPref1>().Key = "Lock" + (n + 1);
            Wire(Add("Obstacle" + n, level).AddComponent<GameOverCollission>(), round);
        }
    }

    public static void Command(string line)
    {
        // Splits at the first space only; an empty line falls to the unknown case.
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                // Finds the first active object whose enabled behaviour declares a public
                // parameterless instance method of that name. DeclaredOnly leaves out inherited
                // members such as Invoke, so only the game's own handlers match.
                var button = Engine.objects.Find(o => o.activeInHierarchy && o.components.Any(c =>
                    c is MonoBehaviour b && b.enabled && c.GetType().GetMethod(argument, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null));
                if (button == null)
                {
                    Console.WriteLine("no active button does " + argument);
                    return;
                }
                // Every behaviour on that object with a method of that name is called, private
                // ones too.
                button.SendMessage(argument);
                break;
            case "slide":
                var slider = Find("VolumeSlider");
                // The invariant culture parses 0.25 the same on any locale.
                if (slider == null || !slider.activeInHierarchy || !float.TryParse(argument, CultureInfo.InvariantCulture, out var value))
                {
                    Console.WriteLine("no volume slider shown, or no value: " + argument);
                    return;
                }
                slider.GetComponent<Slider>().value = value;
                // The stub Slider raises no change event, so the handler is called directly.
                Find("Canvas").GetComponent<ButtonsCode>().VolumeController();
                break;
            case "key":
                if (!Enum.TryParse(argument, out KeyCode key))
                {
                    Console.WriteLine("unknown key " + argument);
                    return;
                }
                // The key is held for exactly one frame; the return skips the frame run below.
                Input.held.Add(key);
                Engine.Frame();
                Input.held.Clear();
                return;
            case "hit":
                var target = Find(argument);
                if (target == null || !target.activeInHierarchy)
                {
                    Console.WriteLine("no active object " + argument);
                    return;
                }
                target.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("PlayerCar") });
                break;
            case "wait":
                if (!float.TryParse(argument, CultureInfo.InvariantCulture, out var seconds))
                {
                    Console.WriteLine("wait needs seconds: " + argument);
                    return;
                }
                // Counts frameTime rather than deltaTime, so frames still run while timeScale is
                // 0; at 60 frames a second, wait 1 runs about 60 frames.
                for (float time = 0; time < seconds && !Engine.quit; time += Engine.frameTime)
                    Engine.Frame();
                return;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        // One frame follows click, slide and hit: newly shown behaviours start, due Invokes fire
        // and a requested load happens.
        Engine.Frame();
    }

    static void Show()
    {
        Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
        Console.WriteLine("listening: " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<AudioListener>()?.enabled == true).Select(o => o.name)));
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.values.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
        var canvas = Find("Canvas");
        // The loading scene has no canvas; past this point, every Scene 1 object looked up must
        // exist.
        if (canvas == null)
            return;
        var car = Find("PlayerCar");
        Console.WriteLine($"timer: {Find("GameTime").GetComponent<Text>().text}  time scale: {Time.timeScale}  audio paused: {AudioListener.pause}  volume: {AudioListener.volume}  music: {canvas.GetComponent<ButtonsCode>().volumeAudio.volume}");
        Console.WriteLine($"controller: {RCC_Settings.Instance.mobileController}  pressing: {Find("HandBrake").GetComponent<RCC_UIController>().pressing}  dashboard: {Find("Dashboard").GetComponent<RCC_UIDashboardDisplay>().enabled}");
        Console.WriteLine($"car: kinematic {car.GetComponent<Rigidbody>().isKinematic}  at {car.transform.localPosition}  angles {car.transform.localEulerAngles}");
    }
}
