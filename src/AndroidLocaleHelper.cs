/*
 * Gets the device language and country by calling a Java LocaleHelper singleton through Unity's
 * Android bridge, fetching each value on its first read and caching it.
 */
using UnityEngine;

using game;

public class AndroidLocaleHelper : MonoBehaviour
{
  string m_language;
  string m_country;


  // ////////////////////////////////////
  //  Properties
  //
  public string language
  {
    get
    {
      // A null cache means the value has not been fetched yet, so if the Java call returns null,
      // the next read calls into Java again.
      if (m_language == null)
        m_language = GetLanguage();
      return m_language;
    }
  }

  public string country
  {
    get
    {
      if (m_country == null)
        m_country = GetCountry();
      return m_country;
    }
  }


  // ////////////////////////////////////
  //  Private methods
  //
  string GetLanguage()
  {
    using( AndroidJavaClass localeHelperClass = new AndroidJavaClass("com.selrivel.game.LocaleHelper") )
    {
      if (localeHelperClass != null)
      {
        // The static instance method returns the singleton whose getLanguage gives the value, and
        // GetCountry follows the same path with getCountry.
        AndroidJavaObject localeHelper = localeHelperClass.CallStatic<AndroidJavaObject>("instance");
        return localeHelper.Call<string>("getLanguage");
      }
    }

    return null;
  }
  

  string GetCountry()
  {
    using( AndroidJavaClass localeHelperClass = new AndroidJavaClass("com.selrivel.game.LocaleHelper") )
    {
      if (localeHelperClass != null)
      {
        AndroidJavaObject localeHelper = localeHelperClass.CallStatic<AndroidJavaObject>("instance");
        return localeHelper.Call<string>("getCountry");
      }
    }

    return null;
  }
}
