// Stand-in for the engine's bridge to the app's own Java side (AndroidJavaClass, AndroidJavaObject):
// ads, rating, analytics, more games and sign-in live there. No ad, store or sign-in is rebuilt;
// each call is printed with its arguments.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal string javaName;

        internal AndroidJavaObject(string javaName) { this.javaName = javaName; }

        public void Call(string methodName, params object[] args)
        {
            Engine.Print("android: " + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(javaName + "." + fieldName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
