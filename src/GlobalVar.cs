/*
 * Holds one shared object with the fireworks' colour schemes and three player settings that
 * persist through Unity's PlayerPrefs. The Instance getter creates the object on first access and
 * fills the sixteen colour schemes before handing it out, so code that reads partColors through
 * Instance sees filled rows. LoadGamePrefs reads the saved settings, or writes the defaults when
 * none are saved. SaveGamePrefs stores the current values under the same three keys.
 * ShootFireworks reads partColors and settingsSize from here, and SoundController reads
 * settingsSoundOnOff.
 */
using UnityEngine;

public class GlobalVar
{
    public bool isPause;                                    // Pause游戏
    /// <summary>
    /// Set only by the Instance getter and null until the first access.
    /// </summary>
    private static GlobalVar instance;
    /// <summary>
    /// Sixteen rows, each null until initColors runs. Every row gets five colours and is handed
    /// whole to a ParticleAnimator's colorAnimation. ShootFireworks picks a row with
    /// Random.Range(0, Length), so any index from 0 to 15.
    /// </summary>
    public Color[][] partColors = new Color[16][];

    /// <summary>
    /// Used as an index into ShootFireworks' glowRate and glowDelay, which have three entries each,
    /// so only 0, 1 and 2 work; for example 2 picks a scale of 1.5 and a lifetime of 4.5 seconds.
    /// </summary>
    public int settingsSize = 1;                            // 0: 小  1: 中  2: 大
    /// <summary>
    /// SoundController plays nothing while this is 0; any other value lets sounds play.
    /// </summary>
    public int settingsSoundOnOff = 1;                      // 0: 关  1: 开
    public string settingsBgName = "BirdsNest";             // 背景名

    /// <summary>
    /// Leaves partColors unfilled; only the Instance getter calls initColors, so an object built
    /// here directly has sixteen null rows.
    /// </summary>
    public GlobalVar()
    {
    }

    // 单例，第一用需要初始化颜色方案
    public static GlobalVar Instance
    {
        get
        {
            // The first access builds the object and fills its colours; every later access returns
            // that same object, so a setting changed through Instance is seen by all readers.
            if (instance == null)
            {
                instance = new GlobalVar();
                instance.initColors();
            }
            return instance;
        }
    }

    // 初始化颜色方案
    public void initColors()
    {
        // Replaces every row with a new array on each call, so calling this again drops any
        // colours assigned to a row in between.
        partColors[0] = new Color[]{new Color(0.1f, 0.9f, 0.9f, 1),
                                    new Color(0.4f, 0.9f, 0.9f, 0.9f),
                                    new Color(0.5f, 0.4f, 0.9f, 0.9f),
                                    new Color(0.3f, 0.9f, 0.9f, 1),
                                    new Color(0.1f, 0.9f, 0.9f, 1)};
        partColors[1] = new Color[]{new Color(0.95f, 0.3f, 0.8f, 1),
                                    new Color(0.5f, 0.45f, 0.9f, 0.9f),
                                    new Color(0.44f, 0.34f, 0.78f, 0.8f),
                                    new Color(0.69f, 0.73f, 0.68f, 1),
                                    new Color(0.53f, 0.35f, 0.78f, 1)};
        partColors[2] = new Color[]{new Color(1f, 0f, 0.1f, 0.7f),
                                    new Color(1f, 0.9f, 0f, 0.9f),
                                    new Color(1f, 0.03f, 0.02f, 0.9f),
                                    new Color(1f, 0.9f, 0.09f, 0.8f),
                                    new Color(1f, 0.73f, 0.4f, 1f)};
        partColors[3] = new Color[]{new Color(0.1f, 0.9f, 0.9f, 1),
                                    new Color(0.5f, 0.3f, 0.4f, 0.9f),
                                    new Color(0.6f, 0.3f, 0.2f, 1),
                                    new Color(0.4f, 0.6f, 0.4f, 0.9f),
                                    new Color(0.6f, 0.6f, 0.6f, 1)};
        partColors[4] = new Color[]{new Color(0.2f, 0.5f, 0.94f, 1),
                                    new Color(0.7f, 0.43f, 0.4f, 0.9f),
                                    new Color(0.1f, 0.9f, 0.9f, 1),
                                    new Color(0.1f, 0.36f, 0.8f, 0.9f),
                                    new Color(1f, 1f, 1f, 0.9f)};
        partColors[5] = new Color[]{new Color(0.4f, 1f, 1f, 0.7f),
                                    new Color(0.47f, 1f, 1f, 1),
                                    new Color(0.5f, 0.95f, 1f, 0.9f),
                                    new Color(0.84f, 0.9f, 1f, 0.8f),
                                    new Color(0.6f, 1f, 9.6f, 0.7f)};
        partColors[6] = new Color[]{new Color(0.25f, 0.4f, 0.9f, 1),
                                    new Color(0.78f, 0.3f, 0.4f, 0.9f),
                                    new Color(0.1f, 0.8f, 0.6f, 0.9f),
                                    new Color(0.43f, 0.5f, 0.4f, 1),
                                    new Color(0.8f, 0.2f, 0.56f, 1)};
        partColors[7] = new Color[]{new Color(1f, 0.9f, 0.96f, 0.8f),
                                    new Color(8.8f, 0.85f, 0.49f, 0.67f),
                                    new Color(0.98f, 0.94f, 0.97f, 0.9f),
                                    new Color(0.5f, 0.3f, 0.97f, 0.9f),
                                    new Color(0.9f, 0.5f, 0.96f, 1)};
        partColors[8] = new Color[]{new Color(0.1f, 1f, 0.9f, 0.8f),
                                    new Color(0.7f, 0.5f, 0.9f, 1),
                                    new Color(0.3f, 0.6f, 0.8f, 0.9f),
                                    new Color(0.36f, 0.7f, 0.9f, 0.9f),
                                    new Color(0.4f, 0.87f, 0.9f, 1)};
        partColors[9] = new Color[]{new Color(1f, 0.7f, 0.8f, 0.9f),
                                    new Color(0.8f, 0.5f, 0.4f, 1),
                                    new Color(0.9f, 0.4f, 0.7f, 0.9f),
                                    new Color(0.9f, 0.4f, 0.6f, 0.9f),
                                    new Color(0.7f, 0.6f, 0.6f, 1)};
        partColors[10] = new Color[]{new Color(0.71f, 0.9f, 0.9f, 0.8f),
                                    new Color(0.87f, 0.75f, 0.4f, 1),
                                    new Color(0.83f, 0.4f, 0.9f, 0.9f),
                                    new Color(0.3f, 0.83f, 0.7f, 0.9f),
                                    new Color(0.64f, 0.25f, 0.76f, 1)};
        partColors[11] = new Color[]{new Color(0.3f, 0.9f, 0.9f, 0.8f),
                                    new Color(0.47f, 0.8f, 0.4f, 1),
                                    new Color(0.3f, 0.8f, 0.6f, 0.9f),
                                    new Color(0.25f, 0.9f, 0.7f, 0.9f),
                                    new Color(0.9f, 0.7f, 0.6f, 1)};
        partColors[12] = new Color[]{new Color(0.8f, 0.8f, 0.5f, 0.8f),
                                    new Color(0.7f, 0.8f, 0.4f, 1),
                                    new Color(0.8f, 0.8f, 0.4f, 0.9f),
                                    new Color(0.9f, 0.7f, 0.7f, 0.9f),
                                    new Color(0.86f, 0.5f, 0.63f, 1)};
        partColors[13] = new Color[]{new Color(0.98f, 0.11f, 0.97f, 0.8f),
                                    new Color(0.7f, 0.5f, 0.4f, 1),
                                    new Color(0.83f, 0.1f, 0.9f, 0.9f),
                                    new Color(0.3f, 0.3f, 0.7f, 0.9f),
                                    new Color(0.64f, 0.5f, 0.63f, 1)};
        partColors[14] = new Color[]{new Color(0, 1f, 0.79f, 0.8f),
                                    new Color(0, 0.95f, 0.74f, 1),
                                    new Color(0, 0.94f, 0.8f, 0.9f),
                                    new Color(0.03f, 1f, 0.67f, 0.9f),
                                    new Color(1f, 1f, 1f, 1)};
        partColors[15] = new Color[]{new Color(0.56f, 0.6f, 0.89f, 0.8f),
                                    new Color(0.77f, 0.58f, 0.34f, 1),
                                    new Color(0.46f, 0.6f, 0.93f, 0.9f),
                                    new Color(0.83f, 0.43f, 0.7f, 0.9f),
                                    new Color(0.64f, 0.52f, 0.67f, 1)};
    }

    // 读取游戏设置
    public void LoadGamePrefs()
    {
        // Only the size key is tested; if it exists the other two are read as well, and a missing
        // one comes back as PlayerPrefs' default value rather than this class's default.
        if (PlayerPrefs.HasKey("SavedSize"))
        {
            settingsSize = PlayerPrefs.GetInt("SavedSize");
            settingsSoundOnOff = PlayerPrefs.GetInt("SavedSoundOnOff");
            settingsBgName = PlayerPrefs.GetString("SavedBgName");
        }
        else
        {
            // No saved settings yet: restore the defaults the fields start with and write them at
            // once, so the next load takes the first branch.
            settingsSize = 1;
            settingsSoundOnOff = 1;
            settingsBgName = "BirdsNest";
            SaveGamePrefs();
        }
    }

    // 保存游戏设置
    public void SaveGamePrefs()
    {
        // Only sets the three keys and does not call PlayerPrefs.Save, so when they reach disk is
        // left to Unity; the key names must match those read in LoadGamePrefs.
        PlayerPrefs.SetInt("SavedSize", settingsSize);
        PlayerPrefs.SetInt("SavedSoundOnOff", settingsSoundOnOff);
        PlayerPrefs.SetString("SavedBgName", settingsBgName);
    }
}
