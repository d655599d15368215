/*
 * Exposes one shared instance that spawns copies of a prefab. Awake registers the first instance,
 * and any later one logs an error and leaves the first in place. Create returns a new instance of
 * prefab.
 */
using UnityEngine;

public class ScoreText : MonoBehaviour{

    private static ScoreText _instance;
    public static ScoreText instance
    {
        get
        {
            return _instance;
        }
    }

    public GameObject prefab;


        
   
    void Awake()
    {
        if (_instance != null)
        {
            Debug.LogError("Multiple Game Instances Exist.");
            return;
        }

        _instance = this;
    }

  


    public GameObject Create(int value, Transform parent, Vector3 worldPos, float duration, float distance)
    {
        GameObject go = GameObject.Instantiate(prefab);

        return go;
    }

   
}
