// Stand-in for the Android Java side that Unity's AndroidJavaClass and AndroidJavaObject reach: the
// Java classes are found by their full names and called by method name. It holds Unity's player class
// with its current activity, the activity's window and decor view, and the game's Java LocaleHelper,
// which answers from this machine's current culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
  public delegate void AndroidJavaRunnable();


  public class AndroidJavaObject : IDisposable
  {
    protected object m_object;
    protected Type m_class;


    internal AndroidJavaObject(object javaObject, Type javaClass)
    {
      m_object = javaObject;
      m_class = javaClass;
    }

    public void Call(string methodName, params object[] args)
    {
      Invoke(methodName, m_object, args);
    }

    public T Call<T>(string methodName, params object[] args)
    {
      return Wrap<T>(Invoke(methodName, m_object, args));
    }

    /// <summary>
    /// Dispose releases nothing in this stub, unlike Unity's AndroidJavaObject.Dispose, which frees
    /// the underlying Java object reference.
    /// </summary>
    public void Dispose()
    {
    }


    protected object Invoke(string methodName, object target, object[] args)
    {
      object[] javaArgs = Array.ConvertAll(args, arg => arg is AndroidJavaObject javaObject ? javaObject.m_object : arg);
      return m_class.GetMethod(methodName).Invoke(target, javaArgs);
    }

    protected static T Wrap<T>(object value)
    {
      if (typeof(T) == typeof(AndroidJavaObject))
        return (T)(object)new AndroidJavaObject(value, value.GetType());
      return (T)value;
    }
  }


  public class AndroidJavaClass : AndroidJavaObject
  {
    static readonly Dictionary<string, Type> s_m_classes = new Dictionary<string, Type>
    {
      { "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
      { "com.selrivel.game.LocaleHelper", typeof(LocaleHelper) },
    };


    public AndroidJavaClass(string className) : base(null, s_m_classes[className])
    {
    }

    public T CallStatic<T>(string methodName, params object[] args)
    {
      return Wrap<T>(Invoke(methodName, null, args));
    }

    public T GetStatic<T>(string fieldName)
    {
      return Wrap<T>(m_class.GetField(fieldName).GetValue(null));
    }


    // ////////////////////////////////////
    //  The Java classes
    //
    class UnityPlayer
    {
      public static Activity currentActivity = new Activity();
    }

    class Activity
    {
      Window m_window = new Window();

      public Window getWindow() { return m_window; }
      /// <summary>
      /// The runnable runs at once on the calling thread here, unlike Android's runOnUiThread,
      /// which posts it to the UI thread's queue unless the caller is already on that thread.
      /// </summary>
      public void runOnUiThread(AndroidJavaRunnable runnable) { runnable(); }
      public bool equals(object other) { return this == other; }
    }

    class Window
    {
      View m_decorView = new View();

      public View getDecorView() { return m_decorView; }
    }

    class View
    {
      int m_systemUiVisibility;

      public void setSystemUiVisibility(int visibility) { m_systemUiVisibility = visibility; }
      public int getSystemUiVisibility() { return m_systemUiVisibility; }
    }

    class LocaleHelper
    {
      static LocaleHelper s_m_instance = new LocaleHelper();

      public static LocaleHelper instance() { return s_m_instance; }

      public string getLanguage()
      {
        CultureInfo culture = CultureInfo.CurrentCulture;
        return culture.Name.Length == 0 ? string.Empty : culture.TwoLetterISOLanguageName;
      }

      public string getCountry()
      {
        string name = CultureInfo.CurrentCulture.Name;
        return name.Contains('-') ? new RegionInfo(name).TwoLetterISORegionName : string.Empty;
      }
    }
  }
}
