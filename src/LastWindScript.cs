/*
 * Once the dragon drops below y -9.68, its gravity is switched off so it stops falling.
 */
using UnityEngine;

[System.Serializable]
public class LastWindScript : MonoBehaviour
{
	Transform dragon;

	void Start() { dragon = GameObject.Find("Dragon").transform; }

	void Update() { if (dragon.position.y < -9.68f) dragon.GetComponent<Rigidbody2D>().gravityScale = 0; }
}
