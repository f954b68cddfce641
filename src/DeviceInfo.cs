/*
 * Classifies the device as tablet or phone by its screen diagonal in inches.
 */
using UnityEngine;

public static class DeviceInfo
{
    public static DeviceType DeviceType
    {
        get
        {
            float widthInches = Screen.width / Screen.dpi;
            float heightInches = Screen.height / Screen.dpi;

            // Calculate diagonal.
            float diagonalInches = Mathf.Sqrt(Mathf.Pow(widthInches, 2) + Mathf.Pow(heightInches, 2));

            // Example: 1920x1080 at 400 dpi gives 4.8 by 2.7 inches, a diagonal of about 5.5, so
            // phone.
            if (diagonalInches > 6.5f)
                return DeviceType.tablet;
            else
                return DeviceType.phone;
        }
    }
}
