/*
 * Persists the BGM and SE mute switches and the display language, and picks the language lazily on
 * first read.
 */
using System;
using UnityEngine;

/// <summary>
/// 設定情報
/// </summary>
[Serializable]
public class SettingData : SingletonJsonData<SettingData>, ISerializationCallbackReceiver
{
    // BGM設定
    public bool IsMuteBGM;

    // SE設定
    public bool IsMuteSE;

    // 言語関連
    [SerializeField] private bool _IsInitializedLanguage;
    /// <summary>
    /// Japanese is only the field default; the getter replaces it on first read.
    /// </summary>
    [SerializeField] private LanguageType _languageType = LanguageType.Japanese;

    /// <summary>
    /// 表示している言語
    /// </summary>
    public LanguageType LanguageType
    {
        get
        {
            // On first read only, the device language decides: Japanese stays Japanese and
            // anything else becomes English. The flag is serialized, so later launches keep the
            // saved choice.
            if (!_IsInitializedLanguage)
            {
                SystemLanguage language = Application.systemLanguage;

                _languageType = language == SystemLanguage.Japanese ? LanguageType.Japanese : LanguageType.English;
                _IsInitializedLanguage = true;
            }

            return _languageType;
        }
        set
        {
            _languageType = value;
        }
    }

    /// <summary>
    /// データをJson化する前に行う処理
    /// </summary>
    public void OnBeforeSerialize()
    {
    }

    /// <summary>
    /// Json化したデータをクラスに戻した後に行う処理
    /// </summary>
    public void OnAfterDeserialize()
    {
    }
}
