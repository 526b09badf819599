using UnityEngine;

public class Upgrade : MonoBehaviour
{
    /// <summary>
    /// Starts at 1, so untouched lanes train warriors of power 1.
    /// </summary>
    public int lvl = 1; //nivel do lane, define a força das esferas criadas nele
}
