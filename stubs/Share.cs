// A plain stand-in for the device's share plug-in: nothing is shared, the call prints that the
// share sheet was asked for.
using System;
using UnityEngine;

public class Share : MonoBehaviour
{
  public void CallSharePlug() => Console.WriteLine("Share sheet asked for");
}
