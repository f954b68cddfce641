/// <summary>
/// Serializable pair of an integer id and a description, both public fields.
/// </summary>
[System.Serializable]
public class DataBind
{
    public int Id;
    public string Description;
}
