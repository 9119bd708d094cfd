// Stand-in for the phone plugin kit (the car's engine sound, Apsalar analytics, Facebook wall posts):
// each call prints one line of what it was asked.
using System;

public class RRSocialNetworkPluginKit
{
    public static void loadSoundCar()
    {
        Console.WriteLine("car sound: load");
    }

    public static void setCarVolume(float volume)
    {
        Console.WriteLine("car sound: volume " + volume);
    }

    public static void playSoundCar(int loops, float pitch)
    {
        Console.WriteLine("car sound: play, loops " + loops + ", pitch " + pitch);
    }

    public static void pauseSoundCar()
    {
        Console.WriteLine("car sound: pause");
    }

    public static void stopSoundCar()
    {
        Console.WriteLine("car sound: stop");
    }

    public static void releaseSoundCar()
    {
        Console.WriteLine("car sound: release");
    }

    public static void postToApsalar(string eventName)
    {
        Console.WriteLine("apsalar: " + eventName);
    }

    public static void postToFacebookWall(string message)
    {
        Console.WriteLine("facebook wall: " + message);
    }
}
