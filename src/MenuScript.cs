/*
 * Draws a two-screen main menu with immediate-mode GUI: a title screen with play, music, sound,
 * link and quit buttons, and a level picker shown once play is pressed. Awake restores the music
 * and sound flags from PlayerPrefs string keys. Start captures the screen size and loads textures
 * from Resources. OnGUI recomputes every rectangle from that size and chooses between the two
 * screens on the _is_play flag. The music and sound flags are static, so any code reading
 * MenuScript.musicp or soundp sees the same values. Level buttons unlock by comparing
 * buscontrol.Levelcount against each level's index.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Static and excluded from serialization, so the flag belongs to the class rather than to one
    /// instance and keeps its value across scene loads for the life of the process.
    /// </summary>
    [NonSerialized]
    public static bool musicp=true;
    [NonSerialized]
    public static bool soundp=true;
    public AudioSource Music;
    /// <summary>
    /// Screen width and height are captured once in Start and every OnGUI rectangle scales from
    /// them, so a later resolution change does not reflow the layout.
    /// </summary>
    private int w = 0;
    private int h = 0;
    public GUIStyle startbtn;
    public GUIStyle mgames;
    public Texture2D musictex;
    public Texture2D musictex1;
    public GUIStyle Music_off;
    public GUIStyle help;
    public GUIStyle soundtex;
    public GUIStyle soundtex1;
    public GUIStyle bg;
    public Rect buttonRect;
    public Rect buttonRect1;
    public Rect buttonRect2;
    public Rect buttonRect3;
    public Rect buttonRect4;
    public Rect back_button_rect;
    public GUIStyle back_button_texture;
    /// <summary>
    /// Selects which screen OnGUI draws: false shows the title screen and true shows the level
    /// picker. Nothing in this class sets it back to false.
    /// </summary>
    public bool _is_play=false;
    public Rect button1;
    public Rect button2;
    public Rect button3;
    public Rect button4;
    public Rect button5;
    public GUIStyle level_bg;
    public GUIStyle b1;
    public GUIStyle b2;
    public GUIStyle b3;
    public GUIStyle b4;
    public GUIStyle b5;
    public GUIStyle Lock;
    public virtual void Start()
    {
        w = Screen.width;
        h = Screen.height;
        // Assigns textures into the GUIStyle objects set on the component in the Inspector.
        // musictex and musictex1 are kept as plain textures so the music toggle can swap between
        // them.
        bg.normal.background = Resources.Load("bg") as Texture2D;
        startbtn.normal.background = Resources.Load("play") as Texture2D;
        mgames.normal.background = Resources.Load("more") as Texture2D;
        musictex = Resources.Load("Music_on") as Texture2D;
        musictex1 = Resources.Load("Music_off") as Texture2D;
        Music_off.normal.background = Resources.Load("Music_off") as Texture2D;
        help.normal.background = Resources.Load("help") as Texture2D;
        soundtex.normal.background = Resources.Load("sound_on") as Texture2D;
        soundtex1.normal.background = Resources.Load("sound_off") as Texture2D;
    }
    public virtual void Awake()
    {
        // A missing key defaults to "true", so a first launch starts with music and sound on. Only
        // the exact string "true" counts as on, and any other stored value turns the flag off.
        if (PlayerPrefs.GetString("MUSIC", "true") == "true")
        { 
            audio.Play();
        }
        else
        {
            musicp = false;
            audio.Pause();
        }
        if (PlayerPrefs.GetString("SOUND", "true") == "true")
        {
            soundp = true;
        }
        else
        {
            soundp = false;
        }
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
        GUI.Box(new Rect(0, 0, w, h), string.Empty, bg);
        // Rects are fractions of the screen, and the repeated 0.2f * h * 0.5f moves each top edge
        // up by 0.1h. For h = 1000, the play button's top is 510 - 100 = 410 and it is 400 tall.
        // The bottom row starts at 850 and ends at 950.
        buttonRect = new Rect(0.7f * w, 0.51f * h - 0.2f * h * 0.5f, 0.25f * w, 0.4f * h);
        buttonRect1 = new Rect(0.3f * w, 0.95f * h - 0.2f * h * 0.5f, 0.1f * w, 0.1f * h);
        buttonRect2 = new Rect(0.45f * w, 0.95f * h - 0.2f * h * 0.5f, 0.1f * w, 0.1f * h);
        buttonRect3 = new Rect(0.6f * w, 0.95f * h - 0.2f * h * 0.5f, 0.1f * w, 0.1f * h);
        buttonRect4 = new Rect(0.05f * w, 0.15f * h - 0.2f * h * 0.5f, 0.1f * w, 0.13f * h);
        button1 = new Rect(0.2f * w, 0.38f * h - 0.2f * h * 0.5f, 0.17f * w, 0.17f * h);
        button2 = new Rect(0.4f * w, 0.38f * h - 0.2f * h * 0.5f, 0.17f * w, 0.17f * h);
        button3 = new Rect(0.6f * w, 0.38f * h - 0.2f * h * 0.5f, 0.17f * w, 0.17f * h);
        button4 = new Rect(0.3f * w, 0.65f * h - 0.2f * h * 0.5f, 0.17f * w, 0.17f * h);
        button5 = new Rect(0.5f * w, 0.65f * h - 0.2f * h * 0.5f, 0.17f * w, 0.17f * h);
        back_button_rect = new Rect(0.04f * w, 0.74f * h, 0.09f * w, 0.09f * h);
        back_button_texture.normal.background = Resources.Load("back") as Texture2D;
        b1.normal.background = Resources.Load("1") as Texture2D;
        b2.normal.background = Resources.Load("2") as Texture2D;
        b3.normal.background = Resources.Load("3") as Texture2D;
        b4.normal.background = Resources.Load("4") as Texture2D;
        b5.normal.background = Resources.Load("5") as Texture2D;
        Lock.normal.background = Resources.Load("lock") as Texture2D;
        level_bg.normal.background = Resources.Load("levels") as Texture2D;
        GUI.Box(new Rect(0, 0, w, h), string.Empty, bg);
        if (!_is_play)
        {
            if (GUI.Button(buttonRect, string.Empty, startbtn))
            {
                _is_play = true;
            }
            // The toggle returns the new state each frame. The branch below then swaps the
            // toggle's texture to match and writes and saves the MUSIC key on every pass, not only
            // when the value changes.
            musicp = GUI.Toggle(buttonRect1, musicp, string.Empty, Music_off);
            if (musicp)
            {
                Music_off.normal.background = musictex;
                PlayerPrefs.SetString("MUSIC", "true");
                PlayerPrefs.Save();
                // The guard keeps a clip that is already playing from restarting from the
                // beginning on every frame.
                if (!(audio.isPlaying))
                {
                    audio.Play();
                }
            }
            else
            {
                Music_off.normal.background = musictex1;
                PlayerPrefs.SetString("MUSIC", "false");
                PlayerPrefs.Save();
                audio.Pause();
            }
            if (GUI.Button(buttonRect2, string.Empty, mgames))
            {
                Application.OpenURL("https://play.google.com/store/search?q=brabeza&hl=en");
            }
            if (GUI.Button(buttonRect3, string.Empty, help))
            {
                Application.Quit();
            }
            // Only one of the two sound buttons is drawn per frame, chosen by soundp. Clicking it
            // writes the opposite value to SOUND and flips the flag, so the next frame draws the
            // other texture.
            if (soundp)
            {
                if (GUI.Button(buttonRect4, string.Empty, soundtex))
                {
                    PlayerPrefs.SetString("SOUND", "false");
                    PlayerPrefs.Save();
                    soundp = false;
                }
            }
            else
            {
                if (GUI.Button(buttonRect4, string.Empty, soundtex1))
                {
                    PlayerPrefs.SetString("SOUND", "true");
                    PlayerPrefs.Save();
                    soundp = true;
                }

            }
        }
        if (_is_play)
        {
            // Drawn over the full screen, scaled by 1.001, on top of the title background drawn
            // earlier in this same pass.
            GUI.Box(new Rect(0, 0, 1.001f * w, 1.001f * h), string.Empty, level_bg);
            // Level one is always available, and level n+1 unlocks once buscontrol.Levelcount
            // reaches n. For example, with Levelcount at 2, buttons one to three load their scenes
            // while buttons four and five show the Lock style.
            if (GUI.Button(button1, string.Empty, b1))
            {
                Application.LoadLevel("1stlevel");
            }
            if (buscontrol.Levelcount >= 1)
            {
                if (GUI.Button(button2, string.Empty, b2))
                {
                    print("Leve" + buscontrol.Levelcount);
                    Application.LoadLevel("2ndlevel");
                }
            }
            else
            {
                // A locked level still draws a button using the Lock style, but clicking it does
                // nothing.
                if (GUI.Button(button2, string.Empty, Lock))
                {
                }
            }
            if (buscontrol.Levelcount >= 2)
            {
                if (GUI.Button(button3, string.Empty, b3))
                {
                    Application.LoadLevel("3rdlevel");
                }
            }
            else
            {
                if (GUI.Button(button3, string.Empty, Lock))
                {
                }
            }
            if (buscontrol.Levelcount >= 3)
            {
                if (GUI.Button(button4, string.Empty, b4))
                {
                    Application.LoadLevel("4thlevel");
                }
            }
            else
            {
                if (GUI.Button(button4, string.Empty, Lock))
                {
                }
            }
            if (buscontrol.Levelcount >= 4)
            {
                if (GUI.Button(button5, string.Empty, b5))
                {
                    Application.LoadLevel("5thlevel");
                }
            }
            else
            {
                if (GUI.Button(button5, string.Empty, Lock))
                {
                }
            }
            // Leaves the picker by loading the "MainMenu" scene again, which resets _is_play.
            if (GUI.Button(back_button_rect, string.Empty, back_button_texture))
            {
                Application.LoadLevel("MainMenu");
            }
        }
    }
}
