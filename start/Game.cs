// The start: does the engine's part for the quiz on the engine's stand-in (stubs/UnityEngine). It
// lists the two scenes and builds their objects in code with the game's own classes (no scene files
// are written), prints the screen, reads one typed command, presses the button that it names and runs
// frames until the typing, the phone call and the fades are done.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code and drives them by typed commands; the buttons list outlives
/// scene loads and is rebuilt by each build of the main scene.
/// </summary>
public static class Game
{
    /// <summary>
    /// Each word here matches a word given to Pressable; "ok" is given twice, to the audience and
    /// the phone panes, and "name" takes the rest of the line as its text.
    /// </summary>
    public const string Commands =
        "Commands: play, profile, back, audio, language, share, youtube, quit; a, b, c, d; lifelines, ladder, " +
        "audience, phone, fifty, swap; home, yes, no, next, end, ok; name TEXT";

    /// <summary>Game time that one command is given, enough for the slowest typing and call.</summary>
    public const float SecondsPerCommand = 15;

    /// <summary>
    /// The index in this array is the build index, so ZeroScene's build is the one Engine.Start
    /// loads at 0. Engine.Load runs a whole build before any Awake, so every field set in
    /// BuildMainGameScene is in place when the scripts wake.
    /// </summary>
    static readonly (string name, Action build)[] scenes =
    {
        ("ZeroScene", () => new GameObject("Zero Scene").AddComponent<ZeroScene>()),
        ("MainGameScene", BuildMainGameScene),
    };

    /// <summary>
    /// A list rather than a map, since one word may name several buttons; entries stay in build
    /// order, which decides which of them a command reaches first.
    /// </summary>
    static readonly List<(string word, GameObject button, Action<string> press)> buttons =
        new List<(string, GameObject, Action<string>)>();

    public static void Main()
    {
        Console.WriteLine(Commands);
        Start();
        while (!Engine.quit)
        {
            Console.Write(Engine.Screen() + "> ");
            string line = Console.ReadLine();
            // ReadLine gives null when input ends, and the loop stops here instead of failing on
            // Trim in Command.
            if (line == null) break;
            Console.WriteLine(Command(line));
        }
    }

    /// <summary>Starts at scene 0, ZeroScene, which loads the game by name.</summary>
    public static void Start()
    {
        Engine.Start(scenes);
        // Math.Round(15 / 0.02) gives 750 frames, and Run stops early once the game quits.
        Engine.Run(SecondsPerCommand);
    }

    /// <summary>Presses the button the command names, then runs the game on.</summary>
    public static string Command(string line)
    {
        string said = Press(line.Trim());
        // The reply is returned only after the frames have run, so lines the game prints during
        // them come before it.
        Engine.Run(SecondsPerCommand);
        return said;
    }

    /// <summary>Presses the button the command names when it is on screen and interactable.</summary>
    public static string Press(string line)
    {
        // Example: "name Top Scorer" gives word "name" and typed "Top Scorer", while "a" gives
        // typed "". Words match case-sensitively, and an empty line gives word "", which matches
        // nothing.
        string word = line.Split(' ')[0], typed = line.Substring(word.Length).Trim();
        bool known = false;
        foreach (var (name, button, press) in buttons)
        {
            if (name != word) continue;
            known = true;
            // A button that is inactive, under a zero-scaled parent or not interactable is skipped
            // without stopping, so a later button with the same word, such as the second "ok", can
            // still be pressed.
            if (!Engine.OnScreen(button) || !button.GetComponent<Selectable>().interactable) continue;
            press(typed);
            return "";
        }
        // known tells a word that exists but has no pressable button now apart from a word that
        // does not exist at all.
        return known ? "'" + word + "' is not on screen now." : "Unknown command. " + Commands;
    }

    /// <summary>
    /// Each new object joins Engine.roots, and giving it a parent moves it under that parent
    /// instead; the parent is set before SetActive so the object's liveness already takes the
    /// parent into account.
    /// </summary>
    static GameObject Add(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() => Add(name, parent).AddComponent<T>();

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Registers the word with the button's object so Press can find it; the order of registration
    /// is the order in which Press tries them.
    /// </summary>
    static T Pressable<T>(string word, string name, Transform parent, Action<string> press) where T : Selectable, new()
    {
        var button = Add<T>(name, parent);
        buttons.Add((word, button.gameObject, press));
        return button;
    }

    /// <summary>
    /// Popups start inactive, so they are neither printed nor pressable, and their scripts do not
    /// wake until the game activates them.
    /// </summary>
    static GameObject Popup(string name, Transform parent)
    {
        var popup = Add(name, parent, false);
        popup.AddComponent<OnEnableFadeIn>().fader = Add<RawImage>("Background", popup.transform);
        return popup;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void BuildMainGameScene()
    {
        // Emptied first so a fresh load of the main scene registers only its own buttons, not
        // those of objects the previous load threw away.
        buttons.Clear();
        var camera = Add("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ShareOnSocialMedia>();

        // The managers' fields are set after AddComponent; this works only because their Awake is
        // deferred until the whole scene is built.
        var ui = Add<UIManager>("UI Manager", null);
        ui.audSrc = ui.gameObject.AddComponent<AudioSource>();
        ui.btnClick = Clip("Button Click");
        ui.dialogue = Clip("Dialogue");
        ui.answer = Clip("Answer");
        ui.newQuestion = Clip("New Question");
        ui.surityYesNo = Clip("Yes No");
        ui.rightAnsr = Clip("Right Answer");
        ui.wrongAnsr = Clip("Wrong Answer");
        // Kept inactive as a template, so its own script never wakes; UIManager makes the working
        // copy, and Instantiate wakes that copy.
        ui.admobPrefab = Add("Ad Helper", null, false);
        ui.admobPrefab.AddComponent<GoogleMobileAdsDemoScript>();
        var tables = Add("Question Tables");
        tables.AddComponent<QuestionAndAnswers>();
        tables.AddComponent<QuestionAndAnswers2>();

        ui.homePanel = Add("Home Panel");
        ui.leftBtns = Add("Left Buttons", ui.homePanel.transform).transform;
        ui.rightBtns = Add("Right Buttons", ui.homePanel.transform).transform;
        Pressable<Button>("play", "Play", ui.leftBtns, _ => ui.OnPlayButton());
        Pressable<Button>("profile", "Profile", ui.leftBtns, _ => ui.OnProfileButton());
        Pressable<Button>("share", "Share", ui.leftBtns, _ => ui.OnShare());
        // The press flips isOn itself before calling OnAudioButton, so the handler runs with the
        // new state.
        ui.audioToggle = Pressable<Toggle>("audio", "Sound", ui.rightBtns, _ =>
        {
            ui.audioToggle.isOn = !ui.audioToggle.isOn;
            ui.OnAudioButton();
        });
        // This press only flips isOn and calls nothing; the new value matters only where other
        // code reads it.
        ui.languageToggle = Pressable<Toggle>("language", "English", ui.rightBtns, _ => ui.languageToggle.isOn = !ui.languageToggle.isOn);
        // Both toggles start on, set during the build before any script wakes.
        ui.audioToggle.isOn = ui.languageToggle.isOn = true;
        Pressable<Button>("youtube", "YouTube", ui.rightBtns, _ => ui.OnYouTube());
        Pressable<Button>("quit", "Quit", ui.rightBtns, _ => ui.OnQuit());

        var profile = Add<ProfileManager>("Profile Panel", null);
        ui.profilePanel = profile.gameObject;
        // Inactive roots are skipped when the built scene wakes, so ProfileManager, and
        // MainSceneManager below, wake only when first shown.
        ui.profilePanel.SetActive(false);
        var p = profile.transform;
        profile.usernameTxt = Label("Best Player", p);
        profile.day = Label("Day", p);
        profile.month = Label("Month", p);
        profile.year = Label("Year", p);
        profile.moneyText = Label("Prize", p);
        profile.moneyStringText = Label("Prize In Words", p);
        profile.audPoll = Add<Image>("Audience Poll Left", p);
        profile.phone = Add<Image>("Phone A Friend Left", p);
        profile.fifty50 = Add<Image>("Fifty Fifty Left", p);
        profile.resetQ = Add<Image>("Swap Question Left", p);
        profile.enblClr = new Color(0, 1, 0, 1);
        profile.dsblClr = new Color(0.4f, 0.4f, 0.4f, 1);
        Pressable<Button>("back", "Back", p, _ => ui.OnExitProfileScreen());
        profile.fader = Add<RawImage>("Cover", p);

        var main = Add<MainSceneManager>("Main Panel", null);
        ui.mainPanel = main.gameObject;
        ui.mainPanel.SetActive(false);
        var m = main.transform;
        Pressable<Button>("home", "Home", m, _ => main.OnHomeButton());
        Pressable<Button>("lifelines", "Lifelines", m, _ => main.OnHelp());
        Pressable<Button>("ladder", "Prize Ladder", m, _ => main.OnMoneyButton());
        main.currentMoneyVal = Label("Playing For", m);
        main.moneyAnim = main.currentMoneyVal.gameObject.AddComponent<Animation>();
        main.question = Label("Question", m);
        Text Option(string word)
        {
            Text option = null;
            // option is declared before the button is made so the lambda captures the variable,
            // which holds the Text by the time a press runs; the Text sits on the button's own
            // object.
            option = Pressable<Button>(word, word.ToUpper(), m, _ => main.OnOption(option)).gameObject.AddComponent<Text>();
            return option;
        }
        // Each of a to d is the object that carries both the Button and its Text.
        main.a = (main.optA = Option("a")).gameObject;
        main.b = (main.optB = Option("b")).gameObject;
        main.c = (main.optC = Option("c")).gameObject;
        main.d = (main.optD = Option("d")).gameObject;

        main.lifelinesPanel = Add("Lifelines Panel", m).transform;
        // An x scale of 0 hides this panel and its children from Screen and makes OnScreen false
        // for them, so the lifeline buttons cannot be pressed until the panel's scale is raised.
        main.lifelinesPanel.localScale = new Vector3(0, 1, 1);
        Button Lifeline(string word, string name, Action use)
        {
            var button = Pressable<Button>(word, name, main.lifelinesPanel, _ => use());
            button.gameObject.AddComponent<Image>();
            return button;
        }
        main.adBtn = Lifeline("audience", "Audience Poll", main.OnAudience);
        main.phBtn = Lifeline("phone", "Phone A Friend", main.OnPhone);
        main.fiftyBtn = Lifeline("fifty", "Fifty Fifty", main.On5050);
        main.resetBtn = Lifeline("swap", "Swap Question", main.OnResetq);

        main.moneyPaneTransform = Add("Prize Ladder Steps", m).transform;
        // Hidden the same way as the lifelines panel, for the same reason.
        main.moneyPaneTransform.localScale = new Vector3(0, 1, 1);
        // Fourteen prizes, one for each ladder step 0 to 13 that FillArithmetic fills.
        int[] prizes = { 5000, 10000, 20000, 40000, 80000, 160000, 320000, 640000, 1250000, 2500000, 5000000, 10000000, 30000000, 70000000 };
        main.moneyValues = new Text[prizes.Length];
        for (int i = 0; i < prizes.Length; i++)
        {
            // Steps 3, 7 and 11 are the safe levels.
            string safe = i % 4 == 3 ? " (safe)" : "";
            // Example: i = 8 gives "₹ 1,250,000" and i = 11 gives "₹ 30,000,000 (safe)"; the
            // label's object is named by the plain number, such as "1250000".
            main.moneyValues[i] = Label(prizes[i].ToString(), main.moneyPaneTransform, "₹ " + prizes[i].ToString("N0", CultureInfo.InvariantCulture) + safe);
        }
        main.deActivateClr = new Color(0.4f, 0.4f, 0.4f, 1);
        main.truAnswerColr = new Color(0, 1, 0, 1);
        main.wrongAnswerColr = new Color(1, 0, 0, 1);

        main.surityPanelMsgBox = Popup("Confirm Box", m);
        var box = main.surityPanelMsgBox.transform;
        main.surityMsgTxt = Label("Message", box);
        Pressable<Button>("yes", "Yes", box, _ => main.OnYesSurity());
        Pressable<Button>("no", "No", box, _ => main.OnNoSurity());

        main.answerPane = Popup("Answer Pane", m);
        var answer = main.answerPane.transform;
        main.description = Label("Explanation", answer);
        main.winMoneyVal = Label("You Win", answer);
        main.nextBtnSurityPan = Pressable<Button>("next", "Next", answer, _ => main.OnNextQuestion());
        main.homeBtnSurityPan = Pressable<Button>("end", "End Game", answer, _ => main.OnGameLose());

        main.audiencePane = Popup("Audience Pane", m);
        // Added to an inactive pane, so AudiencePollManager.Awake, and with it instance, waits
        // until the pane is first shown.
        var poll = main.audiencePane.AddComponent<AudiencePollManager>();
        var audience = main.audiencePane.transform;
        poll.pollA = Label("A", audience);
        poll.pollB = Label("B", audience);
        poll.pollC = Label("C", audience);
        poll.pollD = Label("D", audience);
        // Registered before the phone pane's "ok", so it is tried first; Press moves on to the
        // phone's when this pane is not on screen.
        Pressable<Button>("ok", "OK", audience, _ => main.OkAudiencePoll());

        main.phonePane = Popup("Phone Pane", m);
        var phone = main.phonePane.AddComponent<PhonePanel>();
        main.phonePane.AddComponent<AudioSource>();
        var call = main.phonePane.transform;
        phone.callingSlider = Add<Slider>("Calling", call);
        phone.val = Label("Friend Says", call, "Calling...");
        phone.phoneAnim = Add<Animation>("Ringing Phone", call);
        phone.friendAnim = Add<Animation>("Friend", call);
        phone.okBtn = Pressable<Button>("ok", "OK", call, _ => main.OkPhoneFriend()).gameObject;

        main.nameBox = Popup("Name Box", m);
        var name = main.nameBox.transform;
        Label("Message", name, "A new best! Type your name.");
        main.nameInput = Add<InputField>("Your Name", name);
        // The text after "name" is written into the input field before OkayNameBox runs; "name"
        // alone gives an empty name.
        Pressable<Button>("name", "OK", name, typed =>
        {
            main.nameInput.text = typed;
            main.OkayNameBox();
        });

        // Added last, so it is printed after the main panel's other children, with the logo nested
        // under it.
        main.fader = Add<RawImage>("Cover", m);
        main.faderlogo = Add<Image>("Logo", main.fader.transform);
    }
}
