using UnityEngine;

/// <summary>
/// The extra tags of an object, set in the scene beside its one Unity tag.
/// </summary>
public class Tag : MonoBehaviour
{
    public string[] tags;

    //True when the object holds the tag
    public bool HasTag(string name)
    {
        return System.Array.IndexOf(tags, name) >= 0;
    }
}
