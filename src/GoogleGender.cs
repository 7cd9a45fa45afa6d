/// <summary>
/// Player genders.
/// </summary>

#if UNITY_ANDROID
/// <summary>
/// Player genders.
/// </summary>
public enum GoogleGender
{
    ///unknown gender
    Unknown = 0,
    ///male gender
    Male = 1,
    ///female gender
    Female = 2,
}
#endif
