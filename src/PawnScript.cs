using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-pawn state flags and track position; this class itself has no behaviour.
/// </summary>
public class PawnScript : MonoBehaviour
{
    public bool iAmFree = false;
    public bool iAmSafeNow = false;
    public bool iReached = false;
    public bool killOpponent = false;
    public bool alive = true;
    /// <summary>
    /// Step index along the pawn's colour track.
    /// </summary>
    public int currentTileIndex = 0;
    public float posX;
    public float posY;
    public bool iHaveACompany = false;
    // Use this for initialization
    
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
