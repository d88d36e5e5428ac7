using UnityEngine;

/// <summary>
/// The book the host opens, read from the host's book JSON; only the string "1" counts as true
/// in its flag fields.
/// </summary>
[System.Serializable]
public class Book
{
    private static Book s_Instance;

    public string book_id;
    public string prompt_type;
    public string recognition_type;
    public string new_book;
    public string exsit_model;

    public static Book instance()
    {
        if (s_Instance == null)
        {
            s_Instance = new Book();
        }
        return s_Instance;
    }

    /// <summary>
    /// Takes the fields of a newly opened book; a field the JSON leaves out is null, not the
    /// previous book's value.
    /// </summary>
    public void initWithJsonString(string json)
    {
        book_id = prompt_type = recognition_type = new_book = exsit_model = null;
        JsonUtility.FromJsonOverwrite(json, this);
    }
}
