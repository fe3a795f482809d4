// A plain stand-in for the ad service's interstitial plug-in: no ad is fetched or shown, each call
// prints that it was made.
using System;
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour
{
  public void RequestInterstitial() => Console.WriteLine("Admob RequestInterstitial");
  public void ShowInterstitial() => Console.WriteLine("Admob ShowInterstitial");
  public void adds() => Console.WriteLine("Admob adds");
  public void heyz() => Console.WriteLine("Admob heyz");
}
