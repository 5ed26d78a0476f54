/*
 * Serializable ship model that adds the player's current life and score.
 */
using UnityEngine;

[System.Serializable]
public class PlayerModel : ShipModel {
    public int currentLife;
    public int currentScore;
}
