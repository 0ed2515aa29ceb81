/*
 * Holds the TeamPairing displays of one round, assigned in the Inspector.
 */
using System;
using UnityEngine;

[System.Serializable]
public class KORoundManager : MonoBehaviour
{
    public TeamPairing[] pairings;
}
