using OneSignalPush.MiniJSON;
using System;
using UnityEngine;

/// <summary>
/// GameThive is now called OneSignal. Please rename places where you use GameThrive to OneSignal including your AndroidManifest.xml if your app is for Android.
/// </summary>
[Obsolete("GameThive is now called OneSignal. Please rename places where you use GameThrive to OneSignal including your AndroidManifest.xml if your app is for Android.")]
public class GameThrive : OneSignal
{
}
