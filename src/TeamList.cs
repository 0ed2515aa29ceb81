/*
 * Asset holding an array of Team assets.
 */
using System;
using UnityEngine;

[Serializable]
public class TeamList : ScriptableObject
{
    public Team[] teams;
}
