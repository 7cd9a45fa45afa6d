/*
 * Stores the three saved data classes as encrypted files under the app's persistent data folder.
 * Save serializes each singleton to JSON with JsonUtility, encrypts it with AES and writes Base64
 * text. Load reverses that, or builds a new object when the file is missing. The static
 * constructor builds one encryptor and one decryptor that every later call shares, and GetPath
 * picks a fixed file name per type.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Jsonデータの暗号化/復号化を行う
/// </summary>
public static class JsonManager {
    /// <summary>
    /// 暗号化器
    /// </summary>
    private static ICryptoTransform _encryptor;
    /// <summary>
    /// 復号化器
    /// </summary>
    private static ICryptoTransform _decryptor;

    /// <summary>
    /// 初期化
    /// </summary>
    static JsonManager() {
        // AES暗号モジュールを作成する
        var aes = new RijndaelManaged();
        // Uses AES with a 128-bit block and key in CBC mode; PKCS7 pads the last block, so the
        // ciphertext is always a whole multiple of 16 bytes.
        aes.BlockSize = 128;
        aes.KeySize = 128;
        aes.Padding = PaddingMode.PKCS7;
        aes.Mode = CipherMode.CBC;
        aes.Key = Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
        // A fixed IV, so that data saved by one start can be read by the next (the default IV is random).
        aes.IV = Encoding.UTF8.GetBytes("YOUR_AES_IV_16BY");

        // 暗号化/復号化器を作成する
        _encryptor = aes.CreateEncryptor();
        // Both transforms are kept for the app's lifetime and reused by every Encrypt and Decrypt
        // call.
        _decryptor = aes.CreateDecryptor();
    }

    /// <summary>
    /// Jsonデータのパスを取得する
    /// </summary>
    private static string GetPath<T>() where T : new()
    {
        string fileName = string.Empty;

        if(typeof(T) == typeof(UserData))
        {
            fileName = "SkXcbRnUwQmtLPyTeKSu";
        }
        else if(typeof(T) == typeof(SettingData))
        {
            fileName = "rdEnjxTrEAPyfUcucreG";
        }
        else if(typeof(T) == typeof(ResumeData))
        {
            fileName = "juBsFAABRZxuQrNSaQTA";
        }
        else
        {
            Debug.LogError(typeof(T).ToString() + "というデータはありません！");
        }

        // The folder is created on first use so that WriteAllText doesn't fail on a missing
        // directory.
        string mainStorageDirectory = Application.persistentDataPath + "/" + "ptuNKGgyXYKEATEYBewW";

        // フォルダを作成する
        if (!Directory.Exists(mainStorageDirectory))
        {
            Directory.CreateDirectory(mainStorageDirectory);
        }

        return mainStorageDirectory + "/" + fileName;
    }

    /// <summary>
    /// 暗号化して文字列を戻す
    /// </summary>
    private static string Encrypt(string text)
    {
        using (var memoryStream = new MemoryStream())
        using (var cryptoStream = new CryptoStream(memoryStream, _encryptor, CryptoStreamMode.Write))
        {
            // 暗号化対象のテキストを作成する
            byte[] originalStringBytes = Encoding.UTF8.GetBytes(text);

            cryptoStream.Write(originalStringBytes, 0, originalStringBytes.Length);
            // Writes the padded final block; without this call, the last block would be missing
            // from memoryStream.
            cryptoStream.FlushFinalBlock();
            byte[] encryptedStringBytes = memoryStream.ToArray();
            return System.Convert.ToBase64String(encryptedStringBytes);
        }
    }

    /// <summary>
    /// 復号化して文字列を戻す
    /// </summary>
    private static string Decrypt(string cryptText)
    {
        byte[] encryptedStringBytes = System.Convert.FromBase64String(cryptText);
        // A buffer as long as the ciphertext is enough, since PKCS7 output is longer than its
        // input.
        byte[] decryptedStringBytes = new byte[encryptedStringBytes.Length];

        using (var memoryStream = new MemoryStream(encryptedStringBytes))
        using (var cryptoStream = new CryptoStream(memoryStream, _decryptor, CryptoStreamMode.Read))
        {
            // With false, ReadAtLeast returns the number of bytes actually decrypted instead of
            // throwing at the end of the stream, and GetString uses only that count, leaving out
            // the unused end of the buffer.
            int length = cryptoStream.ReadAtLeast(decryptedStringBytes, decryptedStringBytes.Length, false);
            return Encoding.UTF8.GetString(decryptedStringBytes, 0, length);
        }
    }

    /// <summary>
    /// 全データを保存する
    /// </summary>
    public static void Save()
    {
        // Each Entity access loads the data first if it isn't loaded yet; ResumeData's
        // OnBeforeSerialize copies in the statue table while it is written.
        SaveJson(SingletonJsonData<UserData>.Entity);
        SaveJson(SingletonJsonData<SettingData>.Entity);
        SaveJson(SingletonJsonData<ResumeData>.Entity);
    }

    /// <summary>
    /// Jsonデータを作成する
    /// </summary>
    private static void SaveJson<T>(T target) where T : new()
    {
        string data = Encrypt(JsonUtility.ToJson(target));    // 一番最初にゲームデータを格納したクラスをJson化する
        File.WriteAllText(GetPath<T>(), data);                          // それをテキストに書き込む
    }

    /// <summary>
    /// ゲームデータを読み込む
    /// </summary>
    public static T Load<T>() where T : new()
    {
        // パスを取得
        string path = GetPath<T>();

        // ファイルが存在しない場合、デフォルト値の設定データを生成
        if (!File.Exists(path))
        {
            Debug.Log(typeof(T).Name + "はありません！");

            T obj = default(T);
            // For a class type, default(T) is null, so a fresh T with its field defaults is
            // returned.
            return obj != null ? obj : new T(); // objがnullなら生成する
        }

        // 外部ファイルからロード
        string data = Decrypt(File.ReadAllText(path));
        // Parses the JSON a second time only to log it indented; the returned object comes from
        // the next line.
        Debug.Log("Load " + typeof(T).ToString() + "\n" + JsonUtility.ToJson(JsonUtility.FromJson<T>(data), true));

        // json文字列を任意の構造体に戻して返す
        return JsonUtility.FromJson<T>(data);
    }
}
