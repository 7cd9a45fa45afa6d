// Stand-in for Unity's Java bridge on an Android device (AndroidJavaObject): calls print what they would
// do and return defaults; a Java object asked for comes back as another stand-in object.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
        }

        protected T Answer<T>(string what, object[] args)
        {
            Debug.Log("[Android] " + _className + "." + what + "(" + string.Join(", ", args) + ")");
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(_className + "." + what);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Answer<object>(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }

        public T Get<T>(string fieldName) { return Answer<T>(fieldName, new object[0]); }

        public override string ToString() { return _className; }
    }
}
