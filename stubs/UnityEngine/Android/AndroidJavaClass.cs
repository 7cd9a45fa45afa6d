// Stand-in for Unity's Java bridge on an Android device (AndroidJavaClass): static calls print what they
// would do and return defaults.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public void CallStatic(string methodName, params object[] args) { Answer<object>(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }

        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, new object[0]); }
    }
}
