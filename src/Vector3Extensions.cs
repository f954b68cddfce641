/*
 * Replace one component of a Vector3 variable in place through a ref extension. A property such as
 * transform.position cannot be passed, so copy it, change the copy and assign it back.
 */
using UnityEngine;

public static class Vector3Extensions
{
    public static void SetX(this ref Vector3 vector, float valueX)
    {
        vector = new Vector3(valueX, vector.y, vector.z);
    }

    public static void SetY(this ref Vector3 vector, float valueY)
    {
        vector = new Vector3(vector.x, valueY, vector.z);
    }

    public static void SetZ(this ref Vector3 vector, float valueZ)
    {
        vector = new Vector3(vector.x, vector.y, valueZ);
    }
}
