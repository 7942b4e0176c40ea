using UnityEngine;

public class CharacterSelect
{
    /// <summary>
    /// Price of this character in gold
    /// </summary>
    public int price;

    /// <summary>
    /// Price of this character for watching ad
    /// </summary>
    public int adPrice;

    /// <summary>
    /// Index of this character
    /// </summary>
    public int charIndex;

    /// <summary>
    /// Name of this character
    /// </summary>
    public string name;

    /// <summary>
    /// Character name in the board
    /// </summary>
    public GameObject nameObject;

    /// <summary>
    /// Character description in the board
    /// </summary>
    public GameObject descriptionObject;

    /// <summary>
    /// Character multiplyer label in the board
    /// </summary>
    public GameObject multiplyerLabel;
}
