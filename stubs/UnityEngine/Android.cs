// Stand-in for Unity's bridge to Android's Java classes. No Java runs here: each creation, call and static call is
// written to the host log with its arguments; "runOnUiThread" runs the runnable it is given.
namespace UnityEngine {

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject {
		string name;

		AndroidJavaObject() { }

		public AndroidJavaObject(string className, params object[] args) {
			name = className;
			Engine.log.Add("new " + className + Args(args));
		}

		public void Call(string methodName, params object[] args) {
			Engine.log.Add(name + "." + methodName + Args(args));
			if (methodName == "runOnUiThread")
				((AndroidJavaRunnable)args[0])();
		}

		public void CallStatic(string methodName, params object[] args) {
			Engine.log.Add(name + "." + methodName + Args(args));
		}

		/// The field's object, such as the player's "currentActivity".
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject { name = fieldName };

		public override string ToString() => name;

		static string Args(object[] args) => "(" + string.Join(", ", args) + ")";
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
