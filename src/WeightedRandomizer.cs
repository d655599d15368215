/*
 * Picks one GameObject at random with odds in proportion to its weight. It draws a point between 0
 * and the total weight and returns the first item whose running total reaches that point; weights
 * 1 and 3 pick the second item about three times in four. An empty list gives null.
 */
using UnityEngine;

[System.Serializable]
public class WeightedRandomizer
{
    public WeightedRandomizerItem[] items;

    public GameObject GetRandom()
    {
       

        float sumWeights = 0;
        foreach (var item in items)
        {
            sumWeights += item.weight;
        }

        float finalWeight = sumWeights * Random.value;

        float weightSoFar = 0;
        foreach (var item in items)
        {
            weightSoFar += item.weight;
            if (finalWeight <= weightSoFar)
            {
                return item.gameObject;
            }
        }

     
        return null;
    }

    [System.Serializable]
    public class WeightedRandomizerItem
    {
        public GameObject gameObject;
        public float weight = 1;
    }
}
