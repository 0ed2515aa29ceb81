/*
 * Finds a pairing display in two steps: first the round, then the pairing within that round. An
 * index out of range throws.
 */
using System;
using UnityEngine;

[System.Serializable]
public class KOTableManager : MonoBehaviour
{
    public KORoundManager[] rounds;

    public virtual TeamPairing GetPairing(int round, int index)
    {
        return rounds[round].pairings[index];
    }
}
