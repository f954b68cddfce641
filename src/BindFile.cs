/*
 * Property attribute carrying the file name passed to its constructor.
 */
using UnityEngine;

public class BindFile : PropertyAttribute 
{
    //файл для привязки 
    public readonly string FileName;

    public BindFile(string fileName)
    {
        FileName = fileName;
    }
}
