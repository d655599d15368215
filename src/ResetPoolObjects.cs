/*
 * On each enable, reactivates the referenced object and resets its Health to the maximum.
 */
using UnityEngine;

public class ResetPoolObjects : MonoBehaviour {
  public GameObject thingsToReset;

  void Start () {
  }

  void Update () {
  }

  void onDead () {
  }

  void OnEnable () {
    thingsToReset.SetActive(true);
    thingsToReset.GetComponent<Health>().currentHealth = thingsToReset.GetComponent<Health>().maxHealth;
  }
}
