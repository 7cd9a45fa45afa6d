// Stand-in for Unity's Java bridge on an Android device (AndroidJavaClass): static calls print what they
// would do and return defaults. The ad SDK's showIntersAd answers as a device does once the ad is closed:
// IntersAdClose(index) sent by name to the objects that receive it.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public void CallStatic(string methodName, params object[] args)
        {
            Answer<object>(methodName, args);
            if (_className == "jp.tjkapp.adfurikunsdk.AdfurikunController" && methodName == "showIntersAd")
                foreach (var go in EngineHost.AllObjects.Where(o => o.activeInHierarchy))
                    go.SendMessage("IntersAdClose", args[1].ToString(), SendMessageOptions.DontRequireReceiver);
        }

        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }

        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, new object[0]); }
    }
}
