/*
 * Asset holding one team's data. teamShirtColor packs two values: its absolute value is the shirt
 * colour and its sign is a flag, so -3 gives colour 3 with HasDarkSin true.
 */
using System;
using UnityEngine;

[Serializable]
public class Team : ScriptableObject
    {
        public string abk;

        public Texture2D flagge;

        public int staerke;

        public Color farbe = Color.white;
		
		public int tabelleTopf;
		
		public int teamShirtColor;

		public int GetShirtColor()
		{
			return teamShirtColor >= 0 ? teamShirtColor : -teamShirtColor;
		}

		public bool HasDarkSin()
		{
			return teamShirtColor < 0;
		}
    }
