/*
 * Holds an integer id and a description that Json.NET writes from the private fields, while the
 * read-only Id and Description properties are kept out of the JSON.
 */
using UnityEngine;
using Newtonsoft.Json;

[System.Serializable]
public class AbstractData
{
    [JsonProperty]
    private int _id;

    [JsonProperty]
    private string _description = string.Empty;

    public AbstractData(int id, string description)
    {
        _id = id;
        _description = description;
    }

    [JsonIgnore]
    public int Id
    {
        get
        {
            return _id;
        }
    }

    [JsonIgnore]
    public string Description
    {
        get
        {
            return _description;
        }
    }
}
