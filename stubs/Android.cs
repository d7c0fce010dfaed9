// Stand-in for the Android side, which can't be had here: Unity's Java bridge and the game's activity
// (UnityPlayer.currentActivity) with the carrier billing behind it. It prints each call it gets.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // The billing stand-in answers unpaid; only a test's own call may set this to answer paid.
        public static bool AnswerPaid;

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("activity." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "pay")
            {
                // As UnitySendMessage("PlatformConnectManager", "SDKPayCB", state): 1 is Success, 2 Failure.
                foreach (Component component in Engine.Objects.Where(gameObject => gameObject.name == "PlatformConnectManager").SelectMany(gameObject => gameObject.components))
                {
                    component.GetType().GetMethod("SDKPayCB")?.Invoke(component, new object[] { AnswerPaid ? "1" : "2" });
                }
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static AndroidJavaObject currentActivity = new AndroidJavaObject();

        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) => (T)(object)currentActivity;
    }
}
