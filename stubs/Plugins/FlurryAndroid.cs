// Stand-in for the Flurry analytics plugin for Android: each call prints one line of what it was asked.
using System;

public class FlurryAndroid
{
    public static void setContinueSessionMillis(long milliseconds)
    {
        Console.WriteLine("flurry: continue session within " + milliseconds + " ms");
    }

    public static void enableAppCircle(string key)
    {
        Console.WriteLine("flurry: app circle " + key);
    }

    public static void onStartSession(string apiKey)
    {
        Console.WriteLine("flurry: start session " + apiKey);
    }

    public static void onEndSession()
    {
        Console.WriteLine("flurry: end session");
    }

    public static void logEvent(string eventName)
    {
        Console.WriteLine("flurry: event " + eventName);
    }
}
