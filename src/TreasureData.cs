/*
 * Serializable record of a selected id and a 100-element int array.
 */
using UnityEngine;
[System.Serializable]
public class TreasureData
{
    public int selectId = 0;
    public int[] takeList = new int[100]; 	
}
