/*
 * Chooses font settings from the saved language. English gets the second font, a -5 offset and no
 * spacing change. Every other language gets the dot font, a 0 offset and -100 spacing. Both fonts
 * load once in the static constructor, but each getter reads the setting on every access, so a
 * language change applies at the next read.
 */
using UnityEngine;

public static class FontUtility
{
    static Font _font;
    static Font _enFont;

    static FontUtility()
    {
        _font = Resources.Load<Font>("Font/DotFont");
        _enFont = Resources.Load<Font>("Font/EN_Font2");
    }

    public static Font CurrentFont
    {
        get
        {
            if (SingletonJsonData<SettingData>.Entity.LanguageType == LanguageType.English)
            {
                return _enFont;
            }
            return _font;
        }
    }

    public static float CurrentDiff
    {
        get
        {
            if (SingletonJsonData<SettingData>.Entity.LanguageType == LanguageType.English)
            {
                return -5f;
            }
            return 0f;
        }
    }

    public static float CurrentSpacing
    {
        get
        {
            if (SingletonJsonData<SettingData>.Entity.LanguageType == LanguageType.English)
            {
                return 0f;
            }
            return -100f;
        }
    }
}
