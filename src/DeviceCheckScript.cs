using System;
using UnityEngine;

/// <summary>
/// Tells phones from tablets, so the ad code can pick the matching ad unit ids.
/// </summary>
public static class DeviceCheckScript
{
    /// <summary>
    /// A screen whose diagonal is under 7 inches is a phone. For example, 1080 x 1920 pixels at
    /// 420 dpi is about 5.2 inches.
    /// </summary>
    public static bool isAndroidPhone()
    {
        float width = Screen.width / Screen.dpi;
        float height = Screen.height / Screen.dpi;
        double diagonalInches = Math.Sqrt(width * width + height * height);

        return diagonalInches < 7.0;
    }
}
